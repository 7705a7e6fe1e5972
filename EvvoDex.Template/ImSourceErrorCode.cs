namespace EvvoDex.Template
{
    /// <summary>
    /// 画像ソース操作のエラーコードです。
    /// </summary>
    public enum ImSourceErrorCode
    {
        /// <summary>
        /// 不明なエラー
        /// </summary>
        UnKnown,
        /// <summary>
        /// 画像の変換に失敗した
        /// </summary>
        Error_ImageChange,
        /// <summary>
        /// 画像の作成に失敗した
        /// </summary>
        Error_ImageMaking,
        /// <summary>
        /// 画像の保存に失敗した
        /// </summary>
        Error_ImageSave,
    }
}
