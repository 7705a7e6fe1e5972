namespace EvvoDex.Template
{
    /// <summary>
    /// 部品の編集可否（PartsBase.Editables の値）です。
    /// </summary>
    public static class PartsEditable
    {
        /// <summary>
        /// フォームに固定（編集できない）
        /// </summary>
        public const int FormFix = 0;
    }
}
