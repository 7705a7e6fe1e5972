namespace EvvoDex.Template.Common
{
    /// <summary>
    /// 画像の枠への合わせ方です。
    /// </summary>
    public enum FitFrameMode
    {
        /// <summary>
        /// 合わせない
        /// </summary>
        off,
        /// <summary>
        /// 縦横比を保って合わせる
        /// </summary>
        vertically,
    }
}
