namespace EvvoDex.Template
{
    /// <summary>
    /// 処理中ダイアログの種類です。
    /// </summary>
    public enum ProgressEnum
    {
        /// <summary>
        /// データベース読み込み中
        /// </summary>
        DBReadProgress,
        /// <summary>
        /// 名刺発行支援ツールの取り込み中
        /// </summary>
        CardToolProgress,
    }
}
