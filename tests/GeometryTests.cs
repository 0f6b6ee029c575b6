/*
 * Pins down the integer geometry helpers with worked values: distance and direction between
 * points, where two lines cross, rectangles built from points or sizes and trimmed by margins,
 * point lists cleared of repeats, and the ruler's rounding of a mouse position. Each fact calls
 * the static helpers directly with literal points, so no form or model is set up. A, B and C are
 * shared by the line-normalising cases.
 */
using System;
using System.Drawing;
using System.Drawing.Printing;
using System.Linq;
using WelmeRex.DrawUtil.DrawUtils;
using WelmeRex.GuiLib.Rulers;
using Xunit;

namespace WelmeRex.Tests
{
    public class GeometryTests
    {
        /// <summary>
        /// A to B runs 3 right and B to C runs 4 down, so the three points are distinct and not on
        /// one line.
        /// </summary>
        private static readonly Point A = new Point(1, 1);
        private static readonly Point B = new Point(4, 1);
        private static readonly Point C = new Point(4, 5);

        // ---- PointUtil ----

        [Fact]
        public void Distance_IsEuclideanAndSymmetric()
        {
            // A 3-4-5 triangle gives exactly 5; the second pair differs by (-3,-4), so the sign of
            // the offsets does not change the result.
            Assert.Equal(5.0, PointUtil.Distance(new Point(0, 0), new Point(3, 4)), 10);
            Assert.Equal(5.0, PointUtil.Distance(new Point(2, 3), new Point(-1, -1)), 10);
            Assert.Equal(0.0, PointUtil.Distance(new Point(7, 7), new Point(7, 7)));
        }

        [Fact]
        public void ZeroLengthInputHasNoDirectionAndLeavesOutputsAlone()
        {
            var p = new Point(3, 3);
            var keep = new PointF(9f, 9f);
            // Start and end are the same point, so there is no direction: the call returns false
            // and keep holds the value it came in with.
            Assert.False(PointUtil.CrossDirection(p, p, ref keep));
            Assert.Equal(new PointF(9f, 9f), keep);

            var cross = new Point(-1, -1);
            // A line given by two equal points is refused whether it is the first pair or the
            // second.
            Assert.False(PointUtil.CalcIntersectionPoint(p, p, new Point(0, 0), new Point(5, 5), ref cross));
            Assert.False(PointUtil.CalcIntersectionPoint(new Point(0, 0), new Point(5, 5), p, p, ref cross));
            Assert.Equal(new Point(-1, -1), cross);
        }

        // The orthogonal vector is always the unit vector (dy, -dx) of the direction sp->ep:
        // the left-hand side of travel on screen (y down). Each case takes its own branch.
        [Theory]
        [InlineData(0, 0, 0, 5)]    // vertical, downward
        [InlineData(0, 5, 0, 0)]    // vertical, upward
        [InlineData(0, 0, 5, 0)]    // horizontal, rightward
        [InlineData(5, 0, 0, 0)]    // horizontal, leftward
        [InlineData(0, 0, 1, 3)]    // sloped, dy > 0
        [InlineData(0, 0, 3, -1)]   // sloped, dy < 0
        [InlineData(3, 1, 0, 0)]    // sloped, dy < 0, dx < 0
        public void CrossDirection_IsTheUnitNormalOnTheLeftOfTravel(int sx, int sy, int ex, int ey)
        {
            var v = new PointF();
            Assert.True(PointUtil.CrossDirection(new Point(sx, sy), new Point(ex, ey), ref v));

            // Expected normal, e.g. for (0,0) to (1,3): len is the square root of 10, so the
            // vector is (3, -1) / 3.162, about (0.949, -0.316).
            double dx = ex - sx, dy = ey - sy, len = Math.Sqrt(dx * dx + dy * dy);
            Assert.Equal(dy / len, v.X, 5);
            Assert.Equal(-dx / len, v.Y, 5);
        }

        [Fact]
        public void CalcIntersectionPoint_FindsTheCrossingOfTheTwoLines()
        {
            var p = new Point();
            Assert.True(PointUtil.CalcIntersectionPoint(
                new Point(0, 0), new Point(10, 10), new Point(0, 10), new Point(10, 0), ref p));
            // The two diagonals of the 10 by 10 square cross at its centre.
            Assert.Equal(new Point(5, 5), p);

            // lines, not segments: the crossing may lie beyond both ends
            Assert.True(PointUtil.CalcIntersectionPoint(
                new Point(0, 0), new Point(2, 0), new Point(5, -1), new Point(5, 1), ref p));
            // The first segment ends at x 2, but its line is carried on to x 5, where the vertical
            // line stands.
            Assert.Equal(new Point(5, 0), p);

            // an axis-parallel segment fixes that coordinate exactly (plain truncation gives 14)
            Assert.True(PointUtil.CalcIntersectionPoint(
                new Point(0, 0), new Point(22, 3), new Point(15, -100), new Point(15, 100), ref p));
            // The crossing's y is 15 * 3 / 22, about 2.05, which gives 2, while x comes straight
            // from the vertical line.
            Assert.Equal(new Point(15, 2), p);

            // parallel or on the same line: no single crossing point
            var keep = new Point(-1, -1);
            // Both lines have slope 1/2 and lie one unit apart in y, so they never meet.
            Assert.False(PointUtil.CalcIntersectionPoint(
                new Point(0, 0), new Point(4, 2), new Point(0, 1), new Point(4, 3), ref keep));
            // Both segments lie on y = x / 2, so the lines coincide, no single point exists and
            // keep is left as it was.
            Assert.False(PointUtil.CalcIntersectionPoint(
                new Point(0, 0), new Point(4, 2), new Point(8, 4), new Point(12, 6), ref keep));
            Assert.Equal(new Point(-1, -1), keep);
        }

