/*
 * Computes four black-bar widths and four white-space widths for a barcode type and keeps them in
 * shared static arrays. GetBarcodeWidth compares the current settings with a snapshot taken after
 * the last successful computation, and recomputes through GetBarcodeWidthIF only when something
 * differs. GetBarcodeWidthIF routes type IDs below KobetsuLib QR_CODE with a support flag of 0 or
 * above to the local ratio calculation in GetBarcodeWidth_NonAdjustDLL. All other cases go to
 * GetDllBarValue, which makes two native calls: one for a device adjustment value, then one for
 * the corrected widths. Media type, paper type, support flag, sheen flag, printer name and the
 * width arrays are static, so every instance shares them. Callers set these properties before
 * calling GetBarcodeWidth.
 */
using System;
using System.Diagnostics;
using System.Runtime.InteropServices;
using CFT = EvvoDex.Core.Parts.CFTBarcode;

namespace EvvoDex.Template
{
	/// <summary>
	/// バーコードのプロパティ取得クラス
	/// </summary>
	public class BarcodePropertyAdjuster
	{
		/// <summary>
		/// Type IDs stored as raw values; the QR_CODE array below holds them cast to uint.
		/// </summary>
		internal enum QR_BARCODE_TYPE
		{
			QR_CODE		= 0x09,	// QRコード
			MAXICODE	= 0x0A,	// マキシコード
			PDF_417		= 0x0B,	// PDF417
			DATA_MATRIX	= 0x0C,	// データマトリックス
			GS1_DATABAR	= 0x0D, // DataBar
		}

		private	static	uint[]	QR_CODE = {
			(uint)QR_BARCODE_TYPE.QR_CODE,
			(uint)QR_BARCODE_TYPE.MAXICODE,
			(uint)QR_BARCODE_TYPE.PDF_417,
			(uint)QR_BARCODE_TYPE.DATA_MATRIX,
			(uint)QR_BARCODE_TYPE.GS1_DATABAR
		};

		/// <summary>
		/// Only the high bit is set; GetDllBarValue sends this as the adjustment value when
		/// high-quality paper is on and the product type is not CARD_SE.
		/// </summary>
		private const uint CFPN_MEDIAOPTION_ON = 0x80000000; //メディアオプションをON
		private const uint CFPN_PRINTERTYPE_LABEL = 0x00000000;
		private const uint CFPN_PRINTERTYPE_CARD = 0x00000100;

		/// <summary>
		/// Per-instance settings filled through the properties below; BarTypeID can be set but not
		/// read back.
		/// </summary>
		private int adjustValue;
		private bool useHighQualityPaper;
		private uint barTypeID;
		private uint resulution;
		private uint black1;

		/// <summary>
		/// ライブラリ（CFTAPBAR.DLL）のバーコードの幅取得関数
		/// </summary>
		[DllImport("CFTAPBAR.dll", EntryPoint = "CFTGetBarcodeValue", CharSet = CharSet.Unicode)]
		private static extern bool GetBarcodeWidth(
			IntPtr inBar,
			IntPtr outBar
		);

		/// <summary>
		/// ライブラリ（CFTAPBAR.DLL）のバーコードユーザー指定プリンタオプション情報を取得する
		/// </summary>
		[DllImport("CFTAPBAR.dll", CharSet = CharSet.Unicode)]
		private static extern bool CFTGetDeviceBarcodeOption(
			IntPtr inBar,
			IntPtr outBarOption
		);

        /// <summary>
        /// Copied into unmanaged memory with StructureToPtr before CFTGetDeviceBarcodeOption.
        /// DriverName holds a Unicode HGlobal string that GetDllBarValue frees once the call
        /// returns.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        struct BarcodeOptionInfo
        {
            public IntPtr DriverName;   //[in] ドライバー名。CFTSetPrinterNameで指定。
            public bool MediaOtion;      //[in] メディアオプション
            public uint iAjdjustmentValue;       //[out]調整値
        }
        /// <summary>
        /// Structs default to sequential layout, so the fields reach GetBarcodeWidth (native
        /// CFTGetBarcodeValue) in declaration order.
        /// </summary>
        private struct TargetBarInfo
        {
            public uint mediaType;
            public uint paperType;
            public uint barType;
            public uint nallowBarSize;
            public int barAdjustValue;     //バーコード幅調整値
            public uint resulution;
        }
        /// <summary>
        /// In/out buffer for the native width call; on success its b1..b4 and w1..w4 fields are
        /// copied into blacks[0..3] and whites[0..3].
        /// </summary>
        private struct BarCorrectedValue
        {
            public int b1;
            public int b2;
            public int b3;
            public int b4;
            public int w1;
            public int w2;
            public int w3;
            public int w4;
        }

