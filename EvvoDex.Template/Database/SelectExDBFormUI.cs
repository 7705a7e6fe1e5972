namespace EvvoDex.Template.Database
{
    /// <summary>
    /// 外部データベースの選択画面の表示の種類です。
    /// </summary>
    public enum SelectExDBFormUI
    {
        /// <summary>通常の表示</summary>
        Normal,
    }
}
