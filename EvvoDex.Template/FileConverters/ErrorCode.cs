namespace EvvoDex.Template.FileConverters
{
    /// <summary>
    /// 旧形式のファイルを変換できなかった理由（FileConverterException.errCode の値）です。
    /// </summary>
    public enum ErrorCode
    {
        /// <summary>
        /// エラーなし
        /// </summary>
        NoError,
        /// <summary>
        /// 不明なエラー
        /// </summary>
        UnKnown,
        /// <summary>
        /// 自由配置の様式は変換できない
        /// </summary>
        FormType_Free,
        /// <summary>
        /// 繰り返しの様式は変換できない
        /// </summary>
        FormType_Repeat,
        /// <summary>
        /// 対応していない形式
        /// </summary>
        NotSupportFormat,
        /// <summary>
        /// ラベルのデザインが違う
        /// </summary>
        DifferentLabelDesign,
    }
}
