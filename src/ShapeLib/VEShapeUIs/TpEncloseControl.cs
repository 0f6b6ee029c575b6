using System.Windows.Forms;
using WelmeRex.ShapeLib.VEShapes;

namespace WelmeRex.ShapeLib.VEShapeUIs
{
    /// <summary>
    /// 文字列囲みの種別の編集. 囲みのペン・ブラシ・塗りつぶしはそれぞれのページで編集する.
    /// </summary>
    public partial class TpEncloseControl : UserControl
    {
        public TpEncloseControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Shows the enclosure type; the object itself is not kept.
        /// </summary>
        public void SetupData(VETpEnclose enc)
        {
            // The combo order matches the Encloses values Nothing and Rect.
            this.comboBoxEnclose.SelectedIndex = (int)enc.EncloseType;
        }

        /// <summary>
        /// Writes only the enclosure type into an existing object; its pen, brush and fill keep
        /// their objects.
        /// </summary>
        public void GetData(VETpEnclose enc)
        {
            enc.EncloseType = (VETpEnclose.Encloses)this.comboBoxEnclose.SelectedIndex;
        }
    }
}
