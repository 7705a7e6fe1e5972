using System;
using System.Windows.Forms;

using EvvoDex.Template.Documents;

namespace EvvoDex.Template.Printing
{
    /// <summary>
    /// 印刷プレビュー画面です。印刷マネージャが作るページを PrintPreviewControl で表示します。
    /// </summary>
    public partial class PrintPreviewDialogEX : Form
    {
        /// <summary>
        /// 印刷処理のマネージャ
        /// </summary>
        private CardPrintManager printManager;

        /// <summary>
        /// 文書の帳票
        /// </summary>
        private PageCollection pages;

        /// <summary>
        /// メイン画面
        /// </summary>
        private MainForm mainForm;

        /// <summary>
        /// プレビューの指示
        /// </summary>
        private PrintMaterial material;

        /// <summary>
        /// 印刷プレビュー画面を作ります。
        /// </summary>
        public PrintPreviewDialogEX(CardPrintManager printManager, PageCollection pages, MainForm mainForm, PrintMaterial material)
        {
            InitializeComponent();
            this.printManager = printManager;
            this.pages = pages;
            this.mainForm = mainForm;
            this.material = material;
            this.previewControl.Document = printManager;
        }

        /// <summary>
        /// 最初の表示（ページを作り直す前）
        /// </summary>
        public bool FirstView { get; set; }

        /// <summary>
        /// 表示を始めるレコードの位置
        /// </summary>
        public int NowStartIndex { get; set; }

        /// <summary>
        /// 前へ・次へのボタンを表示する
        /// </summary>
        public bool ArrowButtonAdd
        {
            get { return this.previousButton.Visible; }
            set
            {
                this.previousButton.Visible = value;
                this.nextButton.Visible = value;
            }
        }

        /// <summary>
        /// ページ指定を表示する
        /// </summary>
        public bool PageSpinVisible
        {
            get { return this.pageNumericUpDown.Visible; }
            set
            {
                this.pageLabel.Visible = value;
                this.pageNumericUpDown.Visible = value;
            }
        }

        private void printButton_Click(object sender, EventArgs e)
        {
            throw new NotImplementedException();
        }

        private void previousButton_Click(object sender, EventArgs e)
        {
            throw new NotImplementedException();
        }

        private void nextButton_Click(object sender, EventArgs e)
        {
            throw new NotImplementedException();
        }

        private void pageNumericUpDown_ValueChanged(object sender, EventArgs e)
        {
            this.previewControl.StartPage = (int)this.pageNumericUpDown.Value - 1;
        }

        private void closeButton_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
