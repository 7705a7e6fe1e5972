namespace EvvoDex.Template
{
	partial class GradientBrushPanel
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
			this.gradientStyle = new System.Windows.Forms.ComboBox();
			System.Windows.Forms.Label label2 = new System.Windows.Forms.Label();
			this.startColor = new EvvoDex.Library.Controls.ColorPickerButton();
			System.Windows.Forms.Label label3 = new System.Windows.Forms.Label();
			this.endColor = new EvvoDex.Library.Controls.ColorPickerButton();
			System.Windows.Forms.Label label4 = new System.Windows.Forms.Label();
			this.angle = new System.Windows.Forms.NumericUpDown();
			System.Windows.Forms.Label label5 = new System.Windows.Forms.Label();
			groupBox1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.angle)).BeginInit();
			this.SuspendLayout();
			// 
			// groupBox1
			// 
			groupBox1.Controls.Add(label5);
			groupBox1.Controls.Add(this.angle);
			groupBox1.Controls.Add(label4);
			groupBox1.Controls.Add(this.endColor);
			groupBox1.Controls.Add(label3);
			groupBox1.Controls.Add(this.startColor);
			groupBox1.Controls.Add(label2);
			groupBox1.Controls.Add(this.gradientStyle);
			groupBox1.Controls.Add(label1);
			groupBox1.Location = new System.Drawing.Point(0, 3);
			groupBox1.Name = "groupBox1";
			groupBox1.Size = new System.Drawing.Size(256, 124);
			groupBox1.TabIndex = 0;
			groupBox1.Text = "グラデーション";
			groupBox1.TabStop = false;
			// 
			// label1
			// 
			label1.AutoSize = true;
			label1.Location = new System.Drawing.Point(16, 22);
			label1.Name = "label1";
			label1.Size = new System.Drawing.Size(29, 12);
			label1.TabIndex = 1;
			label1.Text = "種類";
			// 
			// gradientStyle
			// 
			this.gradientStyle.Location = new System.Drawing.Point(132, 18);
			this.gradientStyle.Name = "gradientStyle";
			this.gradientStyle.Size = new System.Drawing.Size(104, 20);
			this.gradientStyle.TabIndex = 2;
			this.gradientStyle.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.gradientStyle.FormattingEnabled = true;
			this.gradientStyle.SelectedIndexChanged += new System.EventHandler(this.gradientStyle_SelectedIndexChanged);
			// 
			// label2
			// 
			label2.AutoSize = true;
			label2.Location = new System.Drawing.Point(16, 50);
			label2.Name = "label2";
			label2.Size = new System.Drawing.Size(53, 12);
			label2.TabIndex = 3;
			label2.Text = "開始の色";
			// 
			// startColor
			// 
			this.startColor.Location = new System.Drawing.Point(132, 44);
			this.startColor.Name = "startColor";
			this.startColor.Size = new System.Drawing.Size(104, 24);
			this.startColor.TabIndex = 4;
			this.startColor.Appearance = System.Windows.Forms.Appearance.Button;
			this.startColor.AutoHeight = true;
			this.startColor.CanSelectTable = true;
			this.startColor.Color = System.Drawing.Color.Empty;
			this.startColor.Colors = null;
			this.startColor.IsColorTable = false;
			this.startColor.ListSize = new System.Drawing.Size(5, 5);
			this.startColor.TableSet = 0;
			this.startColor.UseVisualStyleBackColor = true;
			this.startColor.ColorChanged += new System.EventHandler(this.color_ColorChanged);
			// 
			// label3
			// 
			label3.AutoSize = true;
			label3.Location = new System.Drawing.Point(16, 78);
			label3.Name = "label3";
			label3.Size = new System.Drawing.Size(53, 12);
			label3.TabIndex = 5;
			label3.Text = "終了の色";
			// 
			// endColor
			// 
			this.endColor.Location = new System.Drawing.Point(132, 72);
			this.endColor.Name = "endColor";
			this.endColor.Size = new System.Drawing.Size(104, 24);
			this.endColor.TabIndex = 6;
			this.endColor.Appearance = System.Windows.Forms.Appearance.Button;
			this.endColor.AutoHeight = true;
			this.endColor.CanSelectTable = true;
			this.endColor.Color = System.Drawing.Color.Empty;
			this.endColor.Colors = null;
			this.endColor.IsColorTable = false;
			this.endColor.ListSize = new System.Drawing.Size(5, 5);
			this.endColor.TableSet = 0;
			this.endColor.UseVisualStyleBackColor = true;
			this.endColor.ColorChanged += new System.EventHandler(this.color_ColorChanged);
			// 
			// label4
			// 
			label4.AutoSize = true;
			label4.Location = new System.Drawing.Point(16, 102);
			label4.Name = "label4";
			label4.Size = new System.Drawing.Size(29, 12);
			label4.TabIndex = 7;
			label4.Text = "角度";
			// 
			// angle
			// 
			this.angle.Location = new System.Drawing.Point(132, 100);
			this.angle.Maximum = new decimal(new int[] { 359, 0, 0, 0 });
			this.angle.Minimum = new decimal(new int[] { 0, 0, 0, 0 });
			this.angle.Name = "angle";
			this.angle.Size = new System.Drawing.Size(60, 19);
			this.angle.TabIndex = 8;
			this.angle.Value = new decimal(new int[] { 0, 0, 0, 0 });
			this.angle.ValueChanged += new System.EventHandler(this.angle_ValueChanged);
			// 
			// label5
			// 
			label5.AutoSize = true;
			label5.Location = new System.Drawing.Point(198, 102);
			label5.Name = "label5";
			label5.Size = new System.Drawing.Size(17, 12);
			label5.TabIndex = 9;
			label5.Text = "度";
			// 
			// GradientBrushPanel
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.Margin = new System.Windows.Forms.Padding(0, 3, 0, 3);
			this.Controls.Add(groupBox1);
			this.Name = "GradientBrushPanel";
			this.Size = new System.Drawing.Size(256, 130);
			((System.ComponentModel.ISupportInitialize)(this.angle)).EndInit();
			groupBox1.ResumeLayout(false);
			groupBox1.PerformLayout();
			this.ResumeLayout(false);
		}

		#endregion

		private System.Windows.Forms.ComboBox gradientStyle;
		private EvvoDex.Library.Controls.ColorPickerButton startColor;
		private EvvoDex.Library.Controls.ColorPickerButton endColor;
		private System.Windows.Forms.NumericUpDown angle;
	}
}
