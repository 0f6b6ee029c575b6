/*
 * Null guards. Clone returns null for null input instead of calling Clone on it. Do runs the
 * parameterless callback only when obj is non-null, and the callback is not given obj.
 */
using System;

namespace WelmeRex.StdLib.BaseUtil
{
	/// <summary>
	/// nullのチェックだけをして、実行できるインスタンスをメソッドにだけ実行させるクラス
	/// </summary>
	public static class NullAction
	{
		public delegate void do_func();

		public static object Clone(ICloneable o)
		{
			if(o == null)
			{
				return null;
			}

			return o.Clone();
		}

		public static void Do(object obj, do_func f)
		{
			if(obj != null)
				f();
		}
	}
}
