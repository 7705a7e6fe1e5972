/*
 * Keeps a text part's bounds in step with its text, font and frame. The TextText, Font and Frame
 * setters swap in the new object, move the Changing, ChangingCancel and Changed handlers from the
 * old object to the new one, and, when the change affects measured size, call CheckPartsBounds or
 * RecalcPartsBounds between BeginUpdate and EndUpdate. Measurement goes through GetDefaultBounds,
 * which asks Drawing.Instance for the text size, and through GetEmptyBounds for empty text. Resize
 * scales font size and spacing from a base part when the bounds are dragged, and SetPartsBounds
 * sends size changes to it. Serialization stores a version and the TextText object.
 */
using System;
using System.Drawing;
using System.Security.Permissions;
using System.Runtime.Serialization;

using EvvoDex.Core.Common;

namespace EvvoDex.Core.Parts.Text
{
	[Serializable()]
	public abstract class TypeAlignBase : TextBase
	{
		/// <summary>
		/// Replaced only through the TextText setter, which rejects null and moves event
		/// subscriptions to the new object.
		/// </summary>
		private TextText _textText = new TextText();
		public TextText TextText
		{
			get { return _textText; }
			set
			{
				if (value == null) {
					throw new ArgumentNullException();
				}
				if (value != _textText) {
					BeginUpdate();

					// Taken before _textText is replaced; afterwards both sides would be the same
					// object.
					bool isTextChanged = (_textText.Text != value.Text);

					// Detaching from the outgoing object means later edits to it no longer raise
					// this part's change events.
					_textText.Changing -= Changing_EventHandler;
					_textText.ChangingCancel -= ChangingCancel_EventHandler;
					_textText.Changed -= Changed_EventHandler;

					_textText = value;
					// The base Text is kept equal to the TextText content, because
					// RecalcPartsBounds tests this.Text while CheckPartsBounds and
					// GetDefaultBounds test TextText.Text.
					Text = value.Text;

					_textText.Changing += Changing_EventHandler;
					_textText.ChangingCancel += ChangingCancel_EventHandler;
					_textText.Changed += Changed_EventHandler;

					// Replacing the object with one that holds the same string leaves the bounds
					// untouched.
					if (isTextChanged) {
						CheckPartsBounds();
					}
					EndUpdate(true);
				}
			}
		}

		private TextFrame _frame = new TextFrame();
		public override TextFont Font
		{
			get { return base.Font; }
			set
			{
				if (value == null) {
					throw new ArgumentNullException();
				}
				if (value != base.Font) {
					BeginUpdate();

					base.Font.Changing -= Changing_EventHandler;
					base.Font.ChangingCancel -= ChangingCancel_EventHandler;
					base.Font.Changed -= Changed_EventHandler;

					// A change in size, stretch, name or style alters the glyph metrics, so any
					// one of them triggers a recalculation; other font fields do not.
					bool doSizeCalc = false;
					if (base.Font.Size != value.Size) {
						doSizeCalc = true;
					}
					if ((base.Font.StretchX != value.StretchX) || (base.Font.StretchY != value.StretchY)) {
						doSizeCalc = true;	
					}
					if (base.Font.Name != value.Name) {
						doSizeCalc = true;
					}
					if (base.Font.Style != value.Style) {
						doSizeCalc = true;
					}
					
					base.Font = value;

					base.Font.Changing += Changing_EventHandler;
					base.Font.ChangingCancel += ChangingCancel_EventHandler;
					base.Font.Changed += Changed_EventHandler;

					if (doSizeCalc) {
						// Both flags are true, so the recalculated bounds grow to fit the new font
						// but never drop below the current width or height.
						RecalcPartsBounds(base.Font, true, true);
					}
					EndUpdate(true);
				}
			}
		}

		public override TextFrame Frame
		{
			get { return _frame; }
			set 
			{
				if (value == null) {
					throw new ArgumentNullException();
				}
				if (value != _frame) {
					BeginUpdate();

					_frame.Changing -= Changing_EventHandler;
					_frame.ChangingCancel -= ChangingCancel_EventHandler;
					_frame.Changed -= Changed_EventHandler;
	
					// Only spacing and direction affect the laid-out size, so other frame changes
					// keep the bounds.
					bool doSizeCalc = false;
					if ((_frame.CharacterSpacing != value.CharacterSpacing) || (_frame.LineSpacing != value.LineSpacing)) {
						doSizeCalc = true;
					}
					if (_frame.Direction != value.Direction) {
						doSizeCalc = true;
					}

					_frame = value;

					_frame.Changing += Changing_EventHandler;
					_frame.ChangingCancel += ChangingCancel_EventHandler;
					_frame.Changed += Changed_EventHandler;

					if (doSizeCalc) {
						// A frame change can only grow the bounds through CheckPartsBounds, where
						// a font change replaces them.
						CheckPartsBounds();
					}
					EndUpdate(true);
				}
			}
		}

