/*
 * Writes and checks a fixed-layout header: two 32-character, null-padded names followed by a
 * 32-bit version id. Subclasses override SystemName, CustomName and VerID. A reader calls
 * ReadHeader to fill the Readed fields, then GetResult to compare them with its own values, and
 * GetErrorString turns a failing result into a message.
 */
using System;

namespace WelmeRex.StdLib.ExIOs
{
	/// <summary>
	/// ファイルヘッダ情報
	/// </summary>
	public class CustomFileHeader
	{
		/// <summary>
		/// 文字を格納する文字配列の長さ
		/// </summary>
		public const int StringLength = 32;

		public enum ReadHeaderResult : int
		{
			Success,
			NotDataFile,
			NotAgreementCustom,
			NotAgreementVer,
			Failure
		}

		/// <summary>
		/// 読み込みに成功したらtrue
		/// </summary>
		public bool IsReaded;
		/// <summary>
		/// 読み込んだシステム名
		/// </summary>
		public string ReadedSystemName;
		/// <summary>
		/// 読み込んだカスタム名
		/// </summary>
		public string ReadedCustomName;
		/// <summary>
		/// 読み込んだバージョンID
		/// </summary>
		public int ReadedVerID;

		/// <summary>
		/// システム名
		/// </summary>
		public virtual string SystemName{ get { return "sys"; } }

		/// <summary>
		/// カスタム名
		/// </summary>
		public virtual string CustomName{ get { return "none"; } }

		/// <summary>
		/// バージョンID
		/// </summary>
		public virtual Int32 VerID{ get { return 0; } }

		public CustomFileHeader()
		{
		}


		protected char[] str2chars(string str)
		{
			char[] a = str.ToCharArray();
			char[] b = new char[CustomFileHeader.StringLength];
			// 初期化
			for (int iter = 0; iter < StringLength; iter++)
			{
				b[iter] = '\0';
			}
			// Pads the name to exactly StringLength characters with '\0'. A name longer than 32
			// characters throws IndexOutOfRangeException.
			for (int iter = 0; iter < a.Length; iter++)
			{
				b[iter] = a[iter];
			}

			return b;
		}

		/// <summary>
		/// 保存するファイルのヘッダを保存
		/// </summary>
		public virtual void WriteHeader(System.IO.BinaryWriter w)
		{
			char[] sys_name = str2chars(this.SystemName);
			// Characters pass through the writer's encoding, and ReadHeader reads back by
			// character count, so the reader must use the same encoding as the writer.
			w.Write(sys_name);
			
			char[] custom_name = str2chars(this.CustomName);
			w.Write(custom_name);
			
			w.Write(this.VerID);
		}
		
		/// <summary>
		/// ファイルのヘッダを読み込む
		/// </summary>
		public virtual bool ReadHeader(System.IO.BinaryReader r)
		{
			try
			{
				// Nullで終了させるために使用
				char[] cs = new char[1];
				
				// システム名の読み込み
				char[] input_sysname = r.ReadChars(CustomFileHeader.StringLength);
				ReadedSystemName = new string(input_sysname);

				// cs holds a single '\0', so TrimEnd strips the padding that str2chars added.
				ReadedSystemName = ReadedSystemName.TrimEnd(cs);

				// カスタム名の読み込み
				char[] input_customname = r.ReadChars(CustomFileHeader.StringLength);
				ReadedCustomName = new string(input_customname);

				ReadedCustomName = ReadedCustomName.TrimEnd(cs);

				// VERの読み込み
				ReadedVerID = r.ReadInt32();
			}
			catch (Exception)
			{
				// Any failure, including a stream that ends early, returns false without setting
				// IsReaded. The Readed fields may already hold values read before the failure.
				return false;
			}

			this.IsReaded = true;

			return true;

		}

		public CustomFileHeader.ReadHeaderResult GetResult()
		{
			if (!IsReaded)
			{
				return CustomFileHeader.ReadHeaderResult.Failure;
			}

			// Checks run in order, so a file that differs in both system name and version reports
			// NotDataFile.
			if(ReadedSystemName != this.SystemName)
			{
				return CustomFileHeader.ReadHeaderResult.NotDataFile;
			}
			if(ReadedCustomName != this.CustomName)
			{
				return CustomFileHeader.ReadHeaderResult.NotAgreementCustom;
			}
			if(ReadedVerID != this.VerID)
			{
				return CustomFileHeader.ReadHeaderResult.NotAgreementVer;
			}
			return CustomFileHeader.ReadHeaderResult.Success;
		}

		static public string GetErrorString(CustomFileHeader.ReadHeaderResult r)
		{
			switch(r)
			{
				case CustomFileHeader.ReadHeaderResult.Failure:
					return "ファイルの読み込みでエラーが発生しました";
				case CustomFileHeader.ReadHeaderResult.NotDataFile:
					return "指定のファイルはこのプログラムのデータファイルではありません";
				// Both name mismatches share one message.
				case CustomFileHeader.ReadHeaderResult.NotAgreementCustom:
					return "指定のファイルはこのプログラムのデータファイルではありません";
				case CustomFileHeader.ReadHeaderResult.NotAgreementVer:
					return "指定のファイルはバージョンが一致しないため読み込めません";
				// Success, and any value outside the enum, give an empty string.
				default:
					return "";
			}
		}

	}
}
