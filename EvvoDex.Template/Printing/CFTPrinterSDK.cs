/*
 * Wraps the native printer SDK exported by CF2WRAP.dll behind one printer handle that
 * CFTOpenPrinter stores and CFTClosePrinter releases. Every instance method passes that shared
 * handle to the native side, so a printer must be opened before the setting methods are useful.
 * Cutter, overlay, media type and page order settings are read and written through the generic get
 * and set parameter calls. Each of these first queries the size the SDK expects, checks it against
 * the marshaled size of the managed value, and only then copies a structure through an unmanaged
 * buffer. Static helpers turn media and paper type codes into Japanese display text.
 */
using System;
using System.Drawing.Printing;
using System.Runtime.InteropServices;
using System.Diagnostics;

using EvvoDex.Core.Common;
using EvvoDex.Library.Controls;
using EvvoDex.Core.Parts;
using EvvoDex.Library.Barcode.Fx20;

using EvvoDex.Template.Common;

namespace EvvoDex.Template.Printing {

	/// <summary>
	/// Several methods that build structures return false at once when the handle is zero, while
	/// the thin CFT* wrappers pass whatever handle is stored, including zero.
	/// </summary>
	public class CFTPrinterSDK {

		private const uint MCC4_MEDIA_C = 1;
		private const uint MCC4_MEDIA_G = 2;
		private const uint MCC4_MEDIA_H = 3;
		private const uint MCC4_MEDIA_S = 4;
		private const uint MCC4_MEDIA_W = 5;
		private const uint MCC4_MEDIA_P = 6;
		private const uint MCC4_MEDIA_J = 7;
		private const uint MCC4_MEDIA_F = 8;

		#region "PAPER_TYPE定義"
		/// <summary>
		/// These are the same codes that GetPaperTypeText switches on; each RFID variant is its
		/// base code plus 0x10, for example 0x03 becomes 0x13, and the non-label kinds start at
		/// 0x80.
		/// </summary>
		public const uint PAPER_TYPE_LABELGAP = 0x00;
		public const uint PAPER_TYPE_TAGMAKER = 0x01;
		public const uint PAPER_TYPE_TAGNOTOF = 0x02;
		public const uint PAPER_TYPE_LABELMAKER = 0x03;
		public const uint PAPER_TYPE_TAGHOLE = 0x04;
		public const uint PAPER_TYPE_WRISTBANDSTD = 0x05;
		public const uint PAPER_TYPE_WRISTBANDTHIN = 0x06;
		public const uint PAPER_TYPE_LABELNOTOF = 0x07;
		public const uint PAPER_TYPE_LABELGAP_RFID = 0x10;
		public const uint PAPER_TYPE_TAGMAKER_RFID = 0x11;
		public const uint PAPER_TYPE_LABELMAKE_RFID = 0x13;
		public const uint PAPER_TYPE_CARD = 0x80;
		public const uint PAPER_TYPE_THICK = 0x81;
		public const uint PAPER_TYPE_ENVELOPE = 0x82;
		public const uint PAPER_TYPE_STHICK = 0x83;
		#endregion

        /// <summary>
        /// Members run from 1 to 8 in order, which lines up with the indexes of mediaTypeTextLabel,
        /// so DMMEDIA_GOSEI (4) reads entry 4.
        /// </summary>
        public enum DMMEDIA
        {
            DMMEDIA_MATCOAT = 1,
            DMMEDIA_GLOSSYCARD,
            DMMEDIA_SGLOSSYCARD,
            DMMEDIA_GOSEI,
            DMMEDIA_WHITEPET,
            DMMEDIA_NORMAL_PAPER,
            DMMEDIA_INKJET,
            DMMEDIA_ENVELOPE
        }

		/// <summary>
		/// Index 0 is an empty placeholder; GetMediaTypeText only reads indexes above 0, so it is
		/// never returned.
		/// </summary>
		static readonly string[] mediaTypeTextLabel = { "", "マットコート紙", "光沢紙", "強光沢紙", "合成紙", "白PET", "普通紙(IJPPC)", "インクジェットはがき", "封筒" };

        public IntPtr hPrinter { get { return _hPrinter; } }
        /// <summary>
        /// Zero means no printer is open; it is set only by CFTOpenPrinter and cleared by
        /// CFTClosePrinter.
        /// </summary>
        private IntPtr _hPrinter = IntPtr.Zero;

        #region CommonMethods

        /// <summary>
        /// Every import targets CF2WRAP.dll with Unicode strings and the stdcall convention; only
        /// ResetDC, WriteTestPrint and CheckSupportPrinter take no SDK printer handle.
        /// </summary>
        [DllImport("CF2WRAP.dll", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall, EntryPoint = ("CFTResetDC"))]
        private static extern bool CftSdkResetDC(IntPtr hDc, IntPtr pDev);

