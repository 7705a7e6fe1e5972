using System;

namespace EvvoDex.Core.Common
{
	/// <summary>
	/// 文字の影の種類。
	/// </summary>
	[Serializable]
	public enum TextShadowType
	{
		None,
		Shadow,
	}
}
