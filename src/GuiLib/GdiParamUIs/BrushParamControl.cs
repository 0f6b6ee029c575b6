using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

using WelmeRex.GuiLib.DrawingUIs;
using WelmeRex.DrawUtil.GdiUtils;

namespace WelmeRex.GuiLib.GdiParamUIs
{
    /// <summary>
    /// Panel that edits its own BrushParameter copy and redraws panelSample after every change.
    /// </summary>
    public partial class BrushParamControl : UserControl
    {
        private BrushParameter brushParam;

        public BrushParamControl()
        {
            InitializeComponent();
            // The hatch list holds every HatchStyle from 0 to SolidDiamond, so the index is the
            // enum value.
            for (int i = 0; i <= (int)HatchStyle.SolidDiamond; i++)
            {
                comboBoxHatch.Items.Add((HatchStyle)i);
            }
            SetData(new BrushParameter());
        }

        /// <summary>
        /// Shows the parameter. A copy is edited, so the caller's object is not changed until
        /// GetData.
        /// </summary>
        public void SetData(BrushParameter param)
        {
            // Clone before touching the combos: their change handlers write into brushParam.
            brushParam = (BrushParameter)param.Clone();
            comboBoxKind.SelectedIndex = (int)param.Kind;
            comboBoxHatch.SelectedIndex = (int)param.HatchStyle;
            UpdateEnabled();
            panelFore.Invalidate();
            panelBack.Invalidate();
            panelSample.Invalidate();
        }

        /// <summary>
        /// Copies the current settings into an existing object instead of allocating a new one.
        /// </summary>
        public void GetData(BrushParameter param)
        {
            param.SetAll(brushParam);
        }

        /// <summary>
        /// The background colour and the pattern are used only by a hatch brush.
        /// </summary>
        private void UpdateEnabled()
        {
            bool hatch = (brushParam.Kind == BrushParameter.BrushKind.Hatch);
            labelBack.Enabled = hatch;
            panelBack.Enabled = hatch;
            labelHatch.Enabled = hatch;
            comboBoxHatch.Enabled = hatch;
        }

        private void comboBoxKind_SelectedIndexChanged(object sender, EventArgs e)
        {
            brushParam.Kind = (BrushParameter.BrushKind)comboBoxKind.SelectedIndex;
            UpdateEnabled();
            panelSample.Invalidate();
        }

        private void comboBoxHatch_SelectedIndexChanged(object sender, EventArgs e)
        {
            brushParam.HatchStyle = (HatchStyle)comboBoxHatch.SelectedIndex;
            panelSample.Invalidate();
        }

        private void comboBoxHatch_DrawItem(object sender, DrawItemEventArgs e)
        {
            e.DrawBackground();
            if (e.Index >= 0)
            {
                Rectangle rc = Rectangle.Inflate(e.Bounds, -2, -2);
                using (HatchBrush brs = new HatchBrush((HatchStyle)e.Index, Color.Black, Color.White))
                {
                    e.Graphics.FillRectangle(brs, rc);
                }
                e.Graphics.DrawRectangle(Pens.Gray, rc);
            }
            e.DrawFocusRectangle();
        }

        private void panelFore_MouseClick(object sender, MouseEventArgs e)
        {
            using (ColorArgbSelectForm myForm = new ColorArgbSelectForm())
            {
                myForm.EditColor = brushParam.ForeColor;
                if (myForm.ShowDialog() == DialogResult.OK)
                {
                    brushParam.ForeColor = myForm.EditColor;
                    panelFore.Invalidate();
                    panelSample.Invalidate();
                }
            }
        }

        private void panelBack_MouseClick(object sender, MouseEventArgs e)
        {
            using (ColorArgbSelectForm myForm = new ColorArgbSelectForm())
            {
                myForm.EditColor = brushParam.BackColor;
                if (myForm.ShowDialog() == DialogResult.OK)
                {
                    brushParam.BackColor = myForm.EditColor;
                    panelBack.Invalidate();
                    panelSample.Invalidate();
                }
            }
        }

        // The swatches paint the colour themselves rather than using BackColor, because a panel
        // does not accept a transparent BackColor.
        private void panelFore_Paint(object sender, PaintEventArgs e)
        {
            using (SolidBrush brs = new SolidBrush(brushParam.ForeColor))
            {
                e.Graphics.FillRectangle(brs, panelFore.ClientRectangle);
            }
        }

        private void panelBack_Paint(object sender, PaintEventArgs e)
        {
            using (SolidBrush brs = new SolidBrush(brushParam.BackColor))
            {
                e.Graphics.FillRectangle(brs, panelBack.ClientRectangle);
            }
        }

        private void panelSample_Paint(object sender, PaintEventArgs e)
        {
            using (Brush brs = brushParam.CreateGdiObject())
            {
                e.Graphics.FillRectangle(brs, panelSample.ClientRectangle);
            }
        }
    }
}
