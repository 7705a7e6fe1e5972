// Stand-in for the QRmaker ActiveX control (AxQRMAKERADLib.AxQRmakerAd, the Windows Forms wrapper
// of the QRmaker AD OCX). A managed control that keeps the settings its callers push and, on
// Refresh, encodes the input with ZXing.Net and draws the symbol into a bitmap; the image is PNG
// also where a metafile is asked for (CreateQrMetaFile). A symbology ZXing does not write (MicroQR,
// MaxiCode, MicroPDF417, GS1 DataBar, STF, Code 11) reports failure through MakeStatus and draws
// nothing. Only the members the callers use are defined.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Text;
using System.Windows.Forms;
using QRMAKERADLib;
using ZXing;
using ZXing.Common;

namespace AxQRMAKERADLib
{
	/// <summary>
	/// The barcode engine control. Set the options and the input, call Refresh, then read
	/// MakeStatus and the image members (Picture, ImageWidth, ImageHeight, NumCell, NumRow ...).
	/// </summary>
	public class AxQRmakerAd : Control, ISupportInitialize
	{
		// MakeStatus の値
		/// <summary>正常に作成した。</summary>
		private const short StatusOk = 0;
		/// <summary>入力データがない。</summary>
		private const short StatusNoData = 1;
		/// <summary>入力データがこのコード種別で表せない。</summary>
		private const short StatusBadData = 2;
		/// <summary>このコード種別は作成できない。</summary>
		private const short StatusUnsupported = 3;
		/// <summary>分割（連結）シンボルは作成できない。</summary>
		private const short StatusDivided = 4;

		/// <summary>Module size used when CellPitch is not positive: 2/96 inch (about 0.53 mm).</summary>
		private const double DefaultModuleInch = 2.0 / 96.0;
		/// <summary>How many modules the EAN/UPC guard bars reach below the others with EXPAND.</summary>
		private const int GuardExtension = 5;
		/// <summary>Thickness of the ITF bearer bars, in modules.</summary>
		private const int BearerThickness = 2;

		private const string Code39Chars = "0123456789ABCDEFGHIJKLMNOPQRSTUVWXYZ-. $/+%";
		private const string CodabarChars = "0123456789-$:/.+ABCD";

		private string _inputData = string.Empty;
		private object _inputDataA;
		private object _inputDataB;
		/// <summary>The input last assigned: null for InputData, else the bytes of InputDataA/B.</summary>
		private byte[] _inputBytes;

		private Bitmap _image;
		private short _makeStatus = StatusNoData;
		private string _dispString = string.Empty;
		private short _numCell;
		private short _numRow;
		private int _bstart;
		private int _bend;
		private float _imageWidth;
		private float _imageHeight;
		private short _textOrBinary;

		#region Settings

