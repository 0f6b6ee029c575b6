/*
 * Base view holding references to its model and controller. AdtModel sets and clears Model in
 * AddView, RemoveView and Destroy. Subclasses override OnUpdateModel to react to hints and Destroy
 * to release resources.
 */
using WelmeRex.FW.Mvcc;

namespace WelmeRex.Beldavia.BeldaviaDrawTool
{
	public class AdtView : IMvccView<AdtModel>
	{
		protected AdtModel ref_doc;
		protected AdtController ref_cont;

		public AdtView() : base() { ref_doc = null; }
		public AdtController RefController
		{
			get { return ref_cont; }
			set { ref_cont = value; }
		}


		public virtual void OnUpdateModel(IMvccHint hint) { }

		public bool IsConnectedModel { get { return ref_doc != null; } }

		public AdtModel Model
		{
			get { return ref_doc; }
			set { ref_doc = value; }
		}

		public virtual void Destroy() { }



	}//fed-of-class
}//fed-of-namespace
