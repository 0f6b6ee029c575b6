using System;
using System.Collections.Generic;
using System.Drawing.Drawing2D;
using System.Drawing.Text;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;
using WelmeRex.Beldavia.BeldaviaDataUIs;
using WelmeRex.Beldavia.BeldaviaDrawTool;
using WelmeRex.Beldavia.BeldaviaShapeCommons;
using WelmeRex.Beldavia.BeldaviaShapes;
using WelmeRex.ShapeLib.VEShapes;

namespace WelmeRex.Tests
{
    /// <summary>
    /// The dialogs of issue 8, each filled as its caller in MainForm / AdtDrawView fills it, edited
    /// through its controls (not shown), and its data taken back the way the caller takes it.
    /// </summary>
    public class DialogTests
    {
        static T Ctl<T>(Control form, string name) where T : Control
        {
            return (T)form.Controls.Find(name, true).Single();
        }

        /// <summary>Raises a control's event through its protected On... method, as a user action would.</summary>
        static void Raise(Control c, string onMethod, EventArgs e)
        {
            var m = c.GetType().GetMethod(onMethod, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public,
                null, new[] { e.GetType() }, null);
            try { m.Invoke(c, new object[] { e }); }
            catch (TargetInvocationException ex) { System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(ex.InnerException).Throw(); }
        }

        static void Click(Form dlg, string button) { Raise(Ctl<Button>(dlg, button), "OnClick", EventArgs.Empty); }

        /// <summary>Answers every modal dialog (a message box here) by closing it, and counts them.</summary>
        static ModalDialogWatch Answering(List<string> shown)
        {
            return new ModalDialogWatch(f => { shown.Add(f.Text); f.Close(); return true; });
        }

        static DataGridViewRow Row(DataGridView grid, string column, string value)
        {
            return grid.Rows.Cast<DataGridViewRow>().Single(r => !r.IsNewRow && (string)r.Cells[column].Value == value);
        }

        static SortedList<string, string> Data(params string[] kv)
        {
            var cd = new SortedList<string, string>();
            for (int i = 0; i < kv.Length; i += 2) cd.Add(kv[i], kv[i + 1]);
            return cd;
        }

        static ShapeBase Add(ShapeViewRig rig, ShapeBase shp, SortedList<string, string> cd = null)
        {
            shp.CustomData = cd;
            return (ShapeBase)rig.Model.DocShapes.Dic[rig.Controller.ShapeAdd(shp)];
        }

        static ShapeBase InModel(ShapeViewRig rig, string uid) { return (ShapeBase)rig.Model.DocShapes.Dic[uid]; }

        static string Text(ShapeBase shp) { return ((IHaveTextParam)shp.GetMainEdge()).TextParam.DispText; }

        [Fact]
        public void KeyCustomizeBindsAFreeKeyRefusesATakenOneAndRestoresDefaults()
        {
            const Keys CtrlE = Keys.Control | Keys.E;
            var keyBind = new ShortcutCommand();
            keyBind.CreateDefault();
            var shown = new List<string>();
            using (var watch = Answering(shown))
            using (var dlg = new KeyCustomizeForm())
            {
                dlg.SetUI(keyBind);                          // as menuToolKeySetting_Click
                dlg.Show();                                  // Mono's ListView has no SelectedItems until its handle exists
                var textKey = Ctl<TextBox>(dlg, "textKey");
                var fileNew = Ctl<ListView>(dlg, "listCommand").Items.Cast<ListViewItem>()
                    .Single(i => i.Text == ShortcutCommand.GetCommandName(ShortcutCommand.Coms.FileNew));
                fileNew.Selected = true;

                Raise(textKey, "OnKeyDown", new KeyEventArgs(CtrlE));
                Click(dlg, "buttonAssign");
                ShortcutCommand got = dlg.GetData();         // what KeyBind then holds
                Assert.True(got.IsExistShortcut(CtrlE));
                Assert.Equal(ShortcutCommand.Coms.FileNew, got.GetShortcutCommand(CtrlE));
                Assert.Contains("Ctrl+E", fileNew.SubItems[1].Text);
                Assert.False(keyBind.IsExistShortcut(CtrlE)); // the caller's table changes only on OK

                // Ctrl+C runs EditCopy: refused with a message, nothing changes.
                var before = got.Shortcuts.OrderBy(p => p.Key).ToList();
                Raise(textKey, "OnKeyDown", new KeyEventArgs(Keys.Control | Keys.C));
                Click(dlg, "buttonAssign");
                Assert.Single(shown);
                Assert.Equal(before, dlg.GetData().Shortcuts.OrderBy(p => p.Key).ToList());

                Click(dlg, "buttonDefault");
                var def = new ShortcutCommand();
                def.CreateDefault();
                Assert.Equal(def.Shortcuts.OrderBy(p => p.Key), dlg.GetData().Shortcuts.OrderBy(p => p.Key));
                Assert.Empty(watch.Unexpected);
            }
        }

