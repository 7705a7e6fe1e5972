using System;
using System.Collections.Generic;
using System.Windows.Forms;
using EvvoDex.Template.Authority;
using EvvoDex.Template.Parts;

namespace EvvoDex.Template
{
    /// <summary>
    /// 管理モード(制限ユーザーが編集できる項目と固定テキスト)を設定する画面です。
    /// </summary>
    public partial class ManagementSettingForm : Form
    {
        private AuthorityManagement authority;
        private bool isModified;

        /// <summary>
        /// 管理モードの設定画面を作ります。
        /// </summary>
        /// <param name="authority">権限管理</param>
        /// <param name="columnNames">データベースの列の見出し(「A : 項目名」)</param>
        /// <param name="fixedTexts">編集を許可できる固定テキスト</param>
        public ManagementSettingForm(AuthorityManagement authority, string[] columnNames, List<FieldText> fixedTexts)
        {
            InitializeComponent();
            // A null authority is replaced, so Authority is never null.
            this.authority = (authority != null) ? authority : new AuthorityManagement();

            this.managementCheckBox.Checked = this.authority.ManagementMode;
            if (columnNames != null)
            {
                foreach (string header in columnNames)
                {
                    string name = EvvoDex.Template.Printing.PrintCommonMethod.RejectColmunHeader(header);
                    // Headers reduced to empty and repeated names are skipped, so each name
                    // appears once.
                    if (name != string.Empty && !this.columnsCheckedListBox.Items.Contains(name))
                    {
                        this.columnsCheckedListBox.Items.Add(name, this.authority.EditableColumns.Contains(name));
                    }
                }
            }
            this.fixTextCheckBox.Checked = this.authority.BFixTextEditable;
            if (fixedTexts != null)
            {
                foreach (FieldText text in fixedTexts)
                {
                    if (!string.IsNullOrEmpty(text.Name) && !this.fixTextCheckedListBox.Items.Contains(text.Name))
                    {
                        this.fixTextCheckedListBox.Items.Add(text.Name, this.authority.EditableFixedText.Contains(text.Name));
                    }
                }
            }
            // Setting Checked above raises CheckedChanged only when the value changes, so the
            // initial enabled state is applied here.
            this.UpdateControlState();
        }

        /// <summary>
        /// 設定した権限管理
        /// </summary>
        public AuthorityManagement Authority
        {
            get { return authority; }
        }

        /// <summary>
        /// 設定が変更されたかどうか
        /// </summary>
        public bool IsModified
        {
            get { return isModified; }
        }

        private void UpdateControlState()
        {
            this.columnsCheckedListBox.Enabled = this.managementCheckBox.Checked;
            this.fixTextCheckBox.Enabled = this.managementCheckBox.Checked;
            // The fixed-text list needs both check boxes checked.
            this.fixTextCheckedListBox.Enabled = this.managementCheckBox.Checked && this.fixTextCheckBox.Checked;
        }

        private void checkBox_CheckedChanged(object sender, EventArgs e)
        {
            this.UpdateControlState();
        }

        private void okButton_Click(object sender, EventArgs e)
        {
            List<string> columns = new List<string>();
            foreach (object item in this.columnsCheckedListBox.CheckedItems)
            {
                columns.Add(item.ToString());
            }
            List<string> texts = new List<string>();
            foreach (object item in this.fixTextCheckedListBox.CheckedItems)
            {
                texts.Add(item.ToString());
            }

            // Compared before the authority is overwritten below. isModified is only ever set to
            // true, never reset.
            if (this.authority.ManagementMode != this.managementCheckBox.Checked
                || this.authority.BFixTextEditable != this.fixTextCheckBox.Checked
                || !SameItems(this.authority.EditableColumns, columns)
                || !SameItems(this.authority.EditableFixedText, texts))
            {
                this.isModified = true;
            }
            this.authority.ManagementMode = this.managementCheckBox.Checked;
            // Rebuilt from the checked items alone, so stored names absent from columnNames are
            // dropped. Disabled lists keep their checks, so they are saved even with management
            // mode off.
            this.authority.EditableColumns = columns;
            this.authority.BFixTextEditable = this.fixTextCheckBox.Checked;
            this.authority.EditableFixedText = texts;
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        /// <summary>
        /// Order matters here, so ["A","B"] against ["B","A"] counts as different. A null a always
        /// counts as different; b is always a list built in okButton_Click.
        /// </summary>
        private static bool SameItems(List<string> a, List<string> b)
        {
            if (a == null || a.Count != b.Count)
            {
                return false;
            }
            for (int i = 0; i < a.Count; i++)
            {
                if (a[i] != b[i])
                {
                    return false;
                }
            }
            return true;
        }
    }
}
