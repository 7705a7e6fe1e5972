using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Runtime.Serialization;
using System.Security.Permissions;

namespace EvvoDex.Core.Common
{
	/// <summary>
	/// 変更通知を持つコレクション。追加・削除・置換・クリアはそれぞれ一つの変更として
	/// CollectionChanging と CollectionChanged を通知し、BeginUpdate と EndUpdate で複数の変更を一つにまとめられる。
	/// </summary>
	[Serializable]
	public class CollectionBase<T> : Collection<T>, ISerializable, IDeserializationCallback
	{
		/// <summary>
		/// Handlers are not serialized, so a deserialized collection starts with no subscribers.
		/// </summary>
		[field: NonSerialized]
		public event EventHandler CollectionChanging;
		[field: NonSerialized]
		public event EventHandler CollectionChangingCancel;
		[field: NonSerialized]
		public event EventHandler CollectionChanged;

		/// <summary>
		/// Update state is not serialized, and it starts at zero and false after deserialization.
		/// </summary>
		[NonSerialized]
		private int _updateCount;
		[NonSerialized]
		private bool _modified;
		[NonSerialized]
		private T[] _deserializedItems;

		public CollectionBase()
		{
			CreateEventHandler();
		}

		protected CollectionBase(SerializationInfo info, StreamingContext context)
			: this()
		{
			// 要素はまだ読み込みの途中なので、読み込みが終わってから OnDeserialization で加える。
			_deserializedItems = (T[])info.GetValue("Items", typeof(T[]));
		}

		public virtual void OnDeserialization(object sender)
		{
			// The array is cleared before the items are added, so a second call adds nothing. Each
			// Add raises change events.
			if (_deserializedItems != null)
			{
				T[] items = _deserializedItems;
				_deserializedItems = null;
				foreach (T item in items)
				{
					Add(item);
				}
			}
		}

		/// <summary>
		/// 要素のイベントハンドラを作る。コンストラクタから呼ばれる。
		/// </summary>
		protected virtual void CreateEventHandler()
		{
		}

		public virtual void BeginUpdate()
		{
			// Only the outermost BeginUpdate resets the flag and raises CollectionChanging.
			if (_updateCount++ == 0)
			{
				_modified = false;
				OnCollectionChanging(EventArgs.Empty);
			}
		}

		public virtual void EndUpdate(bool changed)
		{
			// An unmatched EndUpdate throws, so the nesting count never goes negative.
			if (_updateCount == 0)
			{
				throw new InvalidOperationException("EndUpdate without BeginUpdate");
			}
			// A change in any nested call marks the whole batch. The outermost call raises Changed
			// once, or ChangingCancel if nothing changed.
			_modified |= changed;
			if (--_updateCount == 0)
			{
				bool modified = _modified;
				// The flag is cleared before the handlers run, so a handler that starts a new
				// batch sees a clean state.
				_modified = false;
				if (modified)
				{
					OnCollectionChanged(EventArgs.Empty);
				}
				else
				{
					OnCollectionChangingCancel(EventArgs.Empty);
				}
			}
		}

		protected virtual void OnCollectionChanging(EventArgs e)
		{
			// The handler is copied to a local so that unsubscribing between the check and the
			// call cannot leave it null.
			EventHandler handler = CollectionChanging;
			if (handler != null)
			{
				handler(this, e);
			}
		}

		protected virtual void OnCollectionChangingCancel(EventArgs e)
		{
			EventHandler handler = CollectionChangingCancel;
			if (handler != null)
			{
				handler(this, e);
			}
		}

		protected virtual void OnCollectionChanged(EventArgs e)
		{
			EventHandler handler = CollectionChanged;
			if (handler != null)
			{
				handler(this, e);
			}
		}

		protected override void InsertItem(int index, T item)
		{
			BeginUpdate();
			base.InsertItem(index, item);
			EndUpdate(true);
		}

		protected override void RemoveItem(int index)
		{
			BeginUpdate();
			base.RemoveItem(index);
			EndUpdate(true);
		}

		protected override void SetItem(int index, T item)
		{
			BeginUpdate();
			base.SetItem(index, item);
			EndUpdate(true);
		}

		protected override void ClearItems()
		{
			BeginUpdate();
			// Clearing an empty collection is reported as ChangingCancel, not as a change.
			bool changed = Count > 0;
			base.ClearItems();
			EndUpdate(changed);
		}

		public void AddRange(IEnumerable<T> items)
		{
			BeginUpdate();
			foreach (T item in items)
			{
				Add(item);
			}
			// AddRange always reports a change, even when items is empty.
			EndUpdate(true);
		}

		public T[] ToArray()
		{
			T[] array = new T[Count];
			CopyTo(array, 0);
			return array;
		}

		/// <summary>
		/// source の要素で置き換える（要素は共有する）。
		/// </summary>
		public virtual void Copy(object source)
		{
			CollectionBase<T> copy = source as CollectionBase<T>;
			if (copy == null)
			{
				throw new InvalidCastException();
			}
			BeginUpdate();
			Clear();
			foreach (T item in copy.ToArray())
			{
				Add(item);
			}
			EndUpdate(true);
		}

		/// <summary>
		/// source の要素の複製で置き換える。要素が ICloneable でなければ要素を共有する。
		/// </summary>
		public virtual void CloneCopy(CollectionBase<T> source)
		{
			BeginUpdate();
			Clear();
			foreach (T item in source.ToArray())
			{
				ICloneable cloneable = item as ICloneable;
				// The result of Clone is cast to T, so a Clone that returns another type throws
				// InvalidCastException.
				Add(cloneable != null ? (T)cloneable.Clone() : item);
			}
			EndUpdate(true);
		}

		[SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
		public virtual void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			// Items are stored as an array under "Items", which the serialization constructor
			// reads back.
			info.AddValue("Items", ToArray(), typeof(T[]));
		}
	}
}
