namespace WelmeRex.ShapeLib.VEShapeUIs
{
    partial class EdgeControl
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
            this.checkBoxVisible = new System.Windows.Forms.CheckBox();
            this.checkBoxDynaVis = new System.Windows.Forms.CheckBox();
            this.textBoxType = new System.Windows.Forms.TextBox();
            this.listBoxVert = new System.Windows.Forms.ListBox();
            this.label2 = new System.Windows.Forms.Label();
            this.comboBoxLayer = new System.Windows.Forms.ComboBox();
            this.label4 = new System.Windows.Forms.Label();
            this.textBoxUid = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.checkBoxExtendableVertex = new System.Windows.Forms.CheckBox();
            this.label3 = new System.Windows.Forms.Label();
            this.numericUpDownExtVertMin = new System.Windows.Forms.NumericUpDown();
            this.label5 = new System.Windows.Forms.Label();
            this.numericUpDownExtVertMax = new System.Windows.Forms.NumericUpDown();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownExtVertMin)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownExtVertMax)).BeginInit();
            this.SuspendLayout();
            // 
            // checkBoxVisible
            // 
            this.checkBoxVisible.AutoSize = true;
            this.checkBoxVisible.Enabled = false;
            this.checkBoxVisible.Location = new System.Drawing.Point(8, 104);
            this.checkBoxVisible.Name = "checkBoxVisible";
            this.checkBoxVisible.Size = new System.Drawing.Size(48, 16);
            this.checkBoxVisible.TabIndex = 25;
            this.checkBoxVisible.Text = "表示";
            this.checkBoxVisible.UseVisualStyleBackColor = true;
            // 
            // checkBoxDynaVis
            // 
            this.checkBoxDynaVis.AutoSize = true;
            this.checkBoxDynaVis.Enabled = false;
            this.checkBoxDynaVis.Location = new System.Drawing.Point(88, 104);
            this.checkBoxDynaVis.Name = "checkBoxDynaVis";
            this.checkBoxDynaVis.Size = new System.Drawing.Size(72, 16);
            this.checkBoxDynaVis.TabIndex = 24;
            this.checkBoxDynaVis.Text = "動的描画";
            this.checkBoxDynaVis.UseVisualStyleBackColor = true;
            // 
            // textBoxType
            // 
            this.textBoxType.Location = new System.Drawing.Point(8, 8);
            this.textBoxType.Name = "textBoxType";
            this.textBoxType.ReadOnly = true;
            this.textBoxType.Size = new System.Drawing.Size(160, 19);
            this.textBoxType.TabIndex = 23;
            // 
            // listBoxVert
            // 
            this.listBoxVert.FormattingEnabled = true;
            this.listBoxVert.ItemHeight = 12;
            this.listBoxVert.Location = new System.Drawing.Point(184, 24);
            this.listBoxVert.Name = "listBoxVert";
            this.listBoxVert.Size = new System.Drawing.Size(152, 88);
            this.listBoxVert.TabIndex = 22;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(184, 8);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(53, 12);
            this.label2.TabIndex = 21;
            this.label2.Text = "頂点リスト";
            // 
            // comboBoxLayer
            // 
            this.comboBoxLayer.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxLayer.Enabled = false;
            this.comboBoxLayer.FormattingEnabled = true;
            this.comboBoxLayer.Items.AddRange(new object[] {
            "デフォルト",
            "コメント",
            "設備",
            "設備データ1",
            "設備データ2",
            "設備データ3",
            "設備データ4",
            "設備コメント1",
            "設備コメント2",
            "設備コメント3",
            "設備データグリッド1",
            "設備データグリッド2",
            "設備スイッチ1",
            "設備スイッチ2"});
            this.comboBoxLayer.Location = new System.Drawing.Point(64, 72);
            this.comboBoxLayer.Name = "comboBoxLayer";
            this.comboBoxLayer.Size = new System.Drawing.Size(104, 20);
            this.comboBoxLayer.TabIndex = 20;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(8, 72);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(43, 12);
            this.label4.TabIndex = 19;
            this.label4.Text = "レイヤー";
            // 
            // textBoxUid
            // 
            this.textBoxUid.Location = new System.Drawing.Point(64, 40);
            this.textBoxUid.Name = "textBoxUid";
            this.textBoxUid.Size = new System.Drawing.Size(104, 19);
            this.textBoxUid.TabIndex = 18;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(8, 40);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(24, 12);
            this.label1.TabIndex = 17;
            this.label1.Text = "UID";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.numericUpDownExtVertMax);
            this.groupBox1.Controls.Add(this.label5);
            this.groupBox1.Controls.Add(this.numericUpDownExtVertMin);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.checkBoxExtendableVertex);
            this.groupBox1.Location = new System.Drawing.Point(8, 128);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(328, 64);
            this.groupBox1.TabIndex = 27;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "頂点数可変";
            // 
            // checkBoxExtendableVertex
            // 
            this.checkBoxExtendableVertex.AutoSize = true;
            this.checkBoxExtendableVertex.Location = new System.Drawing.Point(8, 16);
            this.checkBoxExtendableVertex.Name = "checkBoxExtendableVertex";
            this.checkBoxExtendableVertex.Size = new System.Drawing.Size(102, 16);
            this.checkBoxExtendableVertex.TabIndex = 27;
            this.checkBoxExtendableVertex.Text = "延長・削除不可";
            this.checkBoxExtendableVertex.UseVisualStyleBackColor = true;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(120, 16);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(41, 12);
            this.label3.TabIndex = 28;
            this.label3.Text = "最少数";
            // 
            // numericUpDownExtVertMin
            // 
            this.numericUpDownExtVertMin.Location = new System.Drawing.Point(256, 16);
            this.numericUpDownExtVertMin.Name = "numericUpDownExtVertMin";
            this.numericUpDownExtVertMin.Size = new System.Drawing.Size(64, 19);
            this.numericUpDownExtVertMin.TabIndex = 29;
            this.numericUpDownExtVertMin.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.numericUpDownExtVertMin.Value = new decimal(new int[] {
            2,
            0,
            0,
            0});
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(120, 40);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(132, 12);
            this.label5.TabIndex = 30;
            this.label5.Text = "最大数(0は最大指定なし)";
            // 
            // numericUpDownExtVertMax
            // 
            this.numericUpDownExtVertMax.Location = new System.Drawing.Point(256, 40);
            this.numericUpDownExtVertMax.Name = "numericUpDownExtVertMax";
            this.numericUpDownExtVertMax.Size = new System.Drawing.Size(64, 19);
            this.numericUpDownExtVertMax.TabIndex = 31;
            this.numericUpDownExtVertMax.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // EdgeControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.checkBoxVisible);
            this.Controls.Add(this.checkBoxDynaVis);
            this.Controls.Add(this.textBoxType);
            this.Controls.Add(this.listBoxVert);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.comboBoxLayer);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.textBoxUid);
            this.Controls.Add(this.label1);
            this.Name = "EdgeControl";
            this.Size = new System.Drawing.Size(348, 204);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownExtVertMin)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownExtVertMax)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.CheckBox checkBoxVisible;
        private System.Windows.Forms.CheckBox checkBoxDynaVis;
        private System.Windows.Forms.TextBox textBoxType;
        private System.Windows.Forms.ListBox listBoxVert;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ComboBox comboBoxLayer;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox textBoxUid;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.NumericUpDown numericUpDownExtVertMax;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.NumericUpDown numericUpDownExtVertMin;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.CheckBox checkBoxExtendableVertex;
    }
}
