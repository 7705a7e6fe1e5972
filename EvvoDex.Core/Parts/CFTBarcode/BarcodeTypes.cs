/*
 * Lists ten barcode formats as output-format choices, each pinned to a fixed integer from 0 to 9.
 */
using System;

namespace EvvoDex.Core.Parts.CFTBarcode
{
    #region 定義リスト
    // -------------------------------------------------------------
    // 定義一覧
    // -------------------------------------------------------------
    /// <summary>出力形式区分</summary>
    [Serializable]
    public enum BarcodeTypes
    {
        /// <summary>
        /// Values are explicit, so inserting or reordering members leaves each existing integer
        /// code unchanged.
        /// </summary>
        Jan8       = 0,
        Jan13      = 1,
        UpcA       = 2,
        UpcE       = 3,
        Nw7        = 4,
        Itf        = 5,
        Code39     = 6,
        Code128    = 7,
        Ean128     = 8,
        Customer   = 9
    }

    #endregion　ここまで
}
