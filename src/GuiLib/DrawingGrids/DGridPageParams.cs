/*
 * Holds the geometry shared by a drawing grid view: a page rectangle, a draw rectangle inside it
 * with margins, an optional document rectangle that grows to cover added content, two ruler scales
 * and a logical-unit scaling bound to a control. Init creates the scaling and rulers and must run
 * before any setter, because each Set* method and the document-rectangle methods finish by calling
 * UpdateLusPageRect, which writes to that scaling. The three CoordinateModes fields choose which
 * rectangle bounds the grid lines, the ruler ranges and the scrolling. UpdateDocumentSize,
 * UpdateScrollSize and UpdateRuler then push the chosen extents into the rulers and scroll bars.
 */
using WelmeRex.DrawUtil.LogicalScalings;
using WelmeRex.GuiLib.Rulers;
using System;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;

namespace WelmeRex.GuiLib.DrawingGrids
{
    public class DGridPageParams
    {
        public enum CoordinateModes { PageRange, DrawRange, DocumentRange, DocumentAndPageRange, DocumentAndDrawRange, }

        /// <summary>
        /// Created only by Init, and every method that calls UpdateLusPageRect needs it, so a new
        /// instance must be initialized first.
        /// </summary>
        protected LogicalUnitScaling4Contorl dgp_lus;

        /// <summary>
        /// Replaced by Init, so a reference taken through RulerScaleH or RulerScaleV before Init
        /// keeps the old instance.
        /// </summary>
        protected RulerScale rs_horiz = new RulerScale();
        protected RulerScale rs_vert = new RulerScale();
        protected Rectangle page_rect_lp = new Rectangle();
        protected Rectangle draw_rect_lp = new Rectangle();
        protected Margins page_margin = new Margins();
        /// <summary>
        /// Null until AddDocRect first runs and again after ClearDocRect. While it is null, the
        /// document-based modes fall back to the page or draw rectangle, or to Rectangle.Empty.
        /// </summary>
        protected Rectangle? doc_rect_lp = null;
        /// <summary>
        /// Padding added on every side of the document rectangle before it is used: (0,0,500,300)
        /// with 100x100 becomes (-100,-100,700,500).
        /// </summary>
        protected Size doc_inflate_size = new Size(100, 100);
        protected CoordinateModes grid_offset = CoordinateModes.PageRange;
        protected CoordinateModes ruler_offset = CoordinateModes.PageRange;
        /// <summary>
        /// All three start at PageRange. Changing ScrollOffset does not by itself update the
        /// scaling, so call UpdateLusPageRect afterwards.
        /// </summary>
        protected CoordinateModes scroll_offset = CoordinateModes.PageRange;

        public DGridPageParams()
        {

        }

        public RulerScale RulerScaleH { get { return rs_horiz; } }
        public RulerScale RulerScaleV { get { return rs_vert; } }

        public Rectangle PageArea { get { return page_rect_lp; } }
        public Rectangle DrawArea { get { return draw_rect_lp; } }
        public Rectangle DocArea
        {
            get
            {
                // With no document rectangle, an empty rectangle is returned rather than the page.
                if (!doc_rect_lp.HasValue) return System.Drawing.Rectangle.Empty;
                Rectangle rc = doc_rect_lp.Value;
                rc.Inflate(DocAreaInflateSize);
                return rc;
            }
        }
        public Size DocAreaInflateSize { get { return doc_inflate_size; } set { doc_inflate_size = value; } }

        public Margins Margin { get { return page_margin; } }

        public LogicalUnitScalingBase Lus { get { return dgp_lus; } }

        public CoordinateModes GridOffset { get { return grid_offset; } set { grid_offset = value; } }
        public CoordinateModes RulerOffset { get { return ruler_offset; } set { ruler_offset = value; } }
        public CoordinateModes ScrollOffset { get { return scroll_offset; } set { scroll_offset = value; } }