        [DllImport("CF2WRAP.dll", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall, EntryPoint = ("CFTOpenPrinter"))]
        private static extern IntPtr CftSdkOpenPrinter(string lpctPrinterName);
        [DllImport("CF2WRAP.dll", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall, EntryPoint = ("CFTClosePrinter"))]
        private static extern bool CftSdkClosePrinter(IntPtr hPrinter);
        /// <summary>
        /// Callers use the get and set parameter calls twice: first with a null buffer and size 0
        /// so the SDK fills lpdwNeeded, then with a buffer of that size.
        /// </summary>
        [DllImport("CF2WRAP.dll", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall, EntryPoint = ("CFTGetPrinterParameters"))]
        private static extern bool CftSdkGetPrinterParameters(IntPtr hPrinter, uint dwParameterID, IntPtr lpvData, uint dwDataSize, ref uint lpdwNeeded, ref uint lpdwDataType);
        [DllImport("CF2WRAP.dll", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall, EntryPoint = ("CFTSetPrinterParameters"))]
        private static extern bool CftSdkSetPrinterParameters(IntPtr hPrinter, uint dwParameterID, IntPtr lpvData, uint dwDataSize, ref uint lpdwNeeded);

        [DllImport("CF2WRAP.dll", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall, EntryPoint = ("CFTDispCCPD"))]
        private static extern bool CftSdkDispCCPD(IntPtr hPrinter, IntPtr hWnd, uint dwPaperSize);
        [DllImport("CF2WRAP.dll", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall, EntryPoint = ("CFTSetPaperInfo"))]
        private static extern bool CftSdkSetPaperInfo(IntPtr hPrinter, [In] ref NileDevDefine.PAPERINFO lpPaperInfo);
        [DllImport("CF2WRAP.dll", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall, EntryPoint = ("CFTGetPaperSizePixel"))]
        private static extern bool CftSdkGetPaperSizePixel(IntPtr hPrinter, ref NileDevDefine.PointL poPaperSize, ref NileDevDefine.PointL poPageSize, ref NileDevDefine.PointL poMarginSize);
        [DllImport("CF2WRAP.dll", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall, EntryPoint = ("CFTGetPapers"))]
        private static extern bool CftSdkGetPapers(IntPtr hPrinter, IntPtr lpBuff, uint dwBufferSize, ref uint lpdwNeeded);
        [DllImport("CF2WRAP.dll", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall, EntryPoint = ("CFTSetDEVMODE"))]
        private static extern bool CftSdkSetDEVMODE(IntPtr hPrinter, IntPtr lpvDevmodeIn, uint dwDevmodeSize, ref uint lpdwNeeded);
        [DllImport("CF2WRAP.dll", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall, EntryPoint = ("CFTGetDEVMODE"))]
        private static extern bool CftSdkGetDEVMODE(IntPtr hPrinter, IntPtr lpvDevmodeOut, uint dwDevmodeSize, ref uint lpdwNeeded);
        [DllImport("CF2WRAP.dll", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall, EntryPoint = ("CFTEscapeRFID"))]
        private static extern bool CftSdkEscapeRFID(IntPtr hPrinter, IntPtr hDC, IntPtr lpbyRFIDData, uint dwRFIDDataSize, uint dwStartBlockNo);
        [DllImport("CF2WRAP.dll", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall, EntryPoint = ("CFTExtEscapeRFID"))]
        private static extern bool CftSdkExtEscapeRFID(IntPtr hPrinter, IntPtr hDC, IntPtr lpbyRFIDData, uint dwRFIDDataSize, uint dwStartBlockNo, IntPtr lpcftExtraArea);
        [DllImport("CF2WRAP.dll", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall, EntryPoint = ("CFTEscapeBase"))]
        private static extern bool CftSdkEscapeBase(IntPtr hPrinter, IntPtr hDC, uint dwEscapeID, IntPtr lpbyInData, uint dwInDataSize);

        [DllImport("CF2WRAP.dll", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall, EntryPoint = ("CFTGetPaperInfo"))]
        private static extern bool CftSdkGetPaperInfo(IntPtr hPrinter, uint dwPaperSize, IntPtr lpPaperInfoInDataSize);

        [DllImport("CF2WRAP.dll", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall, EntryPoint = ("CFTWriteTestPrint"))]
        private static extern bool CftSdkWriteTestPrint(string lptPrinterName, uint dwTestPattern, uint dwPrintNum, ref NileDevDefine.PAPERINFO lpPaperInfo);

        [DllImport("CF2WRAP.dll", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall, EntryPoint = ("CFTCheckSupportPrinter"))]
        private static extern bool CftSdkCheckSupportPrinter(string lpctPrinterName);
        
        #endregion

		#region Member Methods

