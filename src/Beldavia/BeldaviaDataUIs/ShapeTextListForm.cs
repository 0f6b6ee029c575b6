using System;
using System.Collections.Generic;
using System.Windows.Forms;

using WelmeRex.Beldavia.BeldaviaShapeCommons;
using WelmeRex.ShapeLib.VEShapes;
using WelmeRex.StdLib.BaseUtil;

namespace WelmeRex.Beldavia.BeldaviaDataUIs
{
    /// <summary>
    /// 文字列シェイプ一覧ダイアログ。各シェイプの文字列を一覧で編集します。
    /// </summary>
    public partial class ShapeTextListForm : Form
    {
        /// <summary>
        /// 適用 (OK を含む) が押された時。GetData で編集内容を取得してください。
        /// </summary>
        public event Action Apply;

        public ShapeTextListForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 文字列を持つシェイプを一覧に表示
        /// </summary>
        /// <returns>表示するものがなければ false</returns>
        public bool Setup(Dictionary<string, VEShape> shapes)
        {
            gridText.Rows.Clear();
            foreach (VEShape vshp in shapes.Values)
            {
                // A shape has text when its main edge carries text parameters.
                ShapeBase shp = vshp as ShapeBase;
                if (shp == null)
                {
                    continue;
                }
                IHaveTextParam edg = shp.GetMainEdge() as IHaveTextParam;
                if (edg == null)
                {
                    continue;
                }
                gridText.Rows.Add(shp.Uid, shp.ShapeDispName, edg.TextParam.DispText);
            }
            return gridText.Rows.Count > 0;
        }

        /// <summary>
        /// 一覧の文字列を取得
        /// </summary>
        /// <returns>(シェイプID, 文字列) のリスト</returns>
        public List<Pack2<string, string>> GetData()
        {
            // Every row is returned; unchanged texts are dropped by the update command.
            var res = new List<Pack2<string, string>>(gridText.Rows.Count);
            foreach (DataGridViewRow row in gridText.Rows)
            {
                string uid = (string)row.Cells[0].Value;
                string txt = row.Cells[2].Value as string;
                res.Add(new Pack2<string, string>(uid, txt ?? ""));
            }
            return res;
        }

        private void DoApply()
        {
            // A cell still being edited is committed first.
            gridText.EndEdit();
            if (Apply != null)
            {
                Apply();
            }
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            DoApply();
            DialogResult = DialogResult.OK;
        }

        private void buttonApply_Click(object sender, EventArgs e)
        {
            DoApply();
        }
    }
}
