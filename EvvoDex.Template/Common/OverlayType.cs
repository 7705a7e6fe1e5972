namespace EvvoDex.Template.Common
{
    /// <summary>
    /// オーバーレイの種類です。
    /// </summary>
    public enum OverlayType
    {
        /// <summary>
        /// マスク
        /// </summary>
        Mask,
    }
}
