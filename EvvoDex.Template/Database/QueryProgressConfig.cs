using EvvoDex.Template.Common;
using EvvoDex.Core;

namespace EvvoDex.Template.Database
{
    /// <summary>
    /// 抽出中処理の設定クラス
    /// </summary>
    public class QueryProgressConfig : ProgressConfig
    {
        /// <summary>
        /// 抽出中の種類です。
        /// </summary>
        public enum MsgList : int
        {
            /// <summary>
            /// 初期化
            /// </summary>
            Default,

            /// <summary>
            /// キャンセル
            /// </summary>
            Cancel,
        }

        /// <summary>
        /// メッセージです。
        /// </summary>
        protected override void SetMessages()
        {
            //抽出を実行しています。
            this.messageList.Add("抽出を実行しています。");

            //抽出をキャンセルしています。
            this.messageList.Add("抽出をキャンセルしています。");
        }

        /// <summary>
        /// タイトルです。
        /// </summary>
        protected override void SetTitle()
        {
            //抽出中
            this.title = "抽出中";
        }

        /// <summary>
        /// 表示タイプです。
        /// </summary>
        protected override void SetType()
        {
            // The type stays WithoutCancel even though a cancelling message exists; that message
            // is picked by index, not by this type.
            this.type = ProgressViewType.WithoutCancel;
        }

        /// <summary>
        /// ウィンドウのサイズです。
        /// </summary>
        protected override void SetSize()
        {
            // Kept equal to the other configurations so every progress dialog has the same
            // footprint.
            this.width = 316;
            this.height = 111;
        }
    }
}