		public TypeAlignBase() : base()
		{
		}

		protected TypeAlignBase(TypeAlignBase source) : base(source)
		{
		}

		public override PartsBase Clone()
		{
			return null;
		}

		public override void Copy(object sender)
		{
			// A sender that is not a TypeAlignBase throws InvalidCastException before any update
			// begins.
			TypeAlignBase shape = (sender as TypeAlignBase);
			if (shape == null) {
				throw new InvalidCastException();
			}

			BeginUpdate();

			Parent = shape.Parent;
			
			Name = shape.Name;
			Unit = shape.Unit;
			Bounds = shape.Bounds;
			Transform = shape.Transform.Clone();
			Opacity = shape.Opacity;
			Selected = shape.Selected;
			Editable = shape.Editable;
			Printable = shape.Printable;
			Visible = shape.Visible;
			// Font is updated field by field rather than assigned, so the Font setter's handler
			// swap and recalculation do not run here.
			Font.Name = shape.Font.Name;
			Font.Unit = shape.Font.Unit;
			Font.Size = shape.Font.Size;
			Font.Style = shape.Font.Style;
			Font.StretchX = shape.Font.StretchX;
			Font.StretchY = shape.Font.StretchY;
			Font.Stroke = shape.Font.Stroke.Clone();
			Font.Fill = shape.Font.Fill.Clone();
			TextText.Text = shape.TextText.Text;
			Text = shape.TextText.Text;
			// Assigned through the setter, so the handlers move to the clone and a change in
			// spacing or direction can grow the bounds.
			Frame = shape.Frame.Clone();
			Shadow = shape.Shadow.Clone();

			EndUpdate(false);
		}

		/// <summary>バージョン情報を取得</summary>
		public Version CurrentVersion
		{
			// Written under "TypeAlignBase_Version"; the deserialization constructor reads
			// TextText only when the stored version is at least 1.0.
			get { return new Version("1.0"); }
		}

		/// <summary>デシリアライズ用コンストラクタ</summary>
		protected TypeAlignBase(SerializationInfo info, StreamingContext context):base(info, context)
		{
			try {
				Version version = (Version)info.GetValue("TypeAlignBase_Version", typeof(Version));
				if (version >= new Version("1.0")) {
					// Assigning through the setter attaches the handlers, sets Text and may grow
					// the bounds.
					TextText = (TextText)info.GetValue("TextText", typeof(TextText));
				}
			}
			catch (SerializationException e) {
				Console.WriteLine("Failed to serialize. Reason: " + e.Message);
				// Rethrown after logging, so a failed read still aborts deserialization.
				throw;
			}
		}

		/// <summary>シリアライズ用の値取得メソッド</summary>
		[SecurityPermissionAttribute(SecurityAction.LinkDemand, Flags=SecurityPermissionFlag.SerializationFormatter)]
		public override void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			// Base data is written first; this class adds only the version and TextText.
			base.GetObjectData(info, context);
			try {
				//バージョン番号のシリアライズ化
				info.AddValue("TypeAlignBase_Version", CurrentVersion);
				info.AddValue("TextText", TextText);
			}
			catch (SerializationException e) {
				Console.WriteLine("Failed to serialize. Reason: " + e.Message);
				throw;
			}
		}
 
