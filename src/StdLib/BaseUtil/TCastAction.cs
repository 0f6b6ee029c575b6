/*
 * Stores an Action<T> so it can be called with an untyped object. It runs only when
 * CastAction.CastAndAction finds that the object converts to T.
 */
using System;

namespace WelmeRex.StdLib.BaseUtil
{
	public class TCastAction<T> where T : class
	{
		Action<T> method;

		public TCastAction(Action<T> m)
		{
			method = m;
		}

		public void Action(object obj)
		{
			CastAction.CastAndAction<T>(obj, method);
		}
	}
}
