/*
 * Keeps a grid of reference-typed elements in a rectangular buffer that can be larger than the
 * part in use. XSize and YSize count the live cells, while XCapacity and YCapacity are the
 * buffer's real bounds. Row and column inserts shift existing cells with the overlap-aware
 * CopyArea, and they double the buffer along that axis when it is full. Deletes shift cells back
 * and null the freed edge. Rectangle copy, paste and fill first check their range with CheckArea
 * against the live size, then hand off to the static loops, which can clone each element through
 * ICloneable instead of sharing references.
 */
using System;

namespace WelmeRex.StdLib.ExCollections
{
	public class T2DimArray<T> where T : class
	{
		/// <summary>
		/// 要素生成時のコールバック
		/// </summary>
		public delegate T ElementCreator(int x, int y);

		/// <summary>
		/// Backing buffer. After a growing insert it can be larger than XSize by YSize, and cells
		/// outside the live size are left null.
		/// </summary>
		private T[,] dat;
		/// <summary>
		/// Live width and height. Every bounds check in this class uses these, not the buffer's
		/// capacity.
		/// </summary>
		private int x_size;
		private int y_size;

		/// <summary>
		/// Leaves the buffer null, so XCapacity, YCapacity and any accessor that reaches Data fail
		/// until Create is called.
		/// </summary>
		public T2DimArray()
		{
			dat = null;
			x_size = 0;
			y_size = 0;
		}
		public T2DimArray(int x, int y)
		{
			dat = new T[x, y];
			x_size = x;
			y_size = y;
		}

		/// <summary>
		/// Sizes the grid to the source and copies it in through PasteArea. With bClone each
		/// element is cloned; otherwise references are shared. A source with a zero dimension fails
		/// CheckArea and throws ArgumentException.
		/// </summary>
		public T2DimArray(T[,] src_dat, bool bClone)
		{
			x_size = src_dat.GetLength(0);
			y_size = src_dat.GetLength(1);
			dat = new T[x_size, y_size];
			this.PasteArea(src_dat, 0, 0, bClone);
		}

		/// <summary>
		/// Returns the buffer itself, not a copy. Its bounds are the capacity, which can exceed
		/// XSize and YSize after an insert.
		/// </summary>
		public T[,] Data
		{
			get{ return dat;}
		}

		public int XSize
		{
			get{ return x_size;}
		}

		public int YSize
		{
			get{ return y_size;}
		}

		public int XCapacity
		{
			get { return Data.GetLength(0); }
		}

		public int YCapacity
		{
			get { return Data.GetLength(1); }
		}

		/// <summary>
		/// Replaces the buffer with a fresh x by y one full of nulls. Capacity equals size again,
		/// and earlier contents are dropped.
		/// </summary>
		public bool Create(int x, int y)
		{
			dat = new T[x, y];
			x_size = x;
			y_size = y;
			return true;
		}


		/// <summary>
		/// 二次元配列を作る。
		/// this.Create(X, Y) + FillArea(0, 0, X, Y, def_objのクローン, false)と同じ
		/// </summary>
		public bool Create(int x, int y, System.ICloneable def_obj)
		{
			dat = new T[x, y];
			x_size = x;
			y_size = y;

			for (int i = 0; i < XSize; i++)
			{
				for (int j = 0; j < YSize; j++)
				{
					// Each cell gets its own clone, so no two cells share the default object. The
					// clone must be a T or the cast throws InvalidCastException.
					Data[i, j] = (T)def_obj.Clone();
				}
			}
			return true;
		}

		public bool Create(int x, int y, ElementCreator creator)
		{
			dat = new T[x, y];
			x_size = x;
			y_size = y;

			for (int i = 0; i < XSize; i++)
			{
				for (int j = 0; j < YSize; j++)
				{
					// The creator is called once per cell, with columns outer and rows inner. For
					// a 2 by 2 grid the calls run (0,0), (0,1), (1,0), (1,1).
					Data[i, j] = creator(i, j);
				}
			}
			return true;
		}

		/// <summary>
		/// x,yの要素を取得する
		/// </summary>
		public T GetData(int x, int y)
		{
			// Only the upper bounds are checked here; a negative index reaches the array, which
			// throws IndexOutOfRangeException itself. An index below capacity but at or past the
			// live size is rejected.
			if(x >= XSize || y >= YSize)
			{
				throw new IndexOutOfRangeException();
			}
			return Data[x, y];
		}

