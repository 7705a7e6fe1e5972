namespace EvvoDex.Template
{
    /// <summary>
    /// 描画の場面です。
    /// </summary>
    public enum RenderScene
    {
        /// <summary>
        /// 編集画面
        /// </summary>
        EditorScreen,
        /// <summary>
        /// 印刷・プレビュー
        /// </summary>
        Render,
        /// <summary>
        /// ラベル（サムネイル）の描画
        /// </summary>
        RenderLabel,
    }
}
