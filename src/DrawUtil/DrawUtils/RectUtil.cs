/*
 * Builds and reshapes System.Drawing rectangles from two corner points, from a centre and a size,
 * between Rectangle and RectangleF, and by trimming print margins. The CreateSet helpers hold one
 * corner fixed, take a new opposite corner and rebuild through the two-point Point2Rect. Dragging
 * a corner past its opposite therefore gives a normalized rectangle, never a negative size. Right
 * and Bottom are X+Width and Y+Height, one past the last covered pixel.
 */
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Drawing2D;

namespace WelmeRex.DrawUtil.DrawUtils
{
    public class RectUtil
    {
        /// <summary>
        /// ２点を左上、右下指定の矩形にして返す
        /// </summary>
        /// <param name="ep"></param>
        /// <param name="sp"></param>
        /// <returns></returns>
        public static Rectangle Point2Rect(Point sp, Point ep)
        {
            int x, width;
            // Coordinates are ordered so the size is never negative, e.g. sp (10,5) and ep (4,8)
            // give X 4, width 6, Y 5, height 3. Equal coordinates are widened to 1, and the
            // swapped branch is always at least 1, so the result is never zero-sized: sp (3,3) and
            // ep (3,7) give (3,3,1,4).
            if (sp.X <= ep.X)
            {
                x = sp.X;
                width = ep.X - sp.X; if (width == 0) width = 1;
            }
            else
            {
                x = ep.X;
                width = sp.X - ep.X;
            }

            int y, height;
            if (sp.Y <= ep.Y)
            {
                y = sp.Y;
                height = ep.Y - sp.Y; if (height == 0) height = 1;
            }
            else
            {
                y = ep.Y;
                height = sp.Y - ep.Y;
            }

            return new Rectangle(x, y, width, height);
        }

        /// <summary>
        /// ２点を左上、右下指定の矩形にして返す
        /// </summary>
        /// <param name="ep"></param>
        /// <param name="sp"></param>
        /// <returns></returns>
        public static Rectangle Point2RectAcceptEmpty(Point sp, Point ep)
        {
            int x, width;
            // Orders the coordinates like the two-point Point2Rect but keeps a zero width or
            // height, so two identical points give (x, y, 0, 0).
            if (sp.X <= ep.X)
            {
                x = sp.X;
                width = ep.X - sp.X;
            }
            else
            {
                x = ep.X;
                width = sp.X - ep.X;
            }

            int y, height;
            if (sp.Y <= ep.Y)
            {
                y = sp.Y;
                height = ep.Y - sp.Y;
            }
            else
            {
                y = ep.Y;
                height = sp.Y - ep.Y;
            }

            return new Rectangle(x, y, width, height);
        }

        /// <summary>
        /// ptを中心に一辺size*2の正方形矩形を作成し返す
        /// </summary>
        /// <param name="pt"></param>
        /// <param name="size"></param>
        /// <returns></returns>
        public static Rectangle Point2Rect(Point pt, int size)
        {
            // Inflating a zero-size rectangle at pt grows it by size on every side, so pt (10,10)
            // with size 3 gives (7,7,6,6).
            Rectangle tmp = new Rectangle(pt.X, pt.Y, 0, 0);
            tmp.Inflate(size, size);
            return tmp;
        }

        /// <summary>
        /// 中心点pt, サイズw,hの矩形を作成し返す
        /// </summary>
        /// <param name="pt"></param>
        /// <param name="w"></param>
        /// <param name="h"></param>
        /// <returns></returns>
        public static Rectangle Point2Rect(Point pt, int w, int h)
        {
            // Integer halving truncates: w 5 at pt.X 10 gives X 8 and covers 8 to 12 evenly, while
            // w 4 gives X 8 and covers 8 to 11, one more pixel left of the centre than right.
            return new Rectangle(pt.X - (w / 2), pt.Y - (h / 2), w, h);
        }

        public static Rectangle Point2Rect(Point pt, Size size)
        {
            return new Rectangle(pt.X - (size.Width / 2), pt.Y - (size.Height / 2), size.Width, size.Height);
        }

        public static Rectangle RectF2Rect(RectangleF rf)
        {
            // Each value is truncated toward zero on its own, so (1.7, -0.5, 2.6, 3.9) becomes (1,
            // 0, 2, 3).
            return new Rectangle((int)rf.Left, (int)rf.Top, (int)rf.Width, (int)rf.Height);
        }

        public static RectangleF Rect2RectF(Rectangle r)
        {
            return new RectangleF(r.Left, r.Top, r.Width, r.Height);
        }

        public static Point GetRectBR(Rectangle rect)
        {
            return new Point(rect.Right, rect.Bottom);
        }

        public static Point GetRectBL(Rectangle rect)
        {
            return new Point(rect.Left, rect.Bottom);
        }

        public static Point GetRectTR(Rectangle rect)
        {
            return new Point(rect.Right, rect.Top);
        }

        public static Point[] Rect2Points(Rectangle rect)
        {
            //座標順：left-top, right-top, right-bottom, left-bottom
            return new Point[]{
                rect.Location, //left-top
                GetRectTR(rect), //right-top
                GetRectBR(rect),
                GetRectBL(rect)
            };
        }

        public static Rectangle CreateSetRectTL(Rectangle rect, Point ptTL)
        {
            // Only the bottom-right corner is kept, and a ptTL beyond it flips the rectangle: rect
            // (0,0,10,10) with ptTL (15,4) gives (10,4,5,6).
            Point ptBR = new Point(rect.Right, rect.Bottom);
            return Point2Rect(ptTL, ptBR);
        }

        public static Rectangle CreateSetRectBR(Rectangle rect, Point ptBR)
        {
            return Point2Rect(rect.Location, ptBR);
        }

        public static Rectangle CreateSetRectBL(Rectangle rect, Point ptBL)
        {
            Point ptTR = new Point(rect.Right, rect.Top);
            return Point2Rect(ptBL, ptTR);
        }

        public static Rectangle CreateSetRectTR(Rectangle rect, Point ptTR)
        {
            Point ptBL = new Point(rect.Left, rect.Bottom);
            return Point2Rect(ptTR, ptBL);
        }

        public static Point CreateCenterPoint(Rectangle rect)
        {
            // The halves truncate, so width 5 at X 0 gives a centre X of 2.
            return new Point(
                rect.X + (rect.Width / 2),
                rect.Y + (rect.Height / 2)
            );
        }

        /// <summary>
        /// 四辺から一定距離を除外した矩形を返す
        /// </summary>
        /// <param name="rect"></param>
        /// <param name="m"></param>
        /// <returns></returns>
        public static Rectangle TrimMargin(Rectangle rect, System.Drawing.Printing.Margins m)
        {
            int l = rect.Left + m.Left;
            int r = rect.Right - m.Right;
            int t = rect.Top + m.Top;
            int b = rect.Bottom - m.Bottom;

            // Margins that meet or cross give Rectangle.Empty: rect (0,0,100,50) with left and
            // right 50 leaves width 0, while left 10, right 10, top 5 and bottom 5 give
            // (10,5,80,40).
            if (r - l <= 0) return Rectangle.Empty;
            if (b - t <= 0) return Rectangle.Empty;

            return Rectangle.FromLTRB(l, t, r, b);
        }
    }
}
