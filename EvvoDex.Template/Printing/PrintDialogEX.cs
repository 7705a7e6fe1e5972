using System;
using System.Collections.Generic;
using System.Windows.Forms;

using EvvoDex.Template.Documents;

namespace EvvoDex.Template.Printing
{
    /// <summary>
    /// 印刷ダイアログです。プリンター、部数、印刷するレコードを選びます。
    /// </summary>
    public partial class PrintDialogEX : Form
    {
        /// <summary>
        /// 印刷処理のマネージャ
        /// </summary>
        private LabelPrintManager printManager;

        /// <summary>
        /// 印刷の指示
        /// </summary>
        private PrintMaterial material;

        /// <summary>
        /// ダイアログの処理
        /// </summary>
        private PrintDialogAction action;

        /// <summary>
        /// 印刷ダイアログを作ります。
        /// </summary>
        public PrintDialogEX(LabelPrintManager printManager, PrintMaterial material)
        {
            // The constructor keeps the manager and passes it to the dialog action, so settings
            // chosen in the dialog reach the same manager that the caller prints with.
            InitializeComponent();
            this.printManager = printManager;
            this.material = material;
            this.action = new PrintDialogAction(this);
            this.action.PManager = printManager;
        }

        /// <summary>
        /// 制限ユーザーの画面（プリンターと部数の指定だけ）
        /// </summary>
        public bool LimitUserUI { get; set; }

        /// <summary>
        /// 印刷する文書
        /// </summary>
        public Document Doc { get; set; }

        /// <summary>
        /// プレビューボタンを使えるようにするかどうかを決めます。
        /// </summary>
        public void PreviewButtonEnable(bool enable)
        {
            this.previewButton.Enabled = enable;
        }

        private void PrintDialogEX_Load(object sender, EventArgs e)
        {
            List<string> printers = PrintDialogAction.GetInstalledPrinter();
            this.printerComboBox.Items.Clear();
            foreach (string printer in printers)
            {
                this.printerComboBox.Items.Add(printer);
            }
            if (this.printerComboBox.Items.Count > 0)
            {
                // IndexOf returns -1 when the manager's current printer is not installed, so the
                // first listed printer is selected instead.
                int index = this.printerComboBox.Items.IndexOf(this.printManager.PrinterSettings.PrinterName);
                this.printerComboBox.SelectedIndex = index < 0 ? 0 : index;
            }
            // With no printers installed, only the print button is disabled. Preview and cancel
            // stay usable.
            this.printButton.Enabled = this.printerComboBox.Items.Count > 0;
            // Limited users cannot change the record range, but a saved range is still loaded into
            // the box below.
            this.recordRangeTextBox.Enabled = !this.LimitUserUI;
            // When PrintCustomInfo is null, the range box and the collate box keep their designer
            // defaults: empty and checked.
            if (this.printManager.PrintCustomInfo != null)
            {
                this.recordRangeTextBox.Text = this.printManager.PrintCustomInfo.RecordRangeWord;
                this.collateCheckBox.Checked = this.printManager.PrintCustomInfo.Collate;
            }
        }

        /// <summary>
        /// 画面の指定（プリンター、部数、レコードの範囲）を印刷マネージャに移します。正しくなければ false を返します。
        /// </summary>
        internal bool ApplySettings()
        {
            string printerName = this.printerComboBox.SelectedItem as string;
            if (!string.IsNullOrEmpty(printerName))
            {
                // The printer is applied only when one is selected. Otherwise the manager keeps
                // its previous printer.
                this.action.SetPrintSettingForPM(printerName, 0);
                this.printManager.PrintCustomInfo.PrinterName = printerName;
            }
            // The spin box allows 1 to 9999, which always fits in a short. The cast to int drops
            // any fraction, so 3.7 becomes 3.
            short copies = (short)Math.Max(1, Math.Min(short.MaxValue, (int)this.copiesNumericUpDown.Value));
            bool collate = this.collateCheckBox.Checked;
            this.printManager.NowCopies = copies;
            this.printManager.NowCollate = collate;
            this.printManager.ImmutabilityCopies = copies;
            this.printManager.PrintCustomInfo.Collate = collate;
            try
            {
                this.action.SetCopiesAttrib(copies, collate);
            }
            catch (Exception)
            {
            }

            // レコードの範囲（"1,3-5"）。空ならすべてのレコード
            string range = this.recordRangeTextBox.Text.Trim();
            // The range text is stored before it is parsed, so a rejected range is still what the
            // next dialog shows.
            this.printManager.PrintCustomInfo.RecordRangeWord = range;
            if (range.Length == 0)
            {
                // A null index list means every record is printed.
                this.printManager.VariableIndexList = null;
                this.printManager.PrintCustomInfo.RecordSelectCheckState = false;
            }
            else
            {
                if (!this.action.SetVariableData(range))
                {
                    // By this point the printer and copies are already applied, so returning false
                    // does not undo them.
                    return false;
                }
                this.printManager.PrintCustomInfo.RecordSelectCheckState = true;
            }
            return true;
        }

        private void printButton_Click(object sender, EventArgs e)
        {
            if (!this.ApplySettings())
            {
                // The dialog stays open so the user can correct the range.
                MessageBox.Show(this, "印刷するレコードの指定が正しくありません。\r\n「1,3-5」のように、レコード番号をカンマとハイフンで指定してください。",
                    "確認", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                this.recordRangeTextBox.Focus();
                return;
            }
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void previewButton_Click(object sender, EventArgs e)
        {
            if (!this.ApplySettings())
            {
                MessageBox.Show(this, "印刷するレコードの指定が正しくありません。\r\n「1,3-5」のように、レコード番号をカンマとハイフンで指定してください。",
                    "確認", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                this.recordRangeTextBox.Focus();
                return;
            }
            // 印刷マネージャがダイアログを閉じてからプレビューを要求します。
            this.DialogResult = DialogResult.Retry;
            this.Close();
        }

        private void propertyButton_Click(object sender, EventArgs e)
        {
            string printerName = this.printerComboBox.SelectedItem as string;
            if (string.IsNullOrEmpty(printerName))
            {
                return;
            }
            try
            {
                // PropertyChange is set only when PropertyViewUp returns true.
                if (this.action.PropertyViewUp(printerName))
                {
                    this.printManager.PropertyChange = true;
                }
            }
            catch (Exception)
            {
                // Any exception from the properties window is shown as a message here and is not
                // passed on.
                MessageBox.Show(this, "このプリンターのプロパティは表示できません。", "確認", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }
    }
}
