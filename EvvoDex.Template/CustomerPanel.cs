/*
 * Sets up a barcode settings control: the frame item shows only when editing inside a frame, and
 * the point-size list is refilled.
 */
using System.Windows.Forms;

namespace EvvoDex.Template
{
    /// <summary>
    /// カスタマ バーコードの設定（ポイント サイズ、ドット補正）を行うパネルです。
    /// BarcodeSettingsPanelCFT が作りますが、今は表示されません（カスタマ バーコードも
    /// Barcode1DPanelCFT で設定します）。
    /// </summary>
    public partial class CustomerPanel : UserControl
    {
        /// <param name="isFrame">枠の中のバーコードを編集するなら true。枠サイズの項目を表示する。</param>
        public CustomerPanel(bool isFrame)
        {
            InitializeComponent();

            this.frameFit.Visible = isFrame;

            // Clearing first leaves exactly the three sizes 10, 12 and 14 whatever the designer
            // added; BeginUpdate holds repainting until EndUpdate.
            this.pointSize.BeginUpdate();
            this.pointSize.Items.Clear();
            this.pointSize.Items.AddRange(new object[] { 10.0, 12.0, 14.0 });
            this.pointSize.EndUpdate();
        }
    }
}
