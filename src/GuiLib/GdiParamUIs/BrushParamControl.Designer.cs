namespace WelmeRex.GuiLib.GdiParamUIs
{
    partial class BrushParamControl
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
            this.labelKind = new System.Windows.Forms.Label();
            this.comboBoxKind = new System.Windows.Forms.ComboBox();
            this.labelFore = new System.Windows.Forms.Label();
            this.panelFore = new System.Windows.Forms.Panel();
            this.labelBack = new System.Windows.Forms.Label();
            this.panelBack = new System.Windows.Forms.Panel();
            this.labelHatch = new System.Windows.Forms.Label();
            this.comboBoxHatch = new System.Windows.Forms.ComboBox();
            this.panelSample = new System.Windows.Forms.Panel();
            this.SuspendLayout();
            // 
            // labelKind
            // 
            this.labelKind.AutoSize = true;
            this.labelKind.Location = new System.Drawing.Point(8, 11);
            this.labelKind.Name = "labelKind";
            this.labelKind.Size = new System.Drawing.Size(29, 12);
            this.labelKind.TabIndex = 0;
            this.labelKind.Text = "種類";
            // 
            // comboBoxKind
            // 
            this.comboBoxKind.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxKind.FormattingEnabled = true;
            this.comboBoxKind.Items.AddRange(new object[] {
            "単色",
            "ハッチ"});
            this.comboBoxKind.Location = new System.Drawing.Point(88, 8);
            this.comboBoxKind.Name = "comboBoxKind";
            this.comboBoxKind.Size = new System.Drawing.Size(96, 20);
            this.comboBoxKind.TabIndex = 1;
            this.comboBoxKind.SelectedIndexChanged += new System.EventHandler(this.comboBoxKind_SelectedIndexChanged);
            // 
            // labelFore
            // 
            this.labelFore.AutoSize = true;
            this.labelFore.Location = new System.Drawing.Point(8, 44);
            this.labelFore.Name = "labelFore";
            this.labelFore.Size = new System.Drawing.Size(17, 12);
            this.labelFore.TabIndex = 2;
            this.labelFore.Text = "色";
            // 
            // panelFore
            // 
            this.panelFore.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panelFore.Cursor = System.Windows.Forms.Cursors.Hand;
            this.panelFore.Location = new System.Drawing.Point(88, 40);
            this.panelFore.Name = "panelFore";
            this.panelFore.Size = new System.Drawing.Size(96, 24);
            this.panelFore.TabIndex = 3;
            this.panelFore.Paint += new System.Windows.Forms.PaintEventHandler(this.panelFore_Paint);
            this.panelFore.MouseClick += new System.Windows.Forms.MouseEventHandler(this.panelFore_MouseClick);
            // 
            // labelBack
            // 
            this.labelBack.AutoSize = true;
            this.labelBack.Location = new System.Drawing.Point(8, 76);
            this.labelBack.Name = "labelBack";
            this.labelBack.Size = new System.Drawing.Size(41, 12);
            this.labelBack.TabIndex = 4;
            this.labelBack.Text = "背景色";
            // 
            // panelBack
            // 
            this.panelBack.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panelBack.Cursor = System.Windows.Forms.Cursors.Hand;
            this.panelBack.Location = new System.Drawing.Point(88, 72);
            this.panelBack.Name = "panelBack";
            this.panelBack.Size = new System.Drawing.Size(96, 24);
            this.panelBack.TabIndex = 5;
            this.panelBack.Paint += new System.Windows.Forms.PaintEventHandler(this.panelBack_Paint);
            this.panelBack.MouseClick += new System.Windows.Forms.MouseEventHandler(this.panelBack_MouseClick);
            // 
            // labelHatch
            // 
            this.labelHatch.AutoSize = true;
            this.labelHatch.Location = new System.Drawing.Point(8, 110);
            this.labelHatch.Name = "labelHatch";
            this.labelHatch.Size = new System.Drawing.Size(29, 12);
            this.labelHatch.TabIndex = 6;
            this.labelHatch.Text = "模様";
            // 
            // comboBoxHatch
            // 
            this.comboBoxHatch.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.comboBoxHatch.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxHatch.FormattingEnabled = true;
            this.comboBoxHatch.ItemHeight = 16;
            this.comboBoxHatch.Location = new System.Drawing.Point(88, 104);
            this.comboBoxHatch.MaxDropDownItems = 12;
            this.comboBoxHatch.Name = "comboBoxHatch";
            this.comboBoxHatch.Size = new System.Drawing.Size(96, 22);
            this.comboBoxHatch.TabIndex = 7;
            this.comboBoxHatch.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.comboBoxHatch_DrawItem);
            this.comboBoxHatch.SelectedIndexChanged += new System.EventHandler(this.comboBoxHatch_SelectedIndexChanged);
            // 
            // panelSample
            // 
            this.panelSample.BackColor = System.Drawing.Color.White;
            this.panelSample.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panelSample.Location = new System.Drawing.Point(200, 8);
            this.panelSample.Name = "panelSample";
            this.panelSample.Size = new System.Drawing.Size(144, 118);
            this.panelSample.TabIndex = 8;
            this.panelSample.Paint += new System.Windows.Forms.PaintEventHandler(this.panelSample_Paint);
            // 
            // BrushParamControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.labelKind);
            this.Controls.Add(this.comboBoxKind);
            this.Controls.Add(this.labelFore);
            this.Controls.Add(this.panelFore);
            this.Controls.Add(this.labelBack);
            this.Controls.Add(this.panelBack);
            this.Controls.Add(this.labelHatch);
            this.Controls.Add(this.comboBoxHatch);
            this.Controls.Add(this.panelSample);
            this.Name = "BrushParamControl";
            this.Size = new System.Drawing.Size(356, 136);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label labelKind;
        private System.Windows.Forms.ComboBox comboBoxKind;
        private System.Windows.Forms.Label labelFore;
        private System.Windows.Forms.Panel panelFore;
        private System.Windows.Forms.Label labelBack;
        private System.Windows.Forms.Panel panelBack;
        private System.Windows.Forms.Label labelHatch;
        private System.Windows.Forms.ComboBox comboBoxHatch;
        private System.Windows.Forms.Panel panelSample;
    }
}
