/*
 * Picks shapes with the rubber-band rectangle while it is dragged. Each move or release clears
 * earlier picks and widens the device rectangle by Margin. It then converts that rectangle to
 * logical units and feeds every shape in Shapes to the picker, whose Results list is exposed as
 * Selecting. Shape areas are invalidated before clearing and after picking, so highlighted shapes
 * are redrawn.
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
    public class SelectShapeTracker : RectTracker
    {
        public IEnumerable<IVEShape> Shapes;    ///< 選択可能な図形たち

        public List<IVEShape> Selecting { get { return this.picker.Results; } }
        public bool IsSelecting //図形が選択されいるか
        {
            get
            {
                if (this.Selecting == null || this.Selecting.Count == 0)
                {
                    return false;
                }
                else
                {
                    return true;
                }
            }
        }

        /// <summary>
        /// Device pixels added on each side before picking; with 1, a rectangle of width w becomes
        /// w+2, so a plain click still covers an area.
        /// </summary>
        public int Margin = 1;

        protected VEShapePicker<IVEShape> picker;


        public SelectShapeTracker()
        {
        }
        public override void SetupHandler()
        {
            base.SetupHandler();
            this.MouseMove += new TrackingMouseEventHandler(this.OnMoveUp_SelectShape);
            this.MouseUp += new TrackingMouseEventHandler(this.OnMoveUp_SelectShape);
        }
        public override void StartTracking(Control c, Point pt)
        {
            base.StartTracking(c, pt);
            // Runs after base.StartTracking, so the control is already hooked; picks from an
            // earlier drag are dropped.
            this.Selecting.Clear();
        }
        public virtual void InvalideShape()
        {
            Rectangle rect = Rectangle.Empty;
            foreach (IVEShape shape in this.Shapes)
            {
                // Every shape must implement IHaveVEShapeMold, otherwise this cast throws.
                Rectangle tm = ((IHaveVEShapeMold)shape).Mold.RectArea;
                Rectangle tdp = this.RefLogicalUnit.LP2DP(tm);
                // Since the union starts from Rectangle.Empty, the result also reaches the
                // control's (0,0) corner.
                rect = Rectangle.Union(rect, tdp);
            }
            if (!rect.IsEmpty)
            {
                this.RefCtrl.Invalidate(rect);
            }
        }
        protected void OnMoveUp_SelectShape(Tracker tracker, Object sender, MouseEventArgs e)
        {
            //ピックした図形を無しにする
            if (this.IsSelecting)
            {
                this.InvalideShape();
                this.Selecting.Clear();
            }
            Rectangle dp = this.GetNowRect();
            dp.Inflate(this.Margin, this.Margin);

            Rectangle rect = this.RefLogicalUnit.DP2LP(dp);

            this.picker.Setup(rect);
            foreach (IVEShape shape in this.Shapes)
            {
                this.picker.Pick(shape);
            }
            if (this.IsSelecting)
            {
                this.InvalideShape();
            }
        }
        protected void OnPaint_SelectShape(Tracker tracker, Object sender, PaintEventArgs e)
        {
        }
    }
}
