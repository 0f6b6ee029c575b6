/*
 * Provides two undoable commands that change the displayed text of shapes in the document model.
 * One handles a batch of shapes reached through their main edge, and the other handles a single
 * text rectangle or text line. Each static CreateCommand compares the current text with the
 * requested one and returns null when there is nothing to change, so callers get a command only
 * for a real edit. Execute writes the new text and Undo writes back the old one, both surrounding
 * the change with view hints sent through ref_model. The single-shape command captures its old
 * text inside Execute, so its Undo relies on Execute having run first.
 */
using System.Collections.Generic;
using System.Linq;

using WelmeRex.StdLib.BaseUtil;

using WelmeRex.ShapeLib.VEShapes;

using WelmeRex.Beldavia.BeldaviaShapeCommons;
using WelmeRex.Beldavia.BeldaviaShapes;

namespace WelmeRex.Beldavia.BeldaviaDrawTool
{
    /// <summary>
    /// 図おり図形を更新するコマンド
    /// </summary>
    public class CmdShapesTextUpdate : AdtCommandBase
    {
        /// <summary>
        /// _shpUids, _newTexts and _oldTexts are parallel lists, so index i of each refers to the
        /// same shape.
        /// </summary>
        protected List<string> _shpUids;
        protected List<string> _newTexts;
        protected List<string> _oldTexts;

        ///	<summary>
        ///	コンストラクタ
        ///	</summary>
        ///	<param name="m">親モデル</param>
        public CmdShapesTextUpdate(AdtModel m, List<string> uids, List<string> newTxts, List<string> oldTxts): base(m)
        {
            _shpUids = uids;
            _newTexts = newTxts;
            _oldTexts = oldTxts;
        }
        /// <summary>
        /// 内容一致
        /// </summary>
        public static CmdShapesTextUpdate CreateCommand(AdtModel model, List<Pack2<string, string>> dats)
        {
            var uids = new List<string>(dats.Count);
            var ntxts = new List<string>(dats.Count);
            var otxts = new List<string>(dats.Count);

            // Only pairs whose text differs from the shape's current text are kept. For input
            // [(A,"x"),(B,"y")] where A shows "x" and B shows "z", the command holds uids [B], new
            // texts ["y"] and old texts ["z"].
            foreach(var zu in dats) {
                var uid = zu.Member1;
                var txt = zu.Member2;
                // Each uid is expected to be a key of DocShapes.Dic whose shape is a ShapeBase
                // with a main edge implementing IHaveTextParam.
                var shp = model.DocShapes.Dic[uid] as ShapeBase;
                var edg = shp.GetMainEdge() as IHaveTextParam;
                if (edg.TextParam.DispText != txt){
                    uids.Add(uid);
                    ntxts.Add(txt);
                    otxts.Add(edg.TextParam.DispText);
                }
            }
            // Returning null when no text would change lets the caller skip an empty command.
            if (uids.Count == 0) return null;
            return new CmdShapesTextUpdate(model, uids, ntxts, otxts);
        }


        /// <summary>
        /// コマンドを実行する
        /// </summary>
        override public void Execute()
       {
           for(int i = 0; i < _shpUids.Count; i++){
               var uid = _shpUids[i];
               var txt = _newTexts[i];
               // Views get the shape id before the text changes, then a mold-destroy hint and the
               // id again once the new text is set.
               ref_model.UpdateAllViews(HintShapeID.Create(uid));
               var shp = ref_model.DocShapes.Dic[uid] as ShapeBase;
               var edg = shp.GetMainEdge() as IHaveTextParam;
               edg.TextParam.DispText = txt;
               ref_model.UpdateAllViews(HintMoldDestroy.Create(uid));
               ref_model.UpdateAllViews(HintShapeID.Create(uid));

           }
           // The model is marked modified once, after every listed shape has been updated.
           ref_model.SetModify();
       }

