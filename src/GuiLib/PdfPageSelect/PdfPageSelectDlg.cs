/*
 * Lets the user choose a PDF file, pick one page from a numbered list with a scaled preview, and
 * returns that page's data, size in millimetres and page number. OpenPdf loads the file with
 * PdfSharp for page extraction and PdfiumViewer for preview and page sizes. Init must follow a
 * successful OpenPdf because it reads the Pdfium page count. On OK, a PdfSharp-readable file
 * yields a new one-page PDF at page 0. Otherwise the whole original file and the chosen page index
 * are returned.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;

using PdfSharp.Pdf;
using PdfSharp.Pdf.IO;

namespace WelmeRex.GuiLib.PdfPageSelect
{
    public partial class PdfPageSelectDlg : Form
    {
        /// <summary>
        /// Millimetres per PDF point (1/72 inch = 25.4/72 mm); for example a 595 pt width gives 595
        /// × 0.352778 ≈ 209.9 mm.
        /// </summary>
        protected const double PT2MM = 0.352778;

        /// <summary>
        /// Set only when PdfSharp could import the file; null with _pdfView set means the
        /// Pdfium-only path.
        /// </summary>
        private PdfDocument _pdf = null;
        private PdfiumViewer.PdfDocument _pdfView = null;

        /// <summary>
        /// The file's raw bytes, kept so the Pdfium-only path can return the file unchanged.
        /// </summary>
        protected byte[] _pdfFileImage = null;
        protected string _msgTitle = "";

        public byte[] PdfImage { get; protected set; }
        public double PdfWidthMM { get; protected set; }
        public double PdfHeightMM { get; protected set; }
        /// <summary>
        /// Zero-based page index within PdfImage: always 0 for an extracted single page, the chosen
        /// page otherwise.
        /// </summary>
        public int PdfPageNo { get; protected set; }

        public PdfPageSelectDlg()
        {
            InitializeComponent();
        }

        public void Init()
        {
            cmbPage.Items.Clear();
            for (int i = 0; i < _pdfView.PageCount; i++)
            {
                // Labels are one-based and zero-padded (index 0 shows "001"), while the combo
                // index stays equal to the zero-based page index used everywhere else.
                string s = (i + 1).ToString("000");
                cmbPage.Items.Add(s);
            }
            cmbPage.SelectedIndex = 0;
        }

        /// <summary>
        /// Returns the page count, or 0 when the user cancels or the file cannot be read or parsed;
        /// errMsgTitle is also kept for the error message on OK.
        /// </summary>
        public int OpenPdf(Form f, string errMsgTitle = "error")
        {
            using (var ofd = new OpenFileDialog())
            {
                _msgTitle = errMsgTitle;

                ofd.Filter = "pdf|*.pdf";
                if (ofd.ShowDialog(f) == DialogResult.OK)
                {
                    try
                    {
                        _pdfFileImage = File.ReadAllBytes(ofd.FileName);
                    }
                    catch (Exception)
                    {
                        _pdfFileImage = null;
                        _pdf = null;
                        _pdfView = null;
                        MessageBox.Show(f, "指定のファイルが読み込めませんでした", errMsgTitle, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                        return 0;
                    }

                    // If PdfSharp cannot open the file, only the Pdfium load is retried, so
                    // preview and the whole-file path still work.
                    try
                    {
                        _pdf = PdfReader.Open(ofd.FileName, PdfDocumentOpenMode.Import);
                        _pdfView = PdfiumViewer.PdfDocument.Load(ofd.FileName);
                        return _pdf.Pages.Count;
                    }
                    catch (Exception)
                    {
                        _pdf = null;
                        try
                        {
                            _pdfView = PdfiumViewer.PdfDocument.Load(ofd.FileName);
                            return _pdfView.PageCount;
                        }
                        catch (Exception)
                        {
                            _pdf = null;
                            _pdfView = null;
                            MessageBox.Show(f, "指定のPDFが読み込めませんでした", errMsgTitle, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                        }
                    }
                }
            }
            return 0;
        }

        private void panelView_Paint(object sender, PaintEventArgs e)
        {
            if (_pdfView == null)
                return;

            if (cmbPage.SelectedIndex < 0)
                return;

            int page = cmbPage.SelectedIndex;

            var size = _pdfView.PageSizes[page];

            // Page and panel width-to-height ratios decide which side limits the fit.
            float aspectRatio = (size.Width / size.Height);
            float panelRatio = (float)panelView.Width / (float)panelView.Height;

            var rect = panelView.ClientRectangle;
            const int m = 0;
            // Example: a 595×842 page (0.707) in a 397×220 panel (1.8) is height-bound, so the
            // page is about 155 wide, trimmed to 154×219 and centred horizontally. The one-pixel
            // trim keeps the outline, which DrawRectangle draws one pixel wider and taller than
            // rect, inside the panel.
            if (aspectRatio < panelRatio)
            {
                float ratio = (float)panelView.ClientRectangle.Height;
                float width = ratio * aspectRatio;
                rect.Width = (int)width - (1 + m * 2);
                rect.Height = (int)ratio - (1 + m * 2);
                rect.X = (panelView.ClientRectangle.Width - rect.Width) / 2;
            }
            else
            {
                float ratio = (float)panelView.ClientRectangle.Width;
                float height = ratio / aspectRatio;
                rect.Width = (int)ratio - (1 + m * 2);
                rect.Height = (int)height - (1 + m * 2);
                rect.Y = (panelView.ClientRectangle.Height - rect.Height) / 2;
            }

            e.Graphics.DrawRectangle(Pens.Black, rect);

            _pdfView.Render(page, e.Graphics, 96, 96, rect, false);
        }

        private void cmbPage_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Redraws the preview for the newly chosen page.
            panelView.Invalidate();
        }

        private void panelView_SizeChanged(object sender, EventArgs e)
        {
            // Redraws so the fit is recomputed for the new panel size.
            panelView.Invalidate();
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            if (cmbPage.SelectedIndex < 0)
                return;

            PdfImage = null;

            int page = cmbPage.SelectedIndex;
            // The PdfSharp path also sets the millimetre size inside splitPage.
            if (_pdf != null)
            {
                PdfImage = splitPage(page);
                PdfPageNo = 0;
            }
            else if (_pdfView != null)
            {
                PdfImage = _pdfFileImage;
                PdfPageNo = page;

                var size = _pdfView.PageSizes[page];
                double w = (double)size.Width;
                double h = (double)size.Height;
                PdfWidthMM = w * PT2MM;
                PdfHeightMM = h * PT2MM;
            }

            // Leaves the dialog open when no page data was obtained.
            if (PdfImage == null)
            {
                MessageBox.Show(this, "指定のページのデータが取得できませんでした", _msgTitle, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                return;
            }

            // Setting DialogResult closes the modal dialog with OK.
            DialogResult = System.Windows.Forms.DialogResult.OK;
        }

        /// <summary>
        /// Copies the chosen page into a new document with the source version, title and creator,
        /// and returns it as bytes. It returns null on any failure, and sets PdfWidthMM and
        /// PdfHeightMM as a side effect.
        /// </summary>
        protected byte[] splitPage(int page)
        {
            if (_pdf == null)
                return null;

            try
            {
                var pdf = new PdfDocument();
                pdf.Version = _pdf.Version;
                pdf.Info.Title = _pdf.Info.Title;
                pdf.Info.Creator = _pdf.Info.Creator;

                PdfPage pg = _pdf.Pages[page];
                PdfWidthMM = pg.Width.Millimeter;
                PdfHeightMM = pg.Height.Millimeter;

                pdf.AddPage(pg);

                using (var stream = new MemoryStream())
                {
                    pdf.Save(stream);
                    return stream.ToArray();
                }
            }
            catch (Exception)
            {
            }
            return null;
        }
    }
}
