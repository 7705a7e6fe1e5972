using System;
using System.Runtime.Serialization;

namespace EvvoDex.Core.Common
{
	/// <summary>
	/// グラデーションの塗り。Colors は位置（Offset, 0～100 %）の順に並ぶ色。
	/// Angle は線形グラデーションの向き（度）、OffsetX/OffsetY は中心のずれ（-100～100 %）。
	/// </summary>
	[Serializable]
	public class GradientBrush : Brush
	{
		private GradientBrushStyle _style = GradientBrushStyle.Linear;
		/// <summary>
		/// The defaults are white at 0 and black at 100, so StartColor and EndColor always have an
		/// element.
		/// </summary>
		private GradientColor[] _colors = new GradientColor[] { new GradientColor(Common.Colors.White, 0.0), new GradientColor(Common.Colors.Black, 100.0) };
		private double _angle;
		private double _offsetX;
		private double _offsetY;

		public GradientBrush()
		{
		}

		protected GradientBrush(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
			_style = (GradientBrushStyle)info.GetValue("Style", typeof(GradientBrushStyle));
			_colors = (GradientColor[])info.GetValue("Colors", typeof(GradientColor[]));
			_angle = info.GetDouble("Angle");
			_offsetX = info.GetDouble("OffsetX");
			_offsetY = info.GetDouble("OffsetY");
		}

		public override BrushType Type { get { return BrushType.Gradient; } }

		public GradientBrushStyle Style { get { return _style; } set { SetProperty(ref _style, value); } }
		public double Angle { get { return _angle; } set { SetProperty(ref _angle, value); } }
		public double OffsetX { get { return _offsetX; } set { SetProperty(ref _offsetX, value); } }
		public double OffsetY { get { return _offsetY; } set { SetProperty(ref _offsetY, value); } }

		/// <summary>
		/// 色の並び。設定すると一つの変更になる。
		/// </summary>
		public GradientColor[] Colors
		{
			get { return _colors; }
			set
			{
				// Null and empty are rejected, so StartColor and EndColor can always index the
				// array.
				if (value == null || value.Length == 0)
					throw new ArgumentException("Colors");
				BeginUpdate();
				// The array is stored as given, so later changes to its elements raise no
				// notification.
				_colors = value;
				EndUpdate(true);
			}
		}

		/// <summary>最初の色。</summary>
		public Color StartColor { get { return _colors[0].Color; } }

		/// <summary>最後の色。</summary>
		public Color EndColor { get { return _colors[_colors.Length - 1].Color; } }

		public override Brush Clone()
		{
			GradientBrush brush = new GradientBrush();
			// CopyFields copies only this class's fields and raises no change notification on the
			// new brush.
			brush.CopyFields(this);
			return brush;
		}

		private void CopyFields(GradientBrush source)
		{
			_style = source._style;
			_angle = source._angle;
			_offsetX = source._offsetX;
			_offsetY = source._offsetY;
			// A new array and new GradientColor values are built, so the clone's stops are
			// independent of the source.
			_colors = new GradientColor[source._colors.Length];
			for (int i = 0; i < _colors.Length; i++)
			{
				GradientColor c = source._colors[i];
				// IsColorTable and ColorTableSet are kept along with the color and offset.
				_colors[i] = new GradientColor(c.Color, c.Offset, c.IsColorTable, c.ColorTableSet);
			}
		}

		public override void Copy(object sender)
		{
			GradientBrush copy = sender as GradientBrush;
			if (copy == null)
				throw new InvalidCastException();
			// base.Copy and CopyFields run inside one update, so listeners see a single change.
			BeginUpdate();
			base.Copy(copy);
			CopyFields(copy);
			EndUpdate(true);
		}

		public override void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			// The base data is written first, and these keys match the ones the serialization
			// constructor reads.
			base.GetObjectData(info, context);
			info.AddValue("Style", _style);
			info.AddValue("Colors", _colors);
			info.AddValue("Angle", _angle);
			info.AddValue("OffsetX", _offsetX);
			info.AddValue("OffsetY", _offsetY);
		}
	}
}
