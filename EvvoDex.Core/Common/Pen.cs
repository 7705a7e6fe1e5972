using System;
using System.Runtime.Serialization;

namespace EvvoDex.Core.Common
{
	/// <summary>
	/// 線。Width は Unit の単位で持つ。Unit を変えると Width は同じ太さになるよう換算される。
	/// 線の色はブラシで持ち、その変更はこの線の変更として通知される。
	/// </summary>
	[Serializable]
	public class Pen : ObjectBase, ICloneable
	{
		private Brush _brush;
		/// <summary>
		/// The default is 0.25 in the default unit, millimeters.
		/// </summary>
		private double _width = 0.25;
		private UnitType _unit = UnitType.Millimeter;
		private DashStyle _dashStyle = DashStyle.Solid;
		private LineCap _startCap = LineCap.Flat;
		private LineCap _endCap = LineCap.Flat;
		private LineCap _dashCap = LineCap.Flat;
		private LineJoin _lineJoin = LineJoin.Miter;
		private double _miterLimit = 10.0;
		private double _arrowDegrees = 30.0;
		private double _arrowLength = 3.0;

		public Pen(Color color)
			: this(new SolidBrush(color))
		{
		}

		public Pen(Brush brush)
		{
			// A brush is required, because AttachChild, Clone and Copy all use it.
			if (brush == null)
				throw new ArgumentNullException("brush");
			_brush = brush;
			AttachChild(_brush);
		}

		protected Pen(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
			_brush = (Brush)info.GetValue("Brush", typeof(Brush));
			// Handlers are not serialized, so the brush is attached again after loading.
			AttachChild(_brush);
			_width = info.GetDouble("Width");
			_unit = (UnitType)info.GetValue("Unit", typeof(UnitType));
			_dashStyle = (DashStyle)info.GetValue("DashStyle", typeof(DashStyle));
			_startCap = (LineCap)info.GetValue("StartCap", typeof(LineCap));
			_endCap = (LineCap)info.GetValue("EndCap", typeof(LineCap));
			_dashCap = (LineCap)info.GetValue("DashCap", typeof(LineCap));
			_lineJoin = (LineJoin)info.GetValue("LineJoin", typeof(LineJoin));
			_miterLimit = info.GetDouble("MiterLimit");
			_arrowDegrees = info.GetDouble("ArrowDegrees");
			_arrowLength = info.GetDouble("ArrowLength");
		}

		/// <summary>
		/// SetChild: null throws ArgumentNullException, and a brush with the same content is
		/// swapped without an event.
		/// </summary>
		public Brush Brush { get { return _brush; } set { SetChild(ref _brush, value); } }

		/// <summary>
		/// The value is taken in the current Unit with no conversion.
		/// </summary>
		public double Width { get { return _width; } set { SetProperty(ref _width, value); } }

		public UnitType Unit
		{
			get { return _unit; }
			set
			{
				if (value != _unit)
				{
					BeginUpdate();
					// Converted with the old unit before _unit is overwritten, so the physical
					// thickness stays the same.
					_width = UnitTypeConverter.ToValue(value, _unit, _width);
					_unit = value;
					EndUpdate(true);
				}
			}
		}

		public DashStyle DashStyle { get { return _dashStyle; } set { SetProperty(ref _dashStyle, value); } }
		public LineCap StartCap { get { return _startCap; } set { SetProperty(ref _startCap, value); } }
		public LineCap EndCap { get { return _endCap; } set { SetProperty(ref _endCap, value); } }
		public LineCap DashCap { get { return _dashCap; } set { SetProperty(ref _dashCap, value); } }
		public LineJoin LineJoin { get { return _lineJoin; } set { SetProperty(ref _lineJoin, value); } }
		public double MiterLimit { get { return _miterLimit; } set { SetProperty(ref _miterLimit, value); } }

		/// <summary>矢印の開き（度）。</summary>
		public double ArrowDegrees { get { return _arrowDegrees; } set { SetProperty(ref _arrowDegrees, value); } }

		/// <summary>矢印の長さ（線の単位）。</summary>
		public double ArrowLength { get { return _arrowLength; } set { SetProperty(ref _arrowLength, value); } }

		/// <summary>unit の単位での線の太さ。</summary>
		public double GetPenWidth(UnitType unit)
		{
			return UnitTypeConverter.ToValue(unit, _unit, _width);
		}

		/// <summary>unit の単位で線の太さを設定する。</summary>
		public void SetPenWidth(UnitType unit, double width)
		{
			// Converted into the pen's own unit. Going through Width raises an event only if the
			// value changes.
			Width = UnitTypeConverter.ToValue(_unit, unit, width);
		}

		public virtual Pen Clone()
		{
			// The brush is cloned, so the clone never shares it with this pen.
			Pen pen = new Pen(_brush.Clone());
			pen.CopySettings(this);
			return pen;
		}

		object ICloneable.Clone()
		{
			return Clone();
		}

		/// <summary>
		/// The brush is not copied here, because it has to go through SetChild or a clone.
		/// </summary>
		private void CopySettings(Pen source)
		{
			_width = source._width;
			_unit = source._unit;
			_dashStyle = source._dashStyle;
			_startCap = source._startCap;
			_endCap = source._endCap;
			_dashCap = source._dashCap;
			_lineJoin = source._lineJoin;
			_miterLimit = source._miterLimit;
			_arrowDegrees = source._arrowDegrees;
			_arrowLength = source._arrowLength;
		}

		public override void Copy(object sender)
		{
			Pen copy = sender as Pen;
			if (copy == null)
				throw new InvalidCastException();
			BeginUpdate();
			base.Copy(copy);
			// A fresh clone through SetChild. The whole Copy still raises only one Changed, at
			// EndUpdate.
			Brush = copy.Brush.Clone();
			CopySettings(copy);
			EndUpdate(true);
		}

		public override void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			base.GetObjectData(info, context);
			info.AddValue("Brush", _brush);
			info.AddValue("Width", _width);
			info.AddValue("Unit", _unit);
			info.AddValue("DashStyle", _dashStyle);
			info.AddValue("StartCap", _startCap);
			info.AddValue("EndCap", _endCap);
			info.AddValue("DashCap", _dashCap);
			info.AddValue("LineJoin", _lineJoin);
			info.AddValue("MiterLimit", _miterLimit);
			info.AddValue("ArrowDegrees", _arrowDegrees);
			info.AddValue("ArrowLength", _arrowLength);
		}
	}
}
