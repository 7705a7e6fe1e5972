namespace EvvoDex.Template.Common
{
    /// <summary>
    /// 処理中ダイアログの表示の種類です。
    /// </summary>
    public enum ProgressViewType
    {
        /// <summary>
        /// 取消ボタンなし
        /// </summary>
        WithoutCancel,
    }
}
