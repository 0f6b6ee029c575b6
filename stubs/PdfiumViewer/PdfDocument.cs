// Stand-in for the PdfiumViewer library (PdfiumViewer.PdfDocument), which wraps the native
// pdfium PDF renderer. PdfiumViewer is not available here, so this plain class takes its place
// with only the members the program calls.
//
// What it does: Load reads the PDF through PDFsharp (Import mode), so PageCount and PageSizes
// (in points) are the real values from the file, and a file PDFsharp cannot read throws from
// Load just as the real Load throws on an unreadable file.
// What it does not do: it renders no PDF content. Render draws a plain white page with a thin
// frame into the given rectangle instead of the page itself; dpiX, dpiY and forPrinting are not
// used. A PDF that pdfium could open but PDFsharp cannot is refused by Load.

using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;

using PdfSharp.Pdf.IO;

namespace PdfiumViewer
{
    public class PdfDocument : IDisposable
    {
        public int PageCount { get { return PageSizes.Count; } }

        public IList<SizeF> PageSizes { get; private set; }

        private PdfDocument(PdfSharp.Pdf.PdfDocument pdf)
        {
            var sizes = new List<SizeF>();
            foreach (PdfSharp.Pdf.PdfPage pg in pdf.Pages)
            {
                sizes.Add(new SizeF((float)pg.Width.Point, (float)pg.Height.Point));
            }
            PageSizes = sizes.AsReadOnly();
        }

        public static PdfDocument Load(string path)
        {
            using (var pdf = PdfReader.Open(path, PdfDocumentOpenMode.Import))
            {
                return new PdfDocument(pdf);
            }
        }

        public static PdfDocument Load(Stream stream)
        {
            using (var pdf = PdfReader.Open(stream, PdfDocumentOpenMode.Import))
            {
                return new PdfDocument(pdf);
            }
        }

        /// <summary>
        /// bounds is in device pixels (like the real renderer, which draws through the HDC), so the
        /// Graphics' world transform and page unit are set aside while drawing.
        /// </summary>
        public void Render(int page, Graphics graphics, float dpiX, float dpiY, Rectangle bounds, bool forPrinting)
        {
            var state = graphics.Save();
            try
            {
                graphics.ResetTransform();
                graphics.PageUnit = GraphicsUnit.Pixel;
                graphics.PageScale = 1.0f;

                graphics.FillRectangle(Brushes.White, bounds);
                graphics.DrawRectangle(Pens.Gray, bounds.X, bounds.Y, bounds.Width - 1, bounds.Height - 1);
            }
            finally
            {
                graphics.Restore(state);
            }
        }

        public void Dispose()
        {
        }
    }
}
