namespace EvvoDex.Template.Database
{
    /// <summary>
    /// 外部データベースへの接続の結果です。
    /// </summary>
    public enum DBConnection
    {
        /// <summary>取り込みました</summary>
        ODBC,
        /// <summary>取り消されたか、取り込めませんでした</summary>
        Cancel,
    }
}