		/// <summary>
		/// カッター情報（現在値）を取得します。
		/// </summary>
		/// <param name="lblInfo">取得値が格納されます。</param>
		/// <returns>取得成功の場合True 取得失敗の場合False</returns>
		internal bool GetLabelCutter(ref NileDevDefine.CUTINFO lblInfo) {
			if(_hPrinter == IntPtr.Zero) return false;
			bool bRet = false;
			uint needed = 0;
			uint dataType = 0;
			// This first call passes no buffer and only fills needed; its return value is ignored.
			CFTGetPrinterParameters(15,
				IntPtr.Zero, 0, ref needed, ref dataType);
			uint sizeToNeeded = (uint)Marshal.SizeOf(lblInfo);
			// A size that differs from the managed CUTINFO means the layouts do not match, so
			// nothing is read and false is returned.
			if(needed == sizeToNeeded) {
				IntPtr pData = Marshal.AllocHGlobal((int)sizeToNeeded);
				if(pData != IntPtr.Zero) {
					bRet = CFTGetPrinterParameters(
						15,
						pData, sizeToNeeded, ref needed, ref dataType);
					if(bRet) {
						lblInfo = (NileDevDefine.CUTINFO)Marshal.PtrToStructure(pData, typeof(NileDevDefine.CUTINFO));
					}
				}
				// This runs even when allocation gave zero; FreeHGlobal does nothing for a zero
				// pointer.
				Marshal.FreeHGlobal(pData);
			}
			return bRet;
		}

		/// <summary>
		/// カッター情報（現在値）を設定します。
		/// </summary>
		/// <param name="labelInfo">設定値を格納した情報。</param>
		/// <param name="cutNum">カット枚数。※ギャップラベル設定時のみ。それ以外はダミー</param>
		/// <param name="formCut">帳票カットにするかどうか。</param>
		/// <returns>成功した場合True 失敗した場合False</returns>
		internal bool SetLabelCutter(CustomSettingInfo labelInfo, uint cutNum, bool formCut) {
			if(_hPrinter == IntPtr.Zero) return false;
			uint needed = 0;
			CFTSetPrinterParameters(
				15, IntPtr.Zero, 0, ref needed);
            // A fresh structure starts with every field zero, so the cutting mode built below
            // accumulates its flags starting from 0.
            NileDevDefine.CUTINFO val = new NileDevDefine.CUTINFO();
            uint sizeToNeeded = (uint)Marshal.SizeOf(val);
			bool bRet = false;
			if(needed == sizeToNeeded) {
				IntPtr pData = IntPtr.Zero;
				// Any exception in this block is swallowed, leaving bRet false, and the finally
				// block still frees the buffer.
				try {
					uint byBlockNum = 0;
					uint interval = 0;
					// Example: in-job cutting by group with inner cuts and cutNum 5 gives a block
					// count of 5 and a page interval of 1, while page units with cutNum 3 give a
					// block count of 0 and an interval of 3.
					if(labelInfo.BJobMiddle) {
						if(labelInfo.BGroupUnit) {
							byBlockNum = 0;
							interval = 1;
							if(labelInfo.BGroupInnerCut) {
								byBlockNum = cutNum;
							}
						} else if(labelInfo.BPageUnit) {
							byBlockNum = 0;
							interval = cutNum;
						} else if(labelInfo.BRecordUnitCut) {
							byBlockNum = 0;
							interval = 1;
							if(labelInfo.BRecordInnerCut) {
								byBlockNum = cutNum;
							}
						}
					} else {
						if(labelInfo.BFormCut) {
							byBlockNum = 0;
							interval = cutNum;
						}
					}

					//帳票カット時は上記のバリエーションを無視する。
					if(formCut) {
						// This overrides every branch above, so with formCut set and cutNum 4 the
						// result is always block 0 and interval 4.
						byBlockNum = 0;
						interval = cutNum;
					}
					pData = Marshal.AllocHGlobal((int)sizeToNeeded);
					if(pData != IntPtr.Zero) {
						// The interval fields are written even when cutting is off, but the
						// cutting mode is then forced to 0.
						int iOnOff = (labelInfo.LabelCut) ? 1 : 0;
                        val.dwCutterMode = (uint)iOnOff;  //カッター制御状態 0:カッター制御無効 1:カッター制御有効
						val.dwCutIntervalByPiece = byBlockNum; //カット枚数（ブロック間隔）
						val.dwCutIntervalByPage = interval; //N枚ごとのカット制御（ページ間隔）

						if(labelInfo.LabelCut) {
							// Each checked cut position sets its mode value as a flag.
							// Positions that map to the same value, such as the three that map to
							// 4096, set that flag only once.
							for(int i = 0; i < labelInfo.BCutPositionList.Length; i++) {
								if(labelInfo.BCutPositionList[i]) {
									val.dwJobCuttingMode |= this.GetModeValue(i);
								}
							}
							// Sets 256 and 4096 alongside any values already set from the
							// position list.
							if(labelInfo.BRecordInnerCut) {
								val.dwJobCuttingMode |= 256;
								val.dwJobCuttingMode |= 4096;
							}

							if(labelInfo.BFormCut && !labelInfo.BJobMiddle) {
								val.dwJobCuttingMode |= PAPER_TYPE_LABELGAP_RFID;
							}

							//帳票カット ここで例外はない
							if(formCut) {
								//帳票カット
								val.dwJobCuttingMode = 32;
							}
						} else {
							val.dwJobCuttingMode = 0; //オプション設定例外カット無し
						}
						// The buffer was just allocated and holds no earlier structure, so there
						// is nothing to free before writing.
						Marshal.StructureToPtr(val, pData, false);
						bRet = CFTSetPrinterParameters(
							15, pData, sizeToNeeded, ref needed);
					}
				} catch(Exception) {
				} finally {
					if(pData != IntPtr.Zero) Marshal.FreeHGlobal(pData);
				}
			}
			return bRet;
		}