        // ---- RectUtil ----

        [Fact]
        public void Point2Rect_NormalisesTwoPointsAndNeverGivesAZeroSpan()
        {
            // The corners (5,2) and (9,9) give 4 by 7, whichever order or diagonal the two points
            // come in.
            var expected = new Rectangle(5, 2, 4, 7);
            Assert.Equal(expected, RectUtil.Point2Rect(new Point(9, 9), new Point(5, 2)));
            Assert.Equal(expected, RectUtil.Point2Rect(new Point(5, 2), new Point(9, 9)));
            Assert.Equal(expected, RectUtil.Point2Rect(new Point(5, 9), new Point(9, 2)));
            // Equal x gives width 1, not 0, while the y span 8 - 3 = 5 is kept as the height;
            // equal points give 1 by 1.
            Assert.Equal(new Rectangle(5, 3, 1, 5), RectUtil.Point2Rect(new Point(5, 8), new Point(5, 3)));
            Assert.Equal(new Rectangle(5, 5, 1, 1), RectUtil.Point2Rect(new Point(5, 5), new Point(5, 5)));
        }

        [Fact]
        public void CenteredRects_PutTheOddPixelRightAndBelow()
        {
            var pt = new Point(10, 10);
            // A half size of 3 around (10,10) spans 7 to 13, so width and height are 6.
            Assert.Equal(new Rectangle(7, 7, 6, 6), RectUtil.Point2Rect(pt, 3));
            // Width 5 starts at 10 - 5 / 2 = 8, two pixels left of the point and three from it
            // rightward; height 3 starts at 9.
            Assert.Equal(new Rectangle(8, 9, 5, 3), RectUtil.Point2Rect(pt, 5, 3));
            Assert.Equal(new Rectangle(8, 9, 5, 3), RectUtil.Point2Rect(pt, new Size(5, 3)));
        }

        [Fact]
        public void RectF2Rect_Truncates()
        {
            // Each field is cut toward zero, so -1.7 becomes -1 rather than -2 and 3.9 becomes 3.
            Assert.Equal(new Rectangle(-1, 2, 3, 4), RectUtil.RectF2Rect(new RectangleF(-1.7f, 2.9f, 3.9f, 4.2f)));
        }

        [Fact]
        public void TrimMargin_MovesEachEdgeInwardAndGivesEmptyWhenTheyMeet()
        {
            var r = new Rectangle(0, 0, 100, 50);
            // Margins are left, right, top, bottom: 100 - 10 - 20 = 70 wide and 50 - 5 - 15 = 30
            // high, starting at (10,5).
            Assert.Equal(new Rectangle(10, 5, 70, 30), RectUtil.TrimMargin(r, new Margins(10, 20, 5, 15)));
            // Left and right add up to the width 10, so nothing is left and the result is
            // Rectangle.Empty; below, top and bottom add up to 55, past the height 50.
            Assert.Equal(Rectangle.Empty, RectUtil.TrimMargin(new Rectangle(0, 0, 10, 50), new Margins(6, 4, 0, 0)));
            Assert.Equal(Rectangle.Empty, RectUtil.TrimMargin(r, new Margins(0, 0, 30, 25)));
        }

        // ---- LineChecker ----

        [Fact]
        public void NormalizeLines_DropsOnlyConsecutiveRepeats()
        {
            // Each run of A or B shrinks to one point, but the last A stays because it does not
            // directly follow another A.
            Assert.Equal(new[] { A, B, A }, LineChecker.NormalizeLines(new[] { A, A, B, B, B, A }));
            Assert.Equal(new[] { A }, LineChecker.NormalizeLines(new[] { A, A }));
            var single = new[] { A };
            // A one-point array comes back as the same instance, not a copy.
            Assert.Same(single, LineChecker.NormalizeLines(single));
        }

        [Fact]
        public void NormalizePolygon_AlsoDropsAClosingPointEqualToTheFirst()
        {
            // The closing A equals the first point and is removed.
            Assert.Equal(new[] { A, B, C }, LineChecker.NormalizePolygon(new[] { A, B, C, A }));
            Assert.Equal(new[] { A, B, C }, LineChecker.NormalizePolygon(new[] { A, A, B, C, C, A, A }));
            // B repeats but not next to itself and not as a closing copy of the first point, so it
            // stays.
            Assert.Equal(new[] { A, B, C, B }, LineChecker.NormalizePolygon(new[] { A, B, C, B }));
            // Three A's shrink to a single point, not to an empty array.
            Assert.Equal(new[] { A }, LineChecker.NormalizePolygon(new[] { A, A, A }));
        }

        // ---- RulerScale ----

        [Fact]
        public void MouseMoveTrim_RoundsToTheNearestStepOnBothSidesOfZero()
        {
            // Nearest step on both sides of zero: 16 and 14 give 20 and 10, and -16 and -14 give
            // -20 and -10, so negative values are not rounded toward minus infinity.
            var rs = new RulerScale();   // step 10
            Assert.Equal(new[] { 20, 10, -20, -10 }, new[] { 16, 14, -16, -14 }.Select(rs.MouseMoveTrim));
        }
    }
}
