using System.Windows.Forms;
using WelmeRex.ShapeLib.VEShapes;

namespace WelmeRex.ShapeLib.VEShapeUIs
{
    /// <summary>
    /// 文字列パラメータの編集. 表示文字列とテキストの動作だけを扱い、フォント・書式・余白・囲みは
    /// それぞれのページで編集する.
    /// </summary>
    public partial class TextParamControl : UserControl
    {
        public TextParamControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Shows the parameter; the object itself is not kept.
        /// </summary>
        /// <param name="tp">文字列パラメータ</param>
        /// <param name="read_only">true なら文字列を編集不可にする</param>
        public void SetupData(VETextParameter tp, bool read_only)
        {
            this.textBoxText.Text = tp.DispText;
            this.textBoxText.ReadOnly = read_only;
            // The combo order matches the TextBehaviors values Editable, Label and Dynamic.
            this.comboBoxBehavior.SelectedIndex = (int)tp.TextBehavior;
        }

        /// <summary>
        /// Writes the text and the behaviour into an existing object; the other members of the
        /// parameter keep their objects.
        /// </summary>
        public void GetData(VETextParameter tp)
        {
            tp.DispText = this.textBoxText.Text;
            tp.TextBehavior = (VETextParameter.TextBehaviors)this.comboBoxBehavior.SelectedIndex;
        }
    }
}
