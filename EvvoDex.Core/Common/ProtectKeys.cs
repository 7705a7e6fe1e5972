using ProtectKey;

namespace EvvoDex.Core.Common
{
	/// <summary>
	/// プロテクトキーによる部品ごとの使用許可。Load でキーに問い合わせて License の各フラグを設定する。
	/// キーがなければすべて偽のままで、その部品は作れない。
	/// </summary>
	public static class ProtectKeys
	{
		/// <summary>
		/// 部品ごとの使用許可。
		/// </summary>
		public static class License
		{
			/// <summary>
			/// Every flag is false until Load runs.
			/// </summary>
			public static bool TextBase { get; set; }
			public static bool TypeAlign { get; set; }
			public static bool ImageBase { get; set; }
			public static bool BarcodeBase { get; set; }
			public static bool BarcodeAd { get; set; }
			public static bool DataFrame { get; set; }
			public static bool NumberFrame { get; set; }
			public static bool NumberBase { get; set; }
			public static bool DateBase { get; set; }
			public static bool FrameBase { get; set; }
			public static bool Table { get; set; }
			public static bool Line { get; set; }
			public static bool Rectangle { get; set; }
			public static bool Ellipse { get; set; }
			public static bool Polygon { get; set; }
			public static bool Arc { get; set; }
			public static bool PolyLine { get; set; }
			public static bool PolyBezier { get; set; }
		}

		/// <summary>
		/// プロテクトキーを読み、License の各フラグをキーの許可ビット（下位ビットから上の並び順）に合わせる。
		/// キーが答えなければすべて偽にする。
		/// </summary>
		public static void Load()
		{
			uint bits;
			// If the key cannot be read, every flag below is cleared rather than left at its
			// previous value.
			if (!ProtectKeyDevice.TryReadLicense(out bits))
			{
				bits = 0;
			}
			// There is one bit per part, lowest first: TextBase is 0x1 and PolyBezier is 0x20000.
			// Bits above 0x20000 are ignored.
			License.TextBase = (bits & 0x00001) != 0;
			License.TypeAlign = (bits & 0x00002) != 0;
			License.ImageBase = (bits & 0x00004) != 0;
			License.BarcodeBase = (bits & 0x00008) != 0;
			License.BarcodeAd = (bits & 0x00010) != 0;
			License.DataFrame = (bits & 0x00020) != 0;
			License.NumberFrame = (bits & 0x00040) != 0;
			License.NumberBase = (bits & 0x00080) != 0;
			License.DateBase = (bits & 0x00100) != 0;
			License.FrameBase = (bits & 0x00200) != 0;
			License.Table = (bits & 0x00400) != 0;
			License.Line = (bits & 0x00800) != 0;
			License.Rectangle = (bits & 0x01000) != 0;
			License.Ellipse = (bits & 0x02000) != 0;
			License.Polygon = (bits & 0x04000) != 0;
			License.Arc = (bits & 0x08000) != 0;
			License.PolyLine = (bits & 0x10000) != 0;
			License.PolyBezier = (bits & 0x20000) != 0;
		}
	}
}
