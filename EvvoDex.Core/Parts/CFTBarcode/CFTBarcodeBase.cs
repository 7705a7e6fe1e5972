/*
 * Defines a serializable barcode part that holds the barcode settings and hands them to the CFT
 * barcode library to be measured and drawn. The settings are the type, the code data, bar and
 * space widths, units, font and flags. DefaultSize and Render both copy these settings into a
 * parameter object for the current type and pass it to Drawing.Instance: DefaultSize gets a size
 * back, and Render draws inside the part's Bounds. Most setters wrap a change in
 * BeginUpdate/EndUpdate(true), and changing BarcodeType calls SetDefault, which sets the part's
 * Size from a per-type sample code and then puts the caller's code back. A shared IsCodeError flag
 * is set by code validation and by failed drawing, and it decides whether Render draws anything.
 * Copying and deserialization go through dedicated constructors, and each constructor first checks
 * a protection-key licence flag.
 */
using System;
using System.Linq;
using System.Diagnostics;
using System.Runtime.Serialization;
using System.Security.Permissions;
using EvvoDex.Core.Common;
using EvvoDex.Core.Parts;
using EvvoDex.Library.Barcode;
using EvvoDex.Library.CFTBarcode;
using Trace = EvvoDex.Core.Common.Trace;
using Drawing = EvvoDex.Library.CFTBarcode.Drawing;
using CommonDrawing = EvvoDex.Core.Common.Drawing;


namespace EvvoDex.Core.Parts.CFTBarcode
{
	/// <summary>
	/// CFTバーコード部品の基底クラスです。
	/// </summary>
	[Serializable]
	public  class CFTBarcodeBase: PartsBase
	{

		/// <summary>
		/// Shared validation flag. The Code and IsCheckDigit setters set it through CodesCheck, the
		/// Code128Code setter sets it from its range scan, and Render sets it to true when drawing
		/// throws. While it is true, Render opens and closes its drawing bracket but draws nothing.
		/// </summary>
		private bool _isCodeError = false;
		/// <summary>
		/// Unit for BarHeight and the eight bar and space widths. DefaultSize converts library
		/// results from this unit to the part's own Unit, and MarginWidth, BarWidth and AreaHeight
		/// return values in this unit.
		/// </summary>
		private UnitType _barUnit;

		private double _barHeight;
		private double _adjustmentDot;

		/// <summary>
		/// MarginRatio multiplies the averaged wide element width to give the quiet zone for
		/// wide/narrow and 128 types. MarginMinimum is the lower bound for that quiet zone and is
		/// compared against millimetre values in MarginWidth.
		/// </summary>
		protected const double MarginRatio = 10.0;
		protected const double MarginMinimum = 6.5;

		//ITFターゲットタイプ
		private bool	_bearerbar;

		/// <summary>プロテクトキーにより、使い方を制御</summary>
		private void checkProtectState()
		{
			// Every constructor calls this before doing anything else, so with the licence flag
			// off no instance can be created, copied or deserialized; each of these throws
			// NotSupportedException.
			if (!ProtectKeys.License.BarcodeBase)
			{
				throw new System.NotSupportedException("This feature has not been released for protection.");
			}
		}

