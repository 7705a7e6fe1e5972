namespace EvvoDex.Template.Printing
{
    /// <summary>
    /// 印刷かプレビューか
    /// </summary>
    public enum PrintType
    {
        /// <summary>
        /// 印刷
        /// </summary>
        Print = 0,
        /// <summary>
        /// 印刷プレビュー
        /// </summary>
        Preview = 1,
    }
}
