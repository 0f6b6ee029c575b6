/*
 * Hosts a view control inside a ToolStrip and lets the user resize it by dragging a thin thumb
 * panel on one edge. Setup fills this control with the view, wraps this control in a
 * ToolStripControlHost added to the strip, and subscribes to the strip's size and location
 * changes. The location handler reads the Dock of the strip's parent to pick the thumb's edge and
 * whether the control is tall or wide. The size handler keeps the control's long side matched to
 * the strip. A drag resizes both this control and the strip, but only when the mouse is released.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace WelmeRex.GuiLib.ToolStripDockViews
{
    public class ToolStripDockViewControl : System.Windows.Forms.UserControl
    {
        /// <summary>
        /// is_drag is set by a press on the thumb and cleared on release; drag_pos holds the press
        /// point in thumb panel coordinates, the reference for the release delta.
        /// </summary>
        protected bool is_drag = false;
        protected Point drag_pos;

        public ToolStripDockViewControl()
        {
            InitializeComponent();
            this.RefToolStrip = null;
            this.TscHost = null;
            // Eight matches the designer width of the thumb panel; the value is applied only when
            // the location handler runs.
            this.ThumbSize = 8;
        }

        public ToolStrip RefToolStrip { get; protected set; }

        public ToolStripControlHost TscHost { get; protected set; }

        public Control RefViewCtrl { get; protected set; }

        public int ThumbSize
        {
            get;
            set;
        }

        /// <summary>
        /// Call with a strip that already has a parent, because the final call reads
        /// RefToolStrip.Parent.Dock. Stretch on and AutoSize off let the strip keep the sizes the
        /// thumb sets instead of shrinking to its items. BringToFront makes the Fill-docked view be
        /// laid out last, in the space left beside the thumb.
        /// </summary>
        public void Setup(ToolStrip ts, Control c)
        {
            this.RefToolStrip = ts;
            this.RefToolStrip.Stretch = true;
            this.RefToolStrip.AutoSize = false;
            this.RefToolStrip.CanOverflow = false;
            this.Controls.Add(c);
            c.Dock = System.Windows.Forms.DockStyle.Fill;
            this.RefViewCtrl = c;
            this.RefViewCtrl.BringToFront();
            this.TscHost = new System.Windows.Forms.ToolStripControlHost(this);
            this.TscHost.AutoSize = false;
            this.RefToolStrip.Items.Add(this.TscHost);
            this.RefToolStrip.SizeChanged += new System.EventHandler(this.RefToolStrip_SizeChanged);
            this.RefToolStrip.LocationChanged += new System.EventHandler(this.RefToolStrip_LocationChanged);
            // Runs the orientation step once now so the thumb position and the width and height
            // match the strip's current docking.
            RefToolStrip_LocationChanged(null, null);
        }

        private void panelThumb_MouseDown(object sender, MouseEventArgs e)
        {
            this.is_drag = true;
            // Capturing the mouse keeps MouseUp coming to the thumb even when the pointer is
            // released outside it.
            this.panelThumb.Capture = true;
            this.drag_pos = e.Location;
        }

        private void panelThumb_MouseUp(object sender, MouseEventArgs e)
        {
            if (!this.is_drag) return;
            this.is_drag = false;
            this.panelThumb.Capture = false;
            if (this.RefToolStrip == null) return;
            // The thumb does not move during the drag, so both points share coordinates. Example:
            // thumb docked Right, pressed at x=3 and released at x=23 gives delta.X=20, so both
            // widths grow by 20; with the thumb on the Left the same drag shrinks them by 20.
            Point delta = new Point(e.Location.X - this.drag_pos.X, e.Location.Y - this.drag_pos.Y);
            switch (this.panelThumb.Dock)
            {
                case DockStyle.Left:
                    this.Width -= delta.X;
                    this.RefToolStrip.Width -= delta.X;
                    break;
                case DockStyle.Right:
                    this.Width += delta.X;
                    this.RefToolStrip.Width += delta.X;
                    break;
                case DockStyle.Top:
                    this.Height -= delta.Y;
                    this.RefToolStrip.Height -= delta.Y;
                    break;
                case DockStyle.Bottom:
                    this.Height += delta.Y;
                    this.RefToolStrip.Height += delta.Y;
                    break;
            }
        }

        /// <summary>
        /// Keeps the control 10 pixels shorter than the strip's client size along the strip's
        /// length, so a strip 400 high in a Left-docked parent gives a height of 390. Parents
        /// docked Fill or None leave the size unchanged.
        /// </summary>
        private void RefToolStrip_SizeChanged(object sender, EventArgs e)
        {
            Size s = this.RefToolStrip.ClientSize;
            switch (this.RefToolStrip.Parent.Dock)
            {
                case DockStyle.Left:
                case DockStyle.Right:
                    this.Height = s.Height - 10;
                    break;
                case DockStyle.Top:
                case DockStyle.Bottom:
                    this.Width = s.Width - 10;
                    break;
            }
        }
        /// <summary>
        /// The thumb goes on the edge facing away from the parent's docked side. When the
        /// orientation flips, width and height are swapped, so a 200 by 64 control moved from Top
        /// to Left becomes 64 by 200.
        /// </summary>
        private void RefToolStrip_LocationChanged(object sender, EventArgs e)
        {
            switch (this.RefToolStrip.Parent.Dock)
            {
                case DockStyle.Left:
                    if (this.panelThumb.Dock == DockStyle.Top || this.panelThumb.Dock == DockStyle.Bottom)
                    {
                        int w = this.Width;
                        this.Width = this.Height;
                        this.Height = w;
                    }
                    this.panelThumb.Dock = DockStyle.Right;
                    this.panelThumb.Width = this.ThumbSize;
                    this.panelThumb.Cursor = Cursors.VSplit;
                    break;
                case DockStyle.Right:
                    if (this.panelThumb.Dock == DockStyle.Top || this.panelThumb.Dock == DockStyle.Bottom)
                    {
                        int w = this.Width;
                        this.Width = this.Height;
                        this.Height = w;
                    }
                    this.panelThumb.Dock = DockStyle.Left;
                    this.panelThumb.Width = this.ThumbSize;
                    this.panelThumb.Cursor = Cursors.VSplit;
                    break;
                case DockStyle.Top:
                    if (this.panelThumb.Dock == DockStyle.Left || this.panelThumb.Dock == DockStyle.Right)
                    {
                        int w = this.Width;
                        this.Width = this.Height;
                        this.Height = w;
                    }
                    this.panelThumb.Dock = DockStyle.Bottom;
                    this.panelThumb.Height = this.ThumbSize;
                    this.panelThumb.Cursor = Cursors.HSplit;
                    break;
                case DockStyle.Bottom:
                    if (this.panelThumb.Dock == DockStyle.Left || this.panelThumb.Dock == DockStyle.Right)
                    {
                        int w = this.Width;
                        this.Width = this.Height;
                        this.Height = w;
                    }
                    this.panelThumb.Dock = DockStyle.Top;
                    this.panelThumb.Height = this.ThumbSize;
                    this.panelThumb.Cursor = Cursors.HSplit;
                    break;
            }

        }
        #region Dispose
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion
        #region Component Designer generated code

        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.panelThumb = new System.Windows.Forms.Panel();
            this.SuspendLayout();
            // 
            // panelThumb
            // 
            this.panelThumb.Dock = System.Windows.Forms.DockStyle.Right;
            this.panelThumb.Location = new System.Drawing.Point(56, 0);
            this.panelThumb.Name = "panelThumb";
            this.panelThumb.Size = new System.Drawing.Size(8, 64);
            this.panelThumb.TabIndex = 0;
            this.panelThumb.MouseDown += new System.Windows.Forms.MouseEventHandler(this.panelThumb_MouseDown);
            this.panelThumb.MouseUp += new System.Windows.Forms.MouseEventHandler(this.panelThumb_MouseUp);
            // 
            // ToolStripDockViewControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panelThumb);
            this.MinimumSize = new System.Drawing.Size(32, 32);
            this.Name = "ToolStripDockViewControl";
            this.Size = new System.Drawing.Size(64, 64);
            this.ResumeLayout(false);
        }

        #endregion
        /// <summary>
        /// The resize handle; its Dock value also records the previous orientation read by the
        /// location handler.
        /// </summary>
        private System.Windows.Forms.Panel panelThumb;
    }
}
