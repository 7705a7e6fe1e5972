using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;

namespace EvvoDex.Template.Authority
{
    /// <summary>
    /// 権限管理(ユーザー ID・パスワードの項目と、項目ごとの表示・編集の許可)を設定する画面です。
    /// </summary>
    public partial class AuthoritySettingForm : Form
    {
        private AuthorityManagement aManage;
        private List<string> dbColumns = new List<string>();
        private DataTable table = new DataTable();
        private bool isModified;

        /// <summary>
        /// 権限管理の設定画面を作ります。
        /// </summary>
        /// <param name="authority">現在の権限管理</param>
        public AuthoritySettingForm(AuthorityManagement authority)
        {
            InitializeComponent();
            // A null authority is replaced by a new one, so AManage is never null.
            this.aManage = (authority != null) ? authority : new AuthorityManagement();
        }

        /// <summary>
        /// 設定した権限管理
        /// </summary>
        public AuthorityManagement AManage
        {
            get { return aManage; }
        }

        /// <summary>
        /// 名刺作成支援ツールから取り込んだ直後の設定かどうか
        /// </summary>
        public bool CardToolImport { get; set; }

        /// <summary>
        /// データベースの項目名
        /// </summary>
        public List<string> DbColumns
        {
            get { return dbColumns; }
            // A null value becomes an empty list. DbColumns and Table must be set before the form
            // loads, because Load reads them once.
            set { dbColumns = (value != null) ? value : new List<string>(); }
        }

        /// <summary>
        /// データベース(抽出で外れた行も含む)
        /// </summary>
        public DataTable Table
        {
            get { return table; }
            set { table = (value != null) ? value : new DataTable(); }
        }

        /// <summary>
        /// 設定が変更されたかどうか
        /// </summary>
        public bool IsModified
        {
            get { return isModified; }
        }

        private void AuthoritySettingForm_Load(object sender, EventArgs e)
        {
            this.managementCheckBox.Checked = this.aManage.ManagementMode;
            this.idComboBox.Items.AddRange(this.dbColumns.ToArray());
            this.passComboBox.Items.Add(NoPassColumn);
            this.passComboBox.Items.AddRange(this.dbColumns.ToArray());

            string idColumn = this.aManage.GetIdColumnName();
            // A saved ID column missing from the database leaves no selection. OK then refuses
            // while management is on.
            if (idColumn != null && this.idComboBox.Items.Contains(idColumn))
            {
                this.idComboBox.SelectedItem = idColumn;
            }
            string passColumn = this.aManage.GetPassColumnName();
            // A missing or unknown password column falls back to NoPassColumn.
            this.passComboBox.SelectedItem = (passColumn != null && this.passComboBox.Items.Contains(passColumn)) ? passColumn : NoPassColumn;

            List<string> visible = this.aManage.GetVisibleColumns();
            List<string> editable = this.aManage.GetEditableColumns();
            foreach (string column in this.dbColumns)
            {
                // Rows are added in dbColumns order. ApplySettings relies on that order.
                this.columnsDataGridView.Rows.Add(column, visible.Contains(column), editable.Contains(column));
            }
            this.UpdateControlState();
        }

        /// <summary>パスワードの項目を使わないときの表示</summary>
        private const string NoPassColumn = "(なし)";

        private void UpdateControlState()
        {
            bool enabled = this.managementCheckBox.Checked;
            this.idComboBox.Enabled = enabled;
            this.passComboBox.Enabled = enabled;
            this.adminPassTextBox.Enabled = enabled;
            this.columnsDataGridView.Enabled = enabled;
        }

        private void managementCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            this.UpdateControlState();
        }

        private void okButton_Click(object sender, EventArgs e)
        {
            // Commits a checkbox edit still in progress, so ApplySettings reads the ticked value.
            this.columnsDataGridView.EndEdit();
            // The ID column is required only when management is on. This guarantees a selected
            // item on that path in ApplySettings.
            if (this.managementCheckBox.Checked && this.idComboBox.SelectedItem == null)
            {
                MessageBox.Show("ユーザー ID の項目を選んでください。", "警告", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            this.ApplySettings();
            // Set on every OK, even when nothing in the form was changed.
            this.isModified = true;
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        /// <summary>
        /// 画面の設定を権限管理に書き込みます。
        /// </summary>
        private void ApplySettings()
        {
            this.aManage.ManagementMode = this.managementCheckBox.Checked;
            // Turning management off returns early, so the column, ID, password and admin password
            // settings are not written.
            if (!this.aManage.ManagementMode)
            {
                // 権限管理を外すときは、設定を初期の状態に戻します。
                this.aManage.ClearManagement();
                this.aManage.DbColmns = new List<string>(this.dbColumns);
                return;
            }

            // 列の設定はデータベースの列の順に作り直します(列の位置は表示・ログインの検索で使われます)。
            List<ColumnSetting> settings = new List<ColumnSetting>();
            List<string> editable = new List<string>();
            // Settings are built in grid row order, which is database column order.
            foreach (DataGridViewRow row in this.columnsDataGridView.Rows)
            {
                if (row.IsNewRow)
                {
                    continue;
                }
                ColumnSetting setting = new ColumnSetting();
                setting.name = Convert.ToString(row.Cells[this.nameColumn.Index].Value);
                // An unset or DBNull cell counts as unchecked.
                setting.view = IsChecked(row.Cells[this.viewColumn.Index].Value);
                setting.edit = IsChecked(row.Cells[this.editColumn.Index].Value);
                settings.Add(setting);
                if (setting.edit)
                {
                    editable.Add(setting.name);
                }
            }
            // Taken before CancellationAttrib and SetColumns, so the check reflects the settings
            // as they were before this apply.
            bool hadRepresentation = this.aManage.IsCheckRepresentation();
            this.aManage.CCollection.CancellationAttrib();
            this.aManage.SetColumns(settings);
            this.aManage.SetIDColumn(Convert.ToString(this.idComboBox.SelectedItem));

            string passColumn = Convert.ToString(this.passComboBox.SelectedItem);
            // Convert.ToString(null) gives an empty string, so no selection is treated like
            // "(なし)".
            if (passColumn != string.Empty && passColumn != NoPassColumn)
            {
                this.aManage.SetPassColumn(passColumn);
                this.aManage.UseDBPass = true;
            }
            else
            {
                this.aManage.UseDBPass = false;
            }

            // 代行者の列がデータベースにあれば(または設定済みであれば)代行者の列として扱います。
            if (hadRepresentation
                || this.dbColumns.Contains(Properties.Resources.Representation1)
                || this.dbColumns.Contains(Properties.Resources.Representation2))
            {
                this.aManage.SetRepColumn();
            }

            // 管理者のパスワードは入力されたときだけ変えます(画面には今のパスワードを表示しません)。
            if (this.adminPassTextBox.Text != string.Empty)
            {
                this.aManage.Adps = this.adminPassTextBox.Text;
            }
            // Only the names of columns ticked for editing, in grid order.
            this.aManage.EditableColumns = editable;
            this.aManage.DbColmns = new List<string>(this.dbColumns);
        }

        /// <summary>
        /// チェックボックスのセルの値がチェックされているかどうか
        /// </summary>
        private static bool IsChecked(object value)
        {
            return value is bool && (bool)value;
        }
    }
}