        public BarcodePropertyAdjuster()
        {
        }

        public struct AutoBarAdjustParam
        {
            public int adjustValue;
            public bool useHighQualityPaper;
        }
        
        //ターゲットバーコードの幅を得る
        private bool GetBarcodeWidthIF()
        {
            bool res = false;

            try
            {
                // Clears the shared arrays first. A failed native call therefore leaves zeros in
                // them rather than earlier widths, and so does a bar type the local switch does
                // not handle.
                for (int i = 0; i < blacks.Length; i++)
                {
                    blacks[i] = 0;
                }
                for (int i = 0; i < whites.Length; i++)
                {
                    whites[i] = 0;
                }

                //SQIP2対応dllでオーバーフローが発生する為、Non対応dllを使用
                if ((barTypeID < (int)KobetsuLib.BARCODE_DEFINE.QR_CODE)
                    && (iSupportBarAdujstValue > -1))
                {
                    // Taken only for type IDs below QR_CODE when the support flag is 0 or higher;
                    // any negative flag, and every 2D type, goes to the library at 127.
                    res = GetBarcodeWidth_NonAdjustDLL(
                            resulution,
                            (CFT.BarcodeTypes)barTypeID,
                            (int)black1,
                            blacks,
                            whites
                            );
                }
                else
                {
                    res = GetDllBarValue();
                }
            }
            catch (Exception e)
            {
                // An exception leaves res false, so GetBarcodeWidth neither marks the cache valid
                // nor saves the snapshot, and the next call tries again.
                CreateDebug.WriteLine(TraceLevel.Error, "# ERROR # GetBarcodeWidthIF() Error = " + e.ToString());
            }

            return res;
        }

        /// <summary>
        /// ライブラリを使用して、自動調整値と最高品質紙による黒白比を取得する。
        /// </summary>
        /// <returns>取得出来たらTrue</returns>
        private bool GetDllBarValue()
        {
            bool res = false;
            int adjustvalue = 0;
            // All pointers start as IntPtr.Zero, so the finally block can free them even when
            // allocation never happened; FreeHGlobal ignores a zero pointer.
            IntPtr pOption = IntPtr.Zero;
            IntPtr pValue = IntPtr.Zero;
            IntPtr pDriverName = IntPtr.Zero;

            try
            {
                //着信したバー情報の引渡し用構造体
                pDriverName = Marshal.StringToHGlobalUni(PrintDialogAction.GetPrinterInfo(PrinterName).pDriverName);
                // The driver name comes from the printer named by the static PrinterName, the same
                // name GetBarcodeWidth tracks for changes.
                var optionInfo = new BarcodeOptionInfo
                {
                    DriverName = pDriverName
                };

                if( useHighQualityPaper == true)
                {
                    optionInfo.MediaOtion = true;
                }
                else
                {
                    optionInfo.MediaOtion = false;
                }

                // 高品質紙ON時はdllの自動バー調整は使わない。
                optionInfo.iAjdjustmentValue = 0;

                // For CARD_SE the adjustment value stays 0. Otherwise high-quality paper sends
                // CFPN_MEDIAOPTION_ON; if it is off, adjustValue is sent cast to uint, so -2 goes
                // out as 0xFFFFFFFE.
                if (Program.pType != PRODUCT_TYPE.CARD_SE)
                {
                    if (false != useHighQualityPaper)
                    {
                        optionInfo.iAjdjustmentValue = CFPN_MEDIAOPTION_ON;
                    }
                    else
                    {
                        optionInfo.iAjdjustmentValue = (uint)adjustValue;
                    }
                }

                // fDeleteOld is false because the block was just allocated and holds no earlier
                // structure.
                pOption = Marshal.AllocHGlobal(Marshal.SizeOf(optionInfo));
                Marshal.StructureToPtr(optionInfo, pOption, false);

                // Out-buffer for one 32-bit adjustment value. It is read only when the call
                // reports success; otherwise adjustvalue is 0.
                pValue = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(Int32)));

