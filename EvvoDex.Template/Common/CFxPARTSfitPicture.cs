namespace EvvoDex.Template.Common
{
    /// <summary>
    /// 画像部品の枠への合わせ方です。
    /// </summary>
    public enum CFxPARTSfitPicture
    {
        /// <summary>
        /// 枠に合わせる
        /// </summary>
        Fit,
    }
}