		/// <summary>
		/// 部品の初期サイズを取得します。
		/// </summary>
		public override SizeD DefaultSize
		{
			get
			{
				// The size stays SizeD.Empty for a type with no case below, or when the library
				// call throws, because the exception is only traced.
				SizeD size = SizeD.Empty;
				try
				{
					// Each case copies the same settings into that type's parameter object. The
					// library measures in BarUnit, and UnitTypeConverter.ToSize converts the
					// result from BarUnit into the part's Unit.
					switch (this.BarcodeType)
					{
						case BarcodeTypes.Jan8:
						{
							ParameterCFTJan8 param = new ParameterCFTJan8();
							param.Code = this.Code;
							param.BarHeight = this.BarHeight;
							param.BarWidthBlack[0] = this.BarWidthBlack1;
							param.BarWidthBlack[1] = this.BarWidthBlack2;
							param.BarWidthBlack[2] = this.BarWidthBlack3;
							param.BarWidthBlack[3] = this.BarWidthBlack4;
							param.BarWidthWhite[0] = this.BarWidthWhite1;
							param.BarWidthWhite[1] = this.BarWidthWhite2;
							param.BarWidthWhite[2] = this.BarWidthWhite3;
							param.BarWidthWhite[3] = this.BarWidthWhite4;
							param.TextLineSpace = this.BarWidthBlack1;
							param.Unit = this.BarUnit;
							param.AdjustDotBlack = this.AdjustmentDot;
							param.TargetDpiX = this.TargetDpi;
							param.TargetDpiY = this.TargetDpi;
							param.FontName = this.Font.Name;
							param.FontSize = this.Font.Size;
							param.IsCheckDigit = this.IsCheckDigit;
							param.IsDisplayText = this.IsText;
							param.IsMargin = this.IsMargin;
							SizeD drawSize = Drawing.Instance.GetBarcodeDrawSize(param);
							size = UnitTypeConverter.ToSize(base.Unit, this.BarUnit, drawSize);
							break;
						}
						case BarcodeTypes.Jan13:
						{
							ParameterCFTJan13 param = new ParameterCFTJan13();
							param.Code = this.Code;
							param.BarHeight = this.BarHeight;
							param.BarWidthBlack[0] = this.BarWidthBlack1;
							param.BarWidthBlack[1] = this.BarWidthBlack2;
							param.BarWidthBlack[2] = this.BarWidthBlack3;
							param.BarWidthBlack[3] = this.BarWidthBlack4;
							param.BarWidthWhite[0] = this.BarWidthWhite1;
							param.BarWidthWhite[1] = this.BarWidthWhite2;
							param.BarWidthWhite[2] = this.BarWidthWhite3;
							param.BarWidthWhite[3] = this.BarWidthWhite4;
							param.TextLineSpace = this.BarWidthBlack1;
							param.Unit = this.BarUnit;
							param.AdjustDotBlack = this.AdjustmentDot;
							param.TargetDpiX = this.TargetDpi;
							param.TargetDpiY = this.TargetDpi;
							param.FontName = this.Font.Name;
							param.FontSize = this.Font.Size;
							param.IsCheckDigit = this.IsCheckDigit;
							param.IsDisplayText = this.IsText;
							param.IsMargin = this.IsMargin;
							SizeD drawSize = Drawing.Instance.GetBarcodeDrawSize(param);
							size = UnitTypeConverter.ToSize(base.Unit, this.BarUnit, drawSize);
							break;
						}
						case BarcodeTypes.UpcA:
						{
							ParameterCFTUpcA param = new ParameterCFTUpcA();
							param.Code = this.Code;
							param.BarHeight = this.BarHeight;
							param.BarWidthBlack[0] = this.BarWidthBlack1;
							param.BarWidthBlack[1] = this.BarWidthBlack2;
							param.BarWidthBlack[2] = this.BarWidthBlack3;
							param.BarWidthBlack[3] = this.BarWidthBlack4;
							param.BarWidthWhite[0] = this.BarWidthWhite1;
							param.BarWidthWhite[1] = this.BarWidthWhite2;
							param.BarWidthWhite[2] = this.BarWidthWhite3;
							param.BarWidthWhite[3] = this.BarWidthWhite4;
							param.TextLineSpace = this.BarWidthBlack1;
							param.Unit = this.BarUnit;
							param.AdjustDotBlack = this.AdjustmentDot;
							param.TargetDpiX = this.TargetDpi;
							param.TargetDpiY = this.TargetDpi;
							param.FontName = this.Font.Name;
							param.FontSize = this.Font.Size;
							param.IsCheckDigit = this.IsCheckDigit;
							param.IsDisplayText = this.IsText;
							param.IsMargin = this.IsMargin;
							SizeD drawSize = Drawing.Instance.GetBarcodeDrawSize(param);
							size = UnitTypeConverter.ToSize(base.Unit, this.BarUnit, drawSize);
							break;
						}
						case BarcodeTypes.UpcE:
						{
							ParameterCFTUpcE param = new ParameterCFTUpcE();
							param.Code = this.Code;
							param.BarHeight = this.BarHeight;
							param.BarWidthBlack[0] = this.BarWidthBlack1;
							param.BarWidthBlack[1] = this.BarWidthBlack2;
							param.BarWidthBlack[2] = this.BarWidthBlack3;
							param.BarWidthBlack[3] = this.BarWidthBlack4;
							param.BarWidthWhite[0] = this.BarWidthWhite1;
							param.BarWidthWhite[1] = this.BarWidthWhite2;
							param.BarWidthWhite[2] = this.BarWidthWhite3;
							param.BarWidthWhite[3] = this.BarWidthWhite4;
							param.TextLineSpace = this.BarWidthBlack1;
							param.Unit = this.BarUnit;
							param.AdjustDotBlack = this.AdjustmentDot;
							param.TargetDpiX = this.TargetDpi;
							param.TargetDpiY = this.TargetDpi;
							param.FontName = this.Font.Name;
							param.FontSize = this.Font.Size;
							param.IsCheckDigit = this.IsCheckDigit;
							param.IsDisplayText = this.IsText;
							param.IsMargin = this.IsMargin;
							SizeD drawSize = Drawing.Instance.GetBarcodeDrawSize(param);
							size = UnitTypeConverter.ToSize(base.Unit, this.BarUnit, drawSize);
							break;
						}
						case BarcodeTypes.Nw7:
						{
							ParameterCFTNw7 param = new ParameterCFTNw7();
							param.Code = this.Code;
							param.BarHeight = this.BarHeight;
							param.BarWidthBlack[0] = this.BarWidthBlack1;
							param.BarWidthBlack[1] = this.BarWidthBlack2;
							param.BarWidthBlack[2] = this.BarWidthBlack3;
							param.BarWidthBlack[3] = this.BarWidthBlack4;
							param.BarWidthWhite[0] = this.BarWidthWhite1;
							param.BarWidthWhite[1] = this.BarWidthWhite2;
							param.BarWidthWhite[2] = this.BarWidthWhite3;
							param.BarWidthWhite[3] = this.BarWidthWhite4;
							param.TextLineSpace = this.BarWidthBlack1;
							param.Unit = this.BarUnit;
							param.AdjustDotBlack = this.AdjustmentDot;
							param.TargetDpiX = this.TargetDpi;
							param.TargetDpiY = this.TargetDpi;
							param.FontName = this.Font.Name;
							param.FontSize = this.Font.Size;
							param.IsCheckDigit = this.IsCheckDigit;
							param.IsDisplayText = this.IsText;
							param.IsMargin = this.IsMargin;
							SizeD drawSize = Drawing.Instance.GetBarcodeDrawSize(param);
							size = UnitTypeConverter.ToSize(base.Unit, this.BarUnit, drawSize);
							break;
						}
						case BarcodeTypes.Itf:
						{
							ParameterCFTItf param = new ParameterCFTItf();
							param.Code = this.Code;
							param.BarHeight = this.BarHeight;
							param.BarWidthBlack[0] = this.BarWidthBlack1;
							param.BarWidthBlack[1] = this.BarWidthBlack2;
							param.BarWidthBlack[2] = this.BarWidthBlack3;
							param.BarWidthBlack[3] = this.BarWidthBlack4;
							param.BarWidthWhite[0] = this.BarWidthWhite1;
							param.BarWidthWhite[1] = this.BarWidthWhite2;
							param.BarWidthWhite[2] = this.BarWidthWhite3;
							param.BarWidthWhite[3] = this.BarWidthWhite4;
							param.TextLineSpace = this.BarWidthBlack1;
							param.Unit = this.BarUnit;
							param.AdjustDotBlack = this.AdjustmentDot;
							param.TargetDpiX = this.TargetDpi;
							param.TargetDpiY = this.TargetDpi;
							param.FontName = this.Font.Name;
							param.FontSize = this.Font.Size;
							param.IsCheckDigit = this.IsCheckDigit;
							param.IsDisplayText = this.IsText;
							param.IsMargin = this.IsMargin;
							param.IsBearerbar = this.Bearerbar;
							// ItfMarginRatio is set on the Drawing type itself, not on param, so
							// the setting is shared across the library. It is therefore assigned
							// right before each ITF measure or draw call.
							Drawing.ItfMarginRatio = this.ItfMarginRatio;
							SizeD drawSize = Drawing.Instance.GetBarcodeDrawSize(param);
							size = UnitTypeConverter.ToSize(base.Unit, this.BarUnit, drawSize);
							break;
						}
						case BarcodeTypes.Code39:
						{
							ParameterCFTCode39 param = new ParameterCFTCode39();
							param.Code = this.Code;
							param.BarHeight = this.BarHeight;
							param.BarWidthBlack[0] = this.BarWidthBlack1;
							param.BarWidthBlack[1] = this.BarWidthBlack2;
							param.BarWidthBlack[2] = this.BarWidthBlack3;
							param.BarWidthBlack[3] = this.BarWidthBlack4;
							param.BarWidthWhite[0] = this.BarWidthWhite1;
							param.BarWidthWhite[1] = this.BarWidthWhite2;
							param.BarWidthWhite[2] = this.BarWidthWhite3;
							param.BarWidthWhite[3] = this.BarWidthWhite4;
							param.TextLineSpace = this.BarWidthBlack1;
							param.Unit = this.BarUnit;
							param.AdjustDotBlack = this.AdjustmentDot;
							param.TargetDpiX = this.TargetDpi;
							param.TargetDpiY = this.TargetDpi;
							param.FontName = this.Font.Name;
							param.FontSize = this.Font.Size;
							param.IsCheckDigit = this.IsCheckDigit;
							param.IsDisplayText = this.IsText;
							param.IsMargin = this.IsMargin;
							SizeD drawSize = Drawing.Instance.GetBarcodeDrawSize(param);
							size = UnitTypeConverter.ToSize(base.Unit, this.BarUnit, drawSize);
							break;
						}
						case BarcodeTypes.Code128:
						{
							ParameterCFTCode128 param = new ParameterCFTCode128();
							// Code128 is measured from the Code128Code character array. The Code
							// string is passed as well, but Render leaves it out for this type.
							param.Code128DataArray = this.Code128Code;
							param.Code = this.Code;
							param.BarHeight = this.BarHeight;
							param.BarWidthBlack[0] = this.BarWidthBlack1;
							param.BarWidthBlack[1] = this.BarWidthBlack2;
							param.BarWidthBlack[2] = this.BarWidthBlack3;
							param.BarWidthBlack[3] = this.BarWidthBlack4;
							param.BarWidthWhite[0] = this.BarWidthWhite1;
							param.BarWidthWhite[1] = this.BarWidthWhite2;
							param.BarWidthWhite[2] = this.BarWidthWhite3;
							param.BarWidthWhite[3] = this.BarWidthWhite4;
							param.TextLineSpace = this.BarWidthBlack1 * 2;
							param.Unit = this.BarUnit;
							param.AdjustDotBlack = this.AdjustmentDot;
							param.TargetDpiX = this.TargetDpi;
							param.TargetDpiY = this.TargetDpi;
							param.FontName = this.Font.Name;
							param.FontSize = this.Font.Size;
							param.IsCheckDigit = this.IsCheckDigit;
							param.IsDisplayText = this.IsText;
							param.IsMargin = this.IsMargin;
							SizeD drawSize = Drawing.Instance.GetBarcodeDrawSize(param);
							size = UnitTypeConverter.ToSize(base.Unit, this.BarUnit, drawSize);
							break;
						}
						case BarcodeTypes.Ean128:
						{
							ParameterCFTCode128 param = new ParameterCFTCode128();
							// EAN-128 gets a converted array that starts with FNC1 and leaves out
							// brackets and underscores. The display text keeps every printable
							// entry, brackets included.
							param.Code128DataArray = this.Code128toEan128Code(Code128Code);
							param.DisplayText = this.Code128toEan128Text(Code128Code);
							param.Code = this.Code;
							param.BarHeight = this.BarHeight;
							param.BarWidthBlack[0] = this.BarWidthBlack1;
							param.BarWidthBlack[1] = this.BarWidthBlack2;
							param.BarWidthBlack[2] = this.BarWidthBlack3;
							param.BarWidthBlack[3] = this.BarWidthBlack4;
							param.BarWidthWhite[0] = this.BarWidthWhite1;
							param.BarWidthWhite[1] = this.BarWidthWhite2;
							param.BarWidthWhite[2] = this.BarWidthWhite3;
							param.BarWidthWhite[3] = this.BarWidthWhite4;
							param.TextLineSpace = this.BarWidthBlack1 * 2;
							param.Unit = this.BarUnit;
							param.AdjustDotBlack = this.AdjustmentDot;
							param.TargetDpiX = this.TargetDpi;
							param.TargetDpiY = this.TargetDpi;
							param.FontName = this.Font.Name;
							param.FontSize = this.Font.Size;
							param.IsCheckDigit = this.IsCheckDigit;
							param.IsDisplayText = this.IsText;
							param.IsMargin = this.IsMargin;
							SizeD drawSize = Drawing.Instance.GetBarcodeDrawSize(param);
							size = UnitTypeConverter.ToSize(base.Unit, this.BarUnit, drawSize);
							break;
						}
						case BarcodeTypes.Customer:
						{
							// The Customer type takes a point size and the part's own Unit, so the
							// library's size is used as is, with no conversion. Bar widths, font
							// and text or margin flags are not passed.
							ParameterCFTCustomer param = new ParameterCFTCustomer();
							param.Code = this.Code;
							param.Point = this.PointSize;
							param.Unit = base.Unit;
							param.AdjustDotBlack = this.AdjustmentDot;
							param.TargetDpiX = this.TargetDpi;
							param.TargetDpiY = this.TargetDpi;
							size = Drawing.Instance.GetBarcodeDrawSize(param);

							break;
						}
					}
				}
				catch (Exception ex)
				{
					Trace.Core.TraceData(TraceEventType.Warning, 0, ex);
				}

				return size;
			}
		}

