namespace EvvoDex.Template.Printing
{
    /// <summary>
    /// 印刷する帳票の選び方です。CustomSettingInfo.FormSelect に int で入ります。
    /// </summary>
    public enum FormSelect
    {
        /// <summary>
        /// すべての帳票
        /// </summary>
        PrintAllPages = 0,
        /// <summary>
        /// 編集中の帳票だけ
        /// </summary>
        PrintOnlyCurrentPage = 1,
        /// <summary>
        /// 選んだ帳票
        /// </summary>
        PrintSelectedPages = 2,
    }
}
