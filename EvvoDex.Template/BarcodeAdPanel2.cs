using System;
using System.Windows.Forms;

using QRMAKERADLib;

namespace EvvoDex.Template
{
    /// <summary>
    /// BarcodeAdPanel の 2 ページ目です。PDF417 と MicroPDF417 の設定を行います。
    /// </summary>
    public partial class BarcodeAdPanel2 : UserControl
    {
        #region メンバ変数

        /// <summary>
        /// Initialize がコントロールに値を設定している間 true。変更ハンドラはパーツに書き戻さない。
        /// </summary>
        private bool _initializing;

        private EvvoDex.Library.Barcode.BarcodeAd _parts;

        #endregion

        public BarcodeAdPanel2()
        {
            InitializeComponent();

            // 項目は列挙値そのもの。SelectedItem に列挙値を設定し、そのままキャストして戻せる。
            BarcodePanelsCommon.SetEnumItems(this.pdfModel, typeof(enumPDF417Model));
            BarcodePanelsCommon.SetEnumItems(this.pdfEcc, typeof(enumPDF417Ecc));
            BarcodePanelsCommon.SetEnumItems(this.pdfHWratio, typeof(enumPDF417HWratio));
        }

        #region メソッド

        /// <summary>
        /// パーツの設定をコントロールに設定します。
        /// </summary>
        public void Initialize(EvvoDex.Library.Barcode.BarcodeAd parts)
        {
            this._initializing = true;

            this._parts = parts;

            this.pdfModel.SelectedItem = this._parts.PDF417Model;
            this.pdfEcc.SelectedItem = this._parts.PDF417Ecc;
            this.pdfHWratio.SelectedItem = this._parts.PDF417HWratio;
            this.setNumericValues();

            this._initializing = false;
        }

        #endregion

        #region 外部からのイベント

        private void numericUpDowns_ValueChanged(object sender, EventArgs e)
        {
            if (this._initializing) { return; }

            try
            {
                // The handler is shared by the four controls, and sender decides which property is
                // written.
                if (sender == this.pdfColumn)
                {
                    // The control maxima of 30, 90, 10 and 99 all fit in Int16, so the conversion
                    // itself does not overflow.
                    this._parts.PDF417Column = Convert.ToInt16(this.pdfColumn.Value);
                }
                else if (sender == this.pdfRow)
                {
                    this._parts.PDF417Row = Convert.ToInt16(this.pdfRow.Value);
                }
                else if (sender == this.pdfXYratio)
                {
                    this._parts.PDF417XYratio = Convert.ToInt16(this.pdfXYratio.Value);
                }
                else if (sender == this.quietZone)
                {
                    this._parts.QuietZone = Convert.ToInt16(this.quietZone.Value);
                }
            }
            catch (ArgumentOutOfRangeException)
            {
                // 行数 1、2 のようにパーツが受け付けない値は、パーツの値に戻す。
                this._initializing = true;
                // Reloads all four controls from the part, not only the rejected one. The flag
                // stops the resulting ValueChanged events from writing back.
                this.setNumericValues();
                this._initializing = false;
            }
        }

        private void comboBoxes_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this._initializing) { return; }

            ComboBox comboBox = sender as ComboBox;
            // SelectedItem is null when no item is selected, and nothing is written then.
            if (comboBox == null || comboBox.SelectedItem == null) { return; }

            if (sender == this.pdfModel)
            {
                // The items are the enum values themselves, so the direct cast matches the item
                // type.
                this._parts.PDF417Model = (enumPDF417Model)this.pdfModel.SelectedItem;
            }
            else if (sender == this.pdfEcc)
            {
                this._parts.PDF417Ecc = (enumPDF417Ecc)this.pdfEcc.SelectedItem;
            }
            else if (sender == this.pdfHWratio)
            {
                this._parts.PDF417HWratio = (enumPDF417HWratio)this.pdfHWratio.SelectedItem;
            }
        }

        #endregion

        #region 内部の処理

        /// <summary>
        /// Used by Initialize and by the rollback. Callers set _initializing first so that the
        /// SetValue calls do not write back to the part.
        /// </summary>
        private void setNumericValues()
        {
            BarcodePanelsCommon.SetValue(this.pdfColumn, (decimal)this._parts.PDF417Column);
            BarcodePanelsCommon.SetValue(this.pdfRow, (decimal)this._parts.PDF417Row);
            BarcodePanelsCommon.SetValue(this.pdfXYratio, (decimal)this._parts.PDF417XYratio);
            BarcodePanelsCommon.SetValue(this.quietZone, (decimal)this._parts.QuietZone);
        }

        #endregion
    }
}
