/*
 * A dialog for picking a colour with alpha. Four 0–255 spinners hold A, R, G and B, and EditColor
 * builds one Color from them or writes one into them. The sample panel repaints whenever a spinner
 * changes. The colour button lets ColorDialog set only R, G and B.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace WelmeRex.GuiLib.DrawingUIs
{
    /// <summary>
    /// 透明度(アルファ)付きの色を選択するダイアログ
    /// </summary>
    public partial class ColorArgbSelectForm : Form
    {
        public ColorArgbSelectForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 編集する色. 表示前に設定し、DialogResult.OK で閉じた後に読み出す.
        /// </summary>
        public Color EditColor
        {
            get
            {
                // The spinners' 0–255 range keeps each int valid for FromArgb; for example,
                // spinners at 255, 255, 0, 0 give opaque red.
                return Color.FromArgb((int)numericUpDownA.Value, (int)numericUpDownR.Value,
                    (int)numericUpDownG.Value, (int)numericUpDownB.Value);
            }
            set
            {
                numericUpDownA.Value = value.A;
                numericUpDownR.Value = value.R;
                numericUpDownG.Value = value.G;
                numericUpDownB.Value = value.B;
                // ValueChanged fires only when a spinner's value actually differs, so this
                // explicit repaint covers setting the same colour again.
                panelSample.Invalidate();
            }
        }

        private void buttonColor_Click(object sender, EventArgs e)
        {
            // ColorDialog has no alpha, so it picks only R, G and B; A stays as it is.
            using (ColorDialog dlg = new ColorDialog())
            {
                dlg.FullOpen = true;
                // The dialog is seeded with the same RGB made opaque, since it cannot show alpha.
                dlg.Color = Color.FromArgb(255, EditColor);
                if (dlg.ShowDialog(this) == DialogResult.OK)
                {
                    numericUpDownR.Value = dlg.Color.R;
                    numericUpDownG.Value = dlg.Color.G;
                    numericUpDownB.Value = dlg.Color.B;
                }
            }
        }

        private void numericUpDown_ValueChanged(object sender, EventArgs e)
        {
            panelSample.Invalidate();
        }

        private void panelSample_Paint(object sender, PaintEventArgs e)
        {
            // The colour is drawn over a white half and a black half so that its transparency
            // shows.
            Rectangle rc = panelSample.ClientRectangle;
            e.Graphics.FillRectangle(Brushes.White, rc.X, rc.Y, rc.Width / 2, rc.Height);
            // The black half takes the remainder, so an odd width fits. For example, a width of 91
            // gives 45 white and 46 black.
            e.Graphics.FillRectangle(Brushes.Black, rc.X + rc.Width / 2, rc.Y, rc.Width - rc.Width / 2, rc.Height);
            using (SolidBrush brs = new SolidBrush(EditColor))
            {
                // The whole rectangle is filled, so the colour blends over both halves at once.
                e.Graphics.FillRectangle(brs, rc);
            }
        }
    }
}