        /// <summary>
        /// アンドゥーする
        /// </summary>
        override public void Undo()
        {
            // Undo walks the same indices as Execute and writes _oldTexts with the same hint
            // sequence.
            for (int i = 0; i < _shpUids.Count; i++)
            {
                var uid = _shpUids[i];
                var txt = _oldTexts[i];
                ref_model.UpdateAllViews(HintShapeID.Create(uid));
                var shp = ref_model.DocShapes.Dic[uid] as ShapeBase;
                var edg = shp.GetMainEdge() as IHaveTextParam;
                edg.TextParam.DispText = txt;
                ref_model.UpdateAllViews(HintMoldDestroy.Create(uid));
                ref_model.UpdateAllViews(HintShapeID.Create(uid));
            }
        }

    }
        /// <summary>
    /// 図おり図形を更新するコマンド
    /// </summary>
    public class CmdShapeTextUpdate : AdtCommandBase
    {
        protected string shp_id;
        protected string shp_txt_new;
        protected string shp_txt_old;

        ///	<summary>
        ///	コンストラクタ
        ///	</summary>
        ///	<param name="m">親モデル</param>
        public CmdShapeTextUpdate(AdtModel m, string id, string txtNew): base(m)
        {
            // The constructor stores copies of id and text; the old text stays null until Execute
            // reads it from the shape.
            shp_id = string.Copy(id);
            shp_txt_new = string.Copy(txtNew);
            shp_txt_old = null;
        }
        /// <summary>
        /// 内容一致
        /// </summary>
        public static CmdShapeTextUpdate CreateCommand(AdtModel model, string id, string txt)
        {
            // Returns null for an unknown id, for a text equal to the current one, or for a shape
            // that is neither a ShapeTextRect nor a ShapeTextLine.
            if (!model.DocShapes.Dic.ContainsKey(id)) return null;
            var shp = model.DocShapes.Dic[id];

            if (shp is ShapeTextRect)
            {
                if (((ShapeTextRect)shp).GetEdgeMain().TextParam.DispText == txt) return null;
                return new CmdShapeTextUpdate(model, id, txt);
            }
            if (shp is ShapeTextLine)
            {
                if (((ShapeTextLine)shp).GetEdgeMain().TextParam.DispText == txt) return null;
                return new CmdShapeTextUpdate(model, id, txt);
            }
            return null;
        }


        /// <summary>
        /// コマンドを実行する
        /// </summary>
       override public void Execute()
       {
           ref_model.UpdateAllViews(HintShapeID.Create(shp_id));
           // Only ShapeTextRect and ShapeTextLine shapes get new text; for any other type the
           // hints and SetModify still run but nothing is written.
           var shp = ref_model.DocShapes.Dic[shp_id] as VEShape;
           if (shp is ShapeTextRect) {
               var edg = ((ShapeTextRect)shp).GetEdgeMain();
               string keep = edg.TextParam.DispText;
               // The old text is captured on each run rather than at creation, so it reflects the
               // shape's text just before this Execute.
               shp_txt_old = string.Copy(keep);
               edg.TextParam.DispText = shp_txt_new;
           } else if(shp is ShapeTextLine){
               var edg = ((ShapeTextLine)shp).GetEdgeMain();
               string keep = edg.TextParam.DispText;
               shp_txt_old = string.Copy(keep);
               edg.TextParam.DispText = shp_txt_new;
           }
           ref_model.UpdateAllViews(HintMoldDestroy.Create(shp_id));
           ref_model.UpdateAllViews(HintShapeID.Create(shp_id));
           ref_model.SetModify();
       }

        /// <summary>
        /// アンドゥーする
        /// </summary>
        override public void Undo()
        {
            // Undo writes back shp_txt_old, which only Execute sets, and then sends just the
            // mold-destroy hint.
            var shp = ref_model.DocShapes.Dic[shp_id] as VEShape;
            if (shp is ShapeTextRect) {
                var edg = ((ShapeTextRect)shp).GetEdgeMain();
                edg.TextParam.DispText = shp_txt_old;
            } else if(shp is ShapeTextLine){
                var edg = ((ShapeTextLine)shp).GetEdgeMain();
                edg.TextParam.DispText = shp_txt_old;
            }

            ref_model.UpdateAllViews(HintMoldDestroy.Create(shp_id));
         }

    }
}
