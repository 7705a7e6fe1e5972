namespace EvvoDex.Template
{
    /// <summary>
    /// ドキュメントを開いた結果です。
    /// </summary>
    public enum DocOpenResult
    {
        /// <summary>
        /// 開いた
        /// </summary>
        OPENED,
        /// <summary>
        /// 開けなかった
        /// </summary>
        NOT_OPENED,
        /// <summary>
        /// 開けるドキュメントの上限を超えた
        /// </summary>
        LimitOver,
    }
}
