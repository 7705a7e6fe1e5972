namespace EvvoDex.Template
{
    /// <summary>
    /// 個別対応の定義です。
    /// </summary>
    public static class KobetsuLib
    {
        /// <summary>
        /// バーコード調整で使うバーコードの種類番号です。QR_CODE より小さい番号は一次元バーコード
        /// （EvvoDex.Core.Parts.CFTBarcode.BarcodeTypes の値）です。
        /// </summary>
        public enum BARCODE_DEFINE
        {
            /// <summary>
            /// QR コード（二次元コード）
            /// </summary>
            QR_CODE = 9,
        }
    }
}