        [Fact]
        public void EnvironmentFormWritesBackChangedSettingsAndKeepsTheRest()
        {
            var env = new EnvironmentData
            {
                WheelOpShift = EnvironmentData.MouseWheelOperations.Zoom,
                WheelOpShiftReverse = true,
                WheelOpCtrl = EnvironmentData.MouseWheelOperations.HScroll,
                SelectMargin = 9,
                VertexSize = 4,
                DrawMode = SmoothingMode.HighQuality,
                DrawTextMode = TextRenderingHint.ClearTypeGridFit,
            };
            using (var dlg = new EnvironmentForm())
            {
                dlg.Setup(env);                              // as menuToolEnvironment_Click
                Ctl<ComboBox>(dlg, "comboWheel").SelectedItem = "拡大・縮小";
                Ctl<CheckBox>(dlg, "checkWheelReverse").Checked = true;
                Ctl<ComboBox>(dlg, "comboMoreSelect").SelectedItem = "Ctrl";
                dlg.GetData(env);
            }
            Assert.Equal(EnvironmentData.MouseWheelOperations.Zoom, env.WheelOp);
            Assert.True(env.WheelOpReverse);
            Assert.Equal(Keys.Control, env.MoreSelectShapeModKey);

            Assert.Equal(EnvironmentData.MouseWheelOperations.Zoom, env.WheelOpShift);
            Assert.True(env.WheelOpShiftReverse);
            Assert.Equal(EnvironmentData.MouseWheelOperations.HScroll, env.WheelOpCtrl);
            Assert.False(env.WheelOpCtrlReverse);
            Assert.Equal(9, env.SelectMargin);
            Assert.Equal(4, env.VertexSize);
            Assert.Equal(SmoothingMode.HighQuality, env.DrawMode);
            Assert.Equal(TextRenderingHint.ClearTypeGridFit, env.DrawTextMode);
        }

        [Fact]
        public void PasteAsReturnsTheFormatInstanceOfTheChosenLineOrNull()
        {
            using (var dlg = new PasteAsForm())
            {
                // What menuEditPasteAs_Click adds when all three formats are on the clipboard.
                dlg.AddPastable("ドローツールデータ", MainForm.ClipBoardFormatName);
                dlg.AddPastable("拡張メタファイル", DataFormats.EnhancedMetafile);
                dlg.AddPastable("ビットマップ", DataFormats.Bitmap);
                dlg.Setup();
                Assert.Same(MainForm.ClipBoardFormatName, dlg.GetResult());   // the first line, if OK at once

                var list = Ctl<ListBox>(dlg, "listFormat");
                list.SelectedItem = "ビットマップ";
                Raise(list, "OnDoubleClick", EventArgs.Empty);
                Assert.Equal(DialogResult.OK, dlg.DialogResult);
                Assert.Same(DataFormats.Bitmap, dlg.GetResult());
            }
            using (var dlg = new PasteAsForm())             // nothing pastable on the clipboard
            {
                dlg.Setup();
                Assert.Null(dlg.GetResult());
            }
        }

