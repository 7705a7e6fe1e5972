using System;
using System.Runtime.Serialization;
using EvvoDex.Core.Common;

namespace EvvoDex.Core.Parts
{
	/// <summary>
	/// 部品の並び（先頭が奥、末尾が手前）。並びの変更は CollectionChanging/CollectionChanged で、
	/// 要素の部品の変更は PartsChanging/PartsChanged/PartsChangingCancel で、
	/// 選択の変更は PartsSelectedChanged で知らせる。それぞれ BeginUpdate… と EndUpdate… で一つにまとめられる。
	/// </summary>
	[Serializable]
	public class PartsCollection : CollectionBase<PartsBase>
	{
		/// <summary>
		/// field: puts NonSerialized on each event's backing field, so subscribers are never
		/// serialized with the collection.
		/// </summary>
		[field: NonSerialized]
		public event EventHandler PartsChanging;
		[field: NonSerialized]
		public event EventHandler PartsChangingCancel;
		[field: NonSerialized]
		public event EventHandler PartsChanged;
		[field: NonSerialized]
		public event EventHandler PartsSelectedChanged;

		[NonSerialized]
		private int _partsUpdateCount;
		[NonSerialized]
		private bool _partsModified;
		[NonSerialized]
		private int _selectedUpdateCount;
		[NonSerialized]
		private bool _selectedModified;

		/// <summary>
		/// These delegates are kept in fields because Detach must remove the same instances Attach
		/// added; a new lambda there would unsubscribe nothing.
		/// </summary>
		[NonSerialized]
		private EventHandler _partsChangingHandler;
		[NonSerialized]
		private EventHandler _partsChangingCancelHandler;
		[NonSerialized]
		private EventHandler _partsChangedHandler;
		[NonSerialized]
		private EventHandler _partsSelectedChangedHandler;

		public PartsCollection()
		{
		}

		protected PartsCollection(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
		}

		protected override void CreateEventHandler()
		{
			base.CreateEventHandler();
			// An element's Changing opens a parts batch, ChangingCancel closes it without refresh,
			// and Changed closes it with refresh.
			_partsChangingHandler = (sender, e) => BeginUpdateParts();
			_partsChangingCancelHandler = (sender, e) => EndUpdateParts(false);
			_partsChangedHandler = (sender, e) => EndUpdateParts(true);
			// Each selection change is wrapped in its own batch, so an outer
			// BeginUpdatePartsSelected gathers many changes into one PartsSelectedChanged.
			_partsSelectedChangedHandler = (sender, e) =>
			{
				BeginUpdatePartsSelected();
				// Set after Begin, because the outermost Begin clears the flag.
				_selectedModified = true;
				EndUpdatePartsSelected();
			};
		}

		/// <summary>最後の要素の位置（空なら -1）。</summary>
		public int LastIndex { get { return Count - 1; } }

		public void BeginUpdateCollection()
		{
			BeginUpdate();
		}

		public void EndUpdateCollection(bool refresh)
		{
			EndUpdate(refresh);
		}

		/// <summary>部品の変更のまとまりを始める。最も外側で PartsChanging を通知する。</summary>
		public void BeginUpdateParts()
		{
			if (_partsUpdateCount++ == 0)
			{
				_partsModified = false;
				Raise(PartsChanging);
			}
		}

		/// <summary>
		/// 部品の変更のまとまりを終える。どこかの段で refresh が真なら、最も外側で PartsChanged を、そうでなければ PartsChangingCancel を通知する。
		/// </summary>
		public void EndUpdateParts(bool refresh)
		{
			if (_partsUpdateCount == 0)
			{
				throw new InvalidOperationException("EndUpdateParts without BeginUpdateParts");
			}
			// One refresh at any depth is enough. For example, Begin, Begin, End(true), End(false)
			// raises PartsChanged, not PartsChangingCancel.
			_partsModified |= refresh;
			if (--_partsUpdateCount == 0)
			{
				bool modified = _partsModified;
				// Cleared before raising, so a handler that starts a new batch begins from a clean
				// flag.
				_partsModified = false;
				Raise(modified ? PartsChanged : PartsChangingCancel);
			}
		}

		/// <summary>選択の変更のまとまりを始める。</summary>
		public void BeginUpdatePartsSelected()
		{
			if (_selectedUpdateCount++ == 0)
			{
				_selectedModified = false;
			}
		}

		/// <summary>選択の変更のまとまりを終える。最も外側で、選択が変わっていれば PartsSelectedChanged を通知する。</summary>
		public void EndUpdatePartsSelected()
		{
			if (_selectedUpdateCount == 0)
			{
				throw new InvalidOperationException("EndUpdatePartsSelected without BeginUpdatePartsSelected");
			}
			// An unbalanced End throws and leaves the count at zero. Nothing is raised unless some
			// element reported a selection change.
			if (--_selectedUpdateCount == 0 && _selectedModified)
			{
				_selectedModified = false;
				Raise(PartsSelectedChanged);
			}
		}

		private void Raise(EventHandler handler)
		{
			if (handler != null)
			{
				handler(this, EventArgs.Empty);
			}
		}

		private void Attach(PartsBase parts)
		{
			parts.Changing += _partsChangingHandler;
			parts.ChangingCancel += _partsChangingCancelHandler;
			parts.Changed += _partsChangedHandler;
			parts.SelectedChanged += _partsSelectedChangedHandler;
		}

		private void Detach(PartsBase parts)
		{
			parts.Changing -= _partsChangingHandler;
			parts.ChangingCancel -= _partsChangingCancelHandler;
			parts.Changed -= _partsChangedHandler;
			parts.SelectedChanged -= _partsSelectedChangedHandler;
		}

		protected override void InsertItem(int index, PartsBase item)
		{
			if (item == null)
				throw new ArgumentNullException("item");
			// A null item throws before anything is attached or inserted.
			Attach(item);
			base.InsertItem(index, item);
		}

		protected override void RemoveItem(int index)
		{
			Detach(this[index]);
			base.RemoveItem(index);
		}

		protected override void SetItem(int index, PartsBase item)
		{
			if (item == null)
				throw new ArgumentNullException("item");
			// The old element is detached first, so setting the same instance again leaves exactly
			// one subscription.
			Detach(this[index]);
			Attach(item);
			base.SetItem(index, item);
		}

		protected override void ClearItems()
		{
			// Detach runs before base.ClearItems, while the elements can still be enumerated.
			foreach (PartsBase parts in this)
			{
				Detach(parts);
			}
			base.ClearItems();
		}

		/// <summary>source の部品の複製で置き換える。</summary>
		public virtual void CloneCopy(PartsCollection source)
		{
			// Clear and the adds form one collection change. Each part is cloned, so the two
			// collections never share part instances.
			BeginUpdate();
			Clear();
			foreach (PartsBase parts in source.ToArray())
			{
				Add(parts.Clone());
			}
			EndUpdate(true);
		}
	}
}
