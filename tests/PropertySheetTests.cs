/*
 * Adds a rectangle through the rig's controller, opens its property sheet, and checks that
 * clearing the name box on the shape page makes both the edit control's input check and the page's
 * validation refuse.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Xunit;
using WelmeRex.Beldavia.BeldaviaDrawTool;
using WelmeRex.Beldavia.BeldaviaShapeCommons;
using WelmeRex.Beldavia.BeldaviaShapes;
using WelmeRex.GuiLib.PropertySheets;

namespace WelmeRex.Tests
{
    /// <summary>
    /// Property sheet of a shape, built by PropertySheetBuilder as AdtDrawView.ShapeProperty builds it.
    /// </summary>
    public class PropertySheetTests
    {
        [Fact]
        public void ShapePageRefusesAnEmptyName()
        {
            using (var rig = new ShapeViewRig())
            {
                // The id returned by ShapeAdd is the key for finding the new shape in the model's
                // dictionary.
                string sid = rig.Controller.ShapeAdd(ShapeRectangle.CreateShape());
                var shp = (ShapeBase)rig.Model.DocShapes.Dic[sid];
                using (var sheet = new PropertySheetBuilder().CreatePropertySheet(shp, rig.Model.DocShapes.Dic))
                {
                    var ui = sheet.Pages.TabPages.Cast<TabPage>().Single(p => p.Text == "シェイプ").Controls.OfType<ShapeEditControl>().Single();
                    // The fresh shape must pass first, so the later error can only come from the
                    // emptied name.
                    Assert.Equal(ShapeEditControl.ErrorCodes.None, ui.CheckInputError());

                    // Find with true searches nested controls, and Single requires exactly one
                    // match.
                    ui.Controls.Find("textBoxUid", true).Single().Text = "";
                    Assert.Equal(ShapeEditControl.ErrorCodes.NeedInputUid, ui.CheckInputError());

                    // The page's check, which OnApply runs before any page applies, refuses with the message.
                    var page = (TPropertyPageBase<ShapeBase>)sheet.Pages.TabPages[0];
                    var msgs = new List<string>();
                    Assert.False(page.OnValidFunc(sheet.SheetData, msgs));
                    // Comparing the whole list proves no other check added a message.
                    Assert.Equal(new[] { "シェイプの名称を入力してください。" }, msgs);
                }
            }
        }
    }
}