		public T SetData(int x, int y, T new_val)
		{
			if (x >= XSize || y >= YSize)
			{
				throw new IndexOutOfRangeException();
			}
			// The replaced element is returned so the caller gets back what was there.
			T prev = Data[x, y];
			Data[x, y] = new_val;
			return prev;
		}

		/// <summary>
		/// x,yを左上とした矩形に、srcをコピーする。
		/// </summary>
		public void SetData(int x, int y, T[,] srcs, bool bClone)
		{
			// The whole source must fit. For XSize 5, a 3-wide source may start at x 0 to 2; x 3
			// gives 3 + 3 > 5 and throws.
			int src_width = srcs.GetLength(0);
			int src_height = srcs.GetLength(1);

			// srcで指定された矩形が元データ内に収まるかをチェック。
			// 矩形を指定するのだから、開始点、終了点が領域内に存在しなければ
			// このメソッドは使えない
			if(x < 0 || (x + src_width) > XSize)
			{
				throw new System.IndexOutOfRangeException();
			}
			if(y < 0 || (y + src_height) > YSize)
			{
				throw new System.IndexOutOfRangeException();
			}

			// コピー実行
			CopyArea(srcs, 0, 0, src_width, src_height, this.Data, x, y, bClone);
		}

		/// <summary>
		/// x,yを左上とした矩形に、srcをコピーする。ただし収まらなくてもよい
		/// </summary>
		public void SetDataClip(int x, int y, T[,] srcs, bool bClone)
		{
			int src_width = srcs.GetLength(0);
			int src_height = srcs.GetLength(1);

			if(x < 0 || y < 0)
			{
				throw new System.IndexOutOfRangeException();
			}

			// x+srcwidthがこちらの範囲より大きい場合
			if((x + src_width) > this.XSize)
			{
				// Clipping trims the copied width to what fits. XSize 5, x 3 and a 4-wide source
				// copy only 2 columns. If x is at or past XSize, the width drops to zero or below
				// and nothing is copied.
				src_width = this.XSize - x;
			}
			// y+srcheightがこちらの範囲より大きい場合
			if((y + src_height) > this.YSize)
			{
				src_height = this.YSize - y;
			}

			CopyArea(srcs, 0, 0, src_width, src_height, this.Data, x, y, bClone);
		}

		/// <summary>
		/// Returns a new array holding column x's references, one per live row. Changing that array
		/// does not touch the grid.
		/// </summary>
		public T[] GetDataX(int x)
		{
			if(x >= XSize)
			{
				throw new IndexOutOfRangeException();
			}
			T[] tmp = new T[YSize];

			for(int iy = 0;iy < YSize;iy++)
			{
				tmp[iy] = Data[x, iy];
			}

			return tmp;
		}

		/// <summary>
		/// Row counterpart of GetDataX, with one entry per live column.
		/// </summary>
		public T[] GetDataY(int y)
		{
			if(y >= YSize)
			{
				throw new IndexOutOfRangeException();
			}

			T[] tmp = new T[XSize];

			for(int ix = 0;ix < XSize;ix++)
			{
				tmp[ix] = Data[ix, y];
			}

			return tmp;
		}

		/// <summary>
		/// Shallow copy of a w by h rectangle: the array is new, but its elements are shared with
		/// this grid. Range rules are those of CheckArea.
		/// </summary>
		public T[,] GetData(int x, int y, int w, int h)
		{
			return CopyArea(x, y, w, h, false);
		}

		/// <summary>
		/// x番目の列を作成する。指定のx番目はx+1番目に移動する。
		/// </summary>
		public void InsertBeforeX(int x, T[] add_dats)
		{
			// Positions are limited to existing columns, so InsertBeforeX cannot append.
			// InsertAfterX with x = XSize - 1 does append, through InsertX(XSize). On an empty
			// grid both reject every x.
			if((0 > x) || (x >= XSize))
			{
				throw new System.ArgumentException("追加位置が不正です");
			}

			InsertX(x, add_dats);
		}

