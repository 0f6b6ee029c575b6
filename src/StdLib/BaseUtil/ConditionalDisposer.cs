/*
 * Provides two IDisposable wrappers. ConditionalDisposer disposes its object only when
 * IsNeedDispose is true, and IfDisposableDisposer disposes whenever it holds one. Both go through
 * CastAction.DisposeObj, so objects that do not implement IDisposable are skipped. Both clear the
 * reference afterwards, so a second Dispose does nothing.
 */
using System;

namespace WelmeRex.StdLib.BaseUtil
{
	public class ConditionalDisposer : IDisposable
	{
		public object Object;
		/// <summary>
		/// False in every constructor without a bool, so by default the object is only held and
		/// never disposed.
		/// </summary>
		public bool IsNeedDispose;


		public ConditionalDisposer()
		{
			Object = null;
			IsNeedDispose = false;
		}

		public ConditionalDisposer(object obj)
		{
			Object = obj;
			IsNeedDispose = false;
		}

		public ConditionalDisposer(bool b)
		{
			Object = null;
			IsNeedDispose = b;
		}

		public ConditionalDisposer(object obj, bool b)
		{
			Object = obj;
			IsNeedDispose = b;
		}

		public void Dispose()
		{
			if(IsNeedDispose && Object != null)
			{
				CastAction.DisposeObj(Object);
				Object = null;
			}
		}
	}

	///	<summary>
	///	保持オブジェクトにが IDisposable をサポートしていれば
	///	Dispose を実行し、実行していない場合は Dispose しない
	///	</summary>
	public class IfDisposableDisposer<T> : IDisposable where T : class
	{
		public T Object;

		public IfDisposableDisposer()
		{
			Object = null;
		}

		public IfDisposableDisposer(T obj)
		{
			Object = obj;
		}

		//IDisposable の実装
		public void Dispose()
		{
			if(Object != null)
			{
				CastAction.DisposeObj(Object);
				Object = null;
			}
		}
	}
}
