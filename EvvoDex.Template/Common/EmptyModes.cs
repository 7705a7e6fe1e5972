namespace EvvoDex.Template.Common
{
    /// <summary>
    /// データが空のときの動作です。
    /// </summary>
    public enum EmptyModes
    {
        /// <summary>
        /// 固定値を表示する
        /// </summary>
        Fixed,
        /// <summary>
        /// 表示しない
        /// </summary>
        NonDisplay,
        /// <summary>
        /// 確認する
        /// </summary>
        Confirm,
    }
}
