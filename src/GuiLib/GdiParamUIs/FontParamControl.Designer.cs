namespace WelmeRex.GuiLib.GdiParamUIs
{
    partial class FontParamControl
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
            this.labelName = new System.Windows.Forms.Label();
            this.comboBoxName = new System.Windows.Forms.ComboBox();
            this.labelSize = new System.Windows.Forms.Label();
            this.numericUpDownSize = new System.Windows.Forms.NumericUpDown();
            this.checkBoxBold = new System.Windows.Forms.CheckBox();
            this.checkBoxItalic = new System.Windows.Forms.CheckBox();
            this.checkBoxUnderLine = new System.Windows.Forms.CheckBox();
            this.checkBoxStrikeOut = new System.Windows.Forms.CheckBox();
            this.panelSample = new System.Windows.Forms.Panel();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownSize)).BeginInit();
            this.SuspendLayout();
            // 
            // labelName
            // 
            this.labelName.AutoSize = true;
            this.labelName.Location = new System.Drawing.Point(8, 11);
            this.labelName.Name = "labelName";
            this.labelName.Size = new System.Drawing.Size(53, 12);
            this.labelName.TabIndex = 0;
            this.labelName.Text = "フォント名";
            // 
            // comboBoxName
            // 
            this.comboBoxName.FormattingEnabled = true;
            this.comboBoxName.Location = new System.Drawing.Point(72, 8);
            this.comboBoxName.MaxDropDownItems = 16;
            this.comboBoxName.Name = "comboBoxName";
            this.comboBoxName.Size = new System.Drawing.Size(272, 20);
            this.comboBoxName.TabIndex = 1;
            this.comboBoxName.TextChanged += new System.EventHandler(this.comboBoxName_TextChanged);
            // 
            // labelSize
            // 
            this.labelSize.AutoSize = true;
            this.labelSize.Location = new System.Drawing.Point(8, 42);
            this.labelSize.Name = "labelSize";
            this.labelSize.Size = new System.Drawing.Size(35, 12);
            this.labelSize.TabIndex = 2;
            this.labelSize.Text = "サイズ";
            // 
            // numericUpDownSize
            // 
            this.numericUpDownSize.DecimalPlaces = 1;
            this.numericUpDownSize.Location = new System.Drawing.Point(72, 40);
            this.numericUpDownSize.Maximum = new decimal(new int[] {
            1000000,
            0,
            0,
            0});
            this.numericUpDownSize.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericUpDownSize.Name = "numericUpDownSize";
            this.numericUpDownSize.Size = new System.Drawing.Size(96, 19);
            this.numericUpDownSize.TabIndex = 3;
            this.numericUpDownSize.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.numericUpDownSize.Value = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.numericUpDownSize.ValueChanged += new System.EventHandler(this.numericUpDownSize_ValueChanged);
            // 
            // checkBoxBold
            // 
            this.checkBoxBold.AutoSize = true;
            this.checkBoxBold.Location = new System.Drawing.Point(8, 72);
            this.checkBoxBold.Name = "checkBoxBold";
            this.checkBoxBold.Size = new System.Drawing.Size(48, 16);
            this.checkBoxBold.TabIndex = 4;
            this.checkBoxBold.Text = "太字";
            this.checkBoxBold.UseVisualStyleBackColor = true;
            this.checkBoxBold.CheckedChanged += new System.EventHandler(this.checkBox_CheckedChanged);
            // 
            // checkBoxItalic
            // 
            this.checkBoxItalic.AutoSize = true;
            this.checkBoxItalic.Location = new System.Drawing.Point(88, 72);
            this.checkBoxItalic.Name = "checkBoxItalic";
            this.checkBoxItalic.Size = new System.Drawing.Size(48, 16);
            this.checkBoxItalic.TabIndex = 5;
            this.checkBoxItalic.Text = "斜体";
            this.checkBoxItalic.UseVisualStyleBackColor = true;
            this.checkBoxItalic.CheckedChanged += new System.EventHandler(this.checkBox_CheckedChanged);
            // 
            // checkBoxUnderLine
            // 
            this.checkBoxUnderLine.AutoSize = true;
            this.checkBoxUnderLine.Location = new System.Drawing.Point(8, 96);
            this.checkBoxUnderLine.Name = "checkBoxUnderLine";
            this.checkBoxUnderLine.Size = new System.Drawing.Size(48, 16);
            this.checkBoxUnderLine.TabIndex = 6;
            this.checkBoxUnderLine.Text = "下線";
            this.checkBoxUnderLine.UseVisualStyleBackColor = true;
            this.checkBoxUnderLine.CheckedChanged += new System.EventHandler(this.checkBox_CheckedChanged);
            // 
            // checkBoxStrikeOut
            // 
            this.checkBoxStrikeOut.AutoSize = true;
            this.checkBoxStrikeOut.Location = new System.Drawing.Point(88, 96);
            this.checkBoxStrikeOut.Name = "checkBoxStrikeOut";
            this.checkBoxStrikeOut.Size = new System.Drawing.Size(72, 16);
            this.checkBoxStrikeOut.TabIndex = 7;
            this.checkBoxStrikeOut.Text = "打消し線";
            this.checkBoxStrikeOut.UseVisualStyleBackColor = true;
            this.checkBoxStrikeOut.CheckedChanged += new System.EventHandler(this.checkBox_CheckedChanged);
            // 
            // panelSample
            // 
            this.panelSample.BackColor = System.Drawing.Color.White;
            this.panelSample.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panelSample.Location = new System.Drawing.Point(184, 40);
            this.panelSample.Name = "panelSample";
            this.panelSample.Size = new System.Drawing.Size(160, 88);
            this.panelSample.TabIndex = 8;
            this.panelSample.Paint += new System.Windows.Forms.PaintEventHandler(this.panelSample_Paint);
            this.panelSample.Resize += new System.EventHandler(this.panelSample_Resize);
            // 
            // FontParamControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.labelName);
            this.Controls.Add(this.comboBoxName);
            this.Controls.Add(this.labelSize);
            this.Controls.Add(this.numericUpDownSize);
            this.Controls.Add(this.checkBoxBold);
            this.Controls.Add(this.checkBoxItalic);
            this.Controls.Add(this.checkBoxUnderLine);
            this.Controls.Add(this.checkBoxStrikeOut);
            this.Controls.Add(this.panelSample);
            this.Name = "FontParamControl";
            this.Size = new System.Drawing.Size(356, 138);
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownSize)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label labelName;
        private System.Windows.Forms.ComboBox comboBoxName;
        private System.Windows.Forms.Label labelSize;
        private System.Windows.Forms.NumericUpDown numericUpDownSize;
        private System.Windows.Forms.CheckBox checkBoxBold;
        private System.Windows.Forms.CheckBox checkBoxItalic;
        private System.Windows.Forms.CheckBox checkBoxUnderLine;
        private System.Windows.Forms.CheckBox checkBoxStrikeOut;
        private System.Windows.Forms.Panel panelSample;
    }
}