		public void InsertAfterX(int x, T[] add_dats)
		{
			if((0 > x) || (x >= XSize))
			{
				throw new System.ArgumentException("追加位置が不正です");
			}

			InsertX(x + 1, add_dats);
		}

		/// <summary>
		/// x番目に列を挿入する。
		/// </summary>
		protected void InsertX(int x, T[] add_dats)
		{
			// 追加するデータの長さが、二次元配列のY方向と等しくないとき
			if (add_dats.Length != YSize)
			{
				throw new System.ArgumentException("追加されるデータ数が不正です");
			}

			// X方向のサイズ拡張が必要な場合
			// ->　必要なバッファサイズより大きなバッファが確保してあるかどうか
			// ->　バッファサイズのX方向のの最大値に現在のXSizeが等しい場合
			if(XSize+1 > XCapacity)
			{
				// 今回はサイズを倍増する
				int nXCapacity = XCapacity * 2;
				// Growth doubles the column capacity and keeps the row capacity. Example: a full 3
				// by 2 grid, inserting at x 1, gets a 6-column buffer. Column 0 is copied over,
				// add_dats goes into column 1, old columns 1 and 2 land in 2 and 3, and XSize
				// becomes 4.
				T[,] tmp = new T[nXCapacity, YCapacity];

				// 挿入位置手前までのデータをコピー
				CopyArea(Data, 0, 0, x, YSize, tmp, 0, 0, false);

				// 挿入データを加える
				for(int iy = 0;iy < YSize;iy++)
				{
					tmp[x, iy] = add_dats[iy];
				}

				// 挿入位置以降のデータを１つ右へコピー
				CopyArea(Data, x, 0, this.XSize-x, YSize, tmp, x+1, 0, false);

				// バッファサイズを拡張したことにする
				x_size++;
				// The buffer is swapped only after both copies, because those copies read from
				// Data; assigning dat earlier would make them read from tmp.
				dat = tmp;

			}
			else // 現存するバッファに挿入できる場合
			{
				// 挿入位置以降のデータを１つ右へコピー
				CopyArea(Data, x, 0, this.XSize - x, YSize, x+1, 0, false);

				// 新数値を代入
				for(int iy = 0;iy < YSize;iy++)
				{
					// Columns from x onward were first shifted right by the overlap-aware
					// CopyArea, which walks from the far end so each column is moved before it is
					// overwritten. Only then is column x free to overwrite.
					Data[x, iy] = add_dats[iy];
				}
				x_size++;
			}
		}

		/// <summary>
		/// y番目の行を作成する。指定のy番目はy+1番目に移動する。
		/// </summary>
		public void InsertBeforeY(int y, T[] add_dats)
		{
			if ((0 > y) || (y >= YSize))
			{
				throw new System.ArgumentException("追加位置が不正です");
			}

			InsertY(y, add_dats);
		}

		public void InsertAfterY(int y, T[] add_dats)
		{
			if((0 > y) || (y >= YSize))
			{
				throw new System.ArgumentException("追加位置が不正です");
			}

			InsertY(y + 1, add_dats);
		}

		/// <summary>
		/// Y方向に要素が１列増える。
		/// 指定した入力の直前(add直後はその位置)の位置となる。
		/// add_datsはX方向のサイズとぴったり適合する(エラーになる。)
		/// </summary>
		protected void InsertY(int y, T[] add_dats)
		{
			// 追加するデータの長さが、二次元配列のX方向と等しくないとき
			if(add_dats.Length != XSize)
			{
				throw new System.ArgumentException("追加されるデータ数が不正です");
			}

			// Y方向のサイズ拡張が必要な場合
			// ->　必要なバッファサイズより大きなバッファが確保してあるかどうか
			// ->　バッファサイズのY方向の最大値に現在のYSizeが等しい場合
			if(YSize+1 > YCapacity)
			{
				// 今回はサイズを倍増する
				int nYCapacity = YCapacity*2;
				// Same scheme as InsertX along the other axis. Rows before y are copied, add_dats
				// fills row y, and rows from y onward move down one into a buffer with twice the
				// rows.
				T[,] tmp = new T[this.XCapacity, nYCapacity];

				// 挿入位置手前までのデータをコピー
				CopyArea(Data, 0, 0, XSize, y, tmp, 0, 0, false);

				// 挿入データを加える
				for(int ix = 0;ix < XSize;ix++)
				{
					tmp[ix, y] = add_dats[ix];
				}
				
				// 挿入位置以降のデータを１つ下へコピー
				CopyArea(Data, 0, y, XSize, YSize-y, tmp, 0, y+1, false);

				// バッファサイズを拡張したことにする
				y_size++;
				dat = tmp;
			}
			else // 現存するバッファに挿入できる場合
			{
				// 挿入位置以降のデータを１つ下へコピー
				CopyArea(Data, 0, y, XSize, YSize-y, 0, y+1, false);

				// 新数値を代入
				for(int ix = 0;ix < XSize;ix++)
				{
					Data[ix, y] = add_dats[ix];
				}
				y_size++;
			}
		}

