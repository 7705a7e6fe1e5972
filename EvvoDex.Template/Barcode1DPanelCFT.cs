using System;
using System.Windows.Forms;

using EvvoDex.Core.Common;
using EvvoDex.Core.Parts.CFTBarcode;
using EvvoDex.Template.Parts;

namespace EvvoDex.Template
{
    /// <summary>
    /// CFT 一次元バーコードのバー幅、バー高さ、オプションの設定を行うパネルです。
    /// BarcodeSettingsPanelCFT の中に置かれます。
    /// </summary>
    public partial class Barcode1DPanelCFT : UserControl
    {
        #region メンバ変数

        /// <summary>
        /// Initialize がコントロールに値を設定している間 true。変更ハンドラはパーツに書き戻さない。
        /// </summary>
        private bool _initializing;

        private CFTBarcodeBase _parts;

        /// <summary>
        /// 枠の中のバーコードなら _parts と同じもの。そうでなければ null。
        /// </summary>
        private FieldBarcodeCft _field;

        private NumericUpDown[] _blackWidths;
        private NumericUpDown[] _whiteWidths;

        /// <summary>
        /// このパネルを持つ設定パネル。自動設定の切り替えはこれを通してパーツに書き込む。
        /// </summary>
        public BarcodeSettingsPanelCFT BsCFT;

        /// <summary>
        /// 枠の編集可否（PartsBase.Editables）。Initialize の前に設定する。
        /// PartsEditable.FormFix なら何も変更できない。
        /// </summary>
        public int partsEditables = Editables.Editable;

        #endregion

        /// <param name="isFrame">枠の中のバーコードを編集するなら true。枠サイズの項目を表示する。</param>
        public Barcode1DPanelCFT(bool isFrame)
        {
            InitializeComponent();

            // Index i matches ManualBarWidthBlack[i] and ManualBarWidthWhite[i], and
            // BarWidthBlack(i+1). Keep this order.
            this._blackWidths = new NumericUpDown[] { this.black1, this.black2, this.black3, this.black4 };
            this._whiteWidths = new NumericUpDown[] { this.white1, this.white2, this.white3, this.white4 };

            this.frameFit.Visible = isFrame;

            BarcodePanelsCommon.SetEnumItems(this.startChar, typeof(FieldBarcodeCft.NW7Char));
            BarcodePanelsCommon.SetEnumItems(this.endChar, typeof(FieldBarcodeCft.NW7Char));

            this.pointSize.BeginUpdate();
            this.pointSize.Items.Clear();
            // The items are boxed doubles. The unboxing cast in comboBoxes_SelectedIndexChanged
            // only works with double items, and PointSize is matched against them by value.
            this.pointSize.Items.AddRange(new object[] { 10.0, 12.0, 14.0 });
            this.pointSize.EndUpdate();
        }

        #region プロパティ

        /// <summary>
        /// バー幅の自動設定。設定すると表示だけを切り替える（パーツには書き込まない）。
        /// </summary>
        public bool AutoSetting
        {
            get
            {
                return this.autoSettingCheckBox.Checked;
            }
            set
            {
                bool initializing = this._initializing;
                // Save and restore the flag rather than clearing it, so a call made during
                // Initialize does not end its guard early. The guard keeps the change handler from
                // writing to the parts.
                this._initializing = true;
                this.autoSettingCheckBox.Checked = value;
                this._initializing = initializing;
                // The change handler is skipped while the flag is set, so the enabled state has to
                // be refreshed here.
                this.maskWidthControls();
            }
        }

        #endregion

        #region メソッド

