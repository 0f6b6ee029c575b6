using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using WelmeRex.Beldavia.BeldaviaDrawTool;
using WelmeRex.GuiLib.DrawingGrids;

namespace WelmeRex.Tests
{
    /// <summary>
    /// Model, controller and draw view joined as MainForm.FileNew joins them, on a DrawingGridView
    /// in a plain form (not shown). Under Mono keep hit-tested shapes small: libgdiplus aborts the
    /// process in Region.IsVisible for regions over about 2000 x 1000 logical units.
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
    /// While alive, a timer looks at modal forms (the timer ticks inside their message loop).
    /// Each one is offered to the handler; one it does not take is closed and recorded in
    /// Unexpected, so a message box fails the test instead of hanging it.
    /// </summary>
    internal sealed class ModalDialogWatch : IDisposable
    {
        readonly Timer timer = new Timer { Interval = 50 };
        public readonly List<string> Unexpected = new List<string>();

        public ModalDialogWatch(Func<Form, bool> handler = null)
        {
            timer.Tick += (s, e) =>
            {
                foreach (var f in Application.OpenForms.Cast<Form>().Where(x => x.Modal).ToList())
                {
                    if (handler != null && handler(f)) continue;
                    Unexpected.Add(f.GetType().Name + ": " + f.Text + " "
                        + string.Join(" ", f.Controls.Cast<Control>().Select(c => c.Text)));
                    f.Close();
                }
            };
            timer.Start();
        }

        public void Dispose()
        {
            timer.Stop();
            timer.Dispose();
        }
    }
}
