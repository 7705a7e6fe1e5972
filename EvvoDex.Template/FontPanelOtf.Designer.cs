namespace EvvoDex.Template
{
	partial class FontPanelOtf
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
			System.Windows.Forms.Label label1 = new System.Windows.Forms.Label();
			this.fontName = new System.Windows.Forms.ComboBox();
			System.Windows.Forms.Label label2 = new System.Windows.Forms.Label();
			this.fontSize = new EvvoDex.Library.Controls.FontSizeComboBox();
			System.Windows.Forms.Label unitFontSize = new System.Windows.Forms.Label();
			this.fontBold = new System.Windows.Forms.CheckBox();
			this.fontItalic = new System.Windows.Forms.CheckBox();
			System.Windows.Forms.GroupBox groupBox2 = new System.Windows.Forms.GroupBox();
			this.directionHorizontal = new System.Windows.Forms.RadioButton();
			this.directionVertical = new System.Windows.Forms.RadioButton();
			groupBox1.SuspendLayout();
			groupBox2.SuspendLayout();
			this.SuspendLayout();
			// 
			// groupBox1
			// 
			groupBox1.Controls.Add(this.fontItalic);
			groupBox1.Controls.Add(this.fontBold);
			groupBox1.Controls.Add(unitFontSize);
			groupBox1.Controls.Add(this.fontSize);
			groupBox1.Controls.Add(label2);
			groupBox1.Controls.Add(this.fontName);
			groupBox1.Controls.Add(label1);
			groupBox1.Location = new System.Drawing.Point(3, 3);
			groupBox1.Name = "groupBox1";
			groupBox1.Size = new System.Drawing.Size(244, 96);
			groupBox1.TabIndex = 0;
			groupBox1.Text = "OpenTypeフォント";
			groupBox1.TabStop = false;
			// 
			// label1
			// 
			label1.AutoSize = true;
			label1.Location = new System.Drawing.Point(8, 22);
			label1.Name = "label1";
			label1.Size = new System.Drawing.Size(45, 12);
			label1.TabIndex = 1;
			label1.Text = "フォント";
			// 
			// fontName
			// 
			this.fontName.Location = new System.Drawing.Point(64, 18);
			this.fontName.Name = "fontName";
			this.fontName.Size = new System.Drawing.Size(172, 20);
			this.fontName.TabIndex = 2;
			this.fontName.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.fontName.FormattingEnabled = true;
			this.fontName.Sorted = true;
			this.fontName.SelectedIndexChanged += new System.EventHandler(this.fontName_SelectedIndexChanged);
			// 
			// label2
			// 
			label2.AutoSize = true;
			label2.Location = new System.Drawing.Point(8, 48);
			label2.Name = "label2";
			label2.Size = new System.Drawing.Size(29, 12);
			label2.TabIndex = 3;
			label2.Text = "サイズ";
			// 
			// fontSize
			// 
			this.fontSize.Location = new System.Drawing.Point(64, 44);
			this.fontSize.Name = "fontSize";
			this.fontSize.Size = new System.Drawing.Size(72, 20);
			this.fontSize.TabIndex = 4;
			this.fontSize.FormattingEnabled = true;
			this.fontSize.TextChanged += new System.EventHandler(this.fontSize_TextChanged);
			// 
			// unitFontSize
			// 
			unitFontSize.AutoSize = true;
			unitFontSize.Location = new System.Drawing.Point(142, 48);
			unitFontSize.Name = "unitFontSize";
			unitFontSize.Size = new System.Drawing.Size(17, 12);
			unitFontSize.TabIndex = 5;
			unitFontSize.Text = "pt";
			// 
			// fontBold
			// 
			this.fontBold.AutoSize = true;
			this.fontBold.Location = new System.Drawing.Point(64, 72);
			this.fontBold.Name = "fontBold";
			this.fontBold.Size = new System.Drawing.Size(48, 16);
			this.fontBold.TabIndex = 6;
			this.fontBold.Text = "太字";
			this.fontBold.UseVisualStyleBackColor = true;
			this.fontBold.CheckedChanged += new System.EventHandler(this.fontStyle_CheckedChanged);
			// 
			// fontItalic
			// 
			this.fontItalic.AutoSize = true;
			this.fontItalic.Location = new System.Drawing.Point(140, 72);
			this.fontItalic.Name = "fontItalic";
			this.fontItalic.Size = new System.Drawing.Size(48, 16);
			this.fontItalic.TabIndex = 7;
			this.fontItalic.Text = "斜体";
			this.fontItalic.UseVisualStyleBackColor = true;
			this.fontItalic.CheckedChanged += new System.EventHandler(this.fontStyle_CheckedChanged);
			// 
			// groupBox2
			// 
			groupBox2.Controls.Add(this.directionVertical);
			groupBox2.Controls.Add(this.directionHorizontal);
			groupBox2.Location = new System.Drawing.Point(3, 105);
			groupBox2.Name = "groupBox2";
			groupBox2.Size = new System.Drawing.Size(244, 44);
			groupBox2.TabIndex = 8;
			groupBox2.Text = "文字の方向";
			groupBox2.TabStop = false;
			// 
			// directionHorizontal
			// 
			this.directionHorizontal.AutoSize = true;
			this.directionHorizontal.Location = new System.Drawing.Point(10, 18);
			this.directionHorizontal.Name = "directionHorizontal";
			this.directionHorizontal.Size = new System.Drawing.Size(59, 16);
			this.directionHorizontal.TabIndex = 9;
			this.directionHorizontal.Text = "横書き";
			this.directionHorizontal.UseVisualStyleBackColor = true;
			this.directionHorizontal.CheckedChanged += new System.EventHandler(this.direction_CheckedChanged);
			// 
			// directionVertical
			// 
			this.directionVertical.AutoSize = true;
			this.directionVertical.Location = new System.Drawing.Point(124, 18);
			this.directionVertical.Name = "directionVertical";
			this.directionVertical.Size = new System.Drawing.Size(59, 16);
			this.directionVertical.TabIndex = 10;
			this.directionVertical.Text = "縦書き";
			this.directionVertical.UseVisualStyleBackColor = true;
			this.directionVertical.CheckedChanged += new System.EventHandler(this.direction_CheckedChanged);
			// 
			// FontPanelOtf
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.AutoScroll = true;
			this.Controls.Add(groupBox2);
			this.Controls.Add(groupBox1);
			this.Name = "FontPanelOtf";
			this.Size = new System.Drawing.Size(250, 160);
			groupBox1.ResumeLayout(false);
			groupBox1.PerformLayout();
			groupBox2.ResumeLayout(false);
			groupBox2.PerformLayout();
			this.ResumeLayout(false);
		}

		#endregion

		private System.Windows.Forms.ComboBox fontName;
		private EvvoDex.Library.Controls.FontSizeComboBox fontSize;
		private System.Windows.Forms.CheckBox fontBold;
		private System.Windows.Forms.CheckBox fontItalic;
		private System.Windows.Forms.RadioButton directionHorizontal;
		private System.Windows.Forms.RadioButton directionVertical;
	}
}
