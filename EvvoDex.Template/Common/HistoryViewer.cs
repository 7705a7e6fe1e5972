/*
 * A PrintHistory subtype whose add, edit, remove and clear overrides act only on
 * HistoryViewCollection. An index out of range is logged and ignored, so the list stays unchanged.
 */
using System;
using System.Diagnostics;
using System.Xml.Schema;
using System.Xml.Serialization;

namespace EvvoDex.Template.Common
{
    [Serializable]	
	public class HistoryViewer : PrintHistory
    {
        #region メソッド

        /// <summary>
        /// HistoryViewCollectionをクリアする
        /// </summary>
        internal override void ClearHistory()
        {
                // HistoryAdderCollection is left untouched; ClearAllHistory in the base class
                // clears both lists.
                HistoryViewCollection.Clear();
        }

        /// <summary>
        /// HistoryをHistoryViewCollectionへ追加する
        /// </summary>
        /// <param name="history"></param>
        internal override void AddHistory(HistoryParts history)
        {
            // The entry is appended to the end, and no duplicate check is made.
            HistoryViewCollection.Add(history);
        }

        /// <summary>
        /// 指示されたindexのhistoryを削除する
        /// </summary>
        /// <param name="index"></param>
        internal override void RemoveHistory(int index)
        {
            try
            {
                // RemoveAt throws ArgumentOutOfRangeException for an index below 0 or at or above
                // Count; that exception is caught below.
                HistoryViewCollection.RemoveAt(index);
            }
            catch (ArgumentOutOfRangeException e)
            {
                CreateDebug.WriteLine(TraceLevel.Error, "HistoryViewer.RemoveHistory() Error!!!", e.Message);
            }
        }

        /// <summary>
        /// 指定されたindexのhistoryを編集する
        /// </summary>
        /// <param name="index"></param>
        /// <param name="history"></param>
        internal override void EditHistory(int index, HistoryParts history)
        {
            try
            {
                //指定されたindexのHistoryを一度リムーブし、新たに挿入する
                HistoryViewCollection.RemoveAt(index);
                // Once RemoveAt has succeeded, the index is at most Count, so Insert cannot fail.
                // For example, with 3 items and index 2, removing leaves 2 items and the new item
                // is inserted at position 2, the end. A bad index fails at RemoveAt, before
                // anything changes.
                HistoryViewCollection.Insert(index, history);
            }
            catch (ArgumentOutOfRangeException e)
            {
                CreateDebug.WriteLine(TraceLevel.Error, "HistoryViewer.EditHistory() Error!!!", e.Message);
            }
        }
        #endregion
	}
}
