using System.IO;
using System.Drawing;

namespace WelmeRex.Beldavia.BeldaviaCommons
{
	/// <summary>
	/// 図形データの読み書き
	/// </summary>
	public static class DrawingSerialize
	{
		/// <summary>
		/// X, Y, Width, Height の順に Int32 で書かれた矩形を読みます。
		/// </summary>
		public static Rectangle ReadRectangle(BinaryReader r)
		{
			int x = r.ReadInt32();
			int y = r.ReadInt32();
			int w = r.ReadInt32();
			int h = r.ReadInt32();
			return new Rectangle(x, y, w, h);
		}
	}
}
