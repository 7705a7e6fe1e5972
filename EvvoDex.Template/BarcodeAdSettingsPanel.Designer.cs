#pragma warning disable 1591

namespace EvvoDex.Template
{
    partial class BarcodeAdSettingsPanel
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
            this.topPanel = new System.Windows.Forms.Panel();
            this.cellGroupBox = new System.Windows.Forms.GroupBox();
            this.autoSettingCheckBox = new System.Windows.Forms.CheckBox();
            System.Windows.Forms.Label label1 = new System.Windows.Forms.Label();
            this.cellSize = new System.Windows.Forms.NumericUpDown();
            System.Windows.Forms.Label label2 = new System.Windows.Forms.Label();
            System.Windows.Forms.Label label3 = new System.Windows.Forms.Label();
            this.cellAdjust = new System.Windows.Forms.NumericUpDown();
            System.Windows.Forms.Label label4 = new System.Windows.Forms.Label();
            this.frameFit = new System.Windows.Forms.CheckBox();
            this.topPanel.SuspendLayout();
            this.cellGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cellSize)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cellAdjust)).BeginInit();
            this.SuspendLayout();
            // 
            // topPanel
            // 
            this.topPanel.Controls.Add(this.cellGroupBox);
            this.topPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.topPanel.Location = new System.Drawing.Point(0, 0);
            this.topPanel.Name = "topPanel";
            this.topPanel.Size = new System.Drawing.Size(245, 124);
            this.topPanel.TabIndex = 0;
            // 
            // cellGroupBox
            // 
            this.cellGroupBox.Controls.Add(this.autoSettingCheckBox);
            this.cellGroupBox.Controls.Add(label1);
            this.cellGroupBox.Controls.Add(this.cellSize);
            this.cellGroupBox.Controls.Add(label2);
            this.cellGroupBox.Controls.Add(label3);
            this.cellGroupBox.Controls.Add(this.cellAdjust);
            this.cellGroupBox.Controls.Add(label4);
            this.cellGroupBox.Controls.Add(this.frameFit);
            this.cellGroupBox.Location = new System.Drawing.Point(3, 3);
            this.cellGroupBox.Name = "cellGroupBox";
            this.cellGroupBox.Size = new System.Drawing.Size(237, 118);
            this.cellGroupBox.TabIndex = 0;
            this.cellGroupBox.TabStop = false;
            this.cellGroupBox.Text = "セル";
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
            label1.Size = new System.Drawing.Size(59, 12);
            label1.TabIndex = 1;
            label1.Text = "セル サイズ";
            // 
            // cellSize
            // 
            this.cellSize.DecimalPlaces = 2;
            this.cellSize.Increment = new decimal(new int[] {
            1,
            0,
            0,
            131072});
            this.cellSize.Location = new System.Drawing.Point(100, 42);
            this.cellSize.Maximum = new decimal(new int[] {
            2,
            0,
            0,
            0});
            this.cellSize.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            131072});
            this.cellSize.Name = "cellSize";
            this.cellSize.Size = new System.Drawing.Size(60, 19);
            this.cellSize.TabIndex = 2;
            this.cellSize.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.cellSize.Value = new decimal(new int[] {
            5,
            0,
            0,
            65536});
            this.cellSize.ValueChanged += new System.EventHandler(this.numericUpDowns_ValueChanged);
            // 
            // label2
            // 
            label2.AutoSize = true;
            label2.Location = new System.Drawing.Point(166, 44);
            label2.Name = "label2";
            label2.Size = new System.Drawing.Size(23, 12);
            label2.TabIndex = 3;
            label2.Text = "mm";
            // 
            // label3
            // 
            label3.AutoSize = true;
            label3.Location = new System.Drawing.Point(6, 70);
            label3.Name = "label3";
            label3.Size = new System.Drawing.Size(49, 12);
            label3.TabIndex = 4;
            label3.Text = "セル補正";
            // 
            // cellAdjust
            // 
            this.cellAdjust.Location = new System.Drawing.Point(100, 68);
            this.cellAdjust.Maximum = new decimal(new int[] {
            99,
            0,
            0,
            0});
            this.cellAdjust.Minimum = new decimal(new int[] {
            99,
            0,
            0,
            -2147483648});
            this.cellAdjust.Name = "cellAdjust";
            this.cellAdjust.Size = new System.Drawing.Size(60, 19);
            this.cellAdjust.TabIndex = 5;
            this.cellAdjust.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.cellAdjust.ValueChanged += new System.EventHandler(this.numericUpDowns_ValueChanged);
            // 
            // label4
            // 
            label4.AutoSize = true;
            label4.Location = new System.Drawing.Point(166, 70);
            label4.Name = "label4";
            label4.Size = new System.Drawing.Size(35, 12);
            label4.TabIndex = 6;
            label4.Text = "ドット";
            // 
            // frameFit
            // 
            this.frameFit.AutoSize = true;
            this.frameFit.Location = new System.Drawing.Point(15, 94);
            this.frameFit.Name = "frameFit";
            this.frameFit.Size = new System.Drawing.Size(178, 16);
            this.frameFit.TabIndex = 7;
            this.frameFit.Text = "枠をコードの大きさに合わせる";
            this.frameFit.UseVisualStyleBackColor = true;
            this.frameFit.CheckedChanged += new System.EventHandler(this.frameFit_CheckedChanged);
            // 
            // BarcodeAdSettingsPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.Controls.Add(this.topPanel);
            this.Name = "BarcodeAdSettingsPanel";
            this.Size = new System.Drawing.Size(245, 450);
            this.topPanel.ResumeLayout(false);
            this.cellGroupBox.ResumeLayout(false);
            this.cellGroupBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cellSize)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cellAdjust)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel topPanel;
        private System.Windows.Forms.GroupBox cellGroupBox;
        private System.Windows.Forms.CheckBox autoSettingCheckBox;
        private System.Windows.Forms.NumericUpDown cellSize;
        private System.Windows.Forms.NumericUpDown cellAdjust;
        private System.Windows.Forms.CheckBox frameFit;
    }
}
