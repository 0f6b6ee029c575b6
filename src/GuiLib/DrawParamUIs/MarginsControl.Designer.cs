namespace WelmeRex.GuiLib.DrawParamUIs
{
    partial class MarginsControl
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
            this.labelLeft = new System.Windows.Forms.Label();
            this.numericUpDownLeft = new System.Windows.Forms.NumericUpDown();
            this.labelTop = new System.Windows.Forms.Label();
            this.numericUpDownTop = new System.Windows.Forms.NumericUpDown();
            this.labelRight = new System.Windows.Forms.Label();
            this.numericUpDownRight = new System.Windows.Forms.NumericUpDown();
            this.labelBottom = new System.Windows.Forms.Label();
            this.numericUpDownBottom = new System.Windows.Forms.NumericUpDown();
            this.labelUnit = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownLeft)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownTop)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownRight)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownBottom)).BeginInit();
            this.SuspendLayout();
            // 
            // labelLeft
            // 
            this.labelLeft.AutoSize = true;
            this.labelLeft.Location = new System.Drawing.Point(8, 10);
            this.labelLeft.Name = "labelLeft";
            this.labelLeft.Size = new System.Drawing.Size(17, 12);
            this.labelLeft.TabIndex = 0;
            this.labelLeft.Text = "左";
            // 
            // numericUpDownLeft
            // 
            this.numericUpDownLeft.Location = new System.Drawing.Point(40, 8);
            this.numericUpDownLeft.Maximum = new decimal(new int[] {
            1000000,
            0,
            0,
            0});
            this.numericUpDownLeft.Name = "numericUpDownLeft";
            this.numericUpDownLeft.Size = new System.Drawing.Size(96, 19);
            this.numericUpDownLeft.TabIndex = 1;
            this.numericUpDownLeft.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // labelTop
            // 
            this.labelTop.AutoSize = true;
            this.labelTop.Location = new System.Drawing.Point(8, 38);
            this.labelTop.Name = "labelTop";
            this.labelTop.Size = new System.Drawing.Size(17, 12);
            this.labelTop.TabIndex = 2;
            this.labelTop.Text = "上";
            // 
            // numericUpDownTop
            // 
            this.numericUpDownTop.Location = new System.Drawing.Point(40, 36);
            this.numericUpDownTop.Maximum = new decimal(new int[] {
            1000000,
            0,
            0,
            0});
            this.numericUpDownTop.Name = "numericUpDownTop";
            this.numericUpDownTop.Size = new System.Drawing.Size(96, 19);
            this.numericUpDownTop.TabIndex = 3;
            this.numericUpDownTop.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // labelRight
            // 
            this.labelRight.AutoSize = true;
            this.labelRight.Location = new System.Drawing.Point(168, 10);
            this.labelRight.Name = "labelRight";
            this.labelRight.Size = new System.Drawing.Size(17, 12);
            this.labelRight.TabIndex = 4;
            this.labelRight.Text = "右";
            // 
            // numericUpDownRight
            // 
            this.numericUpDownRight.Location = new System.Drawing.Point(200, 8);
            this.numericUpDownRight.Maximum = new decimal(new int[] {
            1000000,
            0,
            0,
            0});
            this.numericUpDownRight.Name = "numericUpDownRight";
            this.numericUpDownRight.Size = new System.Drawing.Size(96, 19);
            this.numericUpDownRight.TabIndex = 5;
            this.numericUpDownRight.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // labelBottom
            // 
            this.labelBottom.AutoSize = true;
            this.labelBottom.Location = new System.Drawing.Point(168, 38);
            this.labelBottom.Name = "labelBottom";
            this.labelBottom.Size = new System.Drawing.Size(17, 12);
            this.labelBottom.TabIndex = 6;
            this.labelBottom.Text = "下";
            // 
            // numericUpDownBottom
            // 
            this.numericUpDownBottom.Location = new System.Drawing.Point(200, 36);
            this.numericUpDownBottom.Maximum = new decimal(new int[] {
            1000000,
            0,
            0,
            0});
            this.numericUpDownBottom.Name = "numericUpDownBottom";
            this.numericUpDownBottom.Size = new System.Drawing.Size(96, 19);
            this.numericUpDownBottom.TabIndex = 7;
            this.numericUpDownBottom.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // labelUnit
            // 
            this.labelUnit.AutoSize = true;
            this.labelUnit.Location = new System.Drawing.Point(8, 66);
            this.labelUnit.Name = "labelUnit";
            this.labelUnit.Size = new System.Drawing.Size(77, 12);
            this.labelUnit.TabIndex = 8;
            this.labelUnit.Text = "単位: 0.01mm";
            // 
            // MarginsControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.labelLeft);
            this.Controls.Add(this.numericUpDownLeft);
            this.Controls.Add(this.labelTop);
            this.Controls.Add(this.numericUpDownTop);
            this.Controls.Add(this.labelRight);
            this.Controls.Add(this.numericUpDownRight);
            this.Controls.Add(this.labelBottom);
            this.Controls.Add(this.numericUpDownBottom);
            this.Controls.Add(this.labelUnit);
            this.Name = "MarginsControl";
            this.Size = new System.Drawing.Size(308, 88);
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownLeft)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownTop)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownRight)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownBottom)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label labelLeft;
        private System.Windows.Forms.NumericUpDown numericUpDownLeft;
        private System.Windows.Forms.Label labelTop;
        private System.Windows.Forms.NumericUpDown numericUpDownTop;
        private System.Windows.Forms.Label labelRight;
        private System.Windows.Forms.NumericUpDown numericUpDownRight;
        private System.Windows.Forms.Label labelBottom;
        private System.Windows.Forms.NumericUpDown numericUpDownBottom;
        private System.Windows.Forms.Label labelUnit;
    }
}
