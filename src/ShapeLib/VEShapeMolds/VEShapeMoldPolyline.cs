/*
 * Extends the shape mold with one region per polyline part, so a hit can be traced to the index of
 * the part it touches. SetMold builds the whole-shape region from gp_all and then a scaled region
 * per path in gps, kept as Regions or as RegionData depending on IsRegionSave. PickPart returns
 * the index of the first part whose region meets the scaled query rectangle, or -1 when none does,
 * the index following the order of gps.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using WelmeRex.DrawUtil.DrawUtils;

namespace WelmeRex.ShapeLib.VEShapeMolds
{
    public class VEShapeMoldPolyline : VEShapeMold
    {
        protected List<Region> rgn_polyline_molds;
        protected List<RegionData> rd_polyline_molds;

        public VEShapeMoldPolyline()
            : base()
        {
        }

        public void SetMold(GraphicsPath gp_all, List<GraphicsPath> gps)
        {
            // The base SetMold calls the overridden DestroyMold, which clears both part lists, so
            // a repeated SetMold starts from empty lists instead of appending to old parts.
            SetMold(gp_all);

            if (IsRegionSave)
            {
                // The list is created only once and then reused, already emptied by DestroyMold
                // above.
                if (this.rd_polyline_molds == null)
                {
                    this.rd_polyline_molds = new List<RegionData>(gps.Count);
                }
            }
            else
            {
                if (this.rgn_polyline_molds == null)
                {
                    this.rgn_polyline_molds = new List<Region>(gps.Count);
                }
            }

            foreach (var gp in gps)
            {
                var rgn_inst = CreateRegion(gp);

                if (IsRegionSave)
                {
                    var rd = rgn_inst.GetRegionData();
                    rd_polyline_molds.Add(rd);
                    rgn_inst.Dispose();
                }
                else
                {
                    rgn_polyline_molds.Add(rgn_inst);
                }
            }
        }

        public override void DestroyMold()
        {
            base.DestroyMold();

            // Part regions are disposed one by one before clearing; RegionData needs no disposal,
            // so that list is only cleared.
            if (this.rgn_polyline_molds != null)
            {
                foreach (var r in this.rgn_polyline_molds)
                {
                    if (r != null)
                        r.Dispose();
                }
                this.rgn_polyline_molds.Clear();
            }
            if (this.rd_polyline_molds != null)
            {
                this.rd_polyline_molds.Clear();
            }
        }

        /// <summary>
        /// Mirrors the mode used by SetMold, so IsRegionSave has to be unchanged since then for the
        /// matching list to be filled.
        /// </summary>
        public int PickPart(Rectangle rectLP)
        {
            if (IsRegionSave)
            {
                return pickPartRD(rectLP);
            }
            else
            {
                return pickPartRgn(rectLP);
            }
        }

        protected int pickPartRgn(Rectangle rectLP)
        {
            // 線分に沿ったパーツかどうか判定
            return rgn_polyline_molds.FindIndex(rgn => rgn.IsVisible(ToMoldRect(rectLP)));
        }

        protected int pickPartRD(Rectangle rectLP)
        {
            // 線分に沿ったパーツかどうか判定

            return rd_polyline_molds.FindIndex(
               rd =>
               {
                   // Each part test rebuilds a region from its data and disposes it right after,
                   // trading speed for holding no live regions.
                   using (var rgn = new Region(rd))
                   {
                        return rgn.IsVisible(ToMoldRect(rectLP));
                   }
               });
        }
    }
}
