using System;
using System.Drawing;
using System.Windows.Forms;
using WelmeRex.ShapeLib.VEShapes;

namespace WelmeRex.ShapeLib.VEShapeUIs
{
    /// <summary>
    /// 取り込み図形(ビットマップ等)の大きさの編集. 大きさは描画座標の単位(0.01mm).
    /// </summary>
    public partial class EdgeImportSizeControl : UserControl
    {
        /// <summary>
        /// Copy of the parameter given to SetupUI; GetData starts from it, so the import size and
        /// anything not edited here come through unchanged.
        /// </summary>
        private VEEdgeImportSizeParameter param_tmp = new VEEdgeImportSizeParameter();

        /// <summary>
        /// Set while the spinners are filled in code, so the keep-aspect handlers do not react.
        /// </summary>
        private bool updating;

        public EdgeImportSizeControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Shows the parameter. EdgeSize must lie within the range of the spinners.
        /// </summary>
        public void SetupUI(VEEdgeImportSizeParameter p)
        {
            param_tmp = (VEEdgeImportSizeParameter)p.Clone();

            updating = true;
            this.textBoxImportSize.Text = string.Format("{0} x {1}", p.ImportSize.Width, p.ImportSize.Height);
            this.numericUpDownWidth.Value = p.EdgeSize.Width;
            this.numericUpDownHeight.Value = p.EdgeSize.Height;
            this.checkBoxKeepAspect.Checked = p.IsKeepAspect;
            updating = false;
        }

        /// <summary>
        /// Returns a new parameter; SetupUI must have been called first.
        /// </summary>
        public VEEdgeImportSizeParameter GetData()
        {
            VEEdgeImportSizeParameter ret = (VEEdgeImportSizeParameter)param_tmp.Clone();
            ret.EdgeSize = new Size((int)this.numericUpDownWidth.Value, (int)this.numericUpDownHeight.Value);
            ret.IsKeepAspect = this.checkBoxKeepAspect.Checked;
            return ret;
        }

        /// <summary>
        /// With the aspect kept, the other side follows the ratio of the import size. The
        /// result is limited to the range of the spinner.
        /// </summary>
        private void FitOtherSide(NumericUpDown src, NumericUpDown dst, int src_import, int dst_import)
        {
            if (updating || !this.checkBoxKeepAspect.Checked || src_import <= 0) { return; }
            decimal v = Math.Round(src.Value * dst_import / src_import);
            v = Math.Max(dst.Minimum, Math.Min(dst.Maximum, v));
            updating = true;
            dst.Value = v;
            updating = false;
        }

        private void numericUpDownWidth_ValueChanged(object sender, EventArgs e)
        {
            FitOtherSide(this.numericUpDownWidth, this.numericUpDownHeight, param_tmp.ImportSize.Width, param_tmp.ImportSize.Height);
        }

        private void numericUpDownHeight_ValueChanged(object sender, EventArgs e)
        {
            FitOtherSide(this.numericUpDownHeight, this.numericUpDownWidth, param_tmp.ImportSize.Height, param_tmp.ImportSize.Width);
        }

        private void checkBoxKeepAspect_CheckedChanged(object sender, EventArgs e)
        {
            // Turning the option on fits the height to the current width at once.
            FitOtherSide(this.numericUpDownWidth, this.numericUpDownHeight, param_tmp.ImportSize.Width, param_tmp.ImportSize.Height);
        }
    }
}
