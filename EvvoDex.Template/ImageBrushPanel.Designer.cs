namespace EvvoDex.Template
{
	partial class ImageBrushPanel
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
			this.fileStateLabel = new System.Windows.Forms.Label();
			this.browseButton = new System.Windows.Forms.Button();
			System.Windows.Forms.GroupBox groupBox2 = new System.Windows.Forms.GroupBox();
			this.stretchNone = new System.Windows.Forms.RadioButton();
			this.stretchUniform = new System.Windows.Forms.RadioButton();
			this.stretchUniformToFill = new System.Windows.Forms.RadioButton();
			this.stretchFill = new System.Windows.Forms.RadioButton();
			System.Windows.Forms.GroupBox groupBox3 = new System.Windows.Forms.GroupBox();
			this.tileModeNone = new System.Windows.Forms.RadioButton();
			this.tileModeTile = new System.Windows.Forms.RadioButton();
			this.tileModeFlipX = new System.Windows.Forms.RadioButton();
			this.tileModeFlipY = new System.Windows.Forms.RadioButton();
			this.tileModeFlipXY = new System.Windows.Forms.RadioButton();
			System.Windows.Forms.Label label1 = new System.Windows.Forms.Label();
			this.tileNumberX = new System.Windows.Forms.NumericUpDown();
			System.Windows.Forms.Label label2 = new System.Windows.Forms.Label();
			this.tileNumberY = new System.Windows.Forms.NumericUpDown();
			System.Windows.Forms.GroupBox groupBox4 = new System.Windows.Forms.GroupBox();
			this.alignmentXLeft = new System.Windows.Forms.RadioButton();
			this.alignmentXCenter = new System.Windows.Forms.RadioButton();
			this.alignmentXRight = new System.Windows.Forms.RadioButton();
			System.Windows.Forms.Panel panel1 = new System.Windows.Forms.Panel();
			this.alignmentYTop = new System.Windows.Forms.RadioButton();
			this.alignmentYCenter = new System.Windows.Forms.RadioButton();
			this.alignmentYBottom = new System.Windows.Forms.RadioButton();
			groupBox1.SuspendLayout();
			groupBox2.SuspendLayout();
			groupBox3.SuspendLayout();
			groupBox4.SuspendLayout();
			panel1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.tileNumberX)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.tileNumberY)).BeginInit();
			this.SuspendLayout();
			// 
			// groupBox1
			// 
			groupBox1.Controls.Add(this.browseButton);
			groupBox1.Controls.Add(this.fileStateLabel);
			groupBox1.Location = new System.Drawing.Point(0, 3);
			groupBox1.Name = "groupBox1";
			groupBox1.Size = new System.Drawing.Size(256, 48);
			groupBox1.TabIndex = 0;
			groupBox1.Text = "画像";
			groupBox1.TabStop = false;
			// 
			// fileStateLabel
			// 
			this.fileStateLabel.Location = new System.Drawing.Point(10, 22);
			this.fileStateLabel.Name = "fileStateLabel";
			this.fileStateLabel.Size = new System.Drawing.Size(150, 12);
			this.fileStateLabel.TabIndex = 1;
			this.fileStateLabel.Text = "画像がありません";
			// 
			// browseButton
			// 
			this.browseButton.Location = new System.Drawing.Point(172, 16);
			this.browseButton.Name = "browseButton";
			this.browseButton.Size = new System.Drawing.Size(75, 23);
			this.browseButton.TabIndex = 2;
			this.browseButton.Text = "参照...";
			this.browseButton.UseVisualStyleBackColor = true;
			this.browseButton.Click += new System.EventHandler(this.browseButton_Click);
			// 
			// groupBox2
			// 
			groupBox2.Controls.Add(this.stretchFill);
			groupBox2.Controls.Add(this.stretchUniformToFill);
			groupBox2.Controls.Add(this.stretchUniform);
			groupBox2.Controls.Add(this.stretchNone);
			groupBox2.Location = new System.Drawing.Point(0, 54);
			groupBox2.Name = "groupBox2";
			groupBox2.Size = new System.Drawing.Size(256, 62);
			groupBox2.TabIndex = 3;
			groupBox2.Text = "拡大・縮小";
			groupBox2.TabStop = false;
			// 
			// stretchNone
			// 
			this.stretchNone.AutoSize = true;
			this.stretchNone.Location = new System.Drawing.Point(10, 18);
			this.stretchNone.Name = "stretchNone";
			this.stretchNone.Size = new System.Drawing.Size(71, 16);
			this.stretchNone.TabIndex = 4;
			this.stretchNone.Text = "元のサイズ";
			this.stretchNone.UseVisualStyleBackColor = true;
			this.stretchNone.CheckedChanged += new System.EventHandler(this.stretch_CheckedChanged);
			// 
			// stretchUniform
			// 
			this.stretchUniform.AutoSize = true;
			this.stretchUniform.Location = new System.Drawing.Point(128, 18);
			this.stretchUniform.Name = "stretchUniform";
			this.stretchUniform.Size = new System.Drawing.Size(83, 16);
			this.stretchUniform.TabIndex = 5;
			this.stretchUniform.Text = "縦横比を保持";
			this.stretchUniform.UseVisualStyleBackColor = true;
			this.stretchUniform.CheckedChanged += new System.EventHandler(this.stretch_CheckedChanged);
			// 
			// stretchUniformToFill
			// 
			this.stretchUniformToFill.AutoSize = true;
			this.stretchUniformToFill.Location = new System.Drawing.Point(10, 40);
			this.stretchUniformToFill.Name = "stretchUniformToFill";
			this.stretchUniformToFill.Size = new System.Drawing.Size(71, 16);
			this.stretchUniformToFill.TabIndex = 6;
			this.stretchUniformToFill.Text = "全体を覆う";
			this.stretchUniformToFill.UseVisualStyleBackColor = true;
			this.stretchUniformToFill.CheckedChanged += new System.EventHandler(this.stretch_CheckedChanged);
			// 
			// stretchFill
			// 
			this.stretchFill.AutoSize = true;
			this.stretchFill.Location = new System.Drawing.Point(128, 40);
			this.stretchFill.Name = "stretchFill";
			this.stretchFill.Size = new System.Drawing.Size(71, 16);
			this.stretchFill.TabIndex = 7;
			this.stretchFill.Text = "引き伸ばす";
			this.stretchFill.UseVisualStyleBackColor = true;
			this.stretchFill.CheckedChanged += new System.EventHandler(this.stretch_CheckedChanged);
			// 
			// groupBox3
			// 
			groupBox3.Controls.Add(this.tileNumberY);
			groupBox3.Controls.Add(label2);
			groupBox3.Controls.Add(this.tileNumberX);
			groupBox3.Controls.Add(label1);
			groupBox3.Controls.Add(this.tileModeFlipXY);
			groupBox3.Controls.Add(this.tileModeFlipY);
			groupBox3.Controls.Add(this.tileModeFlipX);
			groupBox3.Controls.Add(this.tileModeTile);
			groupBox3.Controls.Add(this.tileModeNone);
			groupBox3.Location = new System.Drawing.Point(0, 119);
			groupBox3.Name = "groupBox3";
			groupBox3.Size = new System.Drawing.Size(256, 108);
			groupBox3.TabIndex = 8;
			groupBox3.Text = "並べ方";
			groupBox3.TabStop = false;
			// 
			// tileModeNone
			// 
			this.tileModeNone.AutoSize = true;
			this.tileModeNone.Location = new System.Drawing.Point(10, 18);
			this.tileModeNone.Name = "tileModeNone";
			this.tileModeNone.Size = new System.Drawing.Size(41, 16);
			this.tileModeNone.TabIndex = 9;
			this.tileModeNone.Text = "なし";
			this.tileModeNone.UseVisualStyleBackColor = true;
			this.tileModeNone.CheckedChanged += new System.EventHandler(this.tileMode_CheckedChanged);
			// 
			// tileModeTile
			// 
			this.tileModeTile.AutoSize = true;
			this.tileModeTile.Location = new System.Drawing.Point(128, 18);
			this.tileModeTile.Name = "tileModeTile";
			this.tileModeTile.Size = new System.Drawing.Size(53, 16);
			this.tileModeTile.TabIndex = 10;
			this.tileModeTile.Text = "並べる";
			this.tileModeTile.UseVisualStyleBackColor = true;
			this.tileModeTile.CheckedChanged += new System.EventHandler(this.tileMode_CheckedChanged);
			// 
			// tileModeFlipX
			// 
			this.tileModeFlipX.AutoSize = true;
			this.tileModeFlipX.Location = new System.Drawing.Point(10, 40);
			this.tileModeFlipX.Name = "tileModeFlipX";
			this.tileModeFlipX.Size = new System.Drawing.Size(65, 16);
			this.tileModeFlipX.TabIndex = 11;
			this.tileModeFlipX.Text = "左右反転";
			this.tileModeFlipX.UseVisualStyleBackColor = true;
			this.tileModeFlipX.CheckedChanged += new System.EventHandler(this.tileMode_CheckedChanged);
			// 
			// tileModeFlipY
			// 
			this.tileModeFlipY.AutoSize = true;
			this.tileModeFlipY.Location = new System.Drawing.Point(128, 40);
			this.tileModeFlipY.Name = "tileModeFlipY";
			this.tileModeFlipY.Size = new System.Drawing.Size(65, 16);
			this.tileModeFlipY.TabIndex = 12;
			this.tileModeFlipY.Text = "上下反転";
			this.tileModeFlipY.UseVisualStyleBackColor = true;
			this.tileModeFlipY.CheckedChanged += new System.EventHandler(this.tileMode_CheckedChanged);
			// 
			// tileModeFlipXY
			// 
			this.tileModeFlipXY.AutoSize = true;
			this.tileModeFlipXY.Location = new System.Drawing.Point(10, 62);
			this.tileModeFlipXY.Name = "tileModeFlipXY";
			this.tileModeFlipXY.Size = new System.Drawing.Size(89, 16);
			this.tileModeFlipXY.TabIndex = 13;
			this.tileModeFlipXY.Text = "上下左右反転";
			this.tileModeFlipXY.UseVisualStyleBackColor = true;
			this.tileModeFlipXY.CheckedChanged += new System.EventHandler(this.tileMode_CheckedChanged);
			// 
			// label1
			// 
			label1.AutoSize = true;
			label1.Location = new System.Drawing.Point(10, 86);
			label1.Name = "label1";
			label1.Size = new System.Drawing.Size(41, 12);
			label1.TabIndex = 14;
			label1.Text = "横の数";
			// 
			// tileNumberX
			// 
			this.tileNumberX.Location = new System.Drawing.Point(60, 82);
			this.tileNumberX.Maximum = new decimal(new int[] { 10, 0, 0, 0 });
			this.tileNumberX.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
			this.tileNumberX.Name = "tileNumberX";
			this.tileNumberX.Size = new System.Drawing.Size(50, 19);
			this.tileNumberX.TabIndex = 15;
			this.tileNumberX.Value = new decimal(new int[] { 1, 0, 0, 0 });
			this.tileNumberX.ValueChanged += new System.EventHandler(this.tileNumber_ValueChanged);
			this.tileNumberX.Enter += new System.EventHandler(this.tileNumber_Enter);
			// 
			// label2
			// 
			label2.AutoSize = true;
			label2.Location = new System.Drawing.Point(128, 86);
			label2.Name = "label2";
			label2.Size = new System.Drawing.Size(41, 12);
			label2.TabIndex = 16;
			label2.Text = "縦の数";
			// 
			// tileNumberY
			// 
			this.tileNumberY.Location = new System.Drawing.Point(178, 82);
			this.tileNumberY.Maximum = new decimal(new int[] { 10, 0, 0, 0 });
			this.tileNumberY.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
			this.tileNumberY.Name = "tileNumberY";
			this.tileNumberY.Size = new System.Drawing.Size(50, 19);
			this.tileNumberY.TabIndex = 17;
			this.tileNumberY.Value = new decimal(new int[] { 1, 0, 0, 0 });
			this.tileNumberY.ValueChanged += new System.EventHandler(this.tileNumber_ValueChanged);
			this.tileNumberY.Enter += new System.EventHandler(this.tileNumber_Enter);
			// 
			// groupBox4
			// 
			groupBox4.Controls.Add(panel1);
			groupBox4.Controls.Add(this.alignmentXRight);
			groupBox4.Controls.Add(this.alignmentXCenter);
			groupBox4.Controls.Add(this.alignmentXLeft);
			groupBox4.Location = new System.Drawing.Point(0, 230);
			groupBox4.Name = "groupBox4";
			groupBox4.Size = new System.Drawing.Size(256, 62);
			groupBox4.TabIndex = 18;
			groupBox4.Text = "配置";
			groupBox4.TabStop = false;
			// 
			// alignmentXLeft
			// 
			this.alignmentXLeft.AutoSize = true;
			this.alignmentXLeft.Location = new System.Drawing.Point(10, 18);
			this.alignmentXLeft.Name = "alignmentXLeft";
			this.alignmentXLeft.Size = new System.Drawing.Size(35, 16);
			this.alignmentXLeft.TabIndex = 19;
			this.alignmentXLeft.Text = "左";
			this.alignmentXLeft.UseVisualStyleBackColor = true;
			this.alignmentXLeft.CheckedChanged += new System.EventHandler(this.alignmentX_CheckedChanged);
			// 
			// alignmentXCenter
			// 
			this.alignmentXCenter.AutoSize = true;
			this.alignmentXCenter.Location = new System.Drawing.Point(88, 18);
			this.alignmentXCenter.Name = "alignmentXCenter";
			this.alignmentXCenter.Size = new System.Drawing.Size(47, 16);
			this.alignmentXCenter.TabIndex = 20;
			this.alignmentXCenter.Text = "中央";
			this.alignmentXCenter.UseVisualStyleBackColor = true;
			this.alignmentXCenter.CheckedChanged += new System.EventHandler(this.alignmentX_CheckedChanged);
			// 
			// alignmentXRight
			// 
			this.alignmentXRight.AutoSize = true;
			this.alignmentXRight.Location = new System.Drawing.Point(166, 18);
			this.alignmentXRight.Name = "alignmentXRight";
			this.alignmentXRight.Size = new System.Drawing.Size(35, 16);
			this.alignmentXRight.TabIndex = 21;
			this.alignmentXRight.Text = "右";
			this.alignmentXRight.UseVisualStyleBackColor = true;
			this.alignmentXRight.CheckedChanged += new System.EventHandler(this.alignmentX_CheckedChanged);
			// 
			// panel1
			// 
			panel1.Controls.Add(this.alignmentYBottom);
			panel1.Controls.Add(this.alignmentYCenter);
			panel1.Controls.Add(this.alignmentYTop);
			panel1.Location = new System.Drawing.Point(0, 36);
			panel1.Name = "panel1";
			panel1.Size = new System.Drawing.Size(256, 24);
			panel1.TabIndex = 22;
			// 
			// alignmentYTop
			// 
			this.alignmentYTop.AutoSize = true;
			this.alignmentYTop.Location = new System.Drawing.Point(10, 4);
			this.alignmentYTop.Name = "alignmentYTop";
			this.alignmentYTop.Size = new System.Drawing.Size(35, 16);
			this.alignmentYTop.TabIndex = 23;
			this.alignmentYTop.Text = "上";
			this.alignmentYTop.UseVisualStyleBackColor = true;
			this.alignmentYTop.CheckedChanged += new System.EventHandler(this.alignmentY_CheckedChanged);
			// 
			// alignmentYCenter
			// 
			this.alignmentYCenter.AutoSize = true;
			this.alignmentYCenter.Location = new System.Drawing.Point(88, 4);
			this.alignmentYCenter.Name = "alignmentYCenter";
			this.alignmentYCenter.Size = new System.Drawing.Size(47, 16);
			this.alignmentYCenter.TabIndex = 24;
			this.alignmentYCenter.Text = "中央";
			this.alignmentYCenter.UseVisualStyleBackColor = true;
			this.alignmentYCenter.CheckedChanged += new System.EventHandler(this.alignmentY_CheckedChanged);
			// 
			// alignmentYBottom
			// 
			this.alignmentYBottom.AutoSize = true;
			this.alignmentYBottom.Location = new System.Drawing.Point(166, 4);
			this.alignmentYBottom.Name = "alignmentYBottom";
			this.alignmentYBottom.Size = new System.Drawing.Size(35, 16);
			this.alignmentYBottom.TabIndex = 25;
			this.alignmentYBottom.Text = "下";
			this.alignmentYBottom.UseVisualStyleBackColor = true;
			this.alignmentYBottom.CheckedChanged += new System.EventHandler(this.alignmentY_CheckedChanged);
			// 
			// ImageBrushPanel
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.Margin = new System.Windows.Forms.Padding(0, 3, 0, 3);
			this.Controls.Add(groupBox4);
			this.Controls.Add(groupBox3);
			this.Controls.Add(groupBox2);
			this.Controls.Add(groupBox1);
			this.Name = "ImageBrushPanel";
			this.Size = new System.Drawing.Size(256, 296);
			((System.ComponentModel.ISupportInitialize)(this.tileNumberX)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.tileNumberY)).EndInit();
			groupBox1.ResumeLayout(false);
			groupBox2.ResumeLayout(false);
			groupBox2.PerformLayout();
			groupBox3.ResumeLayout(false);
			groupBox3.PerformLayout();
			groupBox4.ResumeLayout(false);
			groupBox4.PerformLayout();
			panel1.ResumeLayout(false);
			panel1.PerformLayout();
			this.ResumeLayout(false);
		}

		#endregion

		private System.Windows.Forms.Label fileStateLabel;
		private System.Windows.Forms.Button browseButton;
		private System.Windows.Forms.RadioButton stretchNone;
		private System.Windows.Forms.RadioButton stretchUniform;
		private System.Windows.Forms.RadioButton stretchUniformToFill;
		private System.Windows.Forms.RadioButton stretchFill;
		private System.Windows.Forms.RadioButton tileModeNone;
		private System.Windows.Forms.RadioButton tileModeTile;
		private System.Windows.Forms.RadioButton tileModeFlipX;
		private System.Windows.Forms.RadioButton tileModeFlipY;
		private System.Windows.Forms.RadioButton tileModeFlipXY;
		private System.Windows.Forms.NumericUpDown tileNumberX;
		private System.Windows.Forms.NumericUpDown tileNumberY;
		private System.Windows.Forms.RadioButton alignmentXLeft;
		private System.Windows.Forms.RadioButton alignmentXCenter;
		private System.Windows.Forms.RadioButton alignmentXRight;
		private System.Windows.Forms.RadioButton alignmentYTop;
		private System.Windows.Forms.RadioButton alignmentYCenter;
		private System.Windows.Forms.RadioButton alignmentYBottom;
	}
}
