namespace WelmeRex.Beldavia.BeldaviaDrawTool
{
    partial class ShapeEditControl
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
            this.label1 = new System.Windows.Forms.Label();
            this.textBoxKind = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.textBoxUid = new System.Windows.Forms.TextBox();
            this.checkBoxLocked = new System.Windows.Forms.CheckBox();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(8, 11);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(29, 12);
            this.label1.TabIndex = 0;
            this.label1.Text = "種類";
            // 
            // textBoxKind
            // 
            this.textBoxKind.Location = new System.Drawing.Point(64, 8);
            this.textBoxKind.Name = "textBoxKind";
            this.textBoxKind.ReadOnly = true;
            this.textBoxKind.Size = new System.Drawing.Size(200, 19);
            this.textBoxKind.TabIndex = 1;
            this.textBoxKind.TabStop = false;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(8, 43);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(29, 12);
            this.label2.TabIndex = 2;
            this.label2.Text = "名称";
            // 
            // textBoxUid
            // 
            this.textBoxUid.Location = new System.Drawing.Point(64, 40);
            this.textBoxUid.Name = "textBoxUid";
            this.textBoxUid.Size = new System.Drawing.Size(200, 19);
            this.textBoxUid.TabIndex = 3;
            // 
            // checkBoxLocked
            // 
            this.checkBoxLocked.AutoSize = true;
            this.checkBoxLocked.Location = new System.Drawing.Point(8, 72);
            this.checkBoxLocked.Name = "checkBoxLocked";
            this.checkBoxLocked.Size = new System.Drawing.Size(60, 16);
            this.checkBoxLocked.TabIndex = 4;
            this.checkBoxLocked.Text = "ロック";
            this.checkBoxLocked.UseVisualStyleBackColor = true;
            // 
            // ShapeEditControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.label1);
            this.Controls.Add(this.textBoxKind);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.textBoxUid);
            this.Controls.Add(this.checkBoxLocked);
            this.Name = "ShapeEditControl";
            this.Size = new System.Drawing.Size(280, 100);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox textBoxKind;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox textBoxUid;
        private System.Windows.Forms.CheckBox checkBoxLocked;
    }
}
