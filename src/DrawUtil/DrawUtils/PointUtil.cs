using System;
using System.Drawing;

namespace WelmeRex.DrawUtil.DrawUtils
{
	/// <summary>
	/// 座標計算関係のフィギュアをまとめているクラス
	/// </summary>
	public class PointUtil
	{
		/// <summary>
		/// ポイントをポイント配列に変換する
		/// </summary>
		/// <param name="pt"></param>
		/// <returns></returns>
		public static Point[] Pt2Pts(Point pt)
		{
				// This wraps the point in an array, so it can be passed to array-based calls such
				// as Graphics.TransformPoints.
				Point[] pts = new Point[1];
				pts[0].X = pt.X;
				pts[0].Y = pt.Y;

				return pts;
		}

		/// <summary>
		/// サイズをポイント配列に変換する
		/// </summary>
		/// <param name="s"></param>
		/// <returns></returns>
		public static Point[] Size2Pts(Size s)
		{
			Point[] pts = new Point[1];
			pts[0].X = s.Width;
			pts[0].Y = s.Height;

			return pts;
		}

		/// <summary>
		/// 引き算をします
		/// </summary>
		/// <param name="pt1"></param>
		/// <param name="pt2"></param>
		/// <returns></returns>
		public static Point Minus(Point pt1, Point pt2)
		{
			return new Point (pt1.X - pt2.X, pt1.Y - pt2.Y);
		}

		/// <summary>
		/// ２点間の距離
		/// </summary>
		/// <param name="sp"></param>
		/// <param name="ep"></param>
		/// <returns></returns>
		public static double Distance(Point sp, Point ep)
		{

			if (PointUtil.Equal(sp, ep) == true)
			{
				return 0.0;
			}

			int lengx = ep.X - sp.X;
			int lengy = ep.Y - sp.Y;
			// The differences are int, so very large coordinates can overflow before the square
			// root.
			return Math.Sqrt(Math.Pow(lengx, 2) + Math.Pow(lengy, 2));

		}

		/// <summary>
		/// 中点をもとめます
		/// </summary>
		/// <param name="sp"></param>
		/// <param name="ep"></param>
		/// <returns></returns>
		public static Point MiddlePos(Point sp, Point ep)
		{
			// Halving the difference and then adding the start rounds toward sp, e.g. sp=0, ep=5
			// gives 2 and sp=5, ep=0 gives 3.
			Point pt = new Point((ep.X - sp.X) / 2 + sp.X, (ep.Y - sp.Y) / 2 + sp.Y);
			return pt;

		}

		/// <summary>
		/// 単位ベクトルを求めます
		/// </summary>
		/// <param name="sp"></param>
		/// <param name="ep"></param>
		/// <param name="nx"></param>
		/// <param name="ny"></param>
		/// <returns></returns>
		public static bool UnitVec(Point sp, Point ep, out double nx, out double ny)
		{
			// Equal points would make the length zero and lead to a division by zero, so false is
			// returned with a zero vector.
			if (PointUtil.Equal(sp, ep) == true)
			{
				nx = 0.0;
				ny = 0.0;
				return false;
			}

			double diffx = ep.X - sp.X;
			double diffy = ep.Y - sp.Y;

			// For a difference of (3,4), sum is 5 and the unit vector is (0.6,0.8).
			double sum = Math.Sqrt(Math.Pow(diffx, 2) + Math.Pow(diffy, 2));
			nx = diffx / sum;
			ny = diffy / sum;

			return true;
		}

		/// <summary>
		/// 単位ベクトルを求めます
		/// </summary>
		/// <param name="sp"></param>
		/// <param name="ep"></param>
		/// <param name="unit_pt"></param>
		/// <returns></returns>
		public static bool UnitVec(Point sp, Point ep, ref PointF unit_pt)
		{
			double nx = 0.0, ny = 0.0;
			if (false == PointUtil.UnitVec(sp, ep, out nx, out ny))
				return false;

			unit_pt = new PointF((float)nx, (float)ny);

			return true;
		}

		/// <summary>
		/// 単位ベクトルを求めます
		/// </summary>
		/// <returns></returns>
		public static PointF UnitVec(Point sp, Point ep)
		{
			double nx = 0.0, ny = 0.0;
			if (false == PointUtil.UnitVec(sp, ep, out nx, out ny))
				throw new DrawUtilException("同一座標のため単位ベクトルの計算ができません");
			PointF p = new PointF ((float) nx,  (float) ny);
			return p;
		}

