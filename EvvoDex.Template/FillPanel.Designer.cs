namespace EvvoDex.Template
{
	partial class FillPanel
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
			this.brushPanel = new System.Windows.Forms.Panel();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.typeNone = new System.Windows.Forms.RadioButton();
			this.typeSolid = new System.Windows.Forms.RadioButton();
			this.typeHatch = new System.Windows.Forms.RadioButton();
			this.typeImage = new System.Windows.Forms.RadioButton();
			this.typeGradient = new System.Windows.Forms.RadioButton();
			this.brushPanel.SuspendLayout();
			this.groupBox1.SuspendLayout();
			this.SuspendLayout();
			// 
			// brushPanel
			// 
			this.brushPanel.Controls.Add(this.groupBox1);
			this.brushPanel.Location = new System.Drawing.Point(3, 3);
			this.brushPanel.Name = "brushPanel";
			this.brushPanel.Size = new System.Drawing.Size(256, 65);
			this.brushPanel.TabIndex = 0;
			this.brushPanel.AutoSize = true;
			this.brushPanel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.brushPanel.Margin = new System.Windows.Forms.Padding(0, 3, 0, 3);
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.typeGradient);
			this.groupBox1.Controls.Add(this.typeImage);
			this.groupBox1.Controls.Add(this.typeHatch);
			this.groupBox1.Controls.Add(this.typeSolid);
			this.groupBox1.Controls.Add(this.typeNone);
			this.groupBox1.Location = new System.Drawing.Point(0, 0);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(256, 62);
			this.groupBox1.TabIndex = 1;
			this.groupBox1.Text = "塗潰しの種類";
			this.groupBox1.TabStop = false;
			// 
			// typeNone
			// 
			this.typeNone.AutoSize = true;
			this.typeNone.Location = new System.Drawing.Point(26, 18);
			this.typeNone.Name = "typeNone";
			this.typeNone.Size = new System.Drawing.Size(47, 16);
			this.typeNone.TabIndex = 2;
			this.typeNone.Text = "透明";
			this.typeNone.UseVisualStyleBackColor = true;
			this.typeNone.CheckedChanged += new System.EventHandler(this.type_CheckedChanged);
			// 
			// typeSolid
			// 
			this.typeSolid.AutoSize = true;
			this.typeSolid.Location = new System.Drawing.Point(105, 18);
			this.typeSolid.Name = "typeSolid";
			this.typeSolid.Size = new System.Drawing.Size(47, 16);
			this.typeSolid.TabIndex = 3;
			this.typeSolid.Text = "単色";
			this.typeSolid.UseVisualStyleBackColor = true;
			this.typeSolid.CheckedChanged += new System.EventHandler(this.type_CheckedChanged);
			// 
			// typeHatch
			// 
			this.typeHatch.AutoSize = true;
			this.typeHatch.Location = new System.Drawing.Point(190, 18);
			this.typeHatch.Name = "typeHatch";
			this.typeHatch.Size = new System.Drawing.Size(49, 16);
			this.typeHatch.TabIndex = 4;
			this.typeHatch.Text = "ハッチ";
			this.typeHatch.UseVisualStyleBackColor = true;
			this.typeHatch.CheckedChanged += new System.EventHandler(this.type_CheckedChanged);
			// 
			// typeImage
			// 
			this.typeImage.AutoSize = true;
			this.typeImage.Location = new System.Drawing.Point(26, 40);
			this.typeImage.Name = "typeImage";
			this.typeImage.Size = new System.Drawing.Size(60, 16);
			this.typeImage.TabIndex = 5;
			this.typeImage.Text = "イメージ";
			this.typeImage.UseVisualStyleBackColor = true;
			this.typeImage.CheckedChanged += new System.EventHandler(this.type_CheckedChanged);
			// 
			// typeGradient
			// 
			this.typeGradient.AutoSize = true;
			this.typeGradient.Location = new System.Drawing.Point(105, 40);
			this.typeGradient.Name = "typeGradient";
			this.typeGradient.Size = new System.Drawing.Size(85, 16);
			this.typeGradient.TabIndex = 6;
			this.typeGradient.Text = "グラデーション";
			this.typeGradient.UseVisualStyleBackColor = true;
			this.typeGradient.CheckedChanged += new System.EventHandler(this.type_CheckedChanged);
			// 
			// FillPanel
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.AutoScroll = true;
			this.Margin = new System.Windows.Forms.Padding(0);
			this.Controls.Add(this.brushPanel);
			this.Name = "FillPanel";
			this.Size = new System.Drawing.Size(262, 300);
			this.EnabledChanged += new System.EventHandler(this.FillPanel_EnabledChanged);
			this.brushPanel.ResumeLayout(false);
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			this.ResumeLayout(false);
		}

		#endregion

		private System.Windows.Forms.Panel brushPanel;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.RadioButton typeNone;
		private System.Windows.Forms.RadioButton typeSolid;
		private System.Windows.Forms.RadioButton typeHatch;
		private System.Windows.Forms.RadioButton typeImage;
		private System.Windows.Forms.RadioButton typeGradient;
	}
}
