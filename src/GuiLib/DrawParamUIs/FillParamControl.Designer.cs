namespace WelmeRex.GuiLib.DrawParamUIs
{
    partial class FillParamControl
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
            this.checkBoxFrame = new System.Windows.Forms.CheckBox();
            this.checkBoxFill = new System.Windows.Forms.CheckBox();
            this.labelFillMode = new System.Windows.Forms.Label();
            this.comboBoxFillMode = new System.Windows.Forms.ComboBox();
            this.SuspendLayout();
            // 
            // checkBoxFrame
            // 
            this.checkBoxFrame.AutoSize = true;
            this.checkBoxFrame.Location = new System.Drawing.Point(8, 8);
            this.checkBoxFrame.Name = "checkBoxFrame";
            this.checkBoxFrame.Size = new System.Drawing.Size(96, 16);
            this.checkBoxFrame.TabIndex = 0;
            this.checkBoxFrame.Text = "枠線を描画する";
            this.checkBoxFrame.UseVisualStyleBackColor = true;
            // 
            // checkBoxFill
            // 
            this.checkBoxFill.AutoSize = true;
            this.checkBoxFill.Location = new System.Drawing.Point(8, 32);
            this.checkBoxFill.Name = "checkBoxFill";
            this.checkBoxFill.Size = new System.Drawing.Size(96, 16);
            this.checkBoxFill.TabIndex = 1;
            this.checkBoxFill.Text = "塗りつぶしする";
            this.checkBoxFill.UseVisualStyleBackColor = true;
            // 
            // labelFillMode
            // 
            this.labelFillMode.AutoSize = true;
            this.labelFillMode.Location = new System.Drawing.Point(8, 62);
            this.labelFillMode.Name = "labelFillMode";
            this.labelFillMode.Size = new System.Drawing.Size(101, 12);
            this.labelFillMode.TabIndex = 2;
            this.labelFillMode.Text = "塗りつぶしモード";
            // 
            // comboBoxFillMode
            // 
            this.comboBoxFillMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxFillMode.FormattingEnabled = true;
            this.comboBoxFillMode.Items.AddRange(new object[] {
            "交互(重なりは塗らない)",
            "全体(重なりも塗る)"});
            this.comboBoxFillMode.Location = new System.Drawing.Point(120, 59);
            this.comboBoxFillMode.Name = "comboBoxFillMode";
            this.comboBoxFillMode.Size = new System.Drawing.Size(160, 20);
            this.comboBoxFillMode.TabIndex = 3;
            // 
            // FillParamControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.checkBoxFrame);
            this.Controls.Add(this.checkBoxFill);
            this.Controls.Add(this.labelFillMode);
            this.Controls.Add(this.comboBoxFillMode);
            this.Name = "FillParamControl";
            this.Size = new System.Drawing.Size(296, 92);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.CheckBox checkBoxFrame;
        private System.Windows.Forms.CheckBox checkBoxFill;
        private System.Windows.Forms.Label labelFillMode;
        private System.Windows.Forms.ComboBox comboBoxFillMode;
    }
}