        /// <summary>
        /// Rulers are recreated here, then SetPageAndMargin sets both rectangles and pushes the
        /// chosen one into the new scaling.
        /// </summary>
        public void Init(Control c, Rectangle rcPage, Margins m = null)
        {
            // page_rect_lp still holds its earlier value here; SetPageAndMargin below replaces the
            // scaling's PageRect with the new rectangle.
            dgp_lus = new LogicalUnitScaling4Contorl(LogicalUnitScalingBase.LogicalUnit.Himetric, page_rect_lp);
            dgp_lus.SetCtrl(c);


            rs_horiz = new RulerScale();
            rs_vert = new RulerScale();

            SetPageAndMargin(rcPage, m);

            //描画オフセットは標準でページコーナー原点

        }

        /// <summary>
        /// <para>パラメーターセット</para>
        /// <para>ページ原点と描画マージンを設定→描画オフセットはページ原点</para>
        /// </summary>
        /// <param name="rcPage">ページ位置が分かれば十分</param>
        /// <param name="m"></param>
        public void SetPageAndMargin(Rectangle rcPage, Margins m = null)
        {
            page_rect_lp = rcPage;
            if (m == null)
            {
                draw_rect_lp = rcPage;
                // Null margins make the draw area equal the page, and the stored margins are
                // zeroed.
                CopyMargin(null);
            }
            else
            {
                // Margins shrink the page inward: page (0,0,29700,21000) with 1000 on each side
                // gives a draw area from (1000,1000) to (28700,20000).
                draw_rect_lp = Rectangle.FromLTRB(rcPage.Left + m.Left, rcPage.Top + m.Top, rcPage.Right - m.Right, rcPage.Bottom - m.Bottom);
                CopyMargin(m);
            }
            UpdateLusPageRect();
        }

        /// <summary>
        /// <para>パラメーターセット</para>
        /// <para>描画オフセットを原点にし、ページ原点と描画マージンを設定</para>
        /// </summary>
        /// <param name="rcPage"></param>
        /// <param name="m"></param>
        public void SetPageAndMarginBaseDraw(Rectangle rcPage, Margins m = null)
        {
            if (m == null)
            {
                page_rect_lp = rcPage;
                draw_rect_lp = rcPage;
                CopyMargin(null);
            }
            else
            {
                page_rect_lp = rcPage;
                draw_rect_lp = Rectangle.FromLTRB(rcPage.Left + m.Left, rcPage.Top + m.Top, rcPage.Right - m.Right, rcPage.Bottom - m.Bottom);
                CopyMargin(m);

                // Shifts both rectangles so the draw area's corner becomes (0,0). With left 1000
                // and top 500, the page moves from (0,0) to (-1000,-500). Without margins the two
                // rectangles coincide and no shift is applied, so the page keeps its given origin.
                page_rect_lp.Offset(-draw_rect_lp.X, -draw_rect_lp.Y);
                draw_rect_lp.X = 0;
                draw_rect_lp.Y = 0;
            }
            UpdateLusPageRect();
        }

        /// <summary>
        /// <para>パラメーターセット</para>
        /// <para>描画領域と描画マージンを設定→ページ原点の動作が不定</para>
        /// </summary>
        /// <param name="rc"></param>
        /// <param name="m"></param>
        public void SetDrawAreaAndMargin(Rectangle rc, Margins m = null)
        {
            // The page is derived by growing the given rectangle outward by the margins, the
            // reverse of SetPageAndMargin.
            draw_rect_lp = rc;
            if (m == null)
            {
                page_rect_lp = rc;
                CopyMargin(null);
            }
            else
            {
                page_rect_lp = Rectangle.FromLTRB(rc.Left - m.Left, rc.Top - m.Top, rc.Right + m.Right, rc.Bottom + m.Bottom);
                CopyMargin(m);
            }
            UpdateLusPageRect();
        }