		/// <summary>Held only: the symbol is made by Refresh.</summary>
		public enumOnOff AutoRedraw { get; set; }
		/// <summary>Gap between the bars and the text; held only (no text is drawn, see ChrDisplay).</summary>
		public short BarChrGap { get; set; } = 1;
		/// <summary>Bar height of a 1D symbol, in 1/96 inch.</summary>
		public short BarHeight { get; set; } = 50;
		/// <summary>Dots added to (or, when negative, taken from) the width of every 1D bar.</summary>
		public short CellAdjust { get; set; }
		/// <summary>The dots per inch of the image; zero or less means the screen (96).</summary>
		public short CellUnit { get; set; } = -1;
		/// <summary>The module width in dots of CellUnit; zero or less gives 2/96 inch.</summary>
		public short CellPitch { get; set; }
		/// <summary>Appends the check character of Codabar, ITF, Code 39 and MSI when ON.</summary>
		public enumOnOff ChkDigit { get; set; } = enumOnOff.ON;
		public enumChrDisplay ChrDisplay { get; set; } = enumChrDisplay.enumBarcode;
		public enumCodeType CodeType { get; set; } = enumCodeType.QRCode;
		public enumCompositeModel CompositeModel { get; set; } = enumCompositeModel.enumCompoNo;
		public enumDivDraw DivDraw { get; set; }
		/// <summary>Which piece of a divided symbol to draw (1 to Divide2).</summary>
		public short Divide1 { get; set; } = 1;
		/// <summary>Number of pieces of a divided symbol; more than 1 is refused (StatusDivided).</summary>
		public short Divide2 { get; set; } = 1;
		public short DivQZone { get; set; } = 3;
		public enumDmxModel DmxModel { get; set; } = enumDmxModel.enumDMXECC0;
		public enumEccLevel EccLevel { get; set; } = enumEccLevel.enumLevelAUTO;
		/// <summary>Colour of the dark modules and bars.</summary>
		public Color ForeBColor { get; set; } = Color.Black;
		/// <summary>Colour of the light modules, spaces and quiet zone.</summary>
		public Color ForeWColor { get; set; } = Color.White;
		public enumOnOff GapAdjust { get; set; }
		public enumMaxiCodeMode MaxiCodeMode { get; set; } = enumMaxiCodeMode.enumModeStructSapend;
		/// <summary>Code page of text input (InputData); 932 is Shift_JIS.</summary>
		public short MbcsID { get; set; } = 932;
		/// <summary>Draws the symbol mirrored left to right when ON.</summary>
		public enumOnOff Mirror { get; set; }
		public enumModelNo ModelNo { get; set; } = enumModelNo.enumModelSymbol;
		/// <summary>Wide to narrow ratio of Codabar, ITF, Code 39 and MSI.</summary>
		public float NwRatio { get; set; } = 2.5f;
		public enumOptCODE128 OptCODE128 { get; set; } = enumOptCODE128.enumOptCODE128AUTO;
		public enumOptEANUPC OptEANUPC { get; set; } = enumOptEANUPC.NO_EXPAND;
		public enumOptITF OptITF { get; set; } = enumOptITF.NO_BEARER_BAR;
		public enumOptPLESSEY OptPLESSEY { get; set; }
		public enumOptSTF OptSTF { get; set; } = enumOptSTF.START_STOP;
		/// <summary>PDF417 data columns, 1 to 30; 0 chooses from the data.</summary>
		public short PDF417Colum { get; set; }
		public enumPDF417Ecc PDF417Ecc { get; set; }
		public enumPDF417HWratio PDF417HWratio { get; set; } = enumPDF417HWratio.enumHW20;
		public enumPDF417Model PDF417Model { get; set; } = enumPDF417Model.enumModel1;
		/// <summary>PDF417 rows, 3 to 90; 0 chooses from the data.</summary>
		public short PDF417Row { get; set; }
		/// <summary>PDF417 row height in modules.</summary>
		public short PDF417XYratio { get; set; } = 4;
		/// <summary>QR code version, 1 to 40; 0 chooses from the data.</summary>
		public short QRversion { get; set; }
		/// <summary>Quiet zone in modules: on all sides of a 2D symbol, left and right of a 1D one.</summary>
		public short QuietZone { get; set; } = 4;
		public enumRotate Rotate { get; set; }
		public short RssExpColum { get; set; } = 4;
		public short RssHeight { get; set; } = 33;
		public enumRSSModel RssModel { get; set; } = enumRSSModel.enumRssOmni;
		/// <summary>When ON, Refresh throws when the symbol cannot be made.</summary>
		public enumOnOff ThrowError { get; set; }

		/// <summary>
		/// Text to encode, sent in the code page MbcsID. Setting it makes the text the input.
		/// </summary>
		public string InputData
		{
			get { return _inputData; }
			set
			{
				_inputData = value ?? string.Empty;
				_inputBytes = null;
			}
		}

		/// <summary>
		/// Bytes to encode (byte[]), sent as they are. Setting it makes these bytes the input.
		/// </summary>
		public object InputDataA
		{
			get { return _inputDataA; }
			set
			{
				_inputDataA = value;
				_inputBytes = (value as byte[]) ?? new byte[0];
			}
		}

		/// <summary>
		/// Bytes to encode (byte[]), like InputDataA. Setting it makes these bytes the input.
		/// </summary>
		public object InputDataB
		{
			get { return _inputDataB; }
			set
			{
				_inputDataB = value;
				_inputBytes = (value as byte[]) ?? new byte[0];
			}
		}

		#endregion

		#region Results of Refresh

