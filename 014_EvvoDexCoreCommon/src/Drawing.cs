using System;
using System.Collections.Generic;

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

		public abstract void DrawImage(RectD rect, ImageSource source, ImageAttributes attributes);

		public abstract void DrawText(RectD rect, string text, TextFrame frame, TextFont font, TextShadow shadow);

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
	}
}
