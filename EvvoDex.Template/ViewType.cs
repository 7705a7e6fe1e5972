namespace EvvoDex.Template
{
    /// <summary>
    /// 表示の種類です。
    /// </summary>
    public enum ViewType
    {
        /// <summary>
        /// ラベル表示
        /// </summary>
        Label,
        /// <summary>
        /// 用紙全体の表示
        /// </summary>
        Sheet,
    }
}
