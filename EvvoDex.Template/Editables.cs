namespace EvvoDex.Template
{
    /// <summary>
    /// 部品の編集可否（PartsBase.Editables の値）です。
    /// </summary>
    public static class Editables
    {
        /// <summary>
        /// 編集できない
        /// </summary>
        public const int None = 0;
        /// <summary>
        /// 編集できる
        /// </summary>
        public const int Editable = 1;
    }
}
