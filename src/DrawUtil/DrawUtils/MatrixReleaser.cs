using System;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace WelmeRex.DrawUtil.DrawUtils
{
	/// <summary>
	/// usingを使って変換を行うようにするクラス
	/// </summary>
	public class MatrixReleaser : IDisposable
	{
		private Graphics g;							// Graphicsオブジェクト
		private Matrix old_mat;						// 以前のマトリックス

		/// <summary>
		/// コンストラクタ
		/// </summary>
		/// <param name="gr">Graphicsオブジェクト</param>
		/// <param name="new_mat">新しいMatrixオブジェクト</param>
		public MatrixReleaser(Graphics gr, Matrix new_mat)
		{
			g = gr;

			// The current transform is saved here, and Dispose puts it back. This is why the class
			// must be used with using.
			old_mat = g.Transform;
			g.Transform = new_mat;
		}

		/// <summary>
		/// Disposeの実装
		/// </summary>
		public void Dispose()
		{
			// Only the transform is restored. The matrix passed in and old_mat are not disposed
			// here.
			g.Transform = old_mat;
		}
	}
}
