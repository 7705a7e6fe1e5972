namespace EvvoDex.Template.Printing
{
    /// <summary>
    /// 印刷プレビューの終わり方です。
    /// </summary>
    public enum PreviewEnd
    {
        /// <summary>
        /// 終わっていない
        /// </summary>
        None = 0,
        /// <summary>
        /// 閉じた
        /// </summary>
        Close = 1,
        /// <summary>
        /// 印刷へ進んだ
        /// </summary>
        Print = 2,
    }
}