		/// <summary>
		/// Maps a cut position index to the flag bit OR-ed into dwJobCuttingMode; any index that
		/// matches none of the listed modes adds 0.
		/// </summary>
		private uint GetModeValue(int index) {
			// Enum.Parse accepts a numeric string, so the index is converted straight to the
			// CUT_MODE with that value, even one the enum does not define.
			CUT_MODE mode = (CUT_MODE)Enum.Parse(typeof(CUT_MODE), index.ToString());
			if(mode == CUT_MODE.CUT_AFTERJOB) {
				return 2;
			} else if(mode == CUT_MODE.CUT_INJOB_BEGINNING) {
				return 1;
			} else if(mode == CUT_MODE.CUT_INJOB_CUTINGROUP || mode == CUT_MODE.CUT_INJOB_RECORD || mode == CUT_MODE.CUT_INJOB_CUTINRECORD) {
				return 4096;
			} else if(mode == CUT_MODE.CUT_INJOB_DIRECT) {
				return 32;
			} else if(mode == CUT_MODE.CUT_INJOB_DRV) {
				return 16;
			} else if(mode == CUT_MODE.CUT_INJOB_GROUP_PRINT) {
				return 256;
			}
			return 0;
		}

		/// <summary>
		/// 上書きモードを設定します。
		/// </summary>
		/// <param name="ps">動作させるプリンタのPrinterSettings</param>
		/// <param name="overlayMode">上書きモード uint8:0~7</param>
		/// <param name="ovlFormTitle">保存フォーム名</param>
		/// <param name="ovlFormFileName">保存ファイル名</param>
		/// <param name="ovlFormId">フォームID</param>
		/// <param name="ovlFormIdFix">フォームID固定に対する設定値 0:固定しない(FormID 0-35) 1:固定する(FormId0)</param>
		/// <param name="autoDeleteFormFile">一時ファイルの自動削除 0:一時ファイルは削除しない 1:一時ファイルを削除する</param>
		/// <returns></returns>
		public bool SetOverlay(PrinterSettings ps, int overlayMode, string ovlFormTitle, 
			string ovlFormFileName, int ovlFormId, bool ovlFormIdFix, bool autoDeleteFormFile) {
			if(_hPrinter == IntPtr.Zero) return false;
			// Both strings must be non-null, since their Length is read; a title over 32
			// characters or a file name over 260 is rejected before any SDK call.
			if(ovlFormTitle.Length > 32 || ovlFormFileName.Length > 260) {
				return false;
			}
			bool bRet = false;
			uint needed = 0;
			this.CFTSetPrinterParameters(16,
				IntPtr.Zero, 0, ref needed);
            NileDevDefine.OVERLAYINFO val = new NileDevDefine.OVERLAYINFO();

            uint sizeToNeeded = (uint)Marshal.SizeOf(val);
			if(needed == sizeToNeeded) {
				IntPtr pData = Marshal.AllocHGlobal((int)sizeToNeeded);
				if(pData != IntPtr.Zero) {
					// The overlay type starts at 0 and only modes 2, 3, 6 and 7 change it.
					val.dwOvlOverlayType = 0;
					// Example: mode 3 and mode 6 both give print mode 2 with overlay type 2, while
					// modes 0, 4 and any value outside 0 to 7 all give print mode 0 with type 0.
					switch(overlayMode) {
						case 0: //0:オーバーレイ印刷無し
							val.dwOvlPrintMode = 0;
							break;
						case 1: //1:仮登録し、印刷する
							val.dwOvlPrintMode = 1;
							break;
						case 2: // 2:1で、一時ファイル削除しない
							val.dwOvlPrintMode = 2;
							val.dwOvlOverlayType = 1;
							break;
						case 3: //3:2で、フォームIDを0固定する
							val.dwOvlPrintMode = 2;
							val.dwOvlOverlayType = 2;
							break;
						case 4: //4:本登録し、印刷する
							val.dwOvlPrintMode = 0;
							break;
						case 5: //5:4で、本登録を行う
							val.dwOvlPrintMode = 1;
							break;
						case 6: //6:本登録で、フォームIDを0固定する
							val.dwOvlPrintMode = 2;
							val.dwOvlOverlayType = 2;
							break;
						case 7: //7:本登録で、フォームIDを0固定し、次回印刷以降フォームID 0固定文書として使用する
							val.dwOvlPrintMode = 2;
							val.dwOvlOverlayType = 1;
							break;
						default:
							val.dwOvlPrintMode = 0;
							break;
					}
					val.lptcOvlFormTitle = ovlFormTitle; //保存フォーム名
					val.lptcOvlFormFileName = ovlFormFileName; //保存ファイル名
					val.dwOvlFormId = (uint)ovlFormId; //本登録するフォームID (0 - 35)
					val.bOvlFormIdFix = ovlFormIdFix; //FormId0への固定
					val.bAutoDeleteFormFile = autoDeleteFormFile; //フォームファイル自動削除
					Marshal.StructureToPtr(val, pData, false);
					bRet = this.CFTSetPrinterParameters(16,
						pData, sizeToNeeded, ref needed);
					Marshal.FreeHGlobal(pData);
				}
			}
			return bRet;
		}

