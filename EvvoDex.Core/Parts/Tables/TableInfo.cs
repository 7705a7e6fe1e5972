using System;
using System.Runtime.Serialization;
using System.Security.Permissions;

using EvvoDex.Core.Common;
namespace EvvoDex.Core.Parts.Tables
{
	/// <summary>
	/// Table-wide settings: grid size and the border, line and fill styles. Setters raise change
	/// notifications through BeginUpdate and EndUpdate only when the value actually differs.
	/// </summary>
	[Serializable]
	public class TableInfo : ObjectBase
	{

		#region Public Properties
		/// <summary>
		/// No range check here; callers are expected to keep the value within
		/// ConfigSettings.Table.MinimumRows and MaximumRows.
		/// </summary>
		public int RowCount
		{
			get { return _rowCount; }
			set
			{
				if (value != _rowCount)
				{
					BeginUpdate();
					_rowCount = value;
					EndUpdate(true);
				}
			}
		}

		public int ColumnCount
		{
			get { return _columnCount; }
			set
			{
				if (value != _columnCount)
				{
					BeginUpdate();
					_columnCount = value;
					EndUpdate(true);
				}
			}
		}

		/// <summary>
		/// 枠線のペンスタイルを取得または設定します。
		/// </summary>
		public Pen BorderStyle
		{
			get { return _borderStyle; }
			set
			{
				if (value == null)
					throw new ArgumentNullException();
				// Reference comparison: assigning the same instance is a no-op, while an equal but
				// distinct Pen still swaps the handlers over.
				if (value != _borderStyle)
				{
					BeginUpdate();

					// Release the event and then rebuild the event.
					// (To prevent double registration of an event.)
					_borderStyle.Changing -= new EventHandler(Changing_EventHandler);
					_borderStyle.ChangingCancel -= new EventHandler(ChangingCancel_EventHandler);
					_borderStyle.Changed -= new EventHandler(Changed_EventHandler);

					_borderStyle = value;

					// Register event.
					_borderStyle.Changing += new EventHandler(Changing_EventHandler);
					_borderStyle.ChangingCancel += new EventHandler(ChangingCancel_EventHandler);
					_borderStyle.Changed += new EventHandler(Changed_EventHandler);

					EndUpdate(true);
				}
			}
		}

