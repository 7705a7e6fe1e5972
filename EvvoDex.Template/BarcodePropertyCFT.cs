/*
 * Edits a barcode part of type CFTBarcodeBase through three tabs: common, settings and block. The
 * constructor builds one panel per tab and docks it into the matching tab page. Those pages exist
 * only after InitializeComponent has run. Assigning Parts accepts only a CFTBarcodeBase, then
 * InitializeProperty passes the part to the settings and block panels. DeskBounds is read at that
 * moment, so it must be set before Parts is assigned.
 */
namespace EvvoDex.Template
{
	using EvvoDex.Core.Common;
	using EvvoDex.Core.Parts;
	using EvvoDex.Core.Parts.CFTBarcode;

	public class BarcodePropertyCFT : System.Windows.Forms.UserControl
	{
		/// <summary>
		/// Stays null until Parts receives a supported value; InitializeProperty does nothing while
		/// it is null.
		/// </summary>
		private CFTBarcodeBase _parts;
		private BarcodeCommonPanelCFT _commonPanel;
		private BarcodeSettingsPanelCFT _settingsPanel;
		private BlockPanel _blockPanel;
		/// <summary> 
		/// 必要なデザイナ変数です。
		/// </summary>
		private System.ComponentModel.Container components = null;
		private System.Windows.Forms.TabControl tabControl1;
		private System.Windows.Forms.TabPage settingsPage;
		private System.Windows.Forms.TabPage blockPage;
		private System.Windows.Forms.TabPage commonPage;

		/// <summary>
		/// Throws on null instead of returning false, so assigning null to Parts throws as well;
		/// any other non-barcode part returns false.
		/// </summary>
		public bool IsSupportedParts(PartsBase parts)
		{
			if (null == parts)
			{
				throw new System.ArgumentNullException();
			}

			return (parts is CFTBarcodeBase);
		}

		public PartsBase Parts
		{
			get
			{
				return this._parts;
			}
			// An unsupported part is ignored silently, so the previous part and the panel contents
			// stay as they were.
			set
			{
				if (this.IsSupportedParts(value))
				{
					this._parts = value as CFTBarcodeBase;
					this.InitializeProperty();
				}
			}
		}

		/// <summary>
		/// Passed to the block panel on each InitializeProperty; defaults to a 100 by 100 rectangle
		/// at the origin.
		/// </summary>
		public RectD DeskBounds = new RectD(0, 0, 100, 100);

		public BarcodePropertyCFT()
		{
			// この呼び出しはデザイナで必要です。
			InitializeComponent();
	
			// The tab pages are created by InitializeComponent, so the panels can only be added
			// after that call.
			this._commonPanel = new BarcodeCommonPanelCFT();
			this._commonPanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this._commonPanel.BackColor = System.Drawing.Color.Transparent;
			this.commonPage.Controls.Add(this._commonPanel);
			
			this._settingsPanel = new BarcodeSettingsPanelCFT(false);
			this._settingsPanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this._settingsPanel.BackColor = System.Drawing.Color.Transparent;
			this.settingsPage.Controls.Add(this._settingsPanel);

			_blockPanel = new BlockPanel();
			_blockPanel.Dock = System.Windows.Forms.DockStyle.Fill;
			_blockPanel.BackColor = System.Drawing.Color.Transparent;
			this.blockPage.Controls.Add(_blockPanel);
		}

		/// <summary>
		/// Only the settings and block panels receive the part here; the common panel is not
		/// initialized with it.
		/// </summary>
		public void InitializeProperty()
		{
			if (this._parts != null)
			{
				this._settingsPanel.Initialize( this._parts );
				this._blockPanel.Initialize( this._parts , DeskBounds ) ;
			}
		}



		/// <summary>
		///	ターゲットComboを使用可能状態にする
		/// </summary>
		/// <param name="state">使用可能状態にするのならtrue</param>
		internal void TargetGroupEnable( bool state )
		{
			// Forwards the flag unchanged to the block panel's TagretGroupEnable.
			this._blockPanel.TagretGroupEnable( state ) ;
		}


		/// <summary> 
		/// 使用されているリソースに後処理を実行します。
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}	
			}
			base.Dispose( disposing );
		}

		#region コンポーネント デザイナ生成コード
		/// <summary> 
		/// デザイナ サポートに必要なメソッドです。このメソッドの内容を 
		/// コード エディタで変更しないでくだい。
		/// </summary>
		private void InitializeComponent()
		{
			this.tabControl1 = new System.Windows.Forms.TabControl();
			this.commonPage = new System.Windows.Forms.TabPage();
			this.settingsPage = new System.Windows.Forms.TabPage();
			this.blockPage = new System.Windows.Forms.TabPage();
			this.tabControl1.SuspendLayout();
			this.SuspendLayout();
			// 
			// tabControl1
			// 
			this.tabControl1.Controls.Add(this.commonPage);
			this.tabControl1.Controls.Add(this.settingsPage);
			this.tabControl1.Controls.Add(this.blockPage);
			this.tabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tabControl1.Location = new System.Drawing.Point(0, 0);
			this.tabControl1.Name = "tabControl1";
			this.tabControl1.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.tabControl1.SelectedIndex = 0;
			this.tabControl1.Size = new System.Drawing.Size(258, 475);
			this.tabControl1.TabIndex = 0;
			// 
			// commonPage
			// 
			this.commonPage.AutoScroll = true;
			this.commonPage.BackColor = System.Drawing.Color.Transparent;
			this.commonPage.Location = new System.Drawing.Point(4, 21);
			this.commonPage.Margin = new System.Windows.Forms.Padding(0);
			this.commonPage.Name = "commonPage";
			this.commonPage.Padding = new System.Windows.Forms.Padding(3);
			this.commonPage.Size = new System.Drawing.Size(250, 450);
			this.commonPage.TabIndex = 5;
			this.commonPage.Text = "種類";
			// 
			// settingsPage
			// 
			this.settingsPage.AutoScroll = true;
			this.settingsPage.BackColor = System.Drawing.Color.Transparent;
			this.settingsPage.Location = new System.Drawing.Point(4, 21);
			this.settingsPage.Margin = new System.Windows.Forms.Padding(0);
			this.settingsPage.Name = "settingsPage";
			this.settingsPage.Padding = new System.Windows.Forms.Padding(3);
			this.settingsPage.Size = new System.Drawing.Size(250, 450);
			this.settingsPage.TabIndex = 3;
			this.settingsPage.Text = "設定";
			// 
			// blockPage
			// 
			this.blockPage.AutoScroll = true;
			this.blockPage.BackColor = System.Drawing.Color.Transparent;
			this.blockPage.Location = new System.Drawing.Point(4, 21);
			this.blockPage.Margin = new System.Windows.Forms.Padding(0);
			this.blockPage.Name = "blockPage";
			this.blockPage.Padding = new System.Windows.Forms.Padding(3);
			this.blockPage.Size = new System.Drawing.Size(250, 450);
			this.blockPage.TabIndex = 4;
			this.blockPage.Text = "ブロック";
			// 
			// BarcodePropertyCFT
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.Controls.Add(this.tabControl1);
			this.Name = "BarcodePropertyCFT";
			this.Size = new System.Drawing.Size(258, 475);
			this.tabControl1.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion
	}
}