		/// <summary>
		/// 上書きモードを取得した段階の状態に戻します。
		/// </summary>
		/// <param name="ovlInfo">GetOverlayで取得した構造体。</param>
		internal void ResetOverlay(NileDevDefine.OVERLAYINFO ovlInfo) {
			// Intended to write back a structure from GetOverlay unchanged; it does not check the
			// handle and gives no result, so a failure goes unreported.
			uint needed = 0;
			this.CFTSetPrinterParameters(16, IntPtr.Zero, 0, ref needed);
			uint sizeToNeeded = (uint)Marshal.SizeOf(ovlInfo);
			if(needed == sizeToNeeded) {
				IntPtr pData = Marshal.AllocHGlobal((int)sizeToNeeded);
				if(pData != IntPtr.Zero) {
					Marshal.StructureToPtr(ovlInfo, pData, false);
					this.CFTSetPrinterParameters(
						16, pData, sizeToNeeded, ref needed);
					Marshal.FreeHGlobal(pData);
				}
			}
		}

		/// <summary>
		/// 上書きモードの情報を取得します。
		/// </summary>
		/// <param name="ovlInfo">取得値が格納されます。</param>
		/// <returns>取得成功の場合True 取得失敗の場合False</returns>
		public bool GetOverlay(ref NileDevDefine.OVERLAYINFO ovlInfo) {
			// The structure read here is what ResetOverlay later writes back to restore the
			// earlier overlay state.
			if(_hPrinter == IntPtr.Zero) return false;
			bool bRet = false;
			uint needed = 0;
			uint dataType = 0;
			this.CFTGetPrinterParameters(16,
				IntPtr.Zero, 0, ref needed, ref dataType);
			uint sizeToNeeded = (uint)Marshal.SizeOf(ovlInfo);
			if(needed == sizeToNeeded) {
				IntPtr pData = Marshal.AllocHGlobal((int)sizeToNeeded);
				if(pData != IntPtr.Zero) {
					bRet = this.CFTGetPrinterParameters(
						16,
						pData, sizeToNeeded, ref needed, ref dataType);
					if(bRet) {
						ovlInfo = (NileDevDefine.OVERLAYINFO)Marshal.PtrToStructure(pData, typeof(NileDevDefine.OVERLAYINFO));
					}
				}
				Marshal.FreeHGlobal(pData);
			}
			return bRet;
		}

