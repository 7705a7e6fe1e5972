/*
 * Hosts an AxQRmakerAd ActiveX control on a borderless form that stays out of the taskbar. A
 * read-only property exposes that control so other code can reach it without the form being shown.
 */
namespace EvvoDex.Library.Barcode
{
	class QRmakerAdForm : System.Windows.Forms.Form
	{
		/// <summary> 
		/// 必要なデザイナ変数です。
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		public QRmakerAdForm()
		{
			InitializeComponent();
		}

		/// <summary> 
		/// 使用中のリソースをすべてクリーンアップします。
		/// </summary>
		/// <param name="disposing">マネージ リソースを破棄する場合は true を指定し、その他の場合は false を指定します。</param>
		protected override void Dispose(bool disposing)
		{
			// The components container is released only on an explicit Dispose call, not during
			// finalization.
			if( disposing && (components != null) )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Windows フォーム デザイナで生成されたコード

		/// <summary>
		/// デザイナ サポートに必要なメソッドです。このメソッドの内容を
		/// コード エディタで変更しないでください。
		/// </summary>
		private void InitializeComponent()
		{
			this.axQRmakerAd1 = new AxQRMAKERADLib.AxQRmakerAd();
			((System.ComponentModel.ISupportInitialize) (this.axQRmakerAd1)).BeginInit();
			this.SuspendLayout();
			// 
			// axQRmakerAd1
			// 
			this.axQRmakerAd1.Enabled = true;
			this.axQRmakerAd1.Location = new System.Drawing.Point(55, 37);
			this.axQRmakerAd1.Name = "axQRmakerAd1";
			this.axQRmakerAd1.Size = new System.Drawing.Size(68, 65);
			this.axQRmakerAd1.TabIndex = 0;
			// 
			// QRmakerAdForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(300, 277);
			this.Controls.Add(this.axQRmakerAd1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.Name = "QRmakerAdForm";
			this.ShowInTaskbar = false;
			((System.ComponentModel.ISupportInitialize) (this.axQRmakerAd1)).EndInit();
			this.ResumeLayout(false);
		}

		#endregion

		private AxQRMAKERADLib.AxQRmakerAd axQRmakerAd1;

		public AxQRMAKERADLib.AxQRmakerAd AxQRmakerAd
		{
			get { return axQRmakerAd1; }
		}
	}
}
