namespace EvvoDex.Template.Common
{
    /// <summary>
    /// 印刷プレビューの呼び出し元です。
    /// </summary>
    public enum PreviewFrom
    {
        /// <summary>
        /// メイン画面
        /// </summary>
        Main,
        /// <summary>
        /// 印刷ダイアログ
        /// </summary>
        PrintDlg,
        /// <summary>
        /// 簡易印刷
        /// </summary>
        Simple,
    }
}