		/// <summary>
		/// プリンタ操作用のハンドルを取得します。
		/// </summary>
		/// <param name="lpctPrinterName"></param>
		/// <returns></returns>
		public bool CFTOpenPrinter(string lpctPrinterName) {
			// Overwrites the stored handle with the native result; a zero result means the open
			// failed.
			_hPrinter = CFTPrinterSDK.CftSdkOpenPrinter(lpctPrinterName);
			return (_hPrinter != IntPtr.Zero);
		}
		/// <summary>
		/// プリンタ操作用のハンドルを解放します。
		/// </summary>
		/// <returns></returns>
		public bool CFTClosePrinter() {
			bool bRet = false;
			if(_hPrinter != IntPtr.Zero) {
				bRet = CFTPrinterSDK.CftSdkClosePrinter(_hPrinter);
				// The handle is cleared even if the native close reports failure, so a second call
				// returns false without calling the SDK.
				_hPrinter = IntPtr.Zero;
			}
			return bRet;
		}
		/// <summary>
		/// The thin wrappers below add only the stored handle and pass every other argument and the
		/// result straight through.
		/// </summary>
		public bool CFTGetPrinterParameters(uint dwParameterID, IntPtr lpvData, uint dwDataSize, ref uint lpdwNeeded, ref uint lpdwDataType) {
			return CFTPrinterSDK.CftSdkGetPrinterParameters(_hPrinter, dwParameterID, lpvData, dwDataSize, ref lpdwNeeded, ref lpdwDataType);
		}
		public bool CFTSetPrinterParameters(uint dwParameterID, IntPtr lpvData, uint dwDataSize, ref uint lpdwNeeded) {
			return CFTPrinterSDK.CftSdkSetPrinterParameters(_hPrinter, dwParameterID, lpvData, dwDataSize, ref lpdwNeeded);
		}
		public bool CFTDispCCPD(IntPtr hWnd, uint dwPaperSize) {
			return CFTPrinterSDK.CftSdkDispCCPD(_hPrinter, hWnd, dwPaperSize);
		}
		public bool CFTSetPaperInfo([In] ref NileDevDefine.PAPERINFO lpPaperInfo) {
			return CFTPrinterSDK.CftSdkSetPaperInfo(_hPrinter, ref lpPaperInfo);
		}
		public bool CFTGetPaperSizePixel(ref NileDevDefine.PointL poPaperSize, ref NileDevDefine.PointL poPageSize,
				ref NileDevDefine.PointL poMarginSize) {
			return CFTPrinterSDK.CftSdkGetPaperSizePixel(_hPrinter, ref poPaperSize,  ref poPageSize,  ref poMarginSize);
		}
		/// <summary>
		/// Unlike the other parameter reads, needed here is taken as a number of PAPERS_ID entries,
		/// not bytes, so the buffer is entry size times needed.
		/// </summary>
		public bool CFTGetPapers(out NileDevDefine.PAPERS_ID[] papersID) {
			papersID = null;
			uint needed = 0;
			bool ret = CftSdkGetPapers(_hPrinter, IntPtr.Zero, 0, ref needed);
			// If the first call fails or reports no entries, papersID stays null; with zero
			// entries the result can still be true.
			if(ret && needed > 0) {
				uint unitSize = (uint)Marshal.SizeOf(typeof(NileDevDefine.PAPERS_ID));
				uint sizeToNeeded = unitSize * needed;
				IntPtr pBf = Marshal.AllocHGlobal((int)sizeToNeeded);
				ret = CftSdkGetPapers(_hPrinter, pBf, sizeToNeeded, ref needed);
				if(ret) {
					papersID = new NileDevDefine.PAPERS_ID[needed];
					// The address is widened to 64 bits so the offsets work for either pointer
					// size; with entry size S, entry i is read at offset i times S.
					long pBase = pBf.ToInt64();
					long unit = 0;
					for(int i = 0; i < needed; i++) {
						IntPtr bufp = new IntPtr(pBase + unit);
						unit += Marshal.SizeOf(typeof(NileDevDefine.PAPERS_ID));
						papersID[i] = (NileDevDefine.PAPERS_ID)Marshal.PtrToStructure(bufp, typeof(NileDevDefine.PAPERS_ID));
					}
				}
				Marshal.FreeHGlobal(pBf);
			}
			return ret;
		}
		public bool CFTSetDEVMODE(IntPtr lpvDevmodeIn, uint dwDevmodeSize, ref uint lpdwNeeded) {
			return CFTPrinterSDK.CftSdkSetDEVMODE(this._hPrinter, lpvDevmodeIn, dwDevmodeSize, ref lpdwNeeded);
		}
		public bool CFTGetDEVMODE(IntPtr lpvDevmodeOut, uint dwDevmodeSize, ref uint lpdwNeeded) {
			return CFTPrinterSDK.CftSdkGetDEVMODE(this._hPrinter, lpvDevmodeOut, dwDevmodeSize, ref lpdwNeeded);
		}
		public bool CFTEscapeRFID(IntPtr hDC, IntPtr lpbyRFIDData, uint dwRFIDDataSize, uint dwStartBlockNo) {
			return CftSdkEscapeRFID(_hPrinter, hDC, lpbyRFIDData, dwRFIDDataSize, dwStartBlockNo);
		}
		public bool CFTExtEscapeRFID(IntPtr hDC, IntPtr lpbyRFIDData, uint dwRFIDDataSize, uint dwStartBlockNo, IntPtr lpcftExtraArea) {
			return CFTPrinterSDK.CftSdkExtEscapeRFID(this._hPrinter, hDC, lpbyRFIDData, dwRFIDDataSize, dwStartBlockNo, lpcftExtraArea);
		}
		public bool CFTEscapeBase(IntPtr hDC, uint dwEscapeID, IntPtr lpbyInData, uint dwInDataSize) {
			return CFTPrinterSDK.CftSdkEscapeBase(this._hPrinter, hDC, dwEscapeID, lpbyInData, dwInDataSize);
		}

		public bool ResetDC(IntPtr hDc, IntPtr lpDev) {
			return CFTPrinterSDK.CftSdkResetDC(hDc, lpDev);
		}
		
