using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Text;
using System.Windows.Forms;

using WelmeRex.DrawUtil.GdiUtils;

namespace WelmeRex.GuiLib.GdiParamUIs
{
    /// <summary>
    /// Panel that edits its own FontParameter copy and redraws panelSample after every change.
    /// The unit is not edited and keeps the value of the parameter.
    /// </summary>
    public partial class FontParamControl : UserControl
    {
        private FontParameter fontParam;

        public FontParamControl()
        {
            InitializeComponent();
            using (InstalledFontCollection fonts = new InstalledFontCollection())
            {
                foreach (FontFamily ff in fonts.Families)
                {
                    comboBoxName.Items.Add(ff.Name);
                }
            }
            SetData(new FontParameter());
        }

        /// <summary>
        /// Shows the parameter. A copy is edited, so the caller's object is not changed until
        /// GetData.
        /// </summary>
        public void SetData(FontParameter param)
        {
            // Clone before touching the controls: their change handlers write into fontParam.
            fontParam = (FontParameter)param.Clone();
            // The box is editable, so a name that is not installed is still shown and kept.
            comboBoxName.Text = param.Name;
            // Size must lie within the range of numericUpDownSize.
            numericUpDownSize.Value = (decimal)param.Size;
            checkBoxBold.Checked = param.Bold;
            checkBoxItalic.Checked = param.Italic;
            checkBoxUnderLine.Checked = param.UnderLine;
            checkBoxStrikeOut.Checked = param.StrikeOut;
            panelSample.Invalidate();
        }

        /// <summary>
        /// Copies the current settings into an existing object instead of allocating a new one.
        /// </summary>
        public void GetData(FontParameter param)
        {
            param.SetAll(fontParam);
        }

        private void comboBoxName_TextChanged(object sender, EventArgs e)
        {
            fontParam.Name = comboBoxName.Text;
            panelSample.Invalidate();
        }

        private void numericUpDownSize_ValueChanged(object sender, EventArgs e)
        {
            fontParam.Size = (float)numericUpDownSize.Value;
            panelSample.Invalidate();
        }

        private void checkBox_CheckedChanged(object sender, EventArgs e)
        {
            fontParam.Bold = checkBoxBold.Checked;
            fontParam.Italic = checkBoxItalic.Checked;
            fontParam.UnderLine = checkBoxUnderLine.Checked;
            fontParam.StrikeOut = checkBoxStrikeOut.Checked;
            panelSample.Invalidate();
        }

        private void panelSample_Paint(object sender, PaintEventArgs e)
        {
            // Same scale as the pen sample: one drawing unit is a hundredth of a millimetre.
            e.Graphics.PageUnit = GraphicsUnit.Pixel;
            float ax = e.Graphics.DpiX / 25.4f / 100;
            float ay = e.Graphics.DpiY / 25.4f / 100;
            e.Graphics.ScaleTransform(ax, ay);

            using (Font fnt = fontParam.CreateGdiObject())
            using (Matrix mtx = e.Graphics.Transform.Clone())
            using (StringFormat sf = new StringFormat())
            {
                PointF[] points = { new PointF(panelSample.ClientSize.Width, panelSample.ClientSize.Height) };
                mtx.Invert();
                mtx.TransformVectors(points);
                sf.Alignment = StringAlignment.Center;
                sf.LineAlignment = StringAlignment.Center;
                e.Graphics.DrawString("AaBb あア亜", fnt, Brushes.Black, new RectangleF(0, 0, points[0].X, points[0].Y), sf);
            }
        }

        private void panelSample_Resize(object sender, EventArgs e)
        {
            panelSample.Invalidate();
        }
    }
}
