/*
 * Undoable addition of several shapes. Uids that are already taken are cleared in CreateCommand
 * and generated in Execute. Each shape goes into the document as a clone and is announced to the
 * views.
 */
using System;
using System.Collections.Generic;

using WelmeRex.Beldavia.BeldaviaShapeCommons;

namespace WelmeRex.Beldavia.BeldaviaDrawTool
{
	public class CmdShapesAdd : AdtCommandBase
	{
		public List<ShapeBase> add_shapes;

		public CmdShapesAdd(AdtModel m, List<ShapeBase> shps) : base(m) { add_shapes = shps; }

		public static CmdShapesAdd CreateCommand(AdtModel m, List<ShapeBase> shps)
		{
			foreach(ShapeBase shp in shps)
			{
				if( shp.Uid != null )
				{
					if( m.DocShapes.Dic.ContainsKey(shp.Uid) ) shp.Uid = null;
				}
			}
			return(new CmdShapesAdd(m, shps));
		}


		public override void Execute()
		{
			foreach( ShapeBase shp in add_shapes )
			{
				// The generated uid is written onto the command's shape, so Undo and any redo use
				// the same key.
				if (String.IsNullOrEmpty(shp.Uid))
				{
					shp.Uid = ref_model.MakeShapeUid(shp);
					if (shp.Uid == null) throw new Exception("シェイプのUIDが作成できない");
				}

				ShapeBase sp = (ShapeBase)shp.Clone();
				ref_model.DocShapes.Add(sp.Uid, sp);
				ref_model.UpdateAllViews(HintShapeID.Create(sp.Uid));
			}

			ref_model.SetModify();
		}

		public override void Undo()
		{
			foreach( ShapeBase shp in add_shapes )
			{
				// Undo stops at the first uid that is not in the document and leaves any later
				// shapes as they are.
				if (!ref_model.DocShapes.Dic.ContainsKey(shp.Uid)) return;
				ref_model.DocShapes.Remove(shp.Uid);
				ref_model.UpdateAllViews(HintMoldDestroy.Create(shp.Uid));
			}
		}


	}//fed-of-class
}//fed-of-namespace
