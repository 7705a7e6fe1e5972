using System;
using System.Runtime.Serialization;

namespace EvvoDex.Core.Common
{
	/// <summary>
	/// ハッチの塗り。前景色と背景色は、それぞれカラーテーブルの色にもできる。
	/// </summary>
	[Serializable]
	public class HatchBrush : Brush
	{
		private HatchBrushStyle _style = HatchBrushStyle.Horizontal;
		private Color _foregroundColor = Colors.Black;
		private Color _backgroundColor = Colors.White;
		private bool _foreIsTable;
		private bool _backIsTable;
		private int _foreTableSet;
		private int _backTableSet;

		public HatchBrush()
		{
		}

		/// <summary>
		/// The key names must match those written in GetObjectData. Change events are not restored,
		/// so this object starts with no listeners.
		/// </summary>
		protected HatchBrush(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
			_style = (HatchBrushStyle)info.GetValue("Style", typeof(HatchBrushStyle));
			// Colors are saved as ARGB integers, so they are rebuilt with FromArgb.
			_foregroundColor = Color.FromArgb(info.GetInt32("ForegroundColor"));
			_backgroundColor = Color.FromArgb(info.GetInt32("BackgroundColor"));
			_foreIsTable = info.GetBoolean("ForeIsTable");
			_backIsTable = info.GetBoolean("BackIsTable");
			_foreTableSet = info.GetInt32("ForeTableSet");
			_backTableSet = info.GetInt32("BackTableSet");
		}

		public override BrushType Type { get { return BrushType.Hatch; } }

		public HatchBrushStyle Style { get { return _style; } set { SetProperty(ref _style, value); } }
		public Color ForegroundColor { get { return _foregroundColor; } set { SetProperty(ref _foregroundColor, value); } }
		public Color BackgroundColor { get { return _backgroundColor; } set { SetProperty(ref _backgroundColor, value); } }
		public bool ForeIsTable { get { return _foreIsTable; } set { SetProperty(ref _foreIsTable, value); } }
		public bool BackIsTable { get { return _backIsTable; } set { SetProperty(ref _backIsTable, value); } }
		public int ForeTableSet { get { return _foreTableSet; } set { SetProperty(ref _foreTableSet, value); } }
		public int BackTableSet { get { return _backTableSet; } set { SetProperty(ref _backTableSet, value); } }

		/// <summary>
		/// Fields are written directly into the new brush, so making the clone raises no change
		/// events.
		/// </summary>
		public override Brush Clone()
		{
			HatchBrush brush = new HatchBrush();
			brush.CopyFields(this);
			return brush;
		}

		/// <summary>
		/// Writes fields without SetProperty and raises no events. Callers that need a notice wrap
		/// this in BeginUpdate/EndUpdate.
		/// </summary>
		private void CopyFields(HatchBrush source)
		{
			_style = source._style;
			_foregroundColor = source._foregroundColor;
			_backgroundColor = source._backgroundColor;
			_foreIsTable = source._foreIsTable;
			_backIsTable = source._backIsTable;
			_foreTableSet = source._foreTableSet;
			_backTableSet = source._backTableSet;
		}

		/// <summary>
		/// A null sender or another brush type throws InvalidCastException. The whole copy is one
		/// change: one Changing and one Changed.
		/// </summary>
		public override void Copy(object sender)
		{
			HatchBrush copy = sender as HatchBrush;
			if (copy == null)
				throw new InvalidCastException();
			BeginUpdate();
			base.Copy(copy);
			CopyFields(copy);
			EndUpdate(true);
		}

		/// <summary>
		/// Each key here must be read back by the deserialization constructor under the same name.
		/// </summary>
		public override void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			base.GetObjectData(info, context);
			info.AddValue("Style", _style);
			info.AddValue("ForegroundColor", _foregroundColor.ToArgb());
			info.AddValue("BackgroundColor", _backgroundColor.ToArgb());
			info.AddValue("ForeIsTable", _foreIsTable);
			info.AddValue("BackIsTable", _backIsTable);
			info.AddValue("ForeTableSet", _foreTableSet);
			info.AddValue("BackTableSet", _backTableSet);
		}
	}
}
