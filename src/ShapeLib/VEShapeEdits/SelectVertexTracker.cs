/*
 * Picks vertices of one shape with the rubber-band rectangle. StartTracking clears old picks and
 * records the owning shape. On each move or release, the picks are rebuilt from Vertexes against
 * the Margin-widened rectangle converted to logical units. Because base.SetupHandler registers
 * first, the paint handler runs after RectTracker's and circles each picked vertex at its position
 * within RefShape.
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
    public class SelectVertexTracker : RectTracker
    {
        public IVEVertexes Vertexes;    ///< ピック対象の頂点たち
        public List<IVEVertex> Selecting { get { return this.picker.Results; } }    ///< ピックした頂点
        /// <summary>
        /// 頂点の所属する図形を指定する
        /// </summary>
        public IVEShape RefShape
        {
            get;
            set;
        }

        public int Margin = 1;
        /// <summary>
        /// Size passed to RectUtil.Point2Rect for each picked vertex's circle.
        /// </summary>
        public int VertexDrawSize = 2;  //選択中の頂点の描画サイズ

        protected VEVertexPicker picker;

        private PenParameter ppSel;

        public SelectVertexTracker()
        {
            this.RefShape = null;
        }
        public PenParameter SelectPenParam
        {
            get { return this.ppSel; }
            set { this.ppSel = value; }
        }
        public override void SetupHandler()
        {
            base.SetupHandler();
            this.MouseMove += new TrackingMouseEventHandler(this.OnMoveUp_SelectVertex);
            this.MouseUp += new TrackingMouseEventHandler(this.OnMoveUp_SelectVertex);
            this.Paint += new TrackingPaintEventHandler(this.OnPaint_SelectVertex);
        }
        /// <summary>
        /// 頂点の選択を開始する
        /// </summary>
        /// <param name="c">対象のコントロール</param>
        /// <param name="pt">開始位置</param>
        /// <param name="shp">頂点の所属する図形</param>
        public void StartTracking(Control c, Point pt, IVEShape shp)
        {
            base.StartTracking(c, pt);

            // Set after base.StartTracking; the RefShape stored here is used by every later Pick
            // and GetPos call.
            this.Selecting.Clear();
            this.RefShape = shp;
        }
        protected void OnMoveUp_SelectVertex(Tracker tracker, Object sender, MouseEventArgs e)
        {
            //ピックした頂点を無しにする
            this.Selecting.Clear();
            Rectangle dp = this.GetNowRect();
            dp.Inflate(this.Margin, this.Margin);
            // Margin is applied in device pixels before conversion, so the pick tolerance looks
            // the same on screen at any scale.
            Rectangle rect = this.RefLogicalUnit.DP2LP(dp);
            this.picker.Setup(rect);
            this.Vertexes.ForEach(delegate(IVEVertex v)
            {
                this.picker.Pick(this.RefShape, v);
            });
        }

        protected void OnPaint_SelectVertex(Tracker tracker, Object sender, PaintEventArgs e)
        {
            // With no picks there is nothing to draw, and no pen is built.
            if (this.Selecting == null || this.Selecting.Count == 0)
            {
                return;
            }

            using (Pen p = this.SelectPenParam.CreateGdiObject())
            {
                foreach (IVEVertex v in this.Selecting)
                {

                    Point pos = v.GetPos(this.RefShape);
                    // GetPos yields a logical point for RefShape, which is mapped to device units
                    // before the circle is sized around it.
                    Rectangle r = RectUtil.Point2Rect(this.RefLogicalUnit.LP2DP(pos), this.VertexDrawSize);
                    e.Graphics.DrawEllipse(p, r);
                }
            }
        }
    }
}
