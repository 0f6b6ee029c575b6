/*
 * Rubber-band rectangle spanning from the start point to the current pointer in device
 * coordinates. Each move or release invalidates the previous and current rectangles, and the paint
 * handler fills the current one with a hatch brush and outlines it. Subclasses reuse the rectangle
 * for picking through GetNowRect.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

using WelmeRex.ShapeLib.VEShapeCommons;
using WelmeRex.ShapeLib.VEShapeElements;
using WelmeRex.ShapeLib.VEShapeMolds;
using WelmeRex.DrawUtil.GdiUtils;
using WelmeRex.DrawUtil.DrawUtils;
using WelmeRex.DrawUtil.DrawFW;

namespace WelmeRex.ShapeLib.VEShapeEdits
{
    public class RectTracker : Tracker
    {
        public delegate T ConvFunc<T>(T pt);

        PenParameter pp;
        BrushParameter bp;

        private ILogicalUnit ref_lu;

        public RectTracker()
        {
            // Defaults: a half-transparent red outline and a 25 percent hatch of half-transparent
            // red over a faint red background, so shapes under the band stay visible.
            this.pp = new PenParameter();
            this.pp.Color = Color.FromArgb(128, 255, 0, 0);

            this.bp = new BrushParameter();
            this.bp.Kind = BrushParameter.BrushKind.Hatch;
            this.bp.HatchStyle = System.Drawing.Drawing2D.HatchStyle.Percent25;
            this.bp.ForeColor = Color.FromArgb(128, 255, 0, 0);
            this.bp.BackColor = Color.FromArgb(32, 255, 0, 0);
        }
        public PenParameter PenParam
        {
            get { return this.pp; }
            set { this.pp = value; }
        }
        public BrushParameter BrushParam
        {
            get { return this.bp; }
            set { this.bp = value; }
        }
        /// <summary>
        /// Kept separately from VETracker's converter; subclasses use it to map GetNowRect into
        /// logical units.
        /// </summary>
        public ILogicalUnit RefLogicalUnit
        {
            get { return this.ref_lu; }
            set { this.ref_lu = value; }
        }
        public override void SetupHandler()
        {
            base.SetupHandler();
            this.MouseMove += new TrackingMouseEventHandler(this.OnMoveUp_RectInvalid);
            this.MouseUp += new TrackingMouseEventHandler(this.OnMoveUp_RectInvalid);
            this.Paint += new TrackingPaintEventHandler(this.OnPaint_RectPaint);
        }
        public Rectangle GetNowRect()
        {
           return RectUtil.Point2Rect(this.StartPos, this.NowPos);
        }
        public Rectangle GetBeforeRect()
        {
           // BeforePos is the point of the previous MouseMove, so this is the band as it was last
           // painted.
           return RectUtil.Point2Rect(this.StartPos, this.BeforePos);
        }
        protected void OnMoveUp_RectInvalid(Tracker tracker, Object sender, MouseEventArgs e)
        {
            Rectangle old_rect = this.GetBeforeRect();
            // One pixel on each side keeps the outline's pixels inside the repainted area.
            old_rect.Inflate(1, 1);
            this.RefCtrl.Invalidate(old_rect);
            //
            Rectangle now_rect = this.GetNowRect();
            now_rect.Inflate(1, 1);
            this.RefCtrl.Invalidate(now_rect);

        }
        protected void OnPaint_RectPaint(Tracker tracker, Object sender, PaintEventArgs e)
        {
            using (Pen p = this.PenParam.CreateGdiObject())
            {
                using (Brush b = this.BrushParam.CreateGdiObject())
                {
                    // The fill comes first so the outline is drawn over the hatch.
                    e.Graphics.FillRectangle(b, this.GetNowRect());
                    e.Graphics.DrawRectangle(p, this.GetNowRect());
                }
            }
        }
    }
}
