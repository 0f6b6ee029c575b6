using System;

namespace WelmeRex.DrawUtil.DrawUtils
{
	/// <summary>
	/// DrawUtil固有の例外
	/// </summary>
	public class DrawUtilException : Exception
	{
		/// <summary>
		/// DrawUtil固有の例外コンストラクタ
		/// </summary>
		public DrawUtilException()
			: base()
		{
		}
		/// <summary>
		/// DrawUtil固有の例外コンストラクタ
		/// </summary>
		/// <param name="mess"></param>
		public DrawUtilException(string mess)
			: base (mess)
		{ 
		}
	}
}