        [Fact]
        public void CustomDataFormRefusesARepeatedKeyAndReturnsTheChangedValue()
        {
            using (var rig = new ShapeViewRig())
            {
                var shp = Add(rig, ShapeRectangle.CreateShape(), Data("品番", "A-1", "色", "赤"));
                var shown = new List<string>();
                using (var watch = Answering(shown))
                using (var dlg = new CustomDataForm())
                {
                    dlg.Setup(shp.CustomData, shp.Uid);      // as AdtDrawView.ShapeCustomData
                    var grid = Ctl<DataGridView>(dlg, "gridData");
                    var color = Row(grid, "columnKey", "色");
                    var part = Row(grid, "columnKey", "品番");

                    color.Cells["columnKey"].Value = "品番";
                    Click(dlg, "buttonOK");
                    Assert.Single(shown);
                    Assert.NotEqual(DialogResult.OK, dlg.DialogResult);

                    color.Cells["columnKey"].Value = "色";
                    part.Cells["columnValue"].Value = "B-2";
                    Click(dlg, "buttonOK");
                    Assert.Equal(DialogResult.OK, dlg.DialogResult);
                    var res = dlg.GetData();
                    Assert.Equal(Data("品番", "B-2", "色", "赤"), res);
                    Assert.True(rig.Controller.CustomDataUpdate(shp, res));
                    Assert.Empty(watch.Unexpected);
                }
                Assert.Equal(Data("品番", "B-2", "色", "赤"), InModel(rig, shp.Uid).CustomData);
            }
        }

        [Fact]
        public void CustomDataListFormReturnsOnlyTheShapeWhoseValueChanged()
        {
            using (var rig = new ShapeViewRig())
            using (var dlg = new CustomDataListForm())
            {
                var plain = Add(rig, ShapeRectangle.CreateShape());
                Assert.False(dlg.Setup(rig.Model.DocShapes)); // menuViewCustomList_Click shows a message instead

                var a = Add(rig, ShapeEllipse.CreateShape(), Data("品番", "A-1"));
                var b = Add(rig, ShapeRectangle.CreateShape(), Data("品番", "B-1", "色", "赤"));
                Assert.True(dlg.Setup(rig.Model.DocShapes));
                var grid = Ctl<DataGridView>(dlg, "gridData");
                Assert.DoesNotContain(grid.Rows.Cast<DataGridViewRow>(), r => (string)r.Cells["columnUid"].Value == plain.Uid);

                grid.Rows.Cast<DataGridViewRow>().Single(r => (string)r.Cells["columnUid"].Value == b.Uid
                    && (string)r.Cells["columnKey"].Value == "色").Cells["columnValue"].Value = "青";
                Click(dlg, "buttonOK");
                var data = dlg.GetData();
                var one = Assert.Single(data);
                Assert.Equal(b.Uid, one.Member1);
                Assert.Equal(Data("品番", "B-1", "色", "青"), one.Member2);

                Assert.True(rig.Controller.CustomDatasUpdate(data));
                Assert.Equal(Data("品番", "B-1", "色", "青"), InModel(rig, b.Uid).CustomData);
                Assert.Equal(Data("品番", "A-1"), InModel(rig, a.Uid).CustomData);
            }
        }

        [Fact]
        public void ShapeTextListAppliesThroughTheControllerAndUndoes()
        {
            using (var rig = new ShapeViewRig())
            using (var dlg = new ShapeTextListForm())
            {
                Add(rig, ShapeRectangle.CreateShape());
                Assert.False(dlg.Setup(rig.Model.DocShapes.Dic)); // menuViewShapeTextList_Click shows a message instead

                var t1 = Add(rig, ShapeTextRect.CreateShape());
                var t2 = Add(rig, ShapeTextLine.CreateShape());
                string old1 = Text(t1), old2 = Text(t2);
                Assert.True(dlg.Setup(rig.Model.DocShapes.Dic));
                dlg.Apply += () => rig.Controller.ShapesUpdateText(dlg.GetData());   // MainForm's Apply handler

                Row(Ctl<DataGridView>(dlg, "gridText"), "columnUid", t2.Uid).Cells["columnText"].Value = "見出し";
                Click(dlg, "buttonApply");
                Assert.Equal("見出し", Text(InModel(rig, t2.Uid)));
                Assert.Equal(old1, Text(InModel(rig, t1.Uid)));

                rig.Controller.Undo();
                Assert.Equal(old2, Text(InModel(rig, t2.Uid)));
            }
        }
    }
}
