namespace EvvoDex.Template.ProgramControl
{
    /// <summary>
    /// バージョン互換性の確認結果です。
    /// </summary>
    public enum CompatibilityResult
    {
        /// <summary>
        /// 読み込みを続ける
        /// </summary>
        Continue,
        /// <summary>
        /// 確認できなかった
        /// </summary>
        Error,
        /// <summary>
        /// 読み込みをやめる
        /// </summary>
        Return,
    }
}
