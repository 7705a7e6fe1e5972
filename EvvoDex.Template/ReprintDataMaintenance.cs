namespace EvvoDex.Template
{
    /// <summary>
    /// 再印刷データの定義です。
    /// </summary>
    public static class ReprintDataMaintenance
    {
        /// <summary>
        /// プリンタードライバーの拡張メディアタイプです（基本のメディアタイプ 0～8 の後の番号）。
        /// </summary>
        public enum CFPN_MEDIATYPE_EX : uint
        {
            /// <summary>
            /// 拡張メディアタイプ KK
            /// </summary>
            MEDIATYPE_EX_KK = 9,
        }
    }
}
