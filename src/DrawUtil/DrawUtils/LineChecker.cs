/*
 * Classifies point arrays as too short, all identical or usable, and repairs the bad cases by
 * moving one point down one unit. The two Normalize methods also drop consecutive repeated points,
 * and the polygon one drops a closing point equal to the first.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

namespace WelmeRex.DrawUtil.DrawUtils
{
	/// <summary>
	/// 折れ線をチェックするクラス
	/// </summary>
	public class LineChecker
	{
		///<summary>
		///列挙型 折れ線エラー
		///</summary>
		public enum CheckLinesErr
		{
			/// <summary>
			/// エラーはありません
			/// </summary>
			no_error,
			/// <summary>
			/// 頂点の数が２個未満です
			/// </summary>
			few_vertex,
			/// <summary>
			/// すべての頂点が同一座標にあります
			/// </summary>
			all_same
		}

		/// <summary>
		/// 折れ線をチェックします
		/// </summary>
		/// <param name="pts"></param>
		/// <returns></returns>
		public static CheckLinesErr CheckLines(Point[] pts)
		{
			if (2 > pts.Length)
				return CheckLinesErr.few_vertex;	// 頂点数が２個未満

			for (int i = 1; i < pts.Length; i++)
			{
				// Returns on the first vertex that differs from the first one, so all_same is
				// reached only when every point matches.
				if (false == pts[0].Equals(pts[i]))
					return CheckLinesErr.no_error;
					}

			return CheckLinesErr.all_same;	// すべての頂点が同一座標

			}

		/// <summary>
		/// 折れ線をチェックして例外の場合は修正します
		/// </summary>
		/// <param name="pts"></param>
		/// <returns></returns>
		public static Point[] CheckAndModifyLines(Point[] pts)
		{
			CheckLinesErr err;
			err = CheckLines(pts);

			switch(err)
			{
				case CheckLinesErr.no_error :
					return pts;

				case CheckLinesErr.few_vertex :
					// An empty array yields null, while one point becomes a two-point line ending
					// one unit lower, e.g. (3,4) gives (3,4),(3,5).
					if (1 > pts.Length)
						return null;
					Point [] pts2 = new Point[2];
					pts2[0] = pts[0];
					pts2[1] = pts[0];
					pts2[1].Y ++;
					return pts2;

				case CheckLinesErr.all_same :
					// Works on a copy so the caller's array is unchanged; only the last point
					// moves.
					Point [] pts3 = new Point[pts.Length];
					for (int i = 0; i < pts.Length; i++)
					{
						pts3[i] = new Point(pts[i].X, pts[i].Y);
					}
					pts3[pts.Length - 1].Y ++;
					return pts3;

				default :
					return null;
				}
		}

		/// <summary>
		/// 折れ線を判定して同一点の間に挟まれた同一点をのぞいて返します
		/// </summary>
		/// <param name="pts"></param>
		/// <returns></returns>
		public static Point[] NormalizeLines(Point[] pts)
		{
			if (1 >= pts.Length)
				return pts;

			Point mem = pts[0];
			List<Point> lst = new List<Point>(pts.Length);
			lst.Add(pts[0]);
			for (int i = 1; i < pts.Length; i++)
			{
				// Compares against the last kept point, so (0,0),(0,0),(1,1),(1,1) gives
				// (0,0),(1,1).
				if (mem.X != pts[i].X || mem.Y != pts[i].Y)
				{
					lst.Add(pts[i]);
					mem = pts[i];
				}
			}

			return lst.ToArray();
		}

		/// <summary>
		/// 折れ線を判定して同一点の間に始終点を同一のとききは終点を削った物を返します
		/// </summary>
		/// <param name="pts"></param>
		/// <returns></returns>
		public static Point[] NormalizePolygon(Point[] pts)
		{
			if (1 >= pts.Length)
				return pts;

			Point mem = pts[0];
			List<Point> lst = new List<Point>(pts.Length);
			lst.Add(pts[0]);
			for (int i = 1; i < pts.Length; i++)
			{
				if (mem.X != pts[i].X || mem.Y != pts[i].Y)
				{
					lst.Add(pts[i]);
					mem = pts[i];
				}
			}

			// The Count check keeps a single remaining point from matching itself and being
			// removed.
			if(lst.Count >= 2 && lst[0].X == lst[lst.Count-1].X && lst[0].Y == lst[lst.Count-1].Y)
				lst.RemoveAt(lst.Count-1);

			return lst.ToArray();
		}

	}
}
