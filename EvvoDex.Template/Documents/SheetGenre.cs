using System;

namespace EvvoDex.Template.Documents
{
    /// <summary>
    /// 用紙の種類（Paper.SheetGenre の値）です。
    /// </summary>
    [Serializable]
    public enum SheetGenre
    {
        /// <summary>
        /// 製品の用紙
        /// </summary>
        Standard,
        /// <summary>
        /// ユーザー定義の用紙
        /// </summary>
        Custom,
    }
}
