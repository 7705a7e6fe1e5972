namespace EvvoDex.Template.Printing
{
    /// <summary>
    /// 裏面プレビューで表面のレコードとの差を覚えておく値です。
    /// </summary>
    public struct StrBackPreview
    {
        /// <summary>
        /// 表面のレコード位置との差
        /// </summary>
        public int diffIndex;

        /// <summary>
        /// diffIndex を設定済みかどうか
        /// </summary>
        public bool set;
    }
}
