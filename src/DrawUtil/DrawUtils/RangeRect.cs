using System.Drawing;

namespace WelmeRex.DrawUtil.DrawUtils
{
	/// <summary>
	/// 点の集合から長方形を計算するクラス
	/// </summary>
	public class RangeRect
	{
		/// <summary>
		/// min and max hold meaningful values only once the matching is_exist flag is set.
		/// </summary>
		private Point min;					// 一番小さい値
		private Point max;					// 一番大きい値
		private bool is_exist_x = false;	// 有効なXはあるか
		private bool is_exist_y = false;	// 有効なYはあるか

		/// <summary>
		/// コンストラクタ
		/// </summary>
		public RangeRect()
		{
			is_exist_x = false;				// 有効な値はありません
			is_exist_y = false;				// 有効な値はありません
		}

		/// <summary>
		/// 有効な値はあるか ?
		/// </summary>
		public bool IsExist
		{
			get
			{
				// Both axes must have values. After AddX alone, GetRect still returns Empty.
				return (is_exist_x && is_exist_y);
			}
		}

		/// <summary>
		/// 点を追加する
		/// </summary>
		/// <param name="pt"></param>
		public void Add(Point pt)
		{
			AddX(pt.X);
			AddY(pt.Y);
		}

		/// <summary>
		/// 点の配列を追加する
		/// </summary>
		/// <param name="pts"></param>
		public void Add(Point[] pts)
		{
			foreach (Point ept in pts)
			{
				Add(ept);
			}
		}

		/// <summary>
		/// X座標を追加する
		/// </summary>
		/// <param name="x"></param>
		public void AddX(int x)
		{
			if (false == is_exist_x)
			{
				min.X = x;
				max.X = x;
				is_exist_x = true;
				return;
			}

			// The max check runs only when x is not a new minimum. This is correct because a value
			// below min cannot also be above max.
			if (min.X > x)
			{
				min.X = x;
				return;
			}

			if (max.X < x)
			{
				max.X = x;
				return;
			}

		}

		/// <summary>
		/// Y座標を追加する
		/// </summary>
		/// <param name="y"></param>
		public void AddY(int y)
		{
			if (false == is_exist_y)
			{
				min.Y = y;
				max.Y = y;
				is_exist_y = true;
				return;
			}

			if (min.Y > y)
			{
				min.Y = y;
				return;
			}

			if (max.Y < y)
			{
				max.Y = y;
				return;
			}
		}

		/// <summary>
		/// 長方形を取得する
		/// </summary>
		/// <returns></returns>
		public Rectangle GetRect()
		{
			if (false == IsExist)
				return Rectangle.Empty;

			// FromLTRB uses max as the exclusive right edge, so a single point gives width 0 and
			// height 0, and points (0,0) and (4,2) give a 4x2 rectangle.
			return Rectangle.FromLTRB(min.X, min.Y, max.X, max.Y);
		}

		/// <summary>
		/// 引数から長方形を計算して返します
		/// </summary>
		/// <param name="pts"></param>
		/// <returns>点が無い場合はRectangle.Empty</returns>
		public static Rectangle CalcRect(Point[] pts)
		{
			RangeRect rr = new RangeRect();
			rr.Add(pts);
			// An empty array adds nothing, so Rectangle.Empty is returned.
			return rr.GetRect();
		}


	}
}
