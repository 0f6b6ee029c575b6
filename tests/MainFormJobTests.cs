/*
 * Drives the main drawing window through its own menu, key, mouse and drag handlers, one test per
 * job, from start-up to the version box. Handlers and fields are reached by reflection through a
 * TestForm subclass, and real pointer and key input goes through xdotool under X. Every modal
 * dialog a handler opens is passed to the form's Answer, which fills its controls and clicks a
 * button, and With fails the test on any dialog Answer did not take. A class fixture points
 * XDG_CONFIG_HOME at a fresh temp folder, so the settings the form writes on closing land there.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Windows.Forms;
using PdfSharp.Drawing;
using PdfSharp.Pdf.IO;
using Xunit;
using WelmeRex.Beldavia.BeldaviaDataUIs;
using WelmeRex.Beldavia.BeldaviaDrawTool;
using WelmeRex.Beldavia.BeldaviaShapeCommons;
using WelmeRex.Beldavia.BeldaviaShapes;
using WelmeRex.DrawUtil.PageSettings;
using WelmeRex.GuiLib.DrawingGrids;
using WelmeRex.GuiLib.DrawingUIs;
using WelmeRex.GuiLib.PdfPageSelect;
using WelmeRex.GuiLib.PropertySheets;
using WelmeRex.ShapeLib.VEShapes;
using WelmeRex.StdLib.ExIOs;

namespace WelmeRex.Tests
{
    /// <summary>Keeps the form's settings file in a temp folder for the whole class.</summary>
    public sealed class MainFormConfigDir : IDisposable
    {
        /// <summary>
        /// A new GUID in the folder name keeps each run apart from every other run.
        /// </summary>
        public readonly string Dir = Path.Combine(Path.GetTempPath(), "bdt-mainform-" + Guid.NewGuid().ToString("N"));
        /// <summary>
        /// Kept so that Dispose can put the old value back; it is null when the variable was not
        /// set.
        /// </summary>
        readonly string old = Environment.GetEnvironmentVariable("XDG_CONFIG_HOME");
        /// <summary>
        /// Set before any test builds a form, so the settings file the form writes lands under Dir,
        /// at the path SettingFile gives.
        /// </summary>
        public MainFormConfigDir() { Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", Dir); }
        public string SettingFile { get { return Path.Combine(Dir, "WelmeRex", "BeldaviaDrawTool", "environment.dat"); } }
        public void Dispose()
        {
            // Restoring a null value removes the variable again.
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", old);
            // Removes the folder with everything the tests wrote into it, such as the saved
            // drawings and the PDF.
            if (Directory.Exists(Dir)) Directory.Delete(Dir, true);
        }
    }

    /// <summary>
    /// One test per job of the main window, driven through MainForm's own handlers; the dialogs they
    /// open are answered through their own controls.
    /// </summary>
    public class MainFormJobTests : IClassFixture<MainFormConfigDir>
    {
        readonly MainFormConfigDir cfg;
        public MainFormJobTests(MainFormConfigDir cfg) { this.cfg = cfg; }

        /// <summary>
        /// Instance members of any visibility, so the private handlers and fields of MainForm can
        /// be reached.
        /// </summary>
        const BindingFlags Any = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance;

        /// <summary>Calls a (private) method by name, rethrowing what it throws.</summary>
        static object Call(object target, string name, params object[] args)
        {
            // Walks up from the runtime type, so a handler declared on MainForm is found from a
            // TestForm; the first method with that name and that number of parameters is taken.
            for (var t = target.GetType(); t != null; t = t.BaseType)
            {
                var m = t.GetMethods(Any).FirstOrDefault(x => x.Name == name && x.GetParameters().Length == args.Length);
                if (m == null) continue;
                // Invoke wraps what the method throws in TargetInvocationException; rethrowing the
                // inner exception with its own stack trace makes the test report the handler's own
                // failure, and the bare throw after it is not reached.
                try { return m.Invoke(target, args); }
                catch (TargetInvocationException ex) { ExceptionDispatchInfo.Capture(ex.InnerException).Throw(); throw; }
            }
            // Reached only when no type in the chain has a method with that name and argument
            // count.
            throw new MissingMethodException(target.GetType().Name, name);
        }

        /// <summary>
        /// Asks each type for its own fields only, since GetField on the subclass does not return a
        /// private field declared on a base class.
        /// </summary>
        static T Field<T>(object target, string name)
        {
            for (var t = target.GetType(); t != null; t = t.BaseType)
            {
                var f = t.GetField(name, Any | BindingFlags.DeclaredOnly);
                if (f != null) return (T)f.GetValue(target);
            }
            throw new MissingFieldException(target.GetType().Name, name);
        }

        /// <summary>
        /// Searches all nested controls; Single throws when the name is missing or found more than
        /// once, so a renamed control fails the test at once.
        /// </summary>
        static T Ctl<T>(Control parent, string name) where T : Control { return (T)parent.Controls.Find(name, true).Single(); }

        /// <summary>Raises a control's event through its protected On... method, as a user action would.</summary>
        static void Raise(Control c, string onMethod, EventArgs e) { Call(c, onMethod, e); }

        // ---- answers to the dialogs a handler opens (see ModalDialogWatch)

        /// <summary>Answers a dialog of type T with act.</summary>
        static Func<Form, bool> On<T>(Action<T> act) where T : Form
        {
            // Returns false for a dialog of another type, so that Either can offer it to the next
            // answer.
            return d => { var t = d as T; if (t == null) return false; act(t); return true; };
        }

        /// <summary>
        /// Offers the dialog to each answer in turn and stops at the first that takes it, so one
        /// job can meet several kinds of dialog.
        /// </summary>
        static Func<Form, bool> Either(params Func<Form, bool>[] answers) { return d => answers.Any(a => a(d)); }

        /// <summary>Answers a message box with one of its buttons and keeps its text.</summary>
        static Func<Form, bool> Message(List<string> shown, string button = "OK")
        {
            return d =>
            {
                // The message box is recognised by its type name alone, and its text is kept
                // before the click closes it.
                if (d.GetType().Name != "MessageBoxForm") return false;
                shown.Add(ModalDialogWatch.MessageText(d));
                // Single fails when the box has no button with that caption, or more than one,
                // e.g. asking for Cancel on a box that offers only OK.
                d.Controls.OfType<Button>().Single(b => b.Text == button).PerformClick();
                return true;
            };
        }

        /// <summary>Answers an open or save file dialog (Mono's own form) with a full path.</summary>
        static Func<Form, bool> FileDialog(string path)
        {
            return d =>
            {
                // The file-name box is the combo box that can be typed into; a dialog without one
                // is not taken as a file dialog.
                var name = d.Controls.OfType<ComboBox>().FirstOrDefault(c => c.DropDownStyle == ComboBoxStyle.DropDown);
                if (d.GetType().Name != "DialogForm" || name == null) return false;
                // The whole path is typed as the name, then the dialog's accept button is clicked,
                // as a user pressing Open or Save would.
                name.Text = path;
                ((Button)d.AcceptButton).PerformClick();
                return true;
            };
        }

        /// <summary>
        /// Opens MainForm's model, view, controller, settings and template view to the tests and
        /// adds input helpers; as a subclass it keeps every handler of MainForm.
        /// </summary>
        class TestForm : MainForm
        {
            public AdtModel Model { get { return model; } }
            public AdtDrawView View { get { return view; } }
            public AdtController Ctrl { get { return controller; } }
            public EnvironmentData Env { get { return env_data; } }
            public TemplateViewControl Templates { get { return template_ctrl; } }
            /// <summary>
            /// Reads any field of MainForm by name, such as the menus, toolbars and print document.
            /// </summary>
            public T Item<T>(string name) { return Field<T>(this, name); }
            public DrawingGridView Grid { get { return Item<DrawingGridView>("drawingGridView1"); } }
            public Control Canvas { get { return Grid.DrawingControl; } }
            /// <summary>
            /// Built anew on each call in the document's order, where the last shape is the front
            /// one, as the z-order tests show.
            /// </summary>
            public List<VEShape> Shapes { get { return Model.DocShapes.Seq.ToList(); } }
            public List<VEShape> Selected { get { return View.SelectedShape.ToList(); } }

            /// <summary>How the dialogs that the job opens are answered; none is expected by default.</summary>
            public Func<Form, bool> Answer = d => false;

            /// <summary>Runs a menu/form handler (sender, e).</summary>
            public void On(string handler, EventArgs e = null) { Call(this, handler, this, e ?? EventArgs.Empty); }
            /// <summary>
            /// Goes through ProcessCmdKey as a key press would, with an empty message; the result
            /// tells whether the form took the key as a command.
            /// </summary>
            public bool Key(Keys k) { var m = new Message(); return ProcessCmdKey(ref m, k); }

            /// <summary>
            /// The handlers get the drawing control as sender and left-button arguments at p, in
            /// device pixels of the canvas.
            /// </summary>
            void Mouse(string handler, Point p) { Call(this, handler, Canvas, new MouseEventArgs(MouseButtons.Left, 1, p.X, p.Y, 0)); }
            /// <summary>
            /// Hides Control.Click; a click is a press and a release at one point, with no move in
            /// between.
            /// </summary>
            public new void Click(Point p) { Mouse("viewCtrl_MouseDown", p); Mouse("viewCtrl_MouseUp", p); }
            public void Drag(Point a, Point b)
            {
                Mouse("viewCtrl_MouseDown", a);
                // The pointer passes the midpoint before reaching b, so a drag takes two moves
                // before the release.
                Mouse("viewCtrl_MouseMove", new Point((a.X + b.X) / 2, (a.Y + b.Y) / 2));
                Mouse("viewCtrl_MouseMove", b);
                Mouse("viewCtrl_MouseUp", b);
            }
            /// <summary>Draws a shape of an operation from a to b (device points of the canvas).</summary>
            public VEShape Draw(string menuHandler, Point a, Point b)
            {
                // Picks the operation, draws with a drag, then returns to Select so that the next
                // mouse action selects; the new shape is the last in the document.
                On(menuHandler);
                Drag(a, b);
                On("menuShapeSelect_Click");
                return Shapes.Last();
            }
            /// <summary>
            /// Drags template k onto the drawing at p with the X pointer (xdotool), as a user does: the
            /// list view starts the drag and the drawing takes the drop.
            /// </summary>
            public void DragTemplate(int k, Point p)
            {
                // The template view holds one list view, whose items are the templates; k is an
                // item index.
                var list = Templates.Controls.OfType<ListView>().Single();
                var r = list.GetItemRect(k);
                // Screen points, since xdotool moves the real pointer: a is the centre of item k
                // and b is p on the canvas.
                Point a = list.PointToScreen(new Point(r.X + r.Width / 2, r.Y + r.Height / 2)), b = Canvas.PointToScreen(p);
                var away = Screen.PrimaryScreen.Bounds;
                // Steps 0.2 s apart: press on the item, two small moves off it, move to the drop
                // point and 2 pixels on, release, then park the pointer at the screen's
                // bottom-right corner.
                string steps = string.Join(" sleep 0.2 ", "mousemove " + a.X + " " + a.Y, "mousedown 1",
                    "mousemove " + (a.X + 8) + " " + (a.Y + 8), "mousemove " + (a.X + 20) + " " + (a.Y + 20),
                    "mousemove " + b.X + " " + b.Y, "mousemove " + (b.X + 2) + " " + (b.Y + 2), "mouseup 1",
                    "mousemove " + (away.Right - 1) + " " + (away.Bottom - 1));
                Xdotool(steps);
            }
            /// <summary>Runs act while a modifier key is held down on the X keyboard.</summary>
            public void Hold(string key, Keys modifier, Action act)
            {
                var at = PointToScreen(Point.Empty);          // X keys go to the window under the pointer
                Xdotool("mousemove " + (at.X + 2) + " " + (at.Y + 2) + " keydown " + key);
                // Fails before act runs when the form does not see the modifier as held.
                Assert.Equal(modifier, ModifierKeys);
                // The key is released even when act throws, so a failed assertion leaves no
                // modifier held for the following tests.
                try { act(); }
                finally { Xdotool("keyup " + key); }
            }
            /// <summary>Presses a key on the X keyboard, which goes to the focused control.</summary>
            public void Press(string key)
            {
                var at = PointToScreen(Point.Empty);          // X keys go to the window under the pointer
                // The key goes to whichever control has the focus, e.g. a scroll bar focused by
                // the test.
                Xdotool("mousemove " + (at.X + 2) + " " + (at.Y + 2) + " key " + key);
            }
            /// <summary>Runs xdotool, handling the window's events while it runs and just after.</summary>
            static void Xdotool(string args)
            {
                // Polls every 20 ms for at most 10 s, pumping the form's messages, then ten more
                // rounds of 20 ms; an xdotool still running after 10 s is left and the test goes
                // on.
                using (var x = Process.Start("xdotool", args))
                {
                    var sw = Stopwatch.StartNew();
                    while (!x.HasExited && sw.ElapsedMilliseconds < 10000) { Application.DoEvents(); Thread.Sleep(20); }
                    for (int i = 0; i < 10; i++) { Application.DoEvents(); Thread.Sleep(20); }
                }
            }
            /// <summary>
            /// The logical position of vertex v of shp turned into canvas device pixels, for
            /// pressing on that vertex.
            /// </summary>
            public Point DP(VEShape shp, VEVertex v) { return View.LogicalUnit.LP2DP(v.GetPos(shp)); }
            /// <summary>
            /// The reverse, passed through the canvas's TrimPosition, giving the logical point a
            /// drawn mouse position becomes, to compare with stored vertex positions.
            /// </summary>
            public Point LP(Point dp) { return ((DrawingGridControl)Canvas).TrimPosition(View.LogicalUnit.DP2LP(dp)); }
        }

        /// <summary>
        /// Creates the form, runs the job and disposes the form. The dialogs the job opens are given to
        /// the form's Answer; one it does not take is closed and fails the test with its text.
        /// </summary>
        static void With(Action<TestForm> job, bool show = false)
        {
            // The watch calls form.Answer anew for every dialog, so a test may replace Answer
            // between steps.
            var form = new TestForm();
            using (var watch = new ModalDialogWatch(d => form.Answer(d)))
            {
                try
                {
                    // Some jobs need a shown window: xdotool input, drag and drop, focus and
                    // closing.
                    if (show) { form.Show(); Application.DoEvents(); }
                    job(form);
                }
                catch (Exception ex) when (watch.Unexpected.Count > 0)
                {
                    // Only when a dialog went unanswered is the exception wrapped, so the failure
                    // also reports the dialogs' texts.
                    throw new Exception("Dialogs: " + string.Join(" | ", watch.Unexpected), ex);
                }
                finally
                {
                    form.Model.ResetModify();   // no save prompt on teardown
                    form.Dispose();
                }
                // Checked even when the job passed, so a dialog that was closed unanswered still
                // fails the test.
                Assert.True(watch.Unexpected.Count == 0, "Dialogs: " + string.Join(" | ", watch.Unexpected));
            }
        }

        /// <summary>
        /// The shown text of a shape's main edge; the casts throw for a shape whose main edge has
        /// no text parameter.
        /// </summary>
        static string Text(VEShape shp) { return ((IHaveTextParam)((ShapeBase)shp).GetMainEdge()).TextParam.DispText; }

        /// <summary>
        /// Builds custom data from key, value pairs; SortedList orders by key and Add throws on a
        /// repeated key, so the order of the pairs in a call does not matter.
        /// </summary>
        static SortedList<string, string> Data(params string[] kv)
        {
            var cd = new SortedList<string, string>();
            for (int i = 0; i < kv.Length; i += 2) cd.Add(kv[i], kv[i + 1]);
            return cd;
        }

        static DataGridViewRow Row(DataGridView grid, Func<DataGridViewRow, bool> which)
        {
            // The blank new row at the end of the grid is skipped, and exactly one other row must
            // match.
            return grid.Rows.Cast<DataGridViewRow>().Single(r => !r.IsNewRow && which(r));
        }

        /// <summary>
        /// Each header differs from the program's own in one field: a version one higher, another
        /// custom name, or another system name, so the files written with them must be refused.
        /// </summary>
        class VersionHeader : AdtFileHeader { public override int VerID { get { return base.VerID + 1; } } }
        class CustomHeader : AdtFileHeader { public override string CustomName { get { return "Special"; } } }
        class OtherHeader : CustomFileHeader { public override string SystemName { get { return "OtherTool"; } } }

        /// <summary>
        /// Canvas device points: P1 to P2 and P3 to P4 are the corners of two shapes whose x ranges
        /// do not overlap.
        /// </summary>
        static readonly Point P1 = new Point(60, 60), P2 = new Point(160, 140), P3 = new Point(240, 60), P4 = new Point(330, 150);

        // ---------------------------------------------------------------- 1. Start

        [Fact]
        public void StartBuildsToolbarsTemplatesAndSavesSettingsOnClose()
        {
            // Starts with no settings file, so the check at the end shows that closing wrote one.
            if (File.Exists(cfg.SettingFile)) File.Delete(cfg.SettingFile);
            With(f =>
            {
                var std = f.Item<ToolStrip>("toolStripStd").Items.OfType<ToolStripButton>().ToList();
                Assert.NotEmpty(std);
                Assert.All(std, b => Assert.NotNull(b.Image));
                // The template view sits inside a control host on the template toolbar.
                Assert.Contains(f.Item<ToolStrip>("toolStripTmpl").Items.OfType<ToolStripControlHost>(), h => h.Control.Contains(f.Templates));
                Assert.Equal(8, f.Templates.Controls.OfType<ListView>().Single().SmallImageList.Images.Count);

                // The drawing paints without an exception (a paint exception would end the program).
                f.Ctrl.ShapeAdd(ShapeTextRect.CreateShape());
                // The paint goes into a bitmap of the canvas's size; View.Paint returns null when
                // nothing went wrong.
                using (var bmp = new Bitmap(f.Canvas.Width, f.Canvas.Height))
                using (var g = Graphics.FromImage(bmp))
                    Assert.Null(f.View.Paint(f.Canvas, new PaintEventArgs(g, new Rectangle(Point.Empty, bmp.Size))));
                // Undo and ResetModify leave the drawing as it began, so closing asks nothing.
                f.Ctrl.Undo();
                f.Model.ResetModify();

                f.Show();
                Application.DoEvents();
                f.Close();
                // Closing may dispose the form or only hide it.
                Assert.True(f.IsDisposed || !f.Visible);
                Assert.True(File.Exists(cfg.SettingFile));
            });
        }

        // ---------------------------------------------------------------- 2. File

        [Fact]
        public void FileSaveAsNewOpenSaveRefusedFilesDropAndExit()
        {
            // Drawings go under the fixture's folder and are removed with it.
            string dir = Path.Combine(cfg.Dir, "files");
            Directory.CreateDirectory(dir);
            string isd = Path.Combine(dir, "a.isd");
            With(f =>
            {
                var asked = new List<string>();
                f.Draw("menuShapeRect_Click", P1, P2);
                f.Draw("menuShapeEllipse_Click", P3, P4);
                // A landscape A4 page, 297 by 210 mm in 0.01 mm units, set through the controller
                // so that it is saved with the drawing and checked after reopening.
                var land = (PageSizeSetting)f.Model.PageSize.Clone();
                land.PageRect = new Rectangle(0, 0, 29700, 21000);
                land.Landscape = true;
                f.Ctrl.PageUpdate(land);

                f.Answer = FileDialog(isd);
                f.On("menuFileSaveAs_Click");
                // Save As with the path from the file dialog makes it the drawing's file, writes
                // it and clears the modified flag.
                Assert.Equal(isd, f.Model.FileName);
                Assert.True(File.Exists(isd));
                Assert.False(f.Model.IsModified);

                // New asks to save a modified drawing: Cancel keeps it, No drops it.
                f.Draw("menuShapeTextRect_Click", P1, P2);
                // Cancel on the save question keeps the three shapes; No then lets New clear the
                // drawing and its file name.
                f.Answer = Message(asked, "Cancel");
                f.On("menuFileNew_Click");
                Assert.Equal(3, f.Shapes.Count);
                f.Answer = Message(asked, "No");
                f.On("menuFileNew_Click");
                Assert.Empty(f.Shapes);
                Assert.Null(f.Model.FileName);
                // Each New asked once.
                Assert.Equal(2, asked.Count);

                // Open drops what was drawn (No to saving) and its undo history.
                f.Draw("menuShapeRect_Click", P3, P4);
                // Open first asks about the unsaved rectangle, then shows the file dialog; Either
                // answers both in turn.
                f.Answer = Either(Message(asked, "No"), FileDialog(isd));
                f.On("menuFileOpen_Click");
                Assert.Equal(isd, f.Model.FileName);
                Assert.Contains(isd, f.Text);
                Assert.False(f.Model.IsModified);
                Assert.Equal(new[] { typeof(ShapeRectangle), typeof(ShapeEllipse) }, f.Shapes.Select(s => s.GetType()).ToArray());
                // The reopened drawing has no undo history, so Ctrl+Z below leaves both shapes.
                Assert.False(f.Ctrl.IsUndoable);
                f.Key(Keys.Control | Keys.Z);
                Assert.Equal(2, f.Shapes.Count);
                // Vertex positions survive saving and opening: the rectangle's end vertex is still
                // P2 in logical units.
                Assert.Equal(f.LP(P2), ((ShapeBase)f.Shapes[0]).GetVertexEP().GetPos(f.Shapes[0]));
                Assert.True(f.Model.PageSize.Landscape);
                // The page settings came back too: landscape, and the grid's page has the 297 by
                // 210 mm size.
                Assert.Equal(land.PageRect.Size, f.Grid.PageParam.PageArea.Size);

                // Save writes to the drawing's own file without asking.
                f.Draw("menuShapeTextRect_Click", P1, P2);
                // A third shape makes the saved file longer, and no dialog may open during the
                // save.
                long before = new FileInfo(isd).Length;
                f.Answer = d => false;
                f.On("menuFileSave_Click");
                Assert.False(f.Model.IsModified);
                Assert.True(new FileInfo(isd).Length > before);

                // Files of another program or kind, truncated files and files of a newer version are
                // each refused with their message.
                string other = Path.Combine(dir, "other.isd"), custom = Path.Combine(dir, "custom.isd");
                string cut = Path.Combine(dir, "cut.isd"), newer = Path.Combine(dir, "newer.isd");
                // The files: a header of another system, a header with another custom name, six
                // loose bytes, and a header one version higher; the header files are followed by
                // 64 zero bytes.
                using (var w = new BinaryWriter(File.Create(other))) { new OtherHeader().WriteHeader(w); w.Write(new byte[64]); }
                using (var w = new BinaryWriter(File.Create(custom))) { new CustomHeader().WriteHeader(w); w.Write(new byte[64]); }
                File.WriteAllBytes(cut, new byte[] { 0x42, 0x00, 0x65, 0x17, 0xff, 0x03 });
                using (var w = new BinaryWriter(File.Create(newer))) { new VersionHeader().WriteHeader(w); w.Write(new byte[64]); }
                var shown = new List<string>();
                f.Answer = Message(shown);
                // Each refused file shows one message; the four texts must come in this order and
                // match GetErrorString of the expected result.
                foreach (var bad in new[] { other, custom, cut, newer }) f.FileOpen(bad);
                Assert.Equal(new[] { CustomFileHeader.ReadHeaderResult.NotDataFile, CustomFileHeader.ReadHeaderResult.NotAgreementCustom,
                    CustomFileHeader.ReadHeaderResult.Failure, CustomFileHeader.ReadHeaderResult.NotAgreementVer }
                    .Select(CustomFileHeader.GetErrorString), shown);

                // Dropping a file on the window opens it.
                f.Answer = d => false;
                // The drawing is cleared without asking, so the drop below must bring the shapes
                // back from the file.
                f.FileNew();
                var drop = new DataObject(DataFormats.FileDrop, new[] { isd });
                // A FileDrop data object with the saved path; DragEnter has to set Copy for the
                // drop to be accepted.
                var enter = new DragEventArgs(drop, 0, 0, 0, DragDropEffects.All, DragDropEffects.None);
                f.On("MainForm_DragEnter", enter);
                Assert.Equal(DragDropEffects.Copy, enter.Effect);
                f.On("MainForm_DragDrop", new DragEventArgs(drop, 0, 0, 0, DragDropEffects.Copy, DragDropEffects.Copy));
                Assert.Equal(isd, f.Model.FileName);
                // The three shapes saved above come back.
                Assert.Equal(3, f.Shapes.Count);

                // Exit asks as well; Cancel keeps the window.
                f.Draw("menuShapeRect_Click", P3, P4);
                // Exit with a modified drawing asks as well; Cancel keeps the form open and
                // visible.
                f.Answer = Message(asked, "Cancel");
                f.On("menuFileExit_Click");
                // The fourth question: two from New, one from Open and one from Exit.
                Assert.Equal(4, asked.Count);
                Assert.False(f.IsDisposed);
                Assert.True(f.Visible);
            }, show: true);
        }

        // ---------------------------------------------------------------- 3. Page size

        [Fact]
        public void PageSizeSheetTurnsThePageAndUndoRestoresIt()
        {
            With(f =>
            {
                // The portrait size, to check that turning the page swaps its width and height.
                var portrait = f.Grid.PageParam.PageArea.Size;
                // The page sheet is answered by checking Landscape and pressing OK.
                f.Answer = On<TPropertySheet<PageSizeSetting>>(sheet =>
                {
                    Ctl<RadioButton>(sheet, "radioButtonLandscape").Checked = true;
                    Ctl<Button>(sheet, "buttonOk").PerformClick();
                });
                f.On("menuFileDocSize_Click");
                Assert.True(f.Model.PageSize.Landscape);
                Assert.Equal(new Size(portrait.Height, portrait.Width), f.Grid.PageParam.PageArea.Size);
                Assert.True(f.Model.IsModified);

                // Undo brings the portrait page back, with width and height swapped back.
                f.On("menuEditUndo_Click");
                Assert.False(f.Model.PageSize.Landscape);
                Assert.Equal(portrait, f.Grid.PageParam.PageArea.Size);
            });
        }

        // ---------------------------------------------------------------- 4. Draw

        [Fact]
        public void EachOperationDrawsItsShapeAndATemplateDraggedOntoTheDrawingAddsOne()
        {
            // For each menu handler: the operation it sets and the shape type a drag then makes.
            var ops = new[]
            {
                Tuple.Create("menuShapeLines_Click", AdtDrawView.DrawOperations.Lines, typeof(ShapeLines)),
                Tuple.Create("menuShapeCurve_Click", AdtDrawView.DrawOperations.Curve, typeof(ShapeCurve)),
                Tuple.Create("menuShapePolygon_Click", AdtDrawView.DrawOperations.Polygon, typeof(ShapePolygon)),
                Tuple.Create("menuShapeClosedCurve_Click", AdtDrawView.DrawOperations.ClosedCurve, typeof(ShapeClosedCurve)),
                Tuple.Create("menuShapeRect_Click", AdtDrawView.DrawOperations.Rectangle, typeof(ShapeRectangle)),
                Tuple.Create("menuShapeEllipse_Click", AdtDrawView.DrawOperations.Ellipse, typeof(ShapeEllipse)),
                Tuple.Create("menuShapeTextRect_Click", AdtDrawView.DrawOperations.TextRect, typeof(ShapeTextRect)),
                Tuple.Create("menuShapeTextLine_Click", AdtDrawView.DrawOperations.TextLine, typeof(ShapeTextLine)),
            };
            With(f =>
            {
                foreach (var op in ops)
                {
                    f.On(op.Item1);
                    Assert.Equal(op.Item2, f.View.Operation);
                    // Counted before the drag, so each operation must add exactly one shape.
                    int n = f.Model.DocShapes.Seq.Count;
                    f.Drag(P1, P2);
                    Assert.Equal(n + 1, f.Model.DocShapes.Seq.Count);
                    var shp = f.Shapes.Last();
                    Assert.IsType(op.Item3, shp);
                    // The new shape is left as the only selection.
                    Assert.Equal(new[] { shp }, f.Selected);
                    var sb = (ShapeBase)shp;
                    if (op.Item2 == AdtDrawView.DrawOperations.Polygon || op.Item2 == AdtDrawView.DrawOperations.ClosedCurve)
                    {   // placed whole, centred where the button is released
                        var rg = VEShape.GetShapeRange(new List<ShapeBase> { sb });
                        // The centre uses integer halves of the range, e.g. X 1000 and Width 3001
                        // give 1000 + 1500 = 2500.
                        Assert.Equal(f.LP(P2), new Point(rg.X + rg.Width / 2, rg.Y + rg.Height / 2));
                    }
                    else
                    {
                        // The other shapes span from P1 to P2: the start vertex at the press and
                        // the end vertex at the release.
                        Assert.Equal(f.LP(P1), sb.GetVertexSP().GetPos(sb));
                        Assert.Equal(f.LP(P2), sb.GetVertexEP().GetPos(sb));
                    }
                }
                f.On("menuShapeSelect_Click");
                Assert.Equal(AdtDrawView.DrawOperations.Select, f.View.Operation);

                // The ellipse of the template view, dragged onto the drawing.
                f.DragTemplate(5, P3);
                // Dropping the template adds one shape after the eight drawn ones, and it becomes
                // the selection.
                Assert.Equal(ops.Length + 1, f.Model.DocShapes.Seq.Count);
                var dropped = f.Shapes.Last();
                Assert.IsType<ShapeEllipse>(dropped);
                Assert.Equal(new[] { dropped }, f.Selected);
                var c = VEShape.GetShapeRange(new List<ShapeBase> { (ShapeBase)dropped });
                var lp = f.View.LogicalUnit.DP2LP(P3);
                // The centre may lie up to 300 logical units either way of the drop point; the
                // pointer is released at p plus 2 pixels.
                Assert.InRange(c.X + c.Width / 2, lp.X - 300, lp.X + 300);
                Assert.InRange(c.Y + c.Height / 2, lp.Y - 300, lp.Y + 300);
            }, show: true);
        }

        // ---------------------------------------------------------------- 5. Select, move, vertices

        [Fact]
        public void SelectMoveAndEditVertices()
        {
            With(f =>
            {
                // Two rectangles whose top edges give places to click each one.
                var a = (ShapeBase)f.Draw("menuShapeRect_Click", P1, P2);
                var b = (ShapeBase)f.Draw("menuShapeRect_Click", P3, P4);
                Func<ShapeBase, Point> edge = s =>   // a point on the top edge, away from handles
                {
                    // A quarter of the way along the top edge from the start vertex.
                    Point sp = f.DP(s, s.GetVertexSP()), ep = f.DP(s, s.GetVertexEP());
                    return new Point(sp.X + (ep.X - sp.X) / 4, sp.Y);
                };

                f.Click(edge(a));
                Assert.Equal(new VEShape[] { a }, f.Selected);
                // (200,200) lies outside both rectangles, so the click clears the selection.
                f.Click(new Point(200, 200));
                Assert.Empty(f.Selected);
                f.Drag(new Point(40, 40), new Point(360, 180));            // rubber band
                // The band from (40,40) to (360,180) encloses both rectangles.
                Assert.Equal(2, f.Selected.Count);
                f.Click(edge(b));
                Assert.Equal(new VEShape[] { b }, f.Selected);
                f.Hold("shift", Keys.Shift, () => f.Click(edge(a)));       // the extra-select key adds to the selection
                Assert.Equal(2, f.Selected.Count);

                // Dragging a selected shape moves the whole selection.
                Point a0 = a.GetVertexSP().GetPos(a), b0 = b.GetVertexSP().GetPos(b);
                // Both shapes are selected, so a drag of (+40,+30) from a's edge moves both by one
                // offset.
                var from = edge(a);
                f.Drag(from, new Point(from.X + 40, from.Y + 30));
                // The moved position is read through Dic by Uid and vertex id, not from the object
                // a held before the move.
                Point a1 = f.Model.DocShapes.Dic[a.Uid].Vertexes.GetByID(a.GetVertexSP().Uid).GetPos(f.Model.DocShapes.Dic[a.Uid]);
                var d = new Size(a1.X - a0.X, a1.Y - a0.Y);
                // Only the signs are checked, as the logical size of the offset depends on the
                // scale and trimming.
                Assert.True(d.Width > 0 && d.Height > 0);
                var bm = (ShapeBase)f.Model.DocShapes.Dic[b.Uid];
                // b moved by the same logical offset as a.
                Assert.Equal(b0 + d, bm.GetVertexSP().GetPos(bm));

                // Dragging the end vertex of a single selected shape moves that vertex.
                a = (ShapeBase)f.Model.DocShapes.Dic[a.Uid];
                f.Click(edge(a));
                Assert.Equal(new VEShape[] { a }, f.Selected);
                var target = new Point(220, 200);
                // The drag starts on the end vertex's device point and ends at (220,200).
                f.Drag(f.DP(a, a.GetVertexEP()), target);
                a = (ShapeBase)f.Model.DocShapes.Dic[a.Uid];
                Assert.Equal(f.LP(target), a.GetVertexEP().GetPos(a));

                // Lines: a vertex is added at the start point by a Ctrl-drag and removed again by
                // dragging it onto its neighbour.
                Point lsp = new Point(40, 110), lep = new Point(40, 200), moved = new Point(70, 120);
                // A two-vertex line drawn downward from lsp to lep.
                var ln = (ShapeLines)f.Draw("menuShapeLines_Click", lsp, lep);
                Assert.Equal(2, ln.GetMainLineVertex().Count);
                Point spDP = f.DP(ln, ln.GetVertexSP());
                // Ctrl held during a drag from the start vertex adds a vertex: the line now runs
                // moved, lsp, lep.
                f.Hold("ctrl", Keys.Control, () => f.Drag(spDP, moved));
                ln = (ShapeLines)f.Model.DocShapes.Dic[ln.Uid];
                Assert.Equal(new[] { f.LP(moved), f.LP(lsp), f.LP(lep) }, ln.GetMainLineVertex().Select(v => v.GetPos(ln)).ToArray());

                Assert.Equal(new VEShape[] { ln }, f.Selected);
                // spDP is now the middle vertex; dragging it onto its neighbour at moved removes
                // it, leaving moved and lep.
                f.Drag(spDP, moved);
                ln = (ShapeLines)f.Model.DocShapes.Dic[ln.Uid];
                Assert.Equal(new[] { f.LP(moved), f.LP(lep) }, ln.GetMainLineVertex().Select(v => v.GetPos(ln)).ToArray());
            }, show: true);
        }

        // ---------------------------------------------------------------- 6. Undo / Redo

        [Fact]
        public void UndoRedoOfAddMoveDeleteAndZOrder()
        {
            With(f =>
            {
                // Ctrl+Z and Ctrl+Y with nothing to undo or redo are taken and do nothing.
                Assert.True(f.Key(Keys.Control | Keys.Z));
                // With an empty history both keys are still taken, and nothing changes or becomes
                // modified.
                Assert.True(f.Key(Keys.Control | Keys.Y));
                Assert.Empty(f.Model.DocShapes.Seq);
                Assert.False(f.Model.IsModified);

                // Draw, undo and redo: the rectangle goes and comes back.
                var a = f.Draw("menuShapeRect_Click", P1, P2);
                f.On("menuEditUndo_Click");
                Assert.Empty(f.Model.DocShapes.Seq);
                f.On("menuEditRedo_Click");
                Assert.Single(f.Model.DocShapes.Seq);

                var b = f.Draw("menuShapeEllipse_Click", P3, P4);
                Func<Point> posA = () => { var s = (ShapeBase)f.Model.DocShapes.Dic[a.Uid]; return s.GetVertexSP().GetPos(s); };
                // 1000 logical units to the right of a's start vertex, turned into device pixels.
                Point before = posA(), from = f.View.LogicalUnit.LP2DP(new Point(before.X + 1000, before.Y));
                f.Click(from);                                  // a point on the top edge selects it
                f.Drag(from, new Point(from.X + 40, from.Y + 30));
                Point moved = posA();
                // A drag of (+40,+30) moves the start vertex right and down.
                Assert.True(moved.X > before.X && moved.Y > before.Y);
                f.On("menuEditUndo_Click");
                Assert.Equal(before, posA());
                f.On("menuEditRedo_Click");
                Assert.Equal(moved, posA());

                // a's id goes into the selection before To Front.
                f.View.SelectShapeIDs.Add(a.Uid);
                f.On("menuEditShapeToFront_Click");
                // To Front moves a to the end of the order, in front of b; undo puts it back
                // first.
                Assert.Equal(new[] { b.Uid, a.Uid }, f.Shapes.Select(s => s.Uid).ToArray());
                f.On("menuEditUndo_Click");
                Assert.Equal(new[] { a.Uid, b.Uid }, f.Shapes.Select(s => s.Uid).ToArray());

                // After Delete only a is left; undo restores b after a, and redo deletes it again.
                f.View.SelectShapeIDs.Add(b.Uid);
                f.On("menuEditDelete_Click");
                Assert.Equal(new[] { a.Uid }, f.Shapes.Select(s => s.Uid).ToArray());
                f.On("menuEditUndo_Click");
                Assert.Equal(new[] { a.Uid, b.Uid }, f.Shapes.Select(s => s.Uid).ToArray());
                f.On("menuEditRedo_Click");
                Assert.Equal(new[] { a.Uid }, f.Shapes.Select(s => s.Uid).ToArray());

                // Opening the Edit menu updates the items: Undo is enabled and Redo is not, as the
                // redo was the last command.
                f.On("menuEdit_DropDownOpening");
                Assert.True(f.Item<ToolStripMenuItem>("menuEditUndo").Enabled);
                Assert.False(f.Item<ToolStripMenuItem>("menuEditRedo").Enabled);
            });
        }

        // ---------------------------------------------------------------- 7. Clipboard

        [Fact]
        public void CutCopyPasteAndDelete()
        {
            With(f =>
            {
                // Cleared first, so the check below sees data from this copy only.
                Clipboard.Clear();
                var a = f.Draw("menuShapeRect_Click", P1, P2);
                f.On("menuEditCopy_Click");
                var clip = Clipboard.GetDataObject();
                // Copy puts the shapes on the clipboard under the program's own format name.
                Assert.True(clip.GetDataPresent(MainForm.ClipBoardFormatName));
                Assert.True(f.View.CanPaste());
                f.On("menuEdit_DropDownOpening");
                Assert.True(f.Item<ToolStripMenuItem>("menuEditPaste").Enabled);
                Assert.True(f.Item<ToolStripMenuItem>("menuEditPasteAs").Enabled);   // lists the draw-tool data

                f.On("menuEditPaste_Click");
                Assert.Equal(2, f.Model.DocShapes.Seq.Count);
                // The pasted copy is a rectangle with a new Uid, and it becomes the selection.
                var pasted = f.Shapes.Last();
                Assert.IsType<ShapeRectangle>(pasted);
                Assert.NotEqual(a.Uid, pasted.Uid);
                Assert.Equal(new[] { pasted }, f.Selected);
                var lus = f.View.LogicalUnit;                 // pasted around the middle of the view
                var mid = lus.DP2LP(new Point(f.Canvas.ClientSize.Width / 2, f.Canvas.ClientSize.Height / 2));
                var pr = VEShape.GetShapeRange(new List<ShapeBase> { (ShapeBase)pasted });
                // Its centre lies within 200 logical units of the point under the middle of the
                // canvas.
                Assert.InRange(pr.X + pr.Width / 2 - mid.X, -200, 200);
                Assert.InRange(pr.Y + pr.Height / 2 - mid.Y, -200, 200);

                // Cut removes the selected pasted copy, leaving a; pasting again gives two shapes.
                f.On("menuEditCut_Click");
                Assert.Equal(new[] { a.Uid }, f.Shapes.Select(s => s.Uid).ToArray());
                f.On("menuEditPaste_Click");
                Assert.Equal(2, f.Model.DocShapes.Seq.Count);

                // Delete removes the selection, leaving one shape; with nothing selected, Delete
                // is disabled.
                f.On("menuEditDelete_Click");
                Assert.Single(f.Model.DocShapes.Seq);
                f.On("menuEdit_DropDownOpening");
                Assert.False(f.Item<ToolStripMenuItem>("menuEditDelete").Enabled);

                // Paste Special lists what the clipboard holds; the draw-tool line pastes the shape.
                f.Answer = On<PasteAsForm>(d =>
                {
                    // The list item is matched by its shown text.
                    Ctl<ListBox>(d, "listFormat").SelectedItem = "ドローツールデータ";
                    Ctl<Button>(d, "buttonOK").PerformClick();
                });
                f.On("menuEditPasteAs_Click");
                Assert.Equal(2, f.Model.DocShapes.Seq.Count);
                Assert.IsType<ShapeRectangle>(f.Shapes.Last());

                // Cleared again, so no shape data stays on the clipboard after the test.
                Clipboard.Clear();
            });
        }

        // ---------------------------------------------------------------- 8. Z-order

        [Fact]
        public void BringToFrontAndSendToBack()
        {
            With(f =>
            {
                var a = f.Draw("menuShapeRect_Click", P1, P2);
                var b = f.Draw("menuShapeEllipse_Click", P3, P4);
                var c = f.Draw("menuShapeTextRect_Click", new Point(60, 160), new Point(160, 210));
                f.View.SelectShapeIDs.Clear();
                f.View.SelectShapeIDs.Add(a.Uid);
                f.On("menuEditShapeToFront_Click");
                Assert.Equal(new[] { b.Uid, c.Uid, a.Uid }, f.Shapes.Select(s => s.Uid).ToArray());
                f.View.SelectShapeIDs.Clear();
                f.View.SelectShapeIDs.Add(c.Uid);
                f.On("menuEditShapeToBack_Click");
                Assert.Equal(new[] { c.Uid, b.Uid, a.Uid }, f.Shapes.Select(s => s.Uid).ToArray());
                Assert.True(f.Model.IsModified);
            });
        }

        // ---------------------------------------------------------------- 9. Properties, custom data, lists

        [Fact]
        public void ShapePropertiesCustomDataAndTheTwoLists()
        {
            With(f =>
            {
                // With nothing to list, each list says so.
                var shown = new List<string>();
                // Each list shows a message box when there is nothing to list; the texts are
                // compared as they are.
                f.Answer = Message(shown);
                f.On("menuViewCustomList_Click");
                f.On("menuViewShapeTextList_Click");
                Assert.Equal(new[] { "カスタムデータはありません", "文字列シェイプはありません" }, shown);

                // Ctrl+R: the pen width and the brush colour (through the colour form) of a text shape.
                var t = (ShapeTextRect)f.Draw("menuShapeTextRect_Click", P1, P2);
                // The id and the old values are kept, to find the shape again and to compare after
                // undo.
                string sid = t.Uid, oldText = Text(t);
                float oldWidth = t.GetEdgeMain().GdiPenParam.Width;
                Color oldColour = t.GetEdgeMain().GdiBrushParam.ForeColor, colour = Color.FromArgb(255, 10, 200, 30);
                // The new colour must differ, or the check after undo would prove nothing.
                Assert.NotEqual(oldColour, colour);
                var titles = new List<string>();
                // The property sheet sets the pen width to 25 and clicks the brush swatch, which
                // opens the colour form while the sheet is still open; Either answers both.
                f.Answer = Either(
                    On<TPropertySheet<ShapeBase>>(sheet =>
                    {
                        var pages = sheet.Pages.TabPages.Cast<TabPage>().ToList();
                        titles.AddRange(pages.Select(p => p.Text));
                        // Tab pages are chosen by their titles.
                        Ctl<NumericUpDown>(pages.Single(p => p.Text == "線"), "numericUpDown1").Value = 25;
                        var swatch = Ctl<Control>(pages.Single(p => p.Text == "ブラシ"), "panelFore");
                        // The swatch click is raised through its OnMouseClick handler, as the
                        // user's click would be.
                        Raise(swatch, "OnMouseClick", new MouseEventArgs(MouseButtons.Left, 1, 2, 2, 0));
                        Ctl<Button>(sheet, "buttonOk").PerformClick();
                    }),
                    On<ColorArgbSelectForm>(d =>
                    {
                        Ctl<NumericUpDown>(d, "numericUpDownA").Value = colour.A;
                        Ctl<NumericUpDown>(d, "numericUpDownR").Value = colour.R;
                        Ctl<NumericUpDown>(d, "numericUpDownG").Value = colour.G;
                        Ctl<NumericUpDown>(d, "numericUpDownB").Value = colour.B;
                        Ctl<Button>(d, "buttonOK").PerformClick();
                    }));
                Assert.True(f.Key(Keys.Control | Keys.R));
                // The first five tab pages come in this order; the font page comes somewhere after
                // them.
                Assert.Equal(new[] { "シェイプ", "線", "ブラシ", "塗りつぶし", "テキスト" }, titles.Take(5));
                Assert.Contains("フォント", titles);
                // Read through Dic on each call, so the checks see the shape as the document holds
                // it now.
                Func<VEEdgeTextRect> edge = () => ((ShapeTextRect)f.Model.DocShapes.Dic[sid]).GetEdgeMain();
                Assert.Equal(25f, edge().GdiPenParam.Width);
                Assert.Equal(colour, edge().GdiBrushParam.ForeColor);
                f.On("menuEditUndo_Click");
                Assert.Equal(oldWidth, edge().GdiPenParam.Width);
                Assert.Equal(oldColour, edge().GdiBrushParam.ForeColor);

                // Ctrl+D: custom data of the shape; a repeated key is refused and the dialog stays.
                shown.Clear();
                // Nothing is selected after the undo, so the shape is selected again by id.
                Assert.Empty(f.Selected);
                f.View.SelectShapeIDs.Add(sid);
                f.Answer = Either(
                    On<CustomDataForm>(d =>
                    {
                        var grid = Ctl<DataGridView>(d, "gridData");
                        // Two rows share a key: OK is refused with a message and the dialog stays
                        // open, then the second row gets another key and OK is accepted.
                        grid.Rows.Add("品番", "A-1");
                        grid.Rows.Add("品番", "A-2");
                        Ctl<Button>(d, "buttonOK").PerformClick();
                        Assert.NotEqual(DialogResult.OK, d.DialogResult);
                        // The row holding A-2 is found by its value and given the new key.
                        Row(grid, r => (string)r.Cells["columnValue"].Value == "A-2").Cells["columnKey"].Value = "色";
                        Ctl<Button>(d, "buttonOK").PerformClick();
                    }),
                    Message(shown));
                Assert.True(f.Key(Keys.Control | Keys.D));
                // Exactly one message: the refusal of the repeated key.
                Assert.Single(shown);
                Assert.Equal(Data("品番", "A-1", "色", "A-2"), ((ShapeBase)f.Model.DocShapes.Dic[sid]).CustomData);

                // The custom-data list changes one value of the shape when OK is pressed.
                f.Answer = On<CustomDataListForm>(d =>
                {
                    // The row with the second key gets a new value.
                    Row(Ctl<DataGridView>(d, "gridData"), r => (string)r.Cells["columnKey"].Value == "色").Cells["columnValue"].Value = "青";
                    Ctl<Button>(d, "buttonOK").PerformClick();
                });
                f.On("menuViewCustomList_Click");
                Assert.Equal(Data("品番", "A-1", "色", "青"), ((ShapeBase)f.Model.DocShapes.Dic[sid]).CustomData);

                // The text list applies while it is open, and the change undoes.
                f.Answer = On<ShapeTextListForm>(d =>
                {
                    // The row is found by the shape's Uid; Apply changes the shape at once, and
                    // Cancel then closes without taking the change back.
                    Row(Ctl<DataGridView>(d, "gridText"), r => (string)r.Cells["columnUid"].Value == sid).Cells["columnText"].Value = "見出し";
                    Ctl<Button>(d, "buttonApply").PerformClick();
                    Assert.Equal("見出し", Text(f.Model.DocShapes.Dic[sid]));
                    Ctl<Button>(d, "buttonCancel").PerformClick();
                });
                f.On("menuViewShapeTextList_Click");
                Assert.Equal("見出し", Text(f.Model.DocShapes.Dic[sid]));
                // The change made by Apply is a single undo step.
                f.On("menuEditUndo_Click");
                Assert.Equal(oldText, Text(f.Model.DocShapes.Dic[sid]));
            }, show: true);
        }

        // ---------------------------------------------------------------- 10. In-place text edit

        [Fact]
        public void InPlaceTextEditEndsWithEnterAndUndoes()
        {
            With(f =>
            {
                var t = f.Draw("menuShapeTextRect_Click", P1, P2);
                string old = Text(t);
                // The text box the canvas uses for editing a shape's text in place.
                var box = f.Grid.TextBoxDynamic;
                f.On("viewCtrl_KeyDown", new KeyEventArgs(Keys.Enter));      // Enter on the drawing starts the edit
                Assert.True(box.Visible && box.Enabled);
                // The box starts with the shape's current text.
                Assert.Equal(old, box.Text);
                Assert.False(f.Key(Keys.Delete));                           // shortcuts are off while editing

                box.Text = "新しい文字";
                // Enter in the box ends the edit: the box is hidden and disabled, and the text
                // goes to the shape without adding a shape.
                f.On("textboxDyna_KeyDown", new KeyEventArgs(Keys.Enter));
                Assert.False(box.Visible || box.Enabled);
                Assert.Equal("新しい文字", Text(f.Model.DocShapes.Dic[t.Uid]));
                Assert.Single(f.Model.DocShapes.Seq);

                // The text edit undoes as one step.
                f.On("menuEditUndo_Click");
                Assert.Equal(old, Text(f.Model.DocShapes.Dic[t.Uid]));
            }, show: true);
        }

        // ---------------------------------------------------------------- 11. Zoom, wheel

        [Fact]
        public void ZoomMenusAndMouseWheel()
        {
            With(f =>
            {
                // At this size the zoom steps show and hide the bars; each bar's page is what is visible.
                f.Size = new Size(1000, 1000);
                // The two bars' LargeChange values, compared after each zoom step.
                var hs = f.Grid.Decorator.HScroll;
                var vs = f.Grid.Decorator.VScroll;
                // After each zoom step, each bar's LargeChange must equal the visible logical area
                // along its axis.
                Action<string> zoom = handler =>
                {
                    f.On(handler);
                    var visible = ((DrawingGridControl)f.Canvas).VisibleAreaLU();
                    Assert.Equal(visible.Size, new Size(hs.LargeChange, vs.LargeChange));
                };
                var lus = f.View.LogicalUnit;
                float s0 = lus.Scaling;
                // In, out, out, in: the scale grows, drops below the start and comes back exactly
                // to s0.
                zoom("menuViewZoomIn_Click");
                Assert.True(lus.Scaling > s0);
                zoom("menuViewZoomOut_Click");
                zoom("menuViewZoomOut_Click");
                Assert.True(lus.Scaling < s0);
                zoom("menuViewZoomIn_Click");
                Assert.Equal(s0, lus.Scaling);

                var y0 = lus.Position.Y;
                // Delta -240 is two notches down; with the default wheel setting the view moves
                // down and the scale stays.
                f.DrawGrid_MouseWheel(f.Canvas, new MouseEventArgs(MouseButtons.None, 0, 50, 50, -240));
                Assert.True(lus.Position.Y > y0);
                Assert.Equal(s0, lus.Scaling);

                // End on the focused scroll bar takes the view to the far end of the zoomed page.
                zoom("menuViewZoomIn_Click");
                var x0 = lus.Position.X;
                // The horizontal bar gets the focus, so the End key from xdotool reaches it.
                hs.Focus();
                f.Press("End");
                Assert.NotEqual(x0, lus.Position.X);
                // The view's X position follows the bar's value.
                Assert.Equal(hs.Value, lus.Position.X);
            }, show: true);
        }

        // ---------------------------------------------------------------- 12. Toolbars

        [Fact]
        public void ToolbarsShowAndHide()
        {
            With(f =>
            {
                var std = f.Item<ToolStrip>("toolStripStd");
                var tmpl = f.Item<ToolStrip>("toolStripTmpl");
                Assert.True(std.Visible && tmpl.Visible);
                // Both toolbars are hidden by their menu items; opening the Toolbar menu updates
                // the check marks.
                f.On("menuViewToolbarStd_Click");
                f.On("menuViewToolbarShape_Click");
                Assert.False(std.Visible || tmpl.Visible);
                f.On("menuViewToolbar_DropDownOpening");
                Assert.False(f.Item<ToolStripMenuItem>("menuViewToolbarStd").Checked);
                Assert.False(f.Item<ToolStripMenuItem>("menuViewToolbarShape").Checked);
                f.On("menuViewToolbarStd_Click");
                f.On("menuViewToolbar_DropDownOpening");
                Assert.True(std.Visible);
                Assert.True(f.Item<ToolStripMenuItem>("menuViewToolbarStd").Checked);

                f.Close();                                  // the settings keep the hidden toolbar
                // A second form reads the settings written by Close: the standard toolbar is shown
                // again and the template toolbar stays hidden.
                using (var g = new TestForm())
                {
                    g.Show();
                    Application.DoEvents();
                    Assert.True(g.Item<ToolStrip>("toolStripStd").Visible);
                    Assert.False(g.Item<ToolStrip>("toolStripTmpl").Visible);
                    g.Close();
                }
                // Deleting the settings keeps the hidden toolbar out of the other tests.
                File.Delete(cfg.SettingFile);
            }, show: true);
        }

        // ---------------------------------------------------------------- 13. Key and environment settings

        [Fact]
        public void KeyAndEnvironmentSettingsTakeEffectAtOnce()
        {
            With(f =>
            {
                // Undo moves from Ctrl+Z to F7; Ctrl+C, taken by another command, is refused; F8 moves to the back.
                var shown = new List<string>();
                // In the key dialog Undo's key is cleared, Ctrl+C is tried and refused with a
                // message, and F7 is assigned; Move Back then gets F8, and OK applies all of it.
                f.Answer = Either(
                    On<KeyCustomizeForm>(d =>
                    {
                        Ctl<ListView>(d, "listCommand").Items.Cast<ListViewItem>()
                            .Single(i => i.Text == ShortcutCommand.GetCommandName(ShortcutCommand.Coms.EditUndo)).Selected = true;
                        Ctl<Button>(d, "buttonClear").PerformClick();
                        var key = Ctl<TextBox>(d, "textKey");
                        // The key is captured by raising KeyDown on the text box.
                        Raise(key, "OnKeyDown", new KeyEventArgs(Keys.Control | Keys.C));
                        Ctl<Button>(d, "buttonAssign").PerformClick();
                        Raise(key, "OnKeyDown", new KeyEventArgs(Keys.F7));
                        Ctl<Button>(d, "buttonAssign").PerformClick();
                        Ctl<ListView>(d, "listCommand").Items.Cast<ListViewItem>()
                            .Single(i => i.Text == ShortcutCommand.GetCommandName(ShortcutCommand.Coms.EditMoveBack)).Selected = true;
                        Raise(key, "OnKeyDown", new KeyEventArgs(Keys.F8));
                        Ctl<Button>(d, "buttonAssign").PerformClick();
                        Ctl<Button>(d, "buttonOK").PerformClick();
                    }),
                    Message(shown));
                f.On("menuToolKeySetting_Click");
                Assert.Single(shown);
                // The menus show the new keys at once.
                Assert.Equal("F7", f.Item<ToolStripMenuItem>("menuEditUndo").ShortcutKeyDisplayString);
                Assert.Equal("F8", f.Item<ToolStripMenuItem>("menuEditShapeToBack").ShortcutKeyDisplayString);

                f.Draw("menuShapeRect_Click", P1, P2);
                // Ctrl+Z is no longer a command key, so the form does not take it and the shape
                // stays.
                Assert.False(f.Key(Keys.Control | Keys.Z));
                Assert.Single(f.Model.DocShapes.Seq);
                Assert.True(f.Key(Keys.F7));
                Assert.Empty(f.Model.DocShapes.Seq);
                var rect = f.Draw("menuShapeRect_Click", P1, P2);
                var ellipse = f.Draw("menuShapeEllipse_Click", P1, P2);
                Assert.True(f.Key(Keys.F8));
                // F8 sends the ellipse, selected as the last drawn shape, behind the rectangle, so
                // it comes first in the order.
                Assert.Equal(new[] { ellipse, rect }, f.Shapes);

                // The wheel zooms once the dialog says so; what the dialog leaves alone stays.
                f.Env.SelectMargin = 9;
                // SelectMargin is set to a value the dialog is not changed for, and it must still
                // be 9 after OK.
                f.Answer = On<EnvironmentForm>(d =>
                {
                    // The wheel setting is chosen by its shown text.
                    Ctl<ComboBox>(d, "comboWheel").SelectedItem = "拡大・縮小";
                    Ctl<Button>(d, "buttonOK").PerformClick();
                });
                f.On("menuToolEnvironment_Click");
                Assert.Equal(EnvironmentData.MouseWheelOperations.Zoom, f.Env.WheelOp);
                Assert.Equal(9, f.Env.SelectMargin);
                float s0 = f.View.LogicalUnit.Scaling;
                // Delta +120, one notch up, now zooms in.
                f.DrawGrid_MouseWheel(f.Canvas, new MouseEventArgs(MouseButtons.None, 0, 50, 50, 120));
                Assert.True(f.View.LogicalUnit.Scaling > s0);
            }, show: true);
        }

        // ---------------------------------------------------------------- 14. Print

        [Fact]
        public void PrintPageDrawsThePage()
        {
            With(f =>
            {
                // The form's print document, reached by its field name.
                var doc = f.Item<PrintDocument>("printDocument1");
                float dpi = 0;
                doc.PrintPage += (s, e) => dpi = e.Graphics.DpiX;   // runs after the form's own PrintPage handler
                Func<Rectangle> print = () =>                       // prints through PrintDraw; returns the ink's box in pixels
                {
                    // A preview controller draws the page into an image, with no printer involved.
                    var ctl = new PreviewPrintController();
                    doc.PrintController = ctl;
                    f.PrintDraw();
                    var pages = ctl.GetPreviewPageInfo();
                    Assert.Single(pages);
                    var img = (Bitmap)pages[0].Image;
                    // The bounding box of all pixels darker than half brightness; a page with none
                    // gives Rectangle.Empty.
                    int l = int.MaxValue, t = int.MaxValue, r = -1, b = -1;
                    for (int y = 0; y < img.Height; y++)
                        for (int x = 0; x < img.Width; x++)
                            if (img.GetPixel(x, y).GetBrightness() < 0.5f) { l = Math.Min(l, x); t = Math.Min(t, y); r = Math.Max(r, x); b = Math.Max(b, y); }
                    return r < 0 ? Rectangle.Empty : Rectangle.FromLTRB(l, t, r, b);
                };
                // An empty drawing prints no dark pixels.
                Assert.Equal(Rectangle.Empty, print());
                var shapes = new List<ShapeBase> { (ShapeBase)f.Draw("menuShapeRect_Click", P1, P2), (ShapeBase)f.Draw("menuShapeEllipse_Click", P3, P4) };
                var ink = print();
                // The page's origin is the top-left margin (10 mm); 0.01 mm units to device pixels.
                var lp = VEShape.GetShapeRange(shapes);
                // e.g. a logical 5000 at 100 dpi: (5000 + 1000) * 100 / 2540 is about 236.2, so
                // pixel 236.
                Func<int, int> px = v => (int)Math.Round((v + 1000) * dpi / 2540);
                var want = Rectangle.FromLTRB(px(lp.Left), px(lp.Top), px(lp.Right), px(lp.Bottom));
                // Each edge of the ink may differ from the expected box by up to 3 pixels.
                foreach (var d in new[] { ink.Left - want.Left, ink.Top - want.Top, ink.Right - want.Right, ink.Bottom - want.Bottom })
                    Assert.True(Math.Abs(d) <= 3, "ink " + ink + " expected " + want);
            });
        }

        // ---------------------------------------------------------------- 15. PDF import

        [Fact]
        public void ImportedPdfPageBecomesAShapeOfItsSize()
        {
            Directory.CreateDirectory(cfg.Dir);
            string pdf = Path.Combine(cfg.Dir, "two.pdf");
            var doc = new PdfSharp.Pdf.PdfDocument();          // page 1 is 100 x 50 mm, page 2 is 60 x 80 mm
            var p1 = doc.AddPage();
            p1.Width = XUnit.FromMillimeter(100);
            p1.Height = XUnit.FromMillimeter(50);
            var p2 = doc.AddPage();
            p2.Width = XUnit.FromMillimeter(60);
            p2.Height = XUnit.FromMillimeter(80);
            // Saved in the fixture folder; the open dialog is answered with this path.
            doc.Save(pdf);
            With(f =>
            {
                // Import shows the open dialog, then the page chooser, where index 1 picks the
                // second page.
                f.Answer = Either(FileDialog(pdf), On<PdfPageSelectDlg>(d =>
                {
                    Ctl<ComboBox>(d, "cmbPage").SelectedIndex = 1;
                    Ctl<Button>(d, "buttonOK").PerformClick();
                }));
                f.On("menuToolImportPdf_Click");

                var shp = (ShapePdf)f.Shapes.Single();
                Assert.Equal(new VEShape[] { shp }, f.Selected);
                Point sp = shp.GetVertexSP().GetPos(shp), ep = shp.GetVertexEP().GetPos(shp);
                // 60 by 80 mm, the second page's size, is 6000 by 8000.
                Assert.Equal(new Size(6000, 8000), new Size(ep.X - sp.X, ep.Y - sp.Y));   // 0.01 mm units
                // The shape's main edge keeps the chosen page as a one-page PDF, 80 mm high.
                var one = PdfReader.Open(new MemoryStream(shp.GetEdgeMain().PdfByteImage), PdfDocumentOpenMode.Import);
                Assert.Equal(1, one.PageCount);
                Assert.Equal(80, one.Pages[0].Height.Millimeter, 2);
            }, show: true);
        }

        // ---------------------------------------------------------------- 16. Version

        [Fact]
        public void HelpShowsTheVersion()
        {
            With(f =>
            {
                string text = null;
                f.Answer = On<VerForm>(d =>
                {
                    text = Ctl<Control>(d, "labelVersion").Text;
                    Ctl<Button>(d, "buttonOK").PerformClick();
                });
                f.On("menuHelpVer_Click");
                // The version label must contain the version of MainForm's assembly.
                Assert.Contains(typeof(MainForm).Assembly.GetName().Version.ToString(), text);
            });
        }
    }
}
