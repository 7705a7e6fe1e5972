namespace EvvoDex.Template
{
	partial class SolidBrushPanel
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
			this.solidColor = new EvvoDex.Library.Controls.ColorPickerButton();
			groupBox1.SuspendLayout();
			this.SuspendLayout();
			// 
			// groupBox1
			// 
			groupBox1.Controls.Add(this.solidColor);
			groupBox1.Controls.Add(label1);
			groupBox1.Location = new System.Drawing.Point(0, 3);
			groupBox1.Name = "groupBox1";
			groupBox1.Size = new System.Drawing.Size(256, 52);
			groupBox1.TabIndex = 0;
			groupBox1.Text = "色";
			groupBox1.TabStop = false;
			// 
			// label1
			// 
			label1.AutoSize = true;
			label1.Location = new System.Drawing.Point(16, 24);
			label1.Name = "label1";
			label1.Size = new System.Drawing.Size(53, 12);
			label1.TabIndex = 1;
			label1.Text = "塗りの色";
			// 
			// solidColor
			// 
			this.solidColor.Location = new System.Drawing.Point(132, 18);
			this.solidColor.Name = "solidColor";
			this.solidColor.Size = new System.Drawing.Size(104, 24);
			this.solidColor.TabIndex = 2;
			this.solidColor.Appearance = System.Windows.Forms.Appearance.Button;
			this.solidColor.AutoHeight = true;
			this.solidColor.CanSelectTable = true;
			this.solidColor.Color = System.Drawing.Color.Empty;
			this.solidColor.Colors = null;
			this.solidColor.IsColorTable = false;
			this.solidColor.ListSize = new System.Drawing.Size(5, 5);
			this.solidColor.TableSet = 0;
			this.solidColor.UseVisualStyleBackColor = true;
			this.solidColor.ColorChanged += new System.EventHandler(this.solidColor_ColorChanged);
			// 
			// SolidBrushPanel
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.Margin = new System.Windows.Forms.Padding(0, 3, 0, 3);
			this.Controls.Add(groupBox1);
			this.Name = "SolidBrushPanel";
			this.Size = new System.Drawing.Size(256, 58);
			groupBox1.ResumeLayout(false);
			groupBox1.PerformLayout();
			this.ResumeLayout(false);
		}

		#endregion

		private EvvoDex.Library.Controls.ColorPickerButton solidColor;
	}
}
