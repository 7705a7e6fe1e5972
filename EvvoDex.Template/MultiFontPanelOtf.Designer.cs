namespace EvvoDex.Template
{
	partial class MultiFontPanelOtf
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
			System.Windows.Forms.GroupBox groupBox1 = new System.Windows.Forms.GroupBox();
			this.fontName = new EvvoDex.Library.Controls.FontNameComboBox();
			System.Windows.Forms.GroupBox groupBox2 = new System.Windows.Forms.GroupBox();
			this.sizeModeSize = new System.Windows.Forms.RadioButton();
			this.sizeModeWidthHeight = new System.Windows.Forms.RadioButton();
			System.Windows.Forms.Label label1 = new System.Windows.Forms.Label();
			this.fontSize = new System.Windows.Forms.NumericUpDown();
			System.Windows.Forms.Label label2 = new System.Windows.Forms.Label();
			System.Windows.Forms.Label label3 = new System.Windows.Forms.Label();
			this.fontHeight = new System.Windows.Forms.NumericUpDown();
			System.Windows.Forms.Label label4 = new System.Windows.Forms.Label();
			System.Windows.Forms.Label label5 = new System.Windows.Forms.Label();
			this.fontWidth = new System.Windows.Forms.NumericUpDown();
			System.Windows.Forms.Label label6 = new System.Windows.Forms.Label();
			System.Windows.Forms.GroupBox groupBox3 = new System.Windows.Forms.GroupBox();
			this.fontBold = new System.Windows.Forms.CheckBox();
			this.fontItalic = new System.Windows.Forms.CheckBox();
			this.fontUnderline = new System.Windows.Forms.CheckBox();
			this.fontStrikeout = new System.Windows.Forms.CheckBox();
			groupBox1.SuspendLayout();
			groupBox2.SuspendLayout();
			groupBox3.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.fontSize)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.fontHeight)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.fontWidth)).BeginInit();
			this.SuspendLayout();
			// 
			// groupBox1
			// 
			groupBox1.Controls.Add(this.fontName);
			groupBox1.Location = new System.Drawing.Point(3, 3);
			groupBox1.Name = "groupBox1";
			groupBox1.Size = new System.Drawing.Size(244, 48);
			groupBox1.TabIndex = 0;
			groupBox1.Text = "フォント";
			groupBox1.TabStop = false;
			// 
			// fontName
			// 
			this.fontName.Location = new System.Drawing.Point(8, 18);
			this.fontName.Name = "fontName";
			this.fontName.Size = new System.Drawing.Size(228, 20);
			this.fontName.TabIndex = 1;
			this.fontName.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.fontName.FormattingEnabled = true;
			this.fontName.Sorted = true;
			this.fontName.SelectedIndexChanged += new System.EventHandler(this.fontName_SelectedIndexChanged);
			// 
			// groupBox2
			// 
			groupBox2.Controls.Add(label6);
			groupBox2.Controls.Add(this.fontWidth);
			groupBox2.Controls.Add(label5);
			groupBox2.Controls.Add(label4);
			groupBox2.Controls.Add(this.fontHeight);
			groupBox2.Controls.Add(label3);
			groupBox2.Controls.Add(label2);
			groupBox2.Controls.Add(this.fontSize);
			groupBox2.Controls.Add(label1);
			groupBox2.Controls.Add(this.sizeModeWidthHeight);
			groupBox2.Controls.Add(this.sizeModeSize);
			groupBox2.Location = new System.Drawing.Point(3, 57);
			groupBox2.Name = "groupBox2";
			groupBox2.Size = new System.Drawing.Size(244, 122);
			groupBox2.TabIndex = 2;
			groupBox2.Text = "大きさ";
			groupBox2.TabStop = false;
			// 
			// sizeModeSize
			// 
			this.sizeModeSize.AutoSize = true;
			this.sizeModeSize.Location = new System.Drawing.Point(12, 18);
			this.sizeModeSize.Name = "sizeModeSize";
			this.sizeModeSize.Size = new System.Drawing.Size(53, 16);
			this.sizeModeSize.TabIndex = 3;
			this.sizeModeSize.Text = "サイズ";
			this.sizeModeSize.UseVisualStyleBackColor = true;
			this.sizeModeSize.CheckedChanged += new System.EventHandler(this.sizeMode_CheckedChanged);
			// 
			// sizeModeWidthHeight
			// 
			this.sizeModeWidthHeight.AutoSize = true;
			this.sizeModeWidthHeight.Location = new System.Drawing.Point(120, 18);
			this.sizeModeWidthHeight.Name = "sizeModeWidthHeight";
			this.sizeModeWidthHeight.Size = new System.Drawing.Size(65, 16);
			this.sizeModeWidthHeight.TabIndex = 4;
			this.sizeModeWidthHeight.Text = "高さと幅";
			this.sizeModeWidthHeight.UseVisualStyleBackColor = true;
			this.sizeModeWidthHeight.CheckedChanged += new System.EventHandler(this.sizeMode_CheckedChanged);
			// 
			// label1
			// 
			label1.AutoSize = true;
			label1.Location = new System.Drawing.Point(12, 44);
			label1.Name = "label1";
			label1.Size = new System.Drawing.Size(35, 12);
			label1.TabIndex = 5;
			label1.Text = "サイズ";
			// 
			// fontSize
			// 
			this.fontSize.Location = new System.Drawing.Point(80, 40);
			this.fontSize.DecimalPlaces = 1;
			this.fontSize.Increment = new decimal(new int[] { 1, 0, 0, 65536 });
			this.fontSize.Maximum = new decimal(new int[] { 500, 0, 0, 0 });
			this.fontSize.Minimum = new decimal(new int[] { 1, 0, 0, 65536 });
			this.fontSize.Name = "fontSize";
			this.fontSize.Size = new System.Drawing.Size(70, 19);
			this.fontSize.TabIndex = 6;
			this.fontSize.Value = new decimal(new int[] { 5, 0, 0, 0 });
			this.fontSize.ValueChanged += new System.EventHandler(this.fontSize_ValueChanged);
			this.fontSize.Enter += new System.EventHandler(this.numeric_Enter);
			// 
			// label2
			// 
			label2.AutoSize = true;
			label2.Location = new System.Drawing.Point(156, 44);
			label2.Name = "label2";
			label2.Size = new System.Drawing.Size(23, 12);
			label2.TabIndex = 7;
			label2.Text = "mm";
			// 
			// label3
			// 
			label3.AutoSize = true;
			label3.Location = new System.Drawing.Point(12, 70);
			label3.Name = "label3";
			label3.Size = new System.Drawing.Size(29, 12);
			label3.TabIndex = 8;
			label3.Text = "高さ";
			// 
			// fontHeight
			// 
			this.fontHeight.Location = new System.Drawing.Point(80, 66);
			this.fontHeight.DecimalPlaces = 1;
			this.fontHeight.Increment = new decimal(new int[] { 1, 0, 0, 65536 });
			this.fontHeight.Maximum = new decimal(new int[] { 500, 0, 0, 0 });
			this.fontHeight.Minimum = new decimal(new int[] { 0, 0, 0, 0 });
			this.fontHeight.Name = "fontHeight";
			this.fontHeight.Size = new System.Drawing.Size(70, 19);
			this.fontHeight.TabIndex = 9;
			this.fontHeight.Value = new decimal(new int[] { 5, 0, 0, 0 });
			this.fontHeight.ValueChanged += new System.EventHandler(this.fontSize_ValueChanged);
			this.fontHeight.Enter += new System.EventHandler(this.numeric_Enter);
			// 
			// label4
			// 
			label4.AutoSize = true;
			label4.Location = new System.Drawing.Point(156, 70);
			label4.Name = "label4";
			label4.Size = new System.Drawing.Size(23, 12);
			label4.TabIndex = 10;
			label4.Text = "mm";
			// 
			// label5
			// 
			label5.AutoSize = true;
			label5.Location = new System.Drawing.Point(12, 96);
			label5.Name = "label5";
			label5.Size = new System.Drawing.Size(17, 12);
			label5.TabIndex = 11;
			label5.Text = "幅";
			// 
			// fontWidth
			// 
			this.fontWidth.Location = new System.Drawing.Point(80, 92);
			this.fontWidth.DecimalPlaces = 1;
			this.fontWidth.Increment = new decimal(new int[] { 1, 0, 0, 65536 });
			this.fontWidth.Maximum = new decimal(new int[] { 500, 0, 0, 0 });
			this.fontWidth.Minimum = new decimal(new int[] { 0, 0, 0, 0 });
			this.fontWidth.Name = "fontWidth";
			this.fontWidth.Size = new System.Drawing.Size(70, 19);
			this.fontWidth.TabIndex = 12;
			this.fontWidth.Value = new decimal(new int[] { 5, 0, 0, 0 });
			this.fontWidth.ValueChanged += new System.EventHandler(this.fontSize_ValueChanged);
			this.fontWidth.Enter += new System.EventHandler(this.numeric_Enter);
			// 
			// label6
			// 
			label6.AutoSize = true;
			label6.Location = new System.Drawing.Point(156, 96);
			label6.Name = "label6";
			label6.Size = new System.Drawing.Size(23, 12);
			label6.TabIndex = 13;
			label6.Text = "mm";
			// 
			// groupBox3
			// 
			groupBox3.Controls.Add(this.fontStrikeout);
			groupBox3.Controls.Add(this.fontUnderline);
			groupBox3.Controls.Add(this.fontItalic);
			groupBox3.Controls.Add(this.fontBold);
			groupBox3.Location = new System.Drawing.Point(3, 185);
			groupBox3.Name = "groupBox3";
			groupBox3.Size = new System.Drawing.Size(244, 66);
			groupBox3.TabIndex = 14;
			groupBox3.Text = "文字の飾り";
			groupBox3.TabStop = false;
			// 
			// fontBold
			// 
			this.fontBold.AutoSize = true;
			this.fontBold.Location = new System.Drawing.Point(12, 20);
			this.fontBold.Name = "fontBold";
			this.fontBold.Size = new System.Drawing.Size(48, 16);
			this.fontBold.TabIndex = 15;
			this.fontBold.Text = "太字";
			this.fontBold.UseVisualStyleBackColor = true;
			this.fontBold.CheckedChanged += new System.EventHandler(this.fontStyle_CheckedChanged);
			// 
			// fontItalic
			// 
			this.fontItalic.AutoSize = true;
			this.fontItalic.Location = new System.Drawing.Point(120, 20);
			this.fontItalic.Name = "fontItalic";
			this.fontItalic.Size = new System.Drawing.Size(48, 16);
			this.fontItalic.TabIndex = 16;
			this.fontItalic.Text = "斜体";
			this.fontItalic.UseVisualStyleBackColor = true;
			this.fontItalic.CheckedChanged += new System.EventHandler(this.fontStyle_CheckedChanged);
			// 
			// fontUnderline
			// 
			this.fontUnderline.AutoSize = true;
			this.fontUnderline.Location = new System.Drawing.Point(12, 42);
			this.fontUnderline.Name = "fontUnderline";
			this.fontUnderline.Size = new System.Drawing.Size(48, 16);
			this.fontUnderline.TabIndex = 17;
			this.fontUnderline.Text = "下線";
			this.fontUnderline.UseVisualStyleBackColor = true;
			this.fontUnderline.CheckedChanged += new System.EventHandler(this.fontStyle_CheckedChanged);
			// 
			// fontStrikeout
			// 
			this.fontStrikeout.AutoSize = true;
			this.fontStrikeout.Location = new System.Drawing.Point(120, 42);
			this.fontStrikeout.Name = "fontStrikeout";
			this.fontStrikeout.Size = new System.Drawing.Size(60, 16);
			this.fontStrikeout.TabIndex = 18;
			this.fontStrikeout.Text = "取消線";
			this.fontStrikeout.UseVisualStyleBackColor = true;
			this.fontStrikeout.CheckedChanged += new System.EventHandler(this.fontStyle_CheckedChanged);
			// 
			// MultiFontPanelOtf
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.AutoScroll = true;
			this.Controls.Add(groupBox3);
			this.Controls.Add(groupBox2);
			this.Controls.Add(groupBox1);
			this.Name = "MultiFontPanelOtf";
			this.Size = new System.Drawing.Size(250, 260);
			((System.ComponentModel.ISupportInitialize)(this.fontSize)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.fontHeight)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.fontWidth)).EndInit();
			groupBox1.ResumeLayout(false);
			groupBox2.ResumeLayout(false);
			groupBox2.PerformLayout();
			groupBox3.ResumeLayout(false);
			groupBox3.PerformLayout();
			this.ResumeLayout(false);
		}

		#endregion

		private EvvoDex.Library.Controls.FontNameComboBox fontName;
		private System.Windows.Forms.RadioButton sizeModeSize;
		private System.Windows.Forms.RadioButton sizeModeWidthHeight;
		private System.Windows.Forms.NumericUpDown fontSize;
		private System.Windows.Forms.NumericUpDown fontHeight;
		private System.Windows.Forms.NumericUpDown fontWidth;
		private System.Windows.Forms.CheckBox fontBold;
		private System.Windows.Forms.CheckBox fontItalic;
		private System.Windows.Forms.CheckBox fontUnderline;
		private System.Windows.Forms.CheckBox fontStrikeout;
	}
}
