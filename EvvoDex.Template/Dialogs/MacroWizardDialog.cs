using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;

using EvvoDex.Library.ExpressionParser;
using EvvoDex.Template.MacroWizard;

namespace EvvoDex.Template.Dialogs
{
    /// <summary>
    /// マクロ式を組み立てるウィザードです。差し込み項目と関数の挿入、日時計算マクロ
    /// （ADDYEARS ～ ADDSECONDS、DATEFORMAT）の作成と読み込み、結果の確認ができます。
    /// </summary>
    public partial class MacroWizardDialog : Form
    {
        #region メンバ変数

        /// <summary>
        /// 関数一覧の項目（挿入する文字列、説明）
        /// </summary>
        private static readonly string[][] FunctionItems = new string[][]
        {
            new string[] { "FLD(\"項目名\")", "差し込み項目の値" },
            new string[] { "NOW(\"yyyy/MM/dd\")", "現在の日時を書式で表示（第 2 引数 1 で和暦）" },
            new string[] { "DATEFORMAT(日時, \"yyyy/MM/dd\", 0)", "日時を書式で表示（第 3 引数 1 で和暦）" },
            new string[] { "ADDYEARS(日時, 年数)", "年を加算" },
            new string[] { "ADDMONTHS(日時, 月数)", "月を加算" },
            new string[] { "ADDDAYS(日時, 日数)", "日を加算" },
            new string[] { "ADDHOURS(日時, 時間数)", "時間を加算" },
            new string[] { "ADDMINUTES(日時, 分数)", "分を加算" },
            new string[] { "ADDSECONDS(日時, 秒数)", "秒を加算" },
            new string[] { "LEFT(文字列, 文字数)", "左から指定の文字数" },
            new string[] { "RIGHT(文字列, 文字数)", "右から指定の文字数" },
            new string[] { "MID(文字列, 開始位置, 文字数)", "途中から指定の文字数" },
            new string[] { "REPLACE(文字列, 検索文字列, 置換文字列)", "文字列の置き換え" },
            new string[] { "IF(条件, 真の値, 偽の値)", "条件で値を選ぶ" },
            new string[] { "FORMAT(数値, \"#,##0\")", "数値を書式で表示" },
            new string[] { "BR", "改行" },
        };

        /// <summary>
        /// 表示書式の候補
        /// </summary>
        private static readonly string[] FormatItems = new string[]
        {
            "yyyy/MM/dd HH:mm:ss",
            "yyyy/MM/dd",
            "yyyy年M月d日",
            "yyyy年MM月dd日 HH時mm分ss秒",
            "和暦yy年M月d日",
            "HH:mm:ss",
            "H時m分s秒",
        };

        private string[] columnNames;
        private List<string> oneLineData;
        private ArrayList fieldNames;
        private ArrayList fieldDatas;

        #endregion

        /// <summary>
        /// The list box is filled in FunctionItems order, so a selected index is also an index into
        /// FunctionItems. Insert and description both rely on this, so the list must never be
        /// sorted or filtered.
        /// </summary>
        public MacroWizardDialog()
        {
            InitializeComponent();

            foreach (string[] item in FunctionItems)
            {
                this.functionListBox.Items.Add(item[0]);
            }
            this.formatComboBox.Items.AddRange(FormatItems);
            this.unitComboBox.Items.AddRange(new object[] { "年", "月", "日", "時", "分", "秒" });
            // Index 2 is "日", so new entries default to days.
            this.unitComboBox.SelectedIndex = 2;
        }

        #region プロパティ

        /// <summary>
        /// マクロ式
        /// </summary>
        public string MacroExpression
        {
            get { return this.macroTextBox.Text; }
            // Null is stored as an empty string, so the getter never hands back null.
            set { this.macroTextBox.Text = (value == null) ? string.Empty : value; }
        }

        /// <summary>
        /// 差し込み項目の一覧（"1: 名前" の形）
        /// </summary>
        public string[] ColumnNames
        {
            get { return this.columnNames; }
            set { this.columnNames = value; }
        }

        /// <summary>
        /// 一行データ（現在の行）。日時計算の基準日時を差し込み項目にするかの既定に使う。
        /// </summary>
        public List<string> OneLineData
        {
            get { return this.oneLineData; }
            set { this.oneLineData = value; }
        }

