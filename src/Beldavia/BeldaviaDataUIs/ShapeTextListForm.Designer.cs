namespace WelmeRex.Beldavia.BeldaviaDataUIs
{
    partial class ShapeTextListForm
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
            this.gridText = new System.Windows.Forms.DataGridView();
            this.columnUid = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.columnShape = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.columnText = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.buttonOK = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.buttonApply = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.gridText)).BeginInit();
            this.SuspendLayout();
            // 
            // gridText
            // 
            this.gridText.AllowUserToAddRows = false;
            this.gridText.AllowUserToDeleteRows = false;
            this.gridText.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.gridText.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.gridText.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
            this.gridText.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gridText.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.columnUid,
            this.columnShape,
            this.columnText});
            this.gridText.Location = new System.Drawing.Point(12, 12);
            this.gridText.Name = "gridText";
            this.gridText.RowHeadersVisible = false;
            this.gridText.Size = new System.Drawing.Size(460, 260);
            this.gridText.TabIndex = 0;
            // 
            // columnUid
            // 
            this.columnUid.FillWeight = 20F;
            this.columnUid.HeaderText = "ID";
            this.columnUid.Name = "columnUid";
            this.columnUid.ReadOnly = true;
            this.columnUid.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // columnShape
            // 
            this.columnShape.FillWeight = 20F;
            this.columnShape.HeaderText = "シェイプ";
            this.columnShape.Name = "columnShape";
            this.columnShape.ReadOnly = true;
            this.columnShape.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // columnText
            // 
            // Wrapping shows multi-line text in full and lets Shift+Enter add a line while editing.
            this.columnText.DefaultCellStyle = new System.Windows.Forms.DataGridViewCellStyle();
            this.columnText.DefaultCellStyle.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.columnText.FillWeight = 60F;
            this.columnText.HeaderText = "文字列";
            this.columnText.Name = "columnText";
            this.columnText.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // buttonOK
            // 
            this.buttonOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonOK.Location = new System.Drawing.Point(235, 282);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(75, 23);
            this.buttonOK.TabIndex = 1;
            this.buttonOK.Text = "OK";
            this.buttonOK.UseVisualStyleBackColor = true;
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(316, 282);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(75, 23);
            this.buttonCancel.TabIndex = 2;
            this.buttonCancel.Text = "キャンセル";
            this.buttonCancel.UseVisualStyleBackColor = true;
            // 
            // buttonApply
            // 
            this.buttonApply.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonApply.Location = new System.Drawing.Point(397, 282);
            this.buttonApply.Name = "buttonApply";
            this.buttonApply.Size = new System.Drawing.Size(75, 23);
            this.buttonApply.TabIndex = 3;
            this.buttonApply.Text = "適用";
            this.buttonApply.UseVisualStyleBackColor = true;
            this.buttonApply.Click += new System.EventHandler(this.buttonApply_Click);
            // 
            // ShapeTextListForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(484, 317);
            this.Controls.Add(this.gridText);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonApply);
            this.MinimizeBox = false;
            this.Name = "ShapeTextListForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Text = "シェイプテキスト一覧";
            ((System.ComponentModel.ISupportInitialize)(this.gridText)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.DataGridView gridText;
        private System.Windows.Forms.DataGridViewTextBoxColumn columnUid;
        private System.Windows.Forms.DataGridViewTextBoxColumn columnShape;
        private System.Windows.Forms.DataGridViewTextBoxColumn columnText;
        private System.Windows.Forms.Button buttonOK;
        private System.Windows.Forms.Button buttonCancel;
        private System.Windows.Forms.Button buttonApply;
    }
}
