namespace EvvoDex.Template
{
	partial class ShadowPanel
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
			this.shadowCheckBox = new System.Windows.Forms.CheckBox();
			this.colorLabel = new System.Windows.Forms.Label();
			this.shadowColor = new EvvoDex.Library.Controls.ColorPickerButton();
			groupBox1.SuspendLayout();
			this.SuspendLayout();
			// 
			// groupBox1
			// 
			groupBox1.Controls.Add(this.shadowColor);
			groupBox1.Controls.Add(this.colorLabel);
			groupBox1.Controls.Add(this.shadowCheckBox);
			groupBox1.Location = new System.Drawing.Point(3, 3);
			groupBox1.Name = "groupBox1";
			groupBox1.Size = new System.Drawing.Size(244, 78);
			groupBox1.TabIndex = 0;
			groupBox1.Text = "影";
			groupBox1.TabStop = false;
			// 
			// shadowCheckBox
			// 
			this.shadowCheckBox.AutoSize = true;
			this.shadowCheckBox.Location = new System.Drawing.Point(16, 20);
			this.shadowCheckBox.Name = "shadowCheckBox";
			this.shadowCheckBox.Size = new System.Drawing.Size(79, 16);
			this.shadowCheckBox.TabIndex = 1;
			this.shadowCheckBox.Text = "影を付ける";
			this.shadowCheckBox.UseVisualStyleBackColor = true;
			this.shadowCheckBox.CheckedChanged += new System.EventHandler(this.shadowCheckBox_CheckedChanged);
			// 
			// colorLabel
			// 
			this.colorLabel.AutoSize = true;
			this.colorLabel.Location = new System.Drawing.Point(16, 52);
			this.colorLabel.Name = "colorLabel";
			this.colorLabel.Size = new System.Drawing.Size(41, 12);
			this.colorLabel.TabIndex = 2;
			this.colorLabel.Text = "影の色";
			// 
			// shadowColor
			// 
			this.shadowColor.Location = new System.Drawing.Point(124, 46);
			this.shadowColor.Name = "shadowColor";
			this.shadowColor.Size = new System.Drawing.Size(104, 24);
			this.shadowColor.TabIndex = 3;
			this.shadowColor.Appearance = System.Windows.Forms.Appearance.Button;
			this.shadowColor.AutoHeight = true;
			this.shadowColor.CanSelectTable = true;
			this.shadowColor.Color = System.Drawing.Color.Empty;
			this.shadowColor.Colors = null;
			this.shadowColor.IsColorTable = false;
			this.shadowColor.ListSize = new System.Drawing.Size(5, 5);
			this.shadowColor.TableSet = 0;
			this.shadowColor.UseVisualStyleBackColor = true;
			this.shadowColor.ColorChanged += new System.EventHandler(this.shadowColor_ColorChanged);
			// 
			// ShadowPanel
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.AutoScroll = true;
			this.Controls.Add(groupBox1);
			this.Name = "ShadowPanel";
			this.Size = new System.Drawing.Size(250, 90);
			groupBox1.ResumeLayout(false);
			groupBox1.PerformLayout();
			this.ResumeLayout(false);
		}

		#endregion

		private System.Windows.Forms.CheckBox shadowCheckBox;
		private System.Windows.Forms.Label colorLabel;
		private EvvoDex.Library.Controls.ColorPickerButton shadowColor;
	}
}
