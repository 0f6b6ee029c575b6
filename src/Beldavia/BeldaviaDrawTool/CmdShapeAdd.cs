using System;


using WelmeRex.Beldavia.BeldaviaShapeCommons;

namespace WelmeRex.Beldavia.BeldaviaDrawTool
{
	/// <summary>
	/// Undoable addition of one shape. CreateCommand clears a uid that is already in use, and
	/// Execute then generates one with MakeShapeUid.
	/// </summary>
	public class CmdShapeAdd : AdtCommandBase
	{
		protected ShapeBase shape;

		public CmdShapeAdd(AdtModel m, ShapeBase s)
			: base(m)
		{
			shape = s;
		}

		public static CmdShapeAdd CreateCommand(AdtModel m, ShapeBase shp)
		{
			if (shp.Uid != null)
			{
				if( m.DocShapes.Dic.ContainsKey(shp.Uid) ) shp.Uid = null;
			}
			return (new CmdShapeAdd(m, shp));
		}

		public string ShapeID { get { return shape.Uid; } }

		public override void Execute()
		{
			if (String.IsNullOrEmpty(shape.Uid))
			{
				shape.Uid = ref_model.MakeShapeUid(shape);
				if (shape.Uid == null) throw new Exception("シェイプのUIDが作成できない");
			}

			// The document gets a clone, while the generated uid stays on the command's own shape.
			// This lets ShapeID and Undo find the entry, and a redo reuses the same uid.
			ShapeBase shp = (ShapeBase) shape.Clone();
			if( ref_model.DocShapes.Dic.ContainsKey(shp.Uid) ) throw new Exception("すでに同じキーのシェイプが存在する");
			ref_model.DocShapes.Add(shp.Uid, shp);
			ref_model.UpdateAllViews(HintShapeID.Create(shp.Uid));

			ref_model.SetModify();
		}

		public override void Undo()
		{
			if( !ref_model.DocShapes.Dic.ContainsKey(shape.Uid) ) return;
			ref_model.DocShapes.Remove(shape.Uid);
			ref_model.UpdateAllViews( HintMoldDestroy.Create(shape.Uid) );
		}
	}//fed-of-class
}//fed-of-namespace
