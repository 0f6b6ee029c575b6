/*
 * A model-to-view hint that carries a source view and one of three invalidation options for
 * receivers to check.
 */
using WelmeRex.FW.Mvcc;

namespace WelmeRex.Beldavia.BeldaviaDrawTool
{
	internal class AdtHint : IMvccHint
	{
		public enum Invalid_Option
		{
			trust_receiver = 0,
			force_invalid = 1,
			no_invalid = 2,
		}

		protected object view;
		protected Invalid_Option invalid_opt;

		public AdtHint(object v, Invalid_Option opt) { view = v; invalid_opt = opt; }
		

		public object SourceView { get { return view; } set { view = value; } }
		public Invalid_Option InvalidOption { get { return invalid_opt; } set { invalid_opt = value; } }

		/// <summary>
		/// True only for force_invalid; trust_receiver, the zero value, makes both this and
		/// IsNoInvalid false.
		/// </summary>
		public bool IsForceInvalid { get { if( invalid_opt == Invalid_Option.force_invalid ) return true; return false; } }
		public bool IsNoInvalid { get { if( invalid_opt == Invalid_Option.no_invalid ) return true; return false; } }
	}//fed-of-class
}//fed-of-namespace
