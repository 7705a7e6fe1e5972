namespace EvvoDex.Template.FileConverters
{
    /// <summary>
    /// ドキュメントファイルの保存形式です。
    /// </summary>
    public enum FileFormatType
    {
        /// <summary>
        /// 新形式（バイナリ）
        /// </summary>
        Binary,
        /// <summary>
        /// 旧形式（SOAP テキスト）
        /// </summary>
        Text,
        /// <summary>
        /// DL 形式（SOAP テキスト）
        /// </summary>
        DL,
    }
}
