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
                int index = this.printerComboBox.Items.IndexOf(this.printManager.PrinterSettings.PrinterName);
                this.printerComboBox.SelectedIndex = index < 0 ? 0 : index;
            }
            this.printButton.Enabled = this.printerComboBox.Items.Count > 0;
            this.recordRangeTextBox.Enabled = !this.LimitUserUI;
            if (this.printManager.PrintCustomInfo != null)
            {
                this.recordRangeTextBox.Text = this.printManager.PrintCustomInfo.RecordRangeWord;
                this.collateCheckBox.Checked = this.printManager.PrintCustomInfo.Collate;
            }
        }

        private void printButton_Click(object sender, EventArgs e)
        {
            throw new NotImplementedException();
        }

        private void previewButton_Click(object sender, EventArgs e)
        {
            throw new NotImplementedException();
        }

        private void propertyButton_Click(object sender, EventArgs e)
        {
            throw new NotImplementedException();
        }
    }
}
