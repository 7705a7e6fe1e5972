using System;
using System.Runtime.Serialization;

namespace EvvoDex.Core.Common
{
	/// <summary>
	/// 画像の枠線。線の変更はこの属性の変更として通知される。
	/// </summary>
	[Serializable]
	public class ImageAttributes : ObjectBase, ICloneable
	{
		private Pen _stroke;

		public ImageAttributes()
		{
			// The stroke starts non-null, so Clone and Copy can call Stroke.Clone() without a
			// check.
			_stroke = new Pen(Colors.Transparent);
			// Stroke changes are passed on as changes of this object.
			AttachChild(_stroke);
		}

		protected ImageAttributes(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
			_stroke = (Pen)info.GetValue("Stroke", typeof(Pen));
			// Event handlers are not serialized, so the stroke must be attached again after
			// loading.
			AttachChild(_stroke);
		}

		public Pen Stroke { get { return _stroke; } set { SetChild(ref _stroke, value); } }

		public ImageAttributes Clone()
		{
			ImageAttributes clone = new ImageAttributes();
			clone.Stroke = _stroke.Clone();
			return clone;
		}

		object ICloneable.Clone()
		{
			return Clone();
		}

		public override void Copy(object sender)
		{
			ImageAttributes copy = sender as ImageAttributes;
			if (copy == null)
				throw new InvalidCastException();
			BeginUpdate();
			base.Copy(copy);
			// The setter is SetChild: it detaches the old pen and attaches the clone, all inside
			// this one update.
			Stroke = copy.Stroke.Clone();
			EndUpdate(true);
		}

		public override void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			base.GetObjectData(info, context);
			info.AddValue("Stroke", _stroke);
		}
	}
}
