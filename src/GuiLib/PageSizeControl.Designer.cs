namespace WelmeRex.GuiLib
{
    partial class PageSizeControl
    {
        /// <summary> 
        /// 必要なデザイナ変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースを破棄する場合は true を、破棄しない場合は false を返します。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region コンポーネント デザイナで生成されたコード

        /// <summary> 
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を 
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.labelPaper = new System.Windows.Forms.Label();
            this.comboBoxPaper = new System.Windows.Forms.ComboBox();
            this.groupBoxOrientation = new System.Windows.Forms.GroupBox();
            this.radioButtonPortrait = new System.Windows.Forms.RadioButton();
            this.radioButtonLandscape = new System.Windows.Forms.RadioButton();
            this.groupBoxMargin = new System.Windows.Forms.GroupBox();
            this.labelLeft = new System.Windows.Forms.Label();
            this.numericUpDownLeft = new System.Windows.Forms.NumericUpDown();
            this.labelTop = new System.Windows.Forms.Label();
            this.numericUpDownTop = new System.Windows.Forms.NumericUpDown();
            this.labelRight = new System.Windows.Forms.Label();
            this.numericUpDownRight = new System.Windows.Forms.NumericUpDown();
            this.labelBottom = new System.Windows.Forms.Label();
            this.numericUpDownBottom = new System.Windows.Forms.NumericUpDown();
            this.groupBoxOrientation.SuspendLayout();
            this.groupBoxMargin.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownLeft)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownTop)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownRight)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownBottom)).BeginInit();
            this.SuspendLayout();
            // 
            // labelPaper
            // 
            this.labelPaper.AutoSize = true;
            this.labelPaper.Location = new System.Drawing.Point(8, 11);
            this.labelPaper.Name = "labelPaper";
            this.labelPaper.Size = new System.Drawing.Size(53, 12);
            this.labelPaper.TabIndex = 0;
            this.labelPaper.Text = "用紙サイズ";
            // 
            // comboBoxPaper
            // 
            this.comboBoxPaper.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxPaper.FormattingEnabled = true;
            this.comboBoxPaper.Items.AddRange(new object[] {
            "A3 (297 x 420 mm)",
            "A4 (210 x 297 mm)",
            "A5 (148 x 210 mm)",
            "B4 (257 x 364 mm)",
            "B5 (182 x 257 mm)"});
            this.comboBoxPaper.Location = new System.Drawing.Point(72, 8);
            this.comboBoxPaper.Name = "comboBoxPaper";
            this.comboBoxPaper.Size = new System.Drawing.Size(184, 20);
            this.comboBoxPaper.TabIndex = 1;
            // 
            // groupBoxOrientation
            // 
            this.groupBoxOrientation.Controls.Add(this.radioButtonPortrait);
            this.groupBoxOrientation.Controls.Add(this.radioButtonLandscape);
            this.groupBoxOrientation.Location = new System.Drawing.Point(8, 40);
            this.groupBoxOrientation.Name = "groupBoxOrientation";
            this.groupBoxOrientation.Size = new System.Drawing.Size(104, 72);
            this.groupBoxOrientation.TabIndex = 2;
            this.groupBoxOrientation.TabStop = false;
            this.groupBoxOrientation.Text = "向き";
            // 
            // radioButtonPortrait
            // 
            this.radioButtonPortrait.AutoSize = true;
            this.radioButtonPortrait.Checked = true;
            this.radioButtonPortrait.Location = new System.Drawing.Point(8, 20);
            this.radioButtonPortrait.Name = "radioButtonPortrait";
            this.radioButtonPortrait.Size = new System.Drawing.Size(35, 16);
            this.radioButtonPortrait.TabIndex = 0;
            this.radioButtonPortrait.TabStop = true;
            this.radioButtonPortrait.Text = "縦";
            this.radioButtonPortrait.UseVisualStyleBackColor = true;
            // 
            // radioButtonLandscape
            // 
            this.radioButtonLandscape.AutoSize = true;
            this.radioButtonLandscape.Location = new System.Drawing.Point(8, 44);
            this.radioButtonLandscape.Name = "radioButtonLandscape";
            this.radioButtonLandscape.Size = new System.Drawing.Size(35, 16);
            this.radioButtonLandscape.TabIndex = 1;
            this.radioButtonLandscape.Text = "横";
            this.radioButtonLandscape.UseVisualStyleBackColor = true;
            // 
            // groupBoxMargin
            // 
            this.groupBoxMargin.Controls.Add(this.labelLeft);
            this.groupBoxMargin.Controls.Add(this.numericUpDownLeft);
            this.groupBoxMargin.Controls.Add(this.labelTop);
            this.groupBoxMargin.Controls.Add(this.numericUpDownTop);
            this.groupBoxMargin.Controls.Add(this.labelRight);
            this.groupBoxMargin.Controls.Add(this.numericUpDownRight);
            this.groupBoxMargin.Controls.Add(this.labelBottom);
            this.groupBoxMargin.Controls.Add(this.numericUpDownBottom);
            this.groupBoxMargin.Location = new System.Drawing.Point(120, 40);
            this.groupBoxMargin.Name = "groupBoxMargin";
            this.groupBoxMargin.Size = new System.Drawing.Size(208, 72);
            this.groupBoxMargin.TabIndex = 3;
            this.groupBoxMargin.TabStop = false;
            this.groupBoxMargin.Text = "余白 (mm)";
            // 
            // labelLeft
            // 
            this.labelLeft.AutoSize = true;
            this.labelLeft.Location = new System.Drawing.Point(8, 20);
            this.labelLeft.Name = "labelLeft";
            this.labelLeft.Size = new System.Drawing.Size(17, 12);
            this.labelLeft.TabIndex = 0;
            this.labelLeft.Text = "左";
            // 
            // numericUpDownLeft
            // 
            this.numericUpDownLeft.DecimalPlaces = 2;
            this.numericUpDownLeft.Location = new System.Drawing.Point(32, 18);
            this.numericUpDownLeft.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.numericUpDownLeft.Name = "numericUpDownLeft";
            this.numericUpDownLeft.Size = new System.Drawing.Size(64, 19);
            this.numericUpDownLeft.TabIndex = 1;
            this.numericUpDownLeft.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // labelTop
            // 
            this.labelTop.AutoSize = true;
            this.labelTop.Location = new System.Drawing.Point(8, 46);
            this.labelTop.Name = "labelTop";
            this.labelTop.Size = new System.Drawing.Size(17, 12);
            this.labelTop.TabIndex = 2;
            this.labelTop.Text = "上";
            // 
            // numericUpDownTop
            // 
            this.numericUpDownTop.DecimalPlaces = 2;
            this.numericUpDownTop.Location = new System.Drawing.Point(32, 44);
            this.numericUpDownTop.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.numericUpDownTop.Name = "numericUpDownTop";
            this.numericUpDownTop.Size = new System.Drawing.Size(64, 19);
            this.numericUpDownTop.TabIndex = 3;
            this.numericUpDownTop.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // labelRight
            // 
            this.labelRight.AutoSize = true;
            this.labelRight.Location = new System.Drawing.Point(112, 20);
            this.labelRight.Name = "labelRight";
            this.labelRight.Size = new System.Drawing.Size(17, 12);
            this.labelRight.TabIndex = 4;
            this.labelRight.Text = "右";
            // 
            // numericUpDownRight
            // 
            this.numericUpDownRight.DecimalPlaces = 2;
            this.numericUpDownRight.Location = new System.Drawing.Point(136, 18);
            this.numericUpDownRight.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.numericUpDownRight.Name = "numericUpDownRight";
            this.numericUpDownRight.Size = new System.Drawing.Size(64, 19);
            this.numericUpDownRight.TabIndex = 5;
            this.numericUpDownRight.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // labelBottom
            // 
            this.labelBottom.AutoSize = true;
            this.labelBottom.Location = new System.Drawing.Point(112, 46);
            this.labelBottom.Name = "labelBottom";
            this.labelBottom.Size = new System.Drawing.Size(17, 12);
            this.labelBottom.TabIndex = 6;
            this.labelBottom.Text = "下";
            // 
            // numericUpDownBottom
            // 
            this.numericUpDownBottom.DecimalPlaces = 2;
            this.numericUpDownBottom.Location = new System.Drawing.Point(136, 44);
            this.numericUpDownBottom.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.numericUpDownBottom.Name = "numericUpDownBottom";
            this.numericUpDownBottom.Size = new System.Drawing.Size(64, 19);
            this.numericUpDownBottom.TabIndex = 7;
            this.numericUpDownBottom.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // PageSizeControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.labelPaper);
            this.Controls.Add(this.comboBoxPaper);
            this.Controls.Add(this.groupBoxOrientation);
            this.Controls.Add(this.groupBoxMargin);
            this.Name = "PageSizeControl";
            this.Size = new System.Drawing.Size(340, 124);
            this.groupBoxOrientation.ResumeLayout(false);
            this.groupBoxOrientation.PerformLayout();
            this.groupBoxMargin.ResumeLayout(false);
            this.groupBoxMargin.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownLeft)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownTop)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownRight)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownBottom)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label labelPaper;
        private System.Windows.Forms.ComboBox comboBoxPaper;
        private System.Windows.Forms.GroupBox groupBoxOrientation;
        private System.Windows.Forms.RadioButton radioButtonPortrait;
        private System.Windows.Forms.RadioButton radioButtonLandscape;
        private System.Windows.Forms.GroupBox groupBoxMargin;
        private System.Windows.Forms.Label labelLeft;
        private System.Windows.Forms.NumericUpDown numericUpDownLeft;
        private System.Windows.Forms.Label labelTop;
        private System.Windows.Forms.NumericUpDown numericUpDownTop;
        private System.Windows.Forms.Label labelRight;
        private System.Windows.Forms.NumericUpDown numericUpDownRight;
        private System.Windows.Forms.Label labelBottom;
        private System.Windows.Forms.NumericUpDown numericUpDownBottom;
    }
}
