/*
 * Implements ILogicalUnit with no mapping: every conversion, positional or vector, returns its
 * argument unchanged, and both matrix factories return null.
 */
using System.Drawing;
using System.Drawing.Drawing2D;

namespace WelmeRex.DrawUtil.DrawFW
{
    public class LogicalUnitNull : ILogicalUnit
    {
        #region ILogicalUnit Members

        public Matrix MakePaintMatrix(Graphics g)
        {
            // Null is returned rather than an identity Matrix, so a caller that transforms with
            // the result has to check for null first.
            return (null);
        }

        public Matrix MakePrintMatrix(Graphics g)
        {
            return (null);
        }

        public Point DP2LP(Point pt)
        {
            return (pt);
        }

        public PointF DP2LP(PointF pt)
        {
            return (pt);
        }

        public Size DP2LP(Size s)
        {
            return (s);
        }

        public int DP2LP(int n)
        {
            return (n);
        }
        public float DP2LP(float n)
        {
            return (n);
        }

        public Rectangle DP2LP(Rectangle r)
        {
            return (r);
        }

        public Point LP2DP(Point pt)
        {
            return (pt);
        }

        public Rectangle LP2DP(Rectangle r)
        {
            return (r);
        }

        /// <summary>
        /// The vector forms also return their input, so a movement converts to itself just as a
        /// position does.
        /// </summary>
        public Point DP2LPVec(Point pt)
        {
            return (pt);
        }
        public Size DP2LPVec(Size s)
        {
            return (s);
        }
        public PointF DP2LPVec(PointF pt)
        {
            return (pt);
        }
        public int DP2LPVec(int n)
        {
            return (n);
        }
        public float DP2LPVec(float n)
        {
            return (n);
        }
        public Point LP2DPVec(Point pt)
        {
            return (pt);
        }

        #endregion
    }
}
