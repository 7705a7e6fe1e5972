using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using EvvoDex.Template.Authority;

namespace EvvoDex.Template.Representation
{
    /// <summary>
    /// ログインしているユーザー(得意先)の代行者を選ぶ画面です。
    /// </summary>
    public partial class RepresentationForm : Form
    {
        private Representation rep;
        private DataTable dbTable = new DataTable();
        private AuthorityManagement aManage;

        /// <summary>
        /// 代行者の設定画面を作ります。
        /// </summary>
        /// <param name="representation">現在の代行者の設定。まだ無ければ null</param>
        public RepresentationForm(Representation representation)
        {
            InitializeComponent();
            this.rep = representation;
        }

        /// <summary>
        /// 代行者の設定。OK で閉じたときは選んだ代行者が入っています。
        /// </summary>
        public Representation Rep
        {
            get { return rep; }
        }

        /// <summary>
        /// 代行者を選ぶデータベース
        /// </summary>
        public DataTable DbTable
        {
            get { return dbTable; }
            // A null table is replaced by an empty one, so the column loop in Load always has a
            // table to walk and then finds no candidates.
            set { dbTable = (value != null) ? value : new DataTable(); }
        }

        /// <summary>
        /// 権限管理
        /// </summary>
        public AuthorityManagement AManage
        {
            get { return aManage; }
            set { aManage = value; }
        }

        private void RepresentationForm_Load(object sender, EventArgs e)
        {
            // Without AManage the client is an empty string, and every non-empty ID in the table
            // becomes a candidate.
            string loginUser = (this.aManage != null) ? this.aManage.LoginUser : string.Empty;
            if (this.rep == null)
            {
                this.rep = new Representation();
                this.rep.Client = loginUser;
            }
            this.clientTextBox.Text = this.rep.Client;

            // 代行者の候補は、データベースのユーザー ID の列にある自分以外のユーザーです。
            List<string> users = new List<string>();
            string idColumnName = (this.aManage != null) ? this.aManage.GetIdColumnName() : null;
            int idIndex = -1;
            for (int i = 0; i < this.dbTable.Columns.Count; i++)
            {
                // The ID column is matched by Caption, not ColumnName, and the first match wins.
                if (idColumnName != null && this.dbTable.Columns[i].Caption == idColumnName)
                {
                    idIndex = i;
                    break;
                }
            }
            if (idIndex >= 0)
            {
                foreach (DataRow row in this.dbTable.Rows)
                {
                    string user = Convert.ToString(row[idIndex]);
                    // Blank IDs, the client itself and repeats are skipped; order of first
                    // appearance is kept.
                    if (user != string.Empty && user != this.rep.Client && !users.Contains(user))
                    {
                        users.Add(user);
                    }
                }
            }
            // The leading blank entry lets either slot be left unset.
            this.representer1ComboBox.Items.Add(string.Empty);
            this.representer2ComboBox.Items.Add(string.Empty);
            foreach (string user in users)
            {
                this.representer1ComboBox.Items.Add(user);
                this.representer2ComboBox.Items.Add(user);
            }
            string[] representers = this.rep.Representer;
            // A shorter or null Representer array leaves the missing slots blank. Text is set
            // directly, so a stored name absent from the list still shows.
            this.representer1ComboBox.Text = (representers != null && representers.Length > 0) ? representers[0] : string.Empty;
            this.representer2ComboBox.Text = (representers != null && representers.Length > 1) ? representers[1] : string.Empty;
        }

        private void okButton_Click(object sender, EventArgs e)
        {
            string first = this.representer1ComboBox.Text.Trim();
            string second = this.representer2ComboBox.Text.Trim();
            // Two blank slots are allowed; an identical non-blank pair keeps the dialog open. The
            // comparison is case-sensitive.
            if (first != string.Empty && first == second)
            {
                MessageBox.Show("同じ代行者を二つ選ぶことはできません。", "警告", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            // A new object is built, so the one passed in is never changed; Representer always has
            // two entries, either possibly empty.
            Representation result = new Representation();
            result.Client = this.rep.Client;
            result.Representer = new string[] { first, second };
            this.rep = result;
            this.DialogResult = DialogResult.OK;
            this.Close();
        }
    }
}
