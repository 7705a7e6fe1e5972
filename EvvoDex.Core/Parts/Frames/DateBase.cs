/*
 * Holds a date and time for a frame and turns it into display text. Text uses the current clock,
 * the stored value, or the stored value shifted by year, month and day offsets, then formats the
 * result with Format. Each value setter skips an unchanged value; otherwise it calls ResetText
 * between BeginUpdate and EndUpdate(true). Year through Second rebuild the whole value through the
 * DateTime property, so they share its change check. Cloning, copying and deserialization assign
 * the backing fields directly, bypassing the setter checks, and then call ResetText once.
 */
using System;
using System.ComponentModel;
using System.Runtime.Serialization;
using EvvoDex.Core.Common;

namespace EvvoDex.Core.Parts.Frames
{
	[Serializable]
	public class DateBase : FrameBase
	{
		/// <summary>
		/// Taken from the local clock when the instance is built; the copy and deserialization
		/// paths overwrite it.
		/// </summary>
		private DateTime _dateTime = DateTime.Now;
		private DateTimeSpecified _dateTimeSpecified;
		private int _offsetYears;
		private int _offsetMonths;
		private int _offsetDays;
		/// <summary>
		/// Starts empty, which DateTime.ToString renders with its general pattern; only the Format
		/// setter rejects null or empty text.
		/// </summary>
		private string _format = string.Empty;

		/// <summary>
		/// Called at the start of each constructor body, so no instance can be built while the
		/// DateBase license flag is false; it throws NotSupportedException instead.
		/// </summary>
		private void checkProtectState()
		{
			if (ProtectKeys.License.DateBase == false)
			{
				throw new NotSupportedException("This feature has not been released for protection.");
			}
		}

		public override PartsBase InternalParts
		{
			get
			{
				return base.InternalParts;
			}
			protected set
			{
				this.BeginUpdate();

				base.InternalParts = value;

				if (value != null)
				{
					this.ResetText();
				}

				this.EndUpdate(true);
			}
		}

		public override FrameTypes FrameType
		{
			get
			{
				return base.FrameType;
			}
			set
			{
				// Image is the one frame type refused here; every other type goes to the base
				// setter.
				if (value == FrameTypes.Image)
				{
					throw new NotSupportedException();
				}

				base.FrameType = value;
			}
		}

		public override string Text
		{
			get
			{
				// Starts from the stored value. Now replaces it with the clock and ignores the
				// offsets, Offset shifts it, and any other mode leaves it unchanged.
				var dateTime = this.DateTime;
				switch (this.DateTimeSpecified)
				{
					case DateTimeSpecified.Now:
						dateTime = DateTime.Now;
						break;
					// Offsets apply years, then months, then days. AddMonths clamps to the end of
					// the target month, so day 31 moved one month into a 30-day month becomes day
					// 30 before the day offset is added.
					case DateTimeSpecified.Offset:
						dateTime = dateTime.AddYears(this.OffsetYears);
						dateTime = dateTime.AddMonths(this.OffsetMonths);
						dateTime = dateTime.AddDays(this.OffsetDays);
						break;
				}

				return dateTime.ToString(this.Format);
			}
		}


		public virtual DateTimeSpecified DateTimeSpecified
		{
			get
			{
				return _dateTimeSpecified;
			}
			set
			{
				if (value != _dateTimeSpecified)
				{
					this.BeginUpdate();

					_dateTimeSpecified = value;

					this.ResetText();

					this.EndUpdate(true);
				}
			}
		}

		public virtual DateTime DateTime
		{
			get
			{
				return _dateTime;
			}
			set
			{
				if (value != _dateTime)
				{
					this.BeginUpdate();

					_dateTime = value;

					this.ResetText();

					this.EndUpdate(true);
				}
			}
		}

		[Browsable(false)]
		public virtual string DateTimeString
		{
			get
			{
				return _dateTime.ToString();
			}
			set
			{
				DateTime dateTime = _dateTime;
				// Text that TryParse cannot read is ignored without an exception and leaves the
				// value as it was. Parsed values go through the DateTime setter and its change
				// check.
				if (DateTime.TryParse(value, out dateTime))
				{
					this.DateTime = dateTime;
				}
			}
		}

