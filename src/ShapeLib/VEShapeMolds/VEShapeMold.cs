/*
 * Stores a shape's hit area as a GDI+ region plus a bounding rectangle and answers whether a
 * rectangle touches it. SetMold builds the region from a path, scaled down by MoldScale, and keeps
 * either the Region or, when the static IsRegionSave is set, only its RegionData, rebuilding a
 * temporary Region for each test. RectCheck compares against the unscaled bounds, while
 * RegionCheck and UnionRegion work in the scaled space, so the query rectangle is first scaled
 * with ToMoldRect.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using WelmeRex.DrawUtil.DrawUtils;

namespace WelmeRex.ShapeLib.VEShapeMolds
{
    public class VEShapeMold : IVEShapeMold
    {
        /// <summary>
        /// Static and read on every store and every test, so it has to keep the same value between
        /// SetMold and later checks of a mold; a mold built in one mode has only the field for that
        /// mode filled.
        /// </summary>
        public static bool IsRegionSave;

        /// <summary>
        /// Regions are kept at 1/MoldScale of the logical units: 32 under Mono, whose libgdiplus
        /// tests a region through a bitmap of its bounds and aborts when that bitmap passes 256 KB
        /// (a shape of a few centimetres in 0.01 mm units already does); 1 elsewhere, where GDI+
        /// tests regions at their full size.
        /// </summary>
        protected static readonly int MoldScale = Type.GetType("Mono.Runtime") != null ? 32 : 1;

        protected static Region CreateRegion(GraphicsPath gp)
        {
            var rgn = new Region(gp);
            using (var mat = new Matrix())
            {
                mat.Scale(1.0f / MoldScale, 1.0f / MoldScale);
                rgn.Transform(mat);
            }
            return rgn;
        }

        /// <summary>
        /// Floors left and top and ceils right and bottom so the scaled rectangle still covers the
        /// whole original; with MoldScale 32, left 40 and right 70 become 1 and 3.
        /// </summary>
        protected static Rectangle ToMoldRect(Rectangle rect)
        {
            return Rectangle.FromLTRB(
                (int)Math.Floor((double)rect.Left / MoldScale), (int)Math.Floor((double)rect.Top / MoldScale),
                (int)Math.Ceiling((double)rect.Right / MoldScale), (int)Math.Ceiling((double)rect.Bottom / MoldScale));
        }

        protected Region rgn_mold;
        protected RegionData rd_mold;
        protected Rectangle rect_mold = Rectangle.Empty;

        /// <summary>
        /// 形状を包含する矩形
        /// </summary>
        public Rectangle RectArea { get { return rect_mold; } }

        public void SetMold(GraphicsPath gp)
        {
            DestroyMold();
            var arg_rgn = CreateRegion(gp);
            // The bounds come from the path itself, so they stay in logical units, unlike the
            // scaled region.
            this.rect_mold = RectUtil.RectF2Rect(gp.GetBounds());
            if (IsRegionSave)
            {
                this.rd_mold = arg_rgn.GetRegionData();
                arg_rgn.Dispose();
            }
            else
            {
                this.rgn_mold = arg_rgn;
            }
        }

        public virtual void DestroyMold()
        {
            rect_mold = Rectangle.Empty;
            // Nulls what it disposes, so calling it more than once is harmless; SetMold relies on
            // this before every rebuild.
            if (rgn_mold != null)
            {
                rgn_mold.Dispose();
                rgn_mold = null;
            }
            rd_mold = null;
        }

        public bool RectCheck(Rectangle rect)
        {
            if (this.rect_mold.IntersectsWith(rect))
                return true;
            return false;
        }

        public bool RegionCheck(Rectangle rect)
        {
            if (IsRegionSave)
            {
                using (var rgn = new Region(rd_mold))
                {
                    return rgn.IsVisible(ToMoldRect(rect));
                }
            }
            else
            {
                return this.rgn_mold.IsVisible(ToMoldRect(rect));
            }
        }

        /// <summary>
        /// Adds this mold's scaled region into arg_rgn, which the caller owns; in region-save mode
        /// a temporary region is rebuilt and disposed after the union.
        /// </summary>
        public void UnionRegion(Region arg_rgn)
        {
            if (IsRegionSave)
            {
                using (var rgn = new Region(rd_mold))
                {
                    arg_rgn.Union(rgn);
                }
            }
            else
            {
                arg_rgn.Union(this.rgn_mold);
            }
        }

        #region IDisposable メンバ

        public virtual void Dispose()
        {
            DestroyMold();
        }

        #endregion
    }
}
