/*
 * Holds a mutable pairing of a reference and a bool, with constructors for either part or both.
 * Any part left out defaults to null or false.
 */
using System;

namespace WelmeRex.StdLib.BaseUtil
{
	///	<summary>
	///	オブジェクトとフラグを組にして保持するクラス
	///	</summary>
	public class ObjFlagPair<T> where T : class
	{
		public T Object;
		public bool Flag;

		public ObjFlagPair()
		{
			Object = null;
			Flag = false;
		}

		public ObjFlagPair(T obj)
		{
			Object = obj;
			Flag = false;
		}

		public ObjFlagPair(bool b)
		{
			Object = null;
			Flag = b;
		}

		public ObjFlagPair(T obj, bool b)
		{
			Object = obj;
			Flag = b;
		}
	}
}
