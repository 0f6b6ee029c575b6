namespace WelmeRex.GuiLib.DrawingUIs
{
    partial class ColorArgbSelectForm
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

        #region Windows フォーム デザイナで生成されたコード

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.labelA = new System.Windows.Forms.Label();
            this.numericUpDownA = new System.Windows.Forms.NumericUpDown();
            this.labelR = new System.Windows.Forms.Label();
            this.numericUpDownR = new System.Windows.Forms.NumericUpDown();
            this.labelG = new System.Windows.Forms.Label();
            this.numericUpDownG = new System.Windows.Forms.NumericUpDown();
            this.labelB = new System.Windows.Forms.Label();
            this.numericUpDownB = new System.Windows.Forms.NumericUpDown();
            this.buttonColor = new System.Windows.Forms.Button();
            this.panelSample = new System.Windows.Forms.Panel();
            this.buttonOK = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownA)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownR)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownG)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownB)).BeginInit();
            this.SuspendLayout();
            // 
            // labelA
            // 
            this.labelA.AutoSize = true;
            this.labelA.Location = new System.Drawing.Point(8, 10);
            this.labelA.Name = "labelA";
            this.labelA.Size = new System.Drawing.Size(77, 12);
            this.labelA.TabIndex = 0;
            this.labelA.Text = "不透明度(A)";
            // 
            // numericUpDownA
            // 
            this.numericUpDownA.Location = new System.Drawing.Point(96, 8);
            this.numericUpDownA.Maximum = new decimal(new int[] {
            255,
            0,
            0,
            0});
            this.numericUpDownA.Name = "numericUpDownA";
            this.numericUpDownA.Size = new System.Drawing.Size(64, 19);
            this.numericUpDownA.TabIndex = 1;
            this.numericUpDownA.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.numericUpDownA.Value = new decimal(new int[] {
            255,
            0,
            0,
            0});
            this.numericUpDownA.ValueChanged += new System.EventHandler(this.numericUpDown_ValueChanged);
            // 
            // labelR
            // 
            this.labelR.AutoSize = true;
            this.labelR.Location = new System.Drawing.Point(8, 36);
            this.labelR.Name = "labelR";
            this.labelR.Size = new System.Drawing.Size(41, 12);
            this.labelR.TabIndex = 2;
            this.labelR.Text = "赤(R)";
            // 
            // numericUpDownR
            // 
            this.numericUpDownR.Location = new System.Drawing.Point(96, 34);
            this.numericUpDownR.Maximum = new decimal(new int[] {
            255,
            0,
            0,
            0});
            this.numericUpDownR.Name = "numericUpDownR";
            this.numericUpDownR.Size = new System.Drawing.Size(64, 19);
            this.numericUpDownR.TabIndex = 3;
            this.numericUpDownR.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.numericUpDownR.ValueChanged += new System.EventHandler(this.numericUpDown_ValueChanged);
            // 
            // labelG
            // 
            this.labelG.AutoSize = true;
            this.labelG.Location = new System.Drawing.Point(8, 62);
            this.labelG.Name = "labelG";
            this.labelG.Size = new System.Drawing.Size(41, 12);
            this.labelG.TabIndex = 4;
            this.labelG.Text = "緑(G)";
            // 
            // numericUpDownG
            // 
            this.numericUpDownG.Location = new System.Drawing.Point(96, 60);
            this.numericUpDownG.Maximum = new decimal(new int[] {
            255,
            0,
            0,
            0});
            this.numericUpDownG.Name = "numericUpDownG";
            this.numericUpDownG.Size = new System.Drawing.Size(64, 19);
            this.numericUpDownG.TabIndex = 5;
            this.numericUpDownG.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.numericUpDownG.ValueChanged += new System.EventHandler(this.numericUpDown_ValueChanged);
            // 
            // labelB
            // 
            this.labelB.AutoSize = true;
            this.labelB.Location = new System.Drawing.Point(8, 88);
            this.labelB.Name = "labelB";
            this.labelB.Size = new System.Drawing.Size(41, 12);
            this.labelB.TabIndex = 6;
            this.labelB.Text = "青(B)";
            // 
            // numericUpDownB
            // 
            this.numericUpDownB.Location = new System.Drawing.Point(96, 86);
            this.numericUpDownB.Maximum = new decimal(new int[] {
            255,
            0,
            0,
            0});
            this.numericUpDownB.Name = "numericUpDownB";
            this.numericUpDownB.Size = new System.Drawing.Size(64, 19);
            this.numericUpDownB.TabIndex = 7;
            this.numericUpDownB.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.numericUpDownB.ValueChanged += new System.EventHandler(this.numericUpDown_ValueChanged);
            // 
            // buttonColor
            // 
            this.buttonColor.Location = new System.Drawing.Point(176, 8);
            this.buttonColor.Name = "buttonColor";
            this.buttonColor.Size = new System.Drawing.Size(96, 24);
            this.buttonColor.TabIndex = 8;
            this.buttonColor.Text = "色の選択...";
            this.buttonColor.UseVisualStyleBackColor = true;
            this.buttonColor.Click += new System.EventHandler(this.buttonColor_Click);
            // 
            // panelSample
            // 
            this.panelSample.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panelSample.Location = new System.Drawing.Point(176, 40);
            this.panelSample.Name = "panelSample";
            this.panelSample.Size = new System.Drawing.Size(96, 65);
            this.panelSample.TabIndex = 9;
            this.panelSample.Paint += new System.Windows.Forms.PaintEventHandler(this.panelSample_Paint);
            // 
            // buttonOK
            // 
            this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonOK.Location = new System.Drawing.Point(104, 120);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(80, 24);
            this.buttonOK.TabIndex = 10;
            this.buttonOK.Text = "OK";
            this.buttonOK.UseVisualStyleBackColor = true;
            // 
            // buttonCancel
            // 
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(192, 120);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(80, 24);
            this.buttonCancel.TabIndex = 11;
            this.buttonCancel.Text = "キャンセル";
            this.buttonCancel.UseVisualStyleBackColor = true;
            // 
            // ColorArgbSelectForm
            // 
            this.AcceptButton = this.buttonOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(282, 154);
            this.Controls.Add(this.labelA);
            this.Controls.Add(this.numericUpDownA);
            this.Controls.Add(this.labelR);
            this.Controls.Add(this.numericUpDownR);
            this.Controls.Add(this.labelG);
            this.Controls.Add(this.numericUpDownG);
            this.Controls.Add(this.labelB);
            this.Controls.Add(this.numericUpDownB);
            this.Controls.Add(this.buttonColor);
            this.Controls.Add(this.panelSample);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.buttonCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ColorArgbSelectForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "色の設定";
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownA)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownR)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownG)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownB)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label labelA;
        private System.Windows.Forms.NumericUpDown numericUpDownA;
        private System.Windows.Forms.Label labelR;
        private System.Windows.Forms.NumericUpDown numericUpDownR;
        private System.Windows.Forms.Label labelG;
        private System.Windows.Forms.NumericUpDown numericUpDownG;
        private System.Windows.Forms.Label labelB;
        private System.Windows.Forms.NumericUpDown numericUpDownB;
        private System.Windows.Forms.Button buttonColor;
        private System.Windows.Forms.Panel panelSample;
        private System.Windows.Forms.Button buttonOK;
        private System.Windows.Forms.Button buttonCancel;
    }
}
