namespace EvvoDex.Template.Common
{
    /// <summary>
    /// ドメインログオンの結果です。
    /// </summary>
    public enum LogonUserResult
    {
        /// <summary>
        /// 失敗
        /// </summary>
        Error,
        /// <summary>
        /// 管理者
        /// </summary>
        Admin,
        /// <summary>
        /// 一般ユーザー
        /// </summary>
        Normal,
    }
}
