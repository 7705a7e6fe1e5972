using System;

namespace EvvoDex.Core.Common
{
	/// <summary>
	/// 行の並びを枠のどこに寄せるか（横書きなら上下、縦書きなら左右）。
	/// </summary>
	[Serializable]
	public enum LineAlignment
	{
		/// <summary>
		/// Saved by number, so keep this order when adding members.
		/// </summary>
		Near,
		Center,
		Far,
	}
}
