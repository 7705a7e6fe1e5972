namespace EvvoDex.Template.Database
{
    /// <summary>
    /// 検索・置換を最初から始めるか、前回の続きから行うかです。
    /// </summary>
    public enum FindContinueKind
    {
        /// <summary>最初から</summary>
        FromStart,
        /// <summary>前回の続きから</summary>
        Continue,
    }
}
