#pragma warning disable 1591

namespace EvvoDex.Template
{
    partial class BarcodeAdPanel2
    {
        /// <summary>
        /// 必要なデザイナ変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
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
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            System.Windows.Forms.Label label1 = new System.Windows.Forms.Label();
            this.pdfModel = new System.Windows.Forms.ComboBox();
            System.Windows.Forms.Label label2 = new System.Windows.Forms.Label();
            this.pdfEcc = new System.Windows.Forms.ComboBox();
            System.Windows.Forms.Label label3 = new System.Windows.Forms.Label();
            this.pdfHWratio = new System.Windows.Forms.ComboBox();
            System.Windows.Forms.Label label4 = new System.Windows.Forms.Label();
            this.pdfColumn = new System.Windows.Forms.NumericUpDown();
            System.Windows.Forms.Label label5 = new System.Windows.Forms.Label();
            this.pdfRow = new System.Windows.Forms.NumericUpDown();
            System.Windows.Forms.Label label6 = new System.Windows.Forms.Label();
            System.Windows.Forms.Label label7 = new System.Windows.Forms.Label();
            this.pdfXYratio = new System.Windows.Forms.NumericUpDown();
            System.Windows.Forms.Label label8 = new System.Windows.Forms.Label();
            this.quietZone = new System.Windows.Forms.NumericUpDown();
            System.Windows.Forms.Label label9 = new System.Windows.Forms.Label();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pdfColumn)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pdfRow)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pdfXYratio)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.quietZone)).BeginInit();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(label1);
            this.groupBox1.Controls.Add(this.pdfModel);
            this.groupBox1.Controls.Add(label2);
            this.groupBox1.Controls.Add(this.pdfEcc);
            this.groupBox1.Controls.Add(label3);
            this.groupBox1.Controls.Add(this.pdfHWratio);
            this.groupBox1.Controls.Add(label4);
            this.groupBox1.Controls.Add(this.pdfColumn);
            this.groupBox1.Controls.Add(label5);
            this.groupBox1.Controls.Add(this.pdfRow);
            this.groupBox1.Controls.Add(label6);
            this.groupBox1.Controls.Add(label7);
            this.groupBox1.Controls.Add(this.pdfXYratio);
            this.groupBox1.Controls.Add(label8);
            this.groupBox1.Controls.Add(this.quietZone);
            this.groupBox1.Controls.Add(label9);
            this.groupBox1.Location = new System.Drawing.Point(3, 3);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(237, 200);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "PDF417";
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.Location = new System.Drawing.Point(6, 20);
            label1.Name = "label1";
            label1.Size = new System.Drawing.Size(35, 12);
            label1.TabIndex = 0;
            label1.Text = "モデル";
            // 
            // pdfModel
            // 
            this.pdfModel.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.pdfModel.FormattingEnabled = true;
            this.pdfModel.Location = new System.Drawing.Point(100, 17);
            this.pdfModel.Name = "pdfModel";
            this.pdfModel.Size = new System.Drawing.Size(130, 20);
            this.pdfModel.TabIndex = 1;
            this.pdfModel.SelectedIndexChanged += new System.EventHandler(this.comboBoxes_SelectedIndexChanged);
            // 
            // label2
            // 
            label2.AutoSize = true;
            label2.Location = new System.Drawing.Point(6, 46);
            label2.Name = "label2";
            label2.Size = new System.Drawing.Size(79, 12);
            label2.TabIndex = 2;
            label2.Text = "誤り訂正レベル";
            // 
            // pdfEcc
            // 
            this.pdfEcc.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.pdfEcc.FormattingEnabled = true;
            this.pdfEcc.Location = new System.Drawing.Point(100, 43);
            this.pdfEcc.Name = "pdfEcc";
            this.pdfEcc.Size = new System.Drawing.Size(130, 20);
            this.pdfEcc.TabIndex = 3;
            this.pdfEcc.SelectedIndexChanged += new System.EventHandler(this.comboBoxes_SelectedIndexChanged);
            // 
            // label3
            // 
            label3.AutoSize = true;
            label3.Location = new System.Drawing.Point(6, 72);
            label3.Name = "label3";
            label3.Size = new System.Drawing.Size(41, 12);
            label3.TabIndex = 4;
            label3.Text = "縦横比";
            // 
            // pdfHWratio
            // 
            this.pdfHWratio.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.pdfHWratio.FormattingEnabled = true;
            this.pdfHWratio.Location = new System.Drawing.Point(100, 69);
            this.pdfHWratio.Name = "pdfHWratio";
            this.pdfHWratio.Size = new System.Drawing.Size(130, 20);
            this.pdfHWratio.TabIndex = 5;
            this.pdfHWratio.SelectedIndexChanged += new System.EventHandler(this.comboBoxes_SelectedIndexChanged);
            // 
            // label4
            // 
            label4.AutoSize = true;
            label4.Location = new System.Drawing.Point(6, 97);
            label4.Name = "label4";
            label4.Size = new System.Drawing.Size(29, 12);
            label4.TabIndex = 6;
            label4.Text = "列数";
            // 
            // pdfColumn
            // 
            this.pdfColumn.Location = new System.Drawing.Point(100, 95);
            this.pdfColumn.Maximum = new decimal(new int[] {
            30,
            0,
            0,
            0});
            this.pdfColumn.Name = "pdfColumn";
            this.pdfColumn.Size = new System.Drawing.Size(60, 19);
            this.pdfColumn.TabIndex = 7;
            this.pdfColumn.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.pdfColumn.ValueChanged += new System.EventHandler(this.numericUpDowns_ValueChanged);
            // 
            // label5
            // 
            label5.AutoSize = true;
            label5.Location = new System.Drawing.Point(6, 122);
            label5.Name = "label5";
            label5.Size = new System.Drawing.Size(29, 12);
            label5.TabIndex = 8;
            label5.Text = "行数";
            // 
            // pdfRow
            // 
            this.pdfRow.Location = new System.Drawing.Point(100, 120);
            this.pdfRow.Maximum = new decimal(new int[] {
            90,
            0,
            0,
            0});
            this.pdfRow.Name = "pdfRow";
            this.pdfRow.Size = new System.Drawing.Size(60, 19);
            this.pdfRow.TabIndex = 9;
            this.pdfRow.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.pdfRow.ValueChanged += new System.EventHandler(this.numericUpDowns_ValueChanged);
            // 
            // label6
            // 
            label6.AutoSize = true;
            label6.Location = new System.Drawing.Point(166, 110);
            label6.Name = "label6";
            label6.Size = new System.Drawing.Size(47, 12);
            label6.TabIndex = 10;
            label6.Text = "0 = 自動";
            // 
            // label7
            // 
            label7.AutoSize = true;
            label7.Location = new System.Drawing.Point(6, 147);
            label7.Name = "label7";
            label7.Size = new System.Drawing.Size(39, 12);
            label7.TabIndex = 11;
            label7.Text = "X/Y 比";
            // 
            // pdfXYratio
            // 
            this.pdfXYratio.Location = new System.Drawing.Point(100, 145);
            this.pdfXYratio.Maximum = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.pdfXYratio.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.pdfXYratio.Name = "pdfXYratio";
            this.pdfXYratio.Size = new System.Drawing.Size(60, 19);
            this.pdfXYratio.TabIndex = 12;
            this.pdfXYratio.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.pdfXYratio.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.pdfXYratio.ValueChanged += new System.EventHandler(this.numericUpDowns_ValueChanged);
            // 
            // label8
            // 
            label8.AutoSize = true;
            label8.Location = new System.Drawing.Point(6, 172);
            label8.Name = "label8";
            label8.Size = new System.Drawing.Size(29, 12);
            label8.TabIndex = 13;
            label8.Text = "余白";
            // 
            // quietZone
            // 
            this.quietZone.Location = new System.Drawing.Point(100, 170);
            this.quietZone.Maximum = new decimal(new int[] {
            99,
            0,
            0,
            0});
            this.quietZone.Name = "quietZone";
            this.quietZone.Size = new System.Drawing.Size(60, 19);
            this.quietZone.TabIndex = 14;
            this.quietZone.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.quietZone.ValueChanged += new System.EventHandler(this.numericUpDowns_ValueChanged);
            // 
            // label9
            // 
            label9.AutoSize = true;
            label9.Location = new System.Drawing.Point(166, 172);
            label9.Name = "label9";
            label9.Size = new System.Drawing.Size(23, 12);
            label9.TabIndex = 15;
            label9.Text = "セル";
            // 
            // BarcodeAdPanel2
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.Controls.Add(this.groupBox1);
            this.Name = "BarcodeAdPanel2";
            this.Padding = new System.Windows.Forms.Padding(3);
            this.Size = new System.Drawing.Size(245, 261);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pdfColumn)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pdfRow)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pdfXYratio)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.quietZone)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.ComboBox pdfModel;
        private System.Windows.Forms.ComboBox pdfEcc;
        private System.Windows.Forms.ComboBox pdfHWratio;
        private System.Windows.Forms.NumericUpDown pdfColumn;
        private System.Windows.Forms.NumericUpDown pdfRow;
        private System.Windows.Forms.NumericUpDown pdfXYratio;
        private System.Windows.Forms.NumericUpDown quietZone;
    }
}
