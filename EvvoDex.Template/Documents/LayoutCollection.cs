/*
 * Keeps an ordered, serializable list of Layout objects and turns the notifications of its items,
 * and of explicit update batches, into collection-level LayoutChanging, LayoutChangingCancel and
 * LayoutChanged events. Each Layout inserted, or appended through AddItem, is wired to the three
 * stored handler delegates, and removing or clearing unwires it. BeginUpdateLayout and
 * EndUpdateLayout must be called in pairs; they nest through a stack whose depth decides whether
 * an event is raised now or held back. While a batch is open, item Changing and cancel
 * notifications are dropped and Changed is only remembered, so the outermost EndUpdateLayout
 * reports a single Changed or a single ChangingCancel.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Xml.Serialization;
using System.Runtime.Serialization;
using EvvoDex.Core.Common;
using EvvoDex.Core;

namespace EvvoDex.Template
{
    namespace Documents
    {
        /// <summary>
        /// レイアウトのコレクション
        /// </summary>
        /// <remarks>１つのレイアウトにより当てはめが行われるので、ここに意味はありエンティティのページとは異なる</remarks>
        [Serializable()]
        public class LayoutCollection : CollectionBase<Layout>
        {
            #region プロパティ

            #region LayoutChanging
            /// <summary>
            /// 変更中イベント
            /// </summary>
            public event EventHandler LayoutChanging;

            /// <summary>
            /// Stored delegate for Layout.Changing; the same field is used for both += and -= on
            /// each item. It stays null until CreateEventHandler runs, and adding a null handler to
            /// an event does nothing.
            /// </summary>
            protected EventHandler Layout_Changing_EventHandler;

            /// <summary>
            /// 変更中イベントを発生させる
            /// </summary>
            protected virtual void OnLayoutChanging(EventArgs e)
            {
                // Raised only when no batch is open; BeginUpdateLayout calls this before pushing,
                // so a batch reports Changing once, and item Changing notifications inside a batch
                // are dropped.
                if (_layoutChangings.Count == 0 && LayoutChanging != null)
                    LayoutChanging(this, e);
            }
            #endregion

            #region LayoutChangingCancel
            /// <summary>
            /// 変更失敗イベント
            /// </summary>
            public event EventHandler LayoutChangingCancel;

            protected EventHandler Layout_ChangingCancel_EventHandler;

            /// <summary>
            /// 変更中に変更失敗と判断したとき発生させるイベント
            /// </summary>
            protected virtual void OnLayoutChangingCancel(EventArgs e)
            {
                // Same depth rule as OnLayoutChanging: cancels from items inside a batch are
                // dropped, and the batch itself decides at its outermost end whether to cancel.
                if (_layoutChangings.Count == 0 && LayoutChangingCancel != null)
                    LayoutChangingCancel(this, e);
            }
            #endregion

            #region LayoutChanged
            /// <summary>
            /// 変更完了イベント
            /// </summary>
            public event EventHandler LayoutChanged;

            protected EventHandler Layout_Changed_EventHandler;
            #endregion
            #endregion

            #region コンストラクタ
            public LayoutCollection()
            {
            }
            #endregion
            #region コンストラクタ
            /// <summary>
            /// Deserialization constructor; all restored state comes through the base.
            /// </summary>
            protected LayoutCollection(SerializationInfo info, StreamingContext context) : base(info, context) { }
            #endregion


            #region メソッド

            #region コレクション全体
            /// <summary>
            /// クローンを作成する
            /// </summary>
            public override void CloneCopy(CollectionBase<Layout> source)
            {
                // Existing items are removed before copying, so the result holds the source count,
                // each entry being whatever pe.Clone() returns.
                this.Clear();
                foreach (Layout pe in source)
                {
                    this.Add(pe.Clone());
                }
            }

            #region BeginUpdateCollection
            /// <summary>
            /// 一時的に要素の更新を無効にして、複数の変更を行ってから新しい状態に一括で更新を行います
            /// </summary>
            public virtual void BeginUpdateCollection()
            {
                // Element-level batching belongs to the base and is independent of the layout
                // batch depth kept in _layoutChangings.
                base.BeginUpdate();
            }
            #endregion
            #region EndUpdateCollection
            /// <summary>
            /// 要素の更新を有効にする
            /// </summary>
            /// <param name="refresh">更新するかどうか</param>
            public virtual void EndUpdateCollection(bool refresh)
            {
                base.EndUpdate(refresh);
            }

            #endregion

            #region レイアウト

            #region BeginUpdateLayout
            /// <summary>
            /// レイアウトの更新を一時的に無効にする。
            /// </summary>
            public virtual void BeginUpdateLayout()
            {
                // Only the outermost Begin raises LayoutChanging; the check comes before the push
                // because OnLayoutChanging itself requires depth zero.
                if (_layoutChangings.Count == 0)
                    OnLayoutChanging(EventArgs.Empty);

                // Each push is one nesting level; only the count of the stack is read, never the
                // stored value.
                _layoutChangings.Push(true);
            }

            #endregion

            #region _refresh
            /// <summary>
            /// Set when a Changed arrives or a refresh is requested inside a batch; consumed at the
            /// outermost EndUpdateLayout.
            /// </summary>
            private bool _refreshRequire = false;

            #region LayoutUpdateing
            /// <summary>
            /// レイアウトの更新状態
            /// </summary>
            private Stack<bool> _layoutChangings = new Stack<bool>();
            #endregion
            #endregion
            #region EndUpdateLayout
            /// <summary>
            /// レイアウトの更新を有効にする。
            /// </summary>
            public virtual void EndUpdateLayout(bool refresh)
            {
                // Stack<T>.Pop throws InvalidOperationException when the stack is empty, so each
                // call must match an earlier BeginUpdateLayout.
                _layoutChangings.Pop();
                // A false refresh never clears a request made by an inner level or by an item's
                // Changed.
                if (refresh)
                    _refreshRequire = refresh;



                // Example: Begin, Begin (depth 2), End(true) sets the flag at depth 1 and raises
                // nothing; End(false) reaches depth 0, finds the flag set, clears it and raises
                // LayoutChanged once.
                if (_layoutChangings.Count == 0)
                {
                    if (_refreshRequire)
                    {
                        // Cleared before raising, so OnLayoutChanged, now at depth zero, fires the
                        // event, and a handler that opens a new batch starts without a leftover
                        // request.
                        _refreshRequire = false;
                        OnLayoutChanged(EventArgs.Empty);
                    }
                    else
                    {
                        // No change was requested during the batch, so the Changing sent at Begin
                        // is closed with a cancel.
                        OnLayoutChangingCancel(EventArgs.Empty);
                    }
                }
            }
            #endregion
            #endregion

            #endregion


            #region 内部メソッド

            #region ClearItems
            /// <summary>
            /// レイアウトを解放する前に、各要素のイベントの登録を削除する。
            /// </summary>
            protected override void ClearItems()
            {
                // Unwires every item before the base empties the list, so cleared layouts stop
                // forwarding to this collection.
                foreach (Layout layout in this)
                {
                    layout.Changing -= Layout_Changing_EventHandler;
                    layout.ChangingCancel -= Layout_ChangingCancel_EventHandler;
                    layout.Changed -= Layout_Changed_EventHandler;
                }
                base.ClearItems();
            }
            #endregion

            /// <summary>
            /// レイアウトを追加するとき呼び出す
            /// </summary>
            /// <param name="item">追加するレイアウト</param>
            protected void AddItem(Layout item)
            {
                // The item is wired before it is added; SetListSize uses this for the new Layouts
                // it appends.
                item.Changing += Layout_Changing_EventHandler;
                item.ChangingCancel += Layout_ChangingCancel_EventHandler;
                item.Changed += Layout_Changed_EventHandler;
                base.Add(item);
            }

            #region InsertItem
            /// <summary>
            /// レイアウトを挿入するとき呼び出す
            /// </summary>
            /// <param name="index">挿入先の位置</param>
            /// <param name="item">追加するレイアウト</param>
            protected override void InsertItem(int index, Layout item)
            {
                item.Changing += Layout_Changing_EventHandler;
                item.ChangingCancel += Layout_ChangingCancel_EventHandler;
                item.Changed += Layout_Changed_EventHandler;
                base.InsertItem(index, item);
            }
            #endregion

            #region RemoveItem
            /// <summary>
            /// レイアウトを削除するとき呼び出す
            /// </summary>
            /// <param name="index">削除する要素の位置</param>
            protected override void RemoveItem(int index)
            {
                // The item is read before removal because it can no longer be reached by index
                // afterwards.
                Layout item = this[index];

                item.Changing -= Layout_Changing_EventHandler;
                item.ChangingCancel -= Layout_ChangingCancel_EventHandler;
                item.Changed -= Layout_Changed_EventHandler;

                base.RemoveItem(index);
            }
            #endregion



            #region SetListSize
            /// <summary>
            /// 要素数を合わせる
            /// </summary>
            /// <param name="count">要素数</param>
            public void SetListSize(int count)
            {
                // Trims from the end or appends new Layouts until Count equals count. Example: 5
                // items with count 2 removes index 4, then 3, then 2; 2 items with count 4 appends
                // two. Equal counts change nothing.
                int listCount = this.Count;
                if(listCount > count){
                    for (int i = 0; i < listCount - count; i++)
                        this.RemoveItem(listCount - 1 - i);
                }else if(listCount < count){
                    for (int i = 0; i < count - listCount; i++)
                    {
                        AddItem(new Layout());
                    }
                }

            }
            #endregion



            #region CreateEventHandler
            /// <summary>
            /// イベント処理を初期化する。
            /// </summary>
            protected override void CreateEventHandler()
            {
                base.CreateEventHandler();
                // Builds the delegates once, so the subscribe and unsubscribe sites share the same
                // instances.
                Layout_Changing_EventHandler = new EventHandler(Layout_Changing);
                Layout_ChangingCancel_EventHandler = new EventHandler(Layout_ChangingCancel);
                Layout_Changed_EventHandler = new EventHandler(Layout_Changed);
            }
            #endregion

            #region CollectionEventHandler
            #region Layout_Changing
            /// <summary>
            /// レイアウトが変更されるとき
            /// </summary>
            protected virtual void Layout_Changing(object sender, EventArgs e)
            {
                // Forwarded through OnLayoutChanging, so item notifications obey the same batch
                // depth rule.
                OnLayoutChanging(e);
            }
            #endregion
            #region Layout_ChangingCancel
            /// <summary>
            /// レイアウトが変更キャンセルされるとき
            /// </summary>
            protected virtual void Layout_ChangingCancel(object sender, EventArgs e)
            {
                // Forwarded through OnLayoutChangingCancel, so an item cancel inside a batch is
                // dropped.
                OnLayoutChangingCancel(e);
            }
            #endregion
            #region Layout_Changed
            /// <summary>
            /// レイアウトが変更完了したとき
            /// </summary>
            protected virtual void Layout_Changed(object sender, EventArgs e)
            {
                // Item changes go through OnLayoutChanged, which defers them while a batch is
                // open.
                OnLayoutChanged(e);
            }
            #endregion
            #endregion
            #region OnLayoutChanged
            /// <summary>
            /// 変更完了イベントを発生させる
            /// </summary>
            protected virtual void OnLayoutChanged(EventArgs e)
            {
                // Inside a batch the change is only recorded, and the outermost EndUpdateLayout
                // raises it once; outside a batch it is raised at once.
                if (_layoutChangings.Count > 0)
                {
                    _refreshRequire = true;
                    return;
                }
                if (LayoutChanged != null)
                    LayoutChanged(this, e);
            }
            #endregion

            #endregion




            #endregion
        }
    }
}
