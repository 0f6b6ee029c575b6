/*
 * Exception whose message is a fixed prefix followed by the given Type's ToString text.
 */
using System;

namespace WelmeRex.StdLib.ExIOs
{
	/// <summary>
	/// バージョンの不整合の際に吐く例外
	/// </summary>
	public class VerException : Exception
	{
		public VerException(Type tp)
			: base("バージョンの不一致 " + tp.ToString())
		{
		}
	}
}
