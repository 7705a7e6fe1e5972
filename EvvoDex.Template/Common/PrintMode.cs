namespace EvvoDex.Template.Common
{
    /// <summary>
    /// 描画・印刷のモードです。
    /// </summary>
    public enum PrintMode
    {
        /// <summary>
        /// 通常
        /// </summary>
        Normal,
        /// <summary>
        /// プレビュー
        /// </summary>
        Preview,
        /// <summary>
        /// フォーム
        /// </summary>
        Form,
        /// <summary>
        /// オーバーレイ
        /// </summary>
        Overlay,
    }
}
