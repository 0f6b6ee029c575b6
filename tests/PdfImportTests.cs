using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Windows.Forms;
using PdfSharp.Drawing;
using PdfSharp.Pdf;
using PdfSharp.Pdf.IO;
using Xunit;
using WelmeRex.Beldavia.BeldaviaShapes;
using WelmeRex.GuiLib.PdfPageSelect;

namespace WelmeRex.Tests
{
    /// <summary>PDF import (issue 9): a page chosen in PdfPageSelectDlg becomes a ShapePdf.</summary>
    public class PdfImportTests : IDisposable
    {
        readonly string pdfPath = Path.Combine(Path.GetTempPath(), "bdt-pdf-" + Guid.NewGuid().ToString("N") + ".pdf");
        readonly string docPath = Path.Combine(Path.GetTempPath(), "bdt-pdf-" + Guid.NewGuid().ToString("N") + ".adt");

        /// <summary>Page 1 is 100 x 50 mm, page 2 is 60 x 80 mm.</summary>
        public PdfImportTests()
        {
            var doc = new PdfDocument();
            var p1 = doc.AddPage();
            p1.Width = XUnit.FromMillimeter(100);
            p1.Height = XUnit.FromMillimeter(50);
            var p2 = doc.AddPage();
            p2.Width = XUnit.FromMillimeter(60);
            p2.Height = XUnit.FromMillimeter(80);
            using (var g = XGraphics.FromPdfPage(p2)) g.DrawRectangle(XBrushes.Red, 10, 10, 50, 50);
            doc.Save(pdfPath);
        }

        public void Dispose()
        {
            File.Delete(pdfPath);
            File.Delete(docPath);
        }

        const BindingFlags Inst = BindingFlags.NonPublic | BindingFlags.Instance;

        /// <summary>
        /// Loads the dialog with what its OpenPdf loads from the chosen file (OpenPdf itself needs the
        /// file dialog), picks the page in its combo and presses OK.
        /// </summary>
        static PdfPageSelectDlg ChoosePage(string path, int index)
        {
            var dlg = new PdfPageSelectDlg();
            typeof(PdfPageSelectDlg).GetField("_pdfFileImage", Inst).SetValue(dlg, File.ReadAllBytes(path));
            typeof(PdfPageSelectDlg).GetField("_pdf", Inst).SetValue(dlg, PdfReader.Open(path, PdfDocumentOpenMode.Import));
            typeof(PdfPageSelectDlg).GetField("_pdfView", Inst).SetValue(dlg, PdfiumViewer.PdfDocument.Load(path));
            dlg.Init();
            ((ComboBox)dlg.Controls.Find("cmbPage", true).Single()).SelectedIndex = index;
            using (var watch = new ModalDialogWatch())
            {
                try { typeof(PdfPageSelectDlg).GetMethod("buttonOK_Click", Inst).Invoke(dlg, new object[] { null, EventArgs.Empty }); }
                catch (TargetInvocationException ex) { ExceptionDispatchInfo.Capture(ex.InnerException).Throw(); }
                Assert.Empty(watch.Unexpected);
            }
            return dlg;
        }

        [Fact]
        public void DialogOkTakesTheChosenPageAsAPdfOfItsOwn()
        {
            using (var dlg = ChoosePage(pdfPath, 1))
            {
                Assert.Equal(DialogResult.OK, dlg.DialogResult);
                Assert.Equal(0, dlg.PdfPageNo);
                Assert.Equal(60, dlg.PdfWidthMM, 2);
                Assert.Equal(80, dlg.PdfHeightMM, 2);

                var one = PdfReader.Open(new MemoryStream(dlg.PdfImage), PdfDocumentOpenMode.Import);
                Assert.Equal(1, one.PageCount);
                Assert.Equal(60, one.Pages[0].Width.Millimeter, 2);
                Assert.Equal(80, one.Pages[0].Height.Millimeter, 2);
            }
        }

        [Fact]
        public void ImportedPageBecomesAShapePdfOfItsSizeThatSurvivesSaveAndOpen()
        {
            using (var rig = new ShapeViewRig())
            using (var dlg = ChoosePage(pdfPath, 1))
            {
                // As MainForm.menuToolImportPdf_Click passes the dialog's result on.
                using (var watch = new ModalDialogWatch())
                {
                    rig.View.ImportPDF(dlg.PdfImage, dlg.PdfWidthMM, dlg.PdfHeightMM, dlg.PdfPageNo);
                    Assert.Empty(watch.Unexpected);
                }

                var shp = (ShapePdf)rig.Model.DocShapes.Seq.Single();
                Assert.Equal(new[] { shp.Uid }, rig.View.SelectShapeIDs);
                Point sp = shp.GetVertexSP().GetPos(shp), ep = shp.GetVertexEP().GetPos(shp);
                Assert.Equal(new Size(6000, 8000), new Size(ep.X - sp.X, ep.Y - sp.Y));   // 0.01 mm units
                var edge = shp.GetEdgeMain();
                Assert.Equal(dlg.PdfImage, edge.PdfByteImage);
                Assert.Equal(dlg.PdfWidthMM, edge.PdfWidthMM);
                Assert.Equal(dlg.PdfHeightMM, edge.PdfHeightMM);
                Assert.Equal(1, edge.PdfDoc.PageCount);

                rig.Model.FileName = docPath;
                Assert.Null(rig.Model.FileSave());
                rig.Model.FileNew();
                Assert.Null(rig.Model.FileOpen(docPath));

                var back = (ShapePdf)rig.Model.DocShapes.Seq.Single();
                Assert.Equal(shp, back);
                Assert.Equal(sp, back.GetVertexSP().GetPos(back));
                Assert.Equal(ep, back.GetVertexEP().GetPos(back));
                var backEdge = back.GetEdgeMain();
                Assert.Equal(dlg.PdfImage, backEdge.PdfByteImage);
                var pt = backEdge.PdfDoc.PageSizes.Single();   // points
                Assert.Equal(60, pt.Width * 25.4 / 72, 2);
                Assert.Equal(80, pt.Height * 25.4 / 72, 2);
            }
        }
    }
}