		/// <summary>文字列入力後、もしくは文字列変更後の領域再計算を行います</summary>
		public void CheckPartsBounds()
		{
			// Grows but never shrinks the bounds to fit the measured text; the false flags give
			// the raw measured size.
			if (string.IsNullOrEmpty(TextText.Text)) {
				//空文字は計算不要
				return;
			}

			RectD newBounds = GetDefaultBounds(Font, false, false);
			if (newBounds.IsEmpty) {
				//空領域は計算不要
				return;
			}

			newBounds = LimitBoundsSize(newBounds);

			RectD bounds = Bounds;
			// For any direction other than Vertical, only the height grows and the top-left stays
			// fixed.
			if (Frame.Direction != TextDirection.Vertical) {
				//横書き
				if (newBounds.Height > bounds.Height) {
					//高さが、計算した高さよりも小さい場合、高さを拡張
					bounds.Height = newBounds.Height;
					Bounds = bounds;
				}
			}
			else {
				//縦書き
				if (newBounds.Width > Bounds.Width) {
					//幅が、計算した幅よりも小さい場合、幅を拡張
					bounds.Width = newBounds.Width;
					// The left edge moves left by the growth so the right edge stays put: X=100
					// and width 50, measured 80, gives width 80 and X=70, with the right edge
					// still at 150.
					bounds.X -= (newBounds.Width - Bounds.Width);
					Bounds = bounds;
				}
			}
		}

		/// <summary>文字列変更後の領域再計算を行います</summary>
		/// <param name="overWidth">既存領域より小さくなってしまう場合、既存の幅を強制設定するかどうか</param>
		/// <param name="overHeight">既存領域より小さくなってしまう場合、既存の高さを強制設定するかどうか</param>
		/// <remarks>基本的には、テキストの文字数は固定できないようになっていることを想定</remarks>
		public void RecalcPartsBounds(TextFont font, bool overWidth, bool overHeight)
		{
			// Unlike CheckPartsBounds, this replaces the bounds with the measured size at the
			// current position, so the part can shrink when the flags are false.
			if (!string.IsNullOrEmpty(this.Text)) {
				RectD newBounds = GetDefaultBounds(font, overWidth, overHeight);
				newBounds = LimitBoundsSize(newBounds);
				// An empty measured rectangle leaves the bounds unchanged.
				if (!newBounds.IsEmpty) {
					Bounds = newBounds;
				}
			}
			else {
				//文字列がからの場合
				Bounds = GetEmptyBounds(overWidth, overHeight);
			}
		}

		/// <summary>テキストが占有する既定サイズを取得</summary>
		/// <param name="font">計算に使用するフォント</param>
		/// <param name="overWidth">デフォルトのフォントサイズで必要なサイズが現行より小さくなる場合、現行のサイズを返す</param>
		/// <param name="overHeight">デフォルトのフォントサイズで必要なサイズが現行より小さくなる場合、現行のサイズを返す</param>
		public RectD GetDefaultBounds(TextFont font, bool overWidth, bool overHeight)
		{
			if (string.IsNullOrEmpty(TextText.Text)) {
				//空文字はインスタンス生成時と同じ領域
				return Bounds;
			}

			Drawing drawing = Drawing.Instance;
			// Measured in the part's Unit with the font passed in, not necessarily this.Font, so
			// Resize can measure trial font sizes.
			SizeD size = drawing.GetTextSize(TextText.Text, Unit, font, Frame.Direction);
			// The position is taken from the current bounds and only the size is replaced.
			RectD newBounds = Bounds;
			newBounds.Width = size.Width;
			newBounds.Height = size.Height;

			if (overWidth) {
				if (newBounds.Width < Bounds.Width) {
					newBounds.Width = Bounds.Width;
				}
			}
			if (overHeight) {
				if (newBounds.Height < Bounds.Height) {
					newBounds.Height = Bounds.Height;
				}
			}
			return newBounds;
		}

		/// <summary>期待する領域を下限とした、テキストが記入できない場合デフォルトとなる領域を取得</summary>
		public RectD GetEmptyBounds(bool overWidth, bool overHeight)
		{
			// The placeholder is one font size square, stretched 1.5 times along the writing
			// direction: size 10 horizontal gives 15 wide and 10 high.
			double width = Font.GetFontSize(Unit);
			double height = width;
			if (Frame.Direction != TextDirection.Vertical) {
				width = width * 1.5;
			}
			else {
				height = height * 1.5;
			}

			RectD rect = RectD.Empty;
			rect.Size = new SizeD(width, height);
			SizeD offset = SizeD.Empty;

			// Only Normal anchors to the top-left; every other direction, Vertical included,
			// anchors to the top-right of the current bounds.
			if (Frame.Direction == TextDirection.Normal) {
				//横書きの場合
				//左上位置あわせ
				offset = Bounds.TopLeft - rect.TopLeft;
			}
			else {
				//縦書きの場合
				//右上位置あわせ
				offset = Bounds.TopRight - rect.TopRight;
			}
			rect.Offset(offset);

			// The flags raise each size to the current bounds but never lower it.
			if (overWidth) {
				if (rect.Width < Bounds.Width) {
					rect.Width = Bounds.Width;
				}
			}
			if (overHeight) {
				if (rect.Height < Bounds.Height) {
					rect.Height = Bounds.Height;
				}
			}

			return rect;
		}

