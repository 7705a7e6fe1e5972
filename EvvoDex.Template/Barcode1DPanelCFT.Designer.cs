#pragma warning disable 1591

namespace EvvoDex.Template
{
    partial class Barcode1DPanelCFT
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
            this.widthGroupBox = new System.Windows.Forms.GroupBox();
            this.autoSettingCheckBox = new System.Windows.Forms.CheckBox();
            System.Windows.Forms.Label label1 = new System.Windows.Forms.Label();
            this.autoWidth = new System.Windows.Forms.NumericUpDown();
            System.Windows.Forms.Label label2 = new System.Windows.Forms.Label();
            System.Windows.Forms.Label label3 = new System.Windows.Forms.Label();
            this.black1 = new System.Windows.Forms.NumericUpDown();
            this.black2 = new System.Windows.Forms.NumericUpDown();
            this.black3 = new System.Windows.Forms.NumericUpDown();
            this.black4 = new System.Windows.Forms.NumericUpDown();
            System.Windows.Forms.Label label4 = new System.Windows.Forms.Label();
            this.white1 = new System.Windows.Forms.NumericUpDown();
            this.white2 = new System.Windows.Forms.NumericUpDown();
            this.white3 = new System.Windows.Forms.NumericUpDown();
            this.white4 = new System.Windows.Forms.NumericUpDown();
            System.Windows.Forms.Label label5 = new System.Windows.Forms.Label();
            this.barGroupBox = new System.Windows.Forms.GroupBox();
            System.Windows.Forms.Label label6 = new System.Windows.Forms.Label();
            this.barHeight = new System.Windows.Forms.NumericUpDown();
            System.Windows.Forms.Label label7 = new System.Windows.Forms.Label();
            System.Windows.Forms.Label label8 = new System.Windows.Forms.Label();
            this.adjustmentDot = new System.Windows.Forms.NumericUpDown();
            this.optionGroupBox = new System.Windows.Forms.GroupBox();
            this.chkDigit = new System.Windows.Forms.CheckBox();
            this.margin = new System.Windows.Forms.CheckBox();
            this.textDisplay = new System.Windows.Forms.CheckBox();
            this.bearerbar = new System.Windows.Forms.CheckBox();
            this.frameFit = new System.Windows.Forms.CheckBox();
            this.nw7GroupBox = new System.Windows.Forms.GroupBox();
            System.Windows.Forms.Label label9 = new System.Windows.Forms.Label();
            this.startChar = new System.Windows.Forms.ComboBox();
            System.Windows.Forms.Label label10 = new System.Windows.Forms.Label();
            this.endChar = new System.Windows.Forms.ComboBox();
            this.customerGroupBox = new System.Windows.Forms.GroupBox();
            System.Windows.Forms.Label label11 = new System.Windows.Forms.Label();
            this.pointSize = new System.Windows.Forms.ComboBox();
            this.widthGroupBox.SuspendLayout();
            this.barGroupBox.SuspendLayout();
            this.optionGroupBox.SuspendLayout();
            this.nw7GroupBox.SuspendLayout();
            this.customerGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.autoWidth)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.black1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.black2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.black3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.black4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.white1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.white2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.white3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.white4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.barHeight)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.adjustmentDot)).BeginInit();
            this.SuspendLayout();
            // 
            // widthGroupBox
            // 
            this.widthGroupBox.Controls.Add(this.autoSettingCheckBox);
            this.widthGroupBox.Controls.Add(label1);
            this.widthGroupBox.Controls.Add(this.autoWidth);
            this.widthGroupBox.Controls.Add(label2);
            this.widthGroupBox.Controls.Add(label3);
            this.widthGroupBox.Controls.Add(this.black1);
            this.widthGroupBox.Controls.Add(this.black2);
            this.widthGroupBox.Controls.Add(this.black3);
            this.widthGroupBox.Controls.Add(this.black4);
            this.widthGroupBox.Controls.Add(label4);
            this.widthGroupBox.Controls.Add(this.white1);
            this.widthGroupBox.Controls.Add(this.white2);
            this.widthGroupBox.Controls.Add(this.white3);
            this.widthGroupBox.Controls.Add(this.white4);
            this.widthGroupBox.Controls.Add(label5);
            this.widthGroupBox.Location = new System.Drawing.Point(3, 3);
            this.widthGroupBox.Name = "widthGroupBox";
            this.widthGroupBox.Size = new System.Drawing.Size(237, 148);
            this.widthGroupBox.TabIndex = 0;
            this.widthGroupBox.TabStop = false;
            this.widthGroupBox.Text = "バー幅";
            // 
            // autoSettingCheckBox
            // 
            this.autoSettingCheckBox.AutoSize = true;
            this.autoSettingCheckBox.Location = new System.Drawing.Point(10, 18);
            this.autoSettingCheckBox.Name = "autoSettingCheckBox";
            this.autoSettingCheckBox.Size = new System.Drawing.Size(72, 16);
            this.autoSettingCheckBox.TabIndex = 0;
            this.autoSettingCheckBox.Text = "自動設定";
            this.autoSettingCheckBox.UseVisualStyleBackColor = true;
            this.autoSettingCheckBox.CheckedChanged += new System.EventHandler(this.autoSettingCheckBox_CheckedChanged);
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.Location = new System.Drawing.Point(6, 44);
            label1.Name = "label1";
            label1.Size = new System.Drawing.Size(61, 12);
            label1.TabIndex = 1;
            label1.Text = "基準バー幅";
            // 
            // autoWidth
            // 
            this.autoWidth.Location = new System.Drawing.Point(100, 42);
            this.autoWidth.Maximum = new decimal(new int[] {
            9999,
            0,
            0,
            0});
            this.autoWidth.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.autoWidth.Name = "autoWidth";
            this.autoWidth.Size = new System.Drawing.Size(60, 19);
            this.autoWidth.TabIndex = 2;
            this.autoWidth.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.autoWidth.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.autoWidth.ValueChanged += new System.EventHandler(this.widths_ValueChanged);
            // 
            // label2
            // 
            label2.AutoSize = true;
            label2.Location = new System.Drawing.Point(166, 44);
            label2.Name = "label2";
            label2.Size = new System.Drawing.Size(35, 12);
            label2.TabIndex = 3;
            label2.Text = "ドット";
            // 
            // label3
            // 
            label3.AutoSize = true;
            label3.Location = new System.Drawing.Point(6, 72);
            label3.Name = "label3";
            label3.Size = new System.Drawing.Size(37, 12);
            label3.TabIndex = 4;
            label3.Text = "黒バー";
            // 
            // black1
            // 
            this.black1.Location = new System.Drawing.Point(48, 70);
            this.black1.Maximum = new decimal(new int[] {
            9999,
            0,
            0,
            0});
            this.black1.Name = "black1";
            this.black1.Size = new System.Drawing.Size(44, 19);
            this.black1.TabIndex = 5;
            this.black1.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.black1.ValueChanged += new System.EventHandler(this.widths_ValueChanged);
            // 
            // black2
            // 
            this.black2.Location = new System.Drawing.Point(94, 70);
            this.black2.Maximum = new decimal(new int[] {
            9999,
            0,
            0,
            0});
            this.black2.Name = "black2";
            this.black2.Size = new System.Drawing.Size(44, 19);
            this.black2.TabIndex = 6;
            this.black2.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.black2.ValueChanged += new System.EventHandler(this.widths_ValueChanged);
            // 
            // black3
            // 
            this.black3.Location = new System.Drawing.Point(140, 70);
            this.black3.Maximum = new decimal(new int[] {
            9999,
            0,
            0,
            0});
            this.black3.Name = "black3";
            this.black3.Size = new System.Drawing.Size(44, 19);
            this.black3.TabIndex = 7;
            this.black3.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.black3.ValueChanged += new System.EventHandler(this.widths_ValueChanged);
            // 
            // black4
            // 
            this.black4.Location = new System.Drawing.Point(186, 70);
            this.black4.Maximum = new decimal(new int[] {
            9999,
            0,
            0,
            0});
            this.black4.Name = "black4";
            this.black4.Size = new System.Drawing.Size(44, 19);
            this.black4.TabIndex = 8;
            this.black4.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.black4.ValueChanged += new System.EventHandler(this.widths_ValueChanged);
            // 
            // label4
            // 
            label4.AutoSize = true;
            label4.Location = new System.Drawing.Point(6, 97);
            label4.Name = "label4";
            label4.Size = new System.Drawing.Size(37, 12);
            label4.TabIndex = 9;
            label4.Text = "白バー";
            // 
            // white1
            // 
            this.white1.Location = new System.Drawing.Point(48, 95);
            this.white1.Maximum = new decimal(new int[] {
            9999,
            0,
            0,
            0});
            this.white1.Name = "white1";
            this.white1.Size = new System.Drawing.Size(44, 19);
            this.white1.TabIndex = 10;
            this.white1.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.white1.ValueChanged += new System.EventHandler(this.widths_ValueChanged);
            // 
            // white2
            // 
            this.white2.Location = new System.Drawing.Point(94, 95);
            this.white2.Maximum = new decimal(new int[] {
            9999,
            0,
            0,
            0});
            this.white2.Name = "white2";
            this.white2.Size = new System.Drawing.Size(44, 19);
            this.white2.TabIndex = 11;
            this.white2.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.white2.ValueChanged += new System.EventHandler(this.widths_ValueChanged);
            // 
            // white3
            // 
            this.white3.Location = new System.Drawing.Point(140, 95);
            this.white3.Maximum = new decimal(new int[] {
            9999,
            0,
            0,
            0});
            this.white3.Name = "white3";
            this.white3.Size = new System.Drawing.Size(44, 19);
            this.white3.TabIndex = 12;
            this.white3.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.white3.ValueChanged += new System.EventHandler(this.widths_ValueChanged);
            // 
            // white4
            // 
            this.white4.Location = new System.Drawing.Point(186, 95);
            this.white4.Maximum = new decimal(new int[] {
            9999,
            0,
            0,
            0});
            this.white4.Name = "white4";
            this.white4.Size = new System.Drawing.Size(44, 19);
            this.white4.TabIndex = 13;
            this.white4.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.white4.ValueChanged += new System.EventHandler(this.widths_ValueChanged);
            // 
            // label5
            // 
            label5.AutoSize = true;
            label5.Location = new System.Drawing.Point(6, 122);
            label5.Name = "label5";
            label5.Size = new System.Drawing.Size(160, 12);
            label5.TabIndex = 14;
            label5.Text = "（左から 1～4、単位はドット）";
            // 
            // barGroupBox
            // 
            this.barGroupBox.Controls.Add(label6);
            this.barGroupBox.Controls.Add(this.barHeight);
            this.barGroupBox.Controls.Add(label7);
            this.barGroupBox.Controls.Add(label8);
            this.barGroupBox.Controls.Add(this.adjustmentDot);
            this.barGroupBox.Location = new System.Drawing.Point(3, 154);
            this.barGroupBox.Name = "barGroupBox";
            this.barGroupBox.Size = new System.Drawing.Size(237, 72);
            this.barGroupBox.TabIndex = 1;
            this.barGroupBox.TabStop = false;
            this.barGroupBox.Text = "バー";
            // 
            // label6
            // 
            label6.AutoSize = true;
            label6.Location = new System.Drawing.Point(6, 20);
            label6.Name = "label6";
            label6.Size = new System.Drawing.Size(45, 12);
            label6.TabIndex = 0;
            label6.Text = "バー高さ";
            // 
            // barHeight
            // 
            this.barHeight.DecimalPlaces = 1;
            this.barHeight.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.barHeight.Location = new System.Drawing.Point(100, 18);
            this.barHeight.Maximum = new decimal(new int[] {
            200,
            0,
            0,
            0});
            this.barHeight.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.barHeight.Name = "barHeight";
            this.barHeight.Size = new System.Drawing.Size(60, 19);
            this.barHeight.TabIndex = 1;
            this.barHeight.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.barHeight.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.barHeight.ValueChanged += new System.EventHandler(this.numericUpDowns_ValueChanged);
            // 
            // label7
            // 
            label7.AutoSize = true;
            label7.Location = new System.Drawing.Point(166, 20);
            label7.Name = "label7";
            label7.Size = new System.Drawing.Size(23, 12);
            label7.TabIndex = 2;
            label7.Text = "mm";
            // 
            // label8
            // 
            label8.AutoSize = true;
            label8.Location = new System.Drawing.Point(6, 45);
            label8.Name = "label8";
            label8.Size = new System.Drawing.Size(55, 12);
            label8.TabIndex = 3;
            label8.Text = "ドット補正";
            // 
            // adjustmentDot
            // 
            this.adjustmentDot.DecimalPlaces = 1;
            this.adjustmentDot.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.adjustmentDot.Location = new System.Drawing.Point(100, 43);
            this.adjustmentDot.Maximum = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.adjustmentDot.Minimum = new decimal(new int[] {
            10,
            0,
            0,
            -2147483648});
            this.adjustmentDot.Name = "adjustmentDot";
            this.adjustmentDot.Size = new System.Drawing.Size(60, 19);
            this.adjustmentDot.TabIndex = 4;
            this.adjustmentDot.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.adjustmentDot.ValueChanged += new System.EventHandler(this.numericUpDowns_ValueChanged);
            // 
            // optionGroupBox
            // 
            this.optionGroupBox.Controls.Add(this.chkDigit);
            this.optionGroupBox.Controls.Add(this.margin);
            this.optionGroupBox.Controls.Add(this.textDisplay);
            this.optionGroupBox.Controls.Add(this.bearerbar);
            this.optionGroupBox.Controls.Add(this.frameFit);
            this.optionGroupBox.Location = new System.Drawing.Point(3, 229);
            this.optionGroupBox.Name = "optionGroupBox";
            this.optionGroupBox.Size = new System.Drawing.Size(237, 94);
            this.optionGroupBox.TabIndex = 2;
            this.optionGroupBox.TabStop = false;
            this.optionGroupBox.Text = "オプション";
            // 
            // chkDigit
            // 
            this.chkDigit.AutoSize = true;
            this.chkDigit.Location = new System.Drawing.Point(15, 20);
            this.chkDigit.Name = "chkDigit";
            this.chkDigit.Size = new System.Drawing.Size(94, 16);
            this.chkDigit.TabIndex = 0;
            this.chkDigit.Text = "チェック デジット";
            this.chkDigit.UseVisualStyleBackColor = true;
            this.chkDigit.CheckedChanged += new System.EventHandler(this.checkBoxes_CheckedChanged);
            // 
            // margin
            // 
            this.margin.AutoSize = true;
            this.margin.Location = new System.Drawing.Point(140, 20);
            this.margin.Name = "margin";
            this.margin.Size = new System.Drawing.Size(60, 16);
            this.margin.TabIndex = 1;
            this.margin.Text = "マージン";
            this.margin.UseVisualStyleBackColor = true;
            this.margin.CheckedChanged += new System.EventHandler(this.checkBoxes_CheckedChanged);
            // 
            // textDisplay
            // 
            this.textDisplay.AutoSize = true;
            this.textDisplay.Location = new System.Drawing.Point(15, 44);
            this.textDisplay.Name = "textDisplay";
            this.textDisplay.Size = new System.Drawing.Size(72, 16);
            this.textDisplay.TabIndex = 2;
            this.textDisplay.Text = "コード表示";
            this.textDisplay.UseVisualStyleBackColor = true;
            this.textDisplay.CheckedChanged += new System.EventHandler(this.checkBoxes_CheckedChanged);
            // 
            // bearerbar
            // 
            this.bearerbar.AutoSize = true;
            this.bearerbar.Location = new System.Drawing.Point(140, 44);
            this.bearerbar.Name = "bearerbar";
            this.bearerbar.Size = new System.Drawing.Size(71, 16);
            this.bearerbar.TabIndex = 3;
            this.bearerbar.Text = "ベアラバー";
            this.bearerbar.UseVisualStyleBackColor = true;
            this.bearerbar.CheckedChanged += new System.EventHandler(this.checkBoxes_CheckedChanged);
            // 
            // frameFit
            // 
            this.frameFit.AutoSize = true;
            this.frameFit.Location = new System.Drawing.Point(15, 68);
            this.frameFit.Name = "frameFit";
            this.frameFit.Size = new System.Drawing.Size(190, 16);
            this.frameFit.TabIndex = 4;
            this.frameFit.Text = "枠をバーコードの大きさに合わせる";
            this.frameFit.UseVisualStyleBackColor = true;
            this.frameFit.CheckedChanged += new System.EventHandler(this.checkBoxes_CheckedChanged);
            // 
            // nw7GroupBox
            // 
            this.nw7GroupBox.Controls.Add(label9);
            this.nw7GroupBox.Controls.Add(this.startChar);
            this.nw7GroupBox.Controls.Add(label10);
            this.nw7GroupBox.Controls.Add(this.endChar);
            this.nw7GroupBox.Location = new System.Drawing.Point(3, 326);
            this.nw7GroupBox.Name = "nw7GroupBox";
            this.nw7GroupBox.Size = new System.Drawing.Size(237, 48);
            this.nw7GroupBox.TabIndex = 3;
            this.nw7GroupBox.TabStop = false;
            this.nw7GroupBox.Text = "NW-7 スタート／ストップ";
            // 
            // label9
            // 
            label9.AutoSize = true;
            label9.Location = new System.Drawing.Point(6, 20);
            label9.Name = "label9";
            label9.Size = new System.Drawing.Size(45, 12);
            label9.TabIndex = 0;
            label9.Text = "スタート";
            // 
            // startChar
            // 
            this.startChar.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.startChar.FormattingEnabled = true;
            this.startChar.Location = new System.Drawing.Point(60, 17);
            this.startChar.Name = "startChar";
            this.startChar.Size = new System.Drawing.Size(50, 20);
            this.startChar.TabIndex = 1;
            this.startChar.SelectedIndexChanged += new System.EventHandler(this.comboBoxes_SelectedIndexChanged);
            // 
            // label10
            // 
            label10.AutoSize = true;
            label10.Location = new System.Drawing.Point(120, 20);
            label10.Name = "label10";
            label10.Size = new System.Drawing.Size(45, 12);
            label10.TabIndex = 2;
            label10.Text = "ストップ";
            // 
            // endChar
            // 
            this.endChar.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.endChar.FormattingEnabled = true;
            this.endChar.Location = new System.Drawing.Point(175, 17);
            this.endChar.Name = "endChar";
            this.endChar.Size = new System.Drawing.Size(50, 20);
            this.endChar.TabIndex = 3;
            this.endChar.SelectedIndexChanged += new System.EventHandler(this.comboBoxes_SelectedIndexChanged);
            // 
            // customerGroupBox
            // 
            this.customerGroupBox.Controls.Add(label11);
            this.customerGroupBox.Controls.Add(this.pointSize);
            this.customerGroupBox.Location = new System.Drawing.Point(3, 377);
            this.customerGroupBox.Name = "customerGroupBox";
            this.customerGroupBox.Size = new System.Drawing.Size(237, 48);
            this.customerGroupBox.TabIndex = 4;
            this.customerGroupBox.TabStop = false;
            this.customerGroupBox.Text = "カスタマ バーコード";
            // 
            // label11
            // 
            label11.AutoSize = true;
            label11.Location = new System.Drawing.Point(6, 20);
            label11.Name = "label11";
            label11.Size = new System.Drawing.Size(67, 12);
            label11.TabIndex = 0;
            label11.Text = "ポイント サイズ";
            // 
            // pointSize
            // 
            this.pointSize.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.pointSize.FormattingEnabled = true;
            this.pointSize.Location = new System.Drawing.Point(100, 17);
            this.pointSize.Name = "pointSize";
            this.pointSize.Size = new System.Drawing.Size(60, 20);
            this.pointSize.TabIndex = 1;
            this.pointSize.SelectedIndexChanged += new System.EventHandler(this.comboBoxes_SelectedIndexChanged);
            // 
            // Barcode1DPanelCFT
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.Controls.Add(this.customerGroupBox);
            this.Controls.Add(this.nw7GroupBox);
            this.Controls.Add(this.optionGroupBox);
            this.Controls.Add(this.barGroupBox);
            this.Controls.Add(this.widthGroupBox);
            this.Name = "Barcode1DPanelCFT";
            this.Size = new System.Drawing.Size(245, 430);
            this.widthGroupBox.ResumeLayout(false);
            this.widthGroupBox.PerformLayout();
            this.barGroupBox.ResumeLayout(false);
            this.barGroupBox.PerformLayout();
            this.optionGroupBox.ResumeLayout(false);
            this.optionGroupBox.PerformLayout();
            this.nw7GroupBox.ResumeLayout(false);
            this.nw7GroupBox.PerformLayout();
            this.customerGroupBox.ResumeLayout(false);
            this.customerGroupBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.autoWidth)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.black1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.black2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.black3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.black4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.white1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.white2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.white3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.white4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.barHeight)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.adjustmentDot)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox widthGroupBox;
        private System.Windows.Forms.CheckBox autoSettingCheckBox;
        private System.Windows.Forms.NumericUpDown autoWidth;
        private System.Windows.Forms.NumericUpDown black1;
        private System.Windows.Forms.NumericUpDown black2;
        private System.Windows.Forms.NumericUpDown black3;
        private System.Windows.Forms.NumericUpDown black4;
        private System.Windows.Forms.NumericUpDown white1;
        private System.Windows.Forms.NumericUpDown white2;
        private System.Windows.Forms.NumericUpDown white3;
        private System.Windows.Forms.NumericUpDown white4;
        private System.Windows.Forms.GroupBox barGroupBox;
        private System.Windows.Forms.NumericUpDown barHeight;
        private System.Windows.Forms.NumericUpDown adjustmentDot;
        private System.Windows.Forms.GroupBox optionGroupBox;
        private System.Windows.Forms.CheckBox chkDigit;
        private System.Windows.Forms.CheckBox margin;
        private System.Windows.Forms.CheckBox textDisplay;
        private System.Windows.Forms.CheckBox bearerbar;
        private System.Windows.Forms.CheckBox frameFit;
        private System.Windows.Forms.GroupBox nw7GroupBox;
        private System.Windows.Forms.ComboBox startChar;
        private System.Windows.Forms.ComboBox endChar;
        private System.Windows.Forms.GroupBox customerGroupBox;
        private System.Windows.Forms.ComboBox pointSize;
    }
}
