namespace EvvoDex.Template.Common
{
    /// <summary>
    /// オーバーレイ印刷のモードです。
    /// </summary>
    public enum OverlayMode
    {
        /// <summary>
        /// 固定の部品だけ印刷する
        /// </summary>
        OnlyFixedObjects,
        /// <summary>
        /// 可変の部品だけ印刷する
        /// </summary>
        OnlyVariableObjects,
    }
}