		public virtual int Year
		{
			get
			{
				return _dateTime.Year;
			}
			set
			{
				// The bounds come from DateTime.MinValue and MaxValue, so Year accepts 1 to 9999.
				// The same pattern gives Month 1 to 12, Day 1 to 31, Hour 0 to 23, and Minute and
				// Second 0 to 59.
				if (value < DateTime.MinValue.Year || value > DateTime.MaxValue.Year)
				{
					throw new ArgumentOutOfRangeException();
				}

				if (value != _dateTime.Year)
				{
					// The other components are copied, so a day missing from the new year, such as
					// the 29th of February in a non-leap year, makes the DateTime constructor
					// throw ArgumentOutOfRangeException. The rebuilt value drops milliseconds and
					// has DateTimeKind.Unspecified.
					this.DateTime = new DateTime(
						value,
						_dateTime.Month,
						_dateTime.Day,
						_dateTime.Hour,
						_dateTime.Minute,
						_dateTime.Second
					);
				}
			}
		}

		public virtual int Month
		{
			get
			{
				return _dateTime.Month;
			}
			set
			{
				if (value < DateTime.MinValue.Month || value > DateTime.MaxValue.Month)
				{
					throw new ArgumentOutOfRangeException();
				}

				if (value != _dateTime.Month)
				{
					// Moving to a month shorter than the current day, for example from day 31 to a
					// 30-day month, throws from the DateTime constructor rather than clamping.
					this.DateTime = new DateTime(
						_dateTime.Year,
						value,
						_dateTime.Day,
						_dateTime.Hour,
						_dateTime.Minute,
						_dateTime.Second
					);
				}
			}
		}

		public virtual int Day
		{
			get
			{
				return _dateTime.Day;
			}
			set
			{
				if (value < DateTime.MinValue.Day || value > DateTime.MaxValue.Day)
				{
					throw new ArgumentOutOfRangeException();
				}

				if (value != _dateTime.Day)
				{
					this.DateTime = new DateTime(
						_dateTime.Year,
						_dateTime.Month,
						value,
						_dateTime.Hour,
						_dateTime.Minute,
						_dateTime.Second
					);
				}
			}
		}

		public virtual int Hour
		{
			get
			{
				return _dateTime.Hour;
			}
			set
			{
				if (value < DateTime.MinValue.Hour || value > DateTime.MaxValue.Hour)
				{
					throw new ArgumentOutOfRangeException();
				}

				if (value != _dateTime.Hour)
				{
					this.DateTime = new DateTime(
						_dateTime.Year,
						_dateTime.Month,
						_dateTime.Day,
						value,
						_dateTime.Minute,
						_dateTime.Second
					);
				}
			}
		}

		public virtual int Minute
		{
			get
			{
				return _dateTime.Minute;
			}
			set
			{
				if (value < DateTime.MinValue.Minute || value > DateTime.MaxValue.Minute)
				{
					throw new ArgumentOutOfRangeException();
				}

				if (value != _dateTime.Minute)
				{
					this.DateTime = new DateTime(
						_dateTime.Year,
						_dateTime.Month,
						_dateTime.Day,
						_dateTime.Hour,
						value,
						_dateTime.Second
					);
				}
			}
		}

		public virtual int Second
		{
			get
			{
				return _dateTime.Second;
			}
			set
			{
				if (value < DateTime.MinValue.Second || value > DateTime.MaxValue.Second)
				{
					throw new ArgumentOutOfRangeException();
				}

				if (value != _dateTime.Second)
				{
					this.DateTime = new DateTime(
						_dateTime.Year,
						_dateTime.Month,
						_dateTime.Day,
						_dateTime.Hour,
						_dateTime.Minute,
						value
					);
				}
			}
		}

		public virtual int OffsetYears
		{
			get
			{
				return _offsetYears;
			}
			set
			{
				// The whole shift is computed with the new years and the current months and days.
				// A combination that leaves the DateTime range therefore throws
				// ArgumentOutOfRangeException before the field changes. OffsetMonths and
				// OffsetDays run the same trial.
				DateTime dateTime = this.DateTime;
				try
				{
					dateTime = dateTime.AddYears(value);
					dateTime = dateTime.AddMonths(this.OffsetMonths);
					dateTime = dateTime.AddDays(this.OffsetDays);
				}
				catch (Exception err)
				{
					throw (err);
				}

				if (value != _offsetYears)
				{
					this.BeginUpdate();

					_offsetYears = value;

					this.ResetText();

					this.EndUpdate(true);
				}
			}
		}

		public virtual int OffsetMonths
		{
			get
			{
				return _offsetMonths;
			}
			set
			{
				DateTime dateTime = this.DateTime;
				try
				{
					dateTime = dateTime.AddYears(this.OffsetYears);
					dateTime = dateTime.AddMonths(value);
					dateTime = dateTime.AddDays(this.OffsetDays);
				}
				catch (Exception err)
				{
					throw (err);
				}

				if (value != _offsetMonths)
				{
					this.BeginUpdate();

					_offsetMonths = value;

					this.ResetText();

					this.EndUpdate(true);
				}
			}
		}

