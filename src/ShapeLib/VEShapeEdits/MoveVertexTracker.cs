/*
 * Drags a single vertex marker. StartTracking stores the unit converter, the snapping rule and the
 * vertex, then begins tracking. On each move and on release, the pointer is snapped in logical
 * units and mapped back, and small areas around the previous and current device positions are
 * invalidated. Painting then draws a circle at the current position with RefPen or, when that is
 * null, with a pen built from SelectPenParam.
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
    /// <summary>
    /// 頂点を移動するだけ　頂点の図形的な部分にアクセスしない
    /// </summary>
    public class MoveVertexTracker : VETracker
    {
        public IVEVertex Vertex; ///< 移動対象の頂点
        /// <summary>
        /// Passed as the size to RectUtil.Point2Rect both for the invalidated areas and for the
        /// drawn circle, which keeps them in step.
        /// </summary>
        public int VertexDrawSize = 3;

        private Pen ref_pen;
        private PenParameter ppSel;

        public MoveVertexTracker()
        {
        }
        public Pen RefPen
        {
            get { return this.ref_pen; }
            set { this.ref_pen = value; }
        }
        public PenParameter SelectPenParam
        {
            get { return this.ppSel; }
            set { this.ppSel = value; }
        }
        public override void SetupHandler()
        {
            base.SetupHandler();
            this.MouseMove += new TrackingMouseEventHandler(this.OnMoveUp_MoveVertexInvalid);
            this.MouseUp += new TrackingMouseEventHandler(this.OnMoveUp_MoveVertexInvalid);
            this.Paint += new TrackingPaintEventHandler(this.OnPaint_MoveVertex);
        }

        public void StartTracking(Control c, Point pt, ILogicalUnit arg_lus , ITrimPos tp, IVEVertex vert)
        {
            this.RefLogicalUnit = arg_lus;
            this.RefTrim = tp;
            //
            this.Vertex = vert;
            this.StartTracking(c, pt);
        }
        protected void OnMoveUp_MoveVertexInvalid(Tracker tracker, Object sender, MouseEventArgs e)
        {
            //----------現在の位置の取得

            Point pt = this.RefLogicalUnit.DP2LP(this.NowPos);
            // During MouseMove, BeforePos still holds the previous snapped point, because Tracker
            // copies NowPos into it only after the handlers return.
            this.NowPosLP = this.RefTrim.TrimPosition(pt);
            this.NowPos = this.RefLogicalUnit.LP2DP(this.NowPosLP);
            //----------
            Rectangle r1 = RectUtil.Point2Rect(this.BeforePos, this.VertexDrawSize);
            r1.Inflate(1, 1);
            Rectangle r2 = RectUtil.Point2Rect(this.NowPos, this.VertexDrawSize);
            r2.Inflate(1, 1);
            this.RefCtrl.Invalidate(r1);
            this.RefCtrl.Invalidate(r2);
        }
        protected void OnPaint_MoveVertex(Tracker tracker, Object sender, PaintEventArgs e)
        {
            Rectangle r = RectUtil.Point2Rect(this.NowPos, this.VertexDrawSize);
            if (this.RefPen != null)
            {
                // RefPen belongs to the caller and is not disposed here.
                e.Graphics.DrawEllipse(this.RefPen, r);
            }
            else
            {
                // RefPen or SelectPenParam must be set; the pen made here lives only for this
                // paint call.
                using (Pen pen = this.SelectPenParam.CreateGdiObject())
                {
                    e.Graphics.DrawEllipse(pen, r);
                }
            }
        }
    }
}