		public  bool  CFTGetPaperInfo(uint dwPaperSize, out NileDevDefine.PAPERINFO  lpPaperInfo)
		{
			IntPtr p = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(NileDevDefine.PAPERINFO)));
			// The buffer is sized to one PAPERINFO and is copied into lpPaperInfo after the native
			// call.
			bool bRet = CFTPrinterSDK.CftSdkGetPaperInfo(_hPrinter, dwPaperSize, p);
			lpPaperInfo = (NileDevDefine.PAPERINFO)Marshal.PtrToStructure(p, typeof(NileDevDefine.PAPERINFO)); 
			Marshal.FreeHGlobal(p);
			return bRet;
		}
		#endregion

		/// <summary>
		/// Takes a printer name rather than the stored handle, so it can run before CFTOpenPrinter.
		/// </summary>
		internal bool CheckSupport(string printerName) {
			return CFTPrinterSDK.CftSdkCheckSupportPrinter(printerName);
		}

		/// <summary>
		/// Sets an immediate cut: cutter on, mode 32, cutting every counter pages; when collate is
		/// false the copies count is used as the block count, for example copies 3 and counter 2
		/// give block 3 and page interval 2.
		/// </summary>
		internal bool LabelCutNow(uint counter, bool collate, uint copies) {

			if (this._hPrinter == IntPtr.Zero)
				return false;

			System.UInt32 needed = 0;
			this.CFTSetPrinterParameters(15, IntPtr.Zero, 0, ref needed);

            NileDevDefine.CUTINFO val = new NileDevDefine.CUTINFO();
            System.UInt32 sizeToNeeded = (uint)Marshal.SizeOf(val);
			bool bRet = false;
			if (needed == sizeToNeeded)
			{
				System.IntPtr p = System.IntPtr.Zero;
				try
				{
					p = System.Runtime.InteropServices.Marshal.AllocHGlobal((int)sizeToNeeded);
					if (p != System.IntPtr.Zero)
					{
						val.dwCutterMode = 1;  //カッター制御状態
						if (!collate)
						{
							val.dwCutIntervalByPiece = copies; //カット枚数（ブロック間隔）
						}
						else
						{
							val.dwCutIntervalByPiece = 0; //カット枚数（ブロック間隔）
						}
						val.dwCutIntervalByPage = counter; //N枚ごとのカット制御（ページ間隔）
						val.dwJobCuttingMode = 32; //オプション設定
						System.Runtime.InteropServices.Marshal.StructureToPtr(val, p, false);
						// As in SetLabelCutter, any exception is swallowed and the method returns
						// false, with the buffer freed in finally.
						bRet = this.CFTSetPrinterParameters(15, p, sizeToNeeded, ref needed);
					}
				}
				catch (System.Exception)
				{
				}
				finally
				{
					if (p != System.IntPtr.Zero)
						System.Runtime.InteropServices.Marshal.FreeHGlobal(p);
				}
			}
			return bRet;

		}

		public bool WriteTestPrint(string lptPrinterName,
			uint dwTestPattern, uint dwPrintNum, ref NileDevDefine.PAPERINFO lpPaperInfo) {
			// Only null and empty names are rejected; the stored handle is not used, since the SDK
			// call takes the name.
			if (lptPrinterName == null || lptPrinterName == string.Empty) {
				return false;
			}
			return CftSdkWriteTestPrint(lptPrinterName, dwTestPattern, dwPrintNum, ref lpPaperInfo);
		}

		#region << Static Media Method >>
		public static string GetMediaTypeText(uint paperMediaType) {
			string ret = "不明";
			// For any other product type the result is always 不明, whatever the code.
			if(Program.pType == PRODUCT_TYPE.LABEL_CREATE || Program.pType == PRODUCT_TYPE.LABEL_CREATE_LITE) {
				// Codes 1 to 8 read the table, so 3 returns 強光沢紙; 0 and 9 to 1000 fall through to
				// 不明.
				if(0 < paperMediaType && paperMediaType < mediaTypeTextLabel.Length) {
					ret = mediaTypeTextLabel[paperMediaType];
				} else if(paperMediaType == 1001) {
					ret = "薄紙マットコート紙";
				} else if(paperMediaType == 1002) {
					ret = "リストバンド";
				} else if(paperMediaType == 1003) {
					ret = "リストバンド（不織布）";
				}
			}
			return ret;
		}
		/// <summary>
		/// 用紙タイプに対して文字列で返します。
		/// </summary>
		/// <param name="paperType"></param>
		/// <returns></returns>
		public static string GetPaperTypeText(uint paperType) {
			// Any code not listed, such as 0x12, keeps 不明.
			string sRetPaperTypeText = "不明";
			switch(paperType) {
				case 0x0:
					sRetPaperTypeText = "ラベル/ギャップ";
					break;
				case 0x1:
					sRetPaperTypeText = "タグ/マーカー";
					break;
				case 0x2:
					sRetPaperTypeText = "タグ/TOF無し";
					break;
				case 0x3:
					sRetPaperTypeText = "ラベル/マーカー";
					break;
				case 0x4:
					sRetPaperTypeText = "タグ/ホール";
					break;
				case 0x5:
					sRetPaperTypeText = "リストバンド(標準)";
					break;
				case 0x6:
					sRetPaperTypeText = "リストバンド(薄口)";
					break;
				case 0x7:
					sRetPaperTypeText = "ラベル/TOF無し";
					break;
				case 0x10:
					sRetPaperTypeText = "ラベル/ギャップ/RFID";
					break;
				case 0x11:
					sRetPaperTypeText = "タグ/マーカー/RFID";
					break;
				case 0x13:
					sRetPaperTypeText = "ラベル/マーカー/RFID";
					break;
				case 0x80:
					sRetPaperTypeText = "カード";
					break;
				case 0x81:
					sRetPaperTypeText = "厚紙";
					break;
				case 0x82:
					sRetPaperTypeText = "封筒";
					break;
				case 0x83:
					sRetPaperTypeText = "特厚紙";
					break;
			}
			return sRetPaperTypeText;
		}
		#endregion

		/// <summary>
		/// 用紙情報をBase64で変換されたByte配列を渡して設定を行います。
		/// </summary>
		/// <param name="devArray"></param>
		/// <returns></returns>
		public bool RefrectByteArrayDevmode(byte[] devArray) {
			// Null or empty input returns false without calling the SDK.
			if(devArray == null || devArray.Length == 0)return false;
			bool ret = true;
			uint needed = 0;
			// The first call only learns the DEVMODE size; its return value is replaced below.
			ret = CFTSetDEVMODE(IntPtr.Zero, 0, ref needed);
			// The bytes are applied only when their count equals the size the SDK reports exactly,
			// so a 1100-byte array against a reported 1200 returns false with nothing set.
			if(needed != devArray.Length) {
				ret = false;
			} else {
				IntPtr p = Marshal.AllocHGlobal(devArray.Length);
				if(p != IntPtr.Zero) {
					Marshal.Copy(devArray, 0, p, devArray.Length);
					// needed is passed both as the size and as the output, so it keeps the size
					// the SDK reported.
					ret = CFTSetDEVMODE(p, needed, ref needed);
					if(!ret) {
						CreateDebug.WriteLine(TraceLevel.Error, "CFTPrinterSDK::RefrectByteArrayDevmode() : cftPrinterSDK.CFTSetDEVMODE() return false");
					}
					Marshal.FreeHGlobal(p);
				} else {
					CreateDebug.WriteLine(TraceLevel.Error, "CFTPrinterSDK::RefrectByteArrayDevmode() : Marshal.AllocHGlobal({0}) failed", devArray.Length.ToString());
					ret = false;
				}
			}
			return ret;
		}

		/// <summary>
		/// Reads parameter 21 as one 32-bit value; mediaType keeps its old value unless the second
		/// call succeeds.
		/// </summary>
		public bool  GetMediaType(ref uint mediaType)
		{
			bool bRet = false;
			uint needed = 0;
			uint dataType = 0;
			bRet = CFTGetPrinterParameters(21, 
				IntPtr.Zero, 0, ref needed, ref dataType);
			// SizeOf on a uint is 4, so the SDK must report exactly 4 bytes.
			uint sizeToNeeded = (uint)Marshal.SizeOf(mediaType);
			if(needed == sizeToNeeded) {
				IntPtr pData = Marshal.AllocHGlobal((int)sizeToNeeded);
				if(pData != IntPtr.Zero) {
					bRet = CFTGetPrinterParameters(
						21,
						pData, sizeToNeeded, ref needed, ref dataType);
					if(bRet) {
						// The 32-bit value is read signed and cast to uint, which keeps the same
						// bits.
						mediaType = (uint)Marshal.ReadInt32(pData);
					} else {
						CreateDebug.WriteLine(TraceLevel.Error, "CFTPrinterSDK::GetMediaType() : CFTGetPrinterParameters(CFT_SDK_PARAM_MEDIATYPE) return false");
					}
				} else {
					CreateDebug.WriteLine(TraceLevel.Error, "CFTPrinterSDK::GetMediaType() : Marshal.AllocHGlobal({0}) failed;", sizeToNeeded.ToString());
				}
				Marshal.FreeHGlobal(pData);
			} else {
				CreateDebug.WriteLine(TraceLevel.Error, "CFTPrinterSDK::GetMediaType() : needed:{0} != dataSize:{1}", needed.ToString(), sizeToNeeded.ToString());
			}
			return bRet;
		}

		// ラベルメーカー1快速化用
		internal PageOrder GetPageOrder() {
			// Returns PageOrder.Error unless parameter 22 is read as a 4-byte value and parsed.
			PageOrder poRet = PageOrder.Error;
			uint needed = 0;
			uint dataType = 0;
			IntPtr pData = IntPtr.Zero;
			this.CFTGetPrinterParameters(22, IntPtr.Zero, 0, ref needed, ref dataType);
			uint sizeToNeeded = (uint)Marshal.SizeOf((int)0);
			try {
				if(needed == sizeToNeeded) {
					pData = Marshal.AllocHGlobal((int)sizeToNeeded);
					if(pData != IntPtr.Zero) {
						if(this.CFTGetPrinterParameters(22, pData, sizeToNeeded, ref needed, ref dataType)) {
							try {
								int retValue = Marshal.ReadInt32(pData);
								// A number that PageOrder does not define still parses to that raw
								// value; the empty catch keeps Error if parsing throws.
								poRet = (PageOrder)Enum.Parse(typeof(PageOrder), retValue.ToString());
							} catch {
							}
						} else {
							CreateDebug.WriteLine(TraceLevel.Error, "CFTPrinterSDK::GetPageOrder() : CFTGetPrinterParameters(CFT_SDK_PARAM_MEDIATYPE) return false");
						}
					} else {
						CreateDebug.WriteLine(TraceLevel.Error, "CFTPrinterSDK::GetPageOrder() : Marshal.AllocHGlobal({0}) failed;", sizeToNeeded.ToString());
					}
				} else {
					CreateDebug.WriteLine(TraceLevel.Error, "CFTPrinterSDK::GetMediaType() : needed:{0} != dataSize:{1}", needed.ToString(), sizeToNeeded.ToString());
				}
			} finally {
				// pData may still be zero here when the size check or allocation failed;
				// FreeHGlobal ignores a zero pointer.
				Marshal.FreeHGlobal(pData);
			}
			return poRet;
		}
	}
}
