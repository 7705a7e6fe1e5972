using System;
using System.Runtime.Serialization;

namespace EvvoDex.Core.Common
{
	/// <summary>
	/// 塗りの基底クラス。
	/// </summary>
	[Serializable]
	public abstract class Brush : ObjectBase, ICloneable
	{
		protected Brush()
		{
		}

		/// <summary>
		/// This hands the data to the base, so ObjectBase state is restored too.
		/// </summary>
		protected Brush(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
		}

		/// <summary>
		/// 塗りの種類。
		/// </summary>
		public abstract BrushType Type { get; }

		public abstract Brush Clone();

		/// <summary>
		/// The explicit interface forwards to the typed Clone, so ICloneable callers such as
		/// CollectionBase.CloneCopy get the same copy.
		/// </summary>
		object ICloneable.Clone()
		{
			return Clone();
		}
	}
}
