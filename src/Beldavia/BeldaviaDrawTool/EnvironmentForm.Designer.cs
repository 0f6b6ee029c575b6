namespace WelmeRex.Beldavia.BeldaviaDrawTool
{
    partial class EnvironmentForm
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
            this.groupWheel = new System.Windows.Forms.GroupBox();
            this.labelWheel = new System.Windows.Forms.Label();
            this.comboWheel = new System.Windows.Forms.ComboBox();
            this.checkWheelReverse = new System.Windows.Forms.CheckBox();
            this.labelWheelShift = new System.Windows.Forms.Label();
            this.comboWheelShift = new System.Windows.Forms.ComboBox();
            this.checkWheelShiftReverse = new System.Windows.Forms.CheckBox();
            this.labelWheelCtrl = new System.Windows.Forms.Label();
            this.comboWheelCtrl = new System.Windows.Forms.ComboBox();
            this.checkWheelCtrlReverse = new System.Windows.Forms.CheckBox();
            this.labelSelectMargin = new System.Windows.Forms.Label();
            this.numericSelectMargin = new System.Windows.Forms.NumericUpDown();
            this.labelVertexSize = new System.Windows.Forms.Label();
            this.numericVertexSize = new System.Windows.Forms.NumericUpDown();
            this.labelMoreSelect = new System.Windows.Forms.Label();
            this.comboMoreSelect = new System.Windows.Forms.ComboBox();
            this.labelDrawMode = new System.Windows.Forms.Label();
            this.comboDrawMode = new System.Windows.Forms.ComboBox();
            this.labelDrawTextMode = new System.Windows.Forms.Label();
            this.comboDrawTextMode = new System.Windows.Forms.ComboBox();
            this.buttonOK = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.groupWheel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericSelectMargin)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericVertexSize)).BeginInit();
            this.SuspendLayout();
            // 
            // groupWheel
            // 
            this.groupWheel.Controls.Add(this.labelWheel);
            this.groupWheel.Controls.Add(this.comboWheel);
            this.groupWheel.Controls.Add(this.checkWheelReverse);
            this.groupWheel.Controls.Add(this.labelWheelShift);
            this.groupWheel.Controls.Add(this.comboWheelShift);
            this.groupWheel.Controls.Add(this.checkWheelShiftReverse);
            this.groupWheel.Controls.Add(this.labelWheelCtrl);
            this.groupWheel.Controls.Add(this.comboWheelCtrl);
            this.groupWheel.Controls.Add(this.checkWheelCtrlReverse);
            this.groupWheel.Location = new System.Drawing.Point(12, 12);
            this.groupWheel.Name = "groupWheel";
            this.groupWheel.Size = new System.Drawing.Size(360, 110);
            this.groupWheel.TabIndex = 0;
            this.groupWheel.TabStop = false;
            this.groupWheel.Text = "マウスホイール";
            // 
            // labelWheel
            // 
            this.labelWheel.AutoSize = true;
            this.labelWheel.Location = new System.Drawing.Point(12, 23);
            this.labelWheel.Name = "labelWheel";
            this.labelWheel.TabIndex = 0;
            this.labelWheel.Text = "ホイール";
            // 
            // comboWheel
            // 
            this.comboWheel.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboWheel.Items.AddRange(new object[] {
            "縦スクロール",
            "横スクロール",
            "拡大・縮小"});
            this.comboWheel.Location = new System.Drawing.Point(120, 20);
            this.comboWheel.Name = "comboWheel";
            this.comboWheel.Size = new System.Drawing.Size(130, 20);
            this.comboWheel.TabIndex = 1;
            // 
            // checkWheelReverse
            // 
            this.checkWheelReverse.AutoSize = true;
            this.checkWheelReverse.Location = new System.Drawing.Point(265, 22);
            this.checkWheelReverse.Name = "checkWheelReverse";
            this.checkWheelReverse.TabIndex = 2;
            this.checkWheelReverse.Text = "逆方向";
            this.checkWheelReverse.UseVisualStyleBackColor = true;
            // 
            // labelWheelShift
            // 
            this.labelWheelShift.AutoSize = true;
            this.labelWheelShift.Location = new System.Drawing.Point(12, 53);
            this.labelWheelShift.Name = "labelWheelShift";
            this.labelWheelShift.TabIndex = 3;
            this.labelWheelShift.Text = "Shift+ホイール";
            // 
            // comboWheelShift
            // 
            this.comboWheelShift.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboWheelShift.Items.AddRange(new object[] {
            "縦スクロール",
            "横スクロール",
            "拡大・縮小"});
            this.comboWheelShift.Location = new System.Drawing.Point(120, 50);
            this.comboWheelShift.Name = "comboWheelShift";
            this.comboWheelShift.Size = new System.Drawing.Size(130, 20);
            this.comboWheelShift.TabIndex = 4;
            // 
            // checkWheelShiftReverse
            // 
            this.checkWheelShiftReverse.AutoSize = true;
            this.checkWheelShiftReverse.Location = new System.Drawing.Point(265, 52);
            this.checkWheelShiftReverse.Name = "checkWheelShiftReverse";
            this.checkWheelShiftReverse.TabIndex = 5;
            this.checkWheelShiftReverse.Text = "逆方向";
            this.checkWheelShiftReverse.UseVisualStyleBackColor = true;
            // 
            // labelWheelCtrl
            // 
            this.labelWheelCtrl.AutoSize = true;
            this.labelWheelCtrl.Location = new System.Drawing.Point(12, 83);
            this.labelWheelCtrl.Name = "labelWheelCtrl";
            this.labelWheelCtrl.TabIndex = 6;
            this.labelWheelCtrl.Text = "Ctrl+ホイール";
            // 
            // comboWheelCtrl
            // 
            this.comboWheelCtrl.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboWheelCtrl.Items.AddRange(new object[] {
            "縦スクロール",
            "横スクロール",
            "拡大・縮小"});
            this.comboWheelCtrl.Location = new System.Drawing.Point(120, 80);
            this.comboWheelCtrl.Name = "comboWheelCtrl";
            this.comboWheelCtrl.Size = new System.Drawing.Size(130, 20);
            this.comboWheelCtrl.TabIndex = 7;
            // 
            // checkWheelCtrlReverse
            // 
            this.checkWheelCtrlReverse.AutoSize = true;
            this.checkWheelCtrlReverse.Location = new System.Drawing.Point(265, 82);
            this.checkWheelCtrlReverse.Name = "checkWheelCtrlReverse";
            this.checkWheelCtrlReverse.TabIndex = 8;
            this.checkWheelCtrlReverse.Text = "逆方向";
            this.checkWheelCtrlReverse.UseVisualStyleBackColor = true;
            // 
            // labelSelectMargin
            // 
            this.labelSelectMargin.AutoSize = true;
            this.labelSelectMargin.Location = new System.Drawing.Point(12, 138);
            this.labelSelectMargin.Name = "labelSelectMargin";
            this.labelSelectMargin.TabIndex = 1;
            this.labelSelectMargin.Text = "選択の余裕幅(ピクセル)";
            // 
            // numericSelectMargin
            // 
            this.numericSelectMargin.Location = new System.Drawing.Point(192, 135);
            this.numericSelectMargin.Maximum = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.numericSelectMargin.Name = "numericSelectMargin";
            this.numericSelectMargin.Size = new System.Drawing.Size(70, 19);
            this.numericSelectMargin.TabIndex = 2;
            // 
            // labelVertexSize
            // 
            this.labelVertexSize.AutoSize = true;
            this.labelVertexSize.Location = new System.Drawing.Point(12, 165);
            this.labelVertexSize.Name = "labelVertexSize";
            this.labelVertexSize.TabIndex = 3;
            this.labelVertexSize.Text = "頂点の大きさ(ピクセル)";
            // 
            // numericVertexSize
            // 
            this.numericVertexSize.Location = new System.Drawing.Point(192, 162);
            this.numericVertexSize.Maximum = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.numericVertexSize.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericVertexSize.Name = "numericVertexSize";
            this.numericVertexSize.Size = new System.Drawing.Size(70, 19);
            this.numericVertexSize.TabIndex = 4;
            this.numericVertexSize.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // labelMoreSelect
            // 
            this.labelMoreSelect.AutoSize = true;
            this.labelMoreSelect.Location = new System.Drawing.Point(12, 192);
            this.labelMoreSelect.Name = "labelMoreSelect";
            this.labelMoreSelect.TabIndex = 5;
            this.labelMoreSelect.Text = "追加選択の修飾キー";
            // 
            // comboMoreSelect
            // 
            this.comboMoreSelect.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboMoreSelect.Items.AddRange(new object[] {
            "なし",
            "Shift",
            "Ctrl",
            "Alt"});
            this.comboMoreSelect.Location = new System.Drawing.Point(192, 189);
            this.comboMoreSelect.Name = "comboMoreSelect";
            this.comboMoreSelect.Size = new System.Drawing.Size(180, 20);
            this.comboMoreSelect.TabIndex = 6;
            // 
            // labelDrawMode
            // 
            this.labelDrawMode.AutoSize = true;
            this.labelDrawMode.Location = new System.Drawing.Point(12, 219);
            this.labelDrawMode.Name = "labelDrawMode";
            this.labelDrawMode.TabIndex = 7;
            this.labelDrawMode.Text = "図形の描画モード";
            // 
            // comboDrawMode
            // 
            // The items follow SmoothingMode from Default (0) to AntiAlias (4).
            this.comboDrawMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboDrawMode.Items.AddRange(new object[] {
            "既定",
            "高速",
            "高品質",
            "なし",
            "アンチエイリアス"});
            this.comboDrawMode.Location = new System.Drawing.Point(192, 216);
            this.comboDrawMode.Name = "comboDrawMode";
            this.comboDrawMode.Size = new System.Drawing.Size(180, 20);
            this.comboDrawMode.TabIndex = 8;
            // 
            // labelDrawTextMode
            // 
            this.labelDrawTextMode.AutoSize = true;
            this.labelDrawTextMode.Location = new System.Drawing.Point(12, 246);
            this.labelDrawTextMode.Name = "labelDrawTextMode";
            this.labelDrawTextMode.TabIndex = 9;
            this.labelDrawTextMode.Text = "文字の描画モード";
            // 
            // comboDrawTextMode
            // 
            // The items follow TextRenderingHint from SystemDefault (0) to ClearTypeGridFit (5).
            this.comboDrawTextMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboDrawTextMode.Items.AddRange(new object[] {
            "システム既定",
            "1ビット(グリッド合わせ)",
            "1ビット",
            "アンチエイリアス(グリッド合わせ)",
            "アンチエイリアス",
            "ClearType(グリッド合わせ)"});
            this.comboDrawTextMode.Location = new System.Drawing.Point(192, 243);
            this.comboDrawTextMode.Name = "comboDrawTextMode";
            this.comboDrawTextMode.Size = new System.Drawing.Size(180, 20);
            this.comboDrawTextMode.TabIndex = 10;
            // 
            // buttonOK
            // 
            this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonOK.Location = new System.Drawing.Point(216, 280);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(75, 23);
            this.buttonOK.TabIndex = 11;
            this.buttonOK.Text = "OK";
            this.buttonOK.UseVisualStyleBackColor = true;
            // 
            // buttonCancel
            // 
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(297, 280);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(75, 23);
            this.buttonCancel.TabIndex = 12;
            this.buttonCancel.Text = "キャンセル";
            this.buttonCancel.UseVisualStyleBackColor = true;
            // 
            // EnvironmentForm
            // 
            this.AcceptButton = this.buttonOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(384, 315);
            this.Controls.Add(this.groupWheel);
            this.Controls.Add(this.labelSelectMargin);
            this.Controls.Add(this.numericSelectMargin);
            this.Controls.Add(this.labelVertexSize);
            this.Controls.Add(this.numericVertexSize);
            this.Controls.Add(this.labelMoreSelect);
            this.Controls.Add(this.comboMoreSelect);
            this.Controls.Add(this.labelDrawMode);
            this.Controls.Add(this.comboDrawMode);
            this.Controls.Add(this.labelDrawTextMode);
            this.Controls.Add(this.comboDrawTextMode);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.buttonCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "EnvironmentForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "環境設定";
            this.groupWheel.ResumeLayout(false);
            this.groupWheel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericSelectMargin)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericVertexSize)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.GroupBox groupWheel;
        private System.Windows.Forms.Label labelWheel;
        private System.Windows.Forms.ComboBox comboWheel;
        private System.Windows.Forms.CheckBox checkWheelReverse;
        private System.Windows.Forms.Label labelWheelShift;
        private System.Windows.Forms.ComboBox comboWheelShift;
        private System.Windows.Forms.CheckBox checkWheelShiftReverse;
        private System.Windows.Forms.Label labelWheelCtrl;
        private System.Windows.Forms.ComboBox comboWheelCtrl;
        private System.Windows.Forms.CheckBox checkWheelCtrlReverse;
        private System.Windows.Forms.Label labelSelectMargin;
        private System.Windows.Forms.NumericUpDown numericSelectMargin;
        private System.Windows.Forms.Label labelVertexSize;
        private System.Windows.Forms.NumericUpDown numericVertexSize;
        private System.Windows.Forms.Label labelMoreSelect;
        private System.Windows.Forms.ComboBox comboMoreSelect;
        private System.Windows.Forms.Label labelDrawMode;
        private System.Windows.Forms.ComboBox comboDrawMode;
        private System.Windows.Forms.Label labelDrawTextMode;
        private System.Windows.Forms.ComboBox comboDrawTextMode;
        private System.Windows.Forms.Button buttonOK;
        private System.Windows.Forms.Button buttonCancel;
    }
}
