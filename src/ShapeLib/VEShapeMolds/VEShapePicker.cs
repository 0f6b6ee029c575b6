/*
 * Hit-tests whole shapes against the judge rectangle and adds those that pass to the results.
 * Judge checks IsSelectable, then fetches the mold cached on the shape through IHaveVEShapeMold,
 * building it with CreateMold only when none is stored, and requires both the bounding-rectangle
 * and the region test to pass.
 */
using System.Windows.Forms;

namespace WelmeRex.ShapeLib.VEShapeMolds
{
    public class VEShapePicker<Tshp> : VEPickerBase<Tshp>
    {
        public VEShapePicker() : base() { }

        public virtual bool Judge(Tshp shp)
        {
            if (!IsSelectable(shp))
                return false;

            var mold = GetMold(shp);
            if (mold.RectCheck(this.judge_rect))
                if (mold.RegionCheck(this.judge_rect))
                    return true;

            return false;
        }

        public virtual void Pick(Tshp shp)
        {
            if (Judge(shp))
                results.Add(shp);
        }

        protected virtual IVEShapeMold GetMold(Tshp shp)
        {
            // The cast throws InvalidCastException when the shape does not implement
            // IHaveVEShapeMold.
            var hmoldp = (IHaveVEShapeMold)shp;
            var moldp = hmoldp.Mold;
            if (moldp == null)
            {
                moldp = CreateMold(shp);
                hmoldp.Mold = moldp;
            }
            return hmoldp.Mold;
        }

        protected virtual IVEShapeMold CreateMold(Tshp shp)
        {
            return null;
        }
        
        protected virtual bool IsSelectable(Tshp shp)
        {
            return true;
        }
    }
}
