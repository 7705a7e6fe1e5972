/*
 * Stores the start and end points of a table line, and both start at PointD.Empty. Each point
 * setter wraps a change in BeginUpdate/EndUpdate(true) and does nothing when the value is
 * unchanged. Clone, Copy and the deserialization constructor all assign through those setters, and
 * GetObjectData writes the same keys that the deserialization constructor reads.
 */
using System;
using System.Runtime.Serialization;
using System.Security.Permissions;

using EvvoDex.Core.Common;
namespace EvvoDex.Core.Parts.Tables
{
	[Serializable]
	public class LineInfo : ObjectBase
	{

		#region Public Properties
		/// <summary>
		/// Specify the start point.
		/// </summary>
		public PointD StartPoint
		{
			get { return _startPoint; }
			set
			{
				if (value != _startPoint)
				{
					BeginUpdate();
					_startPoint = value;
					EndUpdate(true);
				}
			}
		}

		/// <summary>
		/// Specify the end point.
		/// </summary>
		public PointD EndPoint
		{
			get { return _endPoint; }
			set
			{
				if (value != _endPoint)
				{
					BeginUpdate();
					_endPoint = value;
					EndUpdate(true);
				}
			}
		}
		#endregion

		#region Private members
		private PointD _startPoint = PointD.Empty;
		private PointD _endPoint = PointD.Empty;

		#endregion

		#region Constructor and Destructor
		public LineInfo()
		{
		}
		/// <summary>
		/// Points are assigned without any Clone call, unlike the brush and pen styles in this
		/// namespace.
		/// </summary>
		protected LineInfo(LineInfo source)
		{
			StartPoint = source.StartPoint;
			EndPoint = source.EndPoint;
		}
		#endregion

		#region Implement ICloneable

		public virtual LineInfo Clone()
		{
			return new LineInfo(this);
		}

		#endregion

		#region Implement ObjectBase

		/// <summary>
		/// A sender that is not a LineInfo throws InvalidCastException before the update bracket
		/// opens. Both point assignments then happen inside one BeginUpdate, which is closed with
		/// EndUpdate(false).
		/// </summary>
		public override void Copy(object sender)
		{
			LineInfo copy = sender as LineInfo;
			if (copy == null)
				throw new InvalidCastException();
			BeginUpdate();
			base.Copy(copy);

			//Copy the properties.
			StartPoint = copy.StartPoint;
			EndPoint = copy.EndPoint;

			EndUpdate(false);
		}
		#endregion

		#region Implement ISerializable

		public Version CurrentVersion
		{
			get { return new Version(1, 0); }
		}

		/// <summary>
		/// Deserialization constructor.
		/// </summary>
		/// <param name="info">info for deserialization</param>
		/// <param name="context">context</param>
		protected LineInfo(SerializationInfo info, StreamingContext context)
		{
			try
			{
				Version objVersion = (Version)info.GetValue("LineInfo_Version", typeof(Version));
				// Points load only when the stored version is 1.0 or later; otherwise both stay
				// PointD.Empty. A missing key raises SerializationException, which is written to
				// the console and rethrown.
				if (objVersion >= new Version(1, 0))
				{
					StartPoint = (PointD)info.GetValue("StartPoint", typeof(PointD));
					EndPoint = (PointD)info.GetValue("EndPoint", typeof(PointD));
				}
			}
			catch (SerializationException e)
			{
				System.Console.WriteLine("Failed to serialize. Reason: " + e.Message);
				throw;
			}
		}
		/// <summary>
		/// serialize
		/// </summary>
		/// <exception cref="System.Security.SecurityException">serialize error</exception>
		[SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
		public override void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			try
			{
				// LineInfo_Version is stored with the points so that the deserialization
				// constructor can skip them for data older than 1.0.
				info.AddValue("LineInfo_Version", CurrentVersion);
				info.AddValue("StartPoint", StartPoint);
				info.AddValue("EndPoint", EndPoint);
			}
			catch (SerializationException e)
			{
				System.Console.WriteLine("Failed to serialize. Reason: " + e.Message);
				throw;
			}
		}
		#endregion
	}
}
