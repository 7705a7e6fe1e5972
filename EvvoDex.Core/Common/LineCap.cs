using System;

namespace EvvoDex.Core.Common
{
	/// <summary>
	/// 線端の形。
	/// </summary>
	[Serializable]
	public enum LineCap
	{
		/// <summary>
		/// Saved by number, so keep this order when adding members.
		/// </summary>
		Flat,
		Square,
		Round,
		Triangle,
		Arrow,
	}
}
