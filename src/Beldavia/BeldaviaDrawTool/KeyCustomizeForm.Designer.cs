namespace WelmeRex.Beldavia.BeldaviaDrawTool
{
    partial class KeyCustomizeForm
    {
        /// <summary>
        /// 必要なデザイナー変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージド リソースを破棄する場合は true を指定し、その他の場合は false を指定します。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows フォーム デザイナーで生成されたコード

        /// <summary>
        /// デザイナー サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディターで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.listCommand = new System.Windows.Forms.ListView();
            this.columnCommand = new System.Windows.Forms.ColumnHeader();
            this.columnKey = new System.Windows.Forms.ColumnHeader();
            this.labelKey = new System.Windows.Forms.Label();
            this.textKey = new System.Windows.Forms.TextBox();
            this.buttonAssign = new System.Windows.Forms.Button();
            this.buttonClear = new System.Windows.Forms.Button();
            this.buttonDefault = new System.Windows.Forms.Button();
            this.buttonOK = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // listCommand
            // 
            this.listCommand.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnCommand,
            this.columnKey});
            this.listCommand.FullRowSelect = true;
            this.listCommand.HideSelection = false;
            this.listCommand.Location = new System.Drawing.Point(12, 12);
            this.listCommand.MultiSelect = false;
            this.listCommand.Name = "listCommand";
            this.listCommand.Size = new System.Drawing.Size(300, 260);
            this.listCommand.TabIndex = 0;
            this.listCommand.UseCompatibleStateImageBehavior = false;
            this.listCommand.View = System.Windows.Forms.View.Details;
            // 
            // columnCommand
            // 
            this.columnCommand.Text = "コマンド";
            this.columnCommand.Width = 150;
            // 
            // columnKey
            // 
            this.columnKey.Text = "キー";
            this.columnKey.Width = 130;
            // 
            // labelKey
            // 
            this.labelKey.AutoSize = true;
            this.labelKey.Location = new System.Drawing.Point(324, 12);
            this.labelKey.Name = "labelKey";
            this.labelKey.TabIndex = 1;
            this.labelKey.Text = "割り当てるキーを押す";
            // 
            // textKey
            // 
            this.textKey.Location = new System.Drawing.Point(324, 30);
            this.textKey.Name = "textKey";
            this.textKey.ReadOnly = true;
            this.textKey.Size = new System.Drawing.Size(130, 19);
            this.textKey.TabIndex = 2;
            this.textKey.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.textKey_PreviewKeyDown);
            this.textKey.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textKey_KeyDown);
            // 
            // buttonAssign
            // 
            this.buttonAssign.Location = new System.Drawing.Point(324, 60);
            this.buttonAssign.Name = "buttonAssign";
            this.buttonAssign.Size = new System.Drawing.Size(130, 23);
            this.buttonAssign.TabIndex = 3;
            this.buttonAssign.Text = "割り当て";
            this.buttonAssign.UseVisualStyleBackColor = true;
            this.buttonAssign.Click += new System.EventHandler(this.buttonAssign_Click);
            // 
            // buttonClear
            // 
            this.buttonClear.Location = new System.Drawing.Point(324, 89);
            this.buttonClear.Name = "buttonClear";
            this.buttonClear.Size = new System.Drawing.Size(130, 23);
            this.buttonClear.TabIndex = 4;
            this.buttonClear.Text = "解除";
            this.buttonClear.UseVisualStyleBackColor = true;
            this.buttonClear.Click += new System.EventHandler(this.buttonClear_Click);
            // 
            // buttonDefault
            // 
            this.buttonDefault.Location = new System.Drawing.Point(324, 249);
            this.buttonDefault.Name = "buttonDefault";
            this.buttonDefault.Size = new System.Drawing.Size(130, 23);
            this.buttonDefault.TabIndex = 5;
            this.buttonDefault.Text = "既定値";
            this.buttonDefault.UseVisualStyleBackColor = true;
            this.buttonDefault.Click += new System.EventHandler(this.buttonDefault_Click);
            // 
            // buttonOK
            // 
            this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonOK.Location = new System.Drawing.Point(298, 285);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(75, 23);
            this.buttonOK.TabIndex = 6;
            this.buttonOK.Text = "OK";
            this.buttonOK.UseVisualStyleBackColor = true;
            // 
            // buttonCancel
            // 
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(379, 285);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(75, 23);
            this.buttonCancel.TabIndex = 7;
            this.buttonCancel.Text = "キャンセル";
            this.buttonCancel.UseVisualStyleBackColor = true;
            // 
            // KeyCustomizeForm
            // 
            this.AcceptButton = this.buttonOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(466, 320);
            this.Controls.Add(this.listCommand);
            this.Controls.Add(this.labelKey);
            this.Controls.Add(this.textKey);
            this.Controls.Add(this.buttonAssign);
            this.Controls.Add(this.buttonClear);
            this.Controls.Add(this.buttonDefault);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.buttonCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "KeyCustomizeForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "キー設定";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.ListView listCommand;
        private System.Windows.Forms.ColumnHeader columnCommand;
        private System.Windows.Forms.ColumnHeader columnKey;
        private System.Windows.Forms.Label labelKey;
        private System.Windows.Forms.TextBox textKey;
        private System.Windows.Forms.Button buttonAssign;
        private System.Windows.Forms.Button buttonClear;
        private System.Windows.Forms.Button buttonDefault;
        private System.Windows.Forms.Button buttonOK;
        private System.Windows.Forms.Button buttonCancel;
    }
}
