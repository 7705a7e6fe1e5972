using System;
using System.Windows.Forms;

using QRMAKERADLib;

namespace EvvoDex.Template
{
    /// <summary>
    /// BarcodeAdPanel の 3 ページ目です。QR コード、マイクロ QR コード、DataMatrix、MaxiCode の
    /// 設定を行います。
    /// </summary>
    public partial class BarcodeAdPanel3 : UserControl
    {
        #region メンバ変数

        /// <summary>
        /// Initialize がコントロールに値を設定している間 true。変更ハンドラはパーツに書き戻さない。
        /// </summary>
        private bool _initializing;

        private EvvoDex.Library.Barcode.BarcodeAd _parts;

        #endregion

        public BarcodeAdPanel3()
        {
            InitializeComponent();

            // 項目は列挙値そのもの。SelectedItem に列挙値を設定し、そのままキャストして戻せる。
            BarcodePanelsCommon.SetEnumItems(this.modelNo, typeof(enumModelNo));
            BarcodePanelsCommon.SetEnumItems(this.eccLevel, typeof(enumEccLevel));
            BarcodePanelsCommon.SetEnumItems(this.dmxModel, typeof(enumDmxModel));
            BarcodePanelsCommon.SetEnumItems(this.maxiCodeMode, typeof(enumMaxiCodeMode));
        }

        #region メソッド

        /// <summary>
        /// パーツの設定をコントロールに設定し、CodeType に関係する項目だけを使用可能にします。
        /// </summary>
        public void Initialize(EvvoDex.Library.Barcode.BarcodeAd parts)
        {
            this._initializing = true;

            this._parts = parts;

            this.modelNo.SelectedItem = this._parts.ModelNo;
            this.eccLevel.SelectedItem = this._parts.EccLevel;
            this.dmxModel.SelectedItem = this._parts.DmxModel;
            this.maxiCodeMode.SelectedItem = this._parts.MaxiCodeMode;
            this.setNumericValues();

            // Masking runs after the values are set and reads only the part's CodeType.
            this.maskControls();

            this._initializing = false;
        }

        #endregion

        #region 外部からのイベント

        /// <summary>
        /// One handler serves all four spin boxes and picks the part property by sender.
        /// </summary>
        private void numericUpDowns_ValueChanged(object sender, EventArgs e)
        {
            if (this._initializing) { return; }

            try
            {
                if (sender == this.qrVersion)
                {
                    this._parts.QRversion = Convert.ToInt16(this.qrVersion.Value);
                }
                else if (sender == this.divide2)
                {
                    this._parts.Divide2 = Convert.ToInt16(this.divide2.Value);
                }
                else if (sender == this.divide1)
                {
                    this._parts.Divide1 = Convert.ToInt16(this.divide1.Value);
                }
                else if (sender == this.quietZone)
                {
                    this._parts.QuietZone = Convert.ToInt16(this.quietZone.Value);
                }
            }
            catch (ArgumentOutOfRangeException)
            {
                // 分割数より大きい分割番号のようにパーツが受け付けない値は、パーツの値に戻す。
                this._initializing = true;
                // The flag is raised before the reset so that the ValueChanged events it causes
                // return early instead of writing back again.
                this.setNumericValues();
                this._initializing = false;
            }
        }

        private void comboBoxes_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this._initializing) { return; }

            ComboBox comboBox = sender as ComboBox;
            // SelectedItem is null when nothing is selected, and returning here keeps the unboxing
            // casts below from failing.
            if (comboBox == null || comboBox.SelectedItem == null) { return; }

            if (sender == this.modelNo)
            {
                this._parts.ModelNo = (enumModelNo)this.modelNo.SelectedItem;
            }
            else if (sender == this.eccLevel)
            {
                this._parts.EccLevel = (enumEccLevel)this.eccLevel.SelectedItem;
            }
            else if (sender == this.dmxModel)
            {
                this._parts.DmxModel = (enumDmxModel)this.dmxModel.SelectedItem;
            }
            else if (sender == this.maxiCodeMode)
            {
                this._parts.MaxiCodeMode = (enumMaxiCodeMode)this.maxiCodeMode.SelectedItem;
            }
        }

        #endregion

        #region 内部の処理

        private void setNumericValues()
        {
            BarcodePanelsCommon.SetValue(this.qrVersion, (decimal)this._parts.QRversion);
            BarcodePanelsCommon.SetValue(this.divide2, (decimal)this._parts.Divide2);
            BarcodePanelsCommon.SetValue(this.divide1, (decimal)this._parts.Divide1);
            BarcodePanelsCommon.SetValue(this.quietZone, (decimal)this._parts.QuietZone);
        }

        /// <summary>
        /// Tag が null か、パーツの CodeType を含むコントロールだけを使用可能にします。
        /// Tag は enumCodeType の名前のカンマ区切り（例 "QRCode, MicroQRCode"）。
        /// </summary>
        private void maskControls()
        {
            // Only direct children of groupBox1 are checked, and a control without a Tag, such as
            // a label, is always enabled. Enabled is set on every pass, so a later call with
            // another CodeType re-enables controls.
            foreach (Control control in this.groupBox1.Controls)
            {
                bool find = false;

                if (control.Tag == null)
                {
                    find = true;
                }
                else
                {
                    foreach (string t in control.Tag.ToString().Split(','))
                    {
                        // Each name is trimmed because the Tag is split on the comma alone and
                        // keeps the space after it. Enum.Parse is case-sensitive here and throws
                        // ArgumentException for a name that is not an enumCodeType member.
                        if ((enumCodeType)Enum.Parse(typeof(enumCodeType), t.Trim()) == this._parts.CodeType)
                        {
                            find = true;
                            break;
                        }
                    }
                }

                control.Enabled = find;
            }
        }

        #endregion
    }
}
