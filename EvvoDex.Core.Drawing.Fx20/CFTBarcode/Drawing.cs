using System;
using System.Drawing;
using EvvoDex.Core.Common;
using BarcodeFx20Drawing = EvvoDex.Library.Barcode.Fx20.Drawing;

namespace EvvoDex.Library.CFTBarcode.Fx20
{
	/// <summary>
	/// CFTバーコードを GDI+ で描く描画クラス。
	/// Program.Main が Register() で EvvoDex.Library.CFTBarcode.Drawing.Instance にする。
	/// 配置は基底の GetBarcodeLayout が求め、塗り方は 1次元バーコードの描画クラスと共通。
	/// </summary>
	public class Drawing : EvvoDex.Library.CFTBarcode.Drawing
	{
		protected Drawing()
		{
		}

		/// <summary>この描画クラスを CFTバーコードの描画クラス（Instance）にする。</summary>
		public static void Register()
		{
			Instance = new Drawing();
		}

		/// <summary>
		/// バーコードを描く。drawingObject は部品の BeginDraw を済ませた Graphics（入れ子の描画では描画面）で、
		/// その座標は描画面の RenderUnit（部品の単位）。背景は塗らず、バーと文字を黒で描く。
		/// </summary>
		public override void DrawBarcode(object drawingObject, UnitType outputUnit, UnitType unit, RectD bounds, ParameterCFT1D parameter)
		{
			if (parameter == null)
				throw new ArgumentNullException("parameter");
			EvvoDex.Library.Barcode.Drawing.BarcodeLayout layout = GetBarcodeLayout(parameter);
			Graphics g = BarcodeFx20Drawing.GetGraphics(drawingObject);
			BarcodeFx20Drawing.DrawLayout(g, unit, bounds, parameter.Unit, layout, null, Colors.Black, Colors.Black,
				parameter.FontName, parameter.FontSize);
		}
	}
}
