using System;
using System.Collections.Generic;
using EvvoDex.Core.Parts.Text;

namespace EvvoDex.Core.Common
{
	/// <summary>
	/// 描画面。部品は Instance に対して BeginDraw（部品の単位と変換）、描画、EndDraw の順に描く。
	/// 実装（GDI+ の描画）は起動時に Register で Instance になる。
	/// </summary>
	public abstract class Drawing
	{
		private static Drawing _instance;

		/// <summary>今の描画面。</summary>
		public static Drawing Instance
		{
			get { return _instance; }
			protected set { _instance = value; }
		}

		/// <summary>印刷中なら真。</summary>
		public abstract bool IsPrinting { get; }

		/// <summary>描画先の単位。</summary>
		public abstract UnitType OutputUnit { get; }

		/// <summary>描画先の解像度。</summary>
		public abstract double DpiX { get; }
		public abstract double DpiY { get; }

		/// <summary>
		/// drawingObject（Graphics）に unit の単位で描き始める。描画に使う Graphics を返す。
		/// </summary>
		public abstract object BeginDraw(object drawingObject, UnitType unit);

		/// <summary>
		/// drawingObject に unit の単位で、matrix で変換し opacity（0～1）の不透明度で描き始める。
		/// </summary>
		public abstract object BeginDraw(object drawingObject, UnitType unit, Matrix matrix, double opacity);

		/// <summary>BeginDraw の前の状態に戻す。</summary>
		public abstract void EndDraw();

		public abstract void DrawLine(Pen stroke, RectD bounds, PointD point1, PointD point2);

		public abstract void DrawLines(Brush fill, Pen stroke, RectD bounds, PointCollection points);

		public abstract void DrawRectangle(Brush fill, Pen stroke, RectD rect);

		public abstract void DrawRoundRectangle(Brush fill, Pen stroke, RectD rect, double radiusX, double radiusY);

		public abstract void DrawEllipse(Brush fill, Pen stroke, RectD rect);

		/// <summary>
		/// rect に内接する楕円の、中心から見て startPoint の向きから endPoint の向きまでの弧（isClockwise なら時計回り）。
		/// fill があれば弧と弦の間を塗る。
		/// </summary>
		public abstract void DrawArc(Brush fill, Pen stroke, RectD rect, PointD startPoint, PointD endPoint, bool isClockwise);

		/// <summary>DrawArc と同じ弧の扇形。</summary>
		public abstract void DrawPie(Brush fill, Pen stroke, RectD rect, PointD startPoint, PointD endPoint, bool isClockwise);

		/// <summary>DrawArc と同じ弧と、その両端を結ぶ弦。</summary>
		public abstract void DrawChord(Brush fill, Pen stroke, RectD rect, PointD startPoint, PointD endPoint, bool isClockwise);

		/// <summary>ベジェ曲線。points は 始点、制御点、制御点、終点（次の始点）… の順。</summary>
		public abstract void DrawBeziers(Brush fill, Pen stroke, RectD rect, PointCollection points);

		public abstract void DrawImage(RectD rect, ImageSource source, ImageAttributes attributes);

		public abstract void DrawText(RectD rect, string text, TextFrame frame, TextFont font, TextShadow shadow);

		/// <summary>
		/// Draws a type-aligned text part (TypeAlign.Render calls it between BeginDraw and EndDraw).
		/// Every CharacterInfo is already placed; an implementation lays nothing out. For each one it
		/// draws info.Text with font (Fill, Stroke, StretchX/StretchY; sizes in unit) and shadow in
		/// the cell info.Bounds moved by bounds.Location + basePoint (the character coordinates are
		/// relative to the path, and the part's BasePoint maps them into its Bounds). With
		/// charDir Up the cell is turned by info.Angle degrees (clockwise on the page, as
		/// PartsBase.RotationAngle) about its bottom center; otherwise it is drawn level.
		/// frame.Direction is Right2Left when the cells were stacked top to bottom by
		/// MakeCharacterInfoPre. alignStyle and alignData are the path the characters were laid on
		/// (its points also relative, see TypeAlign.AlignData), passed for drawing it as a guide.
		/// An empty collection draws nothing.
		/// </summary>
		public abstract void DrawTypeAlign(UnitType unit, RectD bounds, TextFrame frame, TextFont font, TextShadow shadow, AlignStyle alignStyle, TypeAlignCharacterDirection charDir, PointD basePoint, PointD[] alignData, CollectionBase<CharacterInfo> characterInfos);

