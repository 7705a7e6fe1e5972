using EvvoDex.Template.Common;
using EvvoDex.Template.Database;

namespace EvvoDex.Template
{
    /// <summary>
    /// 名刺発行支援ツールの取り込み中に表示する処理中ダイアログの設定です。
    /// </summary>
    public class CardToolConfig : ProgressConfig
    {
        /// <summary>
        /// メッセージです。
        /// </summary>
        protected override void SetMessages()
        {
            this.messageList.Add("名刺発行支援ツールのデータを取り込んでいます。");
        }

        /// <summary>
        /// タイトルです。
        /// </summary>
        protected override void SetTitle()
        {
            this.title = "取り込み中";
        }

        /// <summary>
        /// 表示タイプです。
        /// </summary>
        protected override void SetType()
        {
            // Uses the view type without cancel, so this dialog gives the user no way to stop the
            // import.
            this.type = ProgressViewType.WithoutCancel;
        }

        /// <summary>
        /// ウィンドウのサイズです。
        /// </summary>
        protected override void SetSize()
        {
            // 他の処理中ダイアログと同じ大きさです。
            this.width = 316;
            this.height = 111;
        }
    }
}
