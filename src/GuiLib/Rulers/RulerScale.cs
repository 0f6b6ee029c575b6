using System;

using WelmeRex.StdLib.BaseUtil;
using WelmeRex.DrawUtil.DrawFW;

namespace WelmeRex.GuiLib.Rulers
{
	/// <summary>
	/// Chooses main and sub division steps and the mouse snap step in logical units from the
	/// current zoom.
	/// </summary>
	public class RulerScale
	{
		protected int minimum;
		protected int maximum;
		protected int main_step;  // main division step : logical unit
		protected int sub_step;   // sub divsion step : logical unit
		protected int step_min_dot; // minmum step division (dot)
		protected int mov_min_dot; // minimum mouse movement step (dot)
		protected int mov_step; // mouse movement step

		public RulerScale()
		{
			minimum = 0;
			maximum = 100;
			main_step = 5000;
			sub_step = 1000;
			step_min_dot = 20;
			mov_min_dot = 5;
			mov_step = 10;
		}

		public int Minimum
		{
			get { return minimum; }
			set { minimum = value; }
		}

		public int Maximum
		{
			get { return maximum; }
			set { maximum = value; }
		}

		public int MainStep
		{
			get { return main_step; }
			set { main_step = value; }
		}

		public int SubStep
		{
			get { return sub_step; }
			set { sub_step = value; }
		}

		public int MovStep
		{
			get { return mov_step; }
			set { mov_step = value; }
		}

		/// <exception cref="System.InvalidOperationException">invalid dot to logical unit value</exception>
		public void RecalcStep(LogicalUnitBase lus)
		{
			// vv is the power of ten and vd the leading digit of the logical length of
			// step_min_dot dots; vd is then raised by one, so the step is never shorter than that
			// many dots.
			Pair<int, int> vvd = RoundNumber(lus, step_min_dot);
			int vv = vvd.First;
			int vd = vvd.Second;

			vd++;

			// Example: 20 dots = 340 units gives vv 100, vd 3 then 4, so sub = 500 and main =
			// 1000.
			switch (vd)
			{
				case 1:
					// sub == v, main = v * 5
					sub_step = vd * vv;
					main_step = sub_step * 5;
					break;
				case 2:
					// sub == v, main = v *5
					sub_step = vd * vv;
					main_step = sub_step * 5;
					break;
				case 3:
				case 4:
				case 5:
					// sub = 5 * v, main = 10*v
					sub_step = 5 * vv;
					main_step = sub_step * 2;
					break;
				default:
					// sub = 10 * v, main = 5 * sub
					sub_step = 10 * vv;
					main_step = sub_step * 5;
					break;
			}

			Pair<int, int> vvmd = RoundNumber(lus, mov_min_dot);
			vv = vvmd.First;
		    vd = vvmd.Second;

			vd++;
			mov_step = vd * vv;

			// If sub_step is not a multiple of the snap step, pick the largest divisor of sub_step
			// no larger than the snap step, so snap positions land on every sub division. Example:
			// sub 500, mov 60 gives ndiv 9, then 8, 7, 6, 5, and mov becomes 100.
			int remain = sub_step % mov_step;
			if (remain != 0)
			{
				int ndiv = sub_step / mov_step + 1;
				int subdiv = sub_step / ndiv;
				while (sub_step % subdiv != 0)
				{
					ndiv--;
					subdiv = sub_step / ndiv;
				}

				mov_step = subdiv;
			}
		}

		/// <exception cref="System.InvalidOperationException">invalid dot to logical unit value</exception>
		protected Pair<int, int> RoundNumber(LogicalUnitBase lus, int min_dot)
		{
			// Throws if the logical length is zero or negative, because Log10 then gives no usable
			// power of ten.
			int lud  = lus.DP2LPVec(min_dot);
			int vp    = (int)Math.Log10(lud);			
			int vv   = (int)Math.Pow(10, vp);
			int vd   = lud / vv;
			
			return new Pair<int, int>(vv, vd);
		}

		/// <summary>
		/// Rounds src to the nearest multiple of mov_step; an exact half rounds down. Example with
		/// step 10: 15 gives 10 and 16 gives 20. The remainder is taken as non-negative, so negative
		/// src rounds the same way: -16 gives -20 and -14 gives -10.
		/// </summary>
		public int MouseMoveTrim(int src)
		{
			int mod = src % mov_step;
			if (mod < 0) mod += mov_step;
			if (mod == 0) return src;
			int hmov = mov_step / 2;
			if (mod > hmov)
			{
				return src - mod + mov_step;
			}

			return src - mod;
		}
	}
}
