using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace EvvoDex.Template.Option
{
    /// <summary>
    /// 権限管理の制限ユーザーが、自分のレコードのうち編集を許可された項目を編集する画面です。
    /// </summary>
    public partial class LimitUserEditForm : Form
    {
        private List<string> records = new List<string>();
        private bool isModified;

        /// <summary>
        /// レコードの編集画面を作ります。
        /// </summary>
        /// <param name="columns">編集できる項目名</param>
        /// <param name="values">項目の現在の値(columns と同じ順)</param>
        /// <param name="loginUser">ログインしているユーザー</param>
        public LimitUserEditForm(List<string> columns, List<string> values, string loginUser)
        {
            InitializeComponent();
            if (!string.IsNullOrEmpty(loginUser))
            {
                this.Text = this.Text + " - " + loginUser;
            }
            if (columns != null)
            {
                for (int i = 0; i < columns.Count; i++)
                {
                    // A short or null values list gives empty strings, so every column still gets
                    // a row and records stays index-aligned with the grid rows.
                    string value = (values != null && i < values.Count) ? values[i] : string.Empty;
                    this.recordDataGridView.Rows.Add(columns[i], value);
                    this.records.Add(value);
                }
            }
        }

        /// <summary>
        /// 編集後の値(項目と同じ順)
        /// </summary>
        public List<string> Records
        {
            get { return records; }
        }

        /// <summary>
        /// 値が変更されたかどうか
        /// </summary>
        public bool IsModified
        {
            get { return isModified; }
        }

        private void okButton_Click(object sender, EventArgs e)
        {
            // Commits the cell still being typed in; without this the last edit would not yet be
            // in Cells[1].Value.
            this.recordDataGridView.EndEdit();
            List<string> edited = new List<string>();
            for (int i = 0; i < this.recordDataGridView.Rows.Count; i++)
            {
                object value = this.recordDataGridView.Rows[i].Cells[1].Value;
                string text = (value != null) ? value.ToString() : string.Empty;
                // A null cell reads as empty, so an empty original value left empty does not count
                // as a change.
                if (i < this.records.Count && this.records[i] != text)
                {
                    this.isModified = true;
                }
                edited.Add(text);
            }
            // From here Records returns the edited values, one per grid row.
            this.records = edited;
            this.DialogResult = DialogResult.OK;
            this.Close();
        }
    }
}
