using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace EvvoDex.Template
{
    /// <summary>
    /// 代行印刷する依頼者と部数を選ぶ画面です。
    /// </summary>
    public partial class ClientListForm : Form
    {
        /// <summary>
        /// 依頼者の名前
        /// </summary>
        private List<string> clients;

        public ClientListForm(List<string> clients)
        {
            InitializeComponent();
            // A null list is treated as empty, and the grid then shows no rows.
            this.clients = clients ?? new List<string>();
        }

        /// <summary>
        /// 選んだ依頼者の位置（依頼者のリストの中の位置）
        /// </summary>
        public List<int> SelectIndex { get; private set; } = new List<int>();

        /// <summary>
        /// 選んだ依頼者ごとの部数（SelectIndex と同じ順）
        /// </summary>
        public List<int> CopiesNum { get; private set; } = new List<int>();

        /// <summary>
        /// 自分の分の部数。0 は印刷しない
        /// </summary>
        public int MyPrintNum { get; private set; }

        private void ClientListForm_Load(object sender, EventArgs e)
        {
            this.clientGridView.Rows.Clear();
            foreach (string client in this.clients)
            {
                // Every client starts selected, with one copy.
                this.clientGridView.Rows.Add(true, client, 1);
            }
        }

        private void okButton_Click(object sender, EventArgs e)
        {
            List<int> selectIndex = new List<int>();
            List<int> copiesNum = new List<int>();
            for (int i = 0; i < this.clientGridView.Rows.Count; i++)
            {
                DataGridViewRow row = this.clientGridView.Rows[i];
                // A select cell whose value is not a bool counts as unselected, just like false.
                if (!(row.Cells[this.selectColumn.Index].Value is bool) || !(bool)row.Cells[this.selectColumn.Index].Value)
                {
                    continue;
                }
                int copies;
                object value = row.Cells[this.copiesColumn.Index].Value;
                // The copies cell holds text, so it is parsed and kept to 1 to 9999, the same
                // maximum as the own-copies box. On the first bad row the cell gets focus and the
                // dialog stays open.
                if (value == null || !int.TryParse(value.ToString(), out copies) || copies < 1 || copies > 9999)
                {
                    MessageBox.Show("部数には 1 から 9999 までの数値を入力してください。", "警告", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    this.clientGridView.CurrentCell = row.Cells[this.copiesColumn.Index];
                    return;
                }
                selectIndex.Add(i);
                copiesNum.Add(copies);
            }
            // Selecting no clients is allowed only when a nonzero number of own copies is set.
            if (selectIndex.Count == 0 && this.myCopiesNumericUpDown.Value == 0)
            {
                MessageBox.Show("印刷する依頼者を選択してください。", "警告", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            // The results are replaced only after every row is valid, so a rejected OK leaves the
            // earlier values unchanged.
            this.SelectIndex = selectIndex;
            this.CopiesNum = copiesNum;
            this.MyPrintNum = (int)this.myCopiesNumericUpDown.Value;
            this.DialogResult = DialogResult.OK;
            this.Close();
        }
    }
}
