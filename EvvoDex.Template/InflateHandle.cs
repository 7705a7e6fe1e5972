namespace EvvoDex.Template
{
    /// <summary>
    /// 文字配置の拡大・縮小に使うハンドルです（EvvoDex.Core.Parts.Text.HandleTypes の値）。
    /// </summary>
    public enum InflateHandle : uint
    {
        /// <summary>
        /// 右下のハンドル（HandleTypes.BoundsBottomRight）
        /// </summary>
        Target = 65664,
    }
}