                //API実行
                bool flg = CFTGetDeviceBarcodeOption(pOption, pValue);

                //取得した調整値
                adjustvalue = flg ? Marshal.ReadInt32(pValue) : 0;

                if (!flg)
                {
                    Console.WriteLine("ERROR_CFTGetDeviceBarcodeOption(){0}", adjustvalue);
                }
            }
            catch (Exception e)
            {
                // Whether the option query fails or throws, execution still reaches the width
                // query below, with adjustvalue left at 0.
                CreateDebug.WriteLine(TraceLevel.Error, "# ERROR # CFTGetDeviceBarcodeOption() Error = " + e.ToString());
            }
            finally
            {
                // The driver-name string is needed only during the option call, so it is freed
                // here together with both option buffers.
                Marshal.FreeHGlobal(pValue);
                Marshal.FreeHGlobal(pOption);
                Marshal.FreeHGlobal(pDriverName);
            }

            //バー情報の取得
            var barinfo = new TargetBarInfo
            {
                barType = barTypeID,
                mediaType = mediaType,
                nallowBarSize = black1,
                paperType = paperType,
                barAdjustValue = adjustvalue,
                resulution = resulution
            };
            // barinfo combines instance settings (type, black1, resolution), static media and
            // paper types, and the adjustment value just obtained.
            int barInfoSize = Marshal.SizeOf(barinfo);

            //--- ライブラリからバー幅を取得
            var barval = new BarCorrectedValue
            {
                b1 = 11,
                b2 = 11,
                b3 = 11,
                b4 = 11,
                w1 = 11,
                w2 = 11,
                w3 = 11,
                w4 = 11
            };

            // Every output field is preset to 11 and copied into pBarval, so the native buffer
            // starts with those values rather than uninitialised memory.
            int iBarValSize = Marshal.SizeOf(barval);

            IntPtr pBarinfo = IntPtr.Zero;
            IntPtr pBarval = IntPtr.Zero;
            try
            {
                pBarinfo = Marshal.AllocHGlobal(barInfoSize);
                pBarval = Marshal.AllocHGlobal(iBarValSize);

                Marshal.StructureToPtr(barinfo, pBarinfo, false);
                Marshal.StructureToPtr(barval, pBarval, false);

                //API実行
                res = GetBarcodeWidth(pBarinfo, pBarval);
                // Only a true result unpacks the buffer. On false the shared arrays keep the zeros
                // written by GetBarcodeWidthIF, and false is returned.
                if (res)
                {
                    var c = (BarCorrectedValue)Marshal.PtrToStructure(pBarval, typeof(BarCorrectedValue));//バー幅を取得

                    //黒白比データの取得
                    blacks[0] = c.b1;
                    blacks[1] = c.b2;
                    blacks[2] = c.b3;
                    blacks[3] = c.b4;
                    whites[0] = c.w1;
                    whites[1] = c.w2;
                    whites[2] = c.w3;
                    whites[3] = c.w4;
                }
            }
            catch (ArgumentException ex)
            {
                CreateDebug.WriteLine(TraceLevel.Error, "BarcodePropertyAdjuster.SetBarInfo() ArgumentException Error!!! {0}", ex.Message);

                // Both catch paths return false, and the finally block below still frees the two
                // buffers.
                return false;
            }
            catch (Exception ex)
            {
                CreateDebug.WriteLine(TraceLevel.Error, "BarcodePropertyAdjuster.SetBarInfo() Exception Error!!! {0}", ex.Message);

                return false;
            }
            finally
            {
                Marshal.FreeHGlobal(pBarinfo);
                Marshal.FreeHGlobal(pBarval);
            }

