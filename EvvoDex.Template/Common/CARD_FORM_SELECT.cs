namespace EvvoDex.Template.Common
{
    /// <summary>
    /// カード印刷の面の選択です。値は面のタブの位置（表面 0、裏面 1）と同じです。
    /// </summary>
    public enum CARD_FORM_SELECT
    {
        /// <summary>
        /// 表面
        /// </summary>
        SURFACE = 0,
        /// <summary>
        /// 裏面
        /// </summary>
        BACK = 1,
        /// <summary>
        /// 両面
        /// </summary>
        DUPLEX = 2,
        /// <summary>
        /// 表面（仮想両面の片面印刷）
        /// </summary>
        FRONT = 3,
    }
}