		/// <summary>
		/// y番目のデータ列を削除する。
		/// </summary>
		public void DeleteY(int y)
		{
			// Rows after y move up one, and the overlap-aware CopyArea picks an order that reads
			// each row before overwriting it. The last live row still holds duplicated references,
			// so it is nulled before YSize shrinks. Deleting the only row leaves YSize 0 with the
			// buffer still allocated.
			if((0 > y) || (y >= YSize))
			{
				throw new System.ArgumentException("位置が不正です");
			}
			CopyArea(Data, 0, y+1, this.XSize, this.YSize-(y+1), 0, y, false);

			// 最後尾のデータは不要になった
			this.FillArea(0/*x*/, this.YSize-1/*y*/, this.XSize, 1, null, false);

			// YSizeを減じる
			y_size--;

		}


		/// <summary>
		/// x番目のデータ列を削除する。
		/// </summary>
		public void DeleteX(int x)
		{
			// Column counterpart of DeleteY: shift left, null the last live column, then shrink
			// XSize.
			if ((0 > x) || (x >= XSize))
			{
				throw new System.ArgumentException("位置が不正です");
			}
			CopyArea(Data, x+1, 0, this.XSize-(x+1), this.YSize, x, 0, false);

			// 最後尾のデータは不要になった
			this.FillArea(this.XSize-1/*x*/, 0/*y*/, 1, this.YSize, null, false);

			// XSizeを減じる
			x_size--;

		}

		/// <summary>
		/// Extracts the width by height rectangle at (sx, sy) into a new array of exactly that
		/// size. With bClone every element in the range must be non-null and implement ICloneable,
		/// or the cast or Clone call throws.
		/// </summary>
		public T[,] CopyArea(int sx, int sy, int width, int height, bool bClone)
		{
			// 範囲を指定チェック
			if (!CheckArea(sx, sy, width, height))
			{
				throw new System.ArgumentException("範囲が不正です");
			}

			T[,] tmp = new T[width, height];

			CopyArea(Data, sx, sy, width, height, tmp, 0, 0, bClone);

			return tmp;
		}

		/// <summary>
		/// The range check covers the destination only. A source smaller than width by height
		/// throws IndexOutOfRangeException partway, leaving the cells already written in place.
		/// </summary>
		public void PasteArea(T[,] src_dat, int x, int y, int width, int height, bool bClone)
		{
			// 範囲を指定チェック
			if (!CheckArea(x, y, width, height))
			{
				throw new System.ArgumentException("範囲が不正です");
			}

			CopyArea(src_dat, 0, 0, width, height, Data, x, y, bClone);
			
		}

		public void PasteArea(T[,] src_dat, int x, int y, bool bClone)
		{
			this.PasteArea(src_dat, x, y, src_dat.GetLength(0), src_dat.GetLength(1), bClone);
		}

		/// <summary>
		/// With bClone each cell gets a fresh clone of obj; without it every cell refers to obj
		/// itself, which is how DeleteX and DeleteY clear a strip with null.
		/// </summary>
		public void FillArea(int sx, int sy, int width, int height, T obj, bool bClone)
		{
			// 範囲を指定チェック
			if (!CheckArea(sx, sy, width, height))
			{
				throw new System.ArgumentException("範囲が不正です");
			}

			// スタティックメソッドに投げて終了

			FillArea(Data, sx, sy, width, height, obj, bClone);

		}