		/// <summary>
		/// Jan13 is the initial type, so the default constructor's SetDefault loads Jan13 sample
		/// data, and assigning Jan13 to BarcodeType later changes nothing.
		/// </summary>
		private BarcodeTypes _barcodeType = BarcodeTypes.Jan13;
		/// <summary>
		/// バーコードの種類を取得または設定します。
		/// </summary>
		public BarcodeTypes BarcodeType
		{
			get { return _barcodeType; }
			set
			{
				// Only a real change resets the part. SetDefault loads the new type's bar settings
				// and resizes the part, but keeps the current Code, so that code is checked again
				// against the new type's SupportCode and may now be flagged as an error.
				if (value != _barcodeType)
				{
					this.BeginUpdate();
					_barcodeType = value;
					this.SetDefault();
					this.EndUpdate(true);
				}
			}
		}
		public virtual string SupportCode
		{
			get
			{
				// Digits are always allowed, and each case appends its symbology's extra
				// characters. Itf has no case and Jan8, Jan13, UpcA and UpcE have empty cases, so
				// those types accept digits only.
				string supportCode = "0123456789";
				switch (this.BarcodeType)
				{
					case BarcodeTypes.Nw7:
						supportCode += "-$:/.+ABCDTN*Eabcdtne";
						break;
					case BarcodeTypes.Code39:
						supportCode += "ABCDEFGHIJKLMNOPQRSTUVWXYZ-. $/+%";
						break;
					case BarcodeTypes.Code128:
					case BarcodeTypes.Ean128:
						// Code128 and EAN-128 accept the printable ASCII range from space to
						// tilde. The digits then appear twice in the string, which does not affect
						// the IndexOf lookups.
						supportCode += " !\"#$%&'()*+,-./0123456789:;<=>?@ABCDEFGHIJKLMNOPQRSTUVWXYZ[\\]^_`abcdefghijklmnopqrstuvwxyz{|}~";
						break;
					case BarcodeTypes.Customer:
						supportCode += "-ABCDEFGHIJKLMNOPQRSTUVWXYZ";
						break;
					case BarcodeTypes.Jan8:
						break;
					case BarcodeTypes.Jan13:
						break;
					case BarcodeTypes.UpcA:
						break;
					case BarcodeTypes.UpcE:
						break;
				}
				return supportCode;
			}
		}

		public virtual bool IsCodeError
		{
			get { return _isCodeError; }
			set
			{
				_isCodeError = value;
			}

		}

		private string _code = string.Empty;
		/// <summary>
		/// 印刷するコードを取得または設定します。
		/// </summary>
		public virtual string Code
		{
			get { return _code; }
			set
			{

				// Validation runs before the value is stored. A null value makes CodesCheck throw
				// ArgumentNullException, so _code stays unchanged. Any other value is stored even
				// when it is flagged as an error.
				this.IsCodeError = this.CodesCheck(value);

				// For Code128 and EAN-128 the string is stored without an update bracket, because
				// Render draws those types from Code128Code.
				if (this.Code128CodeEnabled)
				{
					_code = value;

				}
				else
				{
					this.BeginUpdate();
					_code = value;
					this.EndUpdate(true);
				}


			}
		}
		/// <summary>
		/// Returns true when the code is unusable and also stores that result in IsCodeError. Null
		/// throws, Code128 and EAN-128 always pass, and an empty string fails. Otherwise every
		/// character must occur in SupportCode: for Jan13, "12A" fails at 'A'.
		/// </summary>
		private bool CodesCheck(string code)
		{
			this.IsCodeError = false;

			if (code == null)
			{
				this.IsCodeError = true;
				throw new ArgumentNullException();
			}

			if (this.Code128CodeEnabled)
			{
				return this.IsCodeError;
			}
			string supportCode = SupportCode;

			if (code.Length > 0)
			{

				// Here i holds the length and j walks the characters; the first unsupported
				// character ends the scan.
				for (int i = code.Length, j = 0; j < i; j++)
				{
					if (supportCode.IndexOf(code[j]) < 0)
					{
						this.IsCodeError = true;
						break;
					}
				}

			}
			else
			{
				this.IsCodeError = true;
			}

			return this.IsCodeError;

		}
        /// <summary>
        /// This is the check Render uses. Unlike CodesCheck it does not write IsCodeError, does not
        /// skip the 128 types and treats an empty string as valid. For a 128 type it tests the Code
        /// string against the printable ASCII set.
        /// </summary>
        private bool CodeCheck(string code)
		{

			bool isCodeError = false;

			string supportCode = SupportCode;

			int length = code.Length;
			if (length > 0)
			{
				for (int i = 0; i < length; i++)
				{
					if (supportCode.IndexOf(code[i]) < 0)
					{
						isCodeError = true;
						break;
					}
				}
			}
            return isCodeError;
        }


		/// <summary>
		/// Used only by the Customer type, where it is passed as param.Point for both measuring and
		/// drawing.
		/// </summary>
		private double _pointSize = 10.0;
		/// <summary>
		/// バーコードの種類が「Customer」の場合のポイント数を取得または設定します。
		/// </summary>
		public virtual double PointSize
		{
			get { return _pointSize; }
			set
			{
				if (value != _pointSize)
				{
					this.BeginUpdate();
					_pointSize = value;
					this.EndUpdate(true);
				}
			}
		}

		/// <summary>
		/// バーの寸法の単位を取得または設定します。
		/// </summary>
		public virtual UnitType BarUnit
		{
			get { return this._barUnit; }
			set
			{
				if (value != this._barUnit)
				{
					this.BeginUpdate();
					this._barUnit = value;
					this.EndUpdate(true);
				}
			}
		}

		/// <summary>
		/// Passed as both the X and Y target resolution. Unlike the other setters, this one neither
		/// compares with the old value nor calls BeginUpdate/EndUpdate, so a change does not go
		/// through the update bracket.
		/// </summary>
		private int _targetDpi = 300;
		public virtual int TargetDpi
		{
			get { return _targetDpi; }
			set
			{
				_targetDpi = value;
			}
		}


		/// <summary>
		/// バーの長さを取得または設定します。
		/// </summary>
		public virtual double BarHeight
		{
			get { return _barHeight; }
			set
			{
				// Like the other width, size and flag setters, assigning the current value does
				// nothing, and a real change is wrapped in BeginUpdate/EndUpdate(true).
				if (value != _barHeight)
				{
					this.BeginUpdate();
					_barHeight = value;
					this.EndUpdate(true);
				}
			}
		}

		/// <summary>
		/// The four black and four white widths go into param.BarWidthBlack[0..3] and
		/// BarWidthWhite[0..3]. Widths 1 and 2 also drive MarginWidth and BarWidth, and black width
		/// 1 sets the text spacing, doubled for the 128 types.
		/// </summary>
		private int _barWidthBlack1 = 25;
		/// <summary>
		/// 黒バーの太さ1を取得または設定します。
		/// </summary>
		public virtual int BarWidthBlack1
		{
			get { return _barWidthBlack1; }
			set
			{
				if (value != _barWidthBlack1)
				{
					this.BeginUpdate();
					_barWidthBlack1 = value;
					this.EndUpdate(true);
				}
			}
		}
		private int _barWidthBlack2 = 50;
		/// <summary>
		/// 黒バーの太さ2を取得または設定します。
		/// </summary>
		public virtual int BarWidthBlack2
		{
			get { return _barWidthBlack2; }
			set
			{
				if (value != _barWidthBlack2)
				{
					this.BeginUpdate();
					_barWidthBlack2 = value;
					this.EndUpdate(true);
				}
			}
		}
		private int _barWidthBlack3 = 75;
		/// <summary>
		/// 黒バーの太さ3を取得または設定します。
		/// </summary>
		public virtual int BarWidthBlack3
		{
			get { return _barWidthBlack3; }
			set
			{
				if (value != _barWidthBlack3)
				{
					this.BeginUpdate();
					_barWidthBlack3 = value;
					this.EndUpdate(true);
				}
			}
		}
		private int _barWidthBlack4 = 100;
		/// <summary>
		/// 黒バーの太さ4を取得または設定します。
		/// </summary>
		public virtual int BarWidthBlack4
		{
			get { return _barWidthBlack4; }
			set
			{
				if (value != _barWidthBlack4)
				{
					this.BeginUpdate();
					_barWidthBlack4 = value;
					this.EndUpdate(true);
				}
			}
		}
		private int _barWidthWhite1 = 25;

		/// <summary>
		/// 白バーの太さ1を取得または設定します。
		/// </summary>
		public virtual int BarWidthWhite1
		{
			get { return _barWidthWhite1; }
			set
			{
				if (value != _barWidthWhite1)
				{
					this.BeginUpdate();
					_barWidthWhite1 = value;
					this.EndUpdate(true);
				}
			}
		}
		private int _barWidthWhite2 = 50;
		/// <summary>
		/// 白バーの太さ2を取得または設定します。
		/// </summary>
		public virtual int BarWidthWhite2
		{
			get { return _barWidthWhite2; }
			set
			{
				if (value != _barWidthWhite2)
				{
					this.BeginUpdate();
					_barWidthWhite2 = value;
					this.EndUpdate(true);
				}
			}
		}
		private int _barWidthWhite3 = 75;
		/// <summary>
		/// 白バーの太さ3取得または設定します。
		/// </summary>
		public virtual int BarWidthWhite3
		{
			get { return _barWidthWhite3; }
			set
			{
				if (value != _barWidthWhite3)
				{
					this.BeginUpdate();
					_barWidthWhite3 = value;
					this.EndUpdate(true);
				}
			}
		}
		private int _barWidthWhite4 = 100;
		/// <summary>
		/// 白バーの太さ4を取得または設定します。
		/// </summary>
		public virtual int BarWidthWhite4
		{
			get { return _barWidthWhite4; }
			set
			{
				if (value != _barWidthWhite4)
				{
					this.BeginUpdate();
					_barWidthWhite4 = value;
					this.EndUpdate(true);
				}
			}
		}

