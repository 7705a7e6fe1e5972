using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using EvvoDex.Template.Common;

namespace EvvoDex.Template
{
    /// <summary>
    /// 印刷履歴に記録するデータベースの列を選ぶ画面です。
    /// </summary>
    public partial class HistoryRecordColumn : Form
    {
        public HistoryRecordColumn()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 印刷履歴に記録する列名
        /// </summary>
        public string[] HistoryInfo { get; set; } = new string[0];

        /// <summary>
        /// データベースの列名
        /// </summary>
        public List<string> DbColumns { get; set; } = new List<string>();

        /// <summary>
        /// OK で閉じて記録する列が変わった
        /// </summary>
        public bool IsModified { get; private set; }

        private void HistoryRecordColumn_Load(object sender, EventArgs e)
        {
            // A null HistoryInfo counts as no columns selected.
            string[] selected = this.HistoryInfo ?? new string[0];
            this.columnCheckedListBox.Items.Clear();
            if (this.DbColumns != null)
            {
                foreach (string column in this.DbColumns)
                {
                    // Selected names missing from DbColumns are dropped. OK then reports
                    // IsModified.
                    this.columnCheckedListBox.Items.Add(column, selected.Contains(column));
                }
            }
        }

        /// <summary>
        /// 印刷履歴の一件が持つレコード情報の数(HistoryParts.RecordInfo、CSV の差込情報1～5)までしか選べません。
        /// </summary>
        private void columnCheckedListBox_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            // ItemCheck fires before the state changes, so the count excludes this item. With a
            // limit of 5, a fifth check is allowed and a sixth is reverted. Unchecking is never
            // blocked.
            if (e.NewValue == CheckState.Checked && this.columnCheckedListBox.CheckedItems.Count >= new HistoryParts().RecordInfo.Length)
            {
                e.NewValue = e.CurrentValue;
            }
        }

        private void okButton_Click(object sender, EventArgs e)
        {
            string[] checkedColumns = this.columnCheckedListBox.CheckedItems.Cast<object>().Select(item => item.ToString()).ToArray();
            // Order-sensitive: the checked items follow DbColumns order, so the same names in a
            // different order count as modified.
            this.IsModified = !checkedColumns.SequenceEqual(this.HistoryInfo ?? new string[0]);
            this.HistoryInfo = checkedColumns;
            this.DialogResult = DialogResult.OK;
            this.Close();
        }
    }
}