		/// <summary>
		/// Accepts a rectangle only if its corner lies inside the live size, its width and height
		/// are at least 1, and it ends within XSize and YSize. For a 4 by 3 grid, (2, 1, 2, 2)
		/// passes and (2, 1, 3, 1) fails because 2 + 3 &gt; 4.
		/// </summary>
		protected bool CheckArea(int x, int y, int width, int height)
		{
			// 範囲を指定チェック
			if ((0 > x) || (x >= XSize))
			{
				return false;
			}
			if ((0 > y) || (y >= YSize))
			{
				return false;
			}
			if ((0 >= width) || ((x + width) > XSize))
			{
				return false;
			}
			if ((0 >= height) || ((y + height) > YSize))
			{
				return false;
			}
			return true;
		}

		//----------------
		// static
		//----------------

		public static void CopyArea(T[,] src, int src_sx, int src_sy, int width, int height, T[,] dst, int dst_sx, int dst_sy, bool bClone)
		{
			// No overlap handling and no bounds checks. If src and dst are the same array and the
			// rectangles overlap, cells can be read after being overwritten; the single-array
			// overload orders its walk to avoid that.
			for (int w = 0; w < width; w++)
			{
				int src_ix = src_sx + w;
				int dst_ix = dst_sx + w;

				for (int h = 0; h < height; h++)
				{
					int src_iy = src_sy + h;
					int dst_iy = dst_sy + h;

					if (bClone)
					{
						System.ICloneable clone_obj = (System.ICloneable)src[src_ix, src_iy];
						dst[dst_ix, dst_iy] = (T)clone_obj.Clone();
					}
					else
					{
						dst[dst_ix, dst_iy] = src[src_ix, src_iy];
					}

				}
			}
		}

		/// <summary>
		/// for文の回し方を考慮して同一コピーが起こらないようにコピーする
		/// </summary>
		public static void CopyArea(T[,] src_dst, int src_sx, int src_sy, int width, int height, int dst_sx, int dst_sy, bool bClone)
		{
			// ソースとコピー先の矩形が接する場合がある。
			// そのときに、前から順にコピーすると元のデータが上書きされてしまう
			// 以下の２つの条件で別処理にする

			// 配列のX方向での位置関係で判定
			// アクセス順序を X 方向も変える。
			if (src_sx <= dst_sx && dst_sx < src_sx + width)
			{
				// アクセス順序を Y 方向も変える。
				if (src_sy <= dst_sy && dst_sy < src_sy + height)
				{
					// The destination starts at or after the source on both axes, so both axes are
					// walked from the far end. Example: shifting columns 1 to 3 right by one moves
					// 3 to 4 first, then 2 to 3, then 1 to 2.
					CopyAreaXdecYdec(src_dst, src_sx, src_sy, width, height, dst_sx, dst_sy, bClone);
					return;
				}
				else if (dst_sy <= src_sy && src_sy < dst_sy + height)
				{
					// The destination starts at or after the source on X but before it on Y:
					// columns are walked from the far end, rows from the near end.
					CopyAreaXdecYinc(src_dst, src_sx, src_sy, width, height, dst_sx, dst_sy, bClone);
					return;
				}
			}
			else if (dst_sx <= src_sx && src_sx < dst_sx + width)
			{
				if (src_sy <= dst_sy && dst_sy < src_sy + height)
				{
					// The destination starts before the source on X but after it on Y: columns are
					// walked forward, rows backward.
					CopyAreaXincYdec(src_dst, src_sx, src_sy, width, height, dst_sx, dst_sy, bClone);
					return;
				}
			}
			
			//同一コピー回避処理不要の場合、そのままコピーループを回す
			CopyAreaXincYinc(src_dst, src_sx, src_sy, width, height, dst_sx, dst_sy, bClone);
			return;
		}

