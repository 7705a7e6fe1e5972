namespace EvvoDex.Template
{
	partial class PluralSelectPanel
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
			System.Windows.Forms.Label messageLabel = new System.Windows.Forms.Label();
			groupBox1.SuspendLayout();
			this.SuspendLayout();
			// 
			// groupBox1
			// 
			groupBox1.Controls.Add(messageLabel);
			groupBox1.Location = new System.Drawing.Point(3, 3);
			groupBox1.Name = "groupBox1";
			groupBox1.Size = new System.Drawing.Size(244, 64);
			groupBox1.TabIndex = 0;
			groupBox1.Text = "複数選択";
			groupBox1.TabStop = false;
			// 
			// messageLabel
			// 
			messageLabel.Location = new System.Drawing.Point(10, 18);
			messageLabel.Name = "messageLabel";
			messageLabel.Size = new System.Drawing.Size(226, 40);
			messageLabel.TabIndex = 1;
			messageLabel.Text = "複数の要素が選択されています。\r\n属性を変更するには、要素を一つだけ選択してください。";
			// 
			// PluralSelectPanel
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.Controls.Add(groupBox1);
			this.Name = "PluralSelectPanel";
			this.Size = new System.Drawing.Size(250, 80);
			groupBox1.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		#endregion

	}
}
