namespace EvvoDex.Template
{
	partial class TypeAlignPanel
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
			this.typalText = new System.Windows.Forms.TextBox();
			System.Windows.Forms.GroupBox groupBox2 = new System.Windows.Forms.GroupBox();
			this.alignStyle = new System.Windows.Forms.ComboBox();
			System.Windows.Forms.GroupBox groupBox3 = new System.Windows.Forms.GroupBox();
			this.charDirUp = new System.Windows.Forms.RadioButton();
			this.charDirHorizontal = new System.Windows.Forms.RadioButton();
			System.Windows.Forms.GroupBox groupBox4 = new System.Windows.Forms.GroupBox();
			System.Windows.Forms.Label label1 = new System.Windows.Forms.Label();
			this.fontName = new EvvoDex.Library.Controls.FontNameComboBox();
			System.Windows.Forms.Label label2 = new System.Windows.Forms.Label();
			this.fontSize = new EvvoDex.Library.Controls.FontSizeComboBox();
			System.Windows.Forms.Label unitFontSize = new System.Windows.Forms.Label();
			this.fontBold = new System.Windows.Forms.CheckBox();
			this.fontItalic = new System.Windows.Forms.CheckBox();
			groupBox1.SuspendLayout();
			groupBox2.SuspendLayout();
			groupBox3.SuspendLayout();
			groupBox4.SuspendLayout();
			this.SuspendLayout();
			// 
			// groupBox1
			// 
			groupBox1.Controls.Add(this.typalText);
			groupBox1.Location = new System.Drawing.Point(3, 3);
			groupBox1.Name = "groupBox1";
			groupBox1.Size = new System.Drawing.Size(244, 92);
			groupBox1.TabIndex = 0;
			groupBox1.Text = "文字列";
			groupBox1.TabStop = false;
			// 
			// typalText
			// 
			this.typalText.Location = new System.Drawing.Point(8, 18);
			this.typalText.Name = "typalText";
			this.typalText.Size = new System.Drawing.Size(228, 66);
			this.typalText.TabIndex = 1;
			this.typalText.Multiline = true;
			this.typalText.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.typalText.AcceptsReturn = true;
			this.typalText.Leave += new System.EventHandler(this.value_Changed);
			// 
			// groupBox2
			// 
			groupBox2.Controls.Add(this.alignStyle);
			groupBox2.Location = new System.Drawing.Point(3, 101);
			groupBox2.Name = "groupBox2";
			groupBox2.Size = new System.Drawing.Size(244, 48);
			groupBox2.TabIndex = 2;
			groupBox2.Text = "配置";
			groupBox2.TabStop = false;
			// 
			// alignStyle
			// 
			this.alignStyle.Location = new System.Drawing.Point(8, 18);
			this.alignStyle.Name = "alignStyle";
			this.alignStyle.Size = new System.Drawing.Size(228, 20);
			this.alignStyle.TabIndex = 3;
			this.alignStyle.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.alignStyle.FormattingEnabled = true;
			this.alignStyle.SelectedIndexChanged += new System.EventHandler(this.value_Changed);
			// 
			// groupBox3
			// 
			groupBox3.Controls.Add(this.charDirHorizontal);
			groupBox3.Controls.Add(this.charDirUp);
			groupBox3.Location = new System.Drawing.Point(3, 155);
			groupBox3.Name = "groupBox3";
			groupBox3.Size = new System.Drawing.Size(244, 44);
			groupBox3.TabIndex = 4;
			groupBox3.Text = "文字の向き";
			groupBox3.TabStop = false;
			// 
			// charDirUp
			// 
			this.charDirUp.AutoSize = true;
			this.charDirUp.Location = new System.Drawing.Point(12, 18);
			this.charDirUp.Name = "charDirUp";
			this.charDirUp.Size = new System.Drawing.Size(65, 16);
			this.charDirUp.TabIndex = 5;
			this.charDirUp.Text = "線に沿う";
			this.charDirUp.UseVisualStyleBackColor = true;
			this.charDirUp.CheckedChanged += new System.EventHandler(this.value_Changed);
			// 
			// charDirHorizontal
			// 
			this.charDirHorizontal.AutoSize = true;
			this.charDirHorizontal.Location = new System.Drawing.Point(124, 18);
			this.charDirHorizontal.Name = "charDirHorizontal";
			this.charDirHorizontal.Size = new System.Drawing.Size(47, 16);
			this.charDirHorizontal.TabIndex = 6;
			this.charDirHorizontal.Text = "水平";
			this.charDirHorizontal.UseVisualStyleBackColor = true;
			this.charDirHorizontal.CheckedChanged += new System.EventHandler(this.value_Changed);
			// 
			// groupBox4
			// 
			groupBox4.Controls.Add(this.fontItalic);
			groupBox4.Controls.Add(this.fontBold);
			groupBox4.Controls.Add(unitFontSize);
			groupBox4.Controls.Add(this.fontSize);
			groupBox4.Controls.Add(label2);
			groupBox4.Controls.Add(this.fontName);
			groupBox4.Controls.Add(label1);
			groupBox4.Location = new System.Drawing.Point(3, 205);
			groupBox4.Name = "groupBox4";
			groupBox4.Size = new System.Drawing.Size(244, 96);
			groupBox4.TabIndex = 7;
			groupBox4.Text = "フォント";
			groupBox4.TabStop = false;
			// 
			// label1
			// 
			label1.AutoSize = true;
			label1.Location = new System.Drawing.Point(8, 22);
			label1.Name = "label1";
			label1.Size = new System.Drawing.Size(45, 12);
			label1.TabIndex = 8;
			label1.Text = "フォント";
			// 
			// fontName
			// 
			this.fontName.Location = new System.Drawing.Point(64, 18);
			this.fontName.Name = "fontName";
			this.fontName.Size = new System.Drawing.Size(172, 20);
			this.fontName.TabIndex = 9;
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
			label2.TabIndex = 10;
			label2.Text = "サイズ";
			// 
			// fontSize
			// 
			this.fontSize.Location = new System.Drawing.Point(64, 44);
			this.fontSize.Name = "fontSize";
			this.fontSize.Size = new System.Drawing.Size(72, 20);
			this.fontSize.TabIndex = 11;
			this.fontSize.FormattingEnabled = true;
			this.fontSize.TextChanged += new System.EventHandler(this.fontSize_TextChanged);
			// 
			// unitFontSize
			// 
			unitFontSize.AutoSize = true;
			unitFontSize.Location = new System.Drawing.Point(142, 48);
			unitFontSize.Name = "unitFontSize";
			unitFontSize.Size = new System.Drawing.Size(17, 12);
			unitFontSize.TabIndex = 12;
			unitFontSize.Text = "pt";
			// 
			// fontBold
			// 
			this.fontBold.AutoSize = true;
			this.fontBold.Location = new System.Drawing.Point(64, 72);
			this.fontBold.Name = "fontBold";
			this.fontBold.Size = new System.Drawing.Size(48, 16);
			this.fontBold.TabIndex = 13;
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
			this.fontItalic.TabIndex = 14;
			this.fontItalic.Text = "斜体";
			this.fontItalic.UseVisualStyleBackColor = true;
			this.fontItalic.CheckedChanged += new System.EventHandler(this.fontStyle_CheckedChanged);
			// 
			// TypeAlignPanel
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.AutoScroll = true;
			this.Controls.Add(groupBox4);
			this.Controls.Add(groupBox3);
			this.Controls.Add(groupBox2);
			this.Controls.Add(groupBox1);
			this.Name = "TypeAlignPanel";
			this.Size = new System.Drawing.Size(250, 310);
			groupBox1.ResumeLayout(false);
			groupBox2.ResumeLayout(false);
			groupBox3.ResumeLayout(false);
			groupBox3.PerformLayout();
			groupBox4.ResumeLayout(false);
			groupBox4.PerformLayout();
			this.ResumeLayout(false);
		}

		#endregion

		private System.Windows.Forms.TextBox typalText;
		private System.Windows.Forms.ComboBox alignStyle;
		private System.Windows.Forms.RadioButton charDirUp;
		private System.Windows.Forms.RadioButton charDirHorizontal;
		private EvvoDex.Library.Controls.FontNameComboBox fontName;
		private EvvoDex.Library.Controls.FontSizeComboBox fontSize;
		private System.Windows.Forms.CheckBox fontBold;
		private System.Windows.Forms.CheckBox fontItalic;
	}
}
