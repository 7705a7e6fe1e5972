/*
 * Shows one of three child editing panels inside a scrollable host, picking it from the barcode
 * type of the settings object given to Initialize. The constructor builds all three children once
 * but adds none of them. Each Initialize call stores the settings, puts the matching child in as
 * the only control, and hands that child the same settings. Initialize must run before any child
 * is shown.
 */
using System.Drawing;
using System.Windows.Forms;
using EvvoDex.Template.Parts;
using EvvoDex.Core.Parts.CFTBarcode;

namespace EvvoDex.Template
{
	/// <summary>
	/// BarcodeAdPanel の概要の説明です
	/// </summary>
	public class BarcodeAdPanel : UserControl
	{

        #region メンバ変数

        /// <summary>
        /// Set true only for the length of Initialize, which makes each child swap below run
        /// unconditionally.
        /// </summary>
        bool _initializing;

		private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Settings from the latest Initialize call, passed on to whichever child is shown.
        /// </summary>
        private FieldBarcodeAd _parts;

        /// <summary>
        /// Built once and reused, so a child keeps its state across type changes; Initialize clears
        /// Controls before adding, so at most one is hosted.
        /// </summary>
        private BarcodeAdPanel1 _barcodeAdPanel1;
        private BarcodeAdPanel2 _barcodeAdPanel2;
        private BarcodeAdPanel3 _barcodeAdPanel3;

        #endregion

        public BarcodeAdPanel()
		{
			//
			// Windows フォーム デザイナ サポートに必要です。
			//
			InitializeComponent();

            // Each child fills the host and is transparent, so the host's background shows through
            // behind it.
            _barcodeAdPanel1 = new BarcodeAdPanel1();
            _barcodeAdPanel1.Dock = DockStyle.Fill;
            _barcodeAdPanel1.BackColor = Color.Transparent;

            _barcodeAdPanel2 = new BarcodeAdPanel2();
            _barcodeAdPanel2.Dock = DockStyle.Fill;
            _barcodeAdPanel2.BackColor = Color.Transparent;

            _barcodeAdPanel3 = new BarcodeAdPanel3();
            _barcodeAdPanel3.Dock = DockStyle.Fill;
            _barcodeAdPanel3.BackColor = Color.Transparent;
		}

        #region メソッド

        public void Initialize(EvvoDex.Template.Parts.FieldBarcodeAd parts)
        {
            // Set before the switch, so each "_initializing ||" test passes and controls[0] is
            // never read, even when Controls is empty.
            _initializing = true;

            _parts = parts;

            ControlCollection controls = this.Controls;

            // A code type outside all three groups leaves the current child in place and does not
            // reinitialize it.
            switch (_parts.CodeType)
            {
                case QRMAKERADLib.enumCodeType.Codabar:
                case QRMAKERADLib.enumCodeType.Code128:
                case QRMAKERADLib.enumCodeType.Code39:
                case QRMAKERADLib.enumCodeType.EAN128:
                case QRMAKERADLib.enumCodeType.EAN13:
                case QRMAKERADLib.enumCodeType.EAN8:
                case QRMAKERADLib.enumCodeType.ITF:
                case QRMAKERADLib.enumCodeType.MSI:
                case QRMAKERADLib.enumCodeType.Plessey:
                case QRMAKERADLib.enumCodeType.STF:
                case QRMAKERADLib.enumCodeType.UPCA:
                case QRMAKERADLib.enumCodeType.UPCE:
                case QRMAKERADLib.enumCodeType.Code11:
                case QRMAKERADLib.enumCodeType.Code93:
                    // １次元バーコード
                    if (_initializing || _barcodeAdPanel1 != controls[0])
                    {
                        // Clear detaches the previous child without disposing it, so a later call
                        // can add it back.
                        controls.Clear();
                        controls.Add(_barcodeAdPanel1);
                    }
                    _barcodeAdPanel1.Initialize(_parts);
                    break;
                // PDF417 and its micro variant share the second child.
                case QRMAKERADLib.enumCodeType.PDF417:
                case QRMAKERADLib.enumCodeType.MicroPDF417:
                    if (_initializing || _barcodeAdPanel2 != controls[0])
                    {
                        controls.Clear();
                        controls.Add(_barcodeAdPanel2);
                    }
                    _barcodeAdPanel2.Initialize(_parts);
                    break;
                // QR, Micro QR, Data Matrix and MaxiCode share the third child.
                case QRMAKERADLib.enumCodeType.QRCode:
                case QRMAKERADLib.enumCodeType.MicroQRCode:
                case QRMAKERADLib.enumCodeType.DataMatrix:
                case QRMAKERADLib.enumCodeType.MaxiCode:
                    if (_initializing || _barcodeAdPanel3 != controls[0])
                    {
                        controls.Clear();
                        controls.Add(_barcodeAdPanel3);
                    }
                    _barcodeAdPanel3.Initialize(_parts);
                    break;
            }

            _initializing = false;

        }

        #endregion

        #region Dispose

        protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if( components != null )
				{
					components.Dispose();
				}
			}
			// The base dispose also disposes whichever child is currently in Controls.
			base.Dispose( disposing );
		}

        #endregion

        #region コンポーネント デザイナで生成されたコード
        /// <summary>
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // BarcodeAdPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.Name = "BarcodeAdPanel";
            this.Size = new System.Drawing.Size(245, 450);
            this.ResumeLayout(false);

      }
		#endregion
	}
}
