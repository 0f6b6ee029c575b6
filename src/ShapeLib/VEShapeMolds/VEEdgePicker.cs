/*
 * Hit-tests one edge of a shape against the picker's judge rectangle and adds edges that pass to
 * the shared results list. Judge first asks IsSelectable, then gets the shape's mold, building and
 * caching it on the shape through IHaveVEShapeMold when none is stored, and accepts only when both
 * the bounding-rectangle test and the region test succeed.
 */
using WelmeRex.ShapeLib.VEShapeCommons;
using System.Windows.Forms;
using WelmeRex.DrawUtil.DrawUtils;

namespace WelmeRex.ShapeLib.VEShapeMolds
{
    public class VEEdgePicker<Tshp, Tedge> : VEPickerBase<Tedge>
    {
        public VEEdgePicker()
            : base()
        {
        }

        public virtual bool Judge(Tshp shp, Tedge edge)
        {
            if (!IsSelectable(shp, edge))
                return false;

            var mold = GetMold(shp, edge);
            // The cheap bounds test runs first, so the costlier region test only runs for molds
            // whose bounds meet the judge rectangle.
            if (mold.RectCheck(this.judge_rect))
                if (mold.RegionCheck(this.judge_rect))
                    return true;
            return false;
        }

        public virtual void Pick(Tshp shp, Tedge edge)
        {
            if (Judge(shp, edge))
                results.Add(edge);
        }

        protected virtual IVEShapeMold GetMold(Tshp shp, Tedge edge)
        {
            var hmoldp = (IHaveVEShapeMold)(object)shp;
            var moldp = hmoldp.Mold;
            if (moldp == null)
            {
                moldp = CreateMold(shp, edge);
                hmoldp.Mold = moldp;
            }
            return hmoldp.Mold;
        }

        protected virtual IVEShapeMold CreateMold(Tshp shp, Tedge edge)
        {
            return null;
        }

        protected virtual bool IsSelectable(Tshp shp, Tedge edge)
        {
            return true;
        }
    }
}
