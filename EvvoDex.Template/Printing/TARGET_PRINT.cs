namespace EvvoDex.Template.Printing
{
    /// <summary>
    /// 印刷の対象です。
    /// </summary>
    public enum TARGET_PRINT
    {
        /// <summary>
        /// 通常の印刷
        /// </summary>
        NORMAL = 0,
        /// <summary>
        /// 帳票（固定オブジェクト）だけの印刷
        /// </summary>
        FORM = 1,
        /// <summary>
        /// カット設定を伴う印刷
        /// </summary>
        CUT = 2,
    }
}