		/// <summary>
		/// 黒バー点数調整値を取得または設定します。
		/// </summary>
		public virtual double AdjustmentDot
		{
			get { return _adjustmentDot; }
			set
			{
				// There is no equality check, so every assignment, even of the same value, opens
				// and closes an update.
				this.BeginUpdate();
				_adjustmentDot = value;
				this.EndUpdate(true);
			}
		}

		/// <summary>
		/// チェックデジットの設定が必須かを返します。
		/// </summary>
		public virtual bool RequiredCheckDigit
		{
			// Every listed type returns false, so only a value outside the list yields true. That
			// true result is the only case in which IsCheckDigit refuses to be turned off.
			get
			{
                //いずれも不要
                switch (this.BarcodeType)
				{
					case BarcodeTypes.Jan8:
					case BarcodeTypes.Jan13:
					case BarcodeTypes.UpcA:
					case BarcodeTypes.UpcE:
					case BarcodeTypes.Nw7:
					case BarcodeTypes.Itf:
					case BarcodeTypes.Code39:
					case BarcodeTypes.Code128:
					case BarcodeTypes.Ean128:
					case BarcodeTypes.Customer:
						return false;
					default:
						return true;
				}
			}
		}

		private bool _isCheckDigit = true;
		/// <summary>
		/// チェックデジット印刷の有無を取得または設定します。
		/// </summary>
		public virtual bool IsCheckDigit
		{
			get { return _isCheckDigit; }
			set
			{
				// When a check digit is required, a false value is ignored without error.
				if (this.RequiredCheckDigit == true && value == false)
				{
					return;
				}

				if (value != _isCheckDigit)
				{
					try
					{
						// Revalidates the current Code. The exception CodesCheck throws for null
						// is swallowed so the flag change still goes ahead. The check digit
						// setting itself plays no part in CodesCheck.
						this.IsCodeError = this.CodesCheck(this.Code);
					}
					catch { }
					this.BeginUpdate();
					_isCheckDigit = value;
					this.EndUpdate(true);
				}
			}
		}

		/// <summary>
		/// 空白領域印刷の有無を取得または設定します。
		/// </summary>
		private bool _isMargin = true;
		public virtual bool IsMargin
		{
			get { return _isMargin; }
			set
			{
				if (value != _isMargin)
				{
					this.BeginUpdate();
					_isMargin = value;
					this.EndUpdate(true);
				}
			}
		}
		/// <summary>
		/// human-redable text 印刷の有無を取得または設定します。
		/// </summary>
		private bool _isText = true;
		public virtual bool IsText
		{
			get { return _isText; }
			set
			{
				if (value != _isText)
				{
					this.BeginUpdate();
					_isText = value;
					this.EndUpdate(true);
				}
			}
		}

		/// <summary>
		/// This default font gets its event handlers in the constructor after SetDefault, and the
		/// Font setter moves those handlers whenever the font object is replaced.
		/// </summary>
		private TextFont _font = new TextFont("MS UI Gothic", UnitType.Point, 16.0);
		/// <summary>
		/// 文字のフォントを取得または設定します。
		/// </summary>
		public TextFont Font
		{
			get { return _font; }
			set
			{
				if (value == null) { throw new ArgumentNullException(); }

				if (value != _font)
				{
					this.BeginUpdate();
					// Handlers come off the old font before the new font gets them. Edits to a
					// replaced font then no longer reach this part, and edits to the current font
					// are forwarded through Changing, ChangingCancel and Changed.
					_font.Changing -= this.Changing_EventHandler;
					_font.ChangingCancel -= this.ChangingCancel_EventHandler;
					_font.Changed -= this.Changed_EventHandler;
					_font = value;
					_font.Changing += this.Changing_EventHandler;
					_font.ChangingCancel += this.ChangingCancel_EventHandler;
					_font.Changed += this.Changed_EventHandler;
					this.EndUpdate(true);
				}
			}
		}

		/// <summary>
		/// クワイエットゾーンの幅を取得します。
		/// </summary>
		public virtual double MarginWidth
		{
			get
			{
				// The result is in BarUnit and stays zero when IsMargin is off.
				double result = 0.0;
				if (this.IsMargin == true)
				{
					switch (this.BarcodeType)
					{
						case BarcodeTypes.Jan8:
						case BarcodeTypes.Jan13:
						case BarcodeTypes.UpcA:
						case BarcodeTypes.UpcE:
							// The sum of the two widths is halved with integer division before the
							// cast, so widths 25 and 24 give 24, not 24.5. With the Jan13 defaults
							// of 25 and 25 the module is 25, and seven modules give 175 BarUnit
							// after the round trip through millimetres.
							result = UnitTypeConverter.ToValue(UnitType.Millimeter, this.BarUnit, (double)((this.BarWidthBlack1 + this.BarWidthWhite1) / 2));
							result *= 7;
							result = UnitTypeConverter.ToValue(this.BarUnit, UnitType.Millimeter, result);
							break;
						case BarcodeTypes.Nw7:
						case BarcodeTypes.Itf:
						case BarcodeTypes.Code39:
						case BarcodeTypes.Code128:
						case BarcodeTypes.Ean128:
							UnitTypeConverter.ToValue(UnitType.Millimeter, this.BarUnit, (double)((this.BarWidthBlack1 + this.BarWidthWhite1) / 2));
							double m2 = UnitTypeConverter.ToValue(UnitType.Millimeter, this.BarUnit, (double)((this.BarWidthBlack2 + this.BarWidthWhite2) / 2));
							// The quiet zone is ten averaged wide widths but never less than 6.5
							// mm. With the Code39 defaults, the wide widths 25 and 25 average to
							// 25 BarUnit, giving 250 BarUnit unless that is under 6.5 mm.
							result = Math.Max(m2 * MarginRatio, MarginMinimum);
							result = UnitTypeConverter.ToValue(this.BarUnit, UnitType.Millimeter, result);
							break;
						default:
							// The Customer type and any unlisted type get the fixed 6.5 mm
							// minimum, converted to BarUnit.
							result = MarginMinimum;
							result = UnitTypeConverter.ToValue(this.BarUnit, UnitType.Millimeter, result);
							break;
					}
				}
				return result;
			}
		}
		/// <summary>
		/// バーの幅を取得します。
		/// </summary>
		public virtual double BarWidth
		{
			get
			{
				BarcodeTypes type = this.BarcodeType;
				switch (type)
				{
					case BarcodeTypes.Nw7:
					case BarcodeTypes.Itf:
					case BarcodeTypes.Code39:
					case BarcodeTypes.Code128:
					case BarcodeTypes.Ean128:
						{
							// Each character is counted as three wide and six narrow elements,
							// with one narrow gap between neighbours. The count is code length
							// plus 2, plus 1 with IsCheckDigit. Code39 defaults: narrow 10, wide
							// 25, ten digits with a check digit give count 13, and 135 × 13 + 10 ×
							// 12 = 1875 BarUnit.
							double f = UnitTypeConverter.ToValue(UnitType.Millimeter, this.BarUnit, (double)((this.BarWidthBlack1 + this.BarWidthWhite1) / 2));
							double w = UnitTypeConverter.ToValue(UnitType.Millimeter, this.BarUnit, (double)((this.BarWidthBlack2 + this.BarWidthWhite2) / 2)) * 3.0 + f * 6.0;
							int count = 2;
							if (this.IsCheckDigit) { ++count; }
							count += this.Code.Length;
							w *= count;
							w += f * (count - 1);
							return UnitTypeConverter.ToValue(this.BarUnit, UnitType.Millimeter, w);
						}
					case BarcodeTypes.Jan8:
					case BarcodeTypes.Jan13:
					case BarcodeTypes.UpcA:
					case BarcodeTypes.UpcE:
					default:
						{
							// The EAN and UPC types multiply the averaged narrow width by the
							// digit count, plus one for a check digit. The Jan13 defaults give 25
							// × 13 = 325 BarUnit.
							double f = UnitTypeConverter.ToValue(UnitType.Millimeter, this.BarUnit, (double)((this.BarWidthBlack1 + this.BarWidthWhite1) / 2));
							int dotCount = this.Code.Length;
							if (this.IsCheckDigit) { ++dotCount; }
							return UnitTypeConverter.ToValue(this.BarUnit, UnitType.Millimeter, f * dotCount);
						}
				}
			}
		}

		/// <summary>
		/// エリアの幅を取得します。
		/// </summary>
		public virtual double AreaWidth
		{
			get
			{
				// The bar width plus a quiet zone on each side, all in BarUnit.
				double width = 0.0;
				width += this.BarWidth;
				width += this.MarginWidth * 2.0;
				return width;
			}
		}

