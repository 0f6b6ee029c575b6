using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Collections.Generic;

namespace WelmeRex.DrawUtil.DrawUtils
{

	/// <summary>
	/// GraphicsPathを収集しておいて情報をもとめたいときに集計するユーティリティクラス
	/// </summary>
	public class GraphicsPathAccumulator : IDisposable
	{
		/// <summary>
		/// This list owns the paths. Replacing it through the setter or calling Dispose disposes
		/// every path it holds.
		/// </summary>
		private List<GraphicsPath> gps;
	
		/// <summary>
		/// コンストラクタ
		/// </summary>
		public GraphicsPathAccumulator()
		{
			gps = new List<GraphicsPath>();
		}

		/// <summary>
		/// GraphicsPathのリスト
		/// </summary>
		public List<GraphicsPath> GraphicsPaths
		{
			get
			{
				return gps;
			}
			set
			{
				// The old paths are disposed before the new list is stored, so the caller must not
				// keep using them afterwards.
				DisposeGraphicsPaths();
				gps = value;
			}
		}


		/// <summary>
		/// アキュムレートするGraphicsPathを追加する
		/// </summary>
		/// <param name="gp"></param>
		public void Add(GraphicsPath gp)
		{
			gps.Add(gp);
		}

		/// <summary>
		/// アキュムレートするGraphicsPathのコレクションを追加する
		/// </summary>
		/// <param name="lst"></param>
		public void Add(IEnumerable<GraphicsPath> lst)
		{
			gps.AddRange(lst);
		}


		/// <summary>
		/// アキュムレートを実行する
		/// </summary>
		/// <param name="fm"></param>
		/// <returns></returns>
		public GraphicsPath Accumulate(FillMode fm)
		{
			GraphicsPath gprt = new GraphicsPath(fm);

			foreach (GraphicsPath gpe in gps)
			{
				// Passing false keeps each added figure separate instead of joining it to the
				// previous figure.
				gprt.AddPath(gpe, false);
			}

			return gprt;
		}

		/// <summary>
		/// アキュムレートを実行する
		/// </summary>
		/// <returns></returns>
		public GraphicsPath Accumulate()
		{
			return this.Accumulate(FillMode.Winding);
		}

		/// <summary>
		/// アキュムレートして長方形を算出する
		/// </summary>
		/// <param name="fm"></param>
		/// <returns></returns>
		public Rectangle AccumulateRect(FillMode fm)
		{
			// The merged path is disposed here, and only its bounds leave the method.
			using(GraphicsPath gp = Accumulate(fm))
				return RectUtil.RectF2Rect(gp.GetBounds());
		}

		/// <summary>
		/// アキュムレートして長方形を算出する
		/// </summary>
		/// <returns></returns>
		public Rectangle AccumulateRect()
		{
			return AccumulateRect(FillMode.Winding) ;
		}

		/// <summary>
		/// 格納されているGraphicsPathをすべてDispose()する
		/// </summary>
		public void DisposeGraphicsPaths()
		{
			if (null != gps)
			{
				// Null entries are skipped. Clear afterwards keeps the list from holding disposed
				// paths.
				foreach (GraphicsPath gpe in gps)
				{
					if (null != gpe)
					{
						gpe.Dispose();
					}
				}
				gps.Clear();
			}
		}

		/// <summary>
		/// Dispose実装
		/// </summary>
		public void Dispose()
		{
			DisposeGraphicsPaths();
		}

		/// <summary>
		/// 引数のGraphicsPathをアキュムレートする
		/// </summary>
		/// <param name="gps"></param>
		/// <returns></returns>
		public static GraphicsPath Accumulate(GraphicsPath[] gps)
		{
			GraphicsPath gprt = new GraphicsPath(FillMode.Winding);

			foreach (GraphicsPath gpe in gps)
			{
				gprt.AddPath(gpe, false);
			}

			return gprt;
		}
	}
}
