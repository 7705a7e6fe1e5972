namespace EvvoDex.Template.Common
{
    /// <summary>
    /// 氏名の文字間隔です。
    /// </summary>
    public enum NameCharSpacing
    {
        /// <summary>
        /// 狭い
        /// </summary>
        Narrow,
        /// <summary>
        /// 標準
        /// </summary>
        Normal,
        /// <summary>
        /// 広い
        /// </summary>
        Wide,
    }
}
