using System;
using System.Collections.Generic;
using System.Drawing;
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
        }

        /// <summary>
        /// 描いたプレビューのページ
        /// </summary>
        private List<Bitmap> previewPages = new List<Bitmap>();

        /// <summary>
        /// 表示している最初のページ（0 から）
        /// </summary>
        private int startPage;

        /// <summary>
        /// 描いたプレビューのページ
        /// </summary>
        public IList<Bitmap> Pages
        {
            // The list is read-only, but the bitmaps stay owned by this dialog and are disposed on
            // the next RenderPages or when the form closes.
            get { return this.previewPages.AsReadOnly(); }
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

        /// <summary>
        /// 印刷マネージャでプレビューのページを描き直します。
        /// </summary>
        public void RenderPages()
        {
            // The old bitmaps are freed before the list is replaced; once the field points at the
            // new list they can no longer be reached to dispose.
            this.DisposePages();
            this.previewPages = this.printManager.RenderPreviewPages();
            this.startPage = 0;
            // The maximum is at least 1, so setting the value to 1 stays in range even when no
            // page was rendered.
            this.pageNumericUpDown.Maximum = Math.Max(1, this.previewPages.Count);
            // If the value was already 1, ValueChanged does not fire, which is why startPage is
            // reset and the control invalidated here as well.
            this.pageNumericUpDown.Value = 1;
            // The arrow buttons are turned on only for a preview that was not opened from Main.
            if (this.material != null && this.material.From != Common.PreviewFrom.Main)
            {
                this.previousButton.Enabled = true;
                this.nextButton.Enabled = true;
            }
            this.Text = string.Format("印刷プレビュー（{0} ページ）", this.previewPages.Count);
            this.FirstView = false;
            this.previewControl.Invalidate();
        }

        private void DisposePages()
        {
            foreach (Bitmap page in this.previewPages)
            {
                page.Dispose();
            }
            this.previewPages.Clear();
        }

        /// <summary>
        /// 閉じるときにページの画像を捨てます。
        /// </summary>
        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            // The bitmaps are disposed after the base call, so FormClosed handlers can still read
            // Pages.
            base.OnFormClosed(e);
            this.DisposePages();
        }

        private void printButton_Click(object sender, EventArgs e)
        {
            // 印刷へ進みます（呼び出し元が印刷ダイアログを出します）。
            if (this.material != null)
            {
                // EndType tells the caller which button ended the preview; the dialog itself does
                // not print.
                this.material.EndType = PreviewEnd.Print;
            }
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        /// <summary>
        /// 表示するレコードを前後に動かして描き直します。
        /// </summary>
        private void MoveRecords(int step)
        {
            // Without a record window, or when not opened from Main, the arrows page through the
            // rendered pages instead.
            if (this.material == null || this.material.RecordIndex == null || this.material.RecordIndex.Count == 0)
            {
                this.MovePage(step);
                return;
            }
            if (this.material.From != Common.PreviewFrom.Main)
            {
                this.MovePage(step);
                return;
            }
            // A count of 0 means the row count is unknown; then only the lower bound is checked.
            int count = this.printManager.FdWindow == null ? 0 : this.printManager.FdWindow.GetRowCount();
            int width = this.material.RecordIndex.Count;
            // The window moves by its own width. For example, RecordIndex [10, 11, 12] with step 1
            // gives first 13; with 14 rows the new window is [13], and a first of 14 would leave
            // everything unchanged.
            int first = this.material.RecordIndex[0] + step * width;
            // An out-of-range move changes nothing and does not re-render.
            if (first < 0 || (count > 0 && first >= count))
            {
                return;
            }
            List<int> records = new List<int>();
            for (int i = first; i < first + width && (count == 0 || i < count); i++)
            {
                records.Add(i);
            }
            this.material.RecordIndex = records;
            this.NowStartIndex = first;
            Common.AppShareCommand.currentPreviewIndex = first;
            // プレビューの表は 1 件に絞ってあるので、印刷マネージャはデータ全体の表で描き直します。
            if (this.printManager.FdWindow != null && this.printManager.FdWindow.Table != null)
            {
                this.printManager.FrameTable = this.printManager.FdWindow.Table;
                this.printManager.DataFrameCount = this.printManager.FdWindow.Table.DataTable.Rows.Count;
                this.printManager.PreviewRemoveCount = 0;
            }
            this.RenderPages();
        }

        private void MovePage(int step)
        {
            // The page is clamped to the rendered pages; with none, Count - 1 is -1 and the result
            // is page 0. The new value reaches startPage through ValueChanged.
            int page = Math.Max(0, Math.Min(this.previewPages.Count - 1, this.startPage + step));
            this.pageNumericUpDown.Value = page + 1;
        }

        private void previousButton_Click(object sender, EventArgs e)
        {
            this.MoveRecords(-1);
        }

        private void nextButton_Click(object sender, EventArgs e)
        {
            this.MoveRecords(1);
        }

        private void pageNumericUpDown_ValueChanged(object sender, EventArgs e)
        {
            // The spin box counts from 1 and startPage counts from 0.
            this.startPage = (int)this.pageNumericUpDown.Value - 1;
            this.previewControl.Invalidate();
        }

        private void previewControl_Resize(object sender, EventArgs e)
        {
            this.previewControl.Invalidate();
        }

        /// <summary>
        /// 表示中のページを画面に合わせて描きます。
        /// </summary>
        private void previewControl_Paint(object sender, PaintEventArgs e)
        {
            // This also covers an empty page list, where there is nothing to draw.
            if (this.startPage < 0 || this.startPage >= this.previewPages.Count)
            {
                return;
            }
            Bitmap page = this.previewPages[this.startPage];
            Rectangle area = this.previewControl.ClientRectangle;
            // This leaves a 12-pixel margin on each side.
            area.Inflate(-12, -12);
            if (area.Width <= 0 || area.Height <= 0)
            {
                return;
            }
            // The page keeps its aspect ratio. For example, a 400x600 area and an 800x1000 page
            // give scale min(0.5, 0.6) = 0.5, so the page is drawn at 400x500 and centred 50
            // pixels down.
            double scale = Math.Min((double)area.Width / page.Width, (double)area.Height / page.Height);
            int width = (int)(page.Width * scale);
            int height = (int)(page.Height * scale);
            Rectangle target = new Rectangle(area.X + (area.Width - width) / 2, area.Y + (area.Height - height) / 2, width, height);
            // The shadow is offset by 4 pixels and drawn before the page, so the page covers all
            // of it but its right and bottom edges.
            e.Graphics.FillRectangle(Brushes.Gray, new Rectangle(target.X + 4, target.Y + 4, width, height));
            e.Graphics.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
            e.Graphics.DrawImage(page, target);
            e.Graphics.DrawRectangle(Pens.Black, target);
        }

        private void closeButton_Click(object sender, EventArgs e)
        {
            if (this.material != null)
            {
                this.material.EndType = PreviewEnd.Close;
            }
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }
    }
}
