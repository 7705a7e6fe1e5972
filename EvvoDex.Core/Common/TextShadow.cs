using System;
using System.Runtime.Serialization;

namespace EvvoDex.Core.Common
{
	/// <summary>
	/// 文字の影：種類、塗りと線。
	/// </summary>
	[Serializable]
	public class TextShadow : ObjectBase, ICloneable
	{
		private TextShadowType _type = TextShadowType.None;
		private Brush _fill;
		private Pen _stroke;

		public TextShadow()
		{
			// The default shadow fill is opaque grey (128, 128, 128), and the type starts as None.
			_fill = new SolidBrush(Color.FromArgb(255, 128, 128, 128));
			_stroke = new Pen(Colors.Transparent);
			AttachChild(_fill);
			AttachChild(_stroke);
		}

		protected TextShadow(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
			_type = (TextShadowType)info.GetValue("Type", typeof(TextShadowType));
			_fill = (Brush)info.GetValue("Fill", typeof(Brush));
			_stroke = (Pen)info.GetValue("Stroke", typeof(Pen));
			AttachChild(_fill);
			AttachChild(_stroke);
		}

		public TextShadowType Type { get { return _type; } set { SetProperty(ref _type, value); } }
		public Brush Fill { get { return _fill; } set { SetChild(ref _fill, value); } }
		public Pen Stroke { get { return _stroke; } set { SetChild(ref _stroke, value); } }

		public TextShadow Clone()
		{
			// The new shadow's default fill and outline are replaced by clones of this one's.
			TextShadow shadow = new TextShadow();
			shadow._type = _type;
			shadow.Fill = _fill.Clone();
			shadow.Stroke = _stroke.Clone();
			return shadow;
		}

		object ICloneable.Clone()
		{
			return Clone();
		}

		public override void Copy(object sender)
		{
			TextShadow copy = sender as TextShadow;
			if (copy == null)
				throw new InvalidCastException();
			BeginUpdate();
			base.Copy(copy);
			// Type goes through its setter here, while Clone writes the field directly.
			Type = copy.Type;
			Fill = copy.Fill.Clone();
			Stroke = copy.Stroke.Clone();
			EndUpdate(true);
		}

		public override void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			base.GetObjectData(info, context);
			info.AddValue("Type", _type);
			info.AddValue("Fill", _fill);
			info.AddValue("Stroke", _stroke);
		}
	}
}