		/// <summary>0 when the last Refresh made a symbol; otherwise the reason it did not.</summary>
		public short MakeStatus
		{
			get { return _makeStatus; }
		}

		/// <summary>The symbol as a new image (the caller disposes it); null when none was made.</summary>
		public Image Picture
		{
			get { return _image == null ? null : (Image)_image.Clone(); }
		}

		/// <summary>The symbol as PNG bytes; null when none was made.</summary>
		public object ImageData
		{
			get
			{
				if (_image == null) {
					return null;
				}
				using (var stream = new MemoryStream()) {
					_image.Save(stream, ImageFormat.Png);
					return stream.ToArray();
				}
			}
		}

		/// <summary>Width of the image in 1/96 inch, quiet zone included.</summary>
		public float ImageWidth
		{
			get { return _imageWidth; }
		}

		/// <summary>Height of the image in 1/96 inch, quiet zone included.</summary>
		public float ImageHeight
		{
			get { return _imageHeight; }
		}

		/// <summary>Modules across the symbol.</summary>
		public short NumCell
		{
			get { return _numCell; }
		}

		/// <summary>Rows of modules (1 for a 1D symbol).</summary>
		public short NumRow
		{
			get { return _numRow; }
		}

		/// <summary>The text encoded, check characters included.</summary>
		public object DispString
		{
			get { return _dispString; }
		}

		/// <summary>Left edge of the first bar in the image, in dots.</summary>
		public int Bstart
		{
			get { return _bstart; }
		}

		/// <summary>Right edge of the last bar in the image, in dots.</summary>
		public int Bend
		{
			get { return _bend; }
		}

		/// <summary>0 when the input was text (InputData), 1 when it was bytes (InputDataA/B).</summary>
		public short TextOrBinary
		{
			get { return _textOrBinary; }
		}

		#endregion

		/// <summary>
		/// Makes the symbol from the current settings and input.
		/// </summary>
		public override void Refresh()
		{
			short status = Make();
			base.Refresh();
			if (status != StatusOk && ThrowError == enumOnOff.ON) {
				throw new InvalidOperationException(StatusMessage(status));
			}
		}

		/// <summary>
		/// Writes the symbol made by the last Refresh to fileName as PNG. The first and last
		/// arguments are taken for the original's call shape and not used. Returns the size of the
		/// file written, or 0 when there is no symbol or the file cannot be written.
		/// </summary>
		public int CreateQrMetaFile(int type, string fileName, int mode)
		{
			if (_image == null || string.IsNullOrEmpty(fileName)) {
				return 0;
			}
			try {
				_image.Save(fileName, ImageFormat.Png);
				return (int)new FileInfo(fileName).Length;
			}
			catch (Exception) {
				return 0;
			}
		}

		void ISupportInitialize.BeginInit()
		{
		}

		void ISupportInitialize.EndInit()
		{
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing) {
				ClearResult();
			}
			base.Dispose(disposing);
		}

		private static string StatusMessage(short status)
		{
			switch (status) {
				case StatusNoData: return "入力データがありません。";
				case StatusBadData: return "入力データをこのコード種別で作成できません。";
				case StatusUnsupported: return "このコード種別は作成できません。";
				case StatusDivided: return "分割シンボルは作成できません。";
				default: return "シンボルを作成できません。";
			}
		}

		private void ClearResult()
		{
			if (_image != null) {
				_image.Dispose();
				_image = null;
			}
			_dispString = string.Empty;
			_numCell = 0;
			_numRow = 0;
			_bstart = 0;
			_bend = 0;
			_imageWidth = 0;
			_imageHeight = 0;
		}

		private short Make()
		{
			ClearResult();
			_makeStatus = Encode();
			return _makeStatus;
		}

