namespace EvvoDex.Template
{
    /// <summary>
    /// 製品の種類（エディション）です。
    /// </summary>
    public enum PRODUCT_TYPE
    {
        /// <summary>
        /// ラベル作成
        /// </summary>
        LABEL_CREATE,
        /// <summary>
        /// ラベル作成 SE
        /// </summary>
        LABEL_CREATE_SE,
        /// <summary>
        /// ラベル作成 LITE
        /// </summary>
        LABEL_CREATE_LITE,
        /// <summary>
        /// カード作成 SE
        /// </summary>
        CARD_SE,
        /// <summary>
        /// カード作成 LITE
        /// </summary>
        CARD_LITE,
    }
}
