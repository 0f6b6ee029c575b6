/*
 * Defines page-frame pens in two matching lists. DGridGdiParams holds three PenParameter
 * definitions in PenIDs order (page, major division, minor division), and DGridGdiObjs creates one
 * Pen from each in the same order. The pens are built directly from the parameters, not taken from
 * a pool.
 */
using System.Drawing;
using System.Drawing.Drawing2D;

namespace WelmeRex.GuiLib.DrawingGrids
{
    using WelmeRex.DrawUtil.GdiUtils;

    // 独自形式の描画と、描画定義パラメタの関連クラス
    // （！独自描画仕様クラス！）
    #region PageViewer（ページ描画矩形枠の独自描画仕様）

    // PageViewer（ページ描画矩形枠の独自描画仕様）描画用 GDI 描画オブジェクト関連
    // 抱える GDI 描画オブジェクトのインスタンス作成用の定義パラメタを元に、GDI 描画オブジェクトのみを集約
    public class DGridGdiObjs : GdiObjects
    {
        public DGridGdiObjs(DGridGdiParams res)
            : base()
        {
            // The properties below read indexes 0 to 2, so res.PenParams must yield at least three
            // entries in Page, DivMajor, DivMinor order.
            pen_lst.Capacity = 3;
            foreach (PenParameter pr in res.PenParams)
                pen_lst.Add(pr.CreateGdiObject());
        }

        // 抱えている内容を公開、GDI描画オブジェクトを一時的に変更して描画パスに反映するのに使用
        // 変更目的が終わったら、元のGDI描画オブジェクトを戻してください。
        public Pen PagePen { get { return pen_lst[0]; } set { pen_lst[0] = value; } }
        /// <summary>
        /// The setter only swaps the list entry and does not dispose the replaced pen, so the
        /// caller keeps that pen and puts it back.
        /// </summary>
        public Pen DivMajorPen { get { return pen_lst[1]; } set { pen_lst[1] = value; } }
        public Pen DivMinorPen { get { return pen_lst[2]; } set { pen_lst[2] = value; } }
    }

    // PageViewer（ページ描画矩形枠の独自描画仕様）描画用 GDI 描画オブジェクト関連
    public class DGridGdiParams : GdiParams
    {
        /// <summary>
        /// NPenIDs is not a pen but the count, 3, used for the list capacity.
        /// </summary>
        public enum PenIDs { Page, DivMajor, DivMinor, NPenIDs }

        public DGridGdiParams() : base()
        {
            #region 以下リソースオブジェクト定義
            pen_res_lst.Capacity = (int)PenIDs.NPenIDs; // このリソースが抱えるべきGDIの定義数を予め明示しておく
            PenParameter penpage_res = new PenParameter();
            penpage_res.Color = Color.FromArgb(127, 127, 127);
            // Only the page pen gets Outset alignment; the division pens keep PenParameter's
            // defaults apart from their lighter grey.
            penpage_res.Alignment = PenAlignment.Outset;
            pen_res_lst.Add(penpage_res);
            PenParameter pendmajor_res = new PenParameter();
            pendmajor_res.Color = Color.FromArgb(224, 224, 224);
            pen_res_lst.Add(pendmajor_res);
            PenParameter pendminor_res = new PenParameter();
            pendminor_res.Color = Color.FromArgb(240, 240, 240);
            pen_res_lst.Add(pendminor_res);
            #endregion			
        }

        // 抱えている内容を公開
        public PenParameter PagePenParam { get { return pen_res_lst[(int)PenIDs.Page]; } set { pen_res_lst[(int)PenIDs.Page] = value; } }
        public PenParameter DivMajorPenParam { get { return pen_res_lst[(int)PenIDs.DivMajor]; } set { pen_res_lst[(int)PenIDs.DivMajor] = value; } }
        public PenParameter DivMinorPenParam { get { return pen_res_lst[(int)PenIDs.DivMinor]; } set { pen_res_lst[(int)PenIDs.DivMinor] = value; } }
    }
    #endregion // ［ページ描画矩形枠の独自描画仕様］

}
