namespace EvvoDex.Template.Authority
{
    /// <summary>
    /// 列の権限の種類です。
    /// </summary>
    public enum ColumnType
    {
        /// <summary>編集できる</summary>
        EDIT,
        /// <summary>表示できる</summary>
        VIEW,
    }
}
