using System;
using System.Windows.Forms;

using EvvoDex.Core.Common;
using EvvoDex.Core.Parts.Barcode;
using EvvoDex.Core.Parts.Frames;
using EvvoDex.Template.Common;
using EvvoDex.Template.Parts;

namespace EvvoDex.Template
{
    /// <summary>
    /// バーコード枠の共通設定（種類、データの種類、コード、差し込み項目）を行うパネルです。
    /// </summary>
    public partial class BarcodeCommonPanel : UserControl
    {
        #region メンバ変数

        /// <summary>
        /// Initialize がコントロールに値を設定している間 true。変更ハンドラはパーツに書き戻さない。
        /// </summary>
        private bool _initializing;

        private DataFrame _parts;
        private FieldBarcode _barcode;

        #endregion

        public BarcodeCommonPanel()
        {
            InitializeComponent();

            // 項目は列挙値そのもの。SelectedItem に列挙値を設定し、そのままキャストして戻せる。
            BarcodePanelsCommon.SetEnumItems(this.typeComboBox, typeof(BarcodeTypes));
        }

        #region メソッド

        /// <summary>
        /// 枠の内部パーツ（FieldBarcode）の内容をコントロールに設定します。
        /// </summary>
        /// <param name="parts">バーコード枠</param>
        /// <param name="columnNames">差し込み項目の一覧（"1: 名前" の形）。null なら一覧は空。</param>
        public void Initialize(DataFrame parts, string[] columnNames)
        {
            // The flag stays true until the end of this method. While it is set, assigning
            // SelectedItem, Checked and Text below only fills the controls and writes nothing back
            // to the part.
            this._initializing = true;

            this._parts = parts;
            this._barcode = parts.InternalParts as FieldBarcode;

            this.typeComboBox.SelectedItem = this._barcode.BarcodeType;

            BarcodePanelsCommon.SetColumnNames(this.insertionListBox, columnNames);
            // The previous frame's selection is cleared here. A frame with fixed data therefore
            // shows no selected column.
            this.insertionListBox.SelectedIndex = -1;

            // Both buttons are cleared first, so a panel reused for another frame never keeps the
            // earlier frame's choice.
            this.fixRadioButton.Checked = false;
            this.insertRadioButton.Checked = false;

            if (this._barcode.DataType == DataTypes.Fix)
            {
                this.fixRadioButton.Checked = true;
                this.codeTextBox.Text = this._barcode.Code;
            }
            else
            {
                this.insertRadioButton.Checked = true;
                // Any data type other than Fix is shown as an insertion field.
                this.insertionListBox.SelectedIndex = BarcodePanelsCommon.GetColumnListIndex(parts, columnNames);
            }

            this.maskControls();

            this._initializing = false;
        }

        #endregion

        #region 外部からのイベント

        private void typeComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this._initializing) { return; }

            // A null SelectedItem (no selection) fails this test, so the handler returns.
            if (!(this.typeComboBox.SelectedItem is BarcodeTypes)) { return; }
            BarcodeTypes type = (BarcodeTypes)this.typeComboBox.SelectedItem;
            // Picking the type that is already set does nothing, so the bar width and height
            // defaults are not reset.
            if (type == this._barcode.BarcodeType) { return; }

            // 種類の既定（バー幅・バーの高さ。BarcodeType の設定で SetDefault が走る）と枠の大きさを一つの変更にする。
            // 今のコードが新しい種類で描けないとき（DefaultSize が空）は枠の大きさを残す。
            this._parts.BeginUpdate();
            this._barcode.BarcodeType = type;
            // This runs after BarcodeType is assigned, so the code and the Code128 symbol string
            // are checked against the new type rather than the old one.
            this.setCode(this._barcode.Code);
            SizeD size = this._barcode.DefaultSize;
            if (size.Width > 0 && size.Height > 0)
            {
                this._parts.Size = size;
            }
            this._parts.EndUpdate(true);

            // 設定ページ（種類ごとの項目）を新しい種類で出し直す。
            BarcodePanelsCommon.ShowPagesAgain(this);
        }

        private void radioButtons_CheckedChanged(object sender, EventArgs e)
        {
            if (this._initializing) { return; }

            RadioButton radio = sender as RadioButton;
            // CheckedChanged fires for the button being cleared as well as the one being checked.
            // Only the checked one acts, so a click writes once.
            if (radio == null || !radio.Checked) { return; }

            // The flag is raised so that filling the text box on entering Fix mode does not call
            // setCode again through TextChanged.
            this._initializing = true;
            this._parts.BeginUpdate();
            if (radio == this.fixRadioButton)
            {
                this._barcode.DataType = DataTypes.Fix;
                this.codeTextBox.Text = this._barcode.Code;
            }
            else
            {
                this._barcode.DataType = DataTypes.Variable;
            }
            this._parts.EndUpdate(true);
            this._initializing = false;

            this.maskControls();
        }

        private void codeTextBox_TextChanged(object sender, EventArgs e)
        {
            if (this._initializing) { return; }

            // In Variable mode, edits in the text box are not stored.
            if (this._barcode.DataType == DataTypes.Fix)
            {
                this.setCode(this.codeTextBox.Text);
            }
        }

        private void insertionListBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this._initializing) { return; }

            // When the selection is cleared, SelectedItem is null and the frame keeps its current
            // ColumnName.
            if (this.insertionListBox.SelectedItem != null)
            {
                this._parts.ColumnName = BarcodePanelsCommon.GetColumnName(this.insertionListBox.SelectedItem.ToString());
            }
        }

        #endregion

        #region 内部の処理

        /// <summary>
        /// コードを設定し、今の種類で確認し直します。Code128 と EAN128 は個別記号列（Code128Code）で
        /// 描くので、同じ文字列（"[FNC1]" などの記号名を含む）から作り直す。
        /// </summary>
        private void setCode(string code)
        {
            this._barcode.Code = code;
            if (this._barcode.Code128CodeEnabled)
            {
                // Code128Code is rebuilt from the same string on every set, so it never lags
                // behind Code.
                this._barcode.Code128Code = BarcodeFunctions.TextToCode128Chara(code);
            }
        }

        /// <summary>
        /// データの種類に合わせて、コード欄か差し込み項目欄のどちらかを表示します。
        /// </summary>
        private void maskControls()
        {
            bool fixMode = (this._barcode.DataType == DataTypes.Fix);

            this.dataGroupBox.Visible = fixMode;
            this.dataGroupBox.Enabled = fixMode;
            this.insertionGroupBox.Visible = !fixMode;
            this.insertionGroupBox.Enabled = !fixMode;
        }

        #endregion
    }
}