		private short Encode()
		{
			bool binary = _inputBytes != null;
			_textOrBinary = (short)(binary ? 1 : 0);
			// Bytes travel to ZXing as ISO-8859-1 characters, one per byte.
			string contents = binary ? Encoding.GetEncoding("ISO-8859-1").GetString(_inputBytes) : _inputData;
			if (string.IsNullOrEmpty(contents)) {
				return StatusNoData;
			}
			if (Divide2 > 1) {
				return StatusDivided;
			}
			BarcodeFormat format;
			if (!TryGetFormat(CodeType, out format)) {
				return StatusUnsupported;
			}

			string display = AddCheckCharacter(contents);
			string encoded = (CodeType == enumCodeType.EAN128) ? ToGs1Data(display) : display;

			double dpi = (CellUnit > 0) ? CellUnit : 96.0;
			int module = (CellPitch > 0) ? CellPitch : Math.Max(1, (int)Math.Round(dpi * DefaultModuleInch));

			BitMatrix matrix;
			try {
				matrix = EncodeMatrix(encoded, format, binary ? "ISO-8859-1" : TextCharset());
			}
			catch (Exception) {
				// ZXing refuses data its symbology cannot hold (WriterException, ArgumentException).
				return StatusBadData;
			}
			if (matrix == null) {
				return StatusBadData;
			}

			Bitmap image = (format == BarcodeFormat.QR_CODE || format == BarcodeFormat.DATA_MATRIX || format == BarcodeFormat.PDF_417)
				? Draw2D(matrix, format, module)
				: Draw1D(matrix, module, dpi);
			if (Mirror == enumOnOff.ON) {
				image.RotateFlip(RotateFlipType.RotateNoneFlipX);
			}
			switch ((((int)Rotate % 4) + 4) % 4) {
				case 1: image.RotateFlip(RotateFlipType.Rotate90FlipNone); break;
				case 2: image.RotateFlip(RotateFlipType.Rotate180FlipNone); break;
				case 3: image.RotateFlip(RotateFlipType.Rotate270FlipNone); break;
			}
			image.SetResolution((float)dpi, (float)dpi);

			_image = image;
			_imageWidth = (float)(image.Width * 96.0 / dpi);
			_imageHeight = (float)(image.Height * 96.0 / dpi);
			_dispString = display;
			return StatusOk;
		}

		private static bool TryGetFormat(enumCodeType codeType, out BarcodeFormat format)
		{
			switch (codeType) {
				case enumCodeType.QRCode: format = BarcodeFormat.QR_CODE; return true;
				case enumCodeType.DataMatrix: format = BarcodeFormat.DATA_MATRIX; return true;
				case enumCodeType.PDF417: format = BarcodeFormat.PDF_417; return true;
				case enumCodeType.Code128:
				case enumCodeType.CT_CODE128_Ex:
				case enumCodeType.EAN128: format = BarcodeFormat.CODE_128; return true;
				case enumCodeType.EAN13: format = BarcodeFormat.EAN_13; return true;
				case enumCodeType.EAN8: format = BarcodeFormat.EAN_8; return true;
				case enumCodeType.UPCA: format = BarcodeFormat.UPC_A; return true;
				case enumCodeType.UPCE: format = BarcodeFormat.UPC_E; return true;
				case enumCodeType.ITF: format = BarcodeFormat.ITF; return true;
				case enumCodeType.Codabar: format = BarcodeFormat.CODABAR; return true;
				case enumCodeType.Code39: format = BarcodeFormat.CODE_39; return true;
				case enumCodeType.Code93: format = BarcodeFormat.CODE_93; return true;
				case enumCodeType.MSI: format = BarcodeFormat.MSI; return true;
				case enumCodeType.Plessey: format = BarcodeFormat.PLESSEY; return true;
				default: format = BarcodeFormat.QR_CODE; return false;
			}
		}

		/// <summary>The character set of text input: the code page MbcsID, else UTF-8.</summary>
		private string TextCharset()
		{
			if (MbcsID == 932) {
				// The spelling ZXing checks before it uses the QR Kanji mode.
				return "Shift_JIS";
			}
			try {
				return Encoding.GetEncoding(MbcsID).WebName;
			}
			catch (Exception) {
				return "UTF-8";
			}
		}

