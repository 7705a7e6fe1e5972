namespace EvvoDex.Template.Common
{
    /// <summary>
    /// 互換性の確認に使うバージョンです。
    /// </summary>
    public enum ExaminationTarget
    {
        /// <summary>
        /// ドキュメントのバージョン
        /// </summary>
        DocVersion,
        /// <summary>
        /// モジュールのバージョン
        /// </summary>
        ModuleVersion,
        /// <summary>
        /// 両方のバージョン
        /// </summary>
        BothVersion,
    }
}
