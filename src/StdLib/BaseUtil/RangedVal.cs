/*
 * Clamps a value into the range min to max, with one overload per built-in numeric type. Each
 * overload applies Math.Max with min first, then Math.Min with max, and returns a value of the
 * same type as its arguments.
 */
using System;

namespace WelmeRex.StdLib.BaseUtil
{
	/// <summary>
	/// 最小値、最大値を限定する計算を行うクラス
	/// </summary>
	public class RangedVal
	{
		#region C#の数値型のすべて
		//-------------------
		//int
		//-------------------
		public static int ValMinMax(int v, int min, int max)
			{
			// Because max is applied last, it wins when min > max. For v=5, min=10, max=3: Max
			// gives 10, then Min gives 3.
			v = Math.Max(min, v);
			v = Math.Min(max, v);
			return v;
			}

		//-------------------
		//decimal
		//-------------------
		public static decimal ValMinMax(decimal v, decimal min, decimal max)
			{
			// Decimal comparison is exact, so a value equal to a bound is returned unchanged.
			v = Math.Max(min, v);
			v = Math.Min(max, v);
			return v;
			}

		//-------------------
		//byte
		//-------------------
		public static byte ValMinMax(byte v, byte min, byte max)
			{
			// Math.Max and Math.Min have byte and short overloads, so the result keeps the type
			// with no cast. For v=200, min=0, max=100 the result is 100.
			v = Math.Max(min, v);
			v = Math.Min(max, v);
			return v;
			}

		//-------------------
		//double
		//-------------------
		public static double ValMinMax(double v, double min, double max)
			{
			// A NaN input comes back as NaN, because Math.Max and Math.Min return NaN when either
			// argument is NaN.
			v = Math.Max(min, v);
			v = Math.Min(max, v);
			return v;
			}

		//-------------------
		//short
		//-------------------
		public static short ValMinMax(short v, short min, short max)
			{
			v = Math.Max(min, v);
			v = Math.Min(max, v);
			return v;
			}

		//-------------------
		//long
		//-------------------
		public static long ValMinMax(long v, long min, long max)
			{
			v = Math.Max(min, v);
			v = Math.Min(max, v);
			return v;
			}

		//-------------------
		//sbyte
		//-------------------
		[CLSCompliant(false)]
		public static sbyte ValMinMax(sbyte v, sbyte min, sbyte max)
			{
			// This overload and the ushort, uint and ulong ones are marked CLSCompliant(false)
			// because their parameter types fall outside the CLS.
			v = Math.Max(min, v);
			v = Math.Min(max, v);
			return v;
			}

		//-------------------
		//float
		//-------------------
		public static float ValMinMax(float v, float min, float max)
			{
			// As in the double overload, a NaN value passes through both calls unchanged.
			v = Math.Max(min, v);
			v = Math.Min(max, v);
			return v;
			}

		//-------------------
		//ushort
		//-------------------
		[CLSCompliant(false)]
		public static ushort ValMinMax(ushort v, ushort min, ushort max)
			{
			v = Math.Max(min, v);
			v = Math.Min(max, v);
			return v;
			}

		//-------------------
		//uint
		//-------------------
		[CLSCompliant(false)]
		public static uint ValMinMax(uint v, uint min, uint max)
			{
			v = Math.Max(min, v);
			v = Math.Min(max, v);
			return v;
			}

		//-------------------
		//ulong
		//-------------------
		[CLSCompliant(false)]
		public static ulong ValMinMax(ulong v, ulong min, ulong max)
			{
			v = Math.Max(min, v);
			v = Math.Min(max, v);
			return v;
			}
		#endregion
	}
}
