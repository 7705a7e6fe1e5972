using System;
using System.Collections.Generic;
using System.Windows.Forms;
using EvvoDex.Template.Documents;

namespace EvvoDex.Template
{
    /// <summary>
    /// フォームを移動またはコピーする先(ドキュメントと挿入位置)を選ぶ画面です。
    /// 結果は渡された FormCopyAndMoveInfo の RegDocindex・InsertIndex・Copy に入ります。
    /// </summary>
    public partial class FormCopyAndMove : Form
    {
        /// <summary>末尾へ移動するときの挿入先の表示</summary>
        private const string LastPositionText = "(末尾へ移動)";

        private readonly FormCopyAndMoveInfo _info;
        private readonly int _tabCountLimit;
        /// <summary>
        /// Entry i holds the form names for docComboBox item i, so the two always have the same
        /// count and order.
        /// </summary>
        private readonly List<List<string>> _docForms = new List<List<string>>();

        /// <summary>
        /// 画面を初期化します。
        /// </summary>
        /// <param name="info">元のドキュメントの番号とフォーム名(入力)、移動・コピー先(結果)</param>
        /// <param name="tabCountLimit">ドキュメントあたりのフォーム数の上限(0 以下は上限なし)</param>
        public FormCopyAndMove(FormCopyAndMoveInfo info, int tabCountLimit)
        {
            if (info == null) throw new ArgumentNullException("info");
            InitializeComponent();
            _info = info;
            _tabCountLimit = tabCountLimit;

            // 移動先の候補：開いているドキュメント。元のドキュメントのフォームは編集中の一覧を使います。
            Binder binder = Binder.GetInstance();
            for (int i = 0; i < binder.DocCollection.Count; i++)
            {
                Document doc = binder.DocCollection[i];
                List<string> forms = new List<string>();
                // The source document uses the list being edited instead of its saved pages.
                if (i == info.BaseDocIndex && info.FormList != null)
                {
                    forms.AddRange(info.FormList);
                }
                else
                {
                    foreach (Page page in doc.Pages)
                    {
                        forms.Add(page.Name);
                    }
                }
                _docForms.Add(forms);
                this.docComboBox.Items.Add(doc.Name);
            }
            // The fallback entry keeps _docForms and the combo box the same length. An
            // out-of-range BaseDocIndex then falls back to item 0 below.
            if (this.docComboBox.Items.Count == 0)
            {
                // バインダにドキュメントが無いときは元のドキュメントだけを候補にします。
                _docForms.Add(info.FormList != null ? new List<string>(info.FormList) : new List<string>());
                this.docComboBox.Items.Add("(現在のドキュメント)");
            }

            int baseIndex = info.BaseDocIndex;
            if (baseIndex < 0 || baseIndex >= this.docComboBox.Items.Count)
            {
                baseIndex = 0;
            }
            // The index starts at -1, so this always raises docComboBox_SelectedIndexChanged,
            // which fills the form list.
            this.docComboBox.SelectedIndex = baseIndex;
        }

        private void docComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.formListBox.Items.Clear();
            int docIndex = this.docComboBox.SelectedIndex;
            if (docIndex < 0)
            {
                return;
            }
            foreach (string name in _docForms[docIndex])
            {
                this.formListBox.Items.Add(name);
            }
            // This entry sits at index = form count. Choosing it sets InsertIndex to the count,
            // which means "append".
            this.formListBox.Items.Add(LastPositionText);
            this.formListBox.SelectedIndex = 0;
        }

        private void okButton_Click(object sender, EventArgs e)
        {
            int docIndex = this.docComboBox.SelectedIndex;
            int insertIndex = this.formListBox.SelectedIndex;
            if (docIndex < 0 || insertIndex < 0)
            {
                MessageBox.Show(this, "移動先を選択してください。", "警告", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            bool copy = this.copyCheckBox.Checked;
            bool otherDoc = docIndex != _info.BaseDocIndex;
            int baseCount = _info.FormList != null ? _info.FormList.Count : 0;

            // 別のドキュメントへ移動すると元のドキュメントにフォームが残らない場合
            if (otherDoc && !copy && baseCount <= 1)
            {
                MessageBox.Show(this, "フォームが 1 つしかないため、別のドキュメントへは移動できません。\r\nコピーを作成してください。",
                    "警告", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            // 追加先のフォームの数が上限を超える場合
            if ((otherDoc || copy) && _tabCountLimit > 0 && _docForms[docIndex].Count + 1 > _tabCountLimit)
            {
                MessageBox.Show(this, string.Format("フォームの数が上限({0})を超えるため、{1}できません。", _tabCountLimit, copy ? "コピー" : "移動"),
                    "警告", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            // 同じドキュメント内の移動では、元のフォームを取り除いてから挿入するので末尾は一つ前になります。
            if (!otherDoc && !copy && insertIndex >= baseCount && baseCount > 0)
            {
                insertIndex = baseCount - 1;
            }

            // The results are written only on OK. Cancel leaves info unchanged.
            _info.RegDocindex = docIndex;
            _info.InsertIndex = insertIndex;
            _info.Copy = copy;
            this.DialogResult = DialogResult.OK;
            this.Close();
        }
    }
}