        /// <summary>
        /// 結果の確認で使うフィールド名
        /// </summary>
        public ArrayList FieldNames
        {
            get { return this.fieldNames; }
            set { this.fieldNames = value; }
        }

        /// <summary>
        /// 結果の確認で使うフィールド データ
        /// </summary>
        public ArrayList FieldDatas
        {
            get { return this.fieldDatas; }
            set { this.fieldDatas = value; }
        }

        #endregion

        #region 外部からのイベント

        private void MacroWizardDialog_Load(object sender, EventArgs e)
        {
            // All three lists get the same names in the same order. A macro read back from the
            // text can add a name to baseFieldComboBox only.
            List<string> names = this.GetFieldNameList();
            this.fieldListBox.Items.Clear();
            this.baseFieldComboBox.Items.Clear();
            this.calcFieldComboBox.Items.Clear();
            foreach (string name in names)
            {
                this.fieldListBox.Items.Add(name);
                this.baseFieldComboBox.Items.Add(name);
                this.calcFieldComboBox.Items.Add(name);
            }
            // With no names nothing is selected, and SelectedItem stays null. addCalcButton_Click
            // and makeMacroButton_Click check for that null before they use the item.
            if (names.Count > 0)
            {
                this.baseFieldComboBox.SelectedIndex = 0;
                this.calcFieldComboBox.SelectedIndex = 0;
            }

            DateTime now = DateTime.Now;
            this.baseDateTextBox.Text = now.ToString("yyyy/MM/dd");
            this.baseTimeTextBox.Text = now.ToString("HH:mm:ss");

            // The base date comes from a field only when there is a current row and at least one
            // field name. Otherwise it is typed directly.
            bool hasData = (this.oneLineData != null && this.oneLineData.Count > 0 && names.Count > 0);
            this.baseDbRadio.Checked = hasData;
            this.baseDirectRadio.Checked = !hasData;
            this.calcDirectRadio.Checked = true;
            this.formatComboBox.Text = FormatItems[1];

            // Called here as well as from CheckedChanged, so the enabled state also matches
            // formatCheckBox on first show.
            this.maskDateControls();

            // The caret goes to the end, so the first insert with no selection appends to the
            // existing macro.
            this.macroTextBox.SelectionStart = this.macroTextBox.TextLength;
        }

        private void insertFieldButton_Click(object sender, EventArgs e)
        {
            if (this.fieldListBox.SelectedItem == null) { return; }

            // Gives FLD("name") with the name placed between the quotes exactly as listed.
            this.InsertText("FLD(\"" + this.fieldListBox.SelectedItem.ToString() + "\")");
        }

        private void insertFunctionButton_Click(object sender, EventArgs e)
        {
            if (this.functionListBox.SelectedIndex < 0) { return; }

            this.InsertText(FunctionItems[this.functionListBox.SelectedIndex][0]);
        }

        private void functionListBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            int index = this.functionListBox.SelectedIndex;
            // SelectedIndex is -1 when the selection is cleared, and the description is then
            // blanked.
            this.functionDescLabel.Text = (index < 0) ? string.Empty : FunctionItems[index][1];
        }

        private void radioButtons_CheckedChanged(object sender, EventArgs e)
        {
            this.maskDateControls();
        }

        private void nowButton_Click(object sender, EventArgs e)
        {
            DateTime now = DateTime.Now;
            this.baseDateTextBox.Text = now.ToString("yyyy/MM/dd");
            this.baseTimeTextBox.Text = now.ToString("HH:mm:ss");
        }

        private void addCalcButton_Click(object sender, EventArgs e)
        {
            // Every unit item is a string, so the cast holds. Null means nothing is selected.
            string unit = (string)this.unitComboBox.SelectedItem;
            if (unit == null) { return; }

            // MacroWizardConvertMacroString が読む形: "直接 +12 月" または "ＤＢ  項目名 年"
            string entry;
            if (this.calcDirectRadio.Checked)
            {
                int value = Convert.ToInt32(this.calcValue.Value);
                // The sign is always written, and zero gives "+0". Examples: 12 becomes "直接 +12 月"
                // and -3 becomes "直接 -3 月".
                entry = "直接 " + ((value < 0) ? "-" : "+") + Math.Abs(value).ToString() + " " + unit;
            }
            else
            {
                if (this.calcFieldComboBox.SelectedItem == null) { return; }
                entry = "ＤＢ  " + this.calcFieldComboBox.SelectedItem.ToString() + " " + unit;
            }
            this.calcListBox.Items.Add(entry);
        }

