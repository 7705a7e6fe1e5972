using System;
using System.Collections.Generic;
using System.Windows.Forms;
using EvvoDex.Core.Parts.Frames;
using EvvoDex.Template.Authority;
using EvvoDex.Template.Common;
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
        /// <remarks>
        /// 外部データベースの選択画面(SelectExDBForm)で取り込むデータを選び、読み込んだデータをこのウィンドウに
        /// 表示して、照合に使う項目を選んでもらいます。読み込みの間と、OK で閉じてから結合を終えるまでの間は
        /// DiffDataImportStart から DiffDataImportEnd(結合の後は呼び出し側が進捗表示を終えます)までの進捗表示になります。
        /// </remarks>
        public bool OpenDatabase(ref int columnIndex)
        {
            // 取り込むデータを選びます。
            ExternalDatabase source = this.SelectSource();
            if (source == null)
            {
                return false;
            }

            // 読み込みます。
            bool loaded = false;
            this.OnDiffDataImportStart(EventArgs.Empty);
            try
            {
                loaded = this.LoadDatabase(source);
            }
            finally
            {
                this.OnDiffDataImportEnd(EventArgs.Empty);
            }
            if (!loaded)
            {
                return false;
            }
            string message = this.CheckColumns();
            if (message != null)
            {
                MessageBox.Show(message, Properties.Resources.Message_Warning, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }

            // 照合する項目を選びます。
            if (this.ShowDialog(this.Owner) != DialogResult.OK || this.KeyColumnIndex < 0)
            {
                return false;
            }
            columnIndex = this.KeyColumnIndex;

            // 結合の間の進捗表示です。結合の後で呼び出し側が終えます。
            this.OnDiffDataImportStart(EventArgs.Empty);
            return true;
        }

        /// <summary>
        /// 照合に使う列(テーブルの列のインデックス。制御列を含みます)。選ばれていなければ -1
        /// </summary>
        public int KeyColumnIndex
        {
            get
            {
                KeyItem item = this.keyComboBox.SelectedItem as KeyItem;
                return (item != null) ? item.Index : -1;
            }
            set
            {
                this.keyComboBox.SelectedIndex = -1;
                for (int i = 0; i < this.keyComboBox.Items.Count; i++)
                {
                    if (((KeyItem)this.keyComboBox.Items[i]).Index == value)
                    {
                        this.keyComboBox.SelectedIndex = i;
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// 外部データベースの選択画面で、取り込むデータを選びます。
        /// </summary>
        /// <returns>選んだデータベース。キャンセルしたときは null</returns>
        private ExternalDatabase SelectSource()
        {
            ExternalDatabase source = new ExternalDatabase();
            if (this.ActiveDocument != null && this.ActiveDocument.ExternalDatabase != null)
            {
                source = new ExternalDatabase(this.ActiveDocument.ExternalDatabase);
            }
            using (SelectExDBForm dialog = new SelectExDBForm(source, false, SelectExDBFormUI.Normal))
            {
                dialog.Text = "差分インポートするデータベースの選択";
                if (dialog.ShowDialog(this.Owner) != DialogResult.OK)
                {
                    return null;
                }
            }
            return source;
        }

        /// <summary>
        /// 選んだデータベースを読み込んで表示し、照合に使う項目の一覧を作ります。
        /// </summary>
        /// <remarks>
        /// CSV・テキストファイルはデータベースのウィンドウのファイルの取り込み(ImageFrameWindow.toolFileOpen_Click)で、
        /// ほかの種類は ExternalDatabase のデータセットから読みます。
        /// </remarks>
        /// <returns>1 件以上のレコードを読み込めたかどうか</returns>
        internal bool LoadDatabase(ExternalDatabase source)
        {
            if (source == null)
            {
                return false;
            }
            FrameTable table;
            if (source.DbKind == ExternalDatabase.DbKinds.Csv || source.DbKind == ExternalDatabase.DbKinds.Txt)
            {
                table = this.ReadFile(source);
            }
            else
            {
                table = ReadDataSet(source);
            }
            if (table == null)
            {
                return false;
            }
            if (table.DataTable.Rows.Count == 0)
            {
                MessageBox.Show("差分インポートするデータにはレコードがありません。\nファイルの内容を確認してください。",
                    Properties.Resources.Message_Warning, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
            this.Table = table;
            this.SetKeyItems();
            return true;
        }

        /// <summary>
        /// CSV・テキストファイルを、データベースのウィンドウのファイルの取り込みで読みます。
        /// </summary>
        private FrameTable ReadFile(ExternalDatabase source)
        {
            Document document = (this.ActiveDocument != null) ? this.ActiveDocument : new Document();
            ExternalDatabase oldDatabase = document.ExternalDatabase;
            string oldFullPath = document.FrameDataFullPath;
            // 取り込みは共有のテーブル(AppShareCommand.dbTable)も替えるので、元に戻します。
            System.Data.DataTable oldShareTable = AppShareCommand.dbTable;
            try
            {
                document.ExternalDatabase = source;
                document.FrameDataFullPath = source.DatabaseName;
                using (ImageFrameWindow reader = new ImageFrameWindow())
                {
                    reader.ActiveDocument = document;
                    reader.toolFileOpen_Click(null, null);
                    return reader.BDBOpen ? reader.Table : null;
                }
            }
            finally
            {
                document.ExternalDatabase = oldDatabase;
                document.FrameDataFullPath = oldFullPath;
                AppShareCommand.dbTable = oldShareTable;
            }
        }

        /// <summary>
        /// Excel・Access・サーバーのデータベースを、ExternalDatabase のデータセットから読みます。
        /// </summary>
        private static FrameTable ReadDataSet(ExternalDatabase source)
        {
            try
            {
                if (!source.Open() || !source.CreateDataSet(false) || source.GetRecordsCount() < 0)
                {
                    source.ShowErrMsgOutDBConnect(source.DbKind);
                    return null;
                }
                if (source.GetColumnsCount() > FrameTable.MaximumColumns - EvvoDex.Core.Parts.Frames.ConfigSettings.FrameTable.ControlColumns)
                {
                    MessageBox.Show("取り込むデータの項目が不正です。\nデータベースの内容を確認してください。", Properties.Resources.Message_Warning, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return null;
                }
                FrameTable table = new FrameTable();
                table.Reset();
                int offset = EvvoDex.Core.Parts.Frames.ConfigSettings.FrameTable.ControlColumns;
                System.Collections.ArrayList names = source.GetFieldNames();
                for (int i = 0; i < names.Count && i < source.GetColumnsCount(); i++)
                {
                    table.DataTable.Columns[i + offset].Caption = Convert.ToString(names[i]).Trim();
                }
                int count = source.GetRecordsCount();
                for (int r = 0; r < count; r++)
                {
                    System.Collections.ArrayList data = source.GetFieldDatas(r);
                    string[] items = new string[EvvoDex.Core.Parts.Frames.ConfigSettings.FrameTable.DataColumns];
                    for (int i = 0; i < items.Length; i++)
                    {
                        // 画像(バイト配列)は差分インポートでは取り込みません。
                        items[i] = (i < data.Count && data[i] is string) ? (string)data[i] : string.Empty;
                    }
                    table.AddRow(items);
                    table.DataTable.Rows[table.DataTable.Rows.Count - 1][0] = false;
                }
                return table;
            }
            catch (Exception ex)
            {
                MessageBox.Show("データベースを読み込めませんでした。\n" + ex.Message, Properties.Resources.Message_Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return null;
            }
            finally
            {
                source.Close();
            }
        }

        /// <summary>
        /// 読み込んだデータの項目が、差分インポート先のデータベースの項目(ColmunsName)と同じ並びかを確かめます。
        /// </summary>
        /// <returns>問題がなければ null、あればメッセージ</returns>
        internal string CheckColumns()
        {
            if (this.keyComboBox.Items.Count == 0)
            {
                return "差分インポートするデータに項目名がありません。\nファイルの 1 行目に項目名を入れてください。";
            }
            if (this.colmunsName.Count == 0)
            {
                return null;
            }
            List<string> names = this.GetColumnNames();
            if (names.Count != this.colmunsName.Count)
            {
                return "差分インポートするデータの項目が、データベースの項目と一致しません。";
            }
            for (int i = 0; i < names.Count; i++)
            {
                if (names[i] != this.colmunsName[i].Trim())
                {
                    return "差分インポートするデータの項目が、データベースの項目と一致しません。\n(" + names[i] + " / " + this.colmunsName[i] + ")";
                }
            }
            return null;
        }

        /// <summary>
        /// 読み込んだデータの項目名(項目名のある列だけ、列の順)
        /// </summary>
        private List<string> GetColumnNames()
        {
            List<string> names = new List<string>();
            foreach (KeyItem item in this.keyComboBox.Items)
            {
                names.Add(item.Name);
            }
            return names;
        }

        /// <summary>
        /// 照合に使う項目の一覧を、読み込んだデータの項目名のある列から作ります。最初の項目を選んでおきます。
        /// </summary>
        private void SetKeyItems()
        {
            this.keyComboBox.Items.Clear();
            System.Data.DataTable table = _table.DataTable;
            for (int i = EvvoDex.Core.Parts.Frames.ConfigSettings.FrameTable.ControlColumns; i < table.Columns.Count; i++)
            {
                System.Data.DataColumn column = table.Columns[i];
                // 項目名がなければ Caption は列名(" A" など)です。
                string name = (column.Caption == column.ColumnName) ? string.Empty : column.Caption.Trim();
                if (name != string.Empty)
                {
                    this.keyComboBox.Items.Add(new KeyItem(i, name));
                }
            }
            if (this.keyComboBox.Items.Count > 0)
            {
                this.keyComboBox.SelectedIndex = 0;
            }
            this.okButton.Enabled = (this.keyComboBox.Items.Count > 0);
        }

        private void okButton_Click(object sender, EventArgs e)
        {
            if (this.KeyColumnIndex < 0)
            {
                MessageBox.Show("照合する項目を選んでください。", Properties.Resources.Message_Warning, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        /// <summary>
        /// 照合に使う項目の一覧の要素です。
        /// </summary>
        private sealed class KeyItem
        {
            public KeyItem(int index, string name)
            {
                this.Index = index;
                this.Name = name;
            }

            /// <summary>テーブルの列のインデックス</summary>
            public int Index { get; private set; }

            /// <summary>項目名</summary>
            public string Name { get; private set; }

            public override string ToString()
            {
                return this.Name;
            }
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
