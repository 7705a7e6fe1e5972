using System;
using System.IO;
using System.Windows.Forms;
using EvvoDex.Template.Common;

namespace EvvoDex.Template.Database
{
    /// <summary>
    /// 差し込みに使う外部データベースを選ぶ画面です。OK で閉じたときだけ、渡された ExternalDatabase に
    /// 選んだ内容を書き込みます。
    /// </summary>
    public partial class SelectExDBForm : Form
    {
        /// <summary>編集する外部データベースの情報</summary>
        private ExternalDatabase _externalDatabase;
        /// <summary>既定の設定を選んだ状態で開くかどうか</summary>
        private bool _selectDefaultSetting;
        /// <summary>表示の種類</summary>
        private SelectExDBFormUI _ui;

        /// <summary>
        /// 外部データベースの選択画面を作ります。
        /// </summary>
        /// <param name="externalDatabase">編集する外部データベースの情報</param>
        /// <param name="selectDefaultSetting">既定の設定(CSV ファイル)を選んだ状態で開くかどうか</param>
        /// <param name="ui">表示の種類</param>
        public SelectExDBForm(ExternalDatabase externalDatabase, bool selectDefaultSetting, SelectExDBFormUI ui)
        {
            InitializeComponent();
            // A null argument is replaced by a new instance, so in that case the choices made here
            // never reach the caller's object.
            _externalDatabase = (externalDatabase != null) ? externalDatabase : new ExternalDatabase();
            _selectDefaultSetting = selectDefaultSetting;
            _ui = ui;

            // OleDb を使う Oracle は Mono では使えません(OleDb は実装されていません)。
            if (Type.GetType("Mono.Runtime") != null)
            {
                this.oracleRadioButton.Enabled = false;
            }
            this.LoadSettings();
        }

        /// <summary>
        /// 外部データベースの情報を画面に表示します。
        /// </summary>
        private void LoadSettings()
        {
            ExternalDatabase.DbKinds kind = _externalDatabase.DbKind;
            if (_selectDefaultSetting || kind == ExternalDatabase.DbKinds.Nothing)
            {
                kind = ExternalDatabase.DbKinds.Csv;
            }
            // Oracle is turned off on Mono, so a stored Oracle setting falls back to CSV rather
            // than checking a disabled radio button.
            if (kind == ExternalDatabase.DbKinds.Oracle && !this.oracleRadioButton.Enabled)
            {
                kind = ExternalDatabase.DbKinds.Csv;
            }
            this.GetKindRadioButton(kind).Checked = true;

            // This uses the stored kind, not the adjusted one. So even with the default setting
            // forced, DatabaseName still goes to the file box or the database box according to
            // what was saved.
            bool fileKind = IsFileKind(_externalDatabase.DbKind);
            this.fileTextBox.Text = fileKind ? _externalDatabase.DatabaseName : string.Empty;
            this.relativePathRadioButton.Checked = (_externalDatabase.PathType == PATH_TYPE.RELACTIVE);
            this.fullPathRadioButton.Checked = !this.relativePathRadioButton.Checked;
            this.serverTextBox.Text = _externalDatabase.ServerName;
            this.databaseTextBox.Text = fileKind ? string.Empty : _externalDatabase.DatabaseName;
            this.tableTextBox.Text = _externalDatabase.TableName;
            this.userTextBox.Text = _externalDatabase.UserId;
            this.passwordTextBox.Text = _externalDatabase.PassWord;
            this.trustedCheckBox.Checked = _externalDatabase.IsTrustedConnection;
            // Called explicitly because the trusted check box is set after the kind radio button,
            // and the user and password boxes depend on it.
            this.UpdateControlState();
        }

