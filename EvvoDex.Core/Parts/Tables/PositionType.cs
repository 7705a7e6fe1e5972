namespace EvvoDex.Core.Parts.Tables {
    /// <summary>
    /// セルの辺の位置を表す列挙体です。
    /// </summary>
    /// <remarks>
    /// 値は CellInfo.FrameStyle の添字です。上から時計回り（上、右、下、左）に並び、
    /// 枠線の描画順と同じです。
    /// </remarks>
    [System.Serializable()]
    public enum PositionType {

        /// <summary>
        /// 上辺。
        /// </summary>
        Top = 0,

        /// <summary>
        /// 右辺。
        /// </summary>
        Right = 1,

        /// <summary>
        /// 下辺。
        /// </summary>
        Bottom = 2,

        /// <summary>
        /// 左辺。
        /// </summary>
        Left = 3,
    }
}
