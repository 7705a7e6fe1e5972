namespace EvvoDex.Template
{
	partial class FontPanel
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
			this.fontGroupBox = new System.Windows.Forms.GroupBox();
			System.Windows.Forms.Label label1 = new System.Windows.Forms.Label();
			this.fontName = new EvvoDex.Library.Controls.FontNameComboBox();
			System.Windows.Forms.Label label2 = new System.Windows.Forms.Label();
			this.fontSize = new EvvoDex.Library.Controls.FontSizeComboBox();
			System.Windows.Forms.Label unitFontSize = new System.Windows.Forms.Label();
			this.fontBold = new System.Windows.Forms.CheckBox();
			this.fontItalic = new System.Windows.Forms.CheckBox();
			this.fontUnderline = new System.Windows.Forms.CheckBox();
			this.fontStrikeout = new System.Windows.Forms.CheckBox();
			this.textAlignGroupBox = new System.Windows.Forms.GroupBox();
			this.textAlignLeft = new System.Windows.Forms.RadioButton();
			this.textAlignCenter = new System.Windows.Forms.RadioButton();
			this.textAlignRight = new System.Windows.Forms.RadioButton();
			this.textAlignJustify = new System.Windows.Forms.RadioButton();
			this.lineAlignGroupBox = new System.Windows.Forms.GroupBox();
			this.lineAlignTop = new System.Windows.Forms.RadioButton();
			this.lineAlignCenter = new System.Windows.Forms.RadioButton();
			this.lineAlignBottom = new System.Windows.Forms.RadioButton();
			this.directionGroupBox = new System.Windows.Forms.GroupBox();
			this.directionHorizontal = new System.Windows.Forms.RadioButton();
			this.directionVertical = new System.Windows.Forms.RadioButton();
			this.fontGroupBox.SuspendLayout();
			this.textAlignGroupBox.SuspendLayout();
			this.lineAlignGroupBox.SuspendLayout();
			this.directionGroupBox.SuspendLayout();
			this.SuspendLayout();
			// 
			// fontGroupBox
			// 
			this.fontGroupBox.Controls.Add(this.fontStrikeout);
			this.fontGroupBox.Controls.Add(this.fontUnderline);
			this.fontGroupBox.Controls.Add(this.fontItalic);
			this.fontGroupBox.Controls.Add(this.fontBold);
			this.fontGroupBox.Controls.Add(unitFontSize);
			this.fontGroupBox.Controls.Add(this.fontSize);
			this.fontGroupBox.Controls.Add(label2);
			this.fontGroupBox.Controls.Add(this.fontName);
			this.fontGroupBox.Controls.Add(label1);
			this.fontGroupBox.Location = new System.Drawing.Point(3, 3);
			this.fontGroupBox.Name = "fontGroupBox";
			this.fontGroupBox.Size = new System.Drawing.Size(244, 118);
			this.fontGroupBox.TabIndex = 0;
			this.fontGroupBox.Text = "フォント";
			this.fontGroupBox.TabStop = false;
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
			// fontUnderline
			// 
			this.fontUnderline.AutoSize = true;
			this.fontUnderline.Location = new System.Drawing.Point(64, 94);
			this.fontUnderline.Name = "fontUnderline";
			this.fontUnderline.Size = new System.Drawing.Size(48, 16);
			this.fontUnderline.TabIndex = 8;
			this.fontUnderline.Text = "下線";
			this.fontUnderline.UseVisualStyleBackColor = true;
			this.fontUnderline.CheckedChanged += new System.EventHandler(this.fontStyle_CheckedChanged);
			// 
			// fontStrikeout
			// 
			this.fontStrikeout.AutoSize = true;
			this.fontStrikeout.Location = new System.Drawing.Point(140, 94);
			this.fontStrikeout.Name = "fontStrikeout";
			this.fontStrikeout.Size = new System.Drawing.Size(60, 16);
			this.fontStrikeout.TabIndex = 9;
			this.fontStrikeout.Text = "取消線";
			this.fontStrikeout.UseVisualStyleBackColor = true;
			this.fontStrikeout.CheckedChanged += new System.EventHandler(this.fontStyle_CheckedChanged);
			// 
			// textAlignGroupBox
			// 
			this.textAlignGroupBox.Controls.Add(this.textAlignJustify);
			this.textAlignGroupBox.Controls.Add(this.textAlignRight);
			this.textAlignGroupBox.Controls.Add(this.textAlignCenter);
			this.textAlignGroupBox.Controls.Add(this.textAlignLeft);
			this.textAlignGroupBox.Location = new System.Drawing.Point(3, 127);
			this.textAlignGroupBox.Name = "textAlignGroupBox";
			this.textAlignGroupBox.Size = new System.Drawing.Size(244, 44);
			this.textAlignGroupBox.TabIndex = 10;
			this.textAlignGroupBox.Text = "文字揃え";
			this.textAlignGroupBox.TabStop = false;
			// 
			// textAlignLeft
			// 
			this.textAlignLeft.AutoSize = true;
			this.textAlignLeft.Location = new System.Drawing.Point(10, 18);
			this.textAlignLeft.Name = "textAlignLeft";
			this.textAlignLeft.Size = new System.Drawing.Size(35, 16);
			this.textAlignLeft.TabIndex = 11;
			this.textAlignLeft.Text = "左";
			this.textAlignLeft.UseVisualStyleBackColor = true;
			this.textAlignLeft.CheckedChanged += new System.EventHandler(this.textAlign_CheckedChanged);
			// 
			// textAlignCenter
			// 
			this.textAlignCenter.AutoSize = true;
			this.textAlignCenter.Location = new System.Drawing.Point(64, 18);
			this.textAlignCenter.Name = "textAlignCenter";
			this.textAlignCenter.Size = new System.Drawing.Size(47, 16);
			this.textAlignCenter.TabIndex = 12;
			this.textAlignCenter.Text = "中央";
			this.textAlignCenter.UseVisualStyleBackColor = true;
			this.textAlignCenter.CheckedChanged += new System.EventHandler(this.textAlign_CheckedChanged);
			// 
			// textAlignRight
			// 
			this.textAlignRight.AutoSize = true;
			this.textAlignRight.Location = new System.Drawing.Point(124, 18);
			this.textAlignRight.Name = "textAlignRight";
			this.textAlignRight.Size = new System.Drawing.Size(35, 16);
			this.textAlignRight.TabIndex = 13;
			this.textAlignRight.Text = "右";
			this.textAlignRight.UseVisualStyleBackColor = true;
			this.textAlignRight.CheckedChanged += new System.EventHandler(this.textAlign_CheckedChanged);
			// 
			// textAlignJustify
			// 
			this.textAlignJustify.AutoSize = true;
			this.textAlignJustify.Location = new System.Drawing.Point(178, 18);
			this.textAlignJustify.Name = "textAlignJustify";
			this.textAlignJustify.Size = new System.Drawing.Size(47, 16);
			this.textAlignJustify.TabIndex = 14;
			this.textAlignJustify.Text = "均等";
			this.textAlignJustify.UseVisualStyleBackColor = true;
			this.textAlignJustify.CheckedChanged += new System.EventHandler(this.textAlign_CheckedChanged);
			// 
			// lineAlignGroupBox
			// 
			this.lineAlignGroupBox.Controls.Add(this.lineAlignBottom);
			this.lineAlignGroupBox.Controls.Add(this.lineAlignCenter);
			this.lineAlignGroupBox.Controls.Add(this.lineAlignTop);
			this.lineAlignGroupBox.Location = new System.Drawing.Point(3, 177);
			this.lineAlignGroupBox.Name = "lineAlignGroupBox";
			this.lineAlignGroupBox.Size = new System.Drawing.Size(244, 44);
			this.lineAlignGroupBox.TabIndex = 15;
			this.lineAlignGroupBox.Text = "行揃え";
			this.lineAlignGroupBox.TabStop = false;
			// 
			// lineAlignTop
			// 
			this.lineAlignTop.AutoSize = true;
			this.lineAlignTop.Location = new System.Drawing.Point(10, 18);
			this.lineAlignTop.Name = "lineAlignTop";
			this.lineAlignTop.Size = new System.Drawing.Size(35, 16);
			this.lineAlignTop.TabIndex = 16;
			this.lineAlignTop.Text = "上";
			this.lineAlignTop.UseVisualStyleBackColor = true;
			this.lineAlignTop.CheckedChanged += new System.EventHandler(this.lineAlign_CheckedChanged);
			// 
			// lineAlignCenter
			// 
			this.lineAlignCenter.AutoSize = true;
			this.lineAlignCenter.Location = new System.Drawing.Point(64, 18);
			this.lineAlignCenter.Name = "lineAlignCenter";
			this.lineAlignCenter.Size = new System.Drawing.Size(47, 16);
			this.lineAlignCenter.TabIndex = 17;
			this.lineAlignCenter.Text = "中央";
			this.lineAlignCenter.UseVisualStyleBackColor = true;
			this.lineAlignCenter.CheckedChanged += new System.EventHandler(this.lineAlign_CheckedChanged);
			// 
			// lineAlignBottom
			// 
			this.lineAlignBottom.AutoSize = true;
			this.lineAlignBottom.Location = new System.Drawing.Point(124, 18);
			this.lineAlignBottom.Name = "lineAlignBottom";
			this.lineAlignBottom.Size = new System.Drawing.Size(35, 16);
			this.lineAlignBottom.TabIndex = 18;
			this.lineAlignBottom.Text = "下";
			this.lineAlignBottom.UseVisualStyleBackColor = true;
			this.lineAlignBottom.CheckedChanged += new System.EventHandler(this.lineAlign_CheckedChanged);
			// 
			// directionGroupBox
			// 
			this.directionGroupBox.Controls.Add(this.directionVertical);
			this.directionGroupBox.Controls.Add(this.directionHorizontal);
			this.directionGroupBox.Location = new System.Drawing.Point(3, 227);
			this.directionGroupBox.Name = "directionGroupBox";
			this.directionGroupBox.Size = new System.Drawing.Size(244, 44);
			this.directionGroupBox.TabIndex = 19;
			this.directionGroupBox.Text = "文字の方向";
			this.directionGroupBox.TabStop = false;
			// 
			// directionHorizontal
			// 
			this.directionHorizontal.AutoSize = true;
			this.directionHorizontal.Location = new System.Drawing.Point(10, 18);
			this.directionHorizontal.Name = "directionHorizontal";
			this.directionHorizontal.Size = new System.Drawing.Size(59, 16);
			this.directionHorizontal.TabIndex = 20;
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
			this.directionVertical.TabIndex = 21;
			this.directionVertical.Text = "縦書き";
			this.directionVertical.UseVisualStyleBackColor = true;
			this.directionVertical.CheckedChanged += new System.EventHandler(this.direction_CheckedChanged);
			// 
			// FontPanel
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.AutoScroll = true;
			this.Controls.Add(this.directionGroupBox);
			this.Controls.Add(this.lineAlignGroupBox);
			this.Controls.Add(this.textAlignGroupBox);
			this.Controls.Add(this.fontGroupBox);
			this.Name = "FontPanel";
			this.Size = new System.Drawing.Size(250, 280);
			this.fontGroupBox.ResumeLayout(false);
			this.fontGroupBox.PerformLayout();
			this.textAlignGroupBox.ResumeLayout(false);
			this.textAlignGroupBox.PerformLayout();
			this.lineAlignGroupBox.ResumeLayout(false);
			this.lineAlignGroupBox.PerformLayout();
			this.directionGroupBox.ResumeLayout(false);
			this.directionGroupBox.PerformLayout();
			this.ResumeLayout(false);
		}

		#endregion

		private System.Windows.Forms.GroupBox fontGroupBox;
		private EvvoDex.Library.Controls.FontNameComboBox fontName;
		private EvvoDex.Library.Controls.FontSizeComboBox fontSize;
		private System.Windows.Forms.CheckBox fontBold;
		private System.Windows.Forms.CheckBox fontItalic;
		private System.Windows.Forms.CheckBox fontUnderline;
		private System.Windows.Forms.CheckBox fontStrikeout;
		private System.Windows.Forms.GroupBox textAlignGroupBox;
		private System.Windows.Forms.RadioButton textAlignLeft;
		private System.Windows.Forms.RadioButton textAlignCenter;
		private System.Windows.Forms.RadioButton textAlignRight;
		private System.Windows.Forms.RadioButton textAlignJustify;
		private System.Windows.Forms.GroupBox lineAlignGroupBox;
		private System.Windows.Forms.RadioButton lineAlignTop;
		private System.Windows.Forms.RadioButton lineAlignCenter;
		private System.Windows.Forms.RadioButton lineAlignBottom;
		private System.Windows.Forms.GroupBox directionGroupBox;
		private System.Windows.Forms.RadioButton directionHorizontal;
		private System.Windows.Forms.RadioButton directionVertical;
	}
}
