/*
 * Starts the application: enables visual styles, creates the main form, stores it in
 * MainForm.Instance and runs the message loop on it.
 */
using System;
using System.Windows.Forms;

namespace WelmeRex.Beldavia.BeldaviaDrawTool
{
    static class Program
    {
        /// <summary>
        /// アプリケーションのメイン エントリ ポイントです。
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            MainForm.Instance = new MainForm();
            Application.Run(MainForm.Instance);
        }
    }
}
