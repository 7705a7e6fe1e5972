using System;
using System.Runtime.Serialization;

namespace EvvoDex.Core.Common
{
	/// <summary>
	/// 単色の塗り。色が完全に透明なら塗りなし（BrushType.None）として扱う。
	/// IsColorTable が真なら、Color の代わりにカラーテーブルの ColorTableSet 番の色を使う。
	/// </summary>
	[Serializable]
	public class SolidBrush : Brush
	{
		private Color _color;
		private bool _isColorTable;
		private int _colorTableSet;

		public SolidBrush()
			: this(Colors.Black)
		{
		}

		public SolidBrush(Color color)
		{
			_color = color;
		}

		/// <summary>
		/// The colour is stored as a 32-bit ARGB integer and rebuilt with FromArgb. These key names
		/// must match those in GetObjectData.
		/// </summary>
		protected SolidBrush(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
			_color = Color.FromArgb(info.GetInt32("Color"));
			_isColorTable = info.GetBoolean("IsColorTable");
			_colorTableSet = info.GetInt32("ColorTableSet");
		}

		public override BrushType Type
		{
			// Only alpha is checked. Any colour with A of 0 reads as None, whatever its RGB values
			// or colour-table settings.
			get { return _color.A == 0 ? BrushType.None : BrushType.Solid; }
		}

		public Color Color
		{
			get { return _color; }
			set { SetProperty(ref _color, value); }
		}

		public bool IsColorTable
		{
			get { return _isColorTable; }
			set { SetProperty(ref _isColorTable, value); }
		}

		public int ColorTableSet
		{
			get { return _colorTableSet; }
			set { SetProperty(ref _colorTableSet, value); }
		}

		public override Brush Clone()
		{
			// The table settings are written to the fields directly, not through the setters.
			SolidBrush brush = new SolidBrush(_color);
			brush._isColorTable = _isColorTable;
			brush._colorTableSet = _colorTableSet;
			return brush;
		}

		public override void Copy(object sender)
		{
			SolidBrush copy = sender as SolidBrush;
			// Only a SolidBrush is accepted. Anything else, null included, throws
			// InvalidCastException.
			if (copy == null)
				throw new InvalidCastException();
			BeginUpdate();
			base.Copy(copy);
			Color = copy.Color;
			IsColorTable = copy.IsColorTable;
			ColorTableSet = copy.ColorTableSet;
			// The setters run between BeginUpdate and EndUpdate. This class passes false here,
			// where TextFont and TextFrame pass true.
			EndUpdate(false);
		}

		public override void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			base.GetObjectData(info, context);
			info.AddValue("Color", _color.ToArgb());
			info.AddValue("IsColorTable", _isColorTable);
			info.AddValue("ColorTableSet", _colorTableSet);
		}
	}
}
