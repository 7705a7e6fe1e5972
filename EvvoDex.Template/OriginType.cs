namespace EvvoDex.Template
{
    /// <summary>
    /// ルーラーの原点の位置です。
    /// </summary>
    public enum OriginType
    {
        /// <summary>
        /// 左上
        /// </summary>
        TopLeft,
        /// <summary>
        /// 右上
        /// </summary>
        TopRight,
        /// <summary>
        /// 中央
        /// </summary>
        Center,
        /// <summary>
        /// 左下
        /// </summary>
        BottomLeft,
        /// <summary>
        /// 右下
        /// </summary>
        BottomRight,
    }
}
