using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;

namespace WelmeRex.Beldavia.BeldaviaDrawTool
{
    /// <summary>
    /// キーの設定ダイアログ
    /// </summary>
    public partial class KeyCustomizeForm : Form
    {
        /// <summary>
        /// The table being edited. It is a copy, so Cancel leaves the caller's table untouched.
        /// </summary>
        private ShortcutCommand keyCom;

        /// <summary>
        /// The key combination last pressed in textKey; Keys.None until a key is pressed.
        /// </summary>
        private Keys inputKey = Keys.None;

        public KeyCustomizeForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// キー設定を画面に表示
        /// </summary>
        public void SetUI(ShortcutCommand sc)
        {
            keyCom = (ShortcutCommand)sc.Clone();

            listCommand.Items.Clear();
            foreach (ShortcutCommand.Coms com in Enum.GetValues(typeof(ShortcutCommand.Coms)))
            {
                if (com == ShortcutCommand.Coms.Unknown)
                {
                    continue;
                }
                var item = new ListViewItem(ShortcutCommand.GetCommandName(com));
                item.SubItems.Add("");
                item.Tag = com;
                listCommand.Items.Add(item);
            }
            UpdateKeyList();

            if (listCommand.Items.Count > 0)
            {
                listCommand.Items[0].Selected = true;
            }
        }

        /// <summary>
        /// 編集したキー設定を取得
        /// </summary>
        public ShortcutCommand GetData()
        {
            return keyCom;
        }

        /// <summary>
        /// 各コマンドのキー表示を更新
        /// </summary>
        private void UpdateKeyList()
        {
            foreach (ListViewItem item in listCommand.Items)
            {
                item.SubItems[1].Text = keyCom.ShortcutKeyStr((ShortcutCommand.Coms)item.Tag);
            }
        }

        /// <summary>
        /// 選択中のコマンド、なければ Unknown
        /// </summary>
        private ShortcutCommand.Coms SelectedCommand
        {
            get
            {
                if (listCommand.SelectedItems.Count == 0)
                {
                    return ShortcutCommand.Coms.Unknown;
                }
                return (ShortcutCommand.Coms)listCommand.SelectedItems[0].Tag;
            }
        }

        /// <summary>
        /// Same text form as ShortcutCommand.ShortcutKeyStr, for one key.
        /// </summary>
        private static string KeyText(Keys k)
        {
            StringBuilder sb = new StringBuilder();
            if ((k & Keys.Control) == Keys.Control)
            {
                sb.Append("Ctrl+");
            }
            if ((k & Keys.Shift) == Keys.Shift)
            {
                sb.Append("Shift+");
            }
            if ((k & Keys.Alt) == Keys.Alt)
            {
                sb.Append("Alt+");
            }
            Keys code = k & Keys.KeyCode;
            if (code != Keys.None)
            {
                sb.Append(code.ToString());
            }
            return sb.ToString();
        }

        private void textKey_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            // Keys such as Tab, Enter and the arrows would otherwise move the focus or press a
            // button instead of being recorded.
            e.IsInputKey = true;
        }

        private void textKey_KeyDown(object sender, KeyEventArgs e)
        {
            e.Handled = true;
            e.SuppressKeyPress = true;

            // A modifier pressed alone only shows the modifiers; the combination is taken when a
            // non-modifier key comes with it.
            switch (e.KeyCode)
            {
                case Keys.ShiftKey:
                case Keys.ControlKey:
                case Keys.Menu:
                    textKey.Text = KeyText(e.Modifiers);
                    inputKey = Keys.None;
                    return;
            }

            inputKey = e.KeyData;
            textKey.Text = KeyText(inputKey);
        }

        private void buttonAssign_Click(object sender, EventArgs e)
        {
            ShortcutCommand.Coms com = SelectedCommand;
            if (com == ShortcutCommand.Coms.Unknown || inputKey == Keys.None)
            {
                return;
            }

            if (keyCom.IsExistShortcut(inputKey))
            {
                ShortcutCommand.Coms used = keyCom.GetShortcutCommand(inputKey);
                if (used == com)
                {
                    return;
                }
                // One key runs one command, so a key bound elsewhere must be released there first.
                MessageBox.Show(this,
                    KeyText(inputKey) + " は「" + ShortcutCommand.GetCommandName(used) + "」に割り当てられています",
                    this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            keyCom.Shortcuts.Add(inputKey, com);
            UpdateKeyList();
        }

        private void buttonClear_Click(object sender, EventArgs e)
        {
            ShortcutCommand.Coms com = SelectedCommand;
            if (com == ShortcutCommand.Coms.Unknown)
            {
                return;
            }

            // Every key of the selected command is released.
            var keys = new List<Keys>();
            foreach (var item in keyCom.Shortcuts)
            {
                if (item.Value == com)
                {
                    keys.Add(item.Key);
                }
            }
            foreach (Keys k in keys)
            {
                keyCom.Shortcuts.Remove(k);
            }
            UpdateKeyList();
        }

        private void buttonDefault_Click(object sender, EventArgs e)
        {
            keyCom.CreateDefault();
            UpdateKeyList();
        }
    }
}