		/// <summary>
		/// The symbol as a matrix of modules (one cell per module, no quiet zone; a 1D symbol is
		/// its first row).
		/// </summary>
		private BitMatrix EncodeMatrix(string contents, BarcodeFormat format, string charset)
		{
			var writer = new MultiFormatWriter();
			var hints = new Dictionary<EncodeHintType, object>();
			hints[EncodeHintType.MARGIN] = 0;

			switch (format) {
				case BarcodeFormat.QR_CODE:
					hints[EncodeHintType.CHARACTER_SET] = charset;
					hints[EncodeHintType.DISABLE_ECI] = true;
					if (QRversion <= 0) {
						hints[EncodeHintType.ERROR_CORRECTION] = ZXing.QrCode.Internal.ErrorCorrectionLevel.M;
						return writer.encode(contents, format, 1, 1, hints);
					}
					// A fixed version takes the highest level the data fits.
					hints[EncodeHintType.QR_VERSION] = (int)QRversion;
					Exception last = null;
					foreach (var level in new[] { ZXing.QrCode.Internal.ErrorCorrectionLevel.H, ZXing.QrCode.Internal.ErrorCorrectionLevel.Q,
												  ZXing.QrCode.Internal.ErrorCorrectionLevel.M, ZXing.QrCode.Internal.ErrorCorrectionLevel.L }) {
						hints[EncodeHintType.ERROR_CORRECTION] = level;
						try {
							return writer.encode(contents, format, 1, 1, hints);
						}
						catch (WriterException e) {
							last = e;
						}
					}
					throw last;

				case BarcodeFormat.PDF_417:
					hints[EncodeHintType.CHARACTER_SET] = charset;
					hints[EncodeHintType.DISABLE_ECI] = true;
					// Rows one module high; Draw2D gives them the height PDF417XYratio.
					hints[EncodeHintType.PDF417_ASPECT_RATIO] = 1;
					if (PDF417Colum > 0 || PDF417Row > 0) {
						int columns = Math.Max(1, Math.Min(30, (int)PDF417Colum));
						int rows = Math.Max(3, Math.Min(90, (int)PDF417Row));
						hints[EncodeHintType.PDF417_DIMENSIONS] = new ZXing.PDF417.Internal.Dimensions(
							PDF417Colum > 0 ? columns : 1, PDF417Colum > 0 ? columns : 30,
							PDF417Row > 0 ? rows : 3, PDF417Row > 0 ? rows : 90);
					}
					// ZXing turns the symbol a quarter when its shape and the asked size disagree;
					// a row of the symbol as written starts with the start pattern.
					BitMatrix wide = writer.encode(contents, format, 1, 1, hints);
					if (StartsWithPdf417Start(wide)) {
						return wide;
					}
					return writer.encode(contents, format, 1, 2, hints);

				case BarcodeFormat.CODE_128:
					if (CodeType == enumCodeType.EAN128) {
						hints[EncodeHintType.GS1_FORMAT] = true;
					}
					return writer.encode(contents, format, 1, 1, hints);

				default:
					return writer.encode(contents, format, 1, 1, hints);
			}
		}

		private static bool StartsWithPdf417Start(BitMatrix matrix)
		{
			const string start = "11111111010101000";
			if (matrix.Width < start.Length) {
				return false;
			}
			for (int x = 0; x < start.Length; x++) {
				if (matrix[x, 0] != (start[x] == '1')) {
					return false;
				}
			}
			return true;
		}

		/// <summary>
		/// The data with the check character the symbology takes when ChkDigit is ON (Code 39
		/// modulus 43, ITF modulus 10 weight 3, Codabar modulus 16, MSI modulus 10). ITF gets a
		/// leading zero when needed for an even number of digits, and Codabar the start/stop
		/// characters A...A when the data has none.
		/// </summary>
		private string AddCheckCharacter(string contents)
		{
			bool check = ChkDigit == enumOnOff.ON;
			switch (CodeType) {
				case enumCodeType.Code39:
					if (check) {
						int sum = 0;
						foreach (char c in contents) {
							int index = Code39Chars.IndexOf(c);
							if (index < 0) {
								// Full ASCII data: no check character.
								return contents;
							}
							sum += index;
						}
						return contents + Code39Chars[sum % 43];
					}
					return contents;

				case enumCodeType.ITF:
					if (!IsDigits(contents)) {
						return contents;
					}
					if ((contents.Length + (check ? 1 : 0)) % 2 != 0) {
						contents = "0" + contents;
					}
					return check ? contents + Modulus10(contents, 3) : contents;

				case enumCodeType.MSI:
					if (check && IsDigits(contents)) {
						return contents + Modulus10Luhn(contents);
					}
					return contents;

				case enumCodeType.Codabar:
					string upper = contents.ToUpperInvariant();
					if (!(upper.Length >= 2 && "ABCD".IndexOf(upper[0]) >= 0 && "ABCD".IndexOf(upper[upper.Length - 1]) >= 0)) {
						upper = "A" + upper + "A";
					}
					if (check) {
						int sum = 0;
						foreach (char c in upper) {
							int index = CodabarChars.IndexOf(c);
							if (index < 0) {
								return upper;
							}
							sum += index;
						}
						char digit = CodabarChars[(16 - sum % 16) % 16];
						return upper.Substring(0, upper.Length - 1) + digit + upper[upper.Length - 1];
					}
					return upper;

				default:
					return contents;
			}
		}

