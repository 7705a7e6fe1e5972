using System;
using System.Collections.Generic;
using System.Windows.Forms;

using EvvoDex.Core.Parts.Frames;
using EvvoDex.Template.Common;
using EvvoDex.Template.Parts;

namespace EvvoDex.Template
{
    /// <summary>
    /// 二次元コード（QRmaker）枠の共通設定（種類、データの種類、データ、差し込み項目）を行うパネルです。
    /// </summary>
    public partial class BarcodeAdCommonPanel : UserControl
    {
        #region メンバ変数

        /// <summary>
        /// Initialize がコントロールに値を設定している間 true。変更ハンドラはパーツに書き戻さない。
        /// </summary>
        private bool _initializing;

        private DataFrame _parts;
        private FieldBarcodeAd _barcode;
        private string[] _columnNames;
        private List<string> oneLineData;

        /// <summary>
        /// 枠の編集可否（PartsBase.Editables）。Initialize の前に設定する。
        /// PartsEditable.FormFix ならデータの種類とデータは変更できない。
        /// </summary>
        public int partsEditables = Editables.Editable;

        #endregion

        /// <summary>
        /// 一行データ（マクロ ウィザードに渡す現在の行）
        /// </summary>
        public List<string> OneLineData
        {
            get { return this.oneLineData; }
            set { this.oneLineData = value; }
        }

        public BarcodeAdCommonPanel()
        {
            InitializeComponent();

            // 項目は列挙値そのもの。SelectedItem に列挙値を設定し、そのままキャストして戻せる。
            BarcodePanelsCommon.SetEnumItems(this.typeComboBox, typeof(QRMAKERADLib.enumCodeType));
        }

        #region メソッド

        /// <summary>
        /// 枠の内部パーツ（FieldBarcodeAd）の内容をコントロールに設定します。
        /// </summary>
        /// <param name="parts">バーコード枠</param>
        /// <param name="columnNames">差し込み項目の一覧（"1: 名前" の形）。null なら一覧は空。</param>
        public void Initialize(DataFrame parts, string[] columnNames)
        {
            this._initializing = true;

            this._parts = parts;
            this._columnNames = columnNames;
            // InternalParts must be a FieldBarcodeAd. With any other type _barcode is null and the
            // next line throws.
            this._barcode = parts.InternalParts as FieldBarcodeAd;

            // While _initializing is true, setting SelectedItem still raises the change handler,
            // but the handler returns without touching the part.
            this.typeComboBox.SelectedItem = this._barcode.CodeType;

            BarcodePanelsCommon.SetColumnNames(this.insertionListBox, columnNames);
            // Cleared first so that a selection left from an earlier Initialize does not remain
            // when the data type is not Variable.
            this.insertionListBox.SelectedIndex = -1;

            // All three are cleared before one is checked, so no earlier choice stays checked.
            // CheckedChanged is ignored while the flag is set.
            this.fixRadioButton.Checked = false;
            this.macroRadioButton.Checked = false;
            this.insertRadioButton.Checked = false;

            switch (this._barcode.DataType)
            {
                case DataTypes.Fix:
                    this.fixRadioButton.Checked = true;
                    this.codeTextBox.Text = this._barcode.FixedText;
                    break;
                case DataTypes.Macro:
                    this.macroRadioButton.Checked = true;
                    this.codeTextBox.Text = this._barcode.MacroExpression;
                    break;
                // Any data type other than Fix or Macro is shown as an insertion field.
                default:
                    this.insertRadioButton.Checked = true;
                    this.insertionListBox.SelectedIndex = BarcodePanelsCommon.GetColumnListIndex(parts, columnNames);
                    break;
            }

            // Runs before the editability settings, which then restrict the controls it has just
            // shown.
            this.maskControls();

            // Only FormFix locks the controls. Every other value leaves them editable.
            bool editable = (this.partsEditables != PartsEditable.FormFix);
            this.typeGroupBox.Enabled = editable;
            this.dataKindGroupBox.Enabled = editable;
            this.codeTextBox.ReadOnly = !editable;
            this.insertionListBox.Enabled = editable;

            this._initializing = false;
        }

        /// <summary>
        /// 外部からテキストボックスにフォーカスを当てたい時に使用する。
        /// </summary>
        public void SetCaret()
        {
            this.codeTextBox.Focus();
            // Puts the caret after the last character.
            this.codeTextBox.SelectionStart = this.codeTextBox.Text.Length;
        }