        /// <summary>
        /// <para>パラメーターセット</para>
        /// <para>描画領域とページ原点を設定→描画マージンが計算される</para>
        /// </summary>
        /// <param name="rcPage"></param>
        /// <param name="rcDraw"></param>
        public void SetPageAndDrawArea(Rectangle rcPage, Rectangle rcDraw)
        {
            page_rect_lp = rcPage;
            draw_rect_lp = rcDraw;

            //原点との距離はマージン扱いにする
            int ml = rcDraw.Left - rcPage.Left;
            int mt = rcDraw.Top - rcPage.Top;
            int mr = rcPage.Right - rcDraw.Right;
            int mb = rcPage.Bottom - rcDraw.Bottom;
            // Written into the existing Margins object rather than replacing it, so a reference
            // obtained from Margin sees the new values. A draw edge lying outside the page gives a
            // negative value.
            page_margin.Left = ml;
            page_margin.Top = mt;
            page_margin.Right = mr;
            page_margin.Bottom = mb;
            UpdateLusPageRect();
        }

        /// <summary>
        /// Copies field by field into page_margin, so the caller's Margins object is not kept and
        /// later changes to it have no effect here.
        /// </summary>
        protected void CopyMargin(Margins m)
        {
            if (m == null)
            {
                page_margin.Left = 0;
                page_margin.Top = 0;
                page_margin.Right = 0;
                page_margin.Bottom = 0;
            }
            else
            {
                page_margin.Left = m.Left;
                page_margin.Top = m.Top;
                page_margin.Right = m.Right;
                page_margin.Bottom = m.Bottom;
            }
        }

        public void UpdateLusPageRect()
        {
            // Sets the scaling's page rectangle from ScrollOffset. DrawRange and any unlisted
            // value use DrawArea, and DocumentRange with no document rectangle gives
            // Rectangle.Empty.
            switch (ScrollOffset)
            {
                case CoordinateModes.PageRange:
                    dgp_lus.PageRect = PageArea;
                    break;
                case CoordinateModes.DocumentRange:
                    dgp_lus.PageRect = DocArea;
                    break;
                case CoordinateModes.DocumentAndPageRange:
                    dgp_lus.PageRect = DocAndPageRect();
                    break;
                case CoordinateModes.DocumentAndDrawRange:
                    dgp_lus.PageRect = DocAndDrawRect();
                    break;
                case CoordinateModes.DrawRange:
                default:
                    dgp_lus.PageRect = DrawArea;
                    break;
            }
        }

        /// <summary>
        /// <para>ルーラの範囲を更新</para>
        /// </summary>
        public void UpdateDocumentSize()
        {
            Rectangle rc;
            // Only PageRange uses the page. Every other RulerOffset, including the document modes,
            // sets both rulers to the draw area's extent: a draw area from (1000,1000) to
            // (28700,20000) gives a horizontal range of 1000..28700.
            if (RulerOffset == CoordinateModes.PageRange)
            {
                rc = PageArea;
                rs_horiz.Minimum = rc.Left;
                rs_horiz.Maximum = rc.Left + rc.Width;
                rs_vert.Minimum = rc.Top;
                rs_vert.Maximum = rc.Top + rc.Height;
            }
            else
            {
                rc = DrawArea;
                rs_horiz.Minimum = DrawArea.Left;
                rs_horiz.Maximum = DrawArea.Left + DrawArea.Width;
                rs_vert.Minimum = DrawArea.Top;
                rs_vert.Maximum = DrawArea.Top + DrawArea.Height;
            }
        }

