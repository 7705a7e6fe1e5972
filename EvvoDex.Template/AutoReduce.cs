namespace EvvoDex.Template
{
    /// <summary>
    /// 枠に収まらない文字の自動縮小です。
    /// </summary>
    public enum AutoReduce
    {
        /// <summary>
        /// しない
        /// </summary>
        Off,
    }
}
