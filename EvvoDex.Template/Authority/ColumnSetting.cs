namespace EvvoDex.Template.Authority
{
    /// <summary>
    /// 権限設定画面で設定した、列ごとの表示・編集の許可です。
    /// </summary>
    public class ColumnSetting
    {
        /// <summary>列名</summary>
        public string name = string.Empty;
        /// <summary>編集できるかどうか</summary>
        public bool edit;
        /// <summary>表示できるかどうか</summary>
        public bool view;
    }
}
