/*
 * Moves an EnvironmentData into the dialog's controls with Setup and back out with GetData, so a
 * caller runs Setup, shows the dialog and, after OK, calls GetData on the same object. The wheel,
 * smoothing and text combos map each item index straight to an enum value, while comboMoreSelect
 * goes through MoreSelectKeys in both directions.
 */
using System;
using System.Drawing.Drawing2D;
using System.Drawing.Text;
using System.Windows.Forms;

namespace WelmeRex.Beldavia.BeldaviaDrawTool
{
    /// <summary>
    /// 環境設定ダイアログ
    /// </summary>
    public partial class EnvironmentForm : Form
    {
        /// <summary>
        /// Values of comboMoreSelect, in the order of its items.
        /// </summary>
        private static readonly Keys[] MoreSelectKeys = { Keys.None, Keys.Shift, Keys.Control, Keys.Alt };

        public EnvironmentForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 設定を画面に表示
        /// </summary>
        public void Setup(EnvironmentData env)
        {
            // The wheel, smoothing and text combos list their enums in value order from 0, so the
            // enum converts directly to the index.
            comboWheel.SelectedIndex = (int)env.WheelOp;
            checkWheelReverse.Checked = env.WheelOpReverse;
            comboWheelShift.SelectedIndex = (int)env.WheelOpShift;
            checkWheelShiftReverse.Checked = env.WheelOpShiftReverse;
            comboWheelCtrl.SelectedIndex = (int)env.WheelOpCtrl;
            checkWheelCtrlReverse.Checked = env.WheelOpCtrlReverse;

            // NumericUpDown rejects a Value outside its range, so SelectMargin must lie in 0 to
            // 100 and VertexSize in 1 to 100, or these assignments throw.
            numericSelectMargin.Value = env.SelectMargin;
            numericVertexSize.Value = env.VertexSize;
            // A key not in MoreSelectKeys gives index -1, which leaves no item selected; GetData
            // indexes MoreSelectKeys with the selected index, so an item must be selected before
            // it runs.
            comboMoreSelect.SelectedIndex = Array.IndexOf(MoreSelectKeys, env.MoreSelectShapeModKey);

            comboDrawMode.SelectedIndex = (int)env.DrawMode;
            comboDrawTextMode.SelectedIndex = (int)env.DrawTextMode;
        }

        /// <summary>
        /// 画面の設定を書き戻す
        /// </summary>
        public void GetData(EnvironmentData env)
        {
            env.WheelOp = (EnvironmentData.MouseWheelOperations)comboWheel.SelectedIndex;
            env.WheelOpReverse = checkWheelReverse.Checked;
            env.WheelOpShift = (EnvironmentData.MouseWheelOperations)comboWheelShift.SelectedIndex;
            env.WheelOpShiftReverse = checkWheelShiftReverse.Checked;
            env.WheelOpCtrl = (EnvironmentData.MouseWheelOperations)comboWheelCtrl.SelectedIndex;
            env.WheelOpCtrlReverse = checkWheelCtrlReverse.Checked;

            env.SelectMargin = (int)numericSelectMargin.Value;
            env.VertexSize = (int)numericVertexSize.Value;
            // For example, the third item, "Ctrl", is index 2 and reads back as Keys.Control.
            env.MoreSelectShapeModKey = MoreSelectKeys[comboMoreSelect.SelectedIndex];

            env.DrawMode = (SmoothingMode)comboDrawMode.SelectedIndex;
            env.DrawTextMode = (TextRenderingHint)comboDrawTextMode.SelectedIndex;
        }
    }
}
