/*
 * Owns one NameBalance as a child and forwards the child's Changing, ChangingCancel and Changed
 * events to this object's handlers, so edits to the child reach listeners of the parent. The
 * NameBalance setter moves those three subscriptions from the old child to the new one. Clone,
 * Copy and deserialization all install their child through that setter. Clone and Copy give the
 * new parameter its own cloned NameBalance rather than sharing the source's.
 */
using System;
using System.Runtime.Serialization;
using System.Security.Permissions;

using EvvoDex.Core.Common;
using ItemChangingEventHandler = System.EventHandler;

namespace EvvoDex.Template.Common
{
	[Serializable()]
	public class TextDataParameter : ObjectBase
	{
		#region Property
		public NameBalance NameBalance
		{
			//Get
			get { return _nameBalance; }

			//Set
			set
			{
				if (value != _nameBalance)
				{
					BeginUpdate();	// Update Begin
					// Detaching first stops the replaced child from still raising events into this
					// object. value must not be null, because the subscriptions below dereference
					// it after the field is assigned.
					_nameBalance.Changing -= new ItemChangingEventHandler(Changing_EventHandler);
					_nameBalance.ChangingCancel -= new ItemChangingEventHandler(ChangingCancel_EventHandler);
					_nameBalance.Changed -= new ItemChangingEventHandler(Changed_EventHandler);

					this._nameBalance = value;

					_nameBalance.Changing += new ItemChangingEventHandler(Changing_EventHandler);
					_nameBalance.ChangingCancel += new ItemChangingEventHandler(ChangingCancel_EventHandler);
					_nameBalance.Changed += new ItemChangingEventHandler(Changed_EventHandler);
					EndUpdate(true);	// Update End
				}
			}
		}
		#endregion Property

		#region Member variable

		// attribute
		private NameBalance _nameBalance = new NameBalance();
		#endregion Member variable

		#region Constractor

		public TextDataParameter() : base()
		{
			// Subscriptions are made here rather than at the field, so constructors that chain to
			// base() start with an unsubscribed child. Removing a handler that was never added
			// does nothing, so the setter's detach step is harmless for them.
			_nameBalance.Changing += new ItemChangingEventHandler(Changing_EventHandler);
			_nameBalance.ChangingCancel += new ItemChangingEventHandler(ChangingCancel_EventHandler);
			_nameBalance.Changed += new ItemChangingEventHandler(Changed_EventHandler);
		}

		protected TextDataParameter(TextDataParameter source) : base()
		{
			// Goes through the setter so the cloned child receives the three subscriptions.
			this.NameBalance = (NameBalance)(source.NameBalance.Clone());
		}

		#endregion Constractor

		#region Clone & Copy

		public virtual TextDataParameter Clone()
		{
			return new TextDataParameter( this );
		}

		public override void Copy(object sender)
		{
			TextDataParameter source = sender as TextDataParameter;
			if (source == null)
			{
				throw new InvalidCastException();
			}

			BeginUpdate();	// Update Begin

			base.Copy(source);

			// The source's child is cloned, not shared, so later edits to either parameter's
			// NameBalance do not affect the other.
			this.NameBalance = (NameBalance)(source.NameBalance.Clone());

			EndUpdate( false );	// Update End
		}

		#endregion Clone & Copy

		#region Version
        /// <summary>
        /// 現在のオブジェクトのクラスバージョンを取得します。
        /// </summary>
        /// <returns> クラスバージョン </returns>
		public Version CurrentVersion
		{
			get { return new Version(1, 0); }
		}
		#endregion Version

		#region ISerializable メンバ
        /// <summary>
        /// Binary Formatter で逆シリアル化する場合に使用するコンストラクタ
        /// </summary>
        /// <param name="info">
        /// メソッドの呼び出しに必要な、オブジェクトのシリアル化またはデシリアル化に必要なデータをすべて格納している 
        /// System.Runtime.Serialization.SerializationInfo。
        /// </param>
        /// <param name="context">
        ///  シリアル化ストリームのソースと送信先に関する 
        /// System.Runtime.Serialization.StreamingContext。
        /// </param>
		protected TextDataParameter(SerializationInfo info, StreamingContext context)
		{
			Version version = (Version)info.GetValue("TextDataParameter_Version", typeof(Version));
			if (version >= new Version(1, 0))
			{
				// -- NameBalance設定の読み込み --
				this.NameBalance = (NameBalance)info.GetValue("NameBalance", typeof(NameBalance));
			}
		}
        /// <summary>
        /// 指定された SerializationInfo を使用して、必要とされる追加データを取得します。
        /// </summary>
        /// <param name="info">
        /// 必要なデータを保持している object。 
        /// </param>
        /// <param name="context">
        /// serialization ストリームの Source に関する情報と、serialization ストリームが想定する送信先 に対する情報。 
        /// </param>
		[SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
		public override void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			// -- NameBalance設定の書き込み --
			info.AddValue("TextDataParameter_Version", CurrentVersion);
			info.AddValue("NameBalance", NameBalance);
		}
		#endregion ISerializable メンバ
	}
}