        /// <summary>
        /// Csv, Nothing and any unlisted kind all map to the CSV button.
        /// </summary>
        private RadioButton GetKindRadioButton(ExternalDatabase.DbKinds kind)
        {
            switch (kind)
            {
                case ExternalDatabase.DbKinds.Txt:
                    return this.txtRadioButton;
                case ExternalDatabase.DbKinds.Excel:
                    return this.excelRadioButton;
                case ExternalDatabase.DbKinds.Access:
                    return this.accessRadioButton;
                case ExternalDatabase.DbKinds.MsSqlServer:
                    return this.sqlServerRadioButton;
                case ExternalDatabase.DbKinds.Oracle:
                    return this.oracleRadioButton;
                default:
                    return this.csvRadioButton;
            }
        }

        /// <summary>
        /// 選んでいるデータベースの種類
        /// </summary>
        private ExternalDatabase.DbKinds SelectedKind
        {
            get
            {
                if (this.txtRadioButton.Checked) return ExternalDatabase.DbKinds.Txt;
                if (this.excelRadioButton.Checked) return ExternalDatabase.DbKinds.Excel;
                if (this.accessRadioButton.Checked) return ExternalDatabase.DbKinds.Access;
                if (this.sqlServerRadioButton.Checked) return ExternalDatabase.DbKinds.MsSqlServer;
                if (this.oracleRadioButton.Checked) return ExternalDatabase.DbKinds.Oracle;
                // When no button is checked, CSV is the result.
                return ExternalDatabase.DbKinds.Csv;
            }
        }

        private static bool IsFileKind(ExternalDatabase.DbKinds kind)
        {
            return kind == ExternalDatabase.DbKinds.Csv || kind == ExternalDatabase.DbKinds.Txt
                || kind == ExternalDatabase.DbKinds.Excel || kind == ExternalDatabase.DbKinds.Access;
        }

        /// <summary>
        /// 種類に合わせて入力欄を使える・使えないにします。
        /// </summary>
        private void UpdateControlState()
        {
            ExternalDatabase.DbKinds kind = this.SelectedKind;
            bool fileKind = IsFileKind(kind);
            this.fileGroupBox.Enabled = fileKind;
            this.serverGroupBox.Enabled = !fileKind;
            // CSV and TXT have no table name. Leaving the box disabled makes the OK handler store
            // an empty TableName for them.
            this.tableLabel.Enabled = (kind != ExternalDatabase.DbKinds.Csv && kind != ExternalDatabase.DbKinds.Txt);
            this.tableTextBox.Enabled = this.tableLabel.Enabled;
            this.userTextBox.Enabled = !this.trustedCheckBox.Checked;
            this.passwordTextBox.Enabled = !this.trustedCheckBox.Checked;
        }

        private void kindRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            this.UpdateControlState();
        }

