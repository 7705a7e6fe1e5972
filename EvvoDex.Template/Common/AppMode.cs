namespace EvvoDex.Template.Common
{
    /// <summary>
    /// 用紙のモードです。
    /// </summary>
    public enum AppMode
    {
        /// <summary>
        /// 通常の用紙
        /// </summary>
        NomalPaper,
        /// <summary>
        /// 固定の用紙
        /// </summary>
        FixPaper,
    }
}
