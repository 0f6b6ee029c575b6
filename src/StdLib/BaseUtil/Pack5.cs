/*
 * Holds five values as the settable Member1 to Member5. The parameterless constructor leaves all
 * five at their type defaults.
 */
namespace WelmeRex.StdLib.BaseUtil
{
	public class Pack5<T1, T2, T3, T4, T5>
	{
		public Pack5()
		{}

		public Pack5(T1 t1, T2 t2, T3 t3, T4 t4, T5 t5)
		{
			this.Member1 = t1;
			this.Member2 = t2;
			this.Member3 = t3;
			this.Member4 = t4;
			this.Member5 = t5;
		}

		public T1 Member1 { get; set; }

		public T2 Member2 { get; set; }

		public T3 Member3 { get; set; }
		
		public T4 Member4 { get; set; }

		public T5 Member5 { get; set; }
	}
}
