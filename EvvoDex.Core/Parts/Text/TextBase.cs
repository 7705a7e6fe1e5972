using System;
using System.Runtime.Serialization;
using EvvoDex.Core.Common;

namespace EvvoDex.Core.Parts.Text
{
	/// <summary>
	/// 文字の部品。Bounds の枠に Frame の設定で Text を Font で書く。
	/// 書体・枠・影の変更はこの部品の変更として通知される。
	/// </summary>
	[Serializable]
	public class TextBase : PartsBase
	{
		private string _text = string.Empty;
		private TextFont _font;
		private TextFrame _frame;
		private TextShadow _shadow;
		private Transform _transform = new Transform();
		[NonSerialized]
		private PartsBase _parent;

		public TextBase()
		{
			_font = new TextFont();
			_frame = new TextFrame();
			_shadow = new TextShadow();
			// Attached so that font, frame and shadow changes are reported as changes of this
			// part.
			AttachChild(_font);
			AttachChild(_frame);
			AttachChild(_shadow);
		}

		protected TextBase(TextBase source)
			: base(source)
		{
			_text = source._text;
			// Every child is cloned, so the copy shares no objects with source. _transform is
			// never attached; only the Transform setter reports a change to it.
			_font = source._font.Clone();
			_frame = source._frame.Clone();
			_shadow = source._shadow.Clone();
			_transform = source._transform.Clone();
			AttachChild(_font);
			AttachChild(_frame);
			AttachChild(_shadow);
		}

		protected TextBase(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
			_text = info.GetString("Text");
			// Placeholders give the virtual setters below an existing, attached child to replace.
			_font = new TextFont();
			_frame = new TextFrame();
			_shadow = (TextShadow)info.GetValue("Shadow", typeof(TextShadow));
			_transform = (Transform)info.GetValue("Transform", typeof(Transform));
			AttachChild(_font);
			AttachChild(_frame);
			AttachChild(_shadow);
			// 派生クラスが書体や枠を自分で持つこともあるので、仮想のプロパティを通して戻す。
			Font = (TextFont)info.GetValue("Font", typeof(TextFont));
			Frame = (TextFrame)info.GetValue("Frame", typeof(TextFrame));
		}

		public virtual string Text
		{
			get { return _text; }
			// A null value is stored as empty, so Text is never null.
			set { SetProperty(ref _text, value ?? string.Empty); }
		}

		public virtual TextFont Font
		{
			get { return _font; }
			set { SetChild(ref _font, value); }
		}

		public virtual TextFrame Frame
		{
			get { return _frame; }
			set { SetChild(ref _frame, value); }
		}

		public TextShadow Shadow
		{
			get { return _shadow; }
			set { SetChild(ref _shadow, value); }
		}

		/// <summary>描画の変形（回転・傾き・反転）。</summary>
		public Transform Transform
		{
			get { return _transform; }
			set
			{
				if (value == null)
					throw new ArgumentNullException("value");
				BeginUpdate();
				_transform = value;
				EndUpdate(true);
			}
		}

		/// <summary>この文字を持つ部品（なければ null）。</summary>
		public PartsBase Parent
		{
			get { return _parent; }
			// _parent is not serialized, so it is null after deserialization until the owner sets
			// it again.
			set { _parent = value; }
		}

		public override PartsBase Clone()
		{
			return new TextBase(this);
		}

		public override void Copy(object sender)
		{
			TextBase copy = sender as TextBase;
			if (copy == null)
				throw new InvalidCastException();
			// A sender that is not a TextBase throws before any update starts. All assignments
			// together make one change.
			BeginUpdate();
			base.Copy(copy);
			Text = copy.Text;
			Font = copy.Font.Clone();
			Frame = copy.Frame.Clone();
			Shadow = copy.Shadow.Clone();
			Transform = copy.Transform.Clone();
			EndUpdate(true);
		}

		public override void Render(object drawingObject)
		{
			Drawing drawing = Drawing.Instance;
			drawing.BeginDraw(drawingObject, Unit, RenderMatrix, Opacity);
			drawing.DrawText(Bounds, Text, Frame, Font, Shadow);
			drawing.EndDraw();
		}

		public override void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			base.GetObjectData(info, context);
			info.AddValue("Text", _text);
			// Written through the virtual properties, matching how the serialization constructor
			// restores them.
			info.AddValue("Font", Font);
			info.AddValue("Frame", Frame);
			info.AddValue("Shadow", _shadow);
			info.AddValue("Transform", _transform);
		}
	}
}