        /// <summary>
        /// パーツの設定をコントロールに設定し、種類に関係する項目だけを使用可能にします。
        /// </summary>
        public void Initialize(CFTBarcodeBase parts)
        {
            // Every control set below fires its change handler. The handlers return early while
            // this flag is true, so loading values never writes them back to the parts.
            this._initializing = true;

            this._parts = parts;
            this._field = parts as FieldBarcodeCft;

            // Only a barcode in a frame has automatic width. Other barcodes always show manual.
            this.autoSettingCheckBox.Checked = (this._field != null && this._field.AutoSetting);
            // In automatic mode the base width comes from the frame field. Otherwise
            // BarWidthBlack1 is shown.
            BarcodePanelsCommon.SetValue(this.autoWidth, (decimal)(this._field != null ? this._field.AutoBarWidthBlack1 : parts.BarWidthBlack1));
            this.setWidthValues();

            // The height is always shown in millimeters. numericUpDowns_ValueChanged converts it
            // back to BarUnit.
            BarcodePanelsCommon.SetValue(this.barHeight, UnitTypeConverter.ToValue(UnitType.Millimeter, parts.BarUnit, parts.BarHeight));
            BarcodePanelsCommon.SetValue(this.adjustmentDot, parts.AdjustmentDot);

            this.chkDigit.Checked = parts.IsCheckDigit;
            this.margin.Checked = parts.IsMargin;
            this.textDisplay.Checked = parts.IsText;
            this.bearerbar.Checked = parts.Bearerbar;
            this.frameFit.Checked = (this._field != null && this._field.FrameSizeToCharaSize);

            if (this._field != null)
            {
                this.startChar.SelectedItem = this._field.StartCharType;
                this.endChar.SelectedItem = this._field.EndCharType;
            }
            this.pointSize.SelectedItem = parts.PointSize;

            this.maskControls();

            this._initializing = false;
        }

        #endregion

        #region 外部からのイベント

        private void autoSettingCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            // Without a frame field there is no automatic setting to switch.
            if (this._initializing || this._field == null) { return; }

            bool auto = this.autoSettingCheckBox.Checked;
            if (!auto)
            {
                // 手動に切り替えるときは、今のバー幅から始める。
                this.copyWidthsToManual();
            }

            // If the settings panel is set, the change goes through it. Otherwise it is written to
            // the field directly.
            if (this.BsCFT != null)
            {
                this.BsCFT.AutoSetting = auto;
            }
            else
            {
                this._field.AutoSetting = auto;
            }
            // UpdateDrawParam recomputes the BarWidth values. The manual arrays must already be
            // filled before this runs, so the copy above has to come first.
            this._field.UpdateDrawParam();

            // Show the recomputed widths without letting widths_ValueChanged write them back.
            this._initializing = true;
            this.setWidthValues();
            this._initializing = false;
            this.maskWidthControls();
        }

        private void widths_ValueChanged(object sender, EventArgs e)
        {
            if (this._initializing) { return; }

            if (sender == this.autoWidth)
            {
                if (this._field != null)
                {
                    this._field.AutoBarWidthBlack1 = Convert.ToInt32(this.autoWidth.Value);
                    this._field.UpdateDrawParam();
                }
            }
            else if (this._field != null)
            {
                // 手動のバー幅は ManualBarWidthBlack/White に入れ、UpdateDrawParam でバーに反映する。
                for (int i = 0; i < 4; i++)
                {
                    this._field.ManualBarWidthBlack[i] = Convert.ToInt32(this._blackWidths[i].Value);
                    this._field.ManualBarWidthWhite[i] = Convert.ToInt32(this._whiteWidths[i].Value);
                }
                this._field.UpdateDrawParam();
            }
            else
            {
                // A barcode outside a frame has no manual arrays, so its widths are set directly.
                this._parts.BarWidthBlack1 = Convert.ToInt32(this.black1.Value);
                this._parts.BarWidthBlack2 = Convert.ToInt32(this.black2.Value);
                this._parts.BarWidthBlack3 = Convert.ToInt32(this.black3.Value);
                this._parts.BarWidthBlack4 = Convert.ToInt32(this.black4.Value);
                this._parts.BarWidthWhite1 = Convert.ToInt32(this.white1.Value);
                this._parts.BarWidthWhite2 = Convert.ToInt32(this.white2.Value);
                this._parts.BarWidthWhite3 = Convert.ToInt32(this.white3.Value);
                this._parts.BarWidthWhite4 = Convert.ToInt32(this.white4.Value);
            }

            // Show the widths the parts ended up with after the write.
            this._initializing = true;
            this.setWidthValues();
            this._initializing = false;
        }

        private void numericUpDowns_ValueChanged(object sender, EventArgs e)
        {
            if (this._initializing) { return; }

            if (sender == this.barHeight)
            {
                this._parts.BarHeight = UnitTypeConverter.ToValue(this._parts.BarUnit, UnitType.Millimeter, Convert.ToDouble(this.barHeight.Value));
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
            else if (sender == this.frameFit && this._field != null)
            {
                this._field.FrameSizeToCharaSize = this.frameFit.Checked;
            }
        }

        private void comboBoxes_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this._initializing) { return; }

