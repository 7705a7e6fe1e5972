using System;
using System.Collections.Generic;

namespace EvvoDex.Core.Common
{
	/// <summary>
	/// 点の並び。
	/// </summary>
	[Serializable]
	public class PointCollection : List<PointD>
	{
	}
}
