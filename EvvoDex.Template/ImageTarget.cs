namespace EvvoDex.Template
{
    /// <summary>
    /// 画像・色の設定先です。
    /// </summary>
    public enum ImageTarget
    {
        /// <summary>
        /// なし
        /// </summary>
        NON,
        /// <summary>
        /// 塗りつぶし
        /// </summary>
        Fill,
        /// <summary>
        /// 線
        /// </summary>
        Line,
        /// <summary>
        /// 輪郭
        /// </summary>
        OutLine,
        /// <summary>
        /// 文字色
        /// </summary>
        FontColor,
        /// <summary>
        /// 背景
        /// </summary>
        BackGround,
        /// <summary>
        /// 画像
        /// </summary>
        Image,
        /// <summary>
        /// 影
        /// </summary>
        Shadow,
        /// <summary>
        /// 罫線
        /// </summary>
        Grid,
    }
}
