using System.Runtime.InteropServices;

namespace EvvoDex.Template.CftDrawing.Fx20
{
	/// <summary>
	/// GDI の POINT 構造体（GetPath が返すパスの点。32 ビット整数の x と y の 8 バイト）。
	/// </summary>
	[StructLayout(LayoutKind.Sequential)]
	public struct POINT
	{
		public int x;
		public int y;
	}
}
