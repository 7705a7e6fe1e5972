using System;
using System.Windows.Forms;

using EvvoDex.Template.Common;
using EvvoDex.Template.Database;

namespace EvvoDex.Template
{
    /// <summary>
    /// 処理中に表示するダイアログです。表示の内容は ProgressConfig から取り、
    /// AppShareCommand.dbImportClose が true になると自分で閉じます。
    /// </summary>
    public partial class ProgressDialog : Form
    {
        /// <summary>
        /// 表示の設定
        /// </summary>
        private readonly ProgressConfig _config;

        /// <summary>
        /// ProgressDialog の新しいインスタンスを初期化します。
        /// </summary>
        /// <param name="config">表示の設定</param>
        public ProgressDialog(ProgressConfig config)
        {
            InitializeComponent();
            _config = config;
            if (config != null)
            {
                if (!string.IsNullOrEmpty(config.Title))
                {
                    this.Text = config.Title;
                }
                // When a config is given, its MessageList must not be null; only the first message
                // is shown.
                if (config.MessageList.Count > 0)
                {
                    this.messageLabel.Text = config.MessageList[0];
                }
                // The size is changed only when both values are positive; otherwise the designer
                // size is kept.
                if (config.Width > 0 && config.Height > 0)
                {
                    this.Size = new System.Drawing.Size(config.Width, config.Height);
                }
                // 取消ボタンは取消できる種類のときだけ表示します。
                this.cancelButton.Visible = config.Type != ProgressViewType.WithoutCancel;
            }
        }

        /// <summary>
        /// 表示されたら終了の監視を始めます。
        /// </summary>
        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            // The timer is started before the first check, so the Stop in CheckClose also stops it
            // when the flag is already set.
            this.closeTimer.Start();
            // This checks at once, so a job that has already finished closes the dialog without
            // waiting for the first 100 ms tick.
            this.CheckClose();
        }

        private void closeTimer_Tick(object sender, EventArgs e)
        {
            this.CheckClose();
        }

        /// <summary>
        /// 処理が終わっていれば閉じます。
        /// </summary>
        private void CheckClose()
        {
            if (AppShareCommand.dbImportClose)
            {
                this.closeTimer.Stop();
                this.DialogResult = DialogResult.OK;
                this.Close();
            }
        }

        private void cancelButton_Click(object sender, EventArgs e)
        {
            if (_config != null)
            {
                // Cancel only raises the flag; the dialog stays open until dbImportClose is set.
                // The button is disabled so that it acts only once.
                _config.Cancel = true;
            }
            this.cancelButton.Enabled = false;
        }
    }
}
