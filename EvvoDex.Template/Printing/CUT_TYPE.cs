namespace EvvoDex.Template.Printing
{
    /// <summary>
    /// 切り替えタイル指定時に使用するカットの種類です。
    /// </summary>
    public enum CUT_TYPE
    {
        /// <summary>
        /// カットしない
        /// </summary>
        None = 0,
    }
}
