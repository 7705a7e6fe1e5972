namespace EvvoDex.Template
{
    /// <summary>
    /// 複数選択時のプロパティパネルで変更された項目を表します。
    /// </summary>
    public enum ChangeDataEvent
    {
        /// <summary>
        /// 変更なし
        /// </summary>
        NON,
        /// <summary>
        /// 塗りつぶしの種類
        /// </summary>
        FILL_TYPECHANGE,
        /// <summary>
        /// 塗りつぶし（線）の色
        /// </summary>
        FILL_LINECOLORE,
        /// <summary>
        /// ハッチ
        /// </summary>
        FILL_HATCH,
        /// <summary>
        /// 線の太さ
        /// </summary>
        STROKE_SIZE,
        /// <summary>
        /// 線種
        /// </summary>
        STROKE_DASHSTYLE,
        /// <summary>
        /// フォント
        /// </summary>
        FONT,
        /// <summary>
        /// フォントサイズ
        /// </summary>
        FONT_SIZE,
        /// <summary>
        /// 文字の高さ
        /// </summary>
        FONT_HEIGHTSIZE,
        /// <summary>
        /// 文字の幅
        /// </summary>
        FONT_WIDTHSIZE,
        /// <summary>
        /// 太字
        /// </summary>
        FONT_STYLE_BOLD,
        /// <summary>
        /// 斜体
        /// </summary>
        FONT_STYLE_ITALIC,
        /// <summary>
        /// 下線
        /// </summary>
        FONT_STYLE_UNDERLING,
        /// <summary>
        /// 取り消し線
        /// </summary>
        FONT_STYLE_STRIKEOUT,
        /// <summary>
        /// 画像の伸縮
        /// </summary>
        IMAGE_STRETCH,
        /// <summary>
        /// 画像のタイル表示
        /// </summary>
        IMAGE_TILEMODE,
        /// <summary>
        /// 画像のタイル数
        /// </summary>
        IMAGE_TILECOUNT,
        /// <summary>
        /// 画像の横位置
        /// </summary>
        IMAGE_X,
        /// <summary>
        /// 画像の縦位置
        /// </summary>
        IMAGE_Y,
    }
}
