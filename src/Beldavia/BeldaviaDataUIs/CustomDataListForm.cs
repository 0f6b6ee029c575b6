using System;
using System.Collections.Generic;
using System.Windows.Forms;

using WelmeRex.Beldavia.BeldaviaShapeCommons;
using WelmeRex.ShapeLib.VEShapes;
using WelmeRex.StdLib.BaseUtil;
using WelmeRex.StdLib.ExCollections;

namespace WelmeRex.Beldavia.BeldaviaDataUIs
{
    /// <summary>
    /// カスタムデータ一覧ダイアログ。各シェイプのカスタムデータの値を一覧で編集します。
    /// </summary>
    public partial class CustomDataListForm : Form
    {
        /// <summary>
        /// Shapes shown in the grid with their custom data as it was at Setup. Each grid row's Tag
        /// is the index of its shape in this list.
        /// </summary>
        private List<Pack2<string, SortedList<string, string>>> shapes = new List<Pack2<string, SortedList<string, string>>>();

        public CustomDataListForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// カスタムデータを持つシェイプを一覧に表示
        /// </summary>
        /// <returns>表示するものがなければ false</returns>
        public bool Setup(TDicLinkedList<string, VEShape> doc_shapes)
        {
            shapes.Clear();
            gridData.Rows.Clear();

            // Shapes are listed in drawing order.
            foreach (VEShape vshp in doc_shapes.Seq)
            {
                ShapeBase shp = vshp as ShapeBase;
                if (shp == null || shp.CustomData == null || shp.CustomData.Count == 0)
                {
                    continue;
                }

                int index = shapes.Count;
                shapes.Add(new Pack2<string, SortedList<string, string>>(shp.Uid, shp.CustomData));
                foreach (var item in shp.CustomData)
                {
                    int row = gridData.Rows.Add(shp.Uid, shp.ShapeDispName, item.Key, item.Value);
                    gridData.Rows[row].Tag = index;
                }
            }

            return shapes.Count > 0;
        }

        /// <summary>
        /// 値が変更されたシェイプのカスタムデータを取得
        /// </summary>
        /// <returns>(シェイプID, カスタムデータ) のリスト</returns>
        public List<Pack2<string, SortedList<string, string>>> GetData()
        {
            // Each shape's list is rebuilt from a copy of its original with the values of its rows.
            var lists = new List<SortedList<string, string>>(shapes.Count);
            foreach (var pk in shapes)
            {
                lists.Add(ShapeBase.CloneCustomData(pk.Member2));
            }
            foreach (DataGridViewRow row in gridData.Rows)
            {
                string key = (string)row.Cells[2].Value;
                string val = row.Cells[3].Value as string;
                lists[(int)row.Tag][key] = val ?? "";
            }

            var res = new List<Pack2<string, SortedList<string, string>>>();
            for (int i = 0; i < shapes.Count; ++i)
            {
                if (!ShapeBase.IsEqualsCustomData(shapes[i].Member2, lists[i]))
                {
                    res.Add(new Pack2<string, SortedList<string, string>>(shapes[i].Member1, lists[i]));
                }
            }
            return res;
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            // A cell still being edited is committed before the dialog closes.
            gridData.EndEdit();
            DialogResult = DialogResult.OK;
        }
    }
}
