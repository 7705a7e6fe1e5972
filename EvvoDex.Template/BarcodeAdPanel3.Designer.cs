#pragma warning disable 1591

namespace EvvoDex.Template
{
    partial class BarcodeAdPanel3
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
            this.modelNo = new System.Windows.Forms.ComboBox();
            System.Windows.Forms.Label label2 = new System.Windows.Forms.Label();
            this.qrVersion = new System.Windows.Forms.NumericUpDown();
            System.Windows.Forms.Label label3 = new System.Windows.Forms.Label();
            System.Windows.Forms.Label label4 = new System.Windows.Forms.Label();
            this.eccLevel = new System.Windows.Forms.ComboBox();
            System.Windows.Forms.Label label5 = new System.Windows.Forms.Label();
            this.dmxModel = new System.Windows.Forms.ComboBox();
            System.Windows.Forms.Label label6 = new System.Windows.Forms.Label();
            this.maxiCodeMode = new System.Windows.Forms.ComboBox();
            System.Windows.Forms.Label label7 = new System.Windows.Forms.Label();
            this.divide2 = new System.Windows.Forms.NumericUpDown();
            System.Windows.Forms.Label label8 = new System.Windows.Forms.Label();
            this.divide1 = new System.Windows.Forms.NumericUpDown();
            System.Windows.Forms.Label label9 = new System.Windows.Forms.Label();
            this.quietZone = new System.Windows.Forms.NumericUpDown();
            System.Windows.Forms.Label label10 = new System.Windows.Forms.Label();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.qrVersion)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.divide2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.divide1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.quietZone)).BeginInit();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(label1);
            this.groupBox1.Controls.Add(this.modelNo);
            this.groupBox1.Controls.Add(label2);
            this.groupBox1.Controls.Add(this.qrVersion);
            this.groupBox1.Controls.Add(label3);
            this.groupBox1.Controls.Add(label4);
            this.groupBox1.Controls.Add(this.eccLevel);
            this.groupBox1.Controls.Add(label5);
            this.groupBox1.Controls.Add(this.dmxModel);
            this.groupBox1.Controls.Add(label6);
            this.groupBox1.Controls.Add(this.maxiCodeMode);
            this.groupBox1.Controls.Add(label7);
            this.groupBox1.Controls.Add(this.divide2);
            this.groupBox1.Controls.Add(label8);
            this.groupBox1.Controls.Add(this.divide1);
            this.groupBox1.Controls.Add(label9);
            this.groupBox1.Controls.Add(this.quietZone);
            this.groupBox1.Controls.Add(label10);
            this.groupBox1.Location = new System.Drawing.Point(3, 3);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(237, 226);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "二次元コード";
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
            // modelNo
            // 
            this.modelNo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.modelNo.FormattingEnabled = true;
            this.modelNo.Location = new System.Drawing.Point(110, 17);
            this.modelNo.Name = "modelNo";
            this.modelNo.Size = new System.Drawing.Size(120, 20);
            this.modelNo.TabIndex = 1;
            this.modelNo.Tag = "QRCode, MicroQRCode";
            this.modelNo.SelectedIndexChanged += new System.EventHandler(this.comboBoxes_SelectedIndexChanged);
            // 
            // label2
            // 
            label2.AutoSize = true;
            label2.Location = new System.Drawing.Point(6, 45);
            label2.Name = "label2";
            label2.Size = new System.Drawing.Size(53, 12);
            label2.TabIndex = 2;
            label2.Text = "バージョン";
            // 
            // qrVersion
            // 
            this.qrVersion.Location = new System.Drawing.Point(110, 43);
            this.qrVersion.Maximum = new decimal(new int[] {
            40,
            0,
            0,
            0});
            this.qrVersion.Name = "qrVersion";
            this.qrVersion.Size = new System.Drawing.Size(60, 19);
            this.qrVersion.TabIndex = 3;
            this.qrVersion.Tag = "QRCode, MicroQRCode";
            this.qrVersion.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.qrVersion.ValueChanged += new System.EventHandler(this.numericUpDowns_ValueChanged);
            // 
            // label3
            // 
            label3.AutoSize = true;
            label3.Location = new System.Drawing.Point(176, 45);
            label3.Name = "label3";
            label3.Size = new System.Drawing.Size(47, 12);
            label3.TabIndex = 4;
            label3.Text = "0 = 自動";
            // 
            // label4
            // 
            label4.AutoSize = true;
            label4.Location = new System.Drawing.Point(6, 71);
            label4.Name = "label4";
            label4.Size = new System.Drawing.Size(79, 12);
            label4.TabIndex = 5;
            label4.Text = "誤り訂正レベル";
            // 
            // eccLevel
            // 
            this.eccLevel.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.eccLevel.FormattingEnabled = true;
            this.eccLevel.Location = new System.Drawing.Point(110, 68);
            this.eccLevel.Name = "eccLevel";
            this.eccLevel.Size = new System.Drawing.Size(120, 20);
            this.eccLevel.TabIndex = 6;
            this.eccLevel.Tag = "QRCode, MicroQRCode";
            this.eccLevel.SelectedIndexChanged += new System.EventHandler(this.comboBoxes_SelectedIndexChanged);
            // 
            // label5
            // 
            label5.AutoSize = true;
            label5.Location = new System.Drawing.Point(6, 97);
            label5.Name = "label5";
            label5.Size = new System.Drawing.Size(85, 12);
            label5.TabIndex = 7;
            label5.Text = "DataMatrix 形式";
            // 
            // dmxModel
            // 
            this.dmxModel.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.dmxModel.FormattingEnabled = true;
            this.dmxModel.Location = new System.Drawing.Point(110, 94);
            this.dmxModel.Name = "dmxModel";
            this.dmxModel.Size = new System.Drawing.Size(120, 20);
            this.dmxModel.TabIndex = 8;
            this.dmxModel.Tag = "DataMatrix";
            this.dmxModel.SelectedIndexChanged += new System.EventHandler(this.comboBoxes_SelectedIndexChanged);
            // 
            // label6
            // 
            label6.AutoSize = true;
            label6.Location = new System.Drawing.Point(6, 123);
            label6.Name = "label6";
            label6.Size = new System.Drawing.Size(85, 12);
            label6.TabIndex = 9;
            label6.Text = "MaxiCode モード";
            // 
            // maxiCodeMode
            // 
            this.maxiCodeMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.maxiCodeMode.FormattingEnabled = true;
            this.maxiCodeMode.Location = new System.Drawing.Point(110, 120);
            this.maxiCodeMode.Name = "maxiCodeMode";
            this.maxiCodeMode.Size = new System.Drawing.Size(120, 20);
            this.maxiCodeMode.TabIndex = 10;
            this.maxiCodeMode.Tag = "MaxiCode";
            this.maxiCodeMode.SelectedIndexChanged += new System.EventHandler(this.comboBoxes_SelectedIndexChanged);
            // 
            // label7
            // 
            label7.AutoSize = true;
            label7.Location = new System.Drawing.Point(6, 148);
            label7.Name = "label7";
            label7.Size = new System.Drawing.Size(41, 12);
            label7.TabIndex = 11;
            label7.Text = "分割数";
            // 
            // divide2
            // 
            this.divide2.Location = new System.Drawing.Point(110, 146);
            this.divide2.Maximum = new decimal(new int[] {
            99,
            0,
            0,
            0});
            this.divide2.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.divide2.Name = "divide2";
            this.divide2.Size = new System.Drawing.Size(60, 19);
            this.divide2.TabIndex = 12;
            this.divide2.Tag = "QRCode, DataMatrix, MaxiCode";
            this.divide2.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.divide2.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.divide2.ValueChanged += new System.EventHandler(this.numericUpDowns_ValueChanged);
            // 
            // label8
            // 
            label8.AutoSize = true;
            label8.Location = new System.Drawing.Point(6, 173);
            label8.Name = "label8";
            label8.Size = new System.Drawing.Size(53, 12);
            label8.TabIndex = 13;
            label8.Text = "分割番号";
            // 
            // divide1
            // 
            this.divide1.Location = new System.Drawing.Point(110, 171);
            this.divide1.Maximum = new decimal(new int[] {
            99,
            0,
            0,
            0});
            this.divide1.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.divide1.Name = "divide1";
            this.divide1.Size = new System.Drawing.Size(60, 19);
            this.divide1.TabIndex = 14;
            this.divide1.Tag = "QRCode, DataMatrix, MaxiCode";
            this.divide1.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.divide1.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.divide1.ValueChanged += new System.EventHandler(this.numericUpDowns_ValueChanged);
            // 
            // label9
            // 
            label9.AutoSize = true;
            label9.Location = new System.Drawing.Point(6, 198);
            label9.Name = "label9";
            label9.Size = new System.Drawing.Size(29, 12);
            label9.TabIndex = 15;
            label9.Text = "余白";
            // 
            // quietZone
            // 
            this.quietZone.Location = new System.Drawing.Point(110, 196);
            this.quietZone.Maximum = new decimal(new int[] {
            99,
            0,
            0,
            0});
            this.quietZone.Name = "quietZone";
            this.quietZone.Size = new System.Drawing.Size(60, 19);
            this.quietZone.TabIndex = 16;
            this.quietZone.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.quietZone.ValueChanged += new System.EventHandler(this.numericUpDowns_ValueChanged);
            // 
            // label10
            // 
            label10.AutoSize = true;
            label10.Location = new System.Drawing.Point(176, 198);
            label10.Name = "label10";
            label10.Size = new System.Drawing.Size(23, 12);
            label10.TabIndex = 17;
            label10.Text = "セル";
            // 
            // BarcodeAdPanel3
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.Controls.Add(this.groupBox1);
            this.Name = "BarcodeAdPanel3";
            this.Padding = new System.Windows.Forms.Padding(3);
            this.Size = new System.Drawing.Size(245, 261);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.qrVersion)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.divide2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.divide1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.quietZone)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.ComboBox modelNo;
        private System.Windows.Forms.NumericUpDown qrVersion;
        private System.Windows.Forms.ComboBox eccLevel;
        private System.Windows.Forms.ComboBox dmxModel;
        private System.Windows.Forms.ComboBox maxiCodeMode;
        private System.Windows.Forms.NumericUpDown divide2;
        private System.Windows.Forms.NumericUpDown divide1;
        private System.Windows.Forms.NumericUpDown quietZone;
    }
}
