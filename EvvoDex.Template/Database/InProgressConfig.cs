using EvvoDex.Template.Common;
using EvvoDex.Core;

namespace EvvoDex.Template.Database
{
    /// <summary>
    /// 処理中の設定クラス
    /// </summary>
    public class InProgressConfig : ProgressConfig
    {
        /// <summary>
        /// メッセージリストです。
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
            // Index 0 matches MsgList.Default; keep list order aligned with the enum.
            this.messageList.Add("処理中です。");
        }

        /// <summary>
        /// タイトルです。
        /// </summary>
        protected override void SetTitle()
        {
            this.title = "処理中";
        }

        /// <summary>
        /// 表示タイプです。
        /// </summary>
        protected override void SetType()
        {
            // Repeats the base default, so this dialog never offers cancel.
            this.type = ProgressViewType.WithoutCancel;
        }

        /// <summary>
        /// ウィンドウのサイズです。
        /// </summary>
        protected override void SetSize()
        {
            // 316 by 111, the same size as the import and query dialogs.
            this.width = 316;
            this.height = 111;
        }
    }
}
