namespace EvvoDex.Template.Printing
{
    /// <summary>
    /// プリンターが報告する排紙の順番です。値は CF2WRAP の値と同じです。
    /// </summary>
    public enum PageOrder
    {
        /// <summary>
        /// 取得できなかった
        /// </summary>
        Error = -1,
        /// <summary>
        /// 正順
        /// </summary>
        Normal = 0,
        /// <summary>
        /// 逆順
        /// </summary>
        Reverse = 1,
    }
}
