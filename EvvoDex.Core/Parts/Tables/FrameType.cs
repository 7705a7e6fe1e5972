namespace EvvoDex.Core.Parts.Tables {
    /// <summary>
    /// 罫線の表示種別を表す列挙体です。
    /// </summary>
    [System.Serializable()]
    public enum FrameType {

        /// <summary>
        /// 枠を表示しません。
        /// </summary>
        None,

        /// <summary>
        /// すべての間に罫線を表示します。
        /// </summary>
        Line,

        /// <summary>
        /// 外周にのみ罫線を表示します。
        /// </summary>
        Border,

        /// <summary>
        /// セルの周囲に罫線を表示します。
        /// </summary>
        CellBorder,

        /// <summary>
        /// 結合されたセルの周囲に罫線を表示します。
        /// </summary>
        AreaBorder,

        /// <summary>
        /// グループの周囲に罫線を表示します。
        /// </summary>
        GroupBorder,
    }
}
