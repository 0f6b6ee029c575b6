using System.Drawing.Drawing2D;
using System.Windows.Forms;

using WelmeRex.DrawUtil.DrawParameters;

namespace WelmeRex.GuiLib.DrawParamUIs
{
    /// <summary>
    /// 塗りつぶしパラメータ(枠線・塗りつぶしの有無と多角形の塗りつぶしモード)の編集
    /// </summary>
    public partial class FillParamControl : UserControl
    {
        public FillParamControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Shows the parameter; the object itself is not kept.
        /// </summary>
        public void SetupData(FillParameter fp)
        {
            checkBoxFrame.Checked = fp.IsDrawFlagFrame;
            checkBoxFill.Checked = fp.IsDrawFlagFill;
            // Index 0 is Alternate and 1 is Winding, the same as the FillMode values.
            comboBoxFillMode.SelectedIndex = (int)fp.PolygonFillMode;
        }

        /// <summary>
        /// Writes the settings into an existing object instead of allocating a new one.
        /// </summary>
        public void GetData(FillParameter fp)
        {
            fp.SetDrawFlagFrame(checkBoxFrame.Checked);
            fp.SetDrawFlagFill(checkBoxFill.Checked);
            fp.PolygonFillMode = (FillMode)comboBoxFillMode.SelectedIndex;
        }
    }
}
