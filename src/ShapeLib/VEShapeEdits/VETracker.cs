/*
 * Adds logical-unit support to Tracker: a converter between device and logical coordinates, a
 * snapping rule for positions, and logical copies of the start, current and previous points.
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
    public class VETracker : Tracker
    {
        public delegate T ConvFunc<T>(T pt);

        private ILogicalUnit ref_lu;
        private ITrimPos ref_trim;

        public VETracker()
        {
            // Null-object defaults let handlers call the converter and trimmer without null
            // checks.
            this.RefLogicalUnit = new LogicalUnitNull();
            this.RefTrim = new TrimPosNull();
        }

        public ILogicalUnit RefLogicalUnit
        {
            get { return this.ref_lu; }
            set { this.ref_lu = value; }
        }
        public ITrimPos RefTrim
        {
            get { return this.ref_trim; }
            set { this.ref_trim = value; }
        }

        #region 論理座標
        /// <summary>
        /// Not filled by Tracker.StartTracking; these hold whatever subclass handlers or the owner
        /// assign.
        /// </summary>
        public Point NowPosLP
        {
            get;
            set;
        }
        public Point BeforePosLP
        {
            get;
            set;
        }
        public Point StartPosLP
        {
            get;
            set;
        }
        /// <summary>
        /// Logical counterpart of IsClicked; after snapping, a small drag that snaps back onto the
        /// start counts as a click.
        /// </summary>
        public Boolean IsClickedLP
        {
            get
            {
                if (this.NowPosLP.X == this.StartPosLP.X)
                {
                    if (this.NowPosLP.Y == this.StartPosLP.Y)
                    {
                        return true;
                    }
                }
                return false;
            }
        }
        #endregion
    }
}
