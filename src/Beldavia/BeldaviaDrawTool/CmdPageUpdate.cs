using System;

using WelmeRex.DrawUtil.PageSettings;

namespace WelmeRex.Beldavia.BeldaviaDrawTool
{
	/// <summary>
	/// Undoable page-size change. CreateCommand returns null when Object.Equals finds the requested
	/// setting equal to the current one. It stores a clone of the new setting and the model's
	/// current instance as the old one. Execute and Undo assign clones, so the model never holds
	/// the objects the command keeps.
	/// </summary>
	public class CmdPageUpdate : AdtCommandBase
	{
		protected PageSizeSetting new_pss;
		protected PageSizeSetting old_pss;

		public CmdPageUpdate(AdtModel m, PageSizeSetting npss, PageSizeSetting opss) : base(m) { new_pss = npss; old_pss = opss;  }

		public static CmdPageUpdate CreateCommand(AdtModel model, PageSizeSetting pss)
		{
			PageSizeSetting org = model.PageSize;

			if( Object.Equals(org, pss) ) return(null);

			return(new CmdPageUpdate(model, (PageSizeSetting)pss.Clone(), org));
		}


		public override void Execute()
		{
			ref_model.PageSize = (PageSizeSetting)new_pss.Clone();
			ref_model.UpdateAllViews(new HintPageSet(null));
			ref_model.SetModify();
		}
		

		public override void Undo()
		{
			ref_model.PageSize = (PageSizeSetting)old_pss.Clone();
			ref_model.UpdateAllViews(new HintPageSet(null));
		}



	}//fed-of-class
}//fed-of-namespace
