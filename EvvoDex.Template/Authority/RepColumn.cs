using System;

namespace EvvoDex.Template.Authority
{
    /// <summary>
    /// 代行者の列の設定です。
    /// </summary>
    [Serializable]
    public enum RepColumn
    {
        /// <summary>代行者の列を使わない</summary>
        None,
    }
}
