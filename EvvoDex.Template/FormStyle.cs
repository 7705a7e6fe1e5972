namespace EvvoDex.Template
{
    /// <summary>
    /// ラベルの形（SheetLabel.Style の値）です。
    /// </summary>
    public enum FormStyle
    {
        /// <summary>
        /// 四角形
        /// </summary>
        Rect = 0,
        /// <summary>
        /// 角の丸い四角形
        /// </summary>
        RoundRect = 1,
        /// <summary>
        /// 円
        /// </summary>
        Circle = 2,
        /// <summary>
        /// ベジェ曲線の形
        /// </summary>
        Bezier = 3,
        /// <summary>
        /// ベジェ曲線の形（ケース 2）
        /// </summary>
        AiratamaCase2 = 4,
    }
}
