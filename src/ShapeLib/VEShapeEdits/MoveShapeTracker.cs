/*
 * Tracks a drag of a group of shapes and repaints only the areas it affects. The caller sets
 * Shapes, calls CalcShapesRect to cache their combined logical bounds, then starts tracking. On
 * every move and on release, the handler snaps the pointer in logical space and offsets the cached
 * bounds by the old and new drag deltas. It then invalidates both device rectangles, so the
 * control redraws the shapes' former and current spots.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Collections.Generic;
using System.Windows.Forms;

using WelmeRex.ShapeLib.VEShapeCommons;
using WelmeRex.ShapeLib.VEShapeElements;
using WelmeRex.ShapeLib.VEShapeMolds;
using WelmeRex.DrawUtil.GdiUtils;
using WelmeRex.DrawUtil.DrawUtils;
using WelmeRex.DrawUtil.DrawFW;

namespace WelmeRex.ShapeLib.VEShapeEdits
{
    public class MoveShapeTracker : VETracker
    {
        public IEnumerable<IVEShape> Shapes;    ///< 移動対象

        /// <summary>
        /// Logical bounds of all moldable shapes, fixed for the drag; only offset copies of it are
        /// invalidated.
        /// </summary>
        protected Rectangle shapes_rect = new Rectangle();

        public MoveShapeTracker()
        {
        }
        /// <summary>
        /// 移動対象の図形全体を囲む矩形を計算する
        /// </summary>
        public virtual void CalcShapesRect()
        {
            Rectangle rect = Rectangle.Empty;
            foreach (IVEShape shape in this.Shapes)
            {
                if (shape is IHaveVEShapeMold)
                {
                    IHaveVEShapeMold iem = (IHaveVEShapeMold)shape;
                    // The first rectangle is taken as is, because Rectangle.Union with
                    // Rectangle.Empty would stretch the result out to the origin (0,0).
                    if (rect.IsEmpty)
                    {
                        rect = iem.Mold.RectArea;
                    }
                    else
                    {
                        rect = Rectangle.Union(rect, iem.Mold.RectArea);
                    }

                }
            }
            // Shapes without a mold add nothing; if none has one, the result stays
            // Rectangle.Empty.
            this.shapes_rect = rect;
        }
        /// <summary>
        /// 現在のマウス位置とトラックの開始位置の差を論理座標で返す
        /// </summary>
        /// <param name="pos">VETracker.Nowposを指定することが多い</param>
        /// <returns></returns>
        public Point GetDeltaLP(Point pos)
        {
            // Example: StartPosLP (10,20) and pos (15,18) give (5,-2).
            int dx = pos.X - this.StartPosLP.X;
            int dy = pos.Y - this.StartPosLP.Y;
            return new Point(dx, dy);
        }
        /// <summary>
        /// イベントハンドラを設定
        /// </summary>
        public override void SetupHandler()
        {
            base.SetupHandler();
            this.MouseMove += new TrackingMouseEventHandler(this.OnMoveUp_MoveShapeInvalid);
            this.MouseUp += new TrackingMouseEventHandler(this.OnMoveUp_MoveShapeInvalid);
            this.Paint += new TrackingPaintEventHandler(this.OnPaint_MoveShape);
        }
        protected void OnMoveUp_MoveShapeInvalid(Tracker tracker, Object sender, MouseEventArgs e)
        {
            //移動前
            this.BeforePosLP = this.NowPosLP;
            //移動後
            Point pt = this.RefLogicalUnit.DP2LP(this.NowPos);
            // Snapping is done in logical units and mapped back to device units, so NowPos, which
            // Tracker then copies into BeforePos, holds the snapped point.
            this.NowPosLP = this.RefTrim.TrimPosition(pt);
            this.NowPos = this.RefLogicalUnit.LP2DP(this.NowPosLP);
            //
            Point old_lp = this.GetDeltaLP(this.BeforePosLP);
            Point new_lp = this.GetDeltaLP(this.NowPosLP);
            //直前の位置と描画サイズ
            Rectangle old_rect = this.shapes_rect;
            old_rect.Offset(old_lp);
            old_rect = this.RefLogicalUnit.LP2DP(old_rect);
            // Grows by one device pixel on each side, e.g. 100x40 becomes 102x42, so pixels on the
            // border are repainted too.
            old_rect.Inflate(1, 1);
            //移動中の位置と描画サイズ
            Rectangle now_rect = this.shapes_rect;
            now_rect.Offset(new_lp);
            now_rect = this.RefLogicalUnit.LP2DP(now_rect);
            now_rect.Inflate(1, 1);
            //--------

            this.RefCtrl.Invalidate(old_rect);
            this.RefCtrl.Invalidate(now_rect);
        }
        protected void OnPaint_MoveShape(Tracker tracker, Object sender, PaintEventArgs e)
        {
        }
    }
}