		/// <summary>選択したパーツの生成元の値から、指定倍率で領域を再計算</summary>
		public virtual RectD Resize(uint type, PartsBase baseParts, RectD newBounds, int keys)
		{
			// Returns without assigning Bounds or touching the font.
			if ((newBounds.Width == 0) || (newBounds.Height == 0)) {
				//テキストの場合、領域指定では最低限1つの文字が見えるサイズが必要
				return newBounds;
			}

			TypeAlignBase baseFrame = baseParts as TypeAlignBase;

			// The ratios compare against the base part's bounds, not this part's: base 200x100 and
			// new 100x80 give 0.5 and 0.8.
			double widthRatio = (newBounds.Width / baseParts.Bounds.Width);
			double heightRatio = (newBounds.Height / baseParts.Bounds.Height);
			
			// When both sides change, the smaller ratio scales font size, character spacing and
			// line spacing evenly; with 0.5 and 0.8, a size 20 font becomes 10 before clamping.
			if ((widthRatio != 1) && (heightRatio != 1)) {
				//斜め固定

				double ratio = ((widthRatio <= heightRatio) ? widthRatio : heightRatio);
				//フォントサイズ、字間、行間を基点から算出
				TextFont baseFont = baseFrame.Font.Clone();
				double fontSize = baseFont.Size * ratio;
				fontSize = LimitFontSize(fontSize);
				Font.Size = fontSize;
				Frame.CharacterSpacing = (baseFrame.Frame.CharacterSpacing * ratio);
				Frame.LineSpacing = (baseFrame.Frame.LineSpacing * ratio);
			}
			else if ((widthRatio != 1) || (heightRatio != 1)) {
				//タテ・ヨコ片方のみ

				TextFont baseFont = baseFrame.Font.Clone();
				// Trial measurements run on a copy with Near alignments, so neither the base part
				// nor this part changes while sizes are tried.
				TypeAlignBase calcBaseFrame = (TypeAlignBase)baseParts.Clone();
				calcBaseFrame.Frame.TextAlignment = TextAlignment.Near;
				calcBaseFrame.Frame.LineAlignment = LineAlignment.Near;
				RectD defaultSize = calcBaseFrame.GetDefaultBounds(baseFont, false, false);

				if (widthRatio < 1) {
					if (newBounds.Width < defaultSize.Width) {					
						//拡大後の最大フォントサイズをもとの倍率で算出
						widthRatio = (newBounds.Width / defaultSize.Width);
						double originalFontSize = baseFont.Size;

						//フォントサイズ計算
						if (IsLimitInFontSize(originalFontSize * widthRatio)) {
							calcBaseFrame.Font.Size = (originalFontSize * widthRatio);
							defaultSize = calcBaseFrame.GetDefaultBounds(calcBaseFrame.Font, false, false);
							// Lowers the ratio by 0.01 per step until the measured width is under
							// the target or the next size would leave the configured range; the
							// last size tried inside the range is kept.
							while (true) {
								if (defaultSize.Width < newBounds.Width) {
									break;
								}
								widthRatio -= 0.01;
								if (!IsLimitInFontSize(originalFontSize * widthRatio)) {
									break;
								}
								calcBaseFrame.Font.Size = (originalFontSize * widthRatio);
								defaultSize = calcBaseFrame.GetDefaultBounds(calcBaseFrame.Font, false, false);
							}
							double fontSize = calcBaseFrame.Font.Size;
							fontSize = LimitFontSize(fontSize);
							Font.Size = fontSize;
						}

						// Width runs along lines in horizontal text and across them in vertical
						// text, so the ratio scales character spacing for horizontal text and line
						// spacing for vertical text.
						if (Frame.Direction != TextDirection.Vertical) {
							Frame.CharacterSpacing = (calcBaseFrame.Frame.CharacterSpacing * widthRatio);
						}
						else {
							Frame.LineSpacing = (calcBaseFrame.Frame.LineSpacing * widthRatio);
						}
					}
				}
				else if (heightRatio < 1) {
					// Mirrors the width branch with heights; here line spacing is scaled for
					// horizontal text and character spacing for vertical text.
					if (newBounds.Height < defaultSize.Height) {
						//拡大後の最大フォントサイズをもとの倍率で算出
						heightRatio = (newBounds.Height / defaultSize.Height);
						double originalFontSize = baseFont.Size;

						//フォントサイズ計算
						if (IsLimitInFontSize(originalFontSize * heightRatio)) {
							calcBaseFrame.Font.Size = (originalFontSize * heightRatio);
							defaultSize = calcBaseFrame.GetDefaultBounds(calcBaseFrame.Font, false, false);
							while (true) {
								if (defaultSize.Height < newBounds.Height) {
									break;
								}
								heightRatio -= 0.01;
								if (!IsLimitInFontSize(originalFontSize * heightRatio)) {
									break;
								}
								calcBaseFrame.Font.Size = (originalFontSize * heightRatio);
								defaultSize = calcBaseFrame.GetDefaultBounds(calcBaseFrame.Font, false, false);
							}
							double fontSize = calcBaseFrame.Font.Size;
							fontSize = LimitFontSize(fontSize);
							Font.Size = fontSize;
						}

						if (Frame.Direction != TextDirection.Vertical) {
							Frame.LineSpacing = (calcBaseFrame.Frame.LineSpacing * heightRatio);
						}
						else {
							Frame.CharacterSpacing = (calcBaseFrame.Frame.CharacterSpacing * heightRatio);
						}
					}
				}
			}
			// Bounds always take the requested rectangle, whether or not the text still fits.
			Bounds = newBounds;
			return Bounds;
		}

