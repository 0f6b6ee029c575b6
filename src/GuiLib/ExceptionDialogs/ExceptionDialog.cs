/*
 * Formats an exception as its full type name, its message, a blank line and its stack trace, and
 * shows that text in textMessage; ExMessage needs the controls that the constructor builds.
 */
using System;
using System.Text;
using System.Windows.Forms;

namespace WelmeRex.GuiLib.ExceptionDialogs
{
    /// <summary>
    /// 例外の内容を表示するダイアログ
    /// </summary>
    public partial class ExceptionDialog : Form
    {
        public ExceptionDialog()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 例外の型、メッセージ、スタックトレースを表示
        /// </summary>
        public void ExMessage(Exception ex)
        {
            StringBuilder sb = new StringBuilder();
            sb.Append(ex.GetType().FullName);
            sb.Append("\r\n");
            sb.Append(ex.Message);
            sb.Append("\r\n\r\n");
            // StackTrace is null for an exception that was never thrown, and appending null adds
            // nothing.
            sb.Append(ex.StackTrace);
            textMessage.Text = sb.ToString();
        }
    }
}
