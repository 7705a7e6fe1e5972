using System;
using System.Runtime.Serialization;

namespace EvvoDex.Core.Common
{
	/// <summary>
	/// 文字の枠：方向、揃え、折り返し、字間と行間、余白、枠の塗りと線。
	/// 字間と行間はミリメートルで持つ。塗りと線の変更はこの枠の変更として通知される。
	/// </summary>
	[Serializable]
	public class TextFrame : ObjectBase, ICloneable
	{
		private TextDirection _direction = TextDirection.Normal;
		private TextAlignment _textAlignment = TextAlignment.Left;
		private LineAlignment _lineAlignment = LineAlignment.Near;
		private TextWrapping _wrapping = TextWrapping.NoWrap;
		/// <summary>
		/// Spacing is kept in millimetres and is 0 by default.
		/// </summary>
		private double _characterSpacing;
		private double _lineSpacing;
		private Thickness _mergin;
		private Brush _fill;
		private Pen _stroke;

		public TextFrame()
		{
			// The fill starts fully transparent, which SolidBrush reports as BrushType.None.
			_fill = new SolidBrush(Colors.Transparent);
			_stroke = new Pen(Colors.Transparent);
			AttachChild(_fill);
			AttachChild(_stroke);
		}

		protected TextFrame(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
			_direction = (TextDirection)info.GetValue("Direction", typeof(TextDirection));
			_textAlignment = (TextAlignment)info.GetValue("TextAlignment", typeof(TextAlignment));
			_lineAlignment = (LineAlignment)info.GetValue("LineAlignment", typeof(LineAlignment));
			_wrapping = (TextWrapping)info.GetValue("Wrapping", typeof(TextWrapping));
			_characterSpacing = info.GetDouble("CharacterSpacing");
			_lineSpacing = info.GetDouble("LineSpacing");
			// Thickness defaults to 0 on all four sides.
			_mergin = (Thickness)info.GetValue("Mergin", typeof(Thickness));
			_fill = (Brush)info.GetValue("Fill", typeof(Brush));
			_stroke = (Pen)info.GetValue("Stroke", typeof(Pen));
			AttachChild(_fill);
			AttachChild(_stroke);
		}

		public TextDirection Direction { get { return _direction; } set { SetProperty(ref _direction, value); } }
		public TextAlignment TextAlignment { get { return _textAlignment; } set { SetProperty(ref _textAlignment, value); } }
		public LineAlignment LineAlignment { get { return _lineAlignment; } set { SetProperty(ref _lineAlignment, value); } }
		public TextWrapping Wrapping { get { return _wrapping; } set { SetProperty(ref _wrapping, value); } }

		/// <summary>字間（ミリメートル）。</summary>
		public double CharacterSpacing { get { return _characterSpacing; } set { SetProperty(ref _characterSpacing, value); } }

		/// <summary>行間（ミリメートル）。</summary>
		public double LineSpacing { get { return _lineSpacing; } set { SetProperty(ref _lineSpacing, value); } }

		/// <summary>枠の内側の余白。</summary>
		public Thickness Mergin { get { return _mergin; } set { SetProperty(ref _mergin, value); } }

		public Brush Fill { get { return _fill; } set { SetChild(ref _fill, value); } }
		public Pen Stroke { get { return _stroke; } set { SetChild(ref _stroke, value); } }

		/// <summary>unit の単位での字間。</summary>
		public double GetCharacterSpacing(UnitType unit)
		{
			// Arguments are in (to, from) order. For example, 1 mm converted to Point gives 72 /
			// 25.4 ≈ 2.83.
			return UnitTypeConverter.ToValue(unit, UnitType.Millimeter, _characterSpacing);
		}

		/// <summary>unit の単位での行間。</summary>
		public double GetLineSpacing(UnitType unit)
		{
			return UnitTypeConverter.ToValue(unit, UnitType.Millimeter, _lineSpacing);
		}

		public TextFrame Clone()
		{
			TextFrame frame = new TextFrame();
			// CopyFields replaces the transparent fill and outline that this constructor made.
			frame.CopyFields(this);
			return frame;
		}

		object ICloneable.Clone()
		{
			return Clone();
		}

		/// <summary>
		/// This copies only the fields declared here. Copy calls base.Copy first for the rest.
		/// </summary>
		private void CopyFields(TextFrame source)
		{
			_direction = source._direction;
			_textAlignment = source._textAlignment;
			_lineAlignment = source._lineAlignment;
			_wrapping = source._wrapping;
			_characterSpacing = source._characterSpacing;
			_lineSpacing = source._lineSpacing;
			_mergin = source._mergin;
			// Children are cloned and never shared with the source.
			Fill = source._fill.Clone();
			Stroke = source._stroke.Clone();
		}

		public override void Copy(object sender)
		{
			TextFrame copy = sender as TextFrame;
			if (copy == null)
				throw new InvalidCastException();
			BeginUpdate();
			base.Copy(copy);
			CopyFields(copy);
			EndUpdate(true);
		}

		public override void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			base.GetObjectData(info, context);
			info.AddValue("Direction", _direction);
			info.AddValue("TextAlignment", _textAlignment);
			info.AddValue("LineAlignment", _lineAlignment);
			info.AddValue("Wrapping", _wrapping);
			info.AddValue("CharacterSpacing", _characterSpacing);
			info.AddValue("LineSpacing", _lineSpacing);
			// The key names, "Mergin" included, must match those read in the serialization
			// constructor.
			info.AddValue("Mergin", _mergin);
			info.AddValue("Fill", _fill);
			info.AddValue("Stroke", _stroke);
		}
	}
}
