using System;
using System.Windows.Forms;

using EvvoDex.Template.Documents;

namespace EvvoDex.Template
{
    /// <summary>
    /// フォーム（タブ）の名前を変えるダイアログです。
    /// </summary>
    public partial class TabRename : Form
    {
        /// <summary>
        /// 名前を変えるフォームを持つドキュメント
        /// </summary>
        private readonly Document _document;

        /// <summary>
        /// 変える前の名前
        /// </summary>
        private string _originalName = string.Empty;

        /// <summary>
        /// TabRename の新しいインスタンスを初期化します。
        /// </summary>
        /// <param name="document">名前を変えるフォームを持つドキュメント</param>
        public TabRename(Document document)
        {
            InitializeComponent();
            _document = document;
        }

        /// <summary>
        /// フォームの名前
        /// </summary>
        public string PageName
        {
            // The text is trimmed, so a name of only spaces reads as empty and okButton_Click
            // rejects it.
            get { return this.nameTextBox.Text.Trim(); }
            set
            {
                // Null is stored as empty, so the comparison with PageName in okButton_Click never
                // meets null.
                _originalName = value ?? string.Empty;
                this.nameTextBox.Text = _originalName;
            }
        }

        /// <summary>
        /// 表示されたら名前を選択します。
        /// </summary>
        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            this.nameTextBox.SelectAll();
            this.nameTextBox.Focus();
        }

        private void okButton_Click(object sender, EventArgs e)
        {
            string name = this.PageName;
            if (name.Length == 0)
            {
                MessageBox.Show("フォーム名を入力してください。", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            // An unchanged name skips the lookup, since the page being renamed would match itself.
            // The match is exact and case-sensitive.
            if (name != _originalName && this.ExistsName(name))
            {
                MessageBox.Show("同じ名前のフォームがあります。別の名前を入力してください。", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            // okButton has no DialogResult of its own, so the dialog stays open after either
            // warning above.
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        /// <summary>
        /// ドキュメントに同じ名前のフォームがあれば true を返します。
        /// </summary>
        private bool ExistsName(string name)
        {
            // Without a document or page list, no name can clash.
            if (_document == null || _document.Pages == null)
            {
                return false;
            }
            for (int i = 0; i < _document.Pages.Count; i++)
            {
                Page page = _document.Pages[i];
                if (page != null && page.Name == name)
                {
                    return true;
                }
            }
            return false;
        }
    }
}