        public void UpdateScrollSize(Rectangle visibleRect, HScrollBar hscr, VScrollBar vscr)
        {
            Rectangle document = DrawArea;
            // Picks the scrollable extent by ScrollOffset, mirroring UpdateLusPageRect; any value
            // not listed keeps the DrawArea default.
            switch (ScrollOffset)
            {
                case CoordinateModes.PageRange:
                    document = PageArea;
                    break;
                case CoordinateModes.DrawRange:
                    document = DrawArea;
                    break;
                case CoordinateModes.DocumentRange:
                    document = DocArea;
                    break;
                case CoordinateModes.DocumentAndPageRange:
                    document = DocAndPageRect();
                    break;
                case CoordinateModes.DocumentAndDrawRange:
                    document = DocAndDrawRect();
                    break;
            }
            int hmax = document.Left, hmin = document.Right;
            // When the view is wider than the extent, half the excess is added on each side so the
            // content sits centered. Width 29700 at left 0 with a visible width of 40000 gives
            // 5150 on each side, for a range of -5150..34850.
            if (visibleRect.Width > document.Width)
            {
                int wx = visibleRect.Width - document.Width;
                wx /= 2;
                hmax -= wx;
                hmin += wx;
            }
            int vmax = document.Top, vmin = document.Bottom;
            if (visibleRect.Height > document.Height)
            {
                int wy = visibleRect.Height - document.Height;
                wy /= 2;
                vmax -= wy;
                vmin += wy;
            }

            hscr.Minimum = hmax;
            hscr.Maximum = hmin;
            // One page of scrolling is a visible width, and a small step is a tenth of it.
            hscr.LargeChange = visibleRect.Width;
            hscr.SmallChange = visibleRect.Width / 10;

            vscr.Minimum = vmax;
            vscr.Maximum = vmin;
            vscr.LargeChange = visibleRect.Height;
            vscr.SmallChange = visibleRect.Height / 10;

            // Clamps the current position so the visible span stays inside the range. If the range
            // is shorter than LargeChange, the limit falls back to Minimum: in the centered
            // example, 34850-40000 is below -5150, so Value is capped at -5150.
            int max = hscr.Maximum - hscr.LargeChange;
            if (max < hscr.Minimum) max = hscr.Minimum;
            if (hscr.Value > max) hscr.Value = max;

            max = vscr.Maximum - vscr.LargeChange;
            if (max < vscr.Minimum) max = vscr.Minimum;
            if (vscr.Value > max) vscr.Value = max;
        }

        /// <summary>
        /// Recomputes ruler tick steps from the current scaling, so it must run after the scale
        /// changes.
        /// </summary>
        public void UpdateRuler()
        {
            //LogicalUnitScaling! 座標変換
            rs_horiz.RecalcStep(Lus);
            rs_vert.RecalcStep(Lus);

        }

        public void ClearDocRect()
        {
            doc_rect_lp = null;
            // Rescales immediately, so the document-based scroll modes fall back to their
            // empty-document rectangle.
            UpdateLusPageRect();
        }

        /// <summary>
        /// <para>rcLPが包含されるようドキュメント矩形が増加</para>
        /// </summary>
        /// <param name="rcLP"></param>
        /// <returns>増加したかどうか</returns>
        public bool AddDocRect(Rectangle rcLP)
        {
            // The first rectangle becomes the document as it is; later ones widen it to the union.
            if (!doc_rect_lp.HasValue)
            {
                doc_rect_lp = new Rectangle(rcLP.Location, rcLP.Size);
                UpdateLusPageRect();
                return true;
            }
            Rectangle rcUnion = Rectangle.Union(doc_rect_lp.Value, rcLP);
            // Returns false and skips rescaling when rcLP already lies inside: adding
            // (10,10,50,50) to (0,0,100,100) leaves it unchanged.
            if (rcUnion.Equals(doc_rect_lp.Value))
            {
                return false;
            }
            doc_rect_lp = rcUnion;
            UpdateLusPageRect();
            return true;
        }

        public Rectangle DocAndPageRect()
        {
            if (!doc_rect_lp.HasValue) return PageArea;
            // Applies the same padding as DocArea, then takes the union with the page, so the
            // result always covers the whole page even when the content is small or lies
            // elsewhere.
            Rectangle rc = Rectangle.Inflate(doc_rect_lp.Value, doc_inflate_size.Width, doc_inflate_size.Height);
            rc = Rectangle.Union(PageArea, rc);
            return rc;
        }
        public Rectangle DocAndDrawRect()
        {
            // Draw-area counterpart of DocAndPageRect: without a document rectangle, the draw area
            // alone is returned.
            if (!doc_rect_lp.HasValue) return DrawArea;
            Rectangle rc = Rectangle.Inflate(doc_rect_lp.Value, doc_inflate_size.Width, doc_inflate_size.Height);
            rc = Rectangle.Union(DrawArea, rc);
            return rc;
        }
    }
}
