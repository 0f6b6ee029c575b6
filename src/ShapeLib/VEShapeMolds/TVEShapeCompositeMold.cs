/*
 * Extends a mold with a keyed dictionary of child molds that are destroyed along with it.
 */
using System.Collections.Generic;

using WelmeRex.ShapeLib.VEShapeCommons;

namespace WelmeRex.ShapeLib.VEShapeMolds
{
    public class TVEShapeCompositeMold<Tkey, Tmold> : VEShapeMold where Tmold : IVEShapeMold
    {
        /// <summary>
        /// Not assigned in this class, so it stays null unless set elsewhere, and DestroyMold then
        /// skips the children.
        /// </summary>
        protected Dictionary<Tkey, Tmold> mold_children;

        public TVEShapeCompositeMold() : base() { }

        public Dictionary<Tkey, Tmold> MoldChildren { get { return mold_children; } }

        /// <summary>
        /// Tears down the mold's own state first, then each child, then clears the dictionary so a
        /// repeated call finds no children.
        /// </summary>
        public override void DestroyMold()
        {
            base.DestroyMold();

            if (MoldChildren != null)
            {
                foreach (Tmold mold in MoldChildren.Values)
                {
                    mold.DestroyMold();
                }
                MoldChildren.Clear();
            }
        }
    }
}