		/// <summary>
		/// エリアの高さを取得します。
		/// </summary>
		public virtual double AreaHeight
		{
			get
			{
				double height = 0.0;

				// BarHeight is converted to millimetres so the font size, taken in millimetres,
				// can be added, and the sum is converted back to BarUnit.
				height += UnitTypeConverter.ToValue(UnitType.Millimeter, this.BarUnit, this.BarHeight);
				if (this.IsText)
				{
					height += this.Font.GetFontSize(UnitType.Millimeter);
				}

				return UnitTypeConverter.ToValue(this.BarUnit, UnitType.Millimeter, height);
			}
		}

		/// <summary>
		/// 比が可能な種類かを返します。
		/// </summary>
		public virtual bool RatioEnabled
		{
			get
			{
				// Only NW-7, ITF and Code39 use separate narrow and wide widths, which the
				// settings treat as a ratio.
				BarcodeTypes type = this.BarcodeType;
				return (type == BarcodeTypes.Nw7 || type == BarcodeTypes.Itf || type == BarcodeTypes.Code39);
			}
		}


		/// <summary>
		/// ターゲットタイプの設定を返します。
		/// </summary>
		public virtual bool Bearerbar
		{
			get { return _bearerbar; }
			set
			{
				if (value != _bearerbar)
				{
					this.BeginUpdate();
					_bearerbar = value;
					this.EndUpdate(true);
				}
			}
		}

        /// <summary>
        /// 拡張項目が設定された状態
        /// </summary>
        public virtual bool BearerbarEnabled
		{
			// Only ITF offers the bearer bar, and only the ITF cases pass Bearerbar to the
			// library.
			get { return (this.BarcodeType == BarcodeTypes.Itf); }
		}


		/// <summary>
		/// Copied into the shared Drawing.ItfMarginRatio before each ITF measure and draw.
		/// </summary>
		private double _itfMarginRatio = 10.0;
		/// <summary>
		/// ITF型のマージンの倍率を取得または設定します。
		/// </summary>
		public virtual double ItfMarginRatio
		{
			get
			{
				return _itfMarginRatio;
			}
			set
			{
				if (value != _itfMarginRatio)
				{
					this.BeginUpdate();
					_itfMarginRatio = value;
					this.EndUpdate(true);
				}

			}
		}

		/// <summary>
		///  コード１２８バーコードの１バイト毎のデータを設定します。
		/// </summary>
		private Code128Charcters[] _code128Code = new Code128Charcters[128];

        /// <summary>
        /// コード128に設定する文字配列を取得または設定します。
        /// </summary>
		public Code128Charcters[] Code128Code
		{
			get { return _code128Code; }
			set
			{
				// Entries are scanned up to the -1 sentinel that ends the data, and any other
				// value outside 0 to 258 flags an error.
				Boolean errorcheck = false;
				for (int i = 0; i < value.GetUpperBound(0); i++)
				{
					int w = (int)value[i];
					if (w == -1)
					{
						break;
					}
					if (w < 0 || w > 258)
					{
						errorcheck = true;
					}
				}
				// The array is stored even when an entry is flagged, and IsCodeError takes the
				// result of the scan.
				this.BeginUpdate();
				this._code128Code = value;
				IsCodeError = errorcheck;
				this.EndUpdate(true);
			}
		}

        /// <summary>
        /// Code128データ登録ボタンの表示可否を返します。
        /// </summary>
		public virtual bool Code128CodeEnabled
		{
			get
			{
				// True only for Code128 and EAN-128, the types whose data comes from Code128Code.
				// For these types the Code setter skips its update bracket and CodesCheck skips
				// its character check.
				BarcodeTypes type = this.BarcodeType;
				return type == BarcodeTypes.Code128 || type == BarcodeTypes.Ean128;
			}
		}

		#region 固有メソッド

		/// <summary>
        /// コンストラクタ
		/// </summary>
		public CFTBarcodeBase()
			: base()
		{
			// Runs before any state is set, so the licence check fails fast.
			this.checkProtectState();

            // 初期データを設定してから継承先のデータ変更のイベントを購読する
			this.SetDefault();

			this._font.Changing += this.Changing_EventHandler;
			this._font.ChangingCancel += this.ChangingCancel_EventHandler;
			this._font.Changed += this.Changed_EventHandler;
		}

		/// <summary>
        /// コピーコンストラクタ
		/// </summary>
		/// <param name="source">コピーするインスタンス</param>
		protected CFTBarcodeBase(CFTBarcodeBase source)
			: base((PartsBase)source)
		{
			this.checkProtectState();

			// BarcodeType is copied first because its setter runs SetDefault when the type
			// differs, which would overwrite any values copied earlier. The setters that follow
			// then replace those defaults.
			this.BarcodeType = source.BarcodeType;
			// The code and its error flag are copied straight into the fields, so no validation
			// runs and the source's error state is kept.
			this._code = source._code;
			this._isCodeError = source._isCodeError;
			this.PointSize = source.PointSize;
			this.BarUnit = source.BarUnit;
			this.TargetDpi = source.TargetDpi;
			this.BarHeight = source.BarHeight;
			this.BarWidthBlack1 = source.BarWidthBlack1;
			this.BarWidthBlack2 = source.BarWidthBlack2;
			this.BarWidthBlack3 = source.BarWidthBlack3;
			this.BarWidthBlack4 = source.BarWidthBlack4;
			this.BarWidthWhite1 = source.BarWidthWhite1;
			this.BarWidthWhite2 = source.BarWidthWhite2;
			this.BarWidthWhite3 = source.BarWidthWhite3;
			this.BarWidthWhite4 = source.BarWidthWhite4;
			this.AdjustmentDot = source.AdjustmentDot;
			this.IsCheckDigit = source.IsCheckDigit;
			this.IsMargin = source.IsMargin;
			this.IsText = source.IsText;
            // The cloned font goes through the setter, so this copy's change handlers are attached
            // to the font object it now holds.
            this.Font = source.Font.Clone();
			this.Bearerbar = source.Bearerbar;
			this.ItfMarginRatio = source.ItfMarginRatio;

			// The setter stores the array it is given, so the copy and the source share one
			// Code128Code array, and an element written in one appears in the other.
			this.Code128Code = source.Code128Code;
		}

		/// <summary>
		/// Cloneメソッド
		/// </summary>
		/// <returns></returns>
		public override PartsBase Clone()
		{
			return new CFTBarcodeBase(this);
		}


        /// <summary>
        /// クラスのバージョンの取得
        /// </summary>
		public System.Version CurrentVersion
		{
			// Written under CFTBarcodeBase_Version and compared against 2.0 in the deserialization
			// constructor.
			get { return new System.Version(2, 0); }
		}

		/// <summary>
        /// 逆シリアル化して CFTBarcodeBaseクラスの新しいインスタンスを初期化します
		/// </summary>
		/// <param name="info"></param>
		/// <param name="context"></param>
		protected CFTBarcodeBase(
			System.Runtime.Serialization.SerializationInfo info,
			System.Runtime.Serialization.StreamingContext context)
			: base(info, context)
		{
			this.checkProtectState();

			// Fields are read only when the stored version is 2.0 or later. An older stream leaves
			// them at their initializer values, since this constructor does not call SetDefault
			// itself. SerializationInfo.GetValue throws SerializationException when a key is
			// missing.
			if ((System.Version)info.GetValue("CFTBarcodeBase_Version", typeof(System.Version)) >= new Version(2, 0))
			{
				// The type is read first, so any reset it triggers happens before the stored
				// values are applied, and the Code setter then validates against the stored type's
				// SupportCode.
				this.BarcodeType = (BarcodeTypes)info.GetValue("BarcodeType", typeof(BarcodeTypes));
				// Goes through the Code setter, so the stored code is validated again and
				// IsCodeError is recomputed rather than read from the stream.
				this.Code = (string)info.GetValue("Code", typeof(string));
				this.PointSize = (double)info.GetValue("PointSize", typeof(double));
				this.BarUnit = (UnitType)info.GetValue("BarUnit", typeof(UnitType));
				this.TargetDpi = (int)info.GetValue("TargetDpi", typeof(int));
				this.BarHeight = (double)info.GetValue("BarHeight", typeof(double));
				this.BarWidthBlack1 = (int)info.GetValue("BarWidthBlack1", typeof(int));
				this.BarWidthBlack2 = (int)info.GetValue("BarWidthBlack2", typeof(int));
				this.BarWidthBlack3 = (int)info.GetValue("BarWidthBlack3", typeof(int));
				this.BarWidthBlack4 = (int)info.GetValue("BarWidthBlack4", typeof(int));
				this.BarWidthWhite1 = (int)info.GetValue("BarWidthWhite1", typeof(int));
				this.BarWidthWhite2 = (int)info.GetValue("BarWidthWhite2", typeof(int));
				this.BarWidthWhite3 = (int)info.GetValue("BarWidthWhite3", typeof(int));
				this.BarWidthWhite4 = (int)info.GetValue("BarWidthWhite4", typeof(int));
				this.AdjustmentDot = (double)info.GetValue("AdjustmentDot", typeof(double));
				this.IsCheckDigit = (bool)info.GetValue("IsCheckDigit", typeof(bool));
				this.IsMargin = (bool)info.GetValue("IsMargin", typeof(bool));
				this.IsText = (bool)info.GetValue("IsText", typeof(bool));
				// Goes through the setter, so the deserialized font gets this part's change
				// handlers.
				this.Font = (TextFont)info.GetValue("Font", typeof(TextFont));
				this.Bearerbar = (bool)info.GetValue("IsBearerbar", typeof(bool));

				this.Code128Code = (Code128Charcters[])info.GetValue("Code128Code", typeof(Code128Charcters[]));
			}

		}

