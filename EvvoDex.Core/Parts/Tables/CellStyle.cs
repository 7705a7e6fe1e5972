/*
 * Holds a cell's fill brush plus its row and column, and wraps each change in
 * BeginUpdate/EndUpdate. The current brush carries the inherited Changing, ChangingCancel and
 * Changed handlers, so edits made inside the brush pass up through this object. Clone, Copy and
 * the deserialization constructor all assign through the property setters, which keeps the handler
 * wiring and the update bracket in one place.
 */
using System;
using System.Runtime.Serialization;
using System.Security.Permissions;

using EvvoDex.Core.Common;
namespace EvvoDex.Core.Parts.Tables
{
	[Serializable]
	public class CellStyle : ObjectBase
	{

		#region Public Properties
		///<summary>
		///塗りつぶしのスタイルを取得または設定します。
		///</summary>
		public Brush FillStyle
		{
			get { return _fillStyle; }
			// Null is rejected before anything changes. A value that is not != the current brush
			// is ignored, so no update bracket opens and no handler is attached twice.
			set
			{
				if (value == null)
					throw new ArgumentNullException();
				if (value != _fillStyle)
				{
					BeginUpdate();

					// Release the event and then rebuild the event.
					// (To prevent double registration of an event.)
					_fillStyle.Changing -= new EventHandler(Changing_EventHandler);
					_fillStyle.ChangingCancel -= new EventHandler(ChangingCancel_EventHandler);
					_fillStyle.Changed -= new EventHandler(Changed_EventHandler);

					_fillStyle = value;

					// Register event.
					_fillStyle.Changing += new EventHandler(Changing_EventHandler);
					_fillStyle.ChangingCancel += new EventHandler(ChangingCancel_EventHandler);
					_fillStyle.Changed += new EventHandler(Changed_EventHandler);

					EndUpdate(true);
				}
			}
		}
		// For serialization.
		private int _row;
		public int Row
		{
			get { return _row; }
			set
			{
				if (value != _row)
				{
					BeginUpdate();
					_row = value;
					EndUpdate(true);
				}
			}
		}

		// For serialization.
		private int _column;
		public int Column
		{
			get { return _column; }
			set
			{
				if (value != _column)
				{
					BeginUpdate();
					_column = value;
					EndUpdate(true);
				}
			}
		}
		#endregion

		#region Private members

		/// <summary>
		/// ConfigSettings builds a new brush on every read, so each CellStyle starts with its own
		/// default brush rather than sharing one.
		/// </summary>
		private Brush _fillStyle = ConfigSettings.Table.DefaultFillStyle;

		#endregion

		#region Constructor and Destructor
		public CellStyle()
		{

			_fillStyle.Changing += new EventHandler(Changing_EventHandler);
			_fillStyle.ChangingCancel += new EventHandler(ChangingCancel_EventHandler);
			_fillStyle.Changed += new EventHandler(Changed_EventHandler);
		}

		/// <summary>
		/// fill is cloned so that later edits to the caller's brush do not reach this cell. A null
		/// fill throws at the Clone call.
		/// </summary>
		public CellStyle(Brush fill, int row, int column)
		{
			FillStyle = fill.Clone();
			Row = row;
			Column = column;
		}

		/// <summary>
		/// Only the brush is cloned, because Row and Column are ints.
		/// </summary>
		protected CellStyle(CellStyle source)
		{
			FillStyle = source.FillStyle.Clone();
			Row = source.Row;
			Column = source.Column;
		}
		#endregion

		#region Implement ICloneable

		public virtual CellStyle Clone()
		{
			return new CellStyle(this);
		}

		#endregion

		#region Implement ObjectBase

		/// <summary>
		/// A sender that is not a CellStyle throws InvalidCastException before any change. The
		/// setter calls then run inside one outer BeginUpdate, which is closed with
		/// EndUpdate(false).
		/// </summary>
		public override void Copy(object sender)
		{
			CellStyle copy = sender as CellStyle;
			if (copy == null)
				throw new InvalidCastException();
			BeginUpdate();
			base.Copy(copy);

			//Copy the properties.
			FillStyle = copy.FillStyle.Clone();
			Row = copy.Row;
			Column = copy.Column;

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
		protected CellStyle(SerializationInfo info, StreamingContext context)
		{
			try
			{
				Version objVersion = (Version)info.GetValue("CellStyle_Version", typeof(Version));
				// Fields load only when the stored version is 1.0 or later. Otherwise the default
				// brush and a zero row and column remain. A missing key throws
				// SerializationException, which is logged to the console and rethrown.
				if (objVersion >= new Version(1, 0))
				{
					FillStyle = (Brush)info.GetValue("FillStyle", typeof(Brush));
					Row = (int)info.GetValue("Row", typeof(int));
					Column = (int)info.GetValue("Column", typeof(int));
				}
			}
			catch (SerializationException e)
			{
				System.Console.WriteLine("Failed to serialize. Reason: " + e.Message);
				throw;
			}
		}

		/// <summary>
		/// Object serialize
		/// </summary>
		/// <param name="info">串行化的数据存储对象</param>
		/// <param name="context">串行化目标</param>
		/// <exception cref="System.Security.SecurityException">执行操作的调用程序没有所需的许可权限.</exception>
		[SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
		public override void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			try
			{
				info.AddValue("CellStyle_Version", CurrentVersion);
				info.AddValue("FillStyle", FillStyle);
				info.AddValue("Row", Row);
				info.AddValue("Column", Column);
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