	    public void Resized(TypeAlignBase source)
	    {
	    	// Copies bounds, the font fields and both spacings from source in one update; the Font
	    	// object is kept, so its handlers stay attached, and text, direction and alignment are
	    	// not copied.
	    	BeginUpdate();
	    	Bounds = source.Bounds;
			Font.Name = source.Font.Name;
			Font.Unit = source.Font.Unit;
			Font.Size = source.Font.Size;
			Font.Style = source.Font.Style;
			Font.StretchX = source.Font.StretchX;
			Font.StretchY = source.Font.StretchY;
			Font.Stroke = source.Font.Stroke.Clone();
			Font.Fill = source.Font.Fill.Clone();
			Frame.CharacterSpacing = source.Frame.CharacterSpacing;
			Frame.LineSpacing = source.Frame.LineSpacing;
			EndUpdate(true);
	    }

	    /// <summary>
	    /// Clamps into the inclusive range from ConfigSettings.TextFont.MinimumSize to MaximumSize.
	    /// </summary>
	    private double LimitFontSize(double fontSize)
	    {
	    	if (fontSize < ConfigSettings.TextFont.MinimumSize) {
	    		fontSize = ConfigSettings.TextFont.MinimumSize;
	    	}
	    	else if (fontSize > ConfigSettings.TextFont.MaximumSize) {
	    		fontSize = ConfigSettings.TextFont.MaximumSize;
	    	}
	    	return fontSize;
	    }

	    private bool IsLimitInFontSize(double fontSize)
	    {
	    	// True only inside that inclusive range; Resize uses it to stop shrinking before
	    	// clamping would apply.
	    	if (fontSize < ConfigSettings.TextFont.MinimumSize) {
	    		return false;
	    	}
	    	if (fontSize > ConfigSettings.TextFont.MaximumSize) {
	    		return false;
	    	}
	    	return true;
	    }

	    public override void SetPartsBounds(UnitType unit, RectD bounds)
	    {
	    	// Converts the given rectangle from unit into the part's Unit before comparing sizes.
	    	RectD t_bounds = UnitTypeConverter.ToRect(Unit, unit, bounds);
	    	if ((t_bounds.Width != Bounds.Width) || (t_bounds.Height != Bounds.Height)) {
				// Any size change goes through Resize with this part as its own base, so font and
				// spacing scale against the current size; a pure move goes to the base.
				Resize((uint)HandleTypes.BoundsBottomRight, this, t_bounds, 0);
	    	}
	    	else {
	    		base.SetPartsBounds(unit, bounds);
	    	}
	    }

		/// <summary>
		/// CheckPartsBounds and RecalcPartsBounds pass measured bounds through here; the rectangle
		/// comes back as given.
		/// </summary>
		private RectD LimitBoundsSize(RectD bounds)
		{
			return bounds;
		}
	}
}
