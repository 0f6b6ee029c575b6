/*
 * Converts points, sizes, rectangles and scalars between device pixels and logical units, using a
 * Matrix built by the abstract factory methods a subclass supplies. The no-argument, Control and
 * Graphics overloads all reduce to the DPI-based abstract methods. The conversions use the
 * no-argument paint matrix, so the DPI of the Graphics from GetGraphics decides every result.
 * Device-to-logical conversions invert that matrix, and the Vec variants use TransformVectors and
 * so drop any translation.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace WelmeRex.DrawUtil.DrawFW
{
    // ILogicalUnitインタフェースの基底実装クラス
    public abstract class LogicalUnitBase : ILogicalUnit
    {
        // Graphics オブジェクトの取得
        protected abstract Graphics GetGraphics();

        #region ILogicalUnit Members

        // 描画へッルパ、座標変換のための Matrix オブジェクトの生成
        public abstract Matrix MakePaintMatrix(float dpix, float dpiy);
        public abstract Matrix MakePaintMatrix(float dpix, float dpiy, Point pt, float sc);
        // 印刷ヘッルパ、座標変換のための Matrix オブジェクトの生成
        public abstract Matrix MakePrintMatrix(float dpix, float dpiy);

        // 以下は関連クラスを利用したオーバーロードメソッド

        // 描画へッルパ、座標変換のための Matrix オブジェクトの生成
        public Matrix MakePaintMatrix()
        {
            // Each call asks GetGraphics again and builds a new matrix; nothing is cached between
            // conversions.
            return MakePaintMatrix(GetGraphics());
        }
        public Matrix MakePaintMatrix(Control c)
        {
            // Graphics.FromHwnd opens a Graphics on the control's window handle only to read its
            // DpiX and DpiY.
            return MakePaintMatrix(Graphics.FromHwnd(c.Handle));
        }
        public Matrix MakePaintMatrix(Graphics g)
        {
            return MakePaintMatrix(g.DpiX, g.DpiY);
        }
        public Matrix MakePaintMatrix(Point pt, float sc)
        {
            return MakePaintMatrix(GetGraphics(), pt, sc);
        }
        public Matrix MakePaintMatrix(Control c, Point pt, float sc)
        {
            return MakePaintMatrix(Graphics.FromHwnd(c.Handle), pt, sc);
        }
        public Matrix MakePaintMatrix(Graphics g, Point pt, float sc)
        {
            return MakePaintMatrix(g.DpiX, g.DpiY, pt, sc);
        }
        // 印刷ヘッルパ、座標変換のための Matrix オブジェクトの生成
        public Matrix MakePrintMatrix()
        {
            return MakePrintMatrix(GetGraphics());
        }
        public Matrix MakePrintMatrix(Graphics g)
        {
            return MakePrintMatrix(g.DpiX, g.DpiY);
        }
        public Matrix MakePrintMatrix(Control c)
        {
            return MakePrintMatrix(Graphics.FromHwnd(c.Handle));
        }

        // 座標変換
        // 　［P：ピクセル単位／L：論理単位］［座標／ベクトル］［デバイス用／描画用］の四象限
        // デバイス座標に配置された対象を論理単位に変換
        public Point DP2LP(Point pt)
        {
            // Inverting the paint matrix turns it from logical-to-device, as LP2DP uses it, into
            // device-to-logical.
            Matrix mat = MakePaintMatrix();
            mat.Invert();
            Point[] pts = { pt };
            // TransformPoints on integer points rounds the result: with a pure scale of 2, device
            // point (10, 7) becomes logical (5, 3.5), which this overload rounds to an integer
            // while the PointF overload keeps 3.5.
            mat.TransformPoints(pts);
            return (pts[0]);
        }
        public PointF DP2LP(PointF pt)
        {
            Matrix mat = MakePaintMatrix();
            mat.Invert();
            PointF[] pts = { pt };
            mat.TransformPoints(pts);
            return (pts[0]);
        }
        public Size DP2LP(Size s)
        {
            // This goes through the point transform, so any translation in the matrix is added to
            // the width and height; DP2LPVec(Size) converts a size without it.
            Point pt = new Point(s.Width, s.Height); // Size オブジェクトと Point オブジェクトの構造が同一なためこういった手法を取る
            Point ret = DP2LP(pt);
            return (new Size(ret.X, ret.Y));
        }
        public int DP2LP(int n)
        {
            // Only X is returned, so the result follows the horizontal scale, and like
            // DP2LP(Point) it includes the matrix offset.
            Point pt = new Point(n, n); // Size オブジェクトと Point オブジェクトの構造が同一なためこういった手法を取る
            Point ret = DP2LP(pt);
            return (ret.X);
        }
        public float DP2LP(float n)
        {
            PointF pt = new PointF(n, n); // Size オブジェクトと Point オブジェクトの構造が同一なためこういった手法を取る
            PointF ret = DP2LP(pt);
            return (ret.X);
        }
        public Rectangle DP2LP(Rectangle r)
        {
            Matrix mat = MakePaintMatrix();
            mat.Invert();
            // Only the top-left and bottom-right corners are transformed; if the matrix mirrors an
            // axis, FromLTRB receives left greater than right and returns a negative width.
            Point[] pts = { r.Location, new Point(r.Right, r.Bottom) };
            mat.TransformPoints(pts);
            return (Rectangle.FromLTRB(pts[0].X, pts[0].Y, pts[1].X, pts[1].Y));
        }
        // 論理単位で配置されたオブジェクトをデバイス座標に変換
        public Point LP2DP(Point pt)
        {
            Matrix mat = MakePaintMatrix();
            Point[] pts = { pt };
            mat.TransformPoints(pts);
            return (pts[0]);
        }
        public Rectangle LP2DP(Rectangle r)
        {
            Matrix mat = MakePaintMatrix();
            Point[] pts = { r.Location, new Point(r.Right, r.Bottom) };
            mat.TransformPoints(pts);
            return (Rectangle.FromLTRB(pts[0].X, pts[0].Y, pts[1].X, pts[1].Y));
        }
        // デバイス座標に配置された対象を論理単位に変換（移動量を得たい時に使用）
        public Point DP2LPVec(Point pt)
        {
            Matrix mat = MakePaintMatrix();
            mat.Invert();
            Point[] pts = { pt };
            // TransformVectors ignores translation: with an offset of (100, 50) and scale 1,
            // device vector (10, 0) stays (10, 0), where DP2LP would give (-90, -50).
            mat.TransformVectors(pts);
            return (pts[0]);
        }
        public Size DP2LPVec(Size s)
        {
            Point pt = new Point(s.Width, s.Height); // Size オブジェクトと Point オブジェクトの構造が同一なためこういった手法を取る
            Point ret = DP2LPVec(pt);
            return (new Size(ret.X, ret.Y));
        }
        public PointF DP2LPVec(PointF pt)
        {
            Matrix mat = MakePaintMatrix();
            mat.Invert();
            PointF[] pts = { pt };
            mat.TransformVectors(pts);
            return (pts[0]);
        }
        public int DP2LPVec(int n)
        {
            Point pt = new Point(n, n); // Size オブジェクトと Point オブジェクトの構造が同一なためこういった手法を取る
            Point ret = DP2LPVec(pt);
            return (ret.X);
        }
        public float DP2LPVec(float n)
        {
            PointF pt = new PointF(n, n); // Size オブジェクトと Point オブジェクトの構造が同一なためこういった手法を取る
            PointF ret = DP2LPVec(pt);
            return (ret.X);
        }
        // 論理単位で配置されたオブジェクトをデバイス座標に変換（移動量を得たい時に使用）
        public Point LP2DPVec(Point pt)
        {
            // The forward matrix is used as is, so a logical movement maps to a device movement
            // without offset.
            Matrix mat = MakePaintMatrix();
            Point[] pts = { pt };
            mat.TransformVectors(pts);
            return (pts[0]);
        }

        #endregion
    }
}
