namespace EvvoDex.Template
{
    /// <summary>
    /// 文字の正体（縦横比を保つ）指定です。
    /// </summary>
    public enum NormalShape
    {
        /// <summary>
        /// しない
        /// </summary>
        No,
        /// <summary>
        /// する
        /// </summary>
        Standard,
    }
}
