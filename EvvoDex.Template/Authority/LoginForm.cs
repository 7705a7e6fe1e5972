using System;
using System.Windows.Forms;

namespace EvvoDex.Template.Authority
{
    /// <summary>
    /// 権限管理(管理モード)のドキュメントを開くときに、ユーザー ID とパスワードを入力する画面です。
    /// ID が admin のときは管理者、それ以外はデータベースのユーザーとして認証します。
    /// </summary>
    public partial class LoginForm : Form
    {
        private AuthorityManagement aManage;

        /// <summary>
        /// ログイン画面を作ります。
        /// </summary>
        /// <param name="authority">開こうとしているドキュメントの権限管理(データベースを設定済みのもの)</param>
        public LoginForm(AuthorityManagement authority)
        {
            InitializeComponent();
            this.aManage = authority;
        }

        /// <summary>
        /// 入力されたユーザー ID
        /// </summary>
        public string UserID
        {
            // The ID is trimmed, so an ID of only spaces reads as empty and is refused; the
            // password is passed exactly as typed.
            get { return this.idTextBox.Text.Trim(); }
            set { this.idTextBox.Text = value; }
        }

        /// <summary>
        /// 入力されたパスワード
        /// </summary>
        public string Password
        {
            get { return this.passTextBox.Text; }
            set { this.passTextBox.Text = value; }
        }

        /// <summary>
        /// 入力された ID とパスワードで認証します。
        /// </summary>
        /// <returns>認証できたとき true</returns>
        internal bool TryLogin()
        {
            // A missing authority or an empty ID fails without calling Certificate.
            if (this.aManage == null || this.UserID == string.Empty)
            {
                return false;
            }
            return this.aManage.Certificate(this.UserID, this.Password);
        }

        private void okButton_Click(object sender, EventArgs e)
        {
            if (!this.TryLogin())
            {
                MessageBox.Show(this, "ユーザー ID またはパスワードが正しくありません。", "ログイン", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                // The dialog stays open on failure, and selecting the password lets the next
                // typing replace it.
                this.passTextBox.SelectAll();
                this.passTextBox.Focus();
                return;
            }
            // OK is returned only after a successful login.
            this.DialogResult = DialogResult.OK;
            this.Close();
        }
    }
}
