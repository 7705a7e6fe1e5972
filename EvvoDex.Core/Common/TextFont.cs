using System;
using System.Runtime.Serialization;

namespace EvvoDex.Core.Common
{
	/// <summary>
	/// 文字の書体。Size は Unit の単位で持ち、Unit を変えると同じ大きさになるよう換算される。
	/// StretchX/StretchY は文字の横・縦の伸縮率（%）。塗りと線の変更はこの書体の変更として通知される。
	/// </summary>
	[Serializable]
	public class TextFont : ObjectBase, ICloneable
	{
		private string _name;
		private double _size;
		private UnitType _unit;
		private FontStyle _style = FontStyle.Regular;
		private double _stretchX = 100.0;
		private double _stretchY = 100.0;
		private Brush _fill;
		private Pen _stroke;

		/// <summary>
		/// The configured defaults are passed in the order name, unit, size.
		/// </summary>
		public TextFont()
			: this(ConfigSettings.TextFont.DefaultName, ConfigSettings.TextFont.DefaultUnit, ConfigSettings.TextFont.DefaultSize)
		{
		}

		public TextFont(string name, UnitType unit, double size)
		{
			_name = name;
			_unit = unit;
			_size = size;
			_fill = new SolidBrush(Colors.Black);
			_stroke = new Pen(Colors.Transparent);
			// Any path that assigns _fill or _stroke directly must attach them, as both
			// constructors do. The property setters go through SetChild instead.
			AttachChild(_fill);
			AttachChild(_stroke);
		}

		protected TextFont(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
			_name = info.GetString("Name");
			_size = info.GetDouble("Size");
			_unit = (UnitType)info.GetValue("Unit", typeof(UnitType));
			_style = (FontStyle)info.GetValue("Style", typeof(FontStyle));
			_stretchX = info.GetDouble("StretchX");
			_stretchY = info.GetDouble("StretchY");
			_fill = (Brush)info.GetValue("Fill", typeof(Brush));
			_stroke = (Pen)info.GetValue("Stroke", typeof(Pen));
			AttachChild(_fill);
			AttachChild(_stroke);
		}

		public string Name { get { return _name; } set { SetProperty(ref _name, value); } }
		public double Size { get { return _size; } set { SetProperty(ref _size, value); } }
		public FontStyle Style { get { return _style; } set { SetProperty(ref _style, value); } }
		public double StretchX { get { return _stretchX; } set { SetProperty(ref _stretchX, value); } }
		public double StretchY { get { return _stretchY; } set { SetProperty(ref _stretchY, value); } }
		public Brush Fill { get { return _fill; } set { SetChild(ref _fill, value); } }
		public Pen Stroke { get { return _stroke; } set { SetChild(ref _stroke, value); } }

		public UnitType Unit
		{
			get { return _unit; }
			set
			{
				// When the unit is the same, nothing is converted and no update is begun.
				if (value != _unit)
				{
					BeginUpdate();
					// The conversion reads the old unit still held in _unit, so these two lines
					// must stay in this order. For example, 10 Point becomes 10 × 25.4 / 72 ≈ 3.53
					// Millimeter.
					_size = UnitTypeConverter.ToValue(value, _unit, _size);
					_unit = value;
					EndUpdate(true);
				}
			}
		}

		/// <summary>unit の単位での文字の大きさ。</summary>
		public double GetFontSize(UnitType unit)
		{
			return UnitTypeConverter.ToValue(unit, _unit, _size);
		}

		/// <summary>unit の単位で文字の大きさを設定する。</summary>
		public void SetFontSize(UnitType unit, double size)
		{
			// The size is converted from unit into this font's own unit. SetFontSize(Point, 72) on
			// an Inch font stores 1.
			Size = UnitTypeConverter.ToValue(_unit, unit, size);
		}

		public TextFont Clone()
		{
			TextFont font = new TextFont(_name, _unit, _size);
			font._style = _style;
			font._stretchX = _stretchX;
			font._stretchY = _stretchY;
			// Fill and outline are cloned, so the new font shares no child objects with this one.
			font.Fill = _fill.Clone();
			font.Stroke = _stroke.Clone();
			return font;
		}

		object ICloneable.Clone()
		{
			return Clone();
		}

		public override void Copy(object sender)
		{
			TextFont copy = sender as TextFont;
			if (copy == null)
				throw new InvalidCastException();
			BeginUpdate();
			base.Copy(copy);
			// Name, size and unit are written to the fields, so the Unit setter's conversion does
			// not run. The source's size is taken in the source's unit.
			_name = copy._name;
			_size = copy._size;
			_unit = copy._unit;
			_style = copy._style;
			_stretchX = copy._stretchX;
			_stretchY = copy._stretchY;
			// Clones are attached instead of sharing the source's children.
			Fill = copy._fill.Clone();
			Stroke = copy._stroke.Clone();
			EndUpdate(true);
		}

		public override void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			base.GetObjectData(info, context);
			info.AddValue("Name", _name);
			info.AddValue("Size", _size);
			info.AddValue("Unit", _unit);
			info.AddValue("Style", _style);
			info.AddValue("StretchX", _stretchX);
			info.AddValue("StretchY", _stretchY);
			info.AddValue("Fill", _fill);
			info.AddValue("Stroke", _stroke);
		}
	}
}
