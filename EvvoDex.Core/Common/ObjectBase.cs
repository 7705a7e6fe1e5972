using System;
using System.Runtime.Serialization;
using System.Security.Permissions;

namespace EvvoDex.Core.Common
{
	/// <summary>
	/// 変更通知を持つオブジェクトの基底クラス。
	/// 変更は BeginUpdate と EndUpdate で囲み、最も外側の BeginUpdate で Changing を、
	/// 最も外側の EndUpdate で Changed（変更あり）または ChangingCancel（変更なし）を一度だけ通知する。
	/// 子オブジェクトの通知は Changing_EventHandler などで受け、同じ囲みに入れる。
	/// </summary>
	[Serializable]
	public abstract class ObjectBase : ISerializable
	{
		/// <summary>
		/// Events are not serialized, so a loaded object has no listeners. Derived constructors
		/// must call AttachChild again.
		/// </summary>
		[field: NonSerialized]
		public event EventHandler Changing;
		[field: NonSerialized]
		public event EventHandler ChangingCancel;
		[field: NonSerialized]
		public event EventHandler Changed;

		/// <summary>
		/// Not serialized, so a loaded object always starts outside any update.
		/// </summary>
		[NonSerialized]
		private int _updateCount;
		[NonSerialized]
		private bool _modified;

		protected ObjectBase()
		{
			CreateEventHandler();
		}

		/// <summary>
		/// 複製を作る（派生クラスが source の値を写す）。
		/// </summary>
		protected ObjectBase(ObjectBase source)
			: this()
		{
		}

		protected ObjectBase(SerializationInfo info, StreamingContext context)
			: this()
		{
		}

		/// <summary>保存するデータの版。</summary>
		public Version CurrentVersion
		{
			get { return new Version(1, 0); }
		}

		/// <summary>
		/// 子オブジェクトのイベントハンドラを作る。コンストラクタから呼ばれる。
		/// </summary>
		protected virtual void CreateEventHandler()
		{
		}

		/// <summary>
		/// 変更の開始。入れ子にでき、最も外側だけが Changing を通知する。
		/// </summary>
		public virtual void BeginUpdate()
		{
			// Post-increment: only the step from 0 to 1 resets _modified and raises Changing.
			if (_updateCount++ == 0)
			{
				_modified = false;
				OnChanging(EventArgs.Empty);
			}
		}

		/// <summary>
		/// 変更ありとして終了する。
		/// </summary>
		public void EndUpdate()
		{
			EndUpdate(true);
		}

		/// <summary>
		/// 変更の終了。どこかの段で changed が真なら、最も外側で Changed を、そうでなければ ChangingCancel を通知する。
		/// </summary>
		public virtual void EndUpdate(bool changed)
		{
			// An unmatched EndUpdate throws instead of letting the count go below 0.
			if (_updateCount == 0)
			{
				throw new InvalidOperationException("EndUpdate without BeginUpdate");
			}
			// OR-ed across levels. Example: inner EndUpdate(true) and outer EndUpdate(false) still
			// raise Changed.
			_modified |= changed;
			if (--_updateCount == 0)
			{
				bool modified = _modified;
				// Reset before raising, so a handler that starts a new update begins with no
				// change recorded.
				_modified = false;
				if (modified)
				{
					OnChanged(EventArgs.Empty);
				}
				else
				{
					OnChangingCancel(EventArgs.Empty);
				}
			}
		}

		/// <summary>
		/// 値が変わるときだけ、一つの変更として field に value を入れる。
		/// </summary>
		protected void SetProperty<T>(ref T field, T value)
		{
			// Value equality for numbers, enums and types that override Equals. Arrays compare by
			// reference.
			if (!object.Equals(field, value))
			{
				BeginUpdate();
				field = value;
				EndUpdate(true);
			}
		}

		/// <summary>
		/// 子オブジェクトの変更を、この変更として受け取り始める。
		/// </summary>
		protected void AttachChild(ObjectBase child)
		{
			// A child's Begin/End is nested in this object's count. The child's first Changing
			// raises this object's Changing.
			child.Changing += Changing_EventHandler;
			child.ChangingCancel += ChangingCancel_EventHandler;
			child.Changed += Changed_EventHandler;
		}

		/// <summary>
		/// 子オブジェクトの変更を受け取るのをやめる。
		/// </summary>
		protected void DetachChild(ObjectBase child)
		{
			child.Changing -= Changing_EventHandler;
			child.ChangingCancel -= ChangingCancel_EventHandler;
			child.Changed -= Changed_EventHandler;
		}

		/// <summary>
		/// 子オブジェクトを value に取り替える（一つの変更として）。中身が同じ複製への取り替えは変更として通知しない
		/// （描画のたびに色を解決した複製を入れ直す呼び出し元がある）。
		/// </summary>
		protected void SetChild<T>(ref T field, T value) where T : ObjectBase
		{
			// Children are never null, so Clone and Copy may call them without a check.
			if (value == null)
				throw new ArgumentNullException("value");
			// The same instance means no detach, no attach and no event.
			if (value == field)
				return;
			// Compared before the swap. A replacement with the same content is swapped without
			// Changing or Changed.
			bool changed = !SameContent(field, value);
			if (changed)
				BeginUpdate();
			// Detach so the old child's later changes stop reaching this object.
			if (field != null)
				DetachChild(field);
			field = value;
			AttachChild(field);
			if (changed)
				EndUpdate(true);
		}

