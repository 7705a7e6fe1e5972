/*
 * Shows the settings for a CFTBarcodeBase part by hosting a one-dimensional barcode sub-panel. The
 * constructor builds that sub-panel with a back reference to this panel, and also builds a
 * CustomerPanel, but adds only the sub-panel. Initialize shows and loads the sub-panel for seven
 * barcode types, then copies the part's AutoSetting into it. The AutoSetting property writes
 * through to the part, so it relies on Initialize having stored a part that is a FieldBarcodeCft.
 */
namespace EvvoDex.Template
{
	using System.ComponentModel;
	using System.Windows.Forms;
	using EvvoDex.Core.Parts.CFTBarcode;
	using EvvoDex.Template.Parts;

	public class BarcodeSettingsPanelCFT : System.Windows.Forms.UserControl
	{
		private CFTBarcodeBase _parts;
		private Barcode1DPanelCFT _barcode1DPanel;
		private CustomerPanel _customerPanel;

		/// <summary> 
		/// 必要なデザイナ変数です。
		/// </summary>
		private System.ComponentModel.Container components = null;
		/// <summary>
		/// Keeps a local copy and also writes the value to the stored part viewed as a
		/// FieldBarcodeCft.
		/// </summary>
		public bool AutoSetting
		{
			get
			{
				return autoSetting;
			}
			set
			{
				autoSetting = value;
				(this._parts as FieldBarcodeCft).AutoSetting = value;
			}
		}
		/// <summary>
		/// Starts as true and changes only through the AutoSetting setter; Initialize does not
		/// update it.
		/// </summary>
		bool autoSetting = true;
		/// <summary>
		/// Copied into the sub-panel on each Initialize, so a change here takes effect only at the
		/// next call.
		/// </summary>
		public int partsEditables = Editables.Editable;

		public BarcodeSettingsPanelCFT(bool isFrame)
		{
			// この呼び出しはデザイナで必要です。
			this.InitializeComponent();

			this._barcode1DPanel = new Barcode1DPanelCFT(isFrame);
			
			// Back reference that lets the sub-panel reach this settings panel.
			this._barcode1DPanel.BsCFT = this;
			this._barcode1DPanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this._barcode1DPanel.BackColor = PropertyManager.PanelBackColor;
			this._customerPanel = new CustomerPanel(isFrame);
			this._customerPanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this._customerPanel.BackColor = PropertyManager.PanelBackColor;


			this.Controls.Add( this._barcode1DPanel );
		}

		public void Initialize( CFTBarcodeBase parts )
		{
			#region 切り替え
			// For any of the seven listed types, the controls are reset to hold only the 1D panel;
			// any other type leaves the current controls in place.
			switch(parts.BarcodeType)
			{
				case BarcodeTypes.Code128:
				case BarcodeTypes.Code39:
				case BarcodeTypes.Itf:
				case BarcodeTypes.Nw7:
				case BarcodeTypes.Customer:
				case BarcodeTypes.Jan8:
				case BarcodeTypes.Jan13:
					// Clearing first removes whatever panel was shown before, leaving the 1D panel
					// as the only child.
					this.Controls.Clear();
					this.Controls.Add( this._barcode1DPanel ) ;
					break;
			}


			#endregion//切り替え

			this._parts = parts;
			if (this._parts != null)
			{
				
				switch (this._parts.BarcodeType)
				{
					case BarcodeTypes.Code128:
					case BarcodeTypes.Code39: 
					case BarcodeTypes.Itf:
					case BarcodeTypes.Nw7:
					case BarcodeTypes.Customer:
					case BarcodeTypes.Jan8:
					case BarcodeTypes.Jan13:
						// The editable flags are passed on before the sub-panel is initialized
						// with the part.
						this._barcode1DPanel.partsEditables = this.partsEditables;
						this._barcode1DPanel.Initialize(this._parts);
						break;
				}

			}
			// Runs for every barcode type, including those outside the switch, and syncs the
			// sub-panel's AutoSetting from the part.
			FieldBarcodeCft par=this._parts as FieldBarcodeCft;
			this._barcode1DPanel.AutoSetting = par.AutoSetting;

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
		/// コード エディタで変更しないでください。
		/// </summary>
		private void InitializeComponent()
		{
			this.SuspendLayout();
			// 
			// BarcodeSettingsPanelCFT
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.AutoScroll = true;
			this.Margin = new System.Windows.Forms.Padding(0);
			this.Name = "BarcodeSettingsPanelCFT";
			this.Size = new System.Drawing.Size(245, 450);
			this.ResumeLayout(false);

		}
		#endregion
	}
}
