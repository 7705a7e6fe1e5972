using System;

namespace EvvoDex.Template.Authority
{
    /// <summary>
    /// 権限管理で使うデータベースの列の役割です。
    /// </summary>
    [Serializable]
    public enum ColumnAttrib
    {
        /// <summary>役割なし</summary>
        None,
        /// <summary>ユーザーID</summary>
        UserID,
        /// <summary>パスワード</summary>
        Pass,
        /// <summary>代行者</summary>
        Representation,
    }
}
