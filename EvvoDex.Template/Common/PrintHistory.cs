/*
 * Serializable container for print history that keeps two HistoryParts lists: the view list and
 * the adder list. The XmlInclude attributes let an XmlSerializer created for this base type write
 * and read HistoryAdder and HistoryViewer instances. The add, remove, edit and clear hooks are
 * empty here, and each subtype decides which list they change. MargeCollection and HistoryAdjust
 * append entries to the view list, and GetLastDay reads the start time of its last entry.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Windows.Forms;
using System.Xml.Serialization;

namespace EvvoDex.Template.Common
{
    /// <summary>
    /// 印刷履歴を保存する基本クラス
    /// ここから各モードの履歴管理クラスが派生する
    /// シリアライズするために必要
    /// </summary>
    [Serializable]
    [XmlInclude(typeof(HistoryAdder))]
    [XmlInclude(typeof(HistoryViewer))]
    public class PrintHistory
    {
        #region フィールド

        /// <summary>
        /// 印刷履歴アイテムのリスト
        /// </summary>
        private List<HistoryParts> historyViewCollection = new List<HistoryParts>();

        /// <summary>
        /// 保存済み履歴のリスト
        /// </summary>
        private List<HistoryParts> historyAdderCollection = new List<HistoryParts>();

        #endregion

        #region プロパティ

        /// <summary>
        /// 印刷履歴アイテムリストのgetter&setter
        /// </summary>
        public List<HistoryParts> HistoryViewCollection
        {
            // GetLastDay is the only method here that checks this list for null.
            get { return this.historyViewCollection; }
            set { historyViewCollection = value; }
        }

        /// <summary>
        /// 印刷履歴アイテムリストのgetter&setter
        /// </summary>
        public List<HistoryParts> HistoryAdderCollection
        {
            get { return this.historyAdderCollection; }
            set { historyAdderCollection = value; }
        }

        #endregion

        #region メソッド

        /// <summary>
        /// 取り込んだ履歴を追加する
        /// </summary>
        /// <param name="historyCollection"></param>
        internal void MargeCollection(List<HistoryParts> historyCollection)
        {
            // Items are appended in order with no duplicate check, so merging the same list twice
            // doubles its entries.
            foreach (HistoryParts item in historyCollection)
            {
                historyViewCollection.Add(item);
            }
        }

        /// <summary>
        /// Historyアイテムを追加する
        /// </summary>
        /// <param name="history"></param>
        internal virtual void AddHistory(HistoryParts history)
        {
        }

        /// <summary>
        /// Historyアイテムを削除する
        /// </summary>
        /// <param name="index"></param>
        internal virtual void RemoveHistory(int index)
        {
        }

        /// <summary>
        /// Historyアイテムを編集する
        /// </summary>
        /// <param name="index"></param>
        /// <param name="history"></param>
        internal virtual void EditHistory(int index, HistoryParts history)
        {
        }

        /// <summary>
        /// Historyアイテムをクリアする
        /// </summary>
        internal virtual void ClearHistory()
        {
        }

        /// <summary>
        /// HistoryAdderCollectionとHistoryViewercollectionの調整を行う
        /// </summary>
        internal void HistoryAdjust()
        {
            // The adder list is copied onto the end of the view list and is not cleared, so a
            // second call appends the same items again.
            foreach (HistoryParts item in HistoryAdderCollection)
            {
                historyViewCollection.Add(item);
            }
        }

        /// <summary>
        /// 取得した印刷履歴から最終開始日を取得する
        /// </summary>
        /// <param name="result"></param>
        /// <returns></returns>
        internal DateTime GetLastDay(ref bool result)
        {
            //そもそも履歴が取得できていない
            if (HistoryViewCollection == null || HistoryViewCollection.Count == 0)
            {
                // result is only ever set to false, so callers must set it to true beforehand in
                // order to detect success.
                result = false;
                return DateTime.Now;
            }

            //エラー時用には現在の時間
            DateTime lastDay = DateTime.Now;
            try
            {
                // This takes the most recently appended entry, not the latest StartTime across all
                // entries.
                lastDay = HistoryViewCollection[HistoryViewCollection.Count - 1].StartTime;
            }
            catch (Exception e)
            {
                // On an exception the current time is returned and result is left as the caller
                // set it.
                CreateDebug.WriteLine(TraceLevel.Error, "PrintHistory.GetLastDay() Error!!! {0}", e.Message);
            }

            return lastDay;
        }

        /// <summary>
        /// 印刷履歴を全クリアする
        /// </summary>
        internal void ClearAllHistory()
        {
            // Unlike ClearHistory in HistoryViewer, this empties both lists.
            HistoryViewCollection.Clear();
            HistoryAdderCollection.Clear();
        }

        #endregion
    }
}
