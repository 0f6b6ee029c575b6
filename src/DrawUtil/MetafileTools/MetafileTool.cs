using System;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;

namespace WelmeRex.DrawUtil.MetafileTools
{
	/// <summary>
	/// 拡張メタファイル(EMF)の操作
	/// </summary>
	public static class MetafileTool
	{
		#region Gdi32

		[DllImport("gdi32.dll")]
		private static extern IntPtr CopyEnhMetaFile(
			IntPtr hemfSrc,
			IntPtr hNULL);

		[DllImport("gdi32.dll")]
		private static extern uint GetEnhMetaFileBits(
			IntPtr hemf,
			uint cbBuffer,
			[Out] byte[] lpbBuffer);

		[DllImport("gdi32.dll")]
		private static extern IntPtr SetEnhMetaFileBits(
			uint cbBuffer,
			byte[] lpData);

		[DllImport("gdi32.dll")]
		private static extern bool DeleteEnhMetaFile(IntPtr hemf);

		[DllImport("user32.dll")]
		private static extern bool OpenClipboard(
			IntPtr hWndNewOwner);

		[DllImport("user32.dll")]
		private static extern IntPtr GetClipboardData(
			uint uFormat);

		[DllImport("user32.dll")]
		private static extern bool CloseClipboard();
		#endregion

		private const uint CF_ENHMETAFILE = 14;

		/// <summary>
		/// クリップボードの拡張メタファイルを取得する
		/// </summary>
		/// <param name="hwnd">クリップボードを開くウィンドウ</param>
		/// <returns>メタファイル(取得できなければnull)</returns>
		public static Metafile GetEMFFromClipboard(IntPtr hwnd)
		{
			if (!OpenClipboard(hwnd)) return null;

			Metafile emf = null;
			try
			{
				// The clipboard keeps owning its handle, so a copy is made and the Metafile
				// deletes the copy when disposed.
				IntPtr hEmf = GetClipboardData(CF_ENHMETAFILE);
				if (hEmf != IntPtr.Zero)
				{
					IntPtr hEmfCopy = CopyEnhMetaFile(hEmf, IntPtr.Zero);
					if (hEmfCopy != IntPtr.Zero)
					{
						emf = new Metafile(hEmfCopy, true);
					}
				}
			}
			finally
			{
				CloseClipboard();
			}
			return emf;
		}

		/// <summary>
		/// メタファイルのEMFデータを取得する
		/// </summary>
		/// <param name="met">メタファイル(GetHenhmetafileの後は使えなくなる)</param>
		/// <returns>EMFデータ(取得できなければnull)</returns>
		public static byte[] GetEMFByteArray(Metafile met)
		{
			// After GetHenhmetafile the Metafile can no longer be used, and the handle is deleted
			// here.
			IntPtr hEmf = met.GetHenhmetafile();
			if (hEmf == IntPtr.Zero) return null;

			byte[] bits = null;
			try
			{
				uint size = GetEnhMetaFileBits(hEmf, 0, null);
				if (size != 0)
				{
					bits = new byte[size];
					if (GetEnhMetaFileBits(hEmf, size, bits) != size) bits = null;
				}
			}
			finally
			{
				DeleteEnhMetaFile(hEmf);
			}
			return bits;
		}

		/// <summary>
		/// EMFデータからメタファイルを作成する
		/// </summary>
		/// <param name="bits">EMFデータ</param>
		/// <returns>メタファイル(作成できなければnull)</returns>
		public static Metafile CreateMetafileFromBits(byte[] bits)
		{
			IntPtr hEmf = SetEnhMetaFileBits((uint)bits.Length, bits);
			if (hEmf == IntPtr.Zero) return null;

			// The Metafile deletes the handle when disposed.
			return new Metafile(hEmf, true);
		}
	}
}
