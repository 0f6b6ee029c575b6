/*
 * Paints a background grid of major and minor lines plus the page and draw-area outlines, in
 * logical units, for the geometry held by a shared DGridPageParams. Paint applies the scaling's
 * matrix and maps the client area to logical coordinates before drawing lines spaced by the
 * rulers' steps. The page parameters are not created here: SetPageParam must be called before the
 * first paint or query, since the Ref* properties read through them.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

using WelmeRex.GuiUtil.ScrollDecorators;
using WelmeRex.GuiLib.Rulers;
using WelmeRex.DrawUtil.DrawFW;
using WelmeRex.DrawUtil.LogicalScalings;

namespace WelmeRex.GuiLib.DrawingGrids
{
    /// <summary>
    /// <para>描画コントロール</para>
    /// </summary>
    public class DrawingGridControl : UserControl, ITrimPos
    {
        /// <summary>
        /// Settings from which each paint builds its pens.
        /// </summary>
        protected DGridGdiParams gdi_prms;
        protected DGridPageParams ref_page_param;
        protected TextBox text_box_dynamic;

        public DrawingGridControl()
        {
            gdi_prms = new DGridGdiParams();
            this.Paint += PaintGrid;
            this.Resize += ResizeFunc;
            this.DoubleBuffered = true;
        }

        /// <summary>
        /// <para>DrawingGridViewが管理しているページパラメータ総合体</para>
        /// </summary>
        public DGridPageParams RefPageParam
        {
            get { return ref_page_param; }
        }

        /// <summary>
        /// <para>DrawingGridViewが管理しているルーラ</para>
        /// <para>横ルーラ</para>
        /// </summary>
        public RulerScale RefRsH
        {
            get { return RefPageParam.RulerScaleH; }
        }

        /// <summary>
        /// <para>DrawingGridViewが管理しているルーラ</para>
        /// <para>縦ルーラ</para>
        /// </summary>
        public RulerScale RefRsV
        {
            get { return RefPageParam.RulerScaleV; }
        }

        /// <summary>
        /// <para>DrawingGridViewが管理している座標系</para>
        /// </summary>
        public LogicalUnitScalingBase RefLus
        {
            get { return RefPageParam.Lus; }
        }

        /// <summary>
        /// <para>インプレイスエディット用テキストボックス</para>
        /// </summary>
        public TextBox TextBoxDynamic
        {
            get { return text_box_dynamic; }
        }

        /// <summary>
        /// <para>参照用のページパラメータを設定、必ず最初に呼んでください</para>
        /// </summary>
        /// <param name="pp"></param>
        public void SetPageParam(DGridPageParams pp)
        {
            // Stores a shared reference, so later changes made through the view show up on the
            // next paint.
            ref_page_param = pp;
        }

        /// <summary>
        /// <para>描画領域ﾉｰﾏﾙ座標を得る</para>
        /// </summary>
        /// <returns></returns>
        public Rectangle VisibleAreaLU()
        {
            // Uses the client area less one pixel each way, clamped at zero and converted to
            // logical units: a 161x137 client is treated as 160x136 before conversion.
            Rectangle rc = this.ClientRectangle;

            // 左上から右＋1下＋1の範囲を使うので調整
            rc.Height--;
            if (rc.Height < 0) rc.Height = 0;
            rc.Width--;
            if (rc.Width < 0) rc.Width = 0;

            if (RefLus != null) rc = RefLus.DP2LP(rc);

            return rc;
        }

        protected virtual void DrawYStep(Graphics g, DGridGdiObjs gdis, Rectangle rect)
        {
            Pen pagepen = gdis.PagePen;
            Pen mjpen = gdis.DivMajorPen;
            Pen mip = gdis.DivMinorPen;

            int left = rect.Left, right = rect.Right, top = rect.Top, bottom = rect.Bottom;
            // Grid bounds start as the visible rectangle and are replaced by the page or draw area
            // in those two modes; the document modes and any other value grid the whole visible
            // area.
            switch (RefPageParam.GridOffset)
            {
                case DGridPageParams.CoordinateModes.PageRange:
                    left = RefPageParam.PageArea.Left;
                    right = RefPageParam.PageArea.Right;
                    top = RefPageParam.PageArea.Top;
                    bottom = RefPageParam.PageArea.Bottom;
                    break;
                case DGridPageParams.CoordinateModes.DrawRange:
                    left = RefPageParam.DrawArea.Left;
                    right = RefPageParam.DrawArea.Right;
                    top = RefPageParam.DrawArea.Top;
                    bottom = RefPageParam.DrawArea.Bottom;
                    break;
            }

            // Snaps the first line to a multiple of SubStep. C# keeps the sign of the dividend, so
            // top 250 with step 100 gives 300 and top -250 gives -200. A non-negative top already
            // on a multiple starts one step further on. SubStep must be non-zero.
            int d = top % RefRsV.SubStep;
            if (0 <= top) top += RefRsV.SubStep - d;
            else top -= d;
            for (int w = top; w < bottom; w += RefRsV.SubStep)
            {
                // Multiples of MainStep get the major pen, and other lines get the minor pen.
                if (w % RefRsV.MainStep == 0)
                {
                    Point p0 = new Point(left, w);
                    Point p1 = new Point(right, w);
                    g.DrawLine(mjpen, p0, p1);
                }
                else
                {
                    Point p0 = new Point(left, w);
                    Point p1 = new Point(right, w);
                    g.DrawLine(mip, p0, p1);
                }
            }
        }

        protected virtual void DrawXStep(Graphics g, DGridGdiObjs gdis, Rectangle rect)
        {
            Pen pap = gdis.PagePen;
            Pen mjp = gdis.DivMajorPen;
            Pen mip = gdis.DivMinorPen;

            int top = rect.Top, bottom = rect.Bottom, left = rect.Left, right = rect.Right;
            switch (RefPageParam.GridOffset)
            {
                case DGridPageParams.CoordinateModes.PageRange:
                    top = RefPageParam.PageArea.Top;
                    bottom = RefPageParam.PageArea.Bottom;
                    left = RefPageParam.PageArea.Left;
                    right = RefPageParam.PageArea.Right;
                    break;
                case DGridPageParams.CoordinateModes.DrawRange:
                    top = RefPageParam.DrawArea.Top;
                    bottom = RefPageParam.DrawArea.Bottom;
                    left = RefPageParam.DrawArea.Left;
                    right = RefPageParam.DrawArea.Right;
                    break;
            }
            // Same snapping as DrawYStep along x, using the horizontal ruler's steps.
            int d = left % RefRsH.SubStep;
            if (0 <= left) left += RefRsH.SubStep - d;
            else left -= d;
            for (int w = left; w < right; w += RefRsH.SubStep)
            {
                if (w % RefRsH.MainStep == 0)
                {
                    Point p0 = new Point(w, top);
                    Point p1 = new Point(w, bottom);
                    g.DrawLine(mjp, p0, p1);
                }
                else
                {
                    Point p0 = new Point(w, top);
                    Point p1 = new Point(w, bottom);
                    g.DrawLine(mip, p0, p1);
                }
            }

        }
        /// <summary>
        /// Called after both grid passes in PaintGrid, so the outlines sit above the grid lines.
        /// </summary>
        protected void DrawPageRect(Graphics g, DGridGdiObjs gdis, Rectangle rect)
        {
            Pen pagepen = gdis.PagePen;
            g.DrawRectangle(pagepen, RefPageParam.PageArea);
            g.DrawRectangle(pagepen, RefPageParam.DrawArea);

        }

        protected void PaintGrid(object sender, PaintEventArgs e)
        {
            Rectangle rect = this.ClientRectangle;

            // 左上から右＋1下＋1の範囲を使うので調整
            rect.Height--;
            rect.Width--;

            // The original transform is restored at the end, so the logical transform does not
            // remain on the Graphics after this handler.
            Matrix msave = e.Graphics.Transform;
            if (RefLus != null)
            {
                Matrix m = RefLus.MakePaintMatrix(e.Graphics);
                e.Graphics.Transform = m;

                // The clip area is converted to logical units to match the new transform, so the
                // grid bounds and the page rectangles share one coordinate system.
                rect = RefLus.DP2LP(rect);
            }

            // The pens are disposed at the end of each paint.
            using (DGridGdiObjs gdis = new DGridGdiObjs(gdi_prms))
            {
                // Grid lines need both rulers, but the outlines are drawn regardless.
                if (RefRsH != null && RefRsV != null)
                {
                    DrawXStep(e.Graphics, gdis, rect);
                    DrawYStep(e.Graphics, gdis, rect);
                }

                DrawPageRect(e.Graphics, gdis, rect);
            }
            e.Graphics.Transform = msave;
        }

        protected void ResizeFunc(object sender, EventArgs e)
        {
            // Repaints the whole control after a resize, since the visible logical area changes.
            this.Invalidate();
        }

        #region ITrimPos

        public Point TrimPosition(Point src)
        {
            // Each axis is snapped by its own ruler: x by the horizontal one and y by the vertical
            // one.
            return new Point(RefRsH.MouseMoveTrim(src.X), RefRsV.MouseMoveTrim(src.Y));
        }

        #endregion
    }
}
