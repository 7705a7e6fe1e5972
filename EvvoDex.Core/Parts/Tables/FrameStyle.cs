using System;
using System.Runtime.Serialization;
using System.Security.Permissions;

using EvvoDex.Core.Common;
namespace EvvoDex.Core.Parts.Tables
{
	/// <summary>
	/// Style for one side of a cell: the pen used to draw it and its frame type, which defaults to
	/// FrameType.Line.
	/// </summary>
	[Serializable]
	public class FrameStyle : ObjectBase
	{
		#region Public Properties

		// The property name is LineStyle because it is used for both border lines and dividir center lines.
		/// <summary>
		/// 線ペンスタイルを取得または設定します。
		/// </summary>
		public Pen LineStyle
		{
			get { return _lineStyle; }
			set
			{
				if (value == null)
					throw new ArgumentNullException();
				// Reference comparison; a distinct but equal Pen still swaps the event handlers
				// over.
				if (value != _lineStyle)
				{
					BeginUpdate();

					// Release the event and then rebuild the event.
					// (To prevent double registration of an event.)
					_lineStyle.Changing -= new EventHandler(Changing_EventHandler);
					_lineStyle.ChangingCancel -= new EventHandler(ChangingCancel_EventHandler);
					_lineStyle.Changed -= new EventHandler(Changed_EventHandler);

					_lineStyle = value;

					// Register event.
					_lineStyle.Changing += new EventHandler(Changing_EventHandler);
					_lineStyle.ChangingCancel += new EventHandler(ChangingCancel_EventHandler);
					_lineStyle.Changed += new EventHandler(Changed_EventHandler);

					EndUpdate(true);
				}
			}
		}

		public FrameType FrameType
		{
			get { return _frameType; }
			set
			{
				if (value != _frameType)
				{
					BeginUpdate();
					_frameType = value;
					EndUpdate(true);
				}
			}
		}
		#endregion

		#region Private members

		/// <summary>
		/// Each FrameStyle gets its own pen because DefaultLineStyle builds a new one on every
		/// read.
		/// </summary>
		private Pen _lineStyle = ConfigSettings.Table.DefaultLineStyle;//変更を行うにはDefaultLineStyleを変更して下さい。

		private FrameType _frameType = FrameType.Line;

		#endregion

		#region Constructor and Destructor
		public FrameStyle()
		{
			_lineStyle.Changing += new EventHandler(Changing_EventHandler);
			_lineStyle.ChangingCancel += new EventHandler(ChangingCancel_EventHandler);
			_lineStyle.Changed += new EventHandler(Changed_EventHandler);
		}

		/// <summary>
		/// Setter unhooks the default pen from the field initializer and hooks the clone, so source
		/// and copy never share a pen.
		/// </summary>
		protected FrameStyle(FrameStyle source)
		{
			// Because it is a reference type, it needs a clone.
			LineStyle = source.LineStyle.Clone();
			FrameType = source.FrameType;
		}
		#endregion

		#region Implement ICloneable

		public virtual FrameStyle Clone()
		{
			return new FrameStyle(this);
		}

		#endregion

		#region Implement ObjectBase

		/// <summary>
		/// The pen is cloned so edits on either side stay independent after the copy.
		/// </summary>
		public override void Copy(object sender)
		{
			FrameStyle copy = sender as FrameStyle;
			if (copy == null)
				throw new InvalidCastException();
			BeginUpdate();
			base.Copy(copy);

			//Copy the properties.
			// Because it is a reference type, it needs a clone.
			LineStyle = copy.LineStyle.Clone();
			FrameType = copy.FrameType;

			EndUpdate(false);
		}

		#endregion

		#region Implement ISerializable

		public Version CurrentVersion
		{
			get { return new Version(1, 0); }
		}

		/// <summary>
		/// Deserialization constructor.
		/// </summary>
		/// <param name="info">保存用データホルダーオブジェクト</param>
		/// <param name="context">保存時の転送コンテキスト</param>
		protected FrameStyle(SerializationInfo info, StreamingContext context)
		{
			try
			{
				Version objVersion = (Version)info.GetValue("FrameStyle_Version", typeof(Version));
				// A version below 1.0 keeps the default pen and FrameType.Line.
				if (objVersion >= new Version(1, 0))
				{
					LineStyle = (Pen)info.GetValue("LineStyle", typeof(Pen));
					FrameType = (FrameType)info.GetValue("FrameType", typeof(FrameType));
				}
			}
			catch (SerializationException e)
			{
				System.Console.WriteLine("Failed to serialize. Reason: " + e.Message);
				throw;
			}
		}

		/// <summary>
		/// Object serialize。
		/// </summary>
		/// <param name="info">串行化的数据存储对象</param>
		/// <param name="context">串行化目标</param>
		/// <exception cref="System.Security.SecurityException">执行操作的调用程序没有所需的许可权限.</exception>
		[SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
		public override void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			try
			{
				// The version key is written first; the reader looks up every key by name, so
				// names, not order, must match.
				info.AddValue("FrameStyle_Version", CurrentVersion);

				// Preserve the information needed for the serialization.
				info.AddValue("LineStyle", LineStyle);
				info.AddValue("FrameType", FrameType);
			}
			catch (SerializationException e)
			{
				System.Console.WriteLine("Failed to serialize. Reason: " + e.Message);
				throw;
			}
		}
		#endregion
	}
}
