/*
 * Builds a composite mold from a region already merged from all child molds, its bounding
 * rectangle, and the child molds keyed by string.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace WelmeRex.ShapeLib.VEShapeMolds
{
    public class VEShapeCompositeMold : TVEShapeCompositeMold<string, IVEShapeMold>
    {
        public VEShapeCompositeMold()
            : base()
        {
        }

        public void SetMold(Region arg_rgn, Rectangle rc, Dictionary<string,IVEShapeMold> e_molds)
        {
            DestroyMold();
            this.rect_mold = rc;
            // In region-save mode only the RegionData is kept and the passed region is disposed
            // here, so the caller must not use arg_rgn after this call.
            if (VEShapeMold.IsRegionSave)
            {
                this.rd_mold = arg_rgn.GetRegionData();
                arg_rgn.Dispose();
            }
            else
            {
                this.rgn_mold = arg_rgn;
            }
            this.mold_children = e_molds;
        }

    }
}