		/// <summary>
		/// シリアル化するときに必要な情報を追加して SerializationInfo を設定します
		/// </summary>
		/// <param name="info"></param>
		/// <param name="context"></param>
		[System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityAction.LinkDemand, Flags = System.Security.Permissions.SecurityPermissionFlag.SerializationFormatter)]
		public override void GetObjectData(
			System.Runtime.Serialization.SerializationInfo info,
			System.Runtime.Serialization.StreamingContext context)
		{
			base.GetObjectData(info, context);

			// Key names must match those read in the deserialization constructor, which looks at
			// the version key before any other key.
			info.AddValue("CFTBarcodeBase_Version", CurrentVersion);
			info.AddValue("BarcodeType", BarcodeType);
			info.AddValue("Code", Code);
			info.AddValue("PointSize", PointSize);
			info.AddValue("BarUnit", BarUnit);
			info.AddValue("TargetDpi", TargetDpi);
			info.AddValue("BarHeight", BarHeight);
			info.AddValue("BarWidthBlack1", BarWidthBlack1);
			info.AddValue("BarWidthBlack2", BarWidthBlack2);
			info.AddValue("BarWidthBlack3", BarWidthBlack3);
			info.AddValue("BarWidthBlack4", BarWidthBlack4);
			info.AddValue("BarWidthWhite1", BarWidthWhite1);
			info.AddValue("BarWidthWhite2", BarWidthWhite2);
			info.AddValue("BarWidthWhite3", BarWidthWhite3);
			info.AddValue("BarWidthWhite4", BarWidthWhite4);
			info.AddValue("AdjustmentDot", AdjustmentDot);
			info.AddValue("IsCheckDigit", IsCheckDigit);
			info.AddValue("IsMargin", IsMargin);
			info.AddValue("IsText", IsText);
			info.AddValue("Font", Font);
			info.AddValue("IsBearerbar", Bearerbar);

			info.AddValue("Code128Code", Code128Code);

		}


