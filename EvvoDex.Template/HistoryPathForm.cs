using System;
using System.Windows.Forms;

namespace EvvoDex.Template
{
    /// <summary>
    /// 印刷履歴を自動で保存するフォルダーを選ぶ画面です。
    /// </summary>
    public partial class HistoryPathForm : Form
    {
        public HistoryPathForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 保存先のフォルダー
        /// </summary>
        public string FilePath
        {
            get { return this.pathTextBox.Text; }
            // Null is stored as empty, so the getter never returns null and Trim in okButton_Click
            // cannot fail.
            set { this.pathTextBox.Text = value ?? string.Empty; }
        }

        private void browseButton_Click(object sender, EventArgs e)
        {
            using (FolderBrowserDialog dialog = new FolderBrowserDialog())
            {
                dialog.Description = "印刷履歴の保存先フォルダーを選択してください。";
                // Browsing starts from the folder currently typed.
                dialog.SelectedPath = this.FilePath;
                if (dialog.ShowDialog(this) == DialogResult.OK)
                {
                    this.FilePath = dialog.SelectedPath;
                }
            }
        }

        private void okButton_Click(object sender, EventArgs e)
        {
            // 空欄は受け付けない
            if (this.FilePath.Trim() == string.Empty)
            {
                MessageBox.Show("保存先フォルダーを指定してください。", "警告", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            this.DialogResult = DialogResult.OK;
            this.Close();
        }
    }
}
