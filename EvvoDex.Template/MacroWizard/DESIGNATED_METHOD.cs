namespace EvvoDex.Template.MacroWizard
{
    /// <summary>
    /// 文字列化マクロウィザードの値の指定方法
    /// </summary>
    public enum DESIGNATED_METHOD
    {
        /// <summary>
        /// 直接入力
        /// </summary>
        DIRECT_INPUT,

        /// <summary>
        /// データベース（フィールド）入力
        /// </summary>
        DB_INPUT,
    }
}
