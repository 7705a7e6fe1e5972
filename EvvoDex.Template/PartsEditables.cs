namespace EvvoDex.Template
{
    /// <summary>
    /// 部品の編集できる範囲（PartsBase.Editables の値）です。
    /// </summary>
    public static class PartsEditables
    {
        /// <summary>
        /// すべて編集できる
        /// </summary>
        public const int All = 1;
    }
}
