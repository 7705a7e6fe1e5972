/*
 * Maps a print error code to the Japanese message text shown for it, by testing one enum value
 * against a chain of equality checks and returning the text of the first match.
 */
namespace EvvoDex.Template.Printing
{
    public static class PrintErrorMessage
    {
        /// <summary>
        /// A code that matches no branch gets no text, so callers see an empty string for it rather
        /// than null.
        /// </summary>
        public static string GetErrorMessage(PrintCommonExeption.ErrorCode errorCode)
        {
            // Starting from string.Empty is what makes an unmatched code return "" instead of
            // null.
            string message = string.Empty;

            if (errorCode == PrintCommonExeption.ErrorCode.Error_ContinuePrintStartIndex)
            {
                message = "途中から印刷の開始Indexが、レコード指定に含まれていません。";
            }
            else if (errorCode == PrintCommonExeption.ErrorCode.Error_PaperLandscape)
            {
                message = "印刷対象ページの用紙向きが揃っていません。全て同じ向きに揃えてください。";
            }
            else if (errorCode == PrintCommonExeption.ErrorCode.Error_RecordNotInputed)
            {
                message = "<レコード指定>欄に値が入力されていません。";
            }
            else if (errorCode == PrintCommonExeption.ErrorCode.Error_ContinuePrintStartForm)
            {
                // The message spans two lines joined by \r\n; the second line tells the user to
                // compare the target forms on the form settings tab with the start form on the
                // options tab.
                message = "途中から印刷で設定されたフォームが、印刷データとして選択されていません。\r\n" + "[フォーム設定]タブの<印刷対象フォーム>と、[オプション]タブの<印刷開始フォーム>を確認してください。";
            }
            else if (errorCode == PrintCommonExeption.ErrorCode.Error_NotSelectedForm)
            {
                message = "[フォーム設定]タブで<選択したフォーム>が選択されていますが、\r\n" + "印刷対象のフォームが選択されていません。";
            }
            else if (errorCode == PrintCommonExeption.ErrorCode.Error_NotSetCopies)
            {
                message = "レコードに対して部数が設定されていません。";
            }
            else if (errorCode == PrintCommonExeption.ErrorCode.Error_RecordRangeInvalide)
            {
                message = "印刷範囲が不正です。";
            }
            else if (errorCode == PrintCommonExeption.ErrorCode.Error_OnlyCopiesSetPrint)
            {
                // Unlike most entries, this one and the one for Error_SomePrintableRecordFromDB
                // end with a yes/no question about going on with only the records that have copies
                // set, so they read as confirmations.
                message = "選択されているレコードに対して印刷部数が設定されていない項目があります。\r\n" + "設定されているレコードのみ印刷を実行してもよろしいですか？";
            }
            else if (errorCode == PrintCommonExeption.ErrorCode.Error_NotSetCopiesRecordExist)
            {
                message = "選択されたレコードに対して、印刷部数が設定されていない項目があります。";
            }
            else if (errorCode == PrintCommonExeption.ErrorCode.Error_NotExistPrintTarget)
            {
                message = "選択されたレコードに対して、印刷部数が設定されていません。";
            }
            else if (errorCode == PrintCommonExeption.ErrorCode.Error_NotPrintableRecordFromDB)
            {
                message = "選択されているレコードに対して、印刷部数が正しく設定されていません。";
            }
            else if (errorCode == PrintCommonExeption.ErrorCode.Error_SomePrintableRecordFromDB)
            {
                message = "選択されているレコードに対して印刷部数が設定されていない項目があります。\r\n" + "設定されているレコードのみ設定を反映させますか？";
            }
            else if (errorCode == PrintCommonExeption.ErrorCode.Error_NotPrintableData)
            {
                // This entry says the selected copies field holds no usable count values, while
                // the next says it holds some values that are unusable.
                message = "部数指定として選択された項目情報に、部数として扱える値が含まれていません。";
            }
            else if (errorCode == PrintCommonExeption.ErrorCode.Error_SameDataNotPrintable)
            {
                message = "部数指定として選択された項目情報に、部数として扱えない値が含まれています。";
            }


            return message;
        }
    }
}