            return res;
        }

        /// <summary>
        /// 写真画像生成EXEにて取得する
        /// </summary>
        public int AdjustValue
        {
            get { return adjustValue; }
            set { adjustValue = value; }
        }

        /// <summary>
        /// 写真画像生成EXEにて取得する
        /// </summary>
        public bool UseHighQualityPaper
        {
            set { useHighQualityPaper = value; }
            get { return useHighQualityPaper; }
        }

        /// <summary>
        /// ターゲットバーコードタイプ番号
        /// </summary>
        public uint BarTypeID
        {
            set
            {
                barTypeID = value;
            }
        }

        /// <summary>
        /// 印刷解像度
        /// </summary>
        public uint Resulution
        {
            set
            {
                resulution = value;
            }
            get
            {
                return resulution;
            }
        }
        /// <summary>
        /// 1バー幅
        /// </summary>
        public uint Black1
        {
            set
            {
                black1 = value;
            }
            get
            {
                return black1;
            }
        }
        /// <summary>
        /// メディアタイプ
        /// </summary>
        public static uint MediaType
        {
            // Static and shared by all instances; read by both Enable methods and by the change
            // check in GetBarcodeWidth.
            set
            {
                mediaType = value;
            }
            get
            {
                return mediaType;
            }
        }

        /// <summary>
        /// バーコード調整値取得外部Exeの使用有無
        /// </summary>
        public static int ISupportBarAdujstValue
        {
            // Set to 1, it widens black1 in GetBarcodeWidth_NonAdjustDLL; any other value of 0 or
            // more is added to every white width there. A negative value sends all types to the
            // library, and -1 or -2 also make media, paper, adjustment, sheen and printer-name
            // changes force a recalculation.
            set
            {
                iSupportBarAdujstValue = value;
            }
            get
            {
                return iSupportBarAdujstValue;
            }
        }
        /// <summary>
        /// ペーパータイプ
        /// </summary>
        public static uint PaperType
        {
            set
            {
                paperType = value;
            }
            get
            {
                return paperType;
            }
        }

        /// <summary>
        /// Sheenカード印刷に変更があったかどうか
        /// </summary>
        public static bool IsSheenCard
        {
            // Read only by the change check in GetBarcodeWidth, and only on the branch guarded
            // there.
            get
            {
                return isSheenCard;
            }
            set
            {
                isSheenCard = value;
            }
        }

		/// <summary>
		/// Indexed by mediaType in GetBarAdjustEnable for values 2 through 8, because 1 is handled
		/// before it and 0 is excluded; only index 4 is true.
		/// </summary>
		private static readonly bool[]	mediaTypeBarAdjustEnable = {
				false, // 0
				false, // 1
				false, // 2	CFPN_MEDIATYPE_HEADTOHEAD 
				false, // 3
				true,  // 4	CFPN_MEDIATYPE_LQ_CARD
				false, // 5
				false, // 6
				false, // 7
				false, // 8	CFPN_MEDIATYPE_SHEEN_CARD
			};

		/// <summary>
		/// Snapshot of the inputs used in the last successful computation; GetBarcodeWidth writes
		/// it only after GetBarcodeWidthIF returns true.
		/// </summary>
		private static bool	hasCachedWidths = false;
		private static int	lastCall_adjustValue = 0;
		private static bool	lastCall_useHighQualityPaper = false;

		private static uint	lastCall_barTypeID		= 0;

		private static uint lastCall_resulution = 0;
		private static uint lastCall_black1 = 0;
		private static uint mediaType = 0;
		private static uint lastCall_mediaType = 0;

		/// <summary>
		/// Defaults to 0, which sends one-dimensional types to the local calculation and adds 0 to
		/// each white width.
		/// </summary>
		private static int iSupportBarAdujstValue = 0;
		private static int lastCall_isSupportBarAdujstDll = 0;

		private static uint paperType = 0;
		private static uint lastCall_paperType = 0;

		private static bool isSheenCard = false;
		private static bool lastCall_isSheenCard = false;

		private static string lastCall_PrinterName = "";

		/// <summary>
		/// Divisor for the black1 increase when the support flag is 1: 4 × 600 / 1200 = 2 dots at
		/// 600 dpi, 1 at 300 dpi and 4 at 1200 dpi.
		/// </summary>
		const int sqip2WhiteAddBaseDpi = 1200;

		/// <summary>
		/// Static arrays shared by all instances; GetBarcodeWidth hands callers clones of them.
		/// </summary>
		public static int[] blacks = new int[4];
		public static int[] whites = new int[4];

        /// <summary>
        /// Starts empty, matching lastCall_PrinterName, so an unset name does not count as a change
        /// on its own.
        /// </summary>
        private static string printername = string.Empty;

        /// <summary>
        /// バー幅調整をしたプリンタ名
        /// </summary>
        public static string PrinterName
        {
            get
            {
                return printername;
            }
            set
            {
                printername = value;
            }
        }

		/// <summary>
		/// Returns cached widths when nothing relevant changed, and recomputes otherwise.
		/// </summary>
		internal bool GetBarcodeWidth( out int[] _blacks, out int[] _whites )
		{
			bool	ret = false;
			bool	isUpdate = false;

			// Cloned before any recomputation, so the out arrays hold the current widths on a
			// cache hit and the earlier widths when recomputation fails.
			_blacks = (int[])blacks.Clone();
			_whites = (int[])whites.Clone();
			// The first call always recomputes, whatever the snapshot holds.
			if( false == hasCachedWidths ){
				isUpdate = true;
			}
			
			if (resulution != lastCall_resulution) {
				isUpdate = true;
			}
			if (barTypeID != lastCall_barTypeID) {
				isUpdate = true;
			}
			if (black1 != lastCall_black1) {
				isUpdate = true;
			}
			if (iSupportBarAdujstValue != lastCall_isSupportBarAdujstDll) {
				isUpdate = true;
			}
			// Media, paper, adjustment, high-quality paper, sheen and printer name count as
			// changes only when the support flag is -1 or -2, or the type ID is QR_CODE or above
			// (the library path, as in GetBarcodeWidthIF). Otherwise they never force a recalculation.
			if (iSupportBarAdujstValue == -1 || iSupportBarAdujstValue == -2 || barTypeID >= (int)KobetsuLib.BARCODE_DEFINE.QR_CODE) {
				if (mediaType != lastCall_mediaType) {
					isUpdate = true;
				}
				if (adjustValue != lastCall_adjustValue) {
					isUpdate = true;
				}
				if (useHighQualityPaper != lastCall_useHighQualityPaper) {
					isUpdate = true;
				}
				if (paperType != lastCall_paperType) {
					isUpdate = true;
				}
				if (isSheenCard != lastCall_isSheenCard) {
					isUpdate = true;
				}
				if (PrinterName != lastCall_PrinterName) {
					isUpdate = true;
				}
			}
			// On success both out arrays are re-cloned and the snapshot is saved. On failure false
			// is returned and nothing is saved.
			if (true == isUpdate) {
				ret = GetBarcodeWidthIF();
				if(ret){
					_blacks = (int[])blacks.Clone();
					_whites = (int[])whites.Clone();
					hasCachedWidths = true;

					lastCall_resulution = resulution;
					lastCall_barTypeID = barTypeID;
					lastCall_black1 = black1;
					lastCall_isSupportBarAdujstDll = iSupportBarAdujstValue;
					// The conditional inputs are saved under the same test used when comparing
					// them, so outside it they keep their earlier snapshot values.
					if (iSupportBarAdujstValue == -1 || iSupportBarAdujstValue == -2 || barTypeID >= (int)KobetsuLib.BARCODE_DEFINE.QR_CODE) {
						lastCall_mediaType = mediaType;
						lastCall_adjustValue = adjustValue;
						lastCall_useHighQualityPaper = useHighQualityPaper;
						lastCall_paperType = paperType;
						lastCall_isSheenCard = isSheenCard;
						lastCall_PrinterName = PrinterName;
					}
				}
			} else {
				// With no change detected, the cached widths are returned as valid without calling
				// the library.
				ret = true;
			}
			return	ret;
		}

		/// <summary>
		/// Returns false for CARD_SE and for four specific driver names. Otherwise it decides by
		/// mediaType: for 1, only paper types 1 and 2 qualify; 2 to 8 use the table; the extended
		/// KK media type is true; anything else is false.
		/// </summary>
		public static bool GetBarAdjustEnable()
		{
			bool bEnable = false;

            if (Program.pType == PRODUCT_TYPE.CARD_SE)
            {
                return false;
            }

			// Driver information is looked up for the static PrinterName, the same printer whose
			// driver name GetDllBarValue passes to the library.
			NileDevDefine.PRINTER_INFO_2 PrinterInfom = PrintDialogAction.GetPrinterInfo(PrinterName);

			if(PrinterInfom.pDriverName.CompareTo("Canon LX-P5500") == 0)
			{
			  return bEnable;
			}
			else if(PrinterInfom.pDriverName.CompareTo("Canon LX-P1500") == 0)
			{
			   return bEnable;
			}
			else if(PrinterInfom.pDriverName.CompareTo("Canon LX-P1300") == 0)
			{
			  return bEnable;
			}
			else if(PrinterInfom.pDriverName.CompareTo("Canon LX-P5600") == 0)
			{
			  return bEnable;
			}
			
			// Example: mediaType 4 reads the table and gives true, mediaType 8 gives false, and
			// mediaType 0 reaches only the KK comparison.
			if(mediaType == 1)
			{
				switch(paperType)
				{
					case 1:
					case 2:

						bEnable = true;
						break;
					default:
						bEnable = false;
						break;
				}
			}
			else if( 0 < mediaType && mediaType < mediaTypeBarAdjustEnable.Length )
			{
				bEnable = mediaTypeBarAdjustEnable[mediaType];
			}
			else if(mediaType == (uint)ReprintDataMaintenance.CFPN_MEDIATYPE_EX.MEDIATYPE_EX_KK)
			{
				bEnable = true;
			}

			return bEnable;
		}

		/// <summary>
		/// True only when the product type is not CARD_SE, mediaType is 1 and paperType is 0, 3 or
		/// 7.
		/// </summary>
		public static bool GetUseHighQualityPaperEnable()
		{
			bool retVal = false;
            if (Program.pType == PRODUCT_TYPE.CARD_SE)
            {
                return false;
            }

			if(mediaType == 1)
			{
				switch(paperType)
				{
					case 0:
					case 3:
					case 7:
						retVal = true;
						break;
				}
			}
			return retVal;
		}

		/// <summary>
		/// バーの幅を取得(dllを使用)
		/// </summary>
		public static bool GetBarcodeWidth_NonAdjustDLL(
			uint resulution,
			CFT.BarcodeTypes barTypeID,
			int black1,
			int[] blacks,
			int[] whites
		)
		{
			// The parameters hide the instance fields of the same names. The static support flag
			// becomes the white offset, so flag 2 with black1 3 on Code39 gives blacks 3, 6, 9, 12
			// and whites 5, 8, 11, 14.
			int iBarValueAddWhile = iSupportBarAdujstValue;

			// With flag 1 the black width grows and the white offset drops to 0: at 600 dpi black1
			// 3 becomes 5, giving blacks and whites 5, 10, 15, 20.
			if (iSupportBarAdujstValue == 1) 
			{
				black1 += (int)(4 * resulution) / sqip2WhiteAddBaseDpi;
				iBarValueAddWhile = 0;
			}

			//バー種別に応じて黒白比取得
			switch(barTypeID)
			{
				case CFT.BarcodeTypes.Code39:
				case CFT.BarcodeTypes.Jan8:
				case CFT.BarcodeTypes.Jan13:
				case CFT.BarcodeTypes.UpcA:
				case CFT.BarcodeTypes.UpcE:
				case CFT.BarcodeTypes.Code128:
				case CFT.BarcodeTypes.Ean128:
					blacks[0] = black1;
					blacks[1] = blacks[0] * 2;
					blacks[2] = blacks[0] * 3;
					blacks[3] = blacks[0] * 4;

					whites[0] = blacks[0] + iBarValueAddWhile;//変位ならば、0
					whites[1] = blacks[1] + iBarValueAddWhile;//変位ならば、0
					whites[2] = blacks[2] + iBarValueAddWhile;//変位ならば、0
					whites[3] = blacks[3] + iBarValueAddWhile;//変位ならば、0
					break;

				// The wide element is 2.5 times the narrow one, truncated: black1 3 gives 7.
				// Entries 2 and 3 are zero because only two widths are used.
				case CFT.BarcodeTypes.Itf:
				case CFT.BarcodeTypes.Nw7:
                    blacks[0] = black1;
                    blacks[1] = (int)(blacks[0] * 2.5);
                    blacks[2] = 0;
                    blacks[3] = 0;
                    whites[0] = blacks[0] + iBarValueAddWhile;//変位ならば、0
                    whites[1] = blacks[1] + iBarValueAddWhile;//変位ならば、0
                    whites[2] = 0;
                    whites[3] = 0;
                    break;
			}

			// Always returns true; a type outside both case groups leaves the arrays as the caller
			// passed them.
			return true;
		}
	}
}
