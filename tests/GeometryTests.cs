using System;
using System.Drawing;
using System.Drawing.Printing;
using WelmeRex.DrawUtil.DrawUtils;
using Xunit;

namespace WelmeRex.Tests
{
    public class GeometryTests
    {
        private static readonly Point A = new Point(1, 1);
        private static readonly Point B = new Point(4, 1);
        private static readonly Point C = new Point(4, 5);

        // ---- PointUtil ----

        [Fact]
        public void Distance_IsEuclideanAndSymmetric()
        {
            Assert.Equal(5.0, PointUtil.Distance(new Point(0, 0), new Point(3, 4)), 10);
            Assert.Equal(5.0, PointUtil.Distance(new Point(2, 3), new Point(-1, -1)), 10);
            Assert.Equal(0.0, PointUtil.Distance(new Point(7, 7), new Point(7, 7)));
        }

        [Fact]
        public void MiddlePos_RoundsTowardTheStartPoint()
        {
            Assert.Equal(new Point(4, 6), PointUtil.MiddlePos(new Point(2, 4), new Point(6, 8)));
            Assert.Equal(new Point(2, 2), PointUtil.MiddlePos(new Point(0, 0), new Point(5, 5)));
            Assert.Equal(new Point(3, 3), PointUtil.MiddlePos(new Point(5, 5), new Point(0, 0)));
        }

        [Fact]
        public void UnitVec_PointsFromStartToEndWithLengthOne()
        {
            Assert.True(PointUtil.UnitVec(new Point(1, 1), new Point(4, 5), out double nx, out double ny));
            Assert.Equal(0.6, nx, 10);
            Assert.Equal(0.8, ny, 10);

            PointF u = PointUtil.UnitVec(new Point(4, 5), new Point(1, 1));
            Assert.Equal(-0.6f, u.X, 5);
            Assert.Equal(-0.8f, u.Y, 5);
        }

        [Fact]
        public void ZeroLengthInputHasNoDirectionAndLeavesOutputsAlone()
        {
            var p = new Point(3, 3);
            Assert.False(PointUtil.UnitVec(p, p, out double nx, out double ny));
            Assert.Equal(0.0, nx);
            Assert.Equal(0.0, ny);
            Assert.Throws<DrawUtilException>(() => PointUtil.UnitVec(p, p));

            var keep = new PointF(9f, 9f);
            Assert.False(PointUtil.UnitVec(p, p, ref keep));
            Assert.False(PointUtil.CrossDirection(p, p, ref keep));
            Assert.Equal(new PointF(9f, 9f), keep);

            var cross = new Point(-1, -1);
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
            Assert.Equal(new Point(5, 5), p);

            // lines, not segments: the crossing may lie beyond both ends
            Assert.True(PointUtil.CalcIntersectionPoint(
                new Point(0, 0), new Point(2, 0), new Point(5, -1), new Point(5, 1), ref p));
            Assert.Equal(new Point(5, 0), p);

            // an axis-parallel segment fixes that coordinate exactly (plain truncation gives 14)
            Assert.True(PointUtil.CalcIntersectionPoint(
                new Point(0, 0), new Point(22, 3), new Point(15, -100), new Point(15, 100), ref p));
            Assert.Equal(new Point(15, 2), p);

            // parallel or on the same line: no single crossing point
            var keep = new Point(-1, -1);
            Assert.False(PointUtil.CalcIntersectionPoint(
                new Point(0, 0), new Point(4, 2), new Point(0, 1), new Point(4, 3), ref keep));
            Assert.False(PointUtil.CalcIntersectionPoint(
                new Point(0, 0), new Point(4, 2), new Point(8, 4), new Point(12, 6), ref keep));
            Assert.Equal(new Point(-1, -1), keep);
        }

        // ---- RectUtil ----

        [Fact]
        public void Point2Rect_NormalisesTwoPointsAndNeverGivesAZeroSpan()
        {
            var expected = new Rectangle(5, 2, 4, 7);
            Assert.Equal(expected, RectUtil.Point2Rect(new Point(9, 9), new Point(5, 2)));
            Assert.Equal(expected, RectUtil.Point2Rect(new Point(5, 2), new Point(9, 9)));
            Assert.Equal(expected, RectUtil.Point2Rect(new Point(5, 9), new Point(9, 2)));
            Assert.Equal(new Rectangle(5, 3, 1, 5), RectUtil.Point2Rect(new Point(5, 8), new Point(5, 3)));
            Assert.Equal(new Rectangle(5, 5, 1, 1), RectUtil.Point2Rect(new Point(5, 5), new Point(5, 5)));
        }

        [Fact]
        public void Point2RectAcceptEmpty_NormalisesTwoPointsAndKeepsAZeroSpan()
        {
            Assert.Equal(new Rectangle(5, 2, 4, 7), RectUtil.Point2RectAcceptEmpty(new Point(9, 9), new Point(5, 2)));
            Assert.Equal(new Rectangle(5, 2, 4, 7), RectUtil.Point2RectAcceptEmpty(new Point(5, 9), new Point(9, 2)));
            Assert.Equal(new Rectangle(5, 5, 0, 0), RectUtil.Point2RectAcceptEmpty(new Point(5, 5), new Point(5, 5)));
        }

