namespace EvvoDex.Template.Common
{
    /// <summary>
    /// 互換性を確認する項目です。
    /// </summary>
    public enum CompatibilityItem
    {
        /// <summary>
        /// テキストの改行
        /// </summary>
        TextNewLine,
        /// <summary>
        /// 表の検索条件
        /// </summary>
        TableQuery,
        /// <summary>
        /// 項目の数（未設定）
        /// </summary>
        Count,
    }
}
