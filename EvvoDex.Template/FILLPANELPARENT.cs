namespace EvvoDex.Template
{
    /// <summary>
    /// 塗りつぶしパネルを配置している親パネルです。
    /// </summary>
    public enum FILLPANELPARENT
    {
        /// <summary>
        /// その他
        /// </summary>
        PANEL_ELSE,
        /// <summary>
        /// 文字の表面
        /// </summary>
        PANEL_TEXT_FACE,
        /// <summary>
        /// 文字の背景
        /// </summary>
        PANEL_TEXT_BACK,
        /// <summary>
        /// 線
        /// </summary>
        PANEL_STOROKE,
    }
}