        [Fact]
        public void CenteredRects_PutTheOddPixelRightAndBelow()
        {
            var pt = new Point(10, 10);
            Assert.Equal(new Rectangle(7, 7, 6, 6), RectUtil.Point2Rect(pt, 3));
            Assert.Equal(new Rectangle(8, 9, 5, 3), RectUtil.Point2Rect(pt, 5, 3));
            Assert.Equal(new Rectangle(8, 9, 5, 3), RectUtil.Point2Rect(pt, new Size(5, 3)));
            Assert.Equal(new Point(12, 23), RectUtil.CreateCenterPoint(new Rectangle(10, 20, 5, 7)));
        }

        [Fact]
        public void Rect2Points_GoesClockwiseFromTopLeftAndRectF2RectTruncates()
        {
            Assert.Equal(
                new[] { new Point(1, 2), new Point(4, 2), new Point(4, 6), new Point(1, 6) },
                RectUtil.Rect2Points(new Rectangle(1, 2, 3, 4)));
            Assert.Equal(new Rectangle(-1, 2, 3, 4), RectUtil.RectF2Rect(new RectangleF(-1.7f, 2.9f, 3.9f, 4.2f)));
        }

        [Fact]
        public void CreateSetRect_MovesOneCornerKeepsTheOppositeAndFlipsPastIt()
        {
            var r = new Rectangle(10, 10, 20, 20); // corners 10..30
            Assert.Equal(new Rectangle(5, 5, 25, 25), RectUtil.CreateSetRectTL(r, new Point(5, 5)));
            Assert.Equal(new Rectangle(30, 30, 10, 10), RectUtil.CreateSetRectTL(r, new Point(40, 40)));
            Assert.Equal(new Rectangle(10, 10, 40, 30), RectUtil.CreateSetRectBR(r, new Point(50, 40)));
            Assert.Equal(new Rectangle(0, 10, 30, 40), RectUtil.CreateSetRectBL(r, new Point(0, 50)));
            Assert.Equal(new Rectangle(10, 0, 30, 30), RectUtil.CreateSetRectTR(r, new Point(40, 0)));
            Assert.Equal(new Rectangle(10, 10, 1, 20), RectUtil.CreateSetRectTR(r, new Point(10, 10)));
        }

        [Fact]
        public void TrimMargin_MovesEachEdgeInwardAndGivesEmptyWhenTheyMeet()
        {
            var r = new Rectangle(0, 0, 100, 50);
            Assert.Equal(new Rectangle(10, 5, 70, 30), RectUtil.TrimMargin(r, new Margins(10, 20, 5, 15)));
            Assert.Equal(Rectangle.Empty, RectUtil.TrimMargin(new Rectangle(0, 0, 10, 50), new Margins(6, 4, 0, 0)));
            Assert.Equal(Rectangle.Empty, RectUtil.TrimMargin(r, new Margins(0, 0, 30, 25)));
        }

        // ---- LineChecker ----

        [Fact]
        public void CheckLines_NeedsTwoPointsAndOneThatDiffers()
        {
            Assert.Equal(LineChecker.CheckLinesErr.few_vertex, LineChecker.CheckLines(new Point[0]));
            Assert.Equal(LineChecker.CheckLinesErr.few_vertex, LineChecker.CheckLines(new[] { A }));
            Assert.Equal(LineChecker.CheckLinesErr.all_same, LineChecker.CheckLines(new[] { A, A, A }));
            Assert.Equal(LineChecker.CheckLinesErr.no_error, LineChecker.CheckLines(new[] { A, A, B }));
        }

        [Fact]
        public void CheckAndModifyLines_StretchesDegenerateLinesOnePixelDown()
        {
            var ok = new[] { A, B };
            Assert.Same(ok, LineChecker.CheckAndModifyLines(ok));
            Assert.Null(LineChecker.CheckAndModifyLines(new Point[0]));
            Assert.Equal(new[] { new Point(3, 4), new Point(3, 5) },
                LineChecker.CheckAndModifyLines(new[] { new Point(3, 4) }));

            var same = new[] { A, A, A };
            Assert.Equal(new[] { A, A, new Point(1, 2) }, LineChecker.CheckAndModifyLines(same));
            Assert.Equal(new[] { A, A, A }, same);
        }

        [Fact]
        public void NormalizeLines_DropsOnlyConsecutiveRepeats()
        {
            Assert.Equal(new[] { A, B, A }, LineChecker.NormalizeLines(new[] { A, A, B, B, B, A }));
            Assert.Equal(new[] { A }, LineChecker.NormalizeLines(new[] { A, A }));
            var single = new[] { A };
            Assert.Same(single, LineChecker.NormalizeLines(single));
        }

        [Fact]
        public void NormalizePolygon_AlsoDropsAClosingPointEqualToTheFirst()
        {
            Assert.Equal(new[] { A, B, C }, LineChecker.NormalizePolygon(new[] { A, B, C, A }));
            Assert.Equal(new[] { A, B, C }, LineChecker.NormalizePolygon(new[] { A, A, B, C, C, A, A }));
            Assert.Equal(new[] { A, B, C, B }, LineChecker.NormalizePolygon(new[] { A, B, C, B }));
            Assert.Equal(new[] { A }, LineChecker.NormalizePolygon(new[] { A, A, A }));
        }
    }
}
