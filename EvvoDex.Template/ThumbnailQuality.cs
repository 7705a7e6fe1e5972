namespace EvvoDex.Template
{
    /// <summary>
    /// 表示用画像の品質です。
    /// </summary>
    public enum ThumbnailQuality
    {
        /// <summary>
        /// 標準
        /// </summary>
        Default,
        /// <summary>
        /// 低画質
        /// </summary>
        Low,
        /// <summary>
        /// 高画質
        /// </summary>
        High,
    }
}