		/// <summary>
		/// 直線に直交する方向ベクトルを求めます
		/// </summary>
		/// <param name="sp"></param>
		/// <param name="ep"></param>
		/// <param name="orth_vec"></param>
		/// <returns></returns>
		public static bool CrossDirection(Point sp, Point ep, ref PointF orth_vec)
		{
		
			// No direction exists for a zero-length line, so orth_vec is left unchanged.
			if(sp.Equals(ep))
				return false;				// 始点と終点が同一座標

			if (sp.X == ep.X)				// 線が垂直の場合
			{
				if (sp.Y > ep.Y)
				{
					orth_vec = new PointF(-1.0f , 0.0f); // 左方向
				}
				else
				{
					orth_vec = new PointF(+1.0f , 0.0f); // 右方向
				}
				return true;
			}

			if (sp.Y == ep.Y)				// 線が水平の場合
			{
				if (sp.X > ep.X)
				{
					orth_vec = new PointF(0.0f , +1.0f);	//下方向
				}
				else
				{
					orth_vec = new PointF(0.0f, -1.0f);		//上方向
				}
				return true;
			}


			double xa = sp.X;
			double ya = sp.Y;
			double xb = ep.X;
			double yb = ep.Y;
			double Dy = yb - ya;
			double Dx = xb - xa;

			// Vertical and horizontal lines are handled above, so Dx and m are never zero here.
			double m = Dy / Dx;		// 傾き m
			double m2 = -1.0 / m;	// 直交する直線の傾き


			double xd = 1.0;
			double yd = m2;
			// The sign is flipped whenever Dy is negative, so the vector side depends on the
			// line's direction. For sp=(0,0), ep=(1,1) the result is about (0.707,-0.707).
			if (Dy < 0.0)			// 矢印の傾き線が立っている場合は向きを変える
			{
				xd = -1.0;
				yd = -m2;
			}

			double work = xd * xd + yd * yd;
			work = Math.Sqrt(work);

			double ux = xd / work;
			double uy = yd / work;

			orth_vec = new PointF ((float) ux, (float)uy );

			return true;
		}

		/// <summary>
		/// ２つの座標が同一か調べます
		/// </summary>
		/// <param name="pt1"></param>
		/// <param name="pt2"></param>
		/// <returns></returns>
		public static bool Equal(Point pt1, Point pt2)
		{
			if (pt1.X == pt2.X && pt1.Y == pt2.Y) return true;

			return false;
		}

		/// <summary>
		/// ２つの線分の交点を求める
		/// </summary>
		/// <param name="pointA">線分ABのAの位置ベクトル</param>
		/// <param name="pointB">線分ABのBの位置ベクトル</param>
		/// <param name="pointC">線分CDのCの位置ベクトル</param>
		/// <param name="pointD">線分CDのDの位置ベクトル</param>
		/// <param name="pointIntersection">交点の位置ベクトル</param>
		/// <returns>求める交点</returns>
		/// <remarks>pointAとpointBは同一とはできません。
		///			 pointCとpointDは同一とはできません。</remarks>
		public static bool CalcIntersectionPoint(
			Point pointA,
			Point pointB,
			Point pointC,
			Point pointD,
			ref Point pointIntersection)
		{
			// If either segment has zero length, it has no direction and false is returned.
			if (Equal(pointA, pointB))
			{
				return false;
			}
			if (Equal(pointC, pointD))
			{
				return false;
			}

			// 計算途中で使用する２次元外積を求める
			// length_A：ベクトルABとベクトルCDの２次元外積
			//  ※ベクトルAB＝線分ABの位置ベクトル
			int length_A = (pointB.X - pointA.X) * (pointD.Y - pointC.Y)
							- (pointB.Y - pointA.Y) * (pointD.X - pointC.X);

			// length_A == 0ならば（ベクトルABとベクトルCDが平行ならば）
			if (length_A == 0)
			{
				// A zero cross product means the lines are parallel or the same line, so there is
				// no single crossing point.
				return false;
			}

			// 線分ABの始点Aから線分CDの始点Cに伸びるベクトルを求める
			Point vectorAtoC = new Point(
								pointC.X - pointA.X,
								pointC.Y - pointA.Y);

			// 平行四辺形ACDBの面積１と三角形ACDの面積２を求める
			int areaOne = (pointD.Y - pointC.Y) * vectorAtoC.X
							- (pointD.X - pointC.X) * vectorAtoC.Y;
			int areaTwo = (pointB.Y - pointA.Y) * vectorAtoC.X
							- (pointB.X - pointA.X) * vectorAtoC.Y;

			// 線分ABと線分CDの交点から線分ABの始点Cまでの距離ｔを求める
			// ｔ＝（平行四辺形ACDBの面積１）/（２×三角形ACDの面積２）
			// ｔ＝（平行四辺形ACDBの面積１）/（平行四辺形ACDBの面積１＋平行四辺形ACDBの面積２）
			// ｔは距離の比を表すので次も有効
			// ｔ＝（平行四辺形ACDBの面積１）/（ＡＢ間の距離×（ＡＢ間の距離＋ＣＤ間の距離））
			double length_t = (double)areaOne / (double)length_A;

			// 線分ABの位置ベクトルから、伸縮させた線分ABの位置ベクトルを求める
			Point vectorAB = new Point(
								pointB.X - pointA.X,
								pointB.Y - pointA.Y);

			// length_t is a position along the infinite line AB, so it is not bounded to 0..1. The
			// crossing point can lie outside both segments, and the cast truncates toward zero.
			Point tmpVector = new Point(
									(int)(vectorAB.X * length_t),
									(int)(vectorAB.Y * length_t));

			// 線分ABの位置ベクトルから線分ABと線分CDの交点のベクトルを求める
			pointIntersection = new Point(
									pointA.X + tmpVector.X,
									pointA.Y + tmpVector.Y);

			// 補正：線分ABか線分CDのどちらかが横ベクトルだった場合　※都合上、ゆとりを持たせるため上とは別計算
			if (pointA.X == pointB.X) pointIntersection.X = pointA.X;
			// For an axis-parallel segment, the coordinate is snapped to its exact value. This
			// removes truncation error from the scaled vector.
			if (pointC.X == pointD.X) pointIntersection.X = pointC.X;
			if (pointA.Y == pointB.Y) pointIntersection.Y = pointA.Y;
			if (pointC.Y == pointD.Y) pointIntersection.Y = pointC.Y;

			return true;
		}
	}
}
