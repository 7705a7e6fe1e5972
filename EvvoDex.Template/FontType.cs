namespace EvvoDex.Template
{
    /// <summary>
    /// 文字のフォントの種類（TextConfig.FontType の値）です。
    /// </summary>
    public static class FontType
    {
        /// <summary>
        /// 標準のフォント（OpenType フォントでない）
        /// </summary>
        public const int Standard = 0;
    }
}
