namespace EvvoDex.Template
{
    /// <summary>
    /// 用紙情報の定義です。
    /// </summary>
    public static class PaperInfoOperator
    {
        /// <summary>
        /// 用紙の面の種類（Paper.SurfacesType の値）です。
        /// </summary>
        public static class SURFACES_TYPE
        {
            /// <summary>
            /// 単面の用紙
            /// </summary>
            public const int PAPER_SINGLE = 0;
        }
    }
}
