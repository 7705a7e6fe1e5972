namespace EvvoDex.Template.Common
{
    /// <summary>
    /// 枠のデータの種類です。
    /// </summary>
    public enum DataTypes
    {
        /// <summary>
        /// 固定
        /// </summary>
        Fix,
        /// <summary>
        /// 可変（データベース）
        /// </summary>
        Variable,
        /// <summary>
        /// マクロ
        /// </summary>
        Macro,
    }
}