		/// <summary>
		/// Plain forward walk on both axes. It is the fallback whenever none of the three reversed
		/// orders was chosen.
		/// </summary>
		protected static void CopyAreaXincYinc(T[,] src_dst, int src_sx, int src_sy, int width, int height, int dst_sx, int dst_sy, bool bClone)
		{
			for (int w = 0; w < width; w++)
			{
				// X位置
				int src_ix = src_sx + w;
				int dst_ix = dst_sx + w;

				for (int h = 0; h < height; h++)
				{
					// Y位置
					int src_iy = src_sy + h;
					int dst_iy = dst_sy + h;

					if (bClone)
					{
						System.ICloneable clone_obj = (System.ICloneable)src_dst[src_ix, src_iy];
						src_dst[dst_ix, dst_iy] = (T)clone_obj.Clone();
					}
					else
					{
						src_dst[dst_ix, dst_iy] = src_dst[src_ix, src_iy];
					}
				}
			}
		}

		// W       h               w       h
		//+++++++++ +++++++++   *********+++++++++
		//+++++++++*+++++++++   +++++++++* *********
		//+++++++++ +++++++++   *********+++++++++
		protected static void CopyAreaXdecYinc(T[,] src_dst, int src_sx, int src_sy, int width, int height, int dst_sx, int dst_sy, bool bClone)
		{
			for (int w = width - 1; w >= 0; w--)
			{
				int src_ix = src_sx + w;
				int dst_ix = dst_sx + w;

				for (int h = 0; h < height; h++)
				{
					// Y位置
					int src_iy = src_sy + h;
					int dst_iy = dst_sy + h;

					if (bClone)
					{
						System.ICloneable clone_obj = (System.ICloneable)src_dst[src_ix, src_iy];
						src_dst[dst_ix, dst_iy] = (T)clone_obj.Clone();
					}
					else
					{
						src_dst[dst_ix, dst_iy] = src_dst[src_ix, src_iy];
					}
				}
			}
		}

		//        w      h                       w       h
		//+++++++++     +           *********    +++++++++
		//*********+ -> +           +++++++++   *+++++++++
		//+++++++++     +           *********    +++++++++
		protected static void CopyAreaXincYdec(T[,] src_dst, int src_sx, int src_sy, int width, int height, int dst_sx, int dst_sy, bool bClone)
		{
			for (int w = 0; w < width; w++)
			{
				int src_ix = src_sx + w;
				int dst_ix = dst_sx + w;

				for (int h = height - 1; h >= 0; h--)
				{
					int src_iy = src_sy + h;
					int dst_iy = dst_sy + h;

					if (bClone)
					{
						System.ICloneable clone_obj = (System.ICloneable)src_dst[src_ix, src_iy];
						src_dst[dst_ix, dst_iy] = (T)clone_obj.Clone();
					}
					else
					{
						src_dst[dst_ix, dst_iy] = src_dst[src_ix, src_iy];
					}
				}
			}
		}

		//	  W      H                    W       H
		//+++++++++	++++++++*         *********    +++++++++
		//+++++++++	 +++++++++        ++++++++* ->  *++++++++
		//+++++++++	  ++++++++*
		protected static void CopyAreaXdecYdec(T[,] src_dst, int src_sx, int src_sy, int width, int height, int dst_sx, int dst_sy, bool bClone)
		{
			for (int w = width - 1; w >= 0; w--)
			{
				// X位置
				int src_ix = src_sx + w;
				int dst_ix = dst_sx + w;

				for (int h = height - 1; h >= 0; h--)
				{
					// Y位置
					int src_iy = src_sy + h;
					int dst_iy = dst_sy + h;

					if (bClone)
					{
						System.ICloneable clone_obj = (System.ICloneable)src_dst[src_ix, src_iy];
						src_dst[dst_ix, dst_iy] = (T)clone_obj.Clone();
					}
					else
					{
						src_dst[dst_ix, dst_iy] = src_dst[src_ix, src_iy];
					}
				}
			}
		}

		/// <summary>
		/// No bounds checks here, and a width or height of zero or less fills nothing. With bClone
		/// obj is cloned once per cell, so a null obj throws.
		/// </summary>
		public static void FillArea(T[,] objs, int sx, int sy, int width, int height, T obj, bool bClone)
		{
			// endxは含まない
			for (int x = sx; x < (width + sx); x++)
			{
				// endyは含まない
				for (int y = sy; y < (height + sy); y++)
				{
					if (bClone)
					{
						System.ICloneable clone_obj = (System.ICloneable)obj;
						objs[x, y] = (T)clone_obj.Clone();
					}
					else
					{
						objs[x, y] = obj;
					}
				}
			}
		}
	}
}
