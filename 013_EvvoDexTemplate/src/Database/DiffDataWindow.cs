using System;
using System.Collections.Generic;
using System.Windows.Forms;
using EvvoDex.Core.Parts.Frames;
using EvvoDex.Template.Authority;
using EvvoDex.Template.Documents;
using EvvoDex.Template.Tools;

namespace EvvoDex.Template.Database
{
    /// <summary>
    /// 差分インポートで取り込むデータを読み込み、表示するウィンドウです。
    /// </summary>
    public partial class DiffDataWindow : Form
    {
        private FrameTable _table;
        private List<string> colmunsName = new List<string>();

        /// <summary>
        /// 差分インポートのウィンドウを作ります。
        /// </summary>
        public DiffDataWindow()
        {
            InitializeComponent();
            this.Table = new FrameTable();
        }

        /// <summary>取り込みを始めたとき</summary>
        public event EventHandler DiffDataImportStart;
        /// <summary>取り込みを終えたとき</summary>
        public event EventHandler DiffDataImportEnd;

        /// <summary>
        /// 取り込んだデータ
        /// </summary>
        public FrameTable Table
        {
            get { return _table; }
            set
            {
                _table = (value != null) ? value : new FrameTable();
                this.dataGridView1.Table = _table.DataTable;
            }
        }

        /// <summary>権限管理</summary>
        public AuthorityManagement AManage { get; set; }

        /// <summary>差分インポート先のドキュメント(の複製)</summary>
        public Document ActiveDocument { get; set; }

        /// <summary>ツールマネージャ</summary>
        public ToolManager TManager { get; set; }

        /// <summary>
        /// 差分インポート先のデータベースの項目名
        /// </summary>
        public List<string> ColmunsName
        {
            get { return colmunsName; }
            set { colmunsName = (value != null) ? value : new List<string>(); }
        }

        /// <summary>
        /// 差分データを選んで読み込みます。
        /// </summary>
        /// <param name="columnIndex">照合に使う列のインデックス</param>
        /// <returns>読み込めたかどうか</returns>
        public bool OpenDatabase(ref int columnIndex)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// DiffDataImportStart イベントを発生させます。
        /// </summary>
        protected virtual void OnDiffDataImportStart(EventArgs e)
        {
            if (this.DiffDataImportStart != null)
            {
                this.DiffDataImportStart(this, e);
            }
        }

        /// <summary>
        /// DiffDataImportEnd イベントを発生させます。
        /// </summary>
        protected virtual void OnDiffDataImportEnd(EventArgs e)
        {
            if (this.DiffDataImportEnd != null)
            {
                this.DiffDataImportEnd(this, e);
            }
        }
    }
}
