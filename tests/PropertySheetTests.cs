using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;
using WelmeRex.Beldavia.BeldaviaDrawTool;
using WelmeRex.Beldavia.BeldaviaShapeCommons;
using WelmeRex.Beldavia.BeldaviaShapes;
using WelmeRex.DrawUtil.PageSettings;
using WelmeRex.GuiLib;
using WelmeRex.GuiLib.DrawingUIs;
using WelmeRex.GuiLib.GdiParamUIs;
using WelmeRex.GuiLib.PropertySheets;
using WelmeRex.ShapeLib.VEShapes;

namespace WelmeRex.Tests
{
    /// <summary>
    /// Property sheet of a shape (issue 7), built by PropertySheetBuilder as AdtDrawView.ShapeProperty
    /// builds it, and applied through TPropertySheet.OnApply (what its OK and Apply buttons call)
    /// instead of being shown.
    /// </summary>
    public class PropertySheetTests
    {
        static ShapeBase AddAndSelect(ShapeViewRig rig, ShapeBase shp)
        {
            string sid = rig.Controller.ShapeAdd(shp);
            rig.View.SelectShapeIDs.Add(sid);
            return (ShapeBase)rig.View.SelectedShape.Single();
        }

        static TPropertySheet<ShapeBase> Sheet(ShapeViewRig rig, ShapeBase shp)
        {
            return new PropertySheetBuilder().CreatePropertySheet(shp, rig.Model.DocShapes.Dic);
        }

        static List<string> Titles(TPropertySheet<ShapeBase> sheet)
        {
            return sheet.Pages.TabPages.Cast<TabPage>().Select(p => p.Text).ToList();
        }

        static T Ui<T>(TPropertySheet<ShapeBase> sheet, string title) where T : Control
        {
            var page = sheet.Pages.TabPages.Cast<TabPage>().Single(p => p.Text == title);
            return page.Controls.OfType<T>().Single();
        }

        [Fact]
        public void SheetHasAPageForEachParameterOfTheMainEdge()
        {
            using (var rig = new ShapeViewRig())
            {
                using (var sheet = Sheet(rig, AddAndSelect(rig, ShapeRectangle.CreateShape())))
                    Assert.Equal(new[] { "シェイプ", "線", "ブラシ", "塗りつぶし" }, Titles(sheet));

                rig.View.SelectShapeIDs.Clear();
                using (var sheet = Sheet(rig, AddAndSelect(rig, ShapeTextRect.CreateShape())))
                {
                    var titles = Titles(sheet);
                    Assert.Equal(new[] { "シェイプ", "線", "ブラシ", "塗りつぶし", "テキスト" }, titles.Take(5));
                    Assert.Contains("フォント", titles);
                    Assert.Contains("フォントブラシ", titles);
                    Assert.Contains("文字列フォーマット", titles);
                }
            }
        }

        [Fact]
        public void PenWidthAndFillColourSetInThePagesReachTheModelAndUndoRestoresThem()
        {
            using (var rig = new ShapeViewRig())
            {
                var shp = AddAndSelect(rig, ShapeRectangle.CreateShape());
                string sid = shp.Uid;
                float oldWidth = Edge(shp).GdiPenParam.Width;
                Color oldColour = Edge(shp).GdiBrushParam.ForeColor;
                var colour = Color.FromArgb(255, 10, 200, 30);

                using (var sheet = Sheet(rig, shp))
                {
                    // The handler AdtDrawView.ShapeProperty attaches to the sheet.
                    string suid = sid;
                    sheet.Apply += (sdat, ui) => { rig.Controller.ShapeUpdate(sdat, suid); suid = sdat.Uid; };

                    var pen = Ui<PenParamControl>(sheet, "線");
                    ((NumericUpDown)pen.Controls.Find("numericUpDown1", true).Single()).Value = 25;

                    // A click on the colour swatch opens the colour form; the watch answers it.
                    var brush = Ui<BrushParamControl>(sheet, "ブラシ");
                    using (var watch = new ModalDialogWatch(f =>
                    {
                        var cf = f as ColorArgbSelectForm;
                        if (cf == null) return false;
                        cf.EditColor = colour;
                        cf.DialogResult = DialogResult.OK;
                        return true;
                    }))
                    {
                        var swatch = brush.Controls.Find("panelFore", true).Single();
                        typeof(Control).GetMethod("OnMouseClick", BindingFlags.NonPublic | BindingFlags.Instance)
                            .Invoke(swatch, new object[] { new MouseEventArgs(MouseButtons.Left, 1, 2, 2, 0) });
                        Assert.True(sheet.OnApply());
                        Assert.Empty(watch.Unexpected);
                    }
                }

                var now = Edge(rig.Model.DocShapes.Dic[sid]);
                Assert.Equal(25f, now.GdiPenParam.Width);
                Assert.Equal(colour, now.GdiBrushParam.ForeColor);
                Assert.NotEqual(oldColour, colour);

                rig.Controller.Undo();
                var undone = Edge(rig.Model.DocShapes.Dic[sid]);
                Assert.Equal(oldWidth, undone.GdiPenParam.Width);
                Assert.Equal(oldColour, undone.GdiBrushParam.ForeColor);
            }
        }

        [Fact]
        public void ShapePageRefusesAnEmptyName()
        {
            using (var rig = new ShapeViewRig())
            using (var sheet = Sheet(rig, AddAndSelect(rig, ShapeRectangle.CreateShape())))
            {
                var ui = Ui<ShapeEditControl>(sheet, "シェイプ");
                Assert.Equal(ShapeEditControl.ErrorCodes.None, ui.CheckInputError());

                ui.Controls.Find("textBoxUid", true).Single().Text = "";
                Assert.Equal(ShapeEditControl.ErrorCodes.NeedInputUid, ui.CheckInputError());

                // The page's check, which OnApply runs before any page applies, refuses with the message.
                var page = (TPropertyPageBase<ShapeBase>)sheet.Pages.TabPages[0];
                var msgs = new List<string>();
                Assert.False(page.OnValidFunc(sheet.SheetData, msgs));
                Assert.Equal(new[] { "シェイプの名称を入力してください。" }, msgs);
            }
        }

        [Fact]
        public void PageSizeControlGivesBackALandscapePageWithItsMargins()
        {
            var pss = new PageSizeSetting();
            pss.PageRect = new Rectangle(0, 0, 29700, 21000);   // A4 landscape
            pss.Landscape = true;
            pss.SetMargin(new Margins(1250, 2000, 775, 3000));

            using (var ui = new PageSizeControl())
            {
                ui.SetupUI(pss);
                var back = ui.GetData();
                Assert.Equal(pss.PageRect, back.PageRect);
                Assert.True(back.Landscape);
                Assert.Equal(pss.Margin, back.Margin);
            }
        }

        static VEEdgeRectangleRC Edge(VEShape s)
        {
            return ((ShapeRectangle)s).GetEdgeMain();
        }
    }
}
