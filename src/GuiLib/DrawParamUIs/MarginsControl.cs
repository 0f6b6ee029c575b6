using System.Drawing.Printing;
using System.Windows.Forms;

namespace WelmeRex.GuiLib.DrawParamUIs
{
    /// <summary>
    /// 余白(左・上・右・下)の編集. 値は描画座標の単位(0.01mm)のまま扱う.
    /// </summary>
    public partial class MarginsControl : UserControl
    {
        public MarginsControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Shows the margins; the object itself is not kept. Each value must lie within the range
        /// of its spinner.
        /// </summary>
        public void SetupData(Margins m)
        {
            numericUpDownLeft.Value = m.Left;
            numericUpDownTop.Value = m.Top;
            numericUpDownRight.Value = m.Right;
            numericUpDownBottom.Value = m.Bottom;
        }

        /// <summary>
        /// Writes the values into an existing object instead of allocating a new one.
        /// </summary>
        public void GetData(Margins m)
        {
            m.Left = (int)numericUpDownLeft.Value;
            m.Top = (int)numericUpDownTop.Value;
            m.Right = (int)numericUpDownRight.Value;
            m.Bottom = (int)numericUpDownBottom.Value;
        }
    }
}