		// The property name is LineStyle because it is used for both border lines and center dividing lines.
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
				if (value != _lineStyle)
				{
					BeginUpdate();

					// Release the event and then rebuild the event.
					// (To prevent double registration of event.)
					_lineStyle.Changing -= new EventHandler(Changing_EventHandler);
					_lineStyle.ChangingCancel -= new EventHandler(ChangingCancel_EventHandler);
					_lineStyle.Changed -= new EventHandler(Changed_EventHandler);

					_lineStyle = value;

					//Register event.
					_lineStyle.Changing += new EventHandler(Changing_EventHandler);
					_lineStyle.ChangingCancel += new EventHandler(ChangingCancel_EventHandler);
					_lineStyle.Changed += new EventHandler(Changed_EventHandler);

					EndUpdate(true);
				}
			}
		}

		///<summary>
		///塗りつぶしのスタイルを取得または設定します。
		///</summary>
		public Brush FillStyle
		{
			get { return _fillStyle; }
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

		#endregion

		#region Private members

		/// <summary>
		/// Field initializers run before the constructor body, so each style is already a fresh
		/// default instance when the handlers are attached.
		/// </summary>
		private int _rowCount = ConfigSettings.Table.DefaultRows;
		private int _columnCount = ConfigSettings.Table.DefaultColumns;

		private Pen _borderStyle = ConfigSettings.Table.DefaultBorderStyle;

		private Pen _lineStyle = ConfigSettings.Table.DefaultLineStyle;

		private Brush _fillStyle = ConfigSettings.Table.DefaultFillStyle;

		#endregion

		#region Constructor and Destructor
		public TableInfo()
		{
			// Only the border gets round caps; the line style keeps the Pen defaults.
			_borderStyle.StartCap = LineCap.Round;
			_borderStyle.EndCap = LineCap.Round;

			// Register event.
			_borderStyle.Changing += new EventHandler(Changing_EventHandler);
			_borderStyle.ChangingCancel += new EventHandler(ChangingCancel_EventHandler);
			_borderStyle.Changed += new EventHandler(Changed_EventHandler);

			_lineStyle.Changing += new EventHandler(Changing_EventHandler);
			_lineStyle.ChangingCancel += new EventHandler(ChangingCancel_EventHandler);
			_lineStyle.Changed += new EventHandler(Changed_EventHandler);

			_fillStyle.Changing += new EventHandler(Changing_EventHandler);
			_fillStyle.ChangingCancel += new EventHandler(ChangingCancel_EventHandler);
			_fillStyle.Changed += new EventHandler(Changed_EventHandler);
		}

		/// <summary>
		/// Goes through the setters, so the default styles from the field initializers are unhooked
		/// and the cloned ones hooked. The default constructor body does not run here.
		/// </summary>
		protected TableInfo(TableInfo source)
		{
			RowCount = source.RowCount;
			ColumnCount = source.ColumnCount;

			// Because it is a reference type, it needs a clone.
			BorderStyle = source.BorderStyle.Clone();
			LineStyle = source.LineStyle.Clone();
			FillStyle = source.FillStyle.Clone();
		}

		#endregion

		#region Implement ICloneable

		public virtual TableInfo Clone()
		{
			return new TableInfo(this);
		}

		#endregion

		#region Implement ObjectBase

		/// <summary>
		/// Whole copy is bracketed by one BeginUpdate/EndUpdate(false); the property setters nested
		/// inside raise their own notifications within that bracket.
		/// </summary>
		public override void Copy(object sender)
		{
			TableInfo copy = sender as TableInfo;
			if (copy == null)
				throw new InvalidCastException();
			BeginUpdate();
			base.Copy(copy);

			//Copy the properties.
			RowCount = copy.RowCount;
			ColumnCount = copy.ColumnCount;

			// Because it is a reference type, it needs a clone.
			BorderStyle = copy.BorderStyle.Clone();
			LineStyle = copy.LineStyle.Clone();
			FillStyle = copy.FillStyle.Clone();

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
		/// <param name="info">for deserialization</param>
		/// <param name="context">for deserialization</param>
		protected TableInfo(SerializationInfo info, StreamingContext context)
		{
			try
			{
				Version objVersion = (Version)info.GetValue("TableInfo_Version", typeof(Version));
				// Unknown or newer versions at or above 1.0 read the 1.0 fields; a version below
				// 1.0 leaves every default in place.
				if (objVersion >= new Version(1, 0))
				{
					RowCount = (int)info.GetValue("RowCount", typeof(int));
					ColumnCount = (int)info.GetValue("ColumnCount", typeof(int));

					// The following objects are reference types and they are serializable.
					BorderStyle = (Pen)info.GetValue("BorderStyle", typeof(Pen));
					LineStyle = (Pen)info.GetValue("LineStyle", typeof(Pen));
					FillStyle = (Brush)info.GetValue("FillStyle", typeof(Brush));
				}
			}
			catch (SerializationException e)
			{
				// Logged and rethrown so the formatter still sees the failure.
				System.Console.WriteLine("Failed to serialize. Reason: " + e.Message);
				throw;
			}
		}
		/// <summary>
		/// Serialization function.
		/// </summary>
		/// <exception cref="System.Security.SecurityException">Serialization failed.</exception>
		[SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
		public override void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			try
			{
				// Key names here must match the deserialization constructor exactly; renaming one
				// breaks loading of saved files.
				info.AddValue("TableInfo_Version", CurrentVersion);

				info.AddValue("RowCount", RowCount);
				info.AddValue("ColumnCount", ColumnCount);

				// The following objects are reference types and serializable.
				info.AddValue("BorderStyle", BorderStyle);
				info.AddValue("LineStyle", LineStyle);
				info.AddValue("FillStyle", FillStyle);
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