		/// <summary>
		/// a と b が同じ型で、保存するデータ（GetObjectData）がすべて同じなら true。GetObjectData を持たない型は比べない（false）。
		/// </summary>
		private static bool SameContent(ObjectBase a, ObjectBase b)
		{
			if (a == null || b == null || a.GetType() != b.GetType())
				return false;
			// If only ObjectBase declares GetObjectData, there is no data to compare, so the swap
			// counts as a change.
			if (a.GetType().GetMethod("GetObjectData", new Type[] { typeof(SerializationInfo), typeof(StreamingContext) }).DeclaringType == typeof(ObjectBase))
				return false;
			SerializationInfo ia = new SerializationInfo(a.GetType(), new FormatterConverter());
			SerializationInfo ib = new SerializationInfo(b.GetType(), new FormatterConverter());
			// Derived GetObjectData sees StreamingContextStates.Clone here, not a real save.
			StreamingContext context = new StreamingContext(StreamingContextStates.Clone);
			a.GetObjectData(ia, context);
			b.GetObjectData(ib, context);
			if (ia.MemberCount != ib.MemberCount)
				return false;
			System.Collections.Generic.Dictionary<string, object> values = new System.Collections.Generic.Dictionary<string, object>();
			// Values are keyed by name, so the two members need not be added in the same order.
			foreach (SerializationEntry entry in ib)
				values[entry.Name] = entry.Value;
			foreach (SerializationEntry entry in ia)
			{
				object other;
				if (!values.TryGetValue(entry.Name, out other) || !SameValue(entry.Value, other))
					return false;
			}
			return true;
		}

		private static bool SameValue(object x, object y)
		{
			if (x is ObjectBase || y is ObjectBase)
				return x == y || SameContent(x as ObjectBase, y as ObjectBase);
			// Byte arrays, such as image data, compare byte by byte.
			byte[] bx = x as byte[], by = y as byte[];
			if (bx != null && by != null)
			{
				if (bx.Length != by.Length)
					return false;
				for (int i = 0; i < bx.Length; i++)
				{
					if (bx[i] != by[i])
						return false;
				}
				return true;
			}
			Array ax = x as Array, ay = y as Array;
			if (ax != null || ay != null)
			{
				// Other arrays must share type and length, and are compared element by element.
				if (ax == null || ay == null || ax.Length != ay.Length || ax.GetType() != ay.GetType())
					return false;
				for (int i = 0; i < ax.Length; i++)
				{
					if (!SameValue(ax.GetValue(i), ay.GetValue(i)))
						return false;
				}
				return true;
			}
			return object.Equals(x, y);
		}

		protected virtual void OnChanging(EventArgs e)
		{
			// Copied to a local so an unsubscribe between the check and the call cannot leave it
			// null.
			EventHandler handler = Changing;
			if (handler != null)
			{
				handler(this, e);
			}
		}

		protected virtual void OnChangingCancel(EventArgs e)
		{
			EventHandler handler = ChangingCancel;
			if (handler != null)
			{
				handler(this, e);
			}
		}

		protected virtual void OnChanged(EventArgs e)
		{
			EventHandler handler = Changed;
			if (handler != null)
			{
				handler(this, e);
			}
		}

		/// <summary>子オブジェクトの Changing：この変更の囲みを開く。</summary>
		protected virtual void ObjectBase_Changing(object sender, EventArgs e)
		{
			// Every Changing from a child must be matched by its ChangingCancel or Changed.
			// Otherwise this object's count stays open.
			BeginUpdate();
		}

		/// <summary>子オブジェクトの ChangingCancel：変更なしで囲みを閉じる。</summary>
		protected virtual void ObjectBase_ChangingCancel(object sender, EventArgs e)
		{
			EndUpdate(false);
		}

		/// <summary>子オブジェクトの Changed：変更ありで囲みを閉じる。</summary>
		protected virtual void ObjectBase_Changed(object sender, EventArgs e)
		{
			EndUpdate(true);
		}

		protected void Changing_EventHandler(object sender, EventArgs e)
		{
			ObjectBase_Changing(sender, e);
		}

		protected void ChangingCancel_EventHandler(object sender, EventArgs e)
		{
			ObjectBase_ChangingCancel(sender, e);
		}

		protected void Changed_EventHandler(object sender, EventArgs e)
		{
			ObjectBase_Changed(sender, e);
		}

		/// <summary>
		/// sender の内容を写す。派生クラスは自分のプロパティを写してから、または前にこれを呼ぶ。
		/// </summary>
		public virtual void Copy(object sender)
		{
			// Only null is rejected here. Derived classes check the type.
			if (sender == null)
			{
				throw new ArgumentNullException("sender");
			}
		}

		[SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
		public virtual void GetObjectData(SerializationInfo info, StreamingContext context)
		{
		}
	}
}
