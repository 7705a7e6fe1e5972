using System;
using System.IO;
using System.Windows.Forms;

namespace EvvoDex.Template.Database
{
    /// <summary>
    /// 名刺作成支援ツールから取り込むファイル(フォーム・データベース・パスワード)を選ぶ画面です。
    /// </summary>
    public partial class CardToolImportForm : Form
    {
        /// <summary>
        /// 名刺作成支援ツールの取り込み画面を作ります。
        /// </summary>
        public CardToolImportForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 差し込みデータのファイル
        /// </summary>
        public string DbPath
        {
            get { return this.dbPathTextBox.Text.Trim(); }
            set { this.dbPathTextBox.Text = value; }
        }

        /// <summary>
        /// フォームのファイル
        /// </summary>
        public string FormPath
        {
            get { return this.formPathTextBox.Text.Trim(); }
            set { this.formPathTextBox.Text = value; }
        }

        /// <summary>
        /// パスワードのファイル(Users.MDB)
        /// </summary>
        public string PassPath
        {
            get { return this.passPathTextBox.Text.Trim(); }
            set { this.passPathTextBox.Text = value; }
        }

        private void formBrowseButton_Click(object sender, EventArgs e)
        {
            this.Browse(this.formPathTextBox, "すべてのファイル (*.*)|*.*");
        }

        private void dbBrowseButton_Click(object sender, EventArgs e)
        {
            this.Browse(this.dbPathTextBox, "データベース ファイル (*.mdb;*.csv)|*.mdb;*.csv|すべてのファイル (*.*)|*.*");
        }

        private void passBrowseButton_Click(object sender, EventArgs e)
        {
            this.Browse(this.passPathTextBox, "パスワード ファイル (Users.MDB)|*.mdb|すべてのファイル (*.*)|*.*");
        }

        private void Browse(TextBox textBox, string filter)
        {
            using (OpenFileDialog dialog = new OpenFileDialog())
            {
                dialog.Filter = filter;
                string path = textBox.Text.Trim();
                if (path != string.Empty && File.Exists(path))
                {
                    dialog.InitialDirectory = Path.GetDirectoryName(Path.GetFullPath(path));
                }
                if (dialog.ShowDialog(this) == DialogResult.OK)
                {
                    textBox.Text = dialog.FileName;
                }
            }
        }

        private void okButton_Click(object sender, EventArgs e)
        {
            if (!File.Exists(this.FormPath) || !File.Exists(this.DbPath))
            {
                MessageBox.Show("フォームとデータベースのファイルを指定してください。", "警告", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            this.DialogResult = DialogResult.OK;
            this.Close();
        }
    }
}
