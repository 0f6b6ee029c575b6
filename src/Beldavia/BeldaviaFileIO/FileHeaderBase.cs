using WelmeRex.StdLib.ExIOs;

namespace WelmeRex.Beldavia.BeldaviaFileIO
{
	/// <summary>
	/// ファイルヘッダの読み込み結果
	/// </summary>
	public static class FileHeaderBase
	{
		//! 読み込み成功
		public const int FILERES_OK = (int)CustomFileHeader.ReadHeaderResult.Success;
	}
}
