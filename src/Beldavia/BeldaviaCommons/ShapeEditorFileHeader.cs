/*
 * Gives CustomFileHeader the system name, custom name and version 1 of shape files, and exposes
 * its read result as an int.
 */
using WelmeRex.StdLib.ExIOs;

namespace WelmeRex.Beldavia.BeldaviaCommons
{
	/// <summary>
	/// シェイプファイル(.shp)のヘッダ
	/// </summary>
	public class ShapeEditorFileHeader : CustomFileHeader
	{
		public ShapeEditorFileHeader() : base() { }

		public override string SystemName { get { return "BeldaviaShapeEditor"; } }
		public override string CustomName { get { return "Generic"; } }
		public override int VerID { get { return 1; } }

		/// <summary>
		/// 読み込み結果を数値で返します。
		/// </summary>
		public new int GetResult()
		{
			// Cast to int so callers can compare it with ShapeFileLoadResult.SuccessBinary, which
			// is cast the same way.
			return (int)base.GetResult();
		}
	}

	/// <summary>
	/// シェイプファイルの読み込み結果
	/// </summary>
	public static class ShapeFileLoadResult
	{
		//! バイナリ形式の読み込み成功
		public const int SuccessBinary = (int)CustomFileHeader.ReadHeaderResult.Success;
	}
}