            // The null check comes before the unboxing cast. That cast would throw on a null item.
            if (sender == this.startChar && this._field != null && this.startChar.SelectedItem != null)
            {
                this._field.StartCharType = (FieldBarcodeCft.NW7Char)this.startChar.SelectedItem;
            }
            else if (sender == this.endChar && this._field != null && this.endChar.SelectedItem != null)
            {
                this._field.EndCharType = (FieldBarcodeCft.NW7Char)this.endChar.SelectedItem;
            }
            else if (sender == this.pointSize && this.pointSize.SelectedItem != null)
            {
                this._parts.PointSize = (double)this.pointSize.SelectedItem;
            }
        }

        #endregion

        #region 内部の処理

        /// <summary>
        /// 今のバー幅（BarWidthBlack1～4、BarWidthWhite1～4）を表示します。
        /// </summary>
        private void setWidthValues()
        {
            // This reads the current BarWidth values in both automatic and manual mode.
            int[] black = new int[] { this._parts.BarWidthBlack1, this._parts.BarWidthBlack2, this._parts.BarWidthBlack3, this._parts.BarWidthBlack4 };
            int[] white = new int[] { this._parts.BarWidthWhite1, this._parts.BarWidthWhite2, this._parts.BarWidthWhite3, this._parts.BarWidthWhite4 };
            for (int i = 0; i < 4; i++)
            {
                BarcodePanelsCommon.SetValue(this._blackWidths[i], (decimal)black[i]);
                BarcodePanelsCommon.SetValue(this._whiteWidths[i], (decimal)white[i]);
            }
        }

        private void copyWidthsToManual()
        {
            this._field.ManualBarWidthBlack[0] = this._parts.BarWidthBlack1;
            this._field.ManualBarWidthBlack[1] = this._parts.BarWidthBlack2;
            this._field.ManualBarWidthBlack[2] = this._parts.BarWidthBlack3;
            this._field.ManualBarWidthBlack[3] = this._parts.BarWidthBlack4;
            this._field.ManualBarWidthWhite[0] = this._parts.BarWidthWhite1;
            this._field.ManualBarWidthWhite[1] = this._parts.BarWidthWhite2;
            this._field.ManualBarWidthWhite[2] = this._parts.BarWidthWhite3;
            this._field.ManualBarWidthWhite[3] = this._parts.BarWidthWhite4;
        }

        /// <summary>
        /// 自動設定なら基準バー幅だけ、手動なら各バー幅だけを使用可能にします。
        /// </summary>
        private void maskWidthControls()
        {
            // Without a field the check box stays unchecked, so only the manual width controls are
            // enabled.
            bool auto = this.autoSettingCheckBox.Checked;
            this.autoWidth.Enabled = auto;
            foreach (NumericUpDown control in this._blackWidths)
            {
                control.Enabled = !auto;
            }
            foreach (NumericUpDown control in this._whiteWidths)
            {
                control.Enabled = !auto;
            }
        }

        /// <summary>
        /// 種類に関係する項目だけを使用可能にします。値は使用不可でも表示したままにする。
        /// </summary>
        private void maskControls()
        {
            BarcodeTypes type = this._parts.BarcodeType;
            bool customer = (type == BarcodeTypes.Customer);

            this.autoSettingCheckBox.Enabled = (this._field != null);
            this.maskWidthControls();

            // The check digit cannot be changed when the type requires one, or for customer
            // barcodes.
            this.chkDigit.Enabled = !this._parts.RequiredCheckDigit && !customer;
            this.textDisplay.Enabled = !customer;
            this.bearerbar.Enabled = this._parts.BearerbarEnabled;
            // The start and end characters only apply to NW7 inside a frame.
            this.nw7GroupBox.Enabled = (type == BarcodeTypes.Nw7 && this._field != null);
            this.customerGroupBox.Enabled = customer;

            // FormFix turns off every group. The editable branch does not re-enable the NW7 and
            // customer groups, so they keep their type-based state.
            bool editable = (this.partsEditables != PartsEditable.FormFix);
            if (!editable)
            {
                this.widthGroupBox.Enabled = false;
                this.barGroupBox.Enabled = false;
                this.optionGroupBox.Enabled = false;
                this.nw7GroupBox.Enabled = false;
                this.customerGroupBox.Enabled = false;
            }
            else
            {
                this.widthGroupBox.Enabled = true;
                this.barGroupBox.Enabled = true;
                this.optionGroupBox.Enabled = true;
            }
        }

        #endregion
    }
}
