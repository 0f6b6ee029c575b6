/*
 * Replaces a whole shape in the document with a new version as an undoable command, optionally
 * under a different uid. CreateCommand takes the stored shape as the old state and a Clone() of
 * the given shape as the new one. It returns null when the stored shape equals the given one.
 * Execute and Undo each put a fresh Clone() of the stored state into DocShapes through Replace,
 * choosing the two- or three-argument form by whether the two uids match.
 */
using System;

using WelmeRex.StdLib.BaseUtil;

using WelmeRex.ShapeLib.VEShapes;

using WelmeRex.Beldavia.BeldaviaShapeCommons;
using WelmeRex.Beldavia.BeldaviaShapes;

namespace WelmeRex.Beldavia.BeldaviaDrawTool
{
    /// <summary>
    /// 図おり図形を更新するコマンド
    /// </summary>
    public class CmdShapeUpdate : AdtCommandBase
    {
        protected ShapeBase _newShape;
        protected ShapeBase _oldShape;

        ///	<summary>
        ///	コンストラクタ
        ///	</summary>
        ///	<param name="m">親モデル</param>
        public CmdShapeUpdate(AdtModel m, ShapeBase nshp, ShapeBase oshp): base(m)
        {
            _newShape = nshp;
            _oldShape = oshp;
        }
        /// <summary>
        /// 内容一致
        /// </summary>
        public static CmdShapeUpdate CreateCommand(AdtModel model, ShapeBase shp)
        {
            // The stored shape itself becomes the old state. object.Equals returns true for the
            // same reference and otherwise defers to the shape's own Equals.
            var old = (ShapeBase)model.DocShapes.Dic[shp.Uid];
            if (object.Equals(old, shp)) return null;

            ShapeBase nshp = (ShapeBase)shp.Clone();
            return new CmdShapeUpdate(model, nshp, old);
        }
        /// <summary>
        /// 内容一致
        /// </summary>
        public static CmdShapeUpdate CreateCommand(AdtModel model, ShapeBase shp, string oldUid)
        {
            // With the same uid this falls back to the first overload and its equality check. With
            // a different uid a command is always built, taking the old shape from oldUid.
            if (shp.Uid == oldUid)return CreateCommand(model, shp);

            var old = (ShapeBase)model.DocShapes.Dic[oldUid];
            ShapeBase nshp = (ShapeBase)shp.Clone();
            return new CmdShapeUpdate(model, nshp, old);
        }


        /// <summary>
        /// コマンドを実行する
        /// </summary>
       override public void Execute()
       {
           // The instance given to Replace is the one returned by Clone(), not _newShape, so each
           // Execute starts from the stored new state.
           ShapeBase new_shp = (ShapeBase)_newShape.Clone();

           // Hints go out with the old uid before the swap and with the new uid after it.
           ref_model.UpdateAllViews(HintShapeID.Create(_oldShape.Uid));
           ref_model.UpdateAllViews(HintMoldDestroy.Create(_oldShape.Uid));

           // When the uids differ, the three-argument Replace gets the old key, the new uid and
           // the new shape.
           if (_newShape.Uid == _oldShape.Uid)
               ref_model.DocShapes.Replace(new_shp.Uid, new_shp);
           else
               ref_model.DocShapes.Replace(_oldShape.Uid, new_shp.Uid, new_shp);

           ref_model.UpdateAllViews(HintShapeID.Create(new_shp.Uid));
           ref_model.SetModify();
       }

        /// <summary>
        /// アンドゥーする
        /// </summary>
        override public void Undo()
        {
            ShapeBase old_shp = (ShapeBase)_oldShape.Clone();
            ref_model.UpdateAllViews(HintMoldDestroy.Create(_newShape.Uid));
            
            // Undo mirrors Execute with the roles swapped: the key of _newShape is replaced by a
            // clone of _oldShape.
            if (_newShape.Uid == _oldShape.Uid)
                ref_model.DocShapes.Replace(old_shp.Uid, old_shp);
            else
                ref_model.DocShapes.Replace(_newShape.Uid, old_shp.Uid, old_shp);
        }

    }
}