		private static bool IsDigits(string s)
		{
			foreach (char c in s) {
				if (c < '0' || c > '9') {
					return false;
				}
			}
			return true;
		}

		/// <summary>Modulus 10 with weights oddWeight, 1, oddWeight ... from the rightmost digit.</summary>
		private static char Modulus10(string digits, int oddWeight)
		{
			int sum = 0;
			for (int i = digits.Length - 1, n = 0; i >= 0; i--, n++) {
				sum += (digits[i] - '0') * ((n % 2 == 0) ? oddWeight : 1);
			}
			return (char)('0' + (10 - sum % 10) % 10);
		}

		/// <summary>Modulus 10 of MSI: the rightmost digit and every second one doubled, digit sums added.</summary>
		private static char Modulus10Luhn(string digits)
		{
			int sum = 0;
			for (int i = digits.Length - 1, n = 0; i >= 0; i--, n++) {
				int d = digits[i] - '0';
				if (n % 2 == 0) {
					d *= 2;
					if (d > 9) {
						d -= 9;
					}
				}
				sum += d;
			}
			return (char)('0' + (10 - sum % 10) % 10);
		}

		/// <summary>
		/// GS1-128 data written with the AIs in parentheses, "(01)04912345123459(10)ABC", becomes
		/// the AIs and values with FNC1 (ZXing's escape U+00F1) between the fields. Other data is
		/// sent as it is.
		/// </summary>
		private static string ToGs1Data(string s)
		{
			if (!s.StartsWith("(")) {
				return s;
			}
			var sb = new StringBuilder();
			int i = 0;
			while (i < s.Length) {
				if (s[i] == '(') {
					int close = s.IndexOf(')', i);
					if (close < 0) {
						return s;
					}
					if (sb.Length > 0) {
						sb.Append('\u00f1');
					}
					sb.Append(s, i + 1, close - i - 1);
					i = close + 1;
				}
				else {
					sb.Append(s[i]);
					i++;
				}
			}
			return sb.ToString();
		}

		private Bitmap NewImage(int width, int height)
		{
			var image = new Bitmap(Math.Max(1, width), Math.Max(1, height), PixelFormat.Format32bppArgb);
			using (Graphics g = Graphics.FromImage(image)) {
				g.Clear(ForeWColor);
			}
			return image;
		}

		/// <summary>
		/// A 2D symbol: module x module dots per cell (PDF417 rows PDF417XYratio modules high) and
		/// QuietZone modules on every side.
		/// </summary>
		private Bitmap Draw2D(BitMatrix matrix, BarcodeFormat format, int module)
		{
			int rowHeight = (format == BarcodeFormat.PDF_417) ? module * Math.Max(1, (int)PDF417XYratio) : module;
			int quiet = Math.Max(0, (int)QuietZone) * module;
			int width = matrix.Width * module + quiet * 2;
			int height = matrix.Height * rowHeight + quiet * 2;

			Bitmap image = NewImage(width, height);
			using (Graphics g = Graphics.FromImage(image))
			using (var brush = new SolidBrush(ForeBColor)) {
				for (int y = 0; y < matrix.Height; y++) {
					int x = 0;
					while (x < matrix.Width) {
						if (!matrix[x, y]) {
							x++;
							continue;
						}
						int run = x;
						while (run < matrix.Width && matrix[run, y]) {
							run++;
						}
						g.FillRectangle(brush, quiet + x * module, quiet + y * rowHeight, (run - x) * module, rowHeight);
						x = run;
					}
				}
			}

			_numCell = (short)matrix.Width;
			_numRow = (short)matrix.Height;
			_bstart = quiet;
			_bend = quiet + matrix.Width * module;
			return image;
		}

