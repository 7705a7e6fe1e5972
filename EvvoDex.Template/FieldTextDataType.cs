using EvvoDex.Template.Common;

namespace EvvoDex.Template
{
    /// <summary>
    /// テキスト枠のデータの種類（FieldText.DataType の値）です。
    /// </summary>
    public static class FieldTextDataType
    {
        /// <summary>
        /// 固定の文字
        /// </summary>
        public const DataTypes Text = DataTypes.Fix;
    }
}
