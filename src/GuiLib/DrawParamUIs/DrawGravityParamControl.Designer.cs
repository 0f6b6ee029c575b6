namespace WelmeRex.GuiLib.DrawParamUIs
{
    partial class DrawGravityParamControl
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
            this.checkBoxUseGravity = new System.Windows.Forms.CheckBox();
            this.SuspendLayout();
            // 
            // checkBoxUseGravity
            // 
            this.checkBoxUseGravity.AutoSize = true;
            this.checkBoxUseGravity.Location = new System.Drawing.Point(8, 8);
            this.checkBoxUseGravity.Name = "checkBoxUseGravity";
            this.checkBoxUseGravity.Size = new System.Drawing.Size(228, 16);
            this.checkBoxUseGravity.TabIndex = 0;
            this.checkBoxUseGravity.Text = "文字列が逆さまにならないように描画する";
            this.checkBoxUseGravity.UseVisualStyleBackColor = true;
            // 
            // DrawGravityParamControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.checkBoxUseGravity);
            this.Name = "DrawGravityParamControl";
            this.Size = new System.Drawing.Size(256, 36);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.CheckBox checkBoxUseGravity;
    }
}
