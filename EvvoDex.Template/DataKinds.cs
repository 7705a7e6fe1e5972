namespace EvvoDex.Template
{
    /// <summary>
    /// 描画する文字データの種類です。
    /// </summary>
    public enum DataKinds
    {
        /// <summary>
        /// 通常の文字
        /// </summary>
        Normal,
        /// <summary>
        /// 氏名（名前バランス）
        /// </summary>
        Name,
    }
}
