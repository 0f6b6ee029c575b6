using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace WelmeRex.Beldavia.BeldaviaDrawTool
{
    /// <summary>
    /// 形式を選択して貼り付けダイアログ
    /// </summary>
    public partial class PasteAsForm : Form
    {
        /// <summary>
        /// Display names and clipboard formats, in the order they were added.
        /// </summary>
        private List<string> names = new List<string>();
        private List<string> formats = new List<string>();

        public PasteAsForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 貼り付け可能な形式を追加
        /// </summary>
        /// <param name="name">表示名</param>
        /// <param name="format">クリップボード形式</param>
        public void AddPastable(string name, string format)
        {
            names.Add(name);
            formats.Add(format);
        }

        /// <summary>
        /// 追加した形式を一覧に表示
        /// </summary>
        public void Setup()
        {
            listFormat.Items.Clear();
            foreach (string name in names)
            {
                listFormat.Items.Add(name);
            }
            if (listFormat.Items.Count > 0)
            {
                listFormat.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// 選択された形式。AddPastable に渡された文字列そのものを返します。なければ null
        /// </summary>
        public object GetResult()
        {
            // The caller compares the result by reference, so the stored instance is returned.
            if (listFormat.SelectedIndex < 0)
            {
                return null;
            }
            return formats[listFormat.SelectedIndex];
        }

        private void listFormat_DoubleClick(object sender, EventArgs e)
        {
            if (listFormat.SelectedIndex >= 0)
            {
                DialogResult = DialogResult.OK;
            }
        }
    }
}
