using System;
using System.Windows.Forms;

using EvvoDex.Core.Common;
using EvvoDex.Core.Parts.Barcode;
using EvvoDex.Template.Parts;

namespace EvvoDex.Template
{
    /// <summary>
    /// バーコード（FieldBarcode）のバーとオプションの設定を行うパネルです。
    /// </summary>
    public partial class BarcodeSettingsPanel : UserControl
    {
        #region メンバ変数

        /// <summary>
        /// Initialize がコントロールに値を設定している間 true。変更ハンドラはパーツに書き戻さない。
        /// </summary>
        private bool _initializing;

        /// <summary>
        /// 枠の中のバーコードを編集するなら true。
        /// </summary>
        private bool _isFrame;

        private FieldBarcode _parts;

        #endregion

        /// <param name="isFrame">枠の中のバーコードを編集するなら true</param>
        public BarcodeSettingsPanel(bool isFrame)
        {
            InitializeComponent();

            this._isFrame = isFrame;

            this.pointSize.BeginUpdate();
            this.pointSize.Items.Clear();
            this.pointSize.Items.AddRange(new object[] { 10.0, 12.0, 14.0 });
            this.pointSize.EndUpdate();
        }

        #region メソッド

        /// <summary>
        /// パーツの設定をコントロールに設定し、種類に関係する項目だけを使用可能にします。
        /// </summary>
        public void Initialize(FieldBarcode parts)
        {
            // Setting control values below raises their change handlers; while this is true they
            // return early, so the values just read are not written back to the parts.
            this._initializing = true;

            this._parts = parts;

            // The parts hold sizes in BarUnit and the panel shows millimeters;
            // numericUpDowns_ValueChanged converts them back the other way.
            BarcodePanelsCommon.SetValue(this.barHeight, UnitTypeConverter.ToValue(UnitType.Millimeter, this._parts.BarUnit, this._parts.BarHeight));
            BarcodePanelsCommon.SetValue(this.barNarrowWidth, UnitTypeConverter.ToValue(UnitType.Millimeter, this._parts.BarUnit, this._parts.BarNarrowWidth));
            BarcodePanelsCommon.SetValue(this.ratio, this._parts.Ratio);
            BarcodePanelsCommon.SetValue(this.adjustmentDot, this._parts.AdjustmentDot);

            this.chkDigit.Checked = this._parts.IsCheckDigit;
            this.margin.Checked = this._parts.IsMargin;
            this.textDisplay.Checked = this._parts.IsText;
            this.bearerbar.Checked = this._parts.Bearerbar;

            // The items are boxed doubles, so only a PointSize equal to 10, 12 or 14 matches one.
            this.pointSize.SelectedItem = this._parts.PointSize;

            // Runs after the values are set, so disabled controls still show them.
            this.maskControls();

            this._initializing = false;
        }

        #endregion

        #region 外部からのイベント

        private void numericUpDowns_ValueChanged(object sender, EventArgs e)
        {
            if (this._initializing) { return; }

            if (sender == this.barHeight)
            {
                // Converts the millimeters shown back to BarUnit before storing.
                this._parts.BarHeight = UnitTypeConverter.ToValue(this._parts.BarUnit, UnitType.Millimeter, Convert.ToDouble(this.barHeight.Value));
            }
            else if (sender == this.barNarrowWidth)
            {
                this._parts.BarNarrowWidth = UnitTypeConverter.ToValue(this._parts.BarUnit, UnitType.Millimeter, Convert.ToDouble(this.barNarrowWidth.Value));
            }
            else if (sender == this.ratio)
            {
                this._parts.Ratio = Convert.ToDouble(this.ratio.Value);
            }
            else if (sender == this.adjustmentDot)
            {
                this._parts.AdjustmentDot = Convert.ToDouble(this.adjustmentDot.Value);
            }
        }

        private void checkBoxes_CheckedChanged(object sender, EventArgs e)
        {
            if (this._initializing) { return; }

            if (sender == this.chkDigit)
            {
                this._parts.IsCheckDigit = this.chkDigit.Checked;
            }
            else if (sender == this.margin)
            {
                this._parts.IsMargin = this.margin.Checked;
            }
            else if (sender == this.textDisplay)
            {
                this._parts.IsText = this.textDisplay.Checked;
            }
            else if (sender == this.bearerbar)
            {
                this._parts.Bearerbar = this.bearerbar.Checked;
            }
        }

        private void pointSize_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this._initializing) { return; }

            if (this.pointSize.SelectedItem != null)
            {
                // Every item was added as a double, so this unboxing cast holds.
                this._parts.PointSize = (double)this.pointSize.SelectedItem;
            }
        }

        #endregion

        #region 内部の処理

        /// <summary>
        /// 種類に関係する項目だけを使用可能にします。値は使用不可でも表示したままにする。
        /// </summary>
        private void maskControls()
        {
            // Customer barcodes have no narrow width, check digit choice or text display; only the
            // customer group box applies to them.
            bool customer = (this._parts.BarcodeType == BarcodeTypes.Customer);

            this.barNarrowWidth.Enabled = !customer;
            this.ratio.Enabled = this._parts.RatioEnabled;
            // Stays off when the check digit is required, whatever the type.
            this.chkDigit.Enabled = !this._parts.RequiredCheckDigit && !customer;
            this.textDisplay.Enabled = !customer;
            this.bearerbar.Enabled = this._parts.BearerbarEnabled;
            this.customerGroupBox.Enabled = customer;
        }

        #endregion
    }
}
