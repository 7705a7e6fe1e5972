using System.Runtime.InteropServices;

namespace EvvoDex.Template.CftDrawing.Fx20
{
	/// <summary>
	/// GDI の SIZE 構造体（GetTextExtentPoint32 が文字列の幅と高さを返す）。
	/// </summary>
	[StructLayout(LayoutKind.Sequential)]
	public struct SIZE
	{
		/// <summary>幅（論理単位）。</summary>
		public int cx;
		/// <summary>高さ（論理単位）。</summary>
		public int cy;
	}
}