		/// <summary>
        /// レンダリングメソッド
		/// </summary>
        /// <param name="drawingObject">Graphics</param>
		public override void Render(object drawingObject)
		{
			// BeginDraw and EndDraw bracket all output. When the code is flagged, the bracket is
			// still opened and closed but nothing is drawn.
			CommonDrawing drawing = CommonDrawing.Instance;

			drawing.BeginDraw(drawingObject, base.Unit, base.RenderMatrix, base.Opacity);

			// A new CodeCheck runs only when no error is flagged yet. Once set, the flag stays
			// across renders until a setter such as Code or Code128Code recomputes it.
			if (IsCodeError == false)
			{
				IsCodeError = CodeCheck(Code);
			}
			if (IsCodeError == false)
			{
				try
				{
					switch (this.BarcodeType)
					{
						case BarcodeTypes.Jan8:
						{
							ParameterCFTJan8 param = new ParameterCFTJan8();
							param.Code = this.Code;
							param.BarHeight = this.BarHeight;
							param.BarWidthBlack[0] = this.BarWidthBlack1;
							param.BarWidthBlack[1] = this.BarWidthBlack2;
							param.BarWidthBlack[2] = this.BarWidthBlack3;
							param.BarWidthBlack[3] = this.BarWidthBlack4;
							param.BarWidthWhite[0] = this.BarWidthWhite1;
							param.BarWidthWhite[1] = this.BarWidthWhite2;
							param.BarWidthWhite[2] = this.BarWidthWhite3;
							param.BarWidthWhite[3] = this.BarWidthWhite4;
							param.TextLineSpace = this.BarWidthBlack1;
							param.Unit = this.BarUnit;
							// Unlike DefaultSize, Render also passes the current drawing target's
							// resolution alongside the part's target DPI.
							param.DeviceDpiX = drawing.DpiX;
							param.DeviceDpiY = drawing.DpiY;
							param.TargetDpiX = this.TargetDpi;
							param.TargetDpiY = this.TargetDpi;
							param.AdjustDotBlack = this.AdjustmentDot;
							param.FontName = this.Font.Name;
							param.FontSize = this.Font.Size;
							param.IsCheckDigit = this.IsCheckDigit;
							param.IsDisplayText = this.IsText;
							param.IsMargin = this.IsMargin;
							// The library draws into the part's Bounds and receives the drawing's
							// output unit together with the part's Unit.
							Drawing.Instance.DrawBarcode(drawingObject, drawing.OutputUnit, base.Unit, base.Bounds, param);
							break;
						}
						case BarcodeTypes.Jan13:
						{
							ParameterCFTJan13 param = new ParameterCFTJan13();
							param.Code = this.Code;
							param.BarHeight = this.BarHeight;
							param.BarWidthBlack[0] = this.BarWidthBlack1;
							param.BarWidthBlack[1] = this.BarWidthBlack2;
							param.BarWidthBlack[2] = this.BarWidthBlack3;
							param.BarWidthBlack[3] = this.BarWidthBlack4;
							param.BarWidthWhite[0] = this.BarWidthWhite1;
							param.BarWidthWhite[1] = this.BarWidthWhite2;
							param.BarWidthWhite[2] = this.BarWidthWhite3;
							param.BarWidthWhite[3] = this.BarWidthWhite4;
							param.TextLineSpace = this.BarWidthBlack1;
							param.Unit = this.BarUnit;
							param.DeviceDpiX = drawing.DpiX;
							param.DeviceDpiY = drawing.DpiY;
							param.TargetDpiX = this.TargetDpi;
							param.TargetDpiY = this.TargetDpi;
							param.AdjustDotBlack = this.AdjustmentDot;
							param.FontName = this.Font.Name;
							param.FontSize = this.Font.Size;
							param.IsCheckDigit = this.IsCheckDigit;
							param.IsDisplayText = this.IsText;
							param.IsMargin = this.IsMargin;
							Drawing.Instance.DrawBarcode(drawingObject, drawing.OutputUnit, base.Unit, base.Bounds, param);
							break;
						}
						case BarcodeTypes.UpcA:
						{
							ParameterCFTUpcA param = new ParameterCFTUpcA();
							param.Code = this.Code;
							param.BarHeight = this.BarHeight;
							param.BarWidthBlack[0] = this.BarWidthBlack1;
							param.BarWidthBlack[1] = this.BarWidthBlack2;
							param.BarWidthBlack[2] = this.BarWidthBlack3;
							param.BarWidthBlack[3] = this.BarWidthBlack4;
							param.BarWidthWhite[0] = this.BarWidthWhite1;
							param.BarWidthWhite[1] = this.BarWidthWhite2;
							param.BarWidthWhite[2] = this.BarWidthWhite3;
							param.BarWidthWhite[3] = this.BarWidthWhite4;
							param.TextLineSpace = this.BarWidthBlack1;
							param.Unit = this.BarUnit;
							param.DeviceDpiX = drawing.DpiX;
							param.DeviceDpiY = drawing.DpiY;
							param.TargetDpiX = this.TargetDpi;
							param.TargetDpiY = this.TargetDpi;
							param.AdjustDotBlack = this.AdjustmentDot;
							param.FontName = this.Font.Name;
							param.FontSize = this.Font.Size;
							param.IsCheckDigit = this.IsCheckDigit;
							param.IsDisplayText = this.IsText;
							param.IsMargin = this.IsMargin;
							Drawing.Instance.DrawBarcode(drawingObject, drawing.OutputUnit, base.Unit, base.Bounds, param);
							break;
						}
						case BarcodeTypes.UpcE:
						{
							ParameterCFTUpcE param = new ParameterCFTUpcE();
							param.Code = this.Code;
							param.BarHeight = this.BarHeight;
							param.BarWidthBlack[0] = this.BarWidthBlack1;
							param.BarWidthBlack[1] = this.BarWidthBlack2;
							param.BarWidthBlack[2] = this.BarWidthBlack3;
							param.BarWidthBlack[3] = this.BarWidthBlack4;
							param.BarWidthWhite[0] = this.BarWidthWhite1;
							param.BarWidthWhite[1] = this.BarWidthWhite2;
							param.BarWidthWhite[2] = this.BarWidthWhite3;
							param.BarWidthWhite[3] = this.BarWidthWhite4;
							param.TextLineSpace = this.BarWidthBlack1;
							param.Unit = this.BarUnit;
							param.DeviceDpiX = drawing.DpiX;
							param.DeviceDpiY = drawing.DpiY;
							param.TargetDpiX = this.TargetDpi;
							param.TargetDpiY = this.TargetDpi;
							param.AdjustDotBlack = this.AdjustmentDot;
							param.FontName = this.Font.Name;
							param.FontSize = this.Font.Size;
							param.IsCheckDigit = this.IsCheckDigit;
							param.IsDisplayText = this.IsText;
							param.IsMargin = this.IsMargin;
							Drawing.Instance.DrawBarcode(drawingObject, drawing.OutputUnit, base.Unit, base.Bounds, param);
							break;
						}
						case BarcodeTypes.Nw7:
						{
							ParameterCFTNw7 param = new ParameterCFTNw7();
							param.Code = this.Code;
							param.BarHeight = this.BarHeight;
							param.BarWidthBlack[0] = this.BarWidthBlack1;
							param.BarWidthBlack[1] = this.BarWidthBlack2;
							param.BarWidthBlack[2] = this.BarWidthBlack3;
							param.BarWidthBlack[3] = this.BarWidthBlack4;
							param.BarWidthWhite[0] = this.BarWidthWhite1;
							param.BarWidthWhite[1] = this.BarWidthWhite2;
							param.BarWidthWhite[2] = this.BarWidthWhite3;
							param.BarWidthWhite[3] = this.BarWidthWhite4;
							param.TextLineSpace = this.BarWidthBlack1;
							param.Unit = this.BarUnit;
							param.DeviceDpiX = drawing.DpiX;
							param.DeviceDpiY = drawing.DpiY;
							param.TargetDpiX = this.TargetDpi;
							param.TargetDpiY = this.TargetDpi;
							param.AdjustDotBlack = this.AdjustmentDot;
							param.FontName = this.Font.Name;
							param.FontSize = this.Font.Size;
							param.IsCheckDigit = this.IsCheckDigit;
							param.IsDisplayText = this.IsText;
							param.IsMargin = this.IsMargin;
							Drawing.Instance.DrawBarcode(drawingObject, drawing.OutputUnit, base.Unit, base.Bounds, param);
							break;
						}
						case BarcodeTypes.Itf:
						{
							ParameterCFTItf param = new ParameterCFTItf();
							param.Code = this.Code;
							param.BarHeight = this.BarHeight;
							param.BarWidthBlack[0] = this.BarWidthBlack1;
							param.BarWidthBlack[1] = this.BarWidthBlack2;
							param.BarWidthBlack[2] = this.BarWidthBlack3;
							param.BarWidthBlack[3] = this.BarWidthBlack4;
							param.BarWidthWhite[0] = this.BarWidthWhite1;
							param.BarWidthWhite[1] = this.BarWidthWhite2;
							param.BarWidthWhite[2] = this.BarWidthWhite3;
							param.BarWidthWhite[3] = this.BarWidthWhite4;
							param.TextLineSpace = this.BarWidthBlack1;
							param.Unit = this.BarUnit;
							param.DeviceDpiX = drawing.DpiX;
							param.DeviceDpiY = drawing.DpiY;
							param.TargetDpiX = this.TargetDpi;
							param.TargetDpiY = this.TargetDpi;
							param.AdjustDotBlack = this.AdjustmentDot;
							param.FontName = this.Font.Name;
							param.FontSize = this.Font.Size;
							param.IsCheckDigit = this.IsCheckDigit;
							param.IsDisplayText = this.IsText;
							param.IsMargin = this.IsMargin;
							param.IsBearerbar = this.Bearerbar;
							Drawing.ItfMarginRatio = this.ItfMarginRatio;
							Drawing.Instance.DrawBarcode(drawingObject, drawing.OutputUnit, base.Unit, base.Bounds, param);
							break;
						}
						case BarcodeTypes.Code39:
						{
							ParameterCFTCode39 param = new ParameterCFTCode39();
							param.Code = this.Code;
							param.BarHeight = this.BarHeight;
							param.BarWidthBlack[0] = this.BarWidthBlack1;
							param.BarWidthBlack[1] = this.BarWidthBlack2;
							param.BarWidthBlack[2] = this.BarWidthBlack3;
							param.BarWidthBlack[3] = this.BarWidthBlack4;
							param.BarWidthWhite[0] = this.BarWidthWhite1;
							param.BarWidthWhite[1] = this.BarWidthWhite2;
							param.BarWidthWhite[2] = this.BarWidthWhite3;
							param.BarWidthWhite[3] = this.BarWidthWhite4;
							param.TextLineSpace = this.BarWidthBlack1;
							param.Unit = this.BarUnit;
							param.DeviceDpiX = drawing.DpiX;
							param.DeviceDpiY = drawing.DpiY;
							param.TargetDpiX = this.TargetDpi;
							param.TargetDpiY = this.TargetDpi;
							param.AdjustDotBlack = this.AdjustmentDot;
							param.FontName = this.Font.Name;
							param.FontSize = this.Font.Size;
							param.IsCheckDigit = this.IsCheckDigit;
							param.IsDisplayText = this.IsText;
							param.IsMargin = this.IsMargin;
							Drawing.Instance.DrawBarcode(drawingObject, drawing.OutputUnit, base.Unit, base.Bounds, param);
							break;
						}
						case BarcodeTypes.Code128:
						{
							ParameterCFTCode128 param = new ParameterCFTCode128();
							// Render sets only the character array for Code128; param.Code is not
							// assigned here.
							param.Code128DataArray = this.Code128Code;
							param.BarHeight = this.BarHeight;
							param.BarWidthBlack[0] = this.BarWidthBlack1;
							param.BarWidthBlack[1] = this.BarWidthBlack2;
							param.BarWidthBlack[2] = this.BarWidthBlack3;
							param.BarWidthBlack[3] = this.BarWidthBlack4;
							param.BarWidthWhite[0] = this.BarWidthWhite1;
							param.BarWidthWhite[1] = this.BarWidthWhite2;
							param.BarWidthWhite[2] = this.BarWidthWhite3;
							param.BarWidthWhite[3] = this.BarWidthWhite4;
							// Code128 and EAN-128 use twice the first black width as the text
							// spacing, in DefaultSize as well, so the measured size fits the drawing.
							param.TextLineSpace = this.BarWidthBlack1 * 2;
							param.Unit = this.BarUnit;
							param.DeviceDpiX = drawing.DpiX;
							param.DeviceDpiY = drawing.DpiY;
							param.TargetDpiX = this.TargetDpi;
							param.TargetDpiY = this.TargetDpi;
							param.AdjustDotBlack = this.AdjustmentDot;
							param.FontName = this.Font.Name;
							param.FontSize = this.Font.Size;
							param.IsCheckDigit = this.IsCheckDigit;
							param.IsDisplayText = this.IsText;
							param.IsMargin = this.IsMargin;
							Drawing.Instance.DrawBarcode(drawingObject, drawing.OutputUnit, base.Unit, base.Bounds, param);
							break;
						}
						case BarcodeTypes.Ean128:
						{
							ParameterCFTCode128 param = new ParameterCFTCode128();
							param.Code128DataArray = this.Code128toEan128Code(Code128Code);
							param.DisplayText = this.Code128toEan128Text(Code128Code);
							param.BarHeight = this.BarHeight;
							param.BarWidthBlack[0] = this.BarWidthBlack1;
							param.BarWidthBlack[1] = this.BarWidthBlack2;
							param.BarWidthBlack[2] = this.BarWidthBlack3;
							param.BarWidthBlack[3] = this.BarWidthBlack4;
							param.BarWidthWhite[0] = this.BarWidthWhite1;
							param.BarWidthWhite[1] = this.BarWidthWhite2;
							param.BarWidthWhite[2] = this.BarWidthWhite3;
							param.BarWidthWhite[3] = this.BarWidthWhite4;
							param.TextLineSpace = this.BarWidthBlack1 * 2;
							param.Unit = this.BarUnit;
							param.DeviceDpiX = drawing.DpiX;
							param.DeviceDpiY = drawing.DpiY;
							param.TargetDpiX = this.TargetDpi;
							param.TargetDpiY = this.TargetDpi;
							param.AdjustDotBlack = this.AdjustmentDot;
							param.FontName = this.Font.Name;
							param.FontSize = this.Font.Size;
							param.IsCheckDigit = this.IsCheckDigit;
							param.IsDisplayText = this.IsText;
							param.IsMargin = this.IsMargin;
							Drawing.Instance.DrawBarcode(drawingObject, drawing.OutputUnit, base.Unit, base.Bounds, param);
							break;
						}
						case BarcodeTypes.Customer:
						{
							ParameterCFTCustomer param = new ParameterCFTCustomer();
							param.Code = this.Code;
							param.Point = this.PointSize;
							param.Unit = base.Unit;
							param.DeviceDpiX = drawing.DpiX;
							param.DeviceDpiY = drawing.DpiY;
							param.TargetDpiX = this.TargetDpi;
							param.TargetDpiY = this.TargetDpi;
							param.AdjustDotBlack = this.AdjustmentDot;
							Drawing.Instance.DrawBarcode(drawingObject, drawing.OutputUnit, base.Unit, base.Bounds, param);

							break;
						}
					}

				}
				catch (Exception ex)
				{
					// A drawing exception is traced as a warning and flags the code, so later
					// renders skip drawing until the flag is recomputed.
					Trace.Core.TraceData(TraceEventType.Warning, 0, ex);
					this.IsCodeError = true;
				}

			}

			drawing.EndDraw();

		}

		#endregion

		#region 静的メソッド

		/// <summary>
        /// 初期値でインスタンス生成
		/// </summary>
		/// <returns></returns>
		public static CFTBarcodeBase Create()
		{
			// The constructor has already applied SetDefault, and this second call repeats it for
			// the initial Jan13 type.
			CFTBarcodeBase result = new CFTBarcodeBase();
			result.SetDefault();
			return result;
		}

