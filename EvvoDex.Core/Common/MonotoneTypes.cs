using System;

namespace EvvoDex.Core.Common
{
	/// <summary>
	/// 単色化の方法。
	/// </summary>
	[Serializable]
	public enum MonotoneTypes
	{
		None,
		Monochrome,
		Sepia,
		Custom,
	}
}
