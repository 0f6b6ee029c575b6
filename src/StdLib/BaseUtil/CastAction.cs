/*
 * Runs a delegate on an object only when an `as` cast to the requested reference type succeeds.
 * The variants differ in what they report when the cast fails. DisposeObj uses the same cast to
 * dispose only objects that implement IDisposable.
 */
using System;

namespace WelmeRex.StdLib.BaseUtil
{
	///	<summary>
	///	object の as キャスト動作を行い、成功の時だけ method を実行する
	///	</summary>
	public class CastAction
	{
		public delegate bool CastFunc(object o);

		public static void CastAndAction<T>(object obj, Action<T> method) where T : class
		{
			T val = obj as T;
			// A null obj also ends up here, so null and a wrong type are handled alike.
			if(val == null) 
			{
				return;
			}
			method(val);
		}

		public static bool CastAndActionRetCastErr<T>(object obj, Action<T> method) where T : class
		{
			T val = obj as T;
			if(val == null) 
			{
				return false;
			}
			method(val);

			return true;
		}

		public static bool CastActionErrAction<T>(object obj, Action<T> method, CastFunc err_method) where T : class
		{
			T val = obj as T;
			if(val == null) 
			{
				// On a failed cast the result is whatever err_method returns. On success it is
				// always true.
				bool bRet = err_method(obj);
				return bRet;
			}
			method(val);

			return true;
		}

		public static void DisposeObj(object obj)
		{
			CastAndAction<IDisposable>(obj, DoDispose);
		}

		private static void DoDispose(IDisposable d)
		{
			d.Dispose();
		}
	}
}