		/// <summary>
        /// バーコードの種類を指定し、インスタンスを生成
		/// </summary>
		/// <param name="type">バーコードの種類</param>
		/// <returns>CFTBarcodeBaseインスタンス</returns>
		public static CFTBarcodeBase Create(BarcodeTypes type)
		{
			CFTBarcodeBase result = new CFTBarcodeBase();
			// A type other than Jan13 makes the setter run SetDefault. The explicit call that
			// follows also covers Jan13, which the setter ignores because it is already the
			// current type.
			result.BarcodeType = type;
			result.SetDefault();
			return result;
		}

		#endregion
		/// <summary>
		/// Loads sample data and bar settings for the current type, sets Size from DefaultSize
		/// measured with that sample, then restores the previous Code and Code128Code entries.
		/// BarHeight, the widths and AdjustmentDot keep their new values. The Customer case sets
		/// only a sample code, so its bar settings stay as they were.
		/// </summary>
		protected virtual void SetDefault()
		{
			this.BeginUpdate();

			string code = this.Code;
			// AdjustmentDot is reset to zero for every type and is not restored afterwards.
			this.AdjustmentDot = 0.0;

			// 初期データの保存
			int i = 0;
			// Every element of the current array is copied, because the Code128 and EAN-128 cases
			// below overwrite entries in place.
			int length = this.Code128Code.GetLength(0);
			Code128Charcters[] arrangeCharacters = new Code128Charcters[length];
			for (i = 0; i < length; i++)
			{
				arrangeCharacters[i] = this.Code128Code[i];
			}


            // バーコードのタイプ毎に初期データを設定
            switch (this.BarcodeType)
			{
				case BarcodeTypes.Jan8:
					// Each Code assignment runs the setter's validation against the current type's
					// SupportCode.
					this.Code = "0123456";
					this.BarHeight = 12.7;
					this.BarWidthBlack1 = 25;
					this.BarWidthBlack2 = 50;
					this.BarWidthBlack3 = 75;
					this.BarWidthBlack4 = 100;
					this.BarWidthWhite1 = 25;
					this.BarWidthWhite2 = 50;
					this.BarWidthWhite3 = 75;
					this.BarWidthWhite4 = 100;
					break;
				case BarcodeTypes.Jan13:
					this.Code = "012345678901";
					this.BarHeight = 12.7;
					this.BarWidthBlack1 = 25;
					this.BarWidthBlack2 = 50;
					this.BarWidthBlack3 = 75;
					this.BarWidthBlack4 = 100;
					this.BarWidthWhite1 = 25;
					this.BarWidthWhite2 = 50;
					this.BarWidthWhite3 = 75;
					this.BarWidthWhite4 = 100;
					break;
				case BarcodeTypes.UpcA:
					this.Code = "01234567890";
					this.BarHeight = 12.7;
					this.BarWidthBlack1 = 25;
					this.BarWidthBlack2 = 50;
					this.BarWidthBlack3 = 75;
					this.BarWidthBlack4 = 100;
					this.BarWidthWhite1 = 25;
					this.BarWidthWhite2 = 50;
					this.BarWidthWhite3 = 75;
					this.BarWidthWhite4 = 100;
					break;
				case BarcodeTypes.UpcE:
					this.Code = "123456";
					this.BarHeight = 12.7;
					this.BarWidthBlack1 = 25;
					this.BarWidthBlack2 = 50;
					this.BarWidthBlack3 = 75;
					this.BarWidthBlack4 = 100;
					this.BarWidthWhite1 = 25;
					this.BarWidthWhite2 = 50;
					this.BarWidthWhite3 = 75;
					this.BarWidthWhite4 = 100;
					break;
				case BarcodeTypes.Nw7:
					this.Code = "A01234A";
					this.BarHeight = 12.7;
					// The wide/narrow types use only widths 1 and 2, so widths 3 and 4 are set to
					// zero.
					this.BarWidthBlack1 = 10;
					this.BarWidthBlack2 = 25;
					this.BarWidthBlack3 = 0;
					this.BarWidthBlack4 = 0;
					this.BarWidthWhite1 = 10;
					this.BarWidthWhite2 = 25;
					this.BarWidthWhite3 = 0;
					this.BarWidthWhite4 = 0;
					break;
				case BarcodeTypes.Itf:
					this.Code = "012345678901";
					this.BarHeight = 15.9;
					this.BarWidthBlack1 = 24;
					this.BarWidthBlack2 = 60;
					this.BarWidthBlack3 = 0;
					this.BarWidthBlack4 = 0;
					this.BarWidthWhite1 = 24;
					this.BarWidthWhite2 = 60;
					this.BarWidthWhite3 = 0;
					this.BarWidthWhite4 = 0;
					break;
				case BarcodeTypes.Code39:
					this.Code = "1234567890";
					this.BarHeight = 12.7;
					this.BarWidthBlack1 = 10;
					this.BarWidthBlack2 = 25;
					this.BarWidthBlack3 = 0;
					this.BarWidthBlack4 = 0;
					this.BarWidthWhite1 = 10;
					this.BarWidthWhite2 = 25;
					this.BarWidthWhite3 = 0;
					this.BarWidthWhite4 = 0;
					break;
				case BarcodeTypes.Code128:
					{
						// The 16 sample characters fill indexes 0 to 15, each character's code
						// point becoming the entry, and the -1 sentinel goes at index 16. The
						// array must therefore hold at least 17 entries, which the 128-element
						// default does.
						string data = "CODE128CODE128AB";
						for (i = 0; i < data.Length; i++)
						{
							this.Code128Code[i] = (Code128Charcters)data[i];
						}
						this.Code128Code[i] = (Code128Charcters)(-1);

						this.BarHeight = 12.7;
						this.BarWidthBlack1 = 10;
						this.BarWidthBlack2 = 20;
						this.BarWidthBlack3 = 30;
						this.BarWidthBlack4 = 40;
						this.BarWidthWhite1 = 10;
						this.BarWidthWhite2 = 20;
						this.BarWidthWhite3 = 30;
						this.BarWidthWhite4 = 40;
						break;
					}
				case BarcodeTypes.Ean128:
					{
						string data = "EAN128EAN128ABCD";
						for (i = 0; i < data.Length; i++)
						{
							this.Code128Code[i] = (Code128Charcters)data[i];
						}
						this.Code128Code[i] = (Code128Charcters)(-1);

						this.BarHeight = 12.7;
						this.BarWidthBlack1 = 10;
						this.BarWidthBlack2 = 20;
						this.BarWidthBlack3 = 30;
						this.BarWidthBlack4 = 40;
						this.BarWidthWhite1 = 10;
						this.BarWidthWhite2 = 20;
						this.BarWidthWhite3 = 30;
						this.BarWidthWhite4 = 40;
						break;
					}
				case BarcodeTypes.Customer:
					this.Code = "10000131-3-2-503";
					break;
			}

			// Size is taken while the sample data is in place, so the default size fits the sample
			// rather than the caller's code.
			this.Size = this.DefaultSize;

			// 初期データに復元
			this.Code = code;	//←呼び出し順序
			// Elements are written back into the current array instead of assigning a new one, so
			// the Code128Code setter and its range scan do not run here.
			for (i = 0; i < length; i++)
			{
				this.Code128Code[i] = arrangeCharacters[i];
			}

			this.EndUpdate(false);
		}
		/// <summary>
		/// Builds the EAN-128 array: FNC1 first, then the source entries up to the -1 sentinel with
		/// '(', ')' and '_' left out, then a new sentinel. For '(', '0', '1', ')', '5', -1 the
		/// result is FNC1, '0', '1', '5', -1.
		/// </summary>
		public Code128Charcters[] Code128toEan128Code(Code128Charcters[] Code128Code)
		{
			Code128Charcters[] ean128Code = new Code128Charcters[Code128Code.Length + 1];

			int j = 1;
			ean128Code[0] = Code128Charcters.FNC1;
			// Copying stops at the sentinel or before the last source index. At most Length - 1
			// entries are copied into an array of Length + 1, so FNC1 and the closing sentinel
			// always fit.
			for (int i = 0; i < Code128Code.GetUpperBound(0) && Code128Code[i] != (Code128Charcters)(-1); i++)
			{
				// コード文字テキスト域で指定できない文字
				if (Code128Code[i] != (Code128Charcters)')' && Code128Code[i] != (Code128Charcters)'(' && Code128Code[i] != (Code128Charcters)'_')
				{
					ean128Code[j] = Code128Code[i];
					j++;
				}
			}
			ean128Code[j] = (Code128Charcters)(-1);

			return ean128Code;
		}
		/// <summary>
		/// Builds the human-readable text from the source entries before the sentinel, keeping only
		/// printable ASCII values from 32 to 126.
		/// </summary>
		public string Code128toEan128Text(Code128Charcters[] Code128Code)
		{
			string ean128text = string.Empty;
			for (int i = 0; i < Code128Code.GetUpperBound(0) && Code128Code[i] != (Code128Charcters)(-1); i++)
			{
				// Values outside the printable range are skipped. Brackets and underscores stay in
				// the text even though Code128toEan128Code leaves them out of the encoded data.
				if ((int)Code128Code[i] >= 32 && (int)Code128Code[i] <= 126)
				{
					ean128text += ((char)(int)Code128Code[i]).ToString();
				}
			}

			return ean128text;
		}
	}
}
