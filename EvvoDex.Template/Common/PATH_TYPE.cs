namespace EvvoDex.Template.Common
{
    /// <summary>
    /// 外部データベースのパスの種類です。
    /// </summary>
    public enum PATH_TYPE
    {
        /// <summary>
        /// 絶対パス
        /// </summary>
        FULL,
        /// <summary>
        /// ドキュメントからの相対パス
        /// </summary>
        RELACTIVE,
    }
}
