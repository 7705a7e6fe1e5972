namespace EvvoDex.Template
{
	partial class ImagePanel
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
			this.adjustGroupBox = new System.Windows.Forms.GroupBox();
			System.Windows.Forms.Label label1 = new System.Windows.Forms.Label();
			this.brightness = new System.Windows.Forms.NumericUpDown();
			System.Windows.Forms.Label label2 = new System.Windows.Forms.Label();
			this.contrast = new System.Windows.Forms.NumericUpDown();
			this.monotoneGroupBox = new System.Windows.Forms.GroupBox();
			this.monotoneNone = new System.Windows.Forms.RadioButton();
			this.monotoneMonochrome = new System.Windows.Forms.RadioButton();
			this.monotoneSepia = new System.Windows.Forms.RadioButton();
			this.monochromeGroupBox = new System.Windows.Forms.GroupBox();
			this.monochromeCheckBox = new System.Windows.Forms.CheckBox();
			this.thresholdLabel = new System.Windows.Forms.Label();
			this.threshold = new System.Windows.Forms.NumericUpDown();
			this.adjustGroupBox.SuspendLayout();
			this.monotoneGroupBox.SuspendLayout();
			this.monochromeGroupBox.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.brightness)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.contrast)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.threshold)).BeginInit();
			this.SuspendLayout();
			// 
			// adjustGroupBox
			// 
			this.adjustGroupBox.Controls.Add(this.contrast);
			this.adjustGroupBox.Controls.Add(label2);
			this.adjustGroupBox.Controls.Add(this.brightness);
			this.adjustGroupBox.Controls.Add(label1);
			this.adjustGroupBox.Location = new System.Drawing.Point(3, 3);
			this.adjustGroupBox.Name = "adjustGroupBox";
			this.adjustGroupBox.Size = new System.Drawing.Size(244, 72);
			this.adjustGroupBox.TabIndex = 0;
			this.adjustGroupBox.Text = "画質補正";
			this.adjustGroupBox.TabStop = false;
			// 
			// label1
			// 
			label1.AutoSize = true;
			label1.Location = new System.Drawing.Point(12, 22);
			label1.Name = "label1";
			label1.Size = new System.Drawing.Size(41, 12);
			label1.TabIndex = 1;
			label1.Text = "明るさ";
			// 
			// brightness
			// 
			this.brightness.Location = new System.Drawing.Point(100, 18);
			this.brightness.Maximum = new decimal(new int[] { 100, 0, 0, 0 });
			this.brightness.Minimum = new decimal(new int[] { 100, 0, 0, -2147483648 });
			this.brightness.Name = "brightness";
			this.brightness.Size = new System.Drawing.Size(60, 19);
			this.brightness.TabIndex = 2;
			this.brightness.Value = new decimal(new int[] { 0, 0, 0, 0 });
			this.brightness.ValueChanged += new System.EventHandler(this.adjust_ValueChanged);
			this.brightness.Enter += new System.EventHandler(this.numeric_Enter);
			// 
			// label2
			// 
			label2.AutoSize = true;
			label2.Location = new System.Drawing.Point(12, 48);
			label2.Name = "label2";
			label2.Size = new System.Drawing.Size(65, 12);
			label2.TabIndex = 3;
			label2.Text = "コントラスト";
			// 
			// contrast
			// 
			this.contrast.Location = new System.Drawing.Point(100, 44);
			this.contrast.Maximum = new decimal(new int[] { 100, 0, 0, 0 });
			this.contrast.Minimum = new decimal(new int[] { 100, 0, 0, -2147483648 });
			this.contrast.Name = "contrast";
			this.contrast.Size = new System.Drawing.Size(60, 19);
			this.contrast.TabIndex = 4;
			this.contrast.Value = new decimal(new int[] { 0, 0, 0, 0 });
			this.contrast.ValueChanged += new System.EventHandler(this.adjust_ValueChanged);
			this.contrast.Enter += new System.EventHandler(this.numeric_Enter);
			// 
			// monotoneGroupBox
			// 
			this.monotoneGroupBox.Controls.Add(this.monotoneSepia);
			this.monotoneGroupBox.Controls.Add(this.monotoneMonochrome);
			this.monotoneGroupBox.Controls.Add(this.monotoneNone);
			this.monotoneGroupBox.Location = new System.Drawing.Point(3, 81);
			this.monotoneGroupBox.Name = "monotoneGroupBox";
			this.monotoneGroupBox.Size = new System.Drawing.Size(244, 44);
			this.monotoneGroupBox.TabIndex = 5;
			this.monotoneGroupBox.Text = "色調";
			this.monotoneGroupBox.TabStop = false;
			// 
			// monotoneNone
			// 
			this.monotoneNone.AutoSize = true;
			this.monotoneNone.Location = new System.Drawing.Point(12, 18);
			this.monotoneNone.Name = "monotoneNone";
			this.monotoneNone.Size = new System.Drawing.Size(41, 16);
			this.monotoneNone.TabIndex = 6;
			this.monotoneNone.Text = "なし";
			this.monotoneNone.UseVisualStyleBackColor = true;
			this.monotoneNone.CheckedChanged += new System.EventHandler(this.monotone_CheckedChanged);
			// 
			// monotoneMonochrome
			// 
			this.monotoneMonochrome.AutoSize = true;
			this.monotoneMonochrome.Location = new System.Drawing.Point(84, 18);
			this.monotoneMonochrome.Name = "monotoneMonochrome";
			this.monotoneMonochrome.Size = new System.Drawing.Size(65, 16);
			this.monotoneMonochrome.TabIndex = 7;
			this.monotoneMonochrome.Text = "モノクロ";
			this.monotoneMonochrome.UseVisualStyleBackColor = true;
			this.monotoneMonochrome.CheckedChanged += new System.EventHandler(this.monotone_CheckedChanged);
			// 
			// monotoneSepia
			// 
			this.monotoneSepia.AutoSize = true;
			this.monotoneSepia.Location = new System.Drawing.Point(166, 18);
			this.monotoneSepia.Name = "monotoneSepia";
			this.monotoneSepia.Size = new System.Drawing.Size(53, 16);
			this.monotoneSepia.TabIndex = 8;
			this.monotoneSepia.Text = "セピア";
			this.monotoneSepia.UseVisualStyleBackColor = true;
			this.monotoneSepia.CheckedChanged += new System.EventHandler(this.monotone_CheckedChanged);
			// 
			// monochromeGroupBox
			// 
			this.monochromeGroupBox.Controls.Add(this.threshold);
			this.monochromeGroupBox.Controls.Add(this.thresholdLabel);
			this.monochromeGroupBox.Controls.Add(this.monochromeCheckBox);
			this.monochromeGroupBox.Location = new System.Drawing.Point(3, 131);
			this.monochromeGroupBox.Name = "monochromeGroupBox";
			this.monochromeGroupBox.Size = new System.Drawing.Size(244, 68);
			this.monochromeGroupBox.TabIndex = 9;
			this.monochromeGroupBox.Text = "白黒";
			this.monochromeGroupBox.TabStop = false;
			// 
			// monochromeCheckBox
			// 
			this.monochromeCheckBox.AutoSize = true;
			this.monochromeCheckBox.Location = new System.Drawing.Point(12, 20);
			this.monochromeCheckBox.Name = "monochromeCheckBox";
			this.monochromeCheckBox.Size = new System.Drawing.Size(107, 16);
			this.monochromeCheckBox.TabIndex = 10;
			this.monochromeCheckBox.Text = "白黒の2値にする";
			this.monochromeCheckBox.UseVisualStyleBackColor = true;
			this.monochromeCheckBox.CheckedChanged += new System.EventHandler(this.monochrome_Changed);
			// 
			// thresholdLabel
			// 
			this.thresholdLabel.AutoSize = true;
			this.thresholdLabel.Location = new System.Drawing.Point(12, 44);
			this.thresholdLabel.Name = "thresholdLabel";
			this.thresholdLabel.Size = new System.Drawing.Size(53, 12);
			this.thresholdLabel.TabIndex = 11;
			this.thresholdLabel.Text = "しきい値";
			// 
			// threshold
			// 
			this.threshold.Location = new System.Drawing.Point(100, 40);
			this.threshold.Maximum = new decimal(new int[] { 255, 0, 0, 0 });
			this.threshold.Minimum = new decimal(new int[] { 0, 0, 0, 0 });
			this.threshold.Name = "threshold";
			this.threshold.Size = new System.Drawing.Size(60, 19);
			this.threshold.TabIndex = 12;
			this.threshold.Value = new decimal(new int[] { 128, 0, 0, 0 });
			this.threshold.ValueChanged += new System.EventHandler(this.monochrome_Changed);
			this.threshold.Enter += new System.EventHandler(this.numeric_Enter);
			// 
			// ImagePanel
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.AutoScroll = true;
			this.Controls.Add(this.monochromeGroupBox);
			this.Controls.Add(this.monotoneGroupBox);
			this.Controls.Add(this.adjustGroupBox);
			this.Name = "ImagePanel";
			this.Size = new System.Drawing.Size(250, 210);
			((System.ComponentModel.ISupportInitialize)(this.brightness)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.contrast)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.threshold)).EndInit();
			this.adjustGroupBox.ResumeLayout(false);
			this.adjustGroupBox.PerformLayout();
			this.monotoneGroupBox.ResumeLayout(false);
			this.monotoneGroupBox.PerformLayout();
			this.monochromeGroupBox.ResumeLayout(false);
			this.monochromeGroupBox.PerformLayout();
			this.ResumeLayout(false);
		}

		#endregion

		private System.Windows.Forms.GroupBox adjustGroupBox;
		private System.Windows.Forms.NumericUpDown brightness;
		private System.Windows.Forms.NumericUpDown contrast;
		private System.Windows.Forms.GroupBox monotoneGroupBox;
		private System.Windows.Forms.RadioButton monotoneNone;
		private System.Windows.Forms.RadioButton monotoneMonochrome;
		private System.Windows.Forms.RadioButton monotoneSepia;
		private System.Windows.Forms.GroupBox monochromeGroupBox;
		private System.Windows.Forms.CheckBox monochromeCheckBox;
		private System.Windows.Forms.Label thresholdLabel;
		private System.Windows.Forms.NumericUpDown threshold;
	}
}
