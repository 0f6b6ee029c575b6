/*
 * Undoable move of a group of shapes by a point offset. CreateCommand keeps the live document
 * shapes as the old state and builds moved clones as the new state. Execute replaces each uid's
 * entry with a clone of its moved shape, and Undo puts the original objects back under the same
 * uids.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using System.Drawing;

using WelmeRex.ShapeLib.VEShapes;

using WelmeRex.Beldavia.BeldaviaShapeCommons;

namespace WelmeRex.Beldavia.BeldaviaDrawTool
{
	public class CmdShapeMove : AdtCommandBase
	{
		protected List<ShapeBase> new_shapes;
		protected List<ShapeBase> old_shapes;

		public CmdShapeMove(AdtModel m, List<ShapeBase> new_shps, List<ShapeBase> old_shps) : base(m) { new_shapes = new_shps; old_shapes = old_shps; }

		public static CmdShapeMove CreateCommand(AdtModel model, List<VEShape> shps, Point ptDelt)
		{
			List<ShapeBase> org_shps = new List<ShapeBase>(shps.Count);
			List<ShapeBase> new_shps = new List<ShapeBase>(shps.Count);
			foreach (VEShape shp in shps)
			{
				// The originals are not cloned: these are the very instances that Execute swaps
				// out and Undo restores.
				org_shps.Add((ShapeBase)shp);
				ShapeBase nshp = (ShapeBase)shp.Clone();
				nshp.MoveIndexed(ptDelt, true);
				new_shps.Add(nshp);
			}
			return (new CmdShapeMove(model, new_shps, org_shps));
		}



		public override void Execute()
		{
			foreach (ShapeBase shp in new_shapes)
			{
				// Cloning on each run keeps the stored moved shapes unchanged, so a redo after an
				// undo places the same positions again.
				ShapeBase new_shape = (ShapeBase)shp.Clone();
				ref_model.UpdateAllViews(HintShapeID.Create(new_shape.Uid));
				ref_model.UpdateAllViews(HintMoldDestroy.Create(new_shape.Uid));

				ref_model.DocShapes.Replace(new_shape.Uid, new_shape);
				ref_model.UpdateAllViews(HintShapeID.Create(new_shape.Uid));
			}
			ref_model.SetModify();
		}



		public override void Undo()
		{
			foreach (ShapeBase shp in old_shapes)
			{
				ref_model.UpdateAllViews(HintMoldDestroy.Create(shp.Uid));
				ref_model.DocShapes.Replace(shp.Uid, shp);
			}
		}


	}//fed-of-class
}//fed-of-namespace
