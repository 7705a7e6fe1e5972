using System;

namespace EvvoDex.Core.Common
{
	/// <summary>
	/// 部品の変形：回転（度）、傾き（度）と反転。
	/// </summary>
	[Serializable]
	public class Transform : ICloneable
	{
		public double RotationAngle { get; set; }
		public double SkewAngleX { get; set; }
		public double SkewAngleY { get; set; }
		public FlipKinds FlipType { get; set; }

		public Transform Clone()
		{
			// This is a memberwise copy, so changing the clone's angles leaves this object's
			// angles unchanged.
			return (Transform)MemberwiseClone();
		}

		object ICloneable.Clone()
		{
			return Clone();
		}
	}
}
