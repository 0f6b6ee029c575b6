using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace WelmeRex.Beldavia.BeldaviaDataUIs
{
    /// <summary>
    /// シェイプ一つのカスタムデータ編集ダイアログ
    /// </summary>
    public partial class CustomDataForm : Form
    {
        /// <summary>
        /// Whether the shape had no custom data list at all (null), as opposed to an empty one.
        /// </summary>
        private bool wasNull;

        /// <summary>
        /// The list built from the grid when OK is pressed.
        /// </summary>
        private SortedList<string, string> result;

        public CustomDataForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// カスタムデータを表示
        /// </summary>
        /// <param name="cd">カスタムデータ、null はデータなし</param>
        /// <param name="uid">シェイプのID</param>
        public void Setup(SortedList<string, string> cd, string uid)
        {
            labelUid.Text = "ID: " + uid;
            wasNull = (cd == null);
            result = cd;

            gridData.Rows.Clear();
            if (cd != null)
            {
                foreach (var item in cd)
                {
                    gridData.Rows.Add(item.Key, item.Value);
                }
            }
        }

        /// <summary>
        /// 編集したカスタムデータを取得
        /// </summary>
        public SortedList<string, string> GetData()
        {
            return result;
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            gridData.EndEdit();

            var cd = new SortedList<string, string>();
            foreach (DataGridViewRow row in gridData.Rows)
            {
                if (row.IsNewRow)
                {
                    continue;
                }
                string key = row.Cells[0].Value as string;
                string val = row.Cells[1].Value as string;
                // A row without a key is not stored.
                if (string.IsNullOrEmpty(key))
                {
                    continue;
                }
                // SortedList holds each key once, so a repeated key keeps the dialog open.
                if (cd.ContainsKey(key))
                {
                    MessageBox.Show(this, "キー「" + key + "」が重複しています", this.Text,
                        MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    gridData.CurrentCell = row.Cells[0];
                    return;
                }
                cd.Add(key, val ?? "");
            }

            // A shape that had no list and still has no rows keeps null, so nothing changes.
            if (cd.Count == 0 && wasNull)
            {
                cd = null;
            }
            result = cd;
            DialogResult = DialogResult.OK;
        }
    }
}
