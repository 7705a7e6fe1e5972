#pragma warning disable 1591

namespace EvvoDex.Template
{
	partial class HatchBrushPanel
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
			this.lineSpace = new System.Windows.Forms.NumericUpDown();
			this.unitSpace = new System.Windows.Forms.Label();
			this.lineWidth = new System.Windows.Forms.NumericUpDown();
			this.unitWidth = new System.Windows.Forms.Label();
			this.panel2 = new System.Windows.Forms.Panel();
			this.backgroundColor = new EvvoDex.Library.Controls.ColorPickerButton();
			this.panel1 = new System.Windows.Forms.Panel();
			this.foregroundColor = new EvvoDex.Library.Controls.ColorPickerButton();
			this.styleDiagonalCross = new System.Windows.Forms.RadioButton();
			this.styleBackwardDiagonal = new System.Windows.Forms.RadioButton();
			this.styleForwardDiagonal = new System.Windows.Forms.RadioButton();
			this.styleCross = new System.Windows.Forms.RadioButton();
			this.styleVertical = new System.Windows.Forms.RadioButton();
			this.styleHorizontal = new System.Windows.Forms.RadioButton();
			System.Windows.Forms.GroupBox groupBox3 = new System.Windows.Forms.GroupBox();
			System.Windows.Forms.Label label4 = new System.Windows.Forms.Label();
			System.Windows.Forms.Label label3 = new System.Windows.Forms.Label();
			System.Windows.Forms.GroupBox groupBox2 = new System.Windows.Forms.GroupBox();
			System.Windows.Forms.Label label2 = new System.Windows.Forms.Label();
			System.Windows.Forms.Label label1 = new System.Windows.Forms.Label();
			System.Windows.Forms.GroupBox groupBox1 = new System.Windows.Forms.GroupBox();
			groupBox3.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.lineSpace)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.lineWidth)).BeginInit();
			groupBox2.SuspendLayout();
			this.panel2.SuspendLayout();
			this.panel1.SuspendLayout();
			groupBox1.SuspendLayout();
			this.SuspendLayout();
			// 
			// groupBox3
			// 
			groupBox3.Controls.Add(this.lineSpace);
			groupBox3.Controls.Add(this.unitSpace);
			groupBox3.Controls.Add(this.lineWidth);
			groupBox3.Controls.Add(label4);
			groupBox3.Controls.Add(this.unitWidth);
			groupBox3.Controls.Add(label3);
			groupBox3.Enabled = false;
			groupBox3.Location = new System.Drawing.Point(0, 147);
			groupBox3.Margin = new System.Windows.Forms.Padding(0, 3, 0, 3);
			groupBox3.Name = "groupBox3";
			groupBox3.Size = new System.Drawing.Size(256, 68);
			groupBox3.TabIndex = 2;
			groupBox3.TabStop = false;
			groupBox3.Text = "線";
			groupBox3.Visible = false;
			// 
			// lineSpace
			// 
			this.lineSpace.DecimalPlaces = 1;
			this.lineSpace.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
			this.lineSpace.Location = new System.Drawing.Point(50, 43);
			this.lineSpace.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            65536});
			this.lineSpace.Name = "lineSpace";
			this.lineSpace.Size = new System.Drawing.Size(60, 19);
			this.lineSpace.TabIndex = 4;
			this.lineSpace.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.lineSpace.Value = new decimal(new int[] {
            1,
            0,
            0,
            65536});
			this.lineSpace.ValueChanged += new System.EventHandler(this.line_ValueChanged);
			// 
			// unitSpace
			// 
			this.unitSpace.AutoSize = true;
			this.unitSpace.Location = new System.Drawing.Point(116, 50);
			this.unitSpace.Name = "unitSpace";
			this.unitSpace.Size = new System.Drawing.Size(23, 12);
			this.unitSpace.TabIndex = 5;
			this.unitSpace.Text = "mm";
			// 
			// lineWidth
			// 
			this.lineWidth.DecimalPlaces = 1;
			this.lineWidth.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
			this.lineWidth.Location = new System.Drawing.Point(50, 18);
			this.lineWidth.Maximum = new decimal(new int[] {
            50,
            0,
            0,
            0});
			this.lineWidth.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            65536});
			this.lineWidth.Name = "lineWidth";
			this.lineWidth.Size = new System.Drawing.Size(60, 19);
			this.lineWidth.TabIndex = 1;
			this.lineWidth.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.lineWidth.Value = new decimal(new int[] {
            1,
            0,
            0,
            65536});
			this.lineWidth.ValueChanged += new System.EventHandler(this.line_ValueChanged);
			// 
			// label4
			// 
			label4.AutoSize = true;
			label4.Location = new System.Drawing.Point(6, 45);
			label4.Name = "label4";
			label4.Size = new System.Drawing.Size(29, 12);
			label4.TabIndex = 3;
			label4.Text = "間隔";
			// 
			// unitWidth
			// 
			this.unitWidth.AutoSize = true;
			this.unitWidth.Location = new System.Drawing.Point(116, 25);
			this.unitWidth.Name = "unitWidth";
			this.unitWidth.Size = new System.Drawing.Size(23, 12);
			this.unitWidth.TabIndex = 2;
			this.unitWidth.Text = "mm";
			// 
			// label3
			// 
			label3.AutoSize = true;
			label3.Location = new System.Drawing.Point(6, 20);
			label3.Name = "label3";
			label3.Size = new System.Drawing.Size(17, 12);
			label3.TabIndex = 0;
			label3.Text = "幅";
			// 
			// groupBox2
			// 
			groupBox2.Controls.Add(this.panel2);
			groupBox2.Controls.Add(this.panel1);
			groupBox2.Location = new System.Drawing.Point(0, 71);
			groupBox2.Margin = new System.Windows.Forms.Padding(0, 3, 0, 3);
			groupBox2.Name = "groupBox2";
			groupBox2.Size = new System.Drawing.Size(256, 70);
			groupBox2.TabIndex = 1;
			groupBox2.TabStop = false;
			groupBox2.Text = "色";
			// 
			// panel2
			// 
			this.panel2.Controls.Add(this.backgroundColor);
			this.panel2.Controls.Add(label2);
			this.panel2.Location = new System.Drawing.Point(3, 40);
			this.panel2.Name = "panel2";
			this.panel2.Size = new System.Drawing.Size(247, 24);
			this.panel2.TabIndex = 4;
			// 
			// backgroundColor
			// 
			this.backgroundColor.Appearance = System.Windows.Forms.Appearance.Button;
			this.backgroundColor.AutoHeight = true;
			this.backgroundColor.CanSelectTable = true;
			this.backgroundColor.Color = System.Drawing.Color.Empty;
			this.backgroundColor.Colors = null;
			this.backgroundColor.IsColorTable = false;
			this.backgroundColor.ListSize = new System.Drawing.Size(5, 5);
			this.backgroundColor.Location = new System.Drawing.Point(132, 0);
			this.backgroundColor.Name = "backgroundColor";
			this.backgroundColor.Size = new System.Drawing.Size(104, 24);
			this.backgroundColor.TabIndex = 0;
			this.backgroundColor.TableSet = 0;
			this.backgroundColor.UseVisualStyleBackColor = true;
			this.backgroundColor.ColorChanged += new System.EventHandler(this.color_SelectedIndexChanged);
			// 
			// label2
			// 
			label2.AutoSize = true;
			label2.Location = new System.Drawing.Point(3, 6);
			label2.Name = "label2";
			label2.Size = new System.Drawing.Size(29, 12);
			label2.TabIndex = 2;
			label2.Text = "背景";
			// 
			// panel1
			// 
			this.panel1.Controls.Add(label1);
			this.panel1.Controls.Add(this.foregroundColor);
			this.panel1.Location = new System.Drawing.Point(3, 14);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(247, 24);
			this.panel1.TabIndex = 3;
			// 
			// label1
			// 
			label1.AutoSize = true;
			label1.Location = new System.Drawing.Point(3, 6);
			label1.Name = "label1";
			label1.Size = new System.Drawing.Size(29, 12);
			label1.TabIndex = 0;
			label1.Text = "前景";
			// 
			// foregroundColor
			// 
			this.foregroundColor.Appearance = System.Windows.Forms.Appearance.Button;
			this.foregroundColor.AutoHeight = true;
			this.foregroundColor.CanSelectTable = true;
			this.foregroundColor.Color = System.Drawing.Color.Empty;
			this.foregroundColor.Colors = null;
			this.foregroundColor.IsColorTable = false;
			this.foregroundColor.ListSize = new System.Drawing.Size(5, 5);
			this.foregroundColor.Location = new System.Drawing.Point(132, 0);
			this.foregroundColor.Name = "foregroundColor";
			this.foregroundColor.Size = new System.Drawing.Size(104, 24);
			this.foregroundColor.TabIndex = 1;
			this.foregroundColor.TableSet = 0;
			this.foregroundColor.UseVisualStyleBackColor = true;
			this.foregroundColor.ColorChanged += new System.EventHandler(this.color_SelectedIndexChanged);
			// 
			// groupBox1
			// 
			groupBox1.Controls.Add(this.styleDiagonalCross);
			groupBox1.Controls.Add(this.styleBackwardDiagonal);
			groupBox1.Controls.Add(this.styleForwardDiagonal);
			groupBox1.Controls.Add(this.styleCross);
			groupBox1.Controls.Add(this.styleVertical);
			groupBox1.Controls.Add(this.styleHorizontal);
			groupBox1.Location = new System.Drawing.Point(0, 3);
			groupBox1.Margin = new System.Windows.Forms.Padding(0, 3, 0, 3);
			groupBox1.Name = "groupBox1";
			groupBox1.Size = new System.Drawing.Size(256, 62);
			groupBox1.TabIndex = 0;
			groupBox1.TabStop = false;
			groupBox1.Text = "ハッチの種類";
			// 
			// styleDiagonalCross
			// 
			this.styleDiagonalCross.AutoSize = true;
			this.styleDiagonalCross.Location = new System.Drawing.Point(160, 40);
			this.styleDiagonalCross.Name = "styleDiagonalCross";
			this.styleDiagonalCross.Size = new System.Drawing.Size(81, 16);
			this.styleDiagonalCross.TabIndex = 5;
			this.styleDiagonalCross.TabStop = true;
			this.styleDiagonalCross.Text = "斜め十字線";
			this.styleDiagonalCross.UseVisualStyleBackColor = true;
			this.styleDiagonalCross.CheckedChanged += new System.EventHandler(this.style_CheckedChanged);
			// 
			// styleBackwardDiagonal
			// 
			this.styleBackwardDiagonal.AutoSize = true;
			this.styleBackwardDiagonal.Location = new System.Drawing.Point(88, 40);
			this.styleBackwardDiagonal.Name = "styleBackwardDiagonal";
			this.styleBackwardDiagonal.Size = new System.Drawing.Size(67, 16);
			this.styleBackwardDiagonal.TabIndex = 4;
			this.styleBackwardDiagonal.TabStop = true;
			this.styleBackwardDiagonal.Text = "右上り線";
			this.styleBackwardDiagonal.UseVisualStyleBackColor = true;
			this.styleBackwardDiagonal.CheckedChanged += new System.EventHandler(this.style_CheckedChanged);
			// 
			// styleForwardDiagonal
			// 
			this.styleForwardDiagonal.AutoSize = true;
			this.styleForwardDiagonal.Location = new System.Drawing.Point(16, 40);
			this.styleForwardDiagonal.Name = "styleForwardDiagonal";
			this.styleForwardDiagonal.Size = new System.Drawing.Size(67, 16);
			this.styleForwardDiagonal.TabIndex = 3;
			this.styleForwardDiagonal.TabStop = true;
			this.styleForwardDiagonal.Text = "右下り線";
			this.styleForwardDiagonal.UseVisualStyleBackColor = true;
			this.styleForwardDiagonal.CheckedChanged += new System.EventHandler(this.style_CheckedChanged);
			// 
			// styleCross
			// 
			this.styleCross.AutoSize = true;
			this.styleCross.Location = new System.Drawing.Point(160, 18);
			this.styleCross.Name = "styleCross";
			this.styleCross.Size = new System.Drawing.Size(59, 16);
			this.styleCross.TabIndex = 2;
			this.styleCross.TabStop = true;
			this.styleCross.Text = "十字線";
			this.styleCross.UseVisualStyleBackColor = true;
			this.styleCross.CheckedChanged += new System.EventHandler(this.style_CheckedChanged);
			// 
			// styleVertical
			// 
			this.styleVertical.AutoSize = true;
			this.styleVertical.Location = new System.Drawing.Point(88, 18);
			this.styleVertical.Name = "styleVertical";
			this.styleVertical.Size = new System.Drawing.Size(59, 16);
			this.styleVertical.TabIndex = 1;
			this.styleVertical.TabStop = true;
			this.styleVertical.Text = "垂直線";
			this.styleVertical.UseVisualStyleBackColor = true;
			this.styleVertical.CheckedChanged += new System.EventHandler(this.style_CheckedChanged);
			// 
			// styleHorizontal
			// 
			this.styleHorizontal.AutoSize = true;
			this.styleHorizontal.Location = new System.Drawing.Point(16, 18);
			this.styleHorizontal.Name = "styleHorizontal";
			this.styleHorizontal.Size = new System.Drawing.Size(59, 16);
			this.styleHorizontal.TabIndex = 0;
			this.styleHorizontal.TabStop = true;
			this.styleHorizontal.Text = "水平線";
			this.styleHorizontal.UseVisualStyleBackColor = true;
			this.styleHorizontal.CheckedChanged += new System.EventHandler(this.style_CheckedChanged);
			// 
			// HatchBrushPanel
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.AutoSize = true;
			this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.Controls.Add(groupBox3);
			this.Controls.Add(groupBox2);
			this.Controls.Add(groupBox1);
			this.Margin = new System.Windows.Forms.Padding(0, 3, 0, 3);
			this.Name = "HatchBrushPanel";
			this.Padding = new System.Windows.Forms.Padding(0, 3, 0, 3);
			this.Size = new System.Drawing.Size(256, 221);
			groupBox3.ResumeLayout(false);
			groupBox3.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.lineSpace)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.lineWidth)).EndInit();
			groupBox2.ResumeLayout(false);
			this.panel2.ResumeLayout(false);
			this.panel2.PerformLayout();
			this.panel1.ResumeLayout(false);
			this.panel1.PerformLayout();
			groupBox1.ResumeLayout(false);
			groupBox1.PerformLayout();
			this.ResumeLayout(false);
		}

		#endregion

		private System.Windows.Forms.NumericUpDown lineSpace;
		private System.Windows.Forms.Label unitSpace;
		private System.Windows.Forms.NumericUpDown lineWidth;
		private System.Windows.Forms.Label unitWidth;
		private EvvoDex.Library.Controls.ColorPickerButton backgroundColor;
		private EvvoDex.Library.Controls.ColorPickerButton foregroundColor;
		private System.Windows.Forms.RadioButton styleDiagonalCross;
		private System.Windows.Forms.RadioButton styleBackwardDiagonal;
		private System.Windows.Forms.RadioButton styleForwardDiagonal;
		private System.Windows.Forms.RadioButton styleCross;
		private System.Windows.Forms.RadioButton styleVertical;
		private System.Windows.Forms.RadioButton styleHorizontal;
		private System.Windows.Forms.Panel panel2;
		private System.Windows.Forms.Panel panel1;

	}
}

#pragma warning restore 1591
