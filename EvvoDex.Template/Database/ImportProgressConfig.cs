/*
 * Configures the import or loading progress window through the setup hooks that the base
 * constructor calls in order: messages, title, display type, size. The message and title depend on
 * UserSettings.Current.ReferenceDBSetting, so that setting must hold its value before
 * construction.
 */
using EvvoDex.Template.Common;
using EvvoDex.Core;

namespace EvvoDex.Template.Database
{
    /// <summary>
    /// 読み込み中/インポートの設定クラス
    /// </summary>
    public class ImportProgressConfig : ProgressConfig
    {
        /// <summary>
        /// 読み込み中/インポートの種類です。
        /// </summary>
        public enum MsgList : int
        {
            /// <summary>
            /// 初期化
            /// </summary>
            Default,
        }

        /// <summary>
        /// メッセージです。
        /// </summary>
        protected override void SetMessages()
        {
            // The setting is read only once, at construction, so a later change does not alter an
            // existing instance's message.
            if (UserSettings.Current.ReferenceDBSetting)
            {
                // データベースをインポートしています。
                this.messageList.Add("データベースをインポートしています。");
            }
            else
            {
                // データベースを読み込んでいます。
                this.messageList.Add("データベースを読み込んでいます。");
            }
        }

        /// <summary>
        /// タイトルです。
        /// </summary>
        protected override void SetTitle()
        {
            // Checks the same setting as the message, so title and message always match.
            if (UserSettings.Current.ReferenceDBSetting)
            {
                // インポート中
                this.title = "インポート中";
            }
            else
            {
                // 読み込み中
                this.title = "読み込み中";
            }
        }

        /// <summary>
        /// 表示タイプです。
        /// </summary>
        protected override void SetType()
        {
            this.type = ProgressViewType.WithoutCancel;
        }

        /// <summary>
        /// ウィンドウのサイズです。
        /// </summary>
        protected override void SetSize()
        {
            // Same 316 by 111 size as the other progress configs.
            this.width = 316;
            this.height = 111;
        }
    }
}