		/// <summary>
		/// A 1D symbol from the first row of the matrix: narrow elements module dots wide, wide ones
		/// NwRatio times that for the wide/narrow codes, bars widened by CellAdjust, BarHeight high,
		/// QuietZone modules left and right, guard bars and bearer bars as OptEANUPC/OptITF ask.
		/// </summary>
		private Bitmap Draw1D(BitMatrix matrix, int module, double dpi)
		{
			bool wideNarrow = CodeType == enumCodeType.Codabar || CodeType == enumCodeType.ITF
				|| CodeType == enumCodeType.Code39 || CodeType == enumCodeType.MSI;
			int wide = Math.Max(module + 1, (int)Math.Round(NwRatio * module, MidpointRounding.AwayFromZero));

			// Runs of one colour: their first module, length in modules and width in dots.
			var starts = new List<int>();
			var lengths = new List<int>();
			int x = 0;
			while (x < matrix.Width) {
				int end = x;
				while (end < matrix.Width && matrix[end, 0] == matrix[x, 0]) {
					end++;
				}
				starts.Add(x);
				lengths.Add(end - x);
				x = end;
			}

			int quiet = Math.Max(0, (int)QuietZone) * module;
			int barHeight = Math.Max(1, (int)Math.Round(BarHeight * dpi / 96.0, MidpointRounding.AwayFromZero));
			bool expand = OptEANUPC == enumOptEANUPC.EXPAND && (CodeType == enumCodeType.EAN13 || CodeType == enumCodeType.EAN8
				|| CodeType == enumCodeType.UPCA || CodeType == enumCodeType.UPCE);
			int guard = expand ? GuardExtension * module : 0;
			int bearer = (OptITF == enumOptITF.BEARER_BAR && CodeType == enumCodeType.ITF) ? BearerThickness * module : 0;

			// ZXing writes Plessey in units of a fifth of the narrow element.
			double perModule = (CodeType == enumCodeType.Plessey) ? module / 5.0 : module;
			var widths = new int[lengths.Count];
			int symbolWidth = 0;
			for (int i = 0; i < lengths.Count; i++) {
				widths[i] = (wideNarrow && lengths[i] > 1)
					? wide
					: Math.Max(1, (int)Math.Round(lengths[i] * perModule, MidpointRounding.AwayFromZero));
				symbolWidth += widths[i];
			}

			Bitmap image = NewImage(symbolWidth + quiet * 2, bearer * 2 + barHeight + guard);
			using (Graphics g = Graphics.FromImage(image))
			using (var brush = new SolidBrush(ForeBColor)) {
				int left = quiet;
				for (int i = 0; i < widths.Length; i++) {
					if (matrix[starts[i], 0]) {
						int height = barHeight + (IsGuardModule(starts[i], matrix.Width) ? guard : 0);
						g.FillRectangle(brush, left, bearer, Math.Max(1, widths[i] + CellAdjust), height);
					}
					left += widths[i];
				}
				if (bearer > 0) {
					g.FillRectangle(brush, 0, 0, image.Width, bearer);
					g.FillRectangle(brush, 0, bearer + barHeight, image.Width, bearer);
				}
			}

			_numCell = (short)matrix.Width;
			_numRow = 1;
			_bstart = quiet;
			_bend = quiet + symbolWidth;
			return image;
		}

		/// <summary>True when module index lies in a guard pattern of the EAN/UPC symbol.</summary>
		private bool IsGuardModule(int index, int modules)
		{
			int center;
			switch (CodeType) {
				case enumCodeType.EAN8: center = 31; break;
				case enumCodeType.UPCE: return index < 3 || index >= modules - 6;
				default: center = 45; break;
			}
			return index < 3 || index >= modules - 3 || (index >= center && index < center + 5);
		}
	}
}