        #endregion

        #region 外部からのイベント

        private void typeComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this._initializing) { return; }

            if (!(this.typeComboBox.SelectedItem is QRMAKERADLib.enumCodeType)) { return; }
            QRMAKERADLib.enumCodeType type = (QRMAKERADLib.enumCodeType)this.typeComboBox.SelectedItem;
            // Selecting the current type again does nothing, so the cell size and frame size are
            // not reset.
            if (type == this._barcode.CodeType) { return; }

            // 種類、既定のセル サイズ、今のデータの新しい種類での入力データ、枠の大きさを一つの変更にする。
            // 新しい種類でシンボルが作れないとき（DefaultSize が空）は枠の大きさを残す。
            this._parts.BeginUpdate();
            this._barcode.CodeType = type;
            this._barcode.SetTypeChecngeDefaultCellPicth();
            this._barcode.UpdateInputData();
            EvvoDex.Core.Common.SizeD size = this._barcode.DefaultSize;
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
            // Unchecking the previous button also raises CheckedChanged. Only the newly checked
            // button is handled, so the part is written once per switch.
            if (radio == null || !radio.Checked) { return; }

            // Set so that loading the stored text into codeTextBox is not written back as an edit
            // by codeTextBox_TextChanged.
            this._initializing = true;
            this._parts.BeginUpdate();
            if (radio == this.fixRadioButton)
            {
                this._barcode.DataType = DataTypes.Fix;
                this.codeTextBox.Text = this._barcode.FixedText;
            }
            else if (radio == this.macroRadioButton)
            {
                this._barcode.DataType = DataTypes.Macro;
                this.codeTextBox.Text = this._barcode.MacroExpression;
            }
            else
            {
                // The text box keeps its old text. maskControls hides it for this type.
                this._barcode.DataType = DataTypes.Variable;
            }
            this._barcode.UpdateInputData();
            this._parts.EndUpdate(true);
            this._initializing = false;

            // Called after the flag is cleared, and uses the new DataType.
            this.maskControls();
        }

        private void codeTextBox_TextChanged(object sender, EventArgs e)
        {
            if (this._initializing) { return; }

            // In Variable mode the typed text is not stored anywhere.
            if (this._barcode.DataType == DataTypes.Fix)
            {
                this._barcode.FixedText = this.codeTextBox.Text;
            }
            else if (this._barcode.DataType == DataTypes.Macro)
            {
                this._barcode.MacroExpression = this.codeTextBox.Text;
            }
        }

        private void insertionListBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this._initializing) { return; }

            // SelectedItem is null when nothing is selected, and ColumnName then keeps its value.
            if (this.insertionListBox.SelectedItem != null)
            {
                this._parts.ColumnName = BarcodePanelsCommon.GetColumnName(this.insertionListBox.SelectedItem.ToString());
            }
        }

        private void wizardButton_Click(object sender, EventArgs e)
        {
            Dialogs.MacroWizardDialog wizardDlg = new Dialogs.MacroWizardDialog();
            wizardDlg.ColumnNames = this._columnNames;
            wizardDlg.OneLineData = this.OneLineData;
            wizardDlg.MacroExpression = this.codeTextBox.Text;
            wizardDlg.FieldNames = this._barcode.FieldNames;
            wizardDlg.FieldDatas = this._barcode.FieldDatas;

            // OK なら TextChanged 経由で MacroExpression に書き込まれる。
            if (wizardDlg.ShowDialog() == DialogResult.OK)
            {
                this.codeTextBox.Text = wizardDlg.MacroExpression;
            }
        }

        #endregion

        #region 内部の処理

        /// <summary>
        /// データの種類に合わせて、データ欄か差し込み項目欄のどちらかを表示します。
        /// </summary>
        private void maskControls()
        {
            // Fix and Macro both take their data from codeTextBox. Only Variable uses the
            // insertion list.
            bool fixMode = (this._barcode.DataType == DataTypes.Fix || this._barcode.DataType == DataTypes.Macro);

            this.dataGroupBox.Visible = fixMode;
            this.dataGroupBox.Enabled = fixMode;
            this.insertionGroupBox.Visible = !fixMode;
            this.insertionGroupBox.Enabled = !fixMode;

            this.wizardButton.Visible = (this._barcode.DataType == DataTypes.Macro);
        }

        #endregion
    }
}
