/*
 * Typed counterpart of ConditionalDisposer. It calls Dispose on the held object directly only when
 * IsNeedDispose is true, then clears the reference so repeated Dispose calls do nothing. The flag
 * defaults to false.
 */
using System;

namespace WelmeRex.StdLib.BaseUtil
{
	public class TConditionalDisposer<T> : IDisposable where T : class, IDisposable
	{
		public T Object;
		public bool IsNeedDispose;


		public TConditionalDisposer()
		{
			Object = null;
			IsNeedDispose = false;
		}

		public TConditionalDisposer(T obj)
		{
			Object = obj;
			IsNeedDispose = false;
		}

		public TConditionalDisposer(bool b)
		{
			Object = null;
			IsNeedDispose = b;
		}

		public TConditionalDisposer(T obj, bool b)
		{
			Object = obj;
			IsNeedDispose = b;
		}

		public void Dispose()
		{
			if(IsNeedDispose && Object != null)
			{
				Object.Dispose();
				Object = null;
			}
		}
	}
}
