/*
 * Undoable deletion of shapes. CreateCommand keeps only unlocked shapes and returns null if none
 * remain.
 */
using System.Collections.Generic;


using WelmeRex.ShapeLib.VEShapes;
using WelmeRex.StdLib.BaseUtil;

using WelmeRex.Beldavia.BeldaviaShapeCommons;

namespace WelmeRex.Beldavia.BeldaviaDrawTool
{

	public class CmdShapesDelete : AdtCommandBase
	{
		protected List<string> del_shp_uids;
		protected List<string> seq_shp_uids;
		protected List<ShapeBase> deleted_shapes;

		public CmdShapesDelete(AdtModel m, List<string> del_uids) : base(m) { del_shp_uids = del_uids; }

		public static CmdShapesDelete CreateCommand(AdtModel model, List<VEShape> shps)
		{
			List<string> del_uids = new List<string>(shps.Count);
			foreach (VEShape shp in shps)
			{
				ShapeBase bs = shp as ShapeBase;
				if(!bs.IsLocked)del_uids.Add(shp.Uid);
			}

			if (del_uids.Count == 0) return (null);

			return (new CmdShapesDelete(model, del_uids));
		}

		public override void Execute()
		{
			// The key order is captured before any removal, so Undo can put the restored shapes
			// back in their original positions with SetSequence.
			seq_shp_uids = ref_model.DocShapes.SequenceKey();
			deleted_shapes = new List<ShapeBase>(del_shp_uids.Count);
			foreach (string shp_ky in del_shp_uids)
			{
				ref_model.UpdateAllViews(HintShapeID.Create(shp_ky));
				VEShape shp = ref_model.DocShapes.Remove(shp_ky);
				ref_model.UpdateAllViews(HintMoldDestroy.Create(shp_ky));
				// The removed instances are kept, and Undo adds clones of them at the end before
				// restoring the recorded order.
				deleted_shapes.Add((ShapeBase)shp);
			}
		}


		public override void Undo()
		{
			foreach (ShapeBase shp in deleted_shapes)
			{
				ShapeBase shp2 = (ShapeBase)shp.Clone();
				ref_model.DocShapes.Add(shp2.Uid, shp2);
				ref_model.UpdateAllViews(HintShapeID.Create(shp2.Uid));

			}
			ref_model.DocShapes.SetSequence(seq_shp_uids);
		}


	}//fed-of-class
}//fed-of-namespace
