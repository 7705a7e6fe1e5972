/*
 * Scales a size meant for 96 DPI by the DPI that a Graphics on a new 1×1 bitmap reports, rounding
 * halves away from zero; at 144 DPI, 20 becomes 30.
 */
using System;
using System.Drawing;

namespace EvvoDex.Library.Controls
{
	public static class UniLib
	{
		public static int GetUniSize(int size, bool bHorz)
		{
			// コードで設定したサイズはDPIで調節する必要がある（標準DPIが96のため）
			double dpiBase = (bHorz)?(96):(96);
			Bitmap img = new Bitmap(1, 1);
			Graphics g = Graphics.FromImage(img);
			double dpi = (bHorz) ? (g.DpiX) : (g.DpiY);
			g.Dispose();
			img.Dispose();

			double zoom = dpi / dpiBase;
			return (int)Math.Round(((double)size * zoom), MidpointRounding.AwayFromZero);
		}
	}
}
