namespace EvvoDex.Template
{
	partial class PropertyManager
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
			this.emptyPanel = new System.Windows.Forms.Panel();
			this.paperLabel = new System.Windows.Forms.Label();
			this.messageLabel = new System.Windows.Forms.Label();
			this.titleLabel = new System.Windows.Forms.Label();
			this.emptyPanel.SuspendLayout();
			this.SuspendLayout();
			// 
			// emptyPanel
			// 
			this.emptyPanel.Controls.Add(this.paperLabel);
			this.emptyPanel.Controls.Add(this.messageLabel);
			this.emptyPanel.Controls.Add(this.titleLabel);
			this.emptyPanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.emptyPanel.Location = new System.Drawing.Point(0, 0);
			this.emptyPanel.Name = "emptyPanel";
			this.emptyPanel.Padding = new System.Windows.Forms.Padding(8);
			this.emptyPanel.Size = new System.Drawing.Size(258, 475);
			this.emptyPanel.TabIndex = 0;
			// 
			// paperLabel
			// 
			this.paperLabel.Dock = System.Windows.Forms.DockStyle.Top;
			this.paperLabel.Location = new System.Drawing.Point(8, 72);
			this.paperLabel.Name = "paperLabel";
			this.paperLabel.Size = new System.Drawing.Size(242, 36);
			this.paperLabel.TabIndex = 2;
			// 
			// messageLabel
			// 
			this.messageLabel.Dock = System.Windows.Forms.DockStyle.Top;
			this.messageLabel.ForeColor = System.Drawing.SystemColors.GrayText;
			this.messageLabel.Location = new System.Drawing.Point(8, 32);
			this.messageLabel.Name = "messageLabel";
			this.messageLabel.Size = new System.Drawing.Size(242, 40);
			this.messageLabel.TabIndex = 1;
			this.messageLabel.Text = "要素が選択されていません。\r\n要素を選択すると、ここで属性を設定できます。";
			// 
			// titleLabel
			// 
			this.titleLabel.Dock = System.Windows.Forms.DockStyle.Top;
			this.titleLabel.Font = new System.Drawing.Font(System.Windows.Forms.Control.DefaultFont, System.Drawing.FontStyle.Bold);
			this.titleLabel.Location = new System.Drawing.Point(8, 8);
			this.titleLabel.Name = "titleLabel";
			this.titleLabel.Size = new System.Drawing.Size(242, 24);
			this.titleLabel.TabIndex = 0;
			this.titleLabel.Text = "プロパティ";
			// 
			// PropertyManager
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.Controls.Add(this.emptyPanel);
			this.Name = "PropertyManager";
			this.Size = new System.Drawing.Size(258, 475);
			this.emptyPanel.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		#endregion

		private System.Windows.Forms.Panel emptyPanel;
		private System.Windows.Forms.Label titleLabel;
		private System.Windows.Forms.Label messageLabel;
		private System.Windows.Forms.Label paperLabel;
	}
}
