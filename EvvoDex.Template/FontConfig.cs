namespace EvvoDex.Template
{
    /// <summary>
    /// フォント設定の定数です。
    /// </summary>
    public static class FontConfig
    {
        /// <summary>
        /// 文字のフォントの種類（TextConfig.FontType の値）です。
        /// </summary>
        public static class FontType
        {
            /// <summary>
            /// システムのフォント
            /// </summary>
            public const int FT_SYSTEM = 0;
        }
    }
}