        private void trustedCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            this.UpdateControlState();
        }

        private void browseButton_Click(object sender, EventArgs e)
        {
            using (OpenFileDialog dialog = new OpenFileDialog())
            {
                switch (this.SelectedKind)
                {
                    case ExternalDatabase.DbKinds.Txt:
                        dialog.Filter = "テキスト ファイル (*.txt)|*.txt|すべてのファイル (*.*)|*.*";
                        break;
                    case ExternalDatabase.DbKinds.Excel:
                        dialog.Filter = "Excel ファイル (*.xls;*.xlsx)|*.xls;*.xlsx|すべてのファイル (*.*)|*.*";
                        break;
                    case ExternalDatabase.DbKinds.Access:
                        dialog.Filter = "Access ファイル (*.mdb;*.accdb)|*.mdb;*.accdb|すべてのファイル (*.*)|*.*";
                        break;
                    default:
                        dialog.Filter = "CSV ファイル (*.csv)|*.csv|すべてのファイル (*.*)|*.*";
                        break;
                }
                // The dialog starts in the current file's folder only when the text names an
                // existing file.
                if (File.Exists(this.fileTextBox.Text))
                {
                    dialog.InitialDirectory = Path.GetDirectoryName(this.fileTextBox.Text);
                }
                if (dialog.ShowDialog(this) == DialogResult.OK)
                {
                    this.fileTextBox.Text = dialog.FileName;
                }
            }
        }

        private void okButton_Click(object sender, EventArgs e)
        {
            ExternalDatabase.DbKinds kind = this.SelectedKind;
            if (IsFileKind(kind))
            {
                string path = this.fileTextBox.Text.Trim();
                // Every warning returns before anything is written, so the object stays unchanged
                // and the form stays open.
                if (path == string.Empty || !File.Exists(path))
                {
                    MessageBox.Show("データベースのファイルが見つかりません。", "警告", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                if (kind != ExternalDatabase.DbKinds.Csv && kind != ExternalDatabase.DbKinds.Txt && this.tableTextBox.Text.Trim() == string.Empty)
                {
                    MessageBox.Show("テーブル名を入力してください。", "警告", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                _externalDatabase.DbKind = kind;
                // The absolute path is always stored. The relative form is kept only in
                // RelativeDBPath.
                _externalDatabase.DatabaseName = Path.GetFullPath(path);
                _externalDatabase.ServerName = string.Empty;
                _externalDatabase.PathType = this.relativePathRadioButton.Checked ? PATH_TYPE.RELACTIVE : PATH_TYPE.FULL;
                _externalDatabase.RelativeDBPath = this.relativePathRadioButton.Checked
                    ? MakeRelativePath(_externalDatabase.CurrentPath, _externalDatabase.DatabaseName)
                    : string.Empty;
            }
            else
            {
                if (this.serverTextBox.Text.Trim() == string.Empty || this.tableTextBox.Text.Trim() == string.Empty)
                {
                    MessageBox.Show("サーバー名とテーブル名を入力してください。", "警告", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                _externalDatabase.DbKind = kind;
                _externalDatabase.ServerName = this.serverTextBox.Text.Trim();
                _externalDatabase.DatabaseName = this.databaseTextBox.Text.Trim();
                _externalDatabase.PathType = PATH_TYPE.FULL;
                _externalDatabase.RelativeDBPath = string.Empty;
            }
            // Values in disabled boxes are cleared, not kept. For example, turning on a trusted
            // connection erases the stored user and password. User and password are not trimmed.
            _externalDatabase.TableName = this.tableTextBox.Enabled ? this.tableTextBox.Text.Trim() : string.Empty;
            _externalDatabase.IsTrustedConnection = this.trustedCheckBox.Checked;
            _externalDatabase.UserId = this.userTextBox.Enabled ? this.userTextBox.Text : string.Empty;
            _externalDatabase.PassWord = this.passwordTextBox.Enabled ? this.passwordTextBox.Text : string.Empty;
            // PassWordSet is true only when a non-empty password was saved.
            _externalDatabase.PassWordSet = (_externalDatabase.PassWord != string.Empty);
            // DialogResult is set only after validation passed and all values were written.
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        /// <summary>
        /// ドキュメントの場所から見たデータベースのファイルの相対パスを作ります。作れなければ絶対パスを返します。
        /// </summary>
        private static string MakeRelativePath(string basePath, string path)
        {
            try
            {
                if (string.IsNullOrEmpty(basePath))
                {
                    return path;
                }
                // basePath may be a folder or a file. For a file, its containing folder is used.
                string baseDirectory = Directory.Exists(basePath) ? basePath : Path.GetDirectoryName(Path.GetFullPath(basePath));
                // Without a trailing separator, MakeRelativeUri treats the last folder as a file.
                // For example, "C:\docs" and "C:\docs\a.csv" would give "docs/a.csv" instead of
                // "a.csv".
                if (!baseDirectory.EndsWith(Path.DirectorySeparatorChar.ToString()))
                {
                    baseDirectory += Path.DirectorySeparatorChar;
                }
                Uri baseUri = new Uri(baseDirectory);
                Uri target = new Uri(Path.GetFullPath(path));
                // The URI escapes characters such as spaces ("%20") and uses '/'. Both are turned
                // back into a plain path for this platform.
                return Uri.UnescapeDataString(baseUri.MakeRelativeUri(target).ToString()).Replace('/', Path.DirectorySeparatorChar);
            }
            catch (Exception)
            {
                // On any failure the absolute path is returned, so RelativeDBPath is never left
                // without a value.
                return path;
            }
        }
    }
}