		/// <summary>
		/// Measures text for a type-aligned text part (TypeAlign.MakeCharacterInfo calls it before it
		/// lays the characters along the path). An implementation fills characterInfos (it may put
		/// a new collection there) with one CharacterInfo per character of text, in text order (a
		/// surrogate pair is one character). Each one's Text is the character and its Bounds the
		/// character's cell measured with font in unit the way GetTextSize measures (frame's
		/// character spacing included), so that the cells of a text add up along the row to
		/// GetTextSize of that text: text laid on a path made from its default size then fills the
		/// path. The cells are set in one straight row from (0, 0), left to right, or top to bottom
		/// when frame.Direction is Right2Left (the type-align code then measures each cell's Height
		/// along the path); Angle is 0. TypeAlign keeps this row as it is for a single character or
		/// for a style with no path. An empty text leaves the collection empty.
		/// </summary>
		public abstract void MakeCharacterInfoPre(ref CollectionBase<CharacterInfo> characterInfos, string text, TextFrame frame, TextFont font, UnitType unit);

		/// <summary>text を font で書いたときの大きさ（unit の単位）。</summary>
		public abstract SizeD GetTextSize(string text, UnitType unit, TextFont font, TextDirection direction);

		/// <summary>
		/// source に adjustment の補正をかけた画像。長い辺を size ピクセル以下に縮める。
		/// </summary>
		public abstract ImageSource GetAdjustmentSource(ImageSource source, ImageAdjustment adjustment, int size);

		/// <summary>使える書体の名前。</summary>
		public abstract IEnumerable<string> GetFontNames();

		/// <summary>unit の矩形を描画先の単位（Instance.OutputUnit）に換算する。</summary>
		public static RectD ToOutputUnit(UnitType unit, RectD rect)
		{
			return UnitTypeConverter.ToRect(Instance.OutputUnit, unit, rect);
		}

		/// <summary>dpiX×dpiY の描画先のピクセルの点を、描画先の単位（Instance.OutputUnit）の点にする。</summary>
		public static PointD ToOutputUnit(double dpiX, double dpiY, PointD point)
		{
			UnitType unit = Instance.OutputUnit;
			return new PointD(UnitTypeConverter.ToValue(unit, UnitType.Inch, point.X / dpiX),
							  UnitTypeConverter.ToValue(unit, UnitType.Inch, point.Y / dpiY));
		}

		/// <summary>dpiX×dpiY の描画先のピクセルの大きさを、描画先の単位の大きさにする。</summary>
		public static SizeD ToOutputUnit(double dpiX, double dpiY, SizeD size)
		{
			UnitType unit = Instance.OutputUnit;
			return new SizeD(UnitTypeConverter.ToValue(unit, UnitType.Inch, size.Width / dpiX),
							 UnitTypeConverter.ToValue(unit, UnitType.Inch, size.Height / dpiY));
		}

		/// <summary>unit の大きさを描画先の単位に換算する。</summary>
		public static SizeD ToOutputUnit(UnitType unit, SizeD size)
		{
			return UnitTypeConverter.ToSize(Instance.OutputUnit, unit, size);
		}

		/// <summary>描画先の単位の矩形を、dpiX×dpiY の描画先のピクセルにする。</summary>
		public static RectD ToSpecifiedUnit(double dpiX, double dpiY, RectD rect)
		{
			return UnitTypeConverter.ToRect(dpiX, dpiY, Instance.OutputUnit, rect);
		}

		/// <summary>描画先の単位の点を、dpiX×dpiY の描画先のピクセルにする。</summary>
		public static PointD ToSpecifiedUnit(double dpiX, double dpiY, PointD point)
		{
			UnitType unit = Instance.OutputUnit;
			return new PointD(UnitTypeConverter.ToValue(dpiX, unit, point.X), UnitTypeConverter.ToValue(dpiY, unit, point.Y));
		}

		/// <summary>描画先の単位の大きさを、dpiX×dpiY の描画先のピクセルにする。</summary>
		public static SizeD ToSpecifiedUnit(double dpiX, double dpiY, SizeD size)
		{
			return UnitTypeConverter.ToSize(dpiX, dpiY, Instance.OutputUnit, size);
		}
	}
}
