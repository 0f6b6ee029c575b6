/*
 * Changes the drawing order of selected shapes as an undoable command. The two factory methods
 * keep only unlocked shapes, copy their uids, and return null when none remain. The flag each one
 * passes decides which DocShapes method Execute calls. Execute records the full key sequence
 * before moving anything, and Undo restores that whole sequence with SetSequence, so Undo depends
 * on Execute having run.
 */
using System;
using System.Collections.Generic;
using System.Linq;


using WelmeRex.Beldavia.BeldaviaShapeCommons;
using WelmeRex.Beldavia.BeldaviaShapes;

using WelmeRex.ShapeLib.VEShapes;

namespace WelmeRex.Beldavia.BeldaviaDrawTool
{
    /// <summary>
    /// 図形の重なり順コマンド
    /// </summary>
    public class CmdShapeZMove : AdtCommandBase
    {
        /// <summary>
        /// mov_uids holds the shapes to move. seq_old is filled only by Execute and holds the
        /// complete order of document keys before the move.
        /// </summary>
        protected List<string> mov_uids;
        protected List<string> seq_old;
        /// <summary>
        /// When true, Execute passes each uid to DocShapes.ToBack; when false, it passes each uid
        /// to ToFront.
        /// </summary>
        protected bool is_move_top = true;

        ///	<summary>
        ///	コンストラクタ
        ///	</summary>
        ///	<param name="m">親モデル</param>
        public CmdShapeZMove(AdtModel m, List<string> uids, bool mov_top) : base(m)
        {
            mov_uids = uids;
            is_move_top = mov_top;
        }

        //=====================================================


        /// <summary>
        /// 選択した図形を最上位にするコマンド生成（beldavia.NET2016)
        /// </summary>
        public static CmdShapeZMove CreateCommandTop(AdtModel model, List<VEShape> shapes)
        {
            List<string> uids = new List<string>(shapes.Count);
            //ロックしていない図形に限る
            shapes.ForEach((shp) => {
                // Each shape must be a ShapeBase for the lock test. Locked shapes are skipped, so
                // a selection of only locked shapes yields null.
                if (!(shp as ShapeBase).IsLocked)
                {
                    uids.Add(string.Copy(shp.Uid));
                }
            });
            if (uids.Count == 0)return null;
            return new CmdShapeZMove(model, uids, true);
        }
        /// <summary>
        /// 選択した図形を最背面にするコマンド生成　(beldavia.NET2016)
        /// </summary>
        public static CmdShapeZMove CreateCommandBack(AdtModel model, List<VEShape> shapes)
        {
            List<string> uids = new List<string>(shapes.Count);
            //ロックしていない図形に限る
            shapes.ForEach((shp) => {
                if (!(shp as ShapeBase).IsLocked)
                {
                    uids.Add(string.Copy(shp.Uid));
                }
            });
            if (uids.Count == 0) return null;
            return new CmdShapeZMove(model, uids, false);
        }

        //=====================================================

        /// <summary>
        /// コマンドを実行する
        /// </summary>
       override public void Execute()
       {
           // The sequence is taken before any move so that Undo can restore the order of every
           // shape, not only the moved ones.
           seq_old = ref_model.DocShapes.SequenceKey();
           // Shapes move one at a time in mov_uids order. With [A, B], A is moved first and B
           // last, so B's move is applied after A's.
           mov_uids.ForEach((uid) =>
           {
               var shp = ref_model.DocShapes.Dic[uid];
               ref_model.UpdateAllViews(HintShapeID.Create(shp.Uid));
               ref_model.UpdateAllViews(HintMoldDestroy.Create(shp.Uid));
               if (is_move_top) {           
                   ref_model.DocShapes.ToBack(uid);
               }else{
                   ref_model.DocShapes.ToFront(uid);
               }
               ref_model.UpdateAllViews(HintShapeID.Create(shp.Uid));
            });
            ref_model.SetModify();
       }

        /// <summary>
        /// アンドゥーする
        /// </summary>
        override public void Undo()
        {
            // Setting the saved sequence reverses all moves at once. Each key in it then gets a
            // mold-destroy hint, including shapes that were not moved.
            ref_model.DocShapes.SetSequence(seq_old);
            foreach (var z in seq_old) {
                ref_model.UpdateAllViews(HintMoldDestroy.Create(z));
            }
       }

    }
}
