namespace EvvoDex.Template
{
    /// <summary>
    /// ドキュメントとデータベースの連結方法です。
    /// </summary>
    public enum DBLink
    {
        /// <summary>
        /// 連結なし
        /// </summary>
        NONE,
        /// <summary>
        /// 内部データベース
        /// </summary>
        INNER,
        /// <summary>
        /// 外部データベース
        /// </summary>
        OUTER,
    }
}
