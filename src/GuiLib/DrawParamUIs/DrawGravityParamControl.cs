using System.Windows.Forms;

using WelmeRex.DrawUtil.DrawParameters;

namespace WelmeRex.GuiLib.DrawParamUIs
{
    /// <summary>
    /// 文字列上下パラメータの編集. UseGravity が有効なら、回転した文字列が逆さまにならないように描画される.
    /// </summary>
    public partial class DrawGravityParamControl : UserControl
    {
        public DrawGravityParamControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Shows the parameter; the object itself is not kept.
        /// </summary>
        public void SetupUI(DrawGravityParameter dgp)
        {
            checkBoxUseGravity.Checked = dgp.UseGravity;
        }

        /// <summary>
        /// Writes the setting into an existing object instead of allocating a new one.
        /// </summary>
        public void GetData(DrawGravityParameter dgp)
        {
            dgp.UseGravity = checkBoxUseGravity.Checked;
        }
    }
}
