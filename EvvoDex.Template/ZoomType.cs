namespace EvvoDex.Template
{
    /// <summary>
    /// 表示倍率の指定方法です。
    /// </summary>
    public enum ZoomType
    {
        /// <summary>
        /// 倍率指定
        /// </summary>
        Ratio,
        /// <summary>
        /// 幅に合わせる
        /// </summary>
        FitWidth,
        /// <summary>
        /// 高さに合わせる
        /// </summary>
        FitHeight,
        /// <summary>
        /// 全体を表示
        /// </summary>
        FitBoth,
    }
}
