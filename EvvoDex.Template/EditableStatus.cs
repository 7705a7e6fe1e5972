namespace EvvoDex.Template
{
    /// <summary>
    /// 部品の編集状態（PartsBase.Editables の値）です。
    /// </summary>
    public static class EditableStatus
    {
        /// <summary>
        /// 編集できない
        /// </summary>
        public const int NotEditable = 0;
    }
}
