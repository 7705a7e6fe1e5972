namespace EvvoDex.Template
{
	partial class MultiStrokePanel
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
			this.width = new System.Windows.Forms.NumericUpDown();
			this.unitWidth = new System.Windows.Forms.Label();
			System.Windows.Forms.Label label2 = new System.Windows.Forms.Label();
			this.dashStyle = new System.Windows.Forms.ComboBox();
			this.brushPanel = new System.Windows.Forms.Panel();
			groupBox1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.width)).BeginInit();
			this.SuspendLayout();
			// 
			// groupBox1
			// 
			groupBox1.Controls.Add(this.dashStyle);
			groupBox1.Controls.Add(label2);
			groupBox1.Controls.Add(this.unitWidth);
			groupBox1.Controls.Add(this.width);
			groupBox1.Controls.Add(label1);
			groupBox1.Location = new System.Drawing.Point(3, 3);
			groupBox1.Name = "groupBox1";
			groupBox1.Size = new System.Drawing.Size(256, 72);
			groupBox1.TabIndex = 0;
			groupBox1.Text = "線";
			groupBox1.TabStop = false;
			// 
			// label1
			// 
			label1.AutoSize = true;
			label1.Location = new System.Drawing.Point(16, 22);
			label1.Name = "label1";
			label1.Size = new System.Drawing.Size(29, 12);
			label1.TabIndex = 1;
			label1.Text = "太さ";
			// 
			// width
			// 
			this.width.Location = new System.Drawing.Point(104, 18);
			this.width.DecimalPlaces = 1;
			this.width.Increment = new decimal(new int[] { 1, 0, 0, 65536 });
			this.width.Maximum = new decimal(new int[] { 100, 0, 0, 0 });
			this.width.Minimum = new decimal(new int[] { 0, 0, 0, 0 });
			this.width.Name = "width";
			this.width.Size = new System.Drawing.Size(70, 19);
			this.width.TabIndex = 2;
			this.width.Value = new decimal(new int[] { 1, 0, 0, 0 });
			this.width.ValueChanged += new System.EventHandler(this.width_ValueChanged);
			this.width.Enter += new System.EventHandler(this.width_Enter);
			// 
			// unitWidth
			// 
			this.unitWidth.AutoSize = true;
			this.unitWidth.Location = new System.Drawing.Point(180, 22);
			this.unitWidth.Name = "unitWidth";
			this.unitWidth.Size = new System.Drawing.Size(17, 12);
			this.unitWidth.TabIndex = 3;
			this.unitWidth.Text = "pt";
			// 
			// label2
			// 
			label2.AutoSize = true;
			label2.Location = new System.Drawing.Point(16, 48);
			label2.Name = "label2";
			label2.Size = new System.Drawing.Size(29, 12);
			label2.TabIndex = 4;
			label2.Text = "線種";
			// 
			// dashStyle
			// 
			this.dashStyle.Location = new System.Drawing.Point(104, 44);
			this.dashStyle.Name = "dashStyle";
			this.dashStyle.Size = new System.Drawing.Size(120, 20);
			this.dashStyle.TabIndex = 5;
			this.dashStyle.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.dashStyle.FormattingEnabled = true;
			this.dashStyle.SelectedIndexChanged += new System.EventHandler(this.dashStyle_SelectedIndexChanged);
			// 
			// brushPanel
			// 
			this.brushPanel.Location = new System.Drawing.Point(0, 78);
			this.brushPanel.Name = "brushPanel";
			this.brushPanel.Size = new System.Drawing.Size(262, 360);
			this.brushPanel.TabIndex = 6;
			this.brushPanel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			// 
			// MultiStrokePanel
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.AutoScroll = true;
			this.Controls.Add(this.brushPanel);
			this.Controls.Add(groupBox1);
			this.Name = "MultiStrokePanel";
			this.Size = new System.Drawing.Size(262, 440);
			((System.ComponentModel.ISupportInitialize)(this.width)).EndInit();
			groupBox1.ResumeLayout(false);
			groupBox1.PerformLayout();
			this.ResumeLayout(false);
		}

		#endregion

		private System.Windows.Forms.NumericUpDown width;
		private System.Windows.Forms.Label unitWidth;
		private System.Windows.Forms.ComboBox dashStyle;
		private System.Windows.Forms.Panel brushPanel;
	}
}
