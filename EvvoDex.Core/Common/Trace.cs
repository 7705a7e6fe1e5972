using System.Diagnostics;

namespace EvvoDex.Core.Common
{
	/// <summary>
	/// ログの出力先。
	/// </summary>
	public static class Trace
	{
		/// <summary>
		/// The source is created once. Only Warning and above pass unless the application
		/// configuration changes its level.
		/// </summary>
		private static readonly TraceSource _core = new TraceSource("EvvoDex.Core", SourceLevels.Warning);

		/// <summary>コアのトレース。</summary>
		public static TraceSource Core { get { return _core; } }
	}
}
