namespace EvvoDex.Core.Parts.Barcode
{
    /// <summary>
    /// バーコードの種類
    /// </summary>
    [System.Serializable]
    public enum BarcodeTypes
    {
        /// <summary>
        /// JAN8
        /// </summary>
        Jan8,
        /// <summary>
        /// JAN13
        /// </summary>
        Jan13,
        /// <summary>
        /// UPC-A
        /// </summary>
        UpcA,
        /// <summary>
        /// UPC-E
        /// </summary>
        UpcE,
        /// <summary>
        /// NW7
        /// </summary>
        Nw7,
        /// <summary>
        /// ITF
        /// </summary>
        Itf,
        /// <summary>
        /// Code39
        /// </summary>
        Code39,
        /// <summary>
        /// Code128
        /// </summary>
        Code128,
        /// <summary>
        /// Ean128
        /// </summary>
        Ean128,
        /// <summary>
        /// Customer
        /// </summary>
        Customer
    }
}
