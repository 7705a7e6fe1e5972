namespace EvvoDex.Template
{
    /// <summary>
    /// 文字の大きさの指定方法です。
    /// </summary>
    public enum FontSizeMode
    {
        /// <summary>
        /// ポイント数
        /// </summary>
        Size,
        /// <summary>
        /// 幅と高さ
        /// </summary>
        WidthHeight,
    }
}