		public virtual int OffsetDays
		{
			get
			{
				return _offsetDays;
			}
			set
			{
				DateTime dateTime = this.DateTime;
				try
				{
					dateTime = dateTime.AddYears(this.OffsetYears);
					dateTime = dateTime.AddMonths(this.OffsetMonths);
					dateTime = dateTime.AddDays(value);
				}
				catch (Exception err)
				{
					throw (err);
				}

				if (value != _offsetDays)
				{
					this.BeginUpdate();

					_offsetDays = value;

					this.ResetText();

					this.EndUpdate(true);
				}
			}
		}

		public virtual string Format
		{
			get
			{
				return _format;
			}
			set
			{
				if (string.IsNullOrEmpty(value))
				{
					throw new ArgumentNullException();
				}

				if (value != _format)
				{
					this.BeginUpdate();

					_format = value;

					this.ResetText();

					this.EndUpdate(true);
				}
			}
		}


		public DateBase()
		{
			checkProtectState();
		}

		protected DateBase(DateBase source)
			: base(source)
		{
			checkProtectState();
			// Fields are assigned directly, skipping the setter checks and the per-setter update
			// pairs; ResetText then runs once for the combined result.
			_dateTimeSpecified = source.DateTimeSpecified;
			_dateTime = source.DateTime;
			_offsetYears = source.OffsetYears;
			_offsetMonths = source.OffsetMonths;
			_offsetDays = source.OffsetDays;
			_format = source.Format;
			this.ResetText();
		}

		public override PartsBase Clone()
		{
			return new DateBase(this);
		}

		public override void Copy(object sender)
		{
			// Only a DateBase or a derived instance is accepted; null or any other type throws
			// InvalidCastException.
			DateBase copy_source = sender as DateBase;
			if (copy_source == null)
			{
				throw new InvalidCastException();
			}

			this.BeginUpdate();
			base.Copy(copy_source);
			_dateTimeSpecified = copy_source.DateTimeSpecified;
			_dateTime = copy_source.DateTime;
			_offsetYears = copy_source.OffsetYears;
			_offsetMonths = copy_source.OffsetMonths;
			_offsetDays = copy_source.OffsetDays;
			_format = copy_source.Format;
			this.ResetText();
			this.EndUpdate(false);
		}


		public Version CurrentVersion
		{
			get
			{
				return new Version(1, 0);
			}
		}

		// This constructor is used to restore an object from datas of a serialization.
		// More than versions are these processings in order to assume a backward compatibility.
		protected DateBase(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
			checkProtectState();
			// GetValue throws SerializationException when the version entry is missing. Data from
			// a version below 1.0 skips the field reads and keeps the field initializers,
			// including the current clock.
			var version = (Version)info.GetValue("DateBase_Version", typeof(Version));
			if (version >= new Version(1, 0))
			{
				_dateTimeSpecified = (DateTimeSpecified)info.GetValue("DateTimeSpecified", typeof(DateTimeSpecified));
				_dateTime = (DateTime)info.GetValue("DateTime", typeof(DateTime));
				_offsetYears = (int)info.GetValue("OffsetYears", typeof(int));
				_offsetMonths = (int)info.GetValue("OffsetMonths", typeof(int));
				_offsetDays = (int)info.GetValue("OffsetDays", typeof(int));
				_format = (string)info.GetValue("Format", typeof(string));
			}
			this.ResetText();
		}

		// This method is used to serialize.
		// More than versions are these processings in order to assume a backward compatibility.
		// (The constructor "DateBase(SerializationInfo, StreamingContext)".  Please be careful about contact.)
		[System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityAction.LinkDemand, Flags = System.Security.Permissions.SecurityPermissionFlag.SerializationFormatter)]
		public override void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			base.GetObjectData(info, context);
			// The key names and types written here must match the reads in the serialization
			// constructor, or saved data cannot be restored.
			info.AddValue("DateBase_Version", this.CurrentVersion);
			info.AddValue("DateTimeSpecified", this.DateTimeSpecified);
			info.AddValue("DateTime", this.DateTime);
			info.AddValue("OffsetYears", this.OffsetYears);
			info.AddValue("OffsetMonths", this.OffsetMonths);
			info.AddValue("OffsetDays", this.OffsetDays);
			info.AddValue("Format", this.Format);
		}

		public override void Render(object drawingObject)
		{
			// Only in Now mode does the text depend on the clock rather than on a property. It is
			// therefore reset before each render to pick up the current time.
			if (this.DateTimeSpecified == DateTimeSpecified.Now)
			{
				this.ResetText();
			}
			base.Render(drawingObject);
		}
	}
}
