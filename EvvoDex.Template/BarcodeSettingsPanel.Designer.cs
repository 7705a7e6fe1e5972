#pragma warning disable 1591

namespace EvvoDex.Template
{
    partial class BarcodeSettingsPanel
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
            this.barGroupBox = new System.Windows.Forms.GroupBox();
            this.adjustmentDot = new System.Windows.Forms.NumericUpDown();
            this.ratio = new System.Windows.Forms.NumericUpDown();
            this.barNarrowWidth = new System.Windows.Forms.NumericUpDown();
            this.barHeight = new System.Windows.Forms.NumericUpDown();
            this.optionGroupBox = new System.Windows.Forms.GroupBox();
            this.bearerbar = new System.Windows.Forms.CheckBox();
            this.textDisplay = new System.Windows.Forms.CheckBox();
            this.margin = new System.Windows.Forms.CheckBox();
            this.chkDigit = new System.Windows.Forms.CheckBox();
            this.customerGroupBox = new System.Windows.Forms.GroupBox();
            this.pointSize = new System.Windows.Forms.ComboBox();
            System.Windows.Forms.Label label1 = new System.Windows.Forms.Label();
            System.Windows.Forms.Label label2 = new System.Windows.Forms.Label();
            System.Windows.Forms.Label label3 = new System.Windows.Forms.Label();
            System.Windows.Forms.Label label4 = new System.Windows.Forms.Label();
            System.Windows.Forms.Label label5 = new System.Windows.Forms.Label();
            System.Windows.Forms.Label label6 = new System.Windows.Forms.Label();
            System.Windows.Forms.Label label7 = new System.Windows.Forms.Label();
            this.barGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.adjustmentDot)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ratio)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.barNarrowWidth)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.barHeight)).BeginInit();
            this.optionGroupBox.SuspendLayout();
            this.customerGroupBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.Location = new System.Drawing.Point(6, 20);
            label1.Name = "label1";
            label1.Size = new System.Drawing.Size(45, 12);
            label1.TabIndex = 0;
            label1.Text = "バー高さ";
            // 
            // label2
            // 
            label2.AutoSize = true;
            label2.Location = new System.Drawing.Point(166, 20);
            label2.Name = "label2";
            label2.Size = new System.Drawing.Size(23, 12);
            label2.TabIndex = 2;
            label2.Text = "mm";
            // 
            // label3
            // 
            label3.AutoSize = true;
            label3.Location = new System.Drawing.Point(6, 45);
            label3.Name = "label3";
            label3.Size = new System.Drawing.Size(57, 12);
            label3.TabIndex = 3;
            label3.Text = "細バー幅";
            // 
            // label4
            // 
            label4.AutoSize = true;
            label4.Location = new System.Drawing.Point(166, 45);
            label4.Name = "label4";
            label4.Size = new System.Drawing.Size(23, 12);
            label4.TabIndex = 5;
            label4.Text = "mm";
            // 
            // label5
            // 
            label5.AutoSize = true;
            label5.Location = new System.Drawing.Point(6, 70);
            label5.Name = "label5";
            label5.Size = new System.Drawing.Size(61, 12);
            label5.TabIndex = 6;
            label5.Text = "バー広狭比";
            // 
            // label6
            // 
            label6.AutoSize = true;
            label6.Location = new System.Drawing.Point(6, 95);
            label6.Name = "label6";
            label6.Size = new System.Drawing.Size(55, 12);
            label6.TabIndex = 8;
            label6.Text = "ドット補正";
            // 
            // label7
            // 
            label7.AutoSize = true;
            label7.Location = new System.Drawing.Point(6, 20);
            label7.Name = "label7";
            label7.Size = new System.Drawing.Size(67, 12);
            label7.TabIndex = 0;
            label7.Text = "ポイント サイズ";
            // 
            // barGroupBox
            // 
            this.barGroupBox.Controls.Add(label1);
            this.barGroupBox.Controls.Add(this.barHeight);
            this.barGroupBox.Controls.Add(label2);
            this.barGroupBox.Controls.Add(label3);
            this.barGroupBox.Controls.Add(this.barNarrowWidth);
            this.barGroupBox.Controls.Add(label4);
            this.barGroupBox.Controls.Add(label5);
            this.barGroupBox.Controls.Add(this.ratio);
            this.barGroupBox.Controls.Add(label6);
            this.barGroupBox.Controls.Add(this.adjustmentDot);
            this.barGroupBox.Location = new System.Drawing.Point(3, 3);
            this.barGroupBox.Name = "barGroupBox";
            this.barGroupBox.Size = new System.Drawing.Size(237, 122);
            this.barGroupBox.TabIndex = 0;
            this.barGroupBox.TabStop = false;
            this.barGroupBox.Text = "バー";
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
            // barNarrowWidth
            // 
            this.barNarrowWidth.DecimalPlaces = 2;
            this.barNarrowWidth.Increment = new decimal(new int[] {
            1,
            0,
            0,
            131072});
            this.barNarrowWidth.Location = new System.Drawing.Point(100, 43);
            this.barNarrowWidth.Maximum = new decimal(new int[] {
            2,
            0,
            0,
            0});
            this.barNarrowWidth.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            131072});
            this.barNarrowWidth.Name = "barNarrowWidth";
            this.barNarrowWidth.Size = new System.Drawing.Size(60, 19);
            this.barNarrowWidth.TabIndex = 4;
            this.barNarrowWidth.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.barNarrowWidth.Value = new decimal(new int[] {
            33,
            0,
            0,
            131072});
            this.barNarrowWidth.ValueChanged += new System.EventHandler(this.numericUpDowns_ValueChanged);
            // 
            // ratio
            // 
            this.ratio.DecimalPlaces = 1;
            this.ratio.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.ratio.Location = new System.Drawing.Point(100, 68);
            this.ratio.Maximum = new decimal(new int[] {
            30,
            0,
            0,
            65536});
            this.ratio.Minimum = new decimal(new int[] {
            25,
            0,
            0,
            65536});
            this.ratio.Name = "ratio";
            this.ratio.Size = new System.Drawing.Size(60, 19);
            this.ratio.TabIndex = 7;
            this.ratio.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.ratio.Value = new decimal(new int[] {
            25,
            0,
            0,
            65536});
            this.ratio.ValueChanged += new System.EventHandler(this.numericUpDowns_ValueChanged);
            // 
            // adjustmentDot
            // 
            this.adjustmentDot.DecimalPlaces = 1;
            this.adjustmentDot.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.adjustmentDot.Location = new System.Drawing.Point(100, 93);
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
            this.adjustmentDot.TabIndex = 9;
            this.adjustmentDot.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.adjustmentDot.ValueChanged += new System.EventHandler(this.numericUpDowns_ValueChanged);
            // 
            // optionGroupBox
            // 
            this.optionGroupBox.Controls.Add(this.chkDigit);
            this.optionGroupBox.Controls.Add(this.margin);
            this.optionGroupBox.Controls.Add(this.textDisplay);
            this.optionGroupBox.Controls.Add(this.bearerbar);
            this.optionGroupBox.Location = new System.Drawing.Point(3, 128);
            this.optionGroupBox.Name = "optionGroupBox";
            this.optionGroupBox.Size = new System.Drawing.Size(237, 70);
            this.optionGroupBox.TabIndex = 1;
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
            // customerGroupBox
            // 
            this.customerGroupBox.Controls.Add(label7);
            this.customerGroupBox.Controls.Add(this.pointSize);
            this.customerGroupBox.Location = new System.Drawing.Point(3, 201);
            this.customerGroupBox.Name = "customerGroupBox";
            this.customerGroupBox.Size = new System.Drawing.Size(237, 48);
            this.customerGroupBox.TabIndex = 2;
            this.customerGroupBox.TabStop = false;
            this.customerGroupBox.Text = "カスタマ バーコード";
            // 
            // pointSize
            // 
            this.pointSize.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.pointSize.FormattingEnabled = true;
            this.pointSize.Location = new System.Drawing.Point(100, 17);
            this.pointSize.Name = "pointSize";
            this.pointSize.Size = new System.Drawing.Size(60, 20);
            this.pointSize.TabIndex = 1;
            this.pointSize.SelectedIndexChanged += new System.EventHandler(this.pointSize_SelectedIndexChanged);
            // 
            // BarcodeSettingsPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.Controls.Add(this.customerGroupBox);
            this.Controls.Add(this.optionGroupBox);
            this.Controls.Add(this.barGroupBox);
            this.Name = "BarcodeSettingsPanel";
            this.Size = new System.Drawing.Size(245, 450);
            this.barGroupBox.ResumeLayout(false);
            this.barGroupBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.adjustmentDot)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ratio)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.barNarrowWidth)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.barHeight)).EndInit();
            this.optionGroupBox.ResumeLayout(false);
            this.optionGroupBox.PerformLayout();
            this.customerGroupBox.ResumeLayout(false);
            this.customerGroupBox.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox barGroupBox;
        private System.Windows.Forms.NumericUpDown barHeight;
        private System.Windows.Forms.NumericUpDown barNarrowWidth;
        private System.Windows.Forms.NumericUpDown ratio;
        private System.Windows.Forms.NumericUpDown adjustmentDot;
        private System.Windows.Forms.GroupBox optionGroupBox;
        private System.Windows.Forms.CheckBox chkDigit;
        private System.Windows.Forms.CheckBox margin;
        private System.Windows.Forms.CheckBox textDisplay;
        private System.Windows.Forms.CheckBox bearerbar;
        private System.Windows.Forms.GroupBox customerGroupBox;
        private System.Windows.Forms.ComboBox pointSize;
    }
}
