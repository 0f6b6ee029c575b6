/*
 * Lets one shape carry several molds, keyed by MoldID, instead of the single cached one, so
 * pickers set to different MoldIDs keep separately built molds on the same shape.
 */
using System.Windows.Forms;

namespace WelmeRex.ShapeLib.VEShapeMolds
{
    public class VEShapePickerMolds<T,Tkey> : VEShapePicker<T>
    {
        public VEShapePickerMolds()
            : base()
        {
        }

        public Tkey MoldID { get; set; }
        
        protected override IVEShapeMold GetMold(T shp)
        {
            var hmoldp = (IHaveVEShapeMolds<Tkey>)shp;

            // A missing key and a stored null are handled alike: a new mold from CreateMold is
            // stored under MoldID and returned.
            if (false == hmoldp.Molds.ContainsKey(this.MoldID))
            {
                var new_mold = CreateMold(shp);
                hmoldp.Molds.Add(this.MoldID, new_mold);
                return hmoldp.Molds[this.MoldID];
            }
            else
            {
                var moldp = hmoldp.Molds[this.MoldID];
                if (moldp == null)
                {
                    moldp = CreateMold(shp);
                    hmoldp.Molds[this.MoldID] = moldp;
                }
                return moldp;
            }
        }
    }
}
