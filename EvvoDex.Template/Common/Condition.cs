namespace EvvoDex.Template.Common
{
    /// <summary>
    /// バージョン比較の条件です。順列名は D（ドキュメント）・M（モジュール）・V（確認）のバージョンを a（≦）・e（＝）・o（＜）で結んだ式です（例: MoVaD は M ＜ V かつ V ≦ D）。
    /// </summary>
    public enum Condition
    {
        /// <summary>
        /// 確認バージョンより大きい
        /// </summary>
        Over,
        /// <summary>
        /// 確認バージョン以上
        /// </summary>
        Above,
        /// <summary>
        /// 確認バージョンと等しい
        /// </summary>
        Equals,
        /// <summary>
        /// 確認バージョン以下
        /// </summary>
        Following,
        /// <summary>
        /// 確認バージョンより小さい
        /// </summary>
        Under,
        /// <summary>
        /// ドキュメント ≦ モジュール ≦ 確認
        /// </summary>
        DaMaV,
        /// <summary>
        /// ドキュメント ≦ モジュール ＝ 確認
        /// </summary>
        DaMeV,
        /// <summary>
        /// ドキュメント ≦ モジュール ＜ 確認
        /// </summary>
        DaMoV,
        /// <summary>
        /// ドキュメント ＝ モジュール ≦ 確認
        /// </summary>
        DeMaV,
        /// <summary>
        /// ドキュメント ＝ モジュール ＝ 確認
        /// </summary>
        DeMeV,
        /// <summary>
        /// ドキュメント ＝ モジュール ＜ 確認
        /// </summary>
        DeMoV,
        /// <summary>
        /// ドキュメント ＜ モジュール ≦ 確認
        /// </summary>
        DoMaV,
        /// <summary>
        /// ドキュメント ＜ モジュール ＝ 確認
        /// </summary>
        DoMeV,
        /// <summary>
        /// ドキュメント ＜ モジュール ＜ 確認
        /// </summary>
        DoMoV,
        /// <summary>
        /// ドキュメント ≦ 確認 ≦ モジュール
        /// </summary>
        DaVaM,
        /// <summary>
        /// ドキュメント ≦ 確認 ＝ モジュール
        /// </summary>
        DaVeM,
        /// <summary>
        /// ドキュメント ≦ 確認 ＜ モジュール
        /// </summary>
        DaVoM,
        /// <summary>
        /// ドキュメント ＝ 確認 ≦ モジュール
        /// </summary>
        DeVaM,
        /// <summary>
        /// ドキュメント ＝ 確認 ＝ モジュール
        /// </summary>
        DeVeM,
        /// <summary>
        /// ドキュメント ＝ 確認 ＜ モジュール
        /// </summary>
        DeVoM,
        /// <summary>
        /// ドキュメント ＜ 確認 ≦ モジュール
        /// </summary>
        DoVaM,
        /// <summary>
        /// ドキュメント ＜ 確認 ＝ モジュール
        /// </summary>
        DoVeM,
        /// <summary>
        /// ドキュメント ＜ 確認 ＜ モジュール
        /// </summary>
        DoVoM,
        /// <summary>
        /// モジュール ≦ ドキュメント ≦ 確認
        /// </summary>
        MaDaV,
        /// <summary>
        /// モジュール ≦ ドキュメント ＝ 確認
        /// </summary>
        MaDeV,
        /// <summary>
        /// モジュール ≦ ドキュメント ＜ 確認
        /// </summary>
        MaDoV,
        /// <summary>
        /// モジュール ＝ ドキュメント ≦ 確認
        /// </summary>
        MeDaV,
        /// <summary>
        /// モジュール ＝ ドキュメント ＝ 確認
        /// </summary>
        MeDeV,
        /// <summary>
        /// モジュール ＝ ドキュメント ＜ 確認
        /// </summary>
        MeDoV,
        /// <summary>
        /// モジュール ＜ ドキュメント ≦ 確認
        /// </summary>
        MoDaV,
        /// <summary>
        /// モジュール ＜ ドキュメント ＝ 確認
        /// </summary>
        MoDeV,
        /// <summary>
        /// モジュール ＜ ドキュメント ＜ 確認
        /// </summary>
        MoDoV,
        /// <summary>
        /// モジュール ≦ 確認 ≦ ドキュメント
        /// </summary>
        MaVaD,
        /// <summary>
        /// モジュール ≦ 確認 ＝ ドキュメント
        /// </summary>
        MaVeD,
        /// <summary>
        /// モジュール ≦ 確認 ＜ ドキュメント
        /// </summary>
        MaVoD,
        /// <summary>
        /// モジュール ＝ 確認 ≦ ドキュメント
        /// </summary>
        MeVaD,
        /// <summary>
        /// モジュール ＝ 確認 ＝ ドキュメント
        /// </summary>
        MeVeD,
        /// <summary>
        /// モジュール ＝ 確認 ＜ ドキュメント
        /// </summary>
        MeVoD,
        /// <summary>
        /// モジュール ＜ 確認 ≦ ドキュメント
        /// </summary>
        MoVaD,
        /// <summary>
        /// モジュール ＜ 確認 ＝ ドキュメント
        /// </summary>
        MoVeD,
        /// <summary>
        /// モジュール ＜ 確認 ＜ ドキュメント
        /// </summary>
        MoVoD,
        /// <summary>
        /// 確認 ≦ ドキュメント ≦ モジュール
        /// </summary>
        VaDaM,
        /// <summary>
        /// 確認 ≦ ドキュメント ＝ モジュール
        /// </summary>
        VaDeM,
        /// <summary>
        /// 確認 ≦ ドキュメント ＜ モジュール
        /// </summary>
        VaDoM,
        /// <summary>
        /// 確認 ＝ ドキュメント ≦ モジュール
        /// </summary>
        VeDaM,
        /// <summary>
        /// 確認 ＝ ドキュメント ＝ モジュール
        /// </summary>
        VeDeM,
        /// <summary>
        /// 確認 ＝ ドキュメント ＜ モジュール
        /// </summary>
        VeDoM,
        /// <summary>
        /// 確認 ＜ ドキュメント ≦ モジュール
        /// </summary>
        VoDaM,
        /// <summary>
        /// 確認 ＜ ドキュメント ＝ モジュール
        /// </summary>
        VoDeM,
        /// <summary>
        /// 確認 ＜ ドキュメント ＜ モジュール
        /// </summary>
        VoDoM,
        /// <summary>
        /// 確認 ≦ モジュール ≦ ドキュメント
        /// </summary>
        VaMaD,
        /// <summary>
        /// 確認 ≦ モジュール ＝ ドキュメント
        /// </summary>
        VaMeD,
        /// <summary>
        /// 確認 ≦ モジュール ＜ ドキュメント
        /// </summary>
        VaMoD,
        /// <summary>
        /// 確認 ＝ モジュール ≦ ドキュメント
        /// </summary>
        VeMaD,
        /// <summary>
        /// 確認 ＝ モジュール ＝ ドキュメント
        /// </summary>
        VeMeD,
        /// <summary>
        /// 確認 ＝ モジュール ＜ ドキュメント
        /// </summary>
        VeMoD,
        /// <summary>
        /// 確認 ＜ モジュール ≦ ドキュメント
        /// </summary>
        VoMaD,
        /// <summary>
        /// 確認 ＜ モジュール ＝ ドキュメント
        /// </summary>
        VoMeD,
        /// <summary>
        /// 確認 ＜ モジュール ＜ ドキュメント
        /// </summary>
        VoMoD,
    }
}
