/*
 * Produces numbered text for a frame. Entry n of the sequence is Initial plus Increment times n,
 * written as hexadecimal, with group separators, or as plain digits with optional leading zeros,
 * and then wrapped in PrefixText and SuffixText. Text shows the entry at Index. Each value setter
 * skips an unchanged value; otherwise it calls ResetText between BeginUpdate and EndUpdate(true).
 * Hexadecimal, ThousandsSeparator and ZeroFill switch one another off when turned on, so the order
 * in which copying and deserialization call those setters matters.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using System.Runtime.Serialization;

using EvvoDex.Core.Common;

namespace EvvoDex.Core.Parts.Frames
{
	[Serializable]
	public class NumberBase : FrameBase
	{


		private uint _index = 0;
		private double _initial = ConfigSettings.NumberBase.DefaultInitial;
		private double _increment = ConfigSettings.NumberBase.DefaultIncrement;
		private int _integralDigits = ConfigSettings.NumberBase.DefaultIntegralDigits;
		private int _decimalDigits = ConfigSettings.NumberBase.DefaultDecimalDigits;
		private bool _hexadecimal = ConfigSettings.NumberBase.DefaultHexadecimal;
		private bool _thousandsSeparator = ConfigSettings.NumberBase.DefaultThousandsSeparator;
		private bool _zeroFill = ConfigSettings.NumberBase.DefaultZeroFill;

		/// <summary>
		/// Called in each constructor body; it throws NotSupportedException while the NumberBase
		/// license flag is false.
		/// </summary>
		private void checkProtectState()
		{
			if (ProtectKeys.License.NumberBase == false)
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
				if (value == FrameTypes.Image)
				{
					throw new NotSupportedException();
				}

				base.FrameType = value;
			}
		}

		public override string Text
		{
			get { return this[this.Index]; }
		}


		public virtual uint Index
		{
			get
			{
				return _index;
			}
			set
			{
				if (value != _index)
				{
					this.BeginUpdate();

					_index = value;

					this.ResetText();

					this.EndUpdate(true);
				}
			}
		}

		public virtual double Initial
		{
			get
			{
				return _initial;
			}
			set
			{
				if (value != _initial)
				{
					this.BeginUpdate();

					_initial = value;

					this.ResetText();

					this.EndUpdate(true);
				}
			}
		}

		public virtual double Increment
		{
			get
			{
				return _increment;
			}
			set
			{
				if (value != _increment)
				{
					this.BeginUpdate();

					_increment = value;

					this.ResetText();

					this.EndUpdate(true);
				}
			}
		}

		public virtual int IntegralDigits
		{
			get
			{
				return _integralDigits;
			}
			set
			{
				// The bounds come from ConfigSettings, and the check runs even when the value is
				// unchanged.
				if (value < ConfigSettings.NumberBase.MinimumIntegralDigits || value > ConfigSettings.NumberBase.MaximumIntegralDigits)
				{
					throw new ArgumentOutOfRangeException();
				}

				if (value != _integralDigits)
				{
					this.BeginUpdate();

					_integralDigits = value;

					this.ResetText();

					this.EndUpdate(true);
				}
			}
		}

		public virtual int DecimalDigits
		{
			get
			{
				return _decimalDigits;
			}
			set
			{
				if (value < ConfigSettings.NumberBase.MinimumDecimalDigits || value > ConfigSettings.NumberBase.MaximumDecimalDigits)
				{
					throw new ArgumentOutOfRangeException();
				}

				if (value != _decimalDigits)
				{
					this.BeginUpdate();

					_decimalDigits = value;

					this.ResetText();

					this.EndUpdate(true);
				}
			}
		}

		public virtual bool Hexadecimal
		{
			get
			{
				return _hexadecimal;
			}
			set
			{
				if (value != _hexadecimal)
				{
					this.BeginUpdate();

					_hexadecimal = value;

					// Turning hexadecimal on sets the DecimalDigits and ThousandsSeparator fields
					// directly, skipping the range check. Turning it off restores neither.
					if (_hexadecimal)
					{
						_decimalDigits = 0;
						_thousandsSeparator = false;
					}

					this.ResetText();

					this.EndUpdate(true);
				}
			}
		}

		public virtual bool ThousandsSeparator
		{
			get
			{
				return _thousandsSeparator;
			}
			set
			{
				if (value != _thousandsSeparator)
				{
					this.BeginUpdate();

					_thousandsSeparator = value;

					// Group separators exclude both hexadecimal output and zero filling, so both
					// flags are cleared when this is turned on.
					if (_thousandsSeparator)
					{
						_hexadecimal = false;
						_zeroFill = false;
					}

					this.ResetText();

					this.EndUpdate(true);
				}
			}
		}

		public virtual bool ZeroFill
		{
			get
			{
				return _zeroFill;
			}
			set
			{
				if (value != _zeroFill)
				{
					this.BeginUpdate();

					_zeroFill = value;

					// Zero filling clears only the separator flag and leaves Hexadecimal as it is,
					// because the hexadecimal branch also honors ZeroFill.
					if (_zeroFill)
					{
						_thousandsSeparator = false;
                    }

                    this.ResetText();

					this.EndUpdate(true);
				}
			}
		}


		[Browsable(false)]
		public virtual string this[uint index]
		{
			get
			{
				// The current culture's format is cloned so that the digit count and separator
				// edits below stay local to this call.
				var numberFormatInfo = (NumberFormatInfo)CultureInfo.CurrentCulture.NumberFormat.Clone();

				double number = this.Initial + (this.Increment * index);
				// NaN, for example from an infinite Increment times index 0, becomes 0. Infinities
				// are clamped to the largest finite doubles, so formatting always gets a finite
				// number.
				if (double.IsNaN(number))
				{
					number = 0;
				}
				else if (double.IsNegativeInfinity(number))
				{
					number = double.MinValue;
				}
				else if (double.IsPositiveInfinity(number))
				{
					number = double.MaxValue;
				}

				var zeroChar = "0";

				var value = string.Empty;

				if (this.Hexadecimal)
				{
					// The cast drops the fraction, so 26.9 becomes 1A. A negative number gives its
					// 64-bit two's complement, so -1 becomes sixteen F digits. DecimalDigits does
					// not apply here.
					value = Convert.ToString((long)number, 16);
					value = value.ToUpper();

					if (this.ZeroFill)
					{
						// Pads to IntegralDigits with leading zeros, so 1A with 4 digits becomes
						// 001A; longer values are left as they are.
						while (value.Length < this.IntegralDigits)
						{
							value = value.Insert(0, zeroChar);
						}
					}
				}
				else if (this.ThousandsSeparator)
				{
					// Format N uses the culture's group separator and rounds to DecimalDigits
					// places; ZeroFill is not applied in this branch.
					numberFormatInfo.NumberDecimalDigits = this.DecimalDigits;
					value = number.ToString("N", numberFormatInfo);
				}
				else
				{
					numberFormatInfo.NumberDecimalDigits = this.DecimalDigits;
					// With the group separator emptied, N gives plain digits, so 1234.5 with two
					// decimals becomes 1234.50 in a culture that uses a period.
					numberFormatInfo.NumberGroupSeparator = string.Empty;
					value = number.ToString("N", numberFormatInfo);

					if (this.ZeroFill)
					{
						int sign = 0;
						// length counts the characters before the decimal separator, or the whole
						// string when there is none. The sign characters are then subtracted so
						// that only integer digits are compared with IntegralDigits.
						int length = value.Length;

						int decimalIndex = value.IndexOf(numberFormatInfo.NumberDecimalSeparator);
						if (decimalIndex >= 0)
						{
							length = decimalIndex;
						}

						var negativeSign = numberFormatInfo.NegativeSign;
						// sign is the insertion index just after a leading negative marker.
						// Pattern 1 is a leading sign and pattern 2 is a sign then a space. Other
						// patterns leave sign at 0, so zeros go at the very start.
						switch (numberFormatInfo.NumberNegativePattern)
						{
							case 0:
								// Pattern 0 is "(n)": only a negative value has the parentheses,
								// and the closing one counts only when there is no fraction.
								if (value.IndexOf('(') >= 0)
								{
									sign++;
									length -= decimalIndex >= 0 ? 1 : 2;
								}
								break;
							case 1:
								if (value.IndexOf(negativeSign) >= 0)
								{
									sign += negativeSign.Length;
									length -= negativeSign.Length;
								}
								break;
							case 2:
								if (value.IndexOf(negativeSign) >= 0)
								{
									sign += negativeSign.Length + 1;
									length -= negativeSign.Length + 1;
								}
								break;
						}

						// Inserts one zero per missing digit. For -12.50 with pattern 1 and
						// IntegralDigits 5, length is 3 minus 1 for the sign, so three zeros go
						// after the sign, giving -00012.50.
						while (length++ < this.IntegralDigits)
						{
							value = value.Insert(sign, zeroChar);
						}
					}
				}

				var prefixText = this.PrefixText;
				var mainText = value;
				var suffixText = this.SuffixText;
				value = prefixText +
						mainText +
						suffixText;

				return value;
			}
		}


		public NumberBase()
		{
			checkProtectState();
		}

		protected NumberBase(NumberBase source)
			: base(source)
		{
			checkProtectState();
			// These calls go through the setters, so the range checks apply and a later flag can
			// clear an earlier one. ThousandsSeparator and ZeroFill come after Hexadecimal, so
			// their clearing takes effect last.
			this.Index = source.Index;
			this.Initial = source.Initial;
			this.Increment = source.Increment;
			this.IntegralDigits = source.IntegralDigits;
			this.DecimalDigits = source.DecimalDigits;
			this.Hexadecimal = source.Hexadecimal;
			this.ThousandsSeparator = source.ThousandsSeparator;
			this.ZeroFill = source.ZeroFill;
		}

		public override PartsBase Clone()
		{
			return new NumberBase(this);
		}

		public override void Copy(object sender)
		{
			// Only a NumberBase or a derived instance is accepted; null or any other type throws
			// InvalidCastException.
			NumberBase copy_source = sender as NumberBase;
			if (copy_source == null)
			{
				throw new InvalidCastException();
			}

			this.BeginUpdate();
			base.Copy(copy_source);
			this.Index = copy_source.Index;
			this.Initial = copy_source.Initial;
			this.Increment = copy_source.Increment;
			this.IntegralDigits = copy_source.IntegralDigits;
			this.DecimalDigits = copy_source.DecimalDigits;
			this.Hexadecimal = copy_source.Hexadecimal;
			this.ThousandsSeparator = copy_source.ThousandsSeparator;
			this.ZeroFill = copy_source.ZeroFill;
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
		protected NumberBase(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
			checkProtectState();
			var version = (Version)info.GetValue("NumberBase_Version", typeof(Version));
			if (version >= new Version(1, 0))
			{
				// Values are restored through the setters. A stored digit count outside the
				// current ConfigSettings bounds therefore throws ArgumentOutOfRangeException, and
				// the flags interact in the same order as in the copy constructor.
				this.Index = (uint)info.GetValue("Index", typeof(uint));
				this.Initial = (double)info.GetValue("Initial", typeof(double));
				this.Increment = (double)info.GetValue("Increment", typeof(double));
				this.IntegralDigits = (int)info.GetValue("IntegralDigits", typeof(int));
				this.DecimalDigits = (int)info.GetValue("DecimalDigits", typeof(int));
				this.Hexadecimal = (bool)info.GetValue("Hexadecimal", typeof(bool));
				this.ThousandsSeparator = (bool)info.GetValue("ThousandsSeparator", typeof(bool));
				this.ZeroFill = (bool)info.GetValue("ZeroFill", typeof(bool));
			}
		}

		// This method is used to serialize.
		// More than versions are these processings in order to assume a backward compatibility.
		// (The constructor "NumberBase(SerializationInfo, StreamingContext)".  Please be careful about contact.)
		[System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityAction.LinkDemand, Flags = System.Security.Permissions.SecurityPermissionFlag.SerializationFormatter)]
		public override void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			base.GetObjectData(info, context);
			// The key names and types must match the reads in the serialization constructor.
			info.AddValue("NumberBase_Version", this.CurrentVersion);
			info.AddValue("Index", this.Index);
			info.AddValue("Initial", this.Initial);
			info.AddValue("Increment", this.Increment);
			info.AddValue("IntegralDigits", this.IntegralDigits);
			info.AddValue("DecimalDigits", this.DecimalDigits);
			info.AddValue("Hexadecimal", this.Hexadecimal);
			info.AddValue("ThousandsSeparator", this.ThousandsSeparator);
			info.AddValue("ZeroFill", this.ZeroFill);
		}
	}
}