        private void removeCalcButton_Click(object sender, EventArgs e)
        {
            int index = this.calcListBox.SelectedIndex;
            if (index >= 0)
            {
                this.calcListBox.Items.RemoveAt(index);
            }
        }

        private void makeMacroButton_Click(object sender, EventArgs e)
        {
            // The calculation list is checked first, then the base field. Only the first problem
            // found is reported.
            if (this.calcListBox.Items.Count == 0)
            {
                MessageBox.Show(this, "加算・減算を 1 つ以上追加してください。", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            if (this.baseDbRadio.Checked && this.baseFieldComboBox.SelectedItem == null)
            {
                MessageBox.Show(this, "基準日時の差し込み項目を選んでください。", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            MacroWizardDaytimeCalcInfo info = new MacroWizardDaytimeCalcInfo();
            if (this.baseDbRadio.Checked)
            {
                info.BaseDaytimeInputKind = DESIGNATED_METHOD.DB_INPUT;
                info.InputDbField = this.baseFieldComboBox.SelectedItem.ToString();
            }
            else
            {
                info.BaseDaytimeInputKind = DESIGNATED_METHOD.DIRECT_INPUT;
                info.InputDirectDay = this.baseDateTextBox.Text.Trim();
                info.InputDirectTime = this.baseTimeTextBox.Text.Trim();
            }
            // Entries are passed in the order they appear in the list box.
            foreach (object item in this.calcListBox.Items)
            {
                info.DaytimeCalcList.Add(item.ToString());
            }
            // Format text and calendar choice are always passed. OutputFormatFlag decides whether
            // they take effect.
            info.OutputFormatFlag = this.formatCheckBox.Checked;
            info.OutputFormat = this.formatComboBox.Text;
            info.JapaneseCalendarDisplay = this.japaneseCalendarCheckBox.Checked;

            MacroWizardConvertMacroString converter = new MacroWizardConvertMacroString(info);
            string macro = string.Empty;
            // The macro is inserted only when conversion succeeds. On failure the text box is left
            // untouched.
            if (!converter.CalculateListToMacro(ref macro))
            {
                MessageBox.Show(this, "マクロを作成できませんでした。", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            // Replaces the current selection, so a macro that was read, edited and rebuilt
            // overwrites the selected original.
            this.InsertText(macro);
        }

        private void readMacroButton_Click(object sender, EventArgs e)
        {
            MacroWizardDaytimeCalcInfo info = new MacroWizardDaytimeCalcInfo();
            info.MacroText = this.macroTextBox.Text;
            // The selection tells the converter which part of the text to read. MacroToCheckStr
            // fails when nothing usable is selected.
            info.MacroTextSelStartIndex = this.macroTextBox.SelectionStart;
            info.MacroTextSelLength = this.macroTextBox.SelectionLength;

            MacroWizardConvertMacroString converter = new MacroWizardConvertMacroString(info);
            // The converter always gets a list, empty when no row was supplied.
            converter.OneLineData = (this.oneLineData != null) ? this.oneLineData : new List<string>();

            if (!converter.MacroToCheckStr())
            {
                MessageBox.Show(this, "読み込む日時計算のマクロを選択してください。", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            // The selection is valid, but it does not parse as a date calculation macro.
            if (!converter.MacroToDaytimeCalcInfo())
            {
                MessageBox.Show(this, "選択部分は日時計算のマクロではありません。", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            if (info.BaseDaytimeInputKind == DESIGNATED_METHOD.DB_INPUT)
            {
                this.baseDbRadio.Checked = true;
                // A field named in the macro may not be among the current names. It is added so it
                // can still be selected and the macro rebuilt unchanged.
                if (!this.baseFieldComboBox.Items.Contains(info.InputDbField))
                {
                    this.baseFieldComboBox.Items.Add(info.InputDbField);
                }
                this.baseFieldComboBox.SelectedItem = info.InputDbField;
            }
            else
            {
                this.baseDirectRadio.Checked = true;
                this.baseDateTextBox.Text = info.InputDirectDay;
                this.baseTimeTextBox.Text = info.InputDirectTime;
            }

            // The read entries replace the list rather than being appended to it.
            this.calcListBox.Items.Clear();
            foreach (string item in info.DaytimeCalcList)
            {
                this.calcListBox.Items.Add(item);
            }

            this.formatCheckBox.Checked = info.OutputFormatFlag;
            // The format text is overwritten only when the macro carries a format. Otherwise the
            // current text is kept.
            if (info.OutputFormatFlag)
            {
                this.formatComboBox.Text = info.OutputFormat;
            }
            this.japaneseCalendarCheckBox.Checked = info.JapaneseCalendarDisplay;

            // Re-run so the enabled controls match the loaded state, including formatCheckBox.
            this.maskDateControls();
        }

        private void checkButton_Click(object sender, EventArgs e)
        {
            string text = this.macroTextBox.Text;
            // An empty macro clears the result without evaluating anything.
            if (text.Length == 0)
            {
                this.resultTextBox.Text = string.Empty;
                return;
            }

            EvvoDex.Template.Common.Expression exp = new EvvoDex.Template.Common.Expression();
            // The lists are shallow copies, so evaluation cannot add to or remove from the
            // dialog's own lists.
            exp.FieldNames = (this.fieldNames != null) ? new ArrayList(this.fieldNames) : new ArrayList();
            exp.FieldDatas = (this.fieldDatas != null) ? new ArrayList(this.fieldDatas) : new ArrayList();
            try
            {
                exp.Expression = text;
                EasyVariant answer = exp.Answer;
                // The error state is read after Answer has been fetched.
                if (exp.isError)
                {
                    // CurPos counts from 0 and is shown counting from 1. For example, CurPos 4
                    // shows "5 文字目".
                    this.resultTextBox.Text = "エラー " + exp.ErrorNo.ToString() + "（" + (exp.CurPos + 1).ToString() + " 文字目）";
                }
                else
                {
                    this.resultTextBox.Text = exp.StrAnswer;
                }
            }
            catch (Exception ex)
            {
                // Any exception is shown as result text and does not leave the dialog.
                this.resultTextBox.Text = "エラー（" + ex.Message + "）";
            }
        }

        #endregion

        #region 内部の処理

        /// <summary>
        /// マクロ式の選択部分（なければキャレット位置）に文字列を入れます。
        /// </summary>
        private void InsertText(string text)
        {
            // SelectedText replaces the selection, or inserts at the caret when nothing is
            // selected. Focus keeps the caret visible for further typing.
            this.macroTextBox.SelectedText = text;
            this.macroTextBox.Focus();
        }

        /// <summary>
        /// 差し込み項目の名前の一覧。ColumnNames（"1: 名前"）があればその名前、なければ FieldNames。
        /// </summary>
        private List<string> GetFieldNameList()
        {
            List<string> names = new List<string>();
            // ColumnNames wins whenever it is non-null, even if empty. An empty array gives an
            // empty list even when FieldNames has entries.
            if (this.columnNames != null)
            {
                foreach (string column in this.columnNames)
                {
                    names.Add(EvvoDex.Template.Printing.PrintCommonMethod.RejectColmunHeader(column));
                }
            }
            else if (this.fieldNames != null)
            {
                foreach (object name in this.fieldNames)
                {
                    // A null entry becomes an empty string.
                    names.Add(Convert.ToString(name));
                }
            }
            return names;
        }

        /// <summary>
        /// 日時の計算ページで、選んだ指定方法の入力欄だけを使用可能にします。
        /// </summary>
        private void maskDateControls()
        {
            // Typed date and time and the Now button are enabled only for direct input. The field
            // choice is enabled only for DB input.
            this.baseDateTextBox.Enabled = this.baseDirectRadio.Checked;
            this.baseTimeTextBox.Enabled = this.baseDirectRadio.Checked;
            this.nowButton.Enabled = this.baseDirectRadio.Checked;
            this.baseFieldComboBox.Enabled = this.baseDbRadio.Checked;

            this.calcValue.Enabled = this.calcDirectRadio.Checked;
            this.calcFieldComboBox.Enabled = this.calcDbRadio.Checked;

            // The format choice and the calendar option are enabled only while formatting is
            // turned on.
            this.formatComboBox.Enabled = this.formatCheckBox.Checked;
            this.japaneseCalendarCheckBox.Enabled = this.formatCheckBox.Checked;
        }

        #endregion
    }
}
