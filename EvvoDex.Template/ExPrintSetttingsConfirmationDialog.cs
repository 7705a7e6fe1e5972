using System;
using System.Windows.Forms;

namespace EvvoDex.Template
{
    /// <summary>
    /// 拡張印刷設定で印刷する前の確認のメッセージです。次回から表示しないこともできます。
    /// </summary>
    public partial class ExPrintSetttingsConfirmationDialog : Form
    {
        public ExPrintSetttingsConfirmationDialog()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Unchecked leaves the stored setting as it was; this dialog only ever sets it to true,
        /// never clears it.
        /// </summary>
        private void okButton_Click(object sender, EventArgs e)
        {
            // 「次回から表示しない」を選んだときは、ユーザー設定に残す
            if (this.notShowCheckBox.Checked)
            {
                UserSettings.Current.ShowExPrintMessageSetting = true;
            }
            this.DialogResult = DialogResult.OK;
            this.Close();
        }
    }
}
