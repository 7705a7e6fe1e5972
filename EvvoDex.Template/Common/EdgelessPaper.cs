namespace EvvoDex.Template.Common
{
    /// <summary>
    /// ふちなし印刷のモード（Paper.Edgeless などの EDGELESS の値）です。
    /// </summary>
    public static class EdgelessPaper
    {
        /// <summary>
        /// ふちなしにしない
        /// </summary>
        public const EDGELESS Off = EDGELESS.PAPER_EDGELESS_NO;
    }
}
