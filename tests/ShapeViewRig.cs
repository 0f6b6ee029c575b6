using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using WelmeRex.Beldavia.BeldaviaDrawTool;
using WelmeRex.GuiLib.DrawingGrids;

namespace WelmeRex.Tests
{
    /// <summary>
    /// Model, controller and draw view joined as MainForm.FileNew joins them, on a DrawingGridView
    /// in a plain form (not shown).
    /// </summary>
    internal sealed class ShapeViewRig : IDisposable
    {
        public readonly Form Host = new Form { ClientSize = new Size(800, 600) };
        public readonly DrawingGridView Grid = new DrawingGridView { Dock = DockStyle.Fill };
        public readonly AdtModel Model = new AdtModel();
        public readonly AdtController Controller;
        public readonly AdtDrawView View;

        public ShapeViewRig()
        {
            Host.Controls.Add(Grid);
            Grid.CreateTextBoxDynamic(0);
            Model.FileNew();
            Controller = new AdtController(Model);
            View = new AdtDrawView(Grid)
            {
                RefEnvironment = new EnvironmentData(),
                RefController = Controller,
                RefStatusMsg = new ToolStripStatusLabel(),
            };
            Model.AddView(View);
        }

        public void Dispose()
        {
            Model.Destroy();
            Host.Dispose();
        }
    }

    /// <summary>
    /// While alive, a timer looks for new modal forms (it ticks inside their message loop) and posts
    /// each to the handler, which answers it through its controls. The handler runs in the form's own
    /// loop, not in the tick, so a dialog it opens in turn is seen as well. A form the handler does
    /// not take, or on which it throws, is closed and recorded in Unexpected, so a message box fails
    /// the test instead of hanging it.
    /// </summary>
    internal sealed class ModalDialogWatch : IDisposable
    {
        readonly Timer timer = new Timer { Interval = 50 };
        readonly HashSet<Form> seen = new HashSet<Form>();
        public readonly List<string> Unexpected = new List<string>();

        public ModalDialogWatch(Func<Form, bool> handler)
        {
            timer.Tick += (s, e) =>
            {
                foreach (var f in Application.OpenForms.Cast<Form>().Where(x => x.Modal && seen.Add(x)).ToList())
                    f.BeginInvoke((Action)(() =>
                    {
                        string fault;
                        try { fault = handler(f) ? null : ""; }
                        catch (Exception ex) { fault = ex.ToString(); }
                        if (fault == null) return;
                        Unexpected.Add(f.GetType().Name + ": " + f.Text + " " + MessageText(f) + " "
                            + string.Join(" ", f.Controls.Cast<Control>().Select(c => c.Text)) + fault);
                        f.Close();
                    }));
            };
            timer.Start();
        }

        /// <summary>The text of a message box (Mono's MessageBoxForm keeps it in a field).</summary>
        public static string MessageText(Form f)
        {
            var fi = f.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
            return fi == null ? null : (string)fi.GetValue(f);
        }

        public void Dispose()
        {
            timer.Stop();
            timer.Dispose();
        }
    }
}
