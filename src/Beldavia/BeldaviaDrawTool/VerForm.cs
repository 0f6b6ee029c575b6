/*
 * Shows the about dialog and replaces the version label's designer text with the version of the
 * assembly that contains this form.
 */
using System;
using System.Reflection;
using System.Windows.Forms;

namespace WelmeRex.Beldavia.BeldaviaDrawTool
{
    /// <summary>
    /// バージョン情報ダイアログ
    /// </summary>
    public partial class VerForm : Form
    {
        public VerForm()
        {
            InitializeComponent();
            labelVersion.Text = "バージョン " + Assembly.GetExecutingAssembly().GetName().Version.ToString();
        }
    }
}
