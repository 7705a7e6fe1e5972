namespace EvvoDex.Template.Common
{
    /// <summary>
    /// 用紙のふちなし指定です。
    /// </summary>
    public enum EDGELESS
    {
        /// <summary>
        /// ふちなしでない
        /// </summary>
        PAPER_EDGELESS_NO,
        /// <summary>
        /// ふちなし
        /// </summary>
        PAPER_EDGELESS_YES,
    }
}
