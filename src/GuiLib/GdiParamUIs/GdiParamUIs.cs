/*
 * Two WinForms user controls that edit drawing settings: one for pen settings with a live preview
 * line, one for string format settings. Each keeps a clone of the parameter object it is given, so
 * the caller's object changes only through the GetData overload that copies values into it. In the
 * pen control, each widget change writes straight into that clone and invalidates the sample
 * panel, whose Paint handler builds a fresh Pen from it. The string format control leaves its
 * widgets unbound until GetData reads them. GetData turns combo indexes back into enum values with
 * switch tables that mirror those in SetupData.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing.Drawing2D;

using WelmeRex.GuiLib.DrawingUIs;
using WelmeRex.DrawUtil.GdiUtils;

namespace WelmeRex.GuiLib.GdiParamUIs {
	public class PenParamControl : System.Windows.Forms.UserControl {
		/// <summary>
		/// Working copy that every change handler writes into and the preview draws from; both
		/// constructors and SetData fill it with a clone, never with the caller's object.
		/// </summary>
		private WelmeRex.DrawUtil.GdiUtils.PenParameter penParam;
		/// <summary> 
		/// 必要なデザイナ変数です。
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Panel panelCol;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.NumericUpDown numericUpDown1;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.ComboBox comboBoxStyle;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.ComboBox comboBoxStartCap;
		private System.Windows.Forms.Label label9;
		private System.Windows.Forms.ComboBox comboBoxEndCap;
		private System.Windows.Forms.ComboBox comboBoxAlignment;
		private System.Windows.Forms.ComboBox comboBoxDashCap;
		private System.Windows.Forms.Panel panelSample;

        public PenParamControl(WelmeRex.DrawUtil.GdiUtils.PenParameter parameter)
		{
			//
			// Windows フォーム デザイナ サポートに必要です。
			//
			InitializeComponent();
            // SetData clones its argument again, so penParam ends up a clone of this clone.
            penParam = (WelmeRex.DrawUtil.GdiUtils.PenParameter)parameter.Clone();
			SetData(penParam);
		}

        public PenParamControl()
		{
			//
			// Windows フォーム デザイナ サポートに必要です。
			//
			InitializeComponent();
            // Default sample values so the control previews something before SetData is called.
            penParam = new WelmeRex.DrawUtil.GdiUtils.PenParameter(
				System.Drawing.Drawing2D.DashStyle.DashDot,
				15,
				System.Drawing.Color.Red,
				System.Drawing.Drawing2D.LineCap.DiamondAnchor,
				System.Drawing.Drawing2D.LineCap.RoundAnchor,
				System.Drawing.Drawing2D.DashCap.Triangle,
				System.Drawing.Drawing2D.PenAlignment.Left);
			SetData(penParam);
		}

        /// <summary>
        /// Paints the preview line in hundredths of a millimetre, so the pen width shows at its
        /// physical size.
        /// </summary>
        private void panel1_Paint(object sender, System.Windows.Forms.PaintEventArgs e) {
            e.Graphics.PageUnit = GraphicsUnit.Pixel;
            // Pixels per inch divided by 25.4 gives pixels per millimetre, and dividing by 100
            // gives pixels per hundredth of a millimetre; at 96 dpi this is about 0.0378.
            float ax = e.Graphics.DpiX / 25.4f / 100;
            float ay = e.Graphics.DpiY / 25.4f / 100;
            e.Graphics.ScaleTransform(ax, ay);

            // The world transform also scales the pen, so a width of 15 is drawn as 0.15 mm, about
            // 0.57 px at 96 dpi.
            using (System.Drawing.Pen myPen = this.penParam.CreateGdiObject()) {
                using (System.Drawing.Drawing2D.Matrix myMatrix = e.Graphics.Transform.Clone()) {

                    System.Drawing.Point[] points = {new System.Drawing.Point(panelSample.Width, panelSample.Height)};
                    // The inverted matrix maps the panel's pixel size into drawing units; a 176 px
                    // wide panel at 96 dpi becomes about 4657 units.
                    myMatrix.Invert();
                    myMatrix.TransformVectors(points);
                    // Leaves a tenth of the width free at each end so that caps and anchors stay
                    // visible; in the example a is 465 and the line runs from 465 to about 4192 at
                    // half height.
                    int a = points[0].X / 10;
                    e.Graphics.DrawLine(myPen, new System.Drawing.Point(a, points[0].Y / 2), new System.Drawing.Point(points[0].X - a, points[0].Y / 2));
                }
            }
        }

        private void comboBoxAlignment_SelectedIndexChanged(object sender, System.EventArgs e) {
            // A direct cast works because the combo items follow the PenAlignment member order:
            // center, inset, outset, left, right.
            this.penParam.Alignment = (System.Drawing.Drawing2D.PenAlignment)comboBoxAlignment.SelectedIndex;
            this.panelSample.Invalidate();
        }

        private void panel2_MouseClick(object sender, System.Windows.Forms.MouseEventArgs e) {
            using (ColorArgbSelectForm myForm = new ColorArgbSelectForm()) {
                myForm.EditColor = this.panelCol.BackColor;

                if (myForm.ShowDialog() == DialogResult.OK) {
                    this.panelCol.BackColor = myForm.EditColor;
                    this.penParam.Color = myForm.EditColor;
                    this.panelSample.Invalidate();
                }
            }
        }

        /// <summary>
        /// The combo lists Flat, Round and Triangle, but DashCap numbers them 0, 2 and 3, so every
        /// index except 0 is shifted up by one; index 1 becomes 2 (Round).
        /// </summary>
        private void comboBoxDashCap_SelectedIndexChanged(object sender, System.EventArgs e) {
            int index = 0;
            if (comboBoxDashCap.SelectedIndex != 0) {
                index = comboBoxDashCap.SelectedIndex + 1;
            }
            this.penParam.DashCap = (System.Drawing.Drawing2D.DashCap)index;
            panelSample.Invalidate();
        }

        private void comboBoxEndCap_SelectedIndexChanged(object sender, System.EventArgs e) {
            this.penParam.EndCap = IntToLineCap(comboBoxEndCap.SelectedIndex);
            panelSample.Invalidate();
        }

        private void comboBoxStartCap_SelectedIndexChanged(object sender, System.EventArgs e) {
            this.penParam.StartCap = IntToLineCap(comboBoxStartCap.SelectedIndex);
            panelSample.Invalidate();
        }

        private void comboBoxStyle_SelectedIndexChanged(object sender, System.EventArgs e) {
            // Relies on the five combo items following the first five DashStyle members in order.
            this.penParam.Style = (System.Drawing.Drawing2D.DashStyle)comboBoxStyle.SelectedIndex;
            panelSample.Invalidate();
        }

        private void numericUpDown1_ValueChanged(object sender, System.EventArgs e) {
            // The spinner steps by 10 and accepts 1 to 10000000.
            this.penParam.Width = (float)numericUpDown1.Value;
            panelSample.Invalidate();
        }

        private void panel1_Resize(object sender, System.EventArgs e) {
            panelSample.Invalidate();
        }

         /// <summary>
         /// The clone is stored before any widget is set, because each assignment below can raise a
         /// change handler that writes into penParam. The widget values are read from param so
         /// those handler writes cannot feed back into what is being loaded.
         /// </summary>
         public void SetData(WelmeRex.DrawUtil.GdiUtils.PenParameter param) {
            this.penParam = (WelmeRex.DrawUtil.GdiUtils.PenParameter)param.Clone();
             this.comboBoxAlignment.SelectedIndex = (int)param.Alignment;
             this.panelCol.BackColor = param.Color;
             // Reverses the DashCap shift used by the combo: 2 (Round) becomes index 1 and 3
             // (Triangle) becomes index 2.
             int dashcap = (int)param.DashCap;
            if (dashcap != 0) {
                 dashcap--;
             }
             comboBoxDashCap.SelectedIndex = dashcap;
             this.comboBoxEndCap.SelectedIndex = this.LineCapToInt(param.EndCap);
             this.comboBoxStartCap.SelectedIndex = this.LineCapToInt(param.StartCap);
             this.comboBoxStyle.SelectedIndex = (int)param.Style;
             // The width is truncated to an integer, e.g. 2.7 shows as 2. If the value changes,
             // ValueChanged writes that integer back into penParam.
             this.numericUpDown1.Value = (int)param.Width;
         }

         /// <summary>
         /// Uses an explicit mapping because the anchor LineCap members are not numbered right
         /// after Triangle, so a cast would not match the eight combo positions. Any other cap,
         /// such as NoAnchor or Custom, shows as Flat at index 0.
         /// </summary>
         private int LineCapToInt(System.Drawing.Drawing2D.LineCap lc) {
             int num;
            switch (lc) {
                 case System.Drawing.Drawing2D.LineCap.Flat :
                     num = 0;
                     break;
                 case System.Drawing.Drawing2D.LineCap.Square :
                     num = 1;
                     break;
                 case System.Drawing.Drawing2D.LineCap.Round :
                     num = 2;
                     break;
                 case System.Drawing.Drawing2D.LineCap.Triangle :
                     num = 3;
                     break;
                 case System.Drawing.Drawing2D.LineCap.SquareAnchor :
                     num = 4;
                     break;
                 case System.Drawing.Drawing2D.LineCap.RoundAnchor :
                     num = 5;
                     break;
                 case System.Drawing.Drawing2D.LineCap.DiamondAnchor :
                     num = 6;
                     break;
                 case System.Drawing.Drawing2D.LineCap.ArrowAnchor :
                     num = 7;
                     break;
                 default :
                     num = 0;
                     break;
             }
             return num;
         }

         /// <summary>
         /// Inverse of LineCapToInt. An out-of-range index, including -1 when nothing is selected,
         /// yields Flat.
         /// </summary>
         private System.Drawing.Drawing2D.LineCap IntToLineCap(int num) {
             System.Drawing.Drawing2D.LineCap lc;

            switch (num) {
                 case 0 :
                     lc = System.Drawing.Drawing2D.LineCap.Flat;
                     break;
                 case 1 :
                     lc = System.Drawing.Drawing2D.LineCap.Square;
                     break;
                 case 2 :
                     lc = System.Drawing.Drawing2D.LineCap.Round;
                     break;
                 case 3 :
                     lc = System.Drawing.Drawing2D.LineCap.Triangle;
                     break;
                 case 4 :
                     lc = System.Drawing.Drawing2D.LineCap.SquareAnchor;
                     break;
                 case 5 :
                     lc = System.Drawing.Drawing2D.LineCap.RoundAnchor;
                     break;
                 case 6 :
                     lc = System.Drawing.Drawing2D.LineCap.DiamondAnchor;
                     break;
                 case 7 :
                     lc = System.Drawing.Drawing2D.LineCap.ArrowAnchor;
                     break;
                 default :
                     lc = System.Drawing.Drawing2D.LineCap.Flat;
                     break;
             }
             return lc;
         }

         /// <summary>
         /// Returns an independent clone, so later edits in the control do not change the returned
         /// object.
         /// </summary>
         public WelmeRex.DrawUtil.GdiUtils.PenParameter GetData() {
             return (WelmeRex.DrawUtil.GdiUtils.PenParameter)this.penParam.Clone();
         }

         /// <summary>
         /// Copies the edited values into the caller's existing object through SetAll instead of
         /// creating a new one.
         /// </summary>
         public void GetData(WelmeRex.DrawUtil.GdiUtils.PenParameter param) {
             param.SetAll(this.penParam);
         }

        /// <summary> 
        /// 使用されているリソースに後処理を実行します。
        /// </summary>
        protected override void Dispose(bool disposing) {
            // Only the designer container is released here; Pens are created and disposed inside
            // the Paint handler.
            if (disposing) {
                if (components != null) {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region コンポーネント デザイナで生成されたコード 
        /// <summary> 
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を 
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent() {
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.panelCol = new System.Windows.Forms.Panel();
            this.label6 = new System.Windows.Forms.Label();
            this.numericUpDown1 = new System.Windows.Forms.NumericUpDown();
            this.label7 = new System.Windows.Forms.Label();
            this.comboBoxStyle = new System.Windows.Forms.ComboBox();
            this.label8 = new System.Windows.Forms.Label();
            this.comboBoxStartCap = new System.Windows.Forms.ComboBox();
            this.label9 = new System.Windows.Forms.Label();
            this.comboBoxEndCap = new System.Windows.Forms.ComboBox();
            this.comboBoxAlignment = new System.Windows.Forms.ComboBox();
            this.comboBoxDashCap = new System.Windows.Forms.ComboBox();
            this.panelSample = new System.Windows.Forms.Panel();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown1)).BeginInit();
            this.SuspendLayout();
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(8, 104);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(53, 12);
            this.label3.TabIndex = 28;
            this.label3.Text = "描画方法";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(8, 72);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(17, 12);
            this.label4.TabIndex = 29;
            this.label4.Text = "色";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(192, 8);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(81, 12);
            this.label5.TabIndex = 30;
            this.label5.Text = "破線・点線の形";
            // 
            // panelCol
            // 
            this.panelCol.BackColor = System.Drawing.Color.Black;
            this.panelCol.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panelCol.Location = new System.Drawing.Point(88, 72);
            this.panelCol.Name = "panelCol";
            this.panelCol.Size = new System.Drawing.Size(88, 20);
            this.panelCol.TabIndex = 41;
            this.panelCol.MouseClick += new System.Windows.Forms.MouseEventHandler(this.panel2_MouseClick);
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(192, 40);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(51, 12);
            this.label6.TabIndex = 31;
            this.label6.Text = "終点の形";
            // 
            // numericUpDown1
            // 
            this.numericUpDown1.Increment = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.numericUpDown1.Location = new System.Drawing.Point(88, 40);
            this.numericUpDown1.Maximum = new decimal(new int[] {
            10000000,
            0,
            0,
            0});
            this.numericUpDown1.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericUpDown1.Name = "numericUpDown1";
            this.numericUpDown1.Size = new System.Drawing.Size(88, 19);
            this.numericUpDown1.TabIndex = 40;
            this.numericUpDown1.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.numericUpDown1.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericUpDown1.ValueChanged += new System.EventHandler(this.numericUpDown1_ValueChanged);
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(192, 72);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(51, 12);
            this.label7.TabIndex = 32;
            this.label7.Text = "始点の形";
            // 
            // comboBoxStyle
            // 
            this.comboBoxStyle.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxStyle.FormattingEnabled = true;
            this.comboBoxStyle.Items.AddRange(new object[] {
            "実線",
            "破線",
            "点線",
            "一点鎖線",
            "二点鎖線"});
            this.comboBoxStyle.Location = new System.Drawing.Point(88, 8);
            this.comboBoxStyle.Name = "comboBoxStyle";
            this.comboBoxStyle.Size = new System.Drawing.Size(88, 20);
            this.comboBoxStyle.TabIndex = 39;
            this.comboBoxStyle.SelectedIndexChanged += new System.EventHandler(this.comboBoxStyle_SelectedIndexChanged);
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(8, 8);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(63, 12);
            this.label8.TabIndex = 33;
            this.label8.Text = "線のスタイル";
            // 
            // comboBoxStartCap
            // 
            this.comboBoxStartCap.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxStartCap.FormattingEnabled = true;
            this.comboBoxStartCap.Items.AddRange(new object[] {
            "平坦",
            "四角形",
            "円形",
            "三角形",
            "四角形のアンカ",
            "円形のアンカ",
            "菱形のアンカ",
            "矢印型のアンカ"});
            this.comboBoxStartCap.Location = new System.Drawing.Point(280, 72);
            this.comboBoxStartCap.Name = "comboBoxStartCap";
            this.comboBoxStartCap.Size = new System.Drawing.Size(88, 20);
            this.comboBoxStartCap.TabIndex = 38;
            this.comboBoxStartCap.SelectedIndexChanged += new System.EventHandler(this.comboBoxStartCap_SelectedIndexChanged);
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(8, 40);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(29, 12);
            this.label9.TabIndex = 34;
            this.label9.Text = "線幅";
            // 
            // comboBoxEndCap
            // 
            this.comboBoxEndCap.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxEndCap.FormattingEnabled = true;
            this.comboBoxEndCap.Items.AddRange(new object[] {
            "平坦",
            "四角形",
            "円形",
            "三角形",
            "四角形のアンカ",
            "円形のアンカ",
            "菱形のアンカ",
            "矢印型のアンカ"});
            this.comboBoxEndCap.Location = new System.Drawing.Point(280, 40);
            this.comboBoxEndCap.Name = "comboBoxEndCap";
            this.comboBoxEndCap.Size = new System.Drawing.Size(88, 20);
            this.comboBoxEndCap.TabIndex = 37;
            this.comboBoxEndCap.SelectedIndexChanged += new System.EventHandler(this.comboBoxEndCap_SelectedIndexChanged);
            // 
            // comboBoxAlignment
            // 
            this.comboBoxAlignment.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxAlignment.FormattingEnabled = true;
            this.comboBoxAlignment.Items.AddRange(new object[] {
            "中央",
            "内側",
            "外側",
            "左側",
            "右側"});
            this.comboBoxAlignment.Location = new System.Drawing.Point(88, 104);
            this.comboBoxAlignment.Name = "comboBoxAlignment";
            this.comboBoxAlignment.Size = new System.Drawing.Size(88, 20);
            this.comboBoxAlignment.TabIndex = 35;
            this.comboBoxAlignment.SelectedIndexChanged += new System.EventHandler(this.comboBoxAlignment_SelectedIndexChanged);
            // 
            // comboBoxDashCap
            // 
            this.comboBoxDashCap.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxDashCap.FormattingEnabled = true;
            this.comboBoxDashCap.Items.AddRange(new object[] {
            "平坦",
            "円形",
            "三角形"});
            this.comboBoxDashCap.Location = new System.Drawing.Point(280, 8);
            this.comboBoxDashCap.Name = "comboBoxDashCap";
            this.comboBoxDashCap.Size = new System.Drawing.Size(88, 20);
            this.comboBoxDashCap.TabIndex = 36;
            this.comboBoxDashCap.SelectedIndexChanged += new System.EventHandler(this.comboBoxDashCap_SelectedIndexChanged);
            // 
            // panelSample
            // 
            this.panelSample.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panelSample.Location = new System.Drawing.Point(192, 104);
            this.panelSample.Name = "panelSample";
            this.panelSample.Size = new System.Drawing.Size(176, 48);
            this.panelSample.TabIndex = 42;
            this.panelSample.Paint += new System.Windows.Forms.PaintEventHandler(this.panel1_Paint);
            // 
            // PenParamControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panelSample);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.panelCol);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.numericUpDown1);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.comboBoxStyle);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.comboBoxStartCap);
            this.Controls.Add(this.label9);
            this.Controls.Add(this.comboBoxEndCap);
            this.Controls.Add(this.comboBoxAlignment);
            this.Controls.Add(this.comboBoxDashCap);
            this.Name = "PenParamControl";
            this.Size = new System.Drawing.Size(378, 164);
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }

	/// <summary>
	/// Unlike the pen control, its widgets do not change stored state when edited; values are read
	/// only when GetData is called.
	/// </summary>
	public class StringFormatParamControl : System.Windows.Forms.UserControl {
		/// <summary>
		/// Clone taken in SetupData. GetData() starts from it, so any property the widgets do not
		/// cover keeps the value it had when loaded.
		/// </summary>
		protected WelmeRex.DrawUtil.GdiUtils.StringFormatParameter param_tmp;

		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.ComboBox comboBoxLineAlign;
		private System.Windows.Forms.ComboBox comboBoxAlign;
		private System.Windows.Forms.GroupBox groupBox2;
		private System.Windows.Forms.CheckBox checkBoxNoClip;
		private System.Windows.Forms.CheckBox checkBoxNoWrap;
		private System.Windows.Forms.CheckBox checkBoxVertical;
		private System.Windows.Forms.GroupBox groupBox3;
		private System.Windows.Forms.ComboBox comboBoxTrim;
		private System.Windows.Forms.Label label1;

        public StringFormatParamControl() {
			// この呼び出しはデザイナで必要です。
			InitializeComponent();
		}

        public void SetupData(WelmeRex.DrawUtil.GdiUtils.StringFormatParameter sfp) {
            param_tmp = (WelmeRex.DrawUtil.GdiUtils.StringFormatParameter)sfp.Clone();

			// Index 1 is the centre entry, so Center and any value not listed here select it.
			switch(sfp.Alignment) {
                case WelmeRex.DrawUtil.GdiUtils.StringFormatParameter.Alignments.Near:
					comboBoxAlign.SelectedIndex = 0;
					break;
                case WelmeRex.DrawUtil.GdiUtils.StringFormatParameter.Alignments.Far:
					comboBoxAlign.SelectedIndex = 2;
					break;
                case WelmeRex.DrawUtil.GdiUtils.StringFormatParameter.Alignments.AtEvenInterval:
					comboBoxAlign.SelectedIndex = 3;
					break;
				default:
					comboBoxAlign.SelectedIndex = 1;
					break;
			}
			switch(sfp.LineAlignment) {
                case WelmeRex.DrawUtil.GdiUtils.StringFormatParameter.Alignments.Near:
					comboBoxLineAlign.SelectedIndex = 0;
					break;
                case WelmeRex.DrawUtil.GdiUtils.StringFormatParameter.Alignments.Far:
					comboBoxLineAlign.SelectedIndex = 2;
					break;
                case WelmeRex.DrawUtil.GdiUtils.StringFormatParameter.Alignments.AtEvenInterval:
					comboBoxLineAlign.SelectedIndex = 3;
					break;
				default:
					comboBoxLineAlign.SelectedIndex = 1;
					break;
			}

			checkBoxVertical.Checked = sfp.Vertically;
			// The checkbox means "do not draw the overflow", which is the opposite of IsNoClip, so
			// its state is inverted in both directions.
			checkBoxNoClip.Checked = !sfp.IsNoClip;
			checkBoxNoWrap.Checked = sfp.IsNoWrap;

			switch(sfp.Trim) {
                case WelmeRex.DrawUtil.GdiUtils.StringFormatParameter.Trimmings.Character:
					comboBoxTrim.SelectedIndex = 1;
					break;
                case WelmeRex.DrawUtil.GdiUtils.StringFormatParameter.Trimmings.Word:
					comboBoxTrim.SelectedIndex = 2;
					break;
                case WelmeRex.DrawUtil.GdiUtils.StringFormatParameter.Trimmings.EllipsisCharacter:
					comboBoxTrim.SelectedIndex = 3;
					break;
                case WelmeRex.DrawUtil.GdiUtils.StringFormatParameter.Trimmings.EllipsisWord:
					comboBoxTrim.SelectedIndex = 4;
					break;
                case WelmeRex.DrawUtil.GdiUtils.StringFormatParameter.Trimmings.EllipsisPath:
					comboBoxTrim.SelectedIndex = 5;
					break;
                case WelmeRex.DrawUtil.GdiUtils.StringFormatParameter.Trimmings.AutoFontSizeReduction:
					comboBoxTrim.SelectedIndex = 6;
					break;
				default:
					comboBoxTrim.SelectedIndex = 0;
					break;
			}
			// SelectedIndexChanged fires only when the index actually changes, so the enabled
			// state is refreshed here for the case where the trim index was already selected.
			UpdateTrim();
		}

        /// <summary>
        /// Writes the widgets back into sfp using the inverse of SetupData's tables. A combo with
        /// no selection (index -1) falls to the default branch, giving Center alignment or no
        /// trimming.
        /// </summary>
        public void GetData(WelmeRex.DrawUtil.GdiUtils.StringFormatParameter sfp) {
			switch(comboBoxAlign.SelectedIndex) {
				case 0:
                    sfp.Alignment = WelmeRex.DrawUtil.GdiUtils.StringFormatParameter.Alignments.Near;
					break;
				case 2:
                    sfp.Alignment = WelmeRex.DrawUtil.GdiUtils.StringFormatParameter.Alignments.Far;
					break;
				case 3:
                    sfp.Alignment = WelmeRex.DrawUtil.GdiUtils.StringFormatParameter.Alignments.AtEvenInterval;
					break;
				default:
                    sfp.Alignment = WelmeRex.DrawUtil.GdiUtils.StringFormatParameter.Alignments.Center;
					break;
			}
			switch(comboBoxLineAlign.SelectedIndex) {
				case 0:
                    sfp.LineAlignment = WelmeRex.DrawUtil.GdiUtils.StringFormatParameter.Alignments.Near;
					break;
				case 2:
                    sfp.LineAlignment = WelmeRex.DrawUtil.GdiUtils.StringFormatParameter.Alignments.Far;
					break;
				case 3:
                    sfp.LineAlignment = WelmeRex.DrawUtil.GdiUtils.StringFormatParameter.Alignments.AtEvenInterval;
					break;
				default:
                    sfp.LineAlignment = WelmeRex.DrawUtil.GdiUtils.StringFormatParameter.Alignments.Center;
					break;
			}

			sfp.Vertically = checkBoxVertical.Checked;
			// Inverted back, so a checked box stores IsNoClip as false.
			sfp.IsNoClip = !checkBoxNoClip.Checked;
			sfp.IsNoWrap = checkBoxNoWrap.Checked;

			switch(comboBoxTrim.SelectedIndex) {
				case 1:
                    sfp.Trim = WelmeRex.DrawUtil.GdiUtils.StringFormatParameter.Trimmings.Character;
					break;
				case 2:
                    sfp.Trim = WelmeRex.DrawUtil.GdiUtils.StringFormatParameter.Trimmings.Word;
					break;
				case 3:
                    sfp.Trim = WelmeRex.DrawUtil.GdiUtils.StringFormatParameter.Trimmings.EllipsisCharacter;
					break;
				case 4:
                    sfp.Trim = WelmeRex.DrawUtil.GdiUtils.StringFormatParameter.Trimmings.EllipsisWord;
					break;
				case 5:
                    sfp.Trim = WelmeRex.DrawUtil.GdiUtils.StringFormatParameter.Trimmings.EllipsisPath;
					break;
				case 6:
                    sfp.Trim = WelmeRex.DrawUtil.GdiUtils.StringFormatParameter.Trimmings.AutoFontSizeReduction;
					break;
				default:
                    sfp.Trim = WelmeRex.DrawUtil.GdiUtils.StringFormatParameter.Trimmings.None;
					break;
			}
		}

        /// <summary>
        /// param_tmp is assigned only in SetupData, so SetupData has to run before this overload.
        /// The result is a new object and param_tmp itself is left unchanged.
        /// </summary>
        public WelmeRex.DrawUtil.GdiUtils.StringFormatParameter GetData() {
            WelmeRex.DrawUtil.GdiUtils.StringFormatParameter tmp1 = (WelmeRex.DrawUtil.GdiUtils.StringFormatParameter)this.param_tmp.Clone();
            GetData(tmp1);
			return tmp1;
		}

        /// <summary>
        /// The clip checkbox can be edited only while trimming is "none"; for other trims it is
        /// disabled, but GetData still reads its Checked state as it is.
        /// </summary>
        protected void UpdateTrim() {
			if(comboBoxTrim.SelectedIndex == 0) {	// None
				checkBoxNoClip.Enabled = true;
			} else {
				checkBoxNoClip.Enabled = false;
			}
		}

		/// <summary>
		/// Keeps the clip checkbox's enabled state in step with the trim choice as the user changes
		/// it.
		/// </summary>
		private void comboBoxTrim_SelectedIndexChanged(object sender, System.EventArgs e) {
			UpdateTrim();
		}

		/// <summary> 
		/// 使用されているリソースに後処理を実行します。
		/// </summary>
		protected override void Dispose( bool disposing ) {
			// Releases only the designer container; the parameter clone holds no resources here.
			if( disposing ) {
				if (components != null) {
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows フォーム デザイナで生成されたコード
		/// <summary> 
		/// デザイナ サポートに必要なメソッドです。このメソッドの内容を 
		/// コード エディタで変更しないでください。
		/// </summary>
		private void InitializeComponent() {
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.comboBoxLineAlign = new System.Windows.Forms.ComboBox();
			this.comboBoxAlign = new System.Windows.Forms.ComboBox();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.checkBoxNoClip = new System.Windows.Forms.CheckBox();
			this.checkBoxNoWrap = new System.Windows.Forms.CheckBox();
			this.checkBoxVertical = new System.Windows.Forms.CheckBox();
			this.groupBox3 = new System.Windows.Forms.GroupBox();
			this.label1 = new System.Windows.Forms.Label();
			this.comboBoxTrim = new System.Windows.Forms.ComboBox();
			this.groupBox1.SuspendLayout();
			this.groupBox2.SuspendLayout();
			this.groupBox3.SuspendLayout();
			this.SuspendLayout();
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.comboBoxLineAlign);
			this.groupBox1.Controls.Add(this.comboBoxAlign);
			this.groupBox1.Location = new System.Drawing.Point(8, 8);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(184, 48);
			this.groupBox1.TabIndex = 0;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "配置位置";
			// 
			// comboBoxLineAlign
			// 
			this.comboBoxLineAlign.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxLineAlign.FormattingEnabled = true;
			this.comboBoxLineAlign.Items.AddRange(new object[] {
																   "上",
																   "中央",
																   "下",
																   "等間隔"});
			this.comboBoxLineAlign.Location = new System.Drawing.Point(96, 16);
			this.comboBoxLineAlign.Name = "comboBoxLineAlign";
			this.comboBoxLineAlign.Size = new System.Drawing.Size(72, 20);
			this.comboBoxLineAlign.TabIndex = 1;
			// 
			// comboBoxAlign
			// 
			this.comboBoxAlign.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxAlign.FormattingEnabled = true;
			this.comboBoxAlign.Items.AddRange(new object[] {
															   "左詰",
															   "中央",
															   "右詰",
															   "等間隔"});
			this.comboBoxAlign.Location = new System.Drawing.Point(8, 16);
			this.comboBoxAlign.Name = "comboBoxAlign";
			this.comboBoxAlign.Size = new System.Drawing.Size(72, 20);
			this.comboBoxAlign.TabIndex = 0;
			// 
			// groupBox2
			// 
			this.groupBox2.Controls.Add(this.checkBoxNoClip);
			this.groupBox2.Controls.Add(this.checkBoxNoWrap);
			this.groupBox2.Controls.Add(this.checkBoxVertical);
			this.groupBox2.Location = new System.Drawing.Point(8, 64);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Size = new System.Drawing.Size(184, 88);
			this.groupBox2.TabIndex = 1;
			this.groupBox2.TabStop = false;
			// 
			// checkBoxNoClip
			// 
			this.checkBoxNoClip.AutoSize = true;
			this.checkBoxNoClip.Location = new System.Drawing.Point(8, 64);
			this.checkBoxNoClip.Name = "checkBoxNoClip";
			this.checkBoxNoClip.Size = new System.Drawing.Size(154, 16);
			this.checkBoxNoClip.TabIndex = 2;
			this.checkBoxNoClip.Text = "はみ出す部分は描画しない";
			this.checkBoxNoClip.UseVisualStyleBackColor = true;
			// 
			// checkBoxNoWrap
			// 
			this.checkBoxNoWrap.AutoSize = true;
			this.checkBoxNoWrap.Location = new System.Drawing.Point(8, 40);
			this.checkBoxNoWrap.Name = "checkBoxNoWrap";
			this.checkBoxNoWrap.Size = new System.Drawing.Size(77, 16);
			this.checkBoxNoWrap.TabIndex = 1;
			this.checkBoxNoWrap.Text = "改行しない";
			this.checkBoxNoWrap.UseVisualStyleBackColor = true;
			// 
			// checkBoxVertical
			// 
			this.checkBoxVertical.AutoSize = true;
			this.checkBoxVertical.Location = new System.Drawing.Point(8, 16);
			this.checkBoxVertical.Name = "checkBoxVertical";
			this.checkBoxVertical.Size = new System.Drawing.Size(171, 16);
			this.checkBoxVertical.TabIndex = 0;
			this.checkBoxVertical.Text = "縦書き(半角文字は90度回転)";
			this.checkBoxVertical.UseVisualStyleBackColor = true;
			// 
			// groupBox3
			// 
			this.groupBox3.Controls.Add(this.label1);
			this.groupBox3.Controls.Add(this.comboBoxTrim);
			this.groupBox3.Location = new System.Drawing.Point(200, 8);
			this.groupBox3.Name = "groupBox3";
			this.groupBox3.Size = new System.Drawing.Size(144, 144);
			this.groupBox3.TabIndex = 2;
			this.groupBox3.TabStop = false;
			this.groupBox3.Text = "配置修正";
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(8, 40);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(129, 96);
			this.label1.TabIndex = 1;
			this.label1.Text = "改行等を文字単位や\r\n短語単位に指定できます\r\n文字が入りきらない場合に\r\n「...」を表示するように\r\n指定できます\r\nなし以外の場合\r\nはみ出す部分は描画\r\nしません";
			// 
			// comboBoxTrim
			// 
			this.comboBoxTrim.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxTrim.FormattingEnabled = true;
			this.comboBoxTrim.Items.AddRange(new object[] {
															  "なし",
															  "文字単位",
															  "単語単位",
															  "文字単位省略記号あり",
															  "単語単位省略記号あり",
															  "中央を省略",
															  "フォントサイズを自動調整"});
			this.comboBoxTrim.Location = new System.Drawing.Point(8, 16);
			this.comboBoxTrim.Name = "comboBoxTrim";
			this.comboBoxTrim.Size = new System.Drawing.Size(128, 20);
			this.comboBoxTrim.TabIndex = 0;
			this.comboBoxTrim.SelectedIndexChanged += new System.EventHandler(this.comboBoxTrim_SelectedIndexChanged);
			// 
			// StringFormatParamControl
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.groupBox3);
			this.Controls.Add(this.groupBox2);
			this.Controls.Add(this.groupBox1);
			this.Name = "StringFormatParamControl";
			this.Size = new System.Drawing.Size(363, 167);
			this.groupBox1.ResumeLayout(false);
			this.groupBox2.ResumeLayout(false);
			this.groupBox2.PerformLayout();
			this.groupBox3.ResumeLayout(false);
			this.groupBox3.PerformLayout();
			this.ResumeLayout(false);

		}
		#endregion
	}
}
