/*
 * Keeps the application-wide state shared by the label editor and its preview, and the static
 * helpers that work on that state. The static fields carry the active and displayed documents, the
 * imported data table and the current row index, along with several render and import flags. Merge
 * lookups such as GetCellData and ChangeFieldData read their cell values from dbTable at
 * realIndex. DBColorCheck walks nowDoc and uses IsColorTableObj on each brush it finds. The two
 * SetImageData overloads and the two SetImageStream overloads load image bytes into an
 * ImageSourceParam and then into a displayable source. CheckDemoMode reads the product
 * registration from the registry and sets demoModeFlag as it goes.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Windows.Forms;
using System.IO;
using System.Linq;
using System.Runtime.Remoting.Lifetime;
using System.Xml.Linq;

using EvvoDex.Core.Common;
using EvvoDex.Core.Parts;
using EvvoDex.Core.Parts.Barcode;
using EvvoDex.Core.Parts.CFTBarcode;
using EvvoDex.Core.Parts.Frames;
using EvvoDex.Core.Parts.Tables;
using EvvoDex.Library.Controls;

using EvvoDex.Library.Barcode;
using EvvoDex.Library.CFTBarcode.Fx20;

using EvvoDex.Template.Common;
using EvvoDex.Template.Documents;
using EvvoDex.Template.Parts;
using EvvoDex.Template.Properties;
using System.Linq.Expressions;
using EvvoDex.Core.Parts.Figures;

namespace EvvoDex.Template.Common
{
	public static class AppShareCommand
	{
		public const string excelExtention = ".XLS";
		public const string excelExtention2 = ".XLSX";
		public const string mdbExtention = ".MDB";
		public const string mdbExtention2 = ".MDBX";
		public const string mdbExtention3 = ".ACCDB";
		public const string csvExtention = ".CSV";
		public const string txtExtention = ".TXT";

		/// <summary>
		/// Plain public flags that other code sets and reads; nothing in this class changes
		/// mainRenderStop or partsRenderStop.
		/// </summary>
		public static bool mainRenderStop = false;
		public static bool partsRenderStop = false;
		public static CARD_FORM_SELECT cardSelect = CARD_FORM_SELECT.DUPLEX;
		/// <summary>展開表を参照検索する場合はtrue||検索しない場合はfalse</summary>
		public static bool searchCase = false;
		/// <summary>アクティブなドキュメントデータ</summary>
		public static Document activeDoc = null;
		/// <summary>表示用ドキュメントデータ</summary>
		public static Document nowDoc = null;
		/// <summary>現在取得している列番号が格納される</summary>
		public static int realIndex = 0;
		/// <summary>現在取得している列番号が格納される変数</summary>
		public static int currentPreviewIndex = 0;
		/// <summary>現在表示中のページ(用紙)番号</summary>
		public static int fixedPaperIndex = 0;
		/// <summary>プレビュー、配置文字列参照用データ</summary>
		public static DataTable dbTable = null;

		/// <summary>データベースファイルの種類(EXCEL、Accessなど)</summary>
		public static string fileType = string.Empty;
		/// <summary>ラベル全体を表示する種類は、RenderLabel、単列のラベル部分を表示する時はRenderDataの値がセットされる</summary>
		public static RenderScene scene = RenderScene.RenderLabel;
		/// <summary>プレビューで表示しているの種類：LabelかCardか？</summary>
		public static ViewType vType = ViewType.Label;
		/// <summary>DB取り込み中の状態(true:取り込み中、false:取り込み中でない)</summary>
		public static bool bIsInporting = false;
		/// <summary>データ取り込み中をキャンセルするフラグ</summary>
		public static bool dbImpCls = false;
		/// <summary>
		/// Setting this to true also clears bIsInporting, so a cancel ends the importing state in
		/// the same step; setting it to false leaves bIsInporting as it was.
		/// </summary>
		public static bool dbImportClose
		{
			get { return dbImpCls; }
			set
			{
				dbImpCls = value;
				if (value == true)
				{
					bIsInporting = false;
				}
			}
		}
		/// <summary>
		/// 配置パーツの再描画用 タイマー
		/// </summary>
		public static bool timer = true;

		#region メイン画面からの呼び出しと、余白画面からの呼ばれた場合を識別するために追加 (引数にFromを追加し、呼び出し元によって処理を分けるよう修正するため)
		/// <summary>
		/// プレビュー表示Form（メイン、余白画面）の呼び出しを識別する
		/// </summary>
		public static PreviewFrom from = PreviewFrom.Main;
		/// <summary>編集画面（メイン画面）からのプレビュー</summary>
		public const PreviewFrom EDITVIEW = PreviewFrom.Main;
		#endregion

		/// <summary>印刷用画像変換失敗メッセージが表示されたことを示す</summary>
		public static bool imageErrorMsg = false;

		/// <summary>再描画回避フラグ</summary>
		public static bool isModifiedAvoidance = false;

		/// <summary>
		/// 配置文字列・配置バーコードのフレーム変更ダイアログから送られたメッセージを保存する
		/// </summary>
		public static string thEndMessage = string.Empty;

		/// <summary>連続給紙の打ち初めからのオフセット値</summary>
		public static double dLongPapOffset = 0;

		/// <summary>デモ版かどうかを判別するフラグ</summary>
		public static bool demoModeFlag = false;

		/// <summary>ファイルから読み込んだかどうかを管理するフラグ
		/// CFデザイナに移行した際、ImageObjectList内の、エンベロープパーツを削除したいが、
		/// ファイルから読み込みしたデータには 削除してはならない物が含まれる。
		/// なので、ファイルから読み込んだかどうかを管理するフラグが必要となる</summary>
		public static bool readingModified = false;
		/// <summary>
		/// 差し込みのレンダリングが中止になったかどうかのフラグ
		/// </summary>
		public static bool bHandleRenderStop = false;
		/// <summary>
		/// CFSetProperly.cs内のInitialize処理を一度きり行うためのフラグ
		/// </summary>
		public static bool bDoPropInit = true;

		/// <summary>
		/// 使用可能な画像ファイルの種別リスト
		/// </summary>
		public static System.Collections.Generic.Dictionary<string, string> fileTypeDic = new System.Collections.Generic.Dictionary<string, string>
		{
			{ ".BMP", "BMP" },
			{ ".JPEG", "JPEG" },
			{ ".JPG", "JPEG" },
			{ ".PNG", "PNG" },
			{ ".TIFF", "TIFF" },
			{ ".TIF", "TIFF" },
			{ ".GIF", "GIF" },
			{ ".ICO", "ICO" },
			{ ".WMF", "WMF" },
			{ ".EMF", "EMF" },
		};

		public static bool bOutlineText = false;

		/// <summary>
		/// カラーテーブルを使用する枠線・中間色を持つかを判定する
		/// </summary>
		/// <returns></returns>
		internal static bool DBColorCheck()
		{
			// Scans nowDoc page by page and layer by layer, checking the layer background first
			// and then each part, and returns true at the first brush that refers to the colour
			// table; nowDoc must be non-null.
			bool res = false;
			for (int pagecnt = 0; pagecnt < nowDoc.Pages.Count; pagecnt++)
			{
				for (int layercnt = 0; layercnt < nowDoc.Pages[pagecnt].LayoutList.Count; layercnt++)
				{
					res = IsColorTableObj(nowDoc.Pages[pagecnt].LayoutList[layercnt].BackGround.Fill);
					if (res == true)
					{
						return res;
					}
					// Each shape type exposes its own Stroke and Fill, so each branch checks the
					// stroke brush first and then the fill; part types not listed here are not
					// checked.
					for (int partscount = 0; partscount < nowDoc.Pages[pagecnt].LayoutList[layercnt].PartsList.Count; partscount++)
					{
						PartsBase parts = nowDoc.Pages[pagecnt].LayoutList[layercnt].PartsList[partscount];
						if (parts is ArcAtl)
						{
							var arc = parts as ArcAtl;
							res = IsColorTableObj(arc.Stroke.Brush);
							if (res == true)
							{
								return res;
							}
							res = IsColorTableObj(arc.Fill);
							if (res == true)
							{
								return res;
							}

						}
						else if (parts is EllipseAtl)
						{
							var ellipse = parts as EllipseAtl;
							res = IsColorTableObj(ellipse.Stroke.Brush);
							if (res == true)
							{
								return res;
							}
							res = IsColorTableObj(ellipse.Fill);
							if (res == true)
							{
								return res;
							}

						}
						else if (parts is LineAtl)
						{
							var linedata = parts as LineAtl;
							res = IsColorTableObj(linedata.Stroke.Brush);
							if (res == true)
							{
								return res;
							}
							res = IsColorTableObj(linedata.Fill);
							if (res == true)
							{
								return res;
							}

						}
						else if (parts is PolyBezierAtl)
						{
							var polybezierdata = parts as PolyBezierAtl;
							res = IsColorTableObj(polybezierdata.Stroke.Brush);
							if (res == true)
							{
								return res;
							}
							res = IsColorTableObj(polybezierdata.Fill);
							if (res == true)
							{
								return res;
							}

						}
						else if (parts is PolygonAtl)
						{
							var polygondata = parts as PolygonAtl;
							res = IsColorTableObj(polygondata.Stroke.Brush);
							if (res == true)
							{
								return res;
							}
							res = IsColorTableObj(polygondata.Fill);
							if (res == true)
							{
								return res;
							}

						}
						else if (parts is PolyLineAtl)
						{
							var polylinedata = parts as PolyLineAtl;
							res = IsColorTableObj(polylinedata.Stroke.Brush);
							if (res == true)
							{
								return res;
							}
							res = IsColorTableObj(polylinedata.Fill);
							if (res == true)
							{
								return res;
							}

						}
						else if (parts is RectangleAtl)
						{
							var rectdata = parts as RectangleAtl;
							res = IsColorTableObj(rectdata.Stroke.Brush);
							if (res == true)
							{
								return res;
							}
							res = IsColorTableObj(rectdata.Fill);
							if (res == true)
							{
								return res;
							}

						}
						else if (parts is CftNumberFrame)
						{
							var frame = parts as CftNumberFrame;
							// The inner part is only checked when it is a TextBaseAtl; otherwise
							// the cast yields null and the frame is skipped.
							var romancount = frame.InternalParts as TextBaseAtl;
							if (romancount != null)
							{
								res = IsColorTableObj(romancount.Font.Fill);
								if (res == true)
								{
									return res;
								}
								res = IsColorTableObj(romancount.Frame.Fill);
								if (res == true)
								{
									return res;
								}
								res = IsColorTableObj(romancount.Shadow.Fill);
								if (res == true)
								{
									return res;
								}
								res = IsColorTableObj(romancount.Font.Stroke.Brush);
								if (res == true)
								{
									return res;
								}


							}
						}
						// DataFrame内のデータ
						else if (parts is DataFrame)
						{
							var dataframe = parts as DataFrame;

							// Barcode data frames are passed over entirely, so their brushes never
							// make this method return true.
							if ((dataframe.InternalParts is FieldBarcode) || (dataframe.InternalParts is FieldBarcodeCft) ||
								(dataframe.InternalParts is FieldBarcodeAd))
							{
								continue;
							}
							if (dataframe.InternalParts is FieldImage)
							{
								res = IsColorTableObj((dataframe.InternalParts as FieldImage).Attributes.Stroke.Brush);
								if (res == true)
								{
									return res;
								}
							}
							else
							{
								var romancount = dataframe.InternalParts as FieldText;
								if (romancount != null)
								{
									// Fields of the Text data type are skipped; only other data
									// types have their font, frame, shadow and outline brushes
									// checked.
									if (romancount.DataType == FieldTextDataType.Text)
									{
										continue;
									}

									var RomanCharactersData = dataframe.InternalParts as TextBaseAtl;
									if (RomanCharactersData != null)
									{
										res = IsColorTableObj(RomanCharactersData.Font.Fill);
										if (res == true)
										{
											return res;
										}
										res = IsColorTableObj(RomanCharactersData.Frame.Fill);
										if (res == true)
										{
											return res;
										}
										res = IsColorTableObj(RomanCharactersData.Shadow.Fill);
										if (res == true)
										{
											return res;
										}
										res = IsColorTableObj(RomanCharactersData.Font.Stroke.Brush);
										if (res == true)
										{
											return res;
										}
									}
								}

							}
						}
					}
				}
			}
			return false;
		}
		/// <summary>
		/// カラーテーブルを使用するかどうかの判定
		/// </summary>
		/// <param name="br"></param>
		/// <returns></returns>
		public static bool IsColorTableObj(Brush br)
		{
			// A missing brush counts as not using the colour table.
			if (br == null)
			{
				return false;
			}
			// Solid brushes carry one table flag and hatch brushes carry two, one for the
			// foreground and one for the background; any other brush type returns false.
			if (br.Type == BrushType.Solid)
			{
				if (((SolidBrush)br).IsColorTable == true)
				{
					return true;
				}

			}
			else if (br.Type == BrushType.Hatch)
			{
				var hatch = (HatchBrush)br;
				if (hatch.ForeIsTable == true)
				{
					return true;
				}
				if (hatch.BackIsTable == true)
				{
					return true;
				}

			}

			return false;
		}

		/// <summary>
		/// パーツの中心を設定(回転に対応する為念のため)
		/// </summary>
		/// <param name="dstParts"></param>
		internal static void SetCenterPosition(PartsBase dstParts)
		{
			// For the four field types handled here, CenterPosition is reset to Bounds only at 90
			// or 270 degrees; other angles and other part types are left unchanged.
			if (dstParts is FieldText)
			{
				var txtframe = dstParts as FieldText;
				if ((txtframe.RotationAngle == 90) || (txtframe.RotationAngle == 270))
				{
					txtframe.CenterPosition = txtframe.Bounds;
				}
			}
			else if (dstParts is FieldBarcodeAd)
			{
				var txtframe = dstParts as FieldBarcodeAd;
				if ((txtframe.RotationAngle == 90) || (txtframe.RotationAngle == 270))
				{
					txtframe.CenterPosition = txtframe.Bounds;
				}
			}
			else if (dstParts is FieldBarcodeCft)
			{
				var txtframe = dstParts as FieldBarcodeCft;
				if ((txtframe.RotationAngle == 90) || (txtframe.RotationAngle == 270))
				{
					txtframe.CenterPosition = txtframe.Bounds;
				}
			}
			else if (dstParts is CftNumberFrame)
			{
				var txtframe = dstParts as CftNumberFrame;
				if ((txtframe.RotationAngle == 90) || (txtframe.RotationAngle == 270))
				{
					txtframe.CenterPosition = txtframe.Bounds;
				}
			}
		}

		/// <summary>
		/// 差し込みデータを切り替える
		/// </summary>
		/// <param name="rowIndex">セットする行</param>
		/// <param name="fieldDatas">取り込んだデータ格納先</param>
		/// <param name="fieldNames">フィールド名称格納先</param>
		/// <returns>特に戻り値は無いがエラーならfalse</returns>
		internal static bool ChangeFieldData(int rowIndex, ref ArrayList fieldDatas, ref ArrayList fieldNames)
		{
			// rowIndex must be below the row count; on a missing table or an out-of-range row
			// nothing is added and false is returned.
			if (dbTable == null || dbTable.Rows.Count <= rowIndex)
			{
				return false;
			}

			// When the table has more than 64 columns, the first three columns are left out;
			// GetCellData and the other overload apply the same rule.
			int i = dbTable.Columns.Count > 64 ? 3 : 0;
			for (; i < dbTable.Columns.Count; i++)
			{
				// The caption is added before the value, so after a caught ArgumentOutOfRange or
				// NullReference the names list can hold one more entry than the data list.
				fieldNames.Add(dbTable.Columns[i].Caption);
				try
				{
					fieldDatas.Add(dbTable.Rows[rowIndex][i].ToString());
				}
				catch (ArgumentOutOfRangeException)
				{
				}
				catch (NullReferenceException)
				{
				}
				catch (Exception ex)
				{
					// Any other exception commits the table's pending changes, logs the message
					// and stops the loop, yet the method still returns true with the lists partly
					// filled.
					dbTable.AcceptChanges();
					CreateDebug.WriteLine(TraceLevel.Error, "ERROR_ChangeFieldData()", ex.Message);
					break;
				}
			}
			return true;
		}
		/// <summary>
		/// 差し込みデータを切り替える
		/// </summary>
		/// <param name="fieldDatas"></param>
		/// <param name="fieldNames"></param>
		/// <returns></returns>
		internal static bool ChangeFieldData(ref ArrayList fieldDatas, ref ArrayList fieldNames)
		{
			if (dbTable == null || dbTable.Rows.Count == 0)
			{
				return false;
			}

			int cnt = 0;
			// Falls back to row 0 when realIndex is past the last row. For example, with 2 rows
			// and realIndex 5 the first row is read.
			if (dbTable.Rows.Count > AppShareCommand.realIndex)
			{
				cnt = AppShareCommand.realIndex;
			}
			int i = dbTable.Columns.Count > 64 ? 3 : 0;
			for (; i < dbTable.Columns.Count; i++)
			{
				fieldNames.Add(dbTable.Columns[i].Caption);
				fieldDatas.Add(dbTable.Rows[cnt][i].ToString());
			}
			return true;
		}
		/// <summary>
		/// 編集データのバイナリ画像を変数にセットする
		/// </summary>
		/// <param name="param"></param>
		/// <param name="imageData"></param>
		internal static void SetImageData(ImageSourceParam param, byte[] imageData)
		{
			// Convertible types keep the bitmap in AppBaseImage and the source bytes in
			// OrgBaseImage. If conversion throws an ImageOperationException, AppBaseImage is set
			// to null while OrgBaseImage still receives the original bytes.
			byte[] originalImg = imageData;
			byte[] bmpImg = null;

			// 変換可能か調べ
			if (ImageSourceOperator.BmpConvertPossible(param.FileType))
			{
				try
				{
					bmpImg = ImageSourceOperator.BmpConverter(originalImg);
				}
				catch (ImageOperationException)
				{
				}
				param.AppBaseImage = bmpImg;
				param.OrgBaseImage = originalImg;
			}
			else
			{
				param.AppBaseImage = imageData;
				// メモリ節約のため、変換できない種類はビットマップ化しないこととした
				param.OrgBaseImage = null;
			}
		}

		/// <summary>
		/// 編集データのバイナリ画像を変数にセットする
		/// </summary>
		/// <param name="param"></param>
		/// <param name="path"></param>
		internal static void SetImageData(ImageSourceParam param, string path)
		{
			// The extension is upper-cased for the fileTypeDic lookup; an unknown extension leaves
			// param.FileType unchanged.
			string ext = Path.GetExtension(path);
			string exttmp = string.Empty;
			if (fileTypeDic.TryGetValue(ext.ToUpper(), out exttmp))
			{
				param.FileType = exttmp;
			}
			byte[] img = null;
			byte[] bmpimg = null;

			try
			{
				// If reading fails for a WMF file, WMFImageOperation may fill img through its ref
				// arguments; for other types img stays null and null is passed on to the byte
				// overload.
				img = File.ReadAllBytes(path);
			}
			catch
			{
				if (exttmp == "WMF")
				{
					ImageSourceOperator.WMFImageOperation(path, ref bmpimg, ref param, ref img);
				}
			}
			AppShareCommand.SetImageData(param, img);
		}
		/// <summary>
		/// 画像ビットマップ表示
		/// 編集データからbitmapが鞠から
		/// </summary>
		/// <param name="param"></param>
		/// <param name="brush"></param>
		internal static void SetImageStream(ImageSourceParam param, ImageBrush brush)
		{
			System.IO.Stream stream = null;
			try
			{
				// The source is picked by the global quality setting: Low uses ThumbImage, Default
				// uses PrintImage, and any other value uses AppBaseImage. A null or empty array
				// means the brush is left as it was.
				if (ImageSourceOperator.imageQuality == ThumbnailQuality.Low)
				{
					if ((param.ThumbImage != null) && (param.ThumbImage.Length > 0))
					{
						stream = new System.IO.MemoryStream(param.ThumbImage);
					}
				}
				else if (ImageSourceOperator.imageQuality == ThumbnailQuality.Default)
				{
					if ((param.PrintImage != null) && (param.PrintImage.Length > 0))
					{
						stream = new System.IO.MemoryStream(param.PrintImage);
					}
				}
				else
				{
					if ((param.AppBaseImage != null) && (param.AppBaseImage.Length > 0))
					{
						stream = new System.IO.MemoryStream(param.AppBaseImage);
					}
				}

			}
			catch
			{
			}
			// 取得した場合
			if (stream != null)
			{
				try
				{
					// Load failures are swallowed, and the memory stream is closed in the finally
					// block whether or not the load succeeds.
					brush.Source.Load(stream);
				}
				catch
				{
				}
				finally
				{
					stream.Close();
					stream.Dispose();
				}
			}
		}
		/// <summary>
		/// 画像ビットマップ表示
		/// 編集データからbitmapが変換語からセットする
		/// </summary>
		/// <param name="param"></param>
		/// <param name="image"></param>
		internal static void SetImageStream(ImageSourceParam param, FieldImage image)
		{
			System.IO.Stream stream = null;
			try
			{
				// Same source choice as the ImageBrush overload, but here the bytes are loaded
				// into the field image's Source.
				if (ImageSourceOperator.imageQuality == ThumbnailQuality.Low)
				{
					if ((param.ThumbImage != null) && (param.ThumbImage.Length > 0))
					{
						stream = new System.IO.MemoryStream(param.ThumbImage);
					}
				}
				else if (ImageSourceOperator.imageQuality == ThumbnailQuality.Default)
				{
					if ((param.PrintImage != null) && (param.PrintImage.Length > 0))
					{
						stream = new System.IO.MemoryStream(param.PrintImage);
					}
				}
				else
				{
					if ((param.AppBaseImage != null) && (param.AppBaseImage.Length > 0))
					{
						stream = new System.IO.MemoryStream(param.AppBaseImage);
					}
				}
			}
			catch
			{
			}
			// 取得した場合
			if (stream != null)
			{
				try
				{
					image.Source.Load(stream);
				}
				catch
				{
				}
				finally
				{
					stream.Close();
					stream.Dispose();
				}
			}
		}

		/// <summary>
		/// 成功時は差し込で置き換え、失敗時は列名の文字を差し込む
		/// </summary>
		/// <param name="column">取込対象の列(Headerの名前を指定)</param>
		/// <returns>取込んだ結果(アクティブセルの文字列や2次元バーコードの文字列)</returns>
		internal static string GetCellData(string column)
		{
			// dbTable must be non-null. The column is matched on the first Caption equal to
			// column, and a name that matches no column yields an empty string.
			int i = dbTable.Columns.Count > 64 ? 3 : 0;
			for (; i < dbTable.Columns.Count; i++)
			{
				if (dbTable.Columns[i].Caption == column)
				{
					string retval = string.Empty;
					int idx = AppShareCommand.realIndex;
					// A whole-label render in Label view with a single-row table always uses row
					// 0; otherwise realIndex is clamped to the last row. For example, with 3 rows
					// and realIndex 7, idx becomes 2.
					if (AppShareCommand.scene == RenderScene.RenderLabel
						&& AppShareCommand.vType == ViewType.Label
						&& dbTable.Rows.Count == 1)
					{
						idx = 0;
					}
					else if (idx >= dbTable.Rows.Count)
					{
						idx = dbTable.Rows.Count - 1;
					}

					// With zero rows the clamp leaves idx at -1, so the cell is not read and an
					// empty string is returned.
					if (idx >= 0 && dbTable.Rows[idx][i] != null)
					{
						try
						{
							if (dbTable.Rows.Count > idx)
							{
								retval = dbTable.Rows[idx][i].ToString();
							}
						}
						catch (Exception e)
						{
							Console.WriteLine("【Error】GetCellData {0}", e.Message);
						}
					}
					return retval;
				}
			}
			return string.Empty;
		}
		/// <summary>
		/// 固定文字列 ハンドルを出力するかを検証する
		/// </summary>
		/// <param name="parts"></param>
		/// <returns></returns>
		internal static bool IsExistHandleLimitter(PartsBase parts)
		{
			// Only editable parts are checked; the result is the FrameSizeToCharaSize setting of
			// the inner text or barcode field, and every other case returns false.
			if (parts.Editables == Editables.Editable)
			{
				if (parts is DataFrame)
				{
					var df = parts as DataFrame;
					if (df.InternalParts is FieldText)
					{
						return (df.InternalParts as FieldText).FrameSizeToCharaSize;
					}
					else if (df.InternalParts is FieldBarcodeCft)
					{
						return (df.InternalParts as FieldBarcodeCft).FrameSizeToCharaSize;
					}
					else if (df.InternalParts is FieldBarcodeAd)
					{
						return (df.InternalParts as FieldBarcodeAd).FrameSizeToCharaSize;
					}
				}
				else if (parts is CftNumberFrame)
				{
					var cnf = parts as CftNumberFrame;
					if (cnf.InternalParts is FieldText)
					{
						return (cnf.InternalParts as FieldText).FrameSizeToCharaSize;
					}

				}
			}
			return false;
		}
		/// <summary>
		/// 使用できる画像ファイルかを判定する
		/// </summary>
		/// <param name="filePath"></param>
		/// <returns></returns>
		internal static bool Checkfiletype(string filePath)
		{
			string file = Path.GetExtension(filePath);
			// A path with no extension is rejected without a message; an extension missing from
			// fileTypeDic shows a warning dialog and also returns false.
			if (string.IsNullOrEmpty(file))
			{
				return false;
			}
			string exttype = string.Empty;
			if (fileTypeDic.TryGetValue(file.ToUpper(), out exttype) == false)
			{
				MessageBox.Show("指定されたファイルは画像として開くことができません。",
						Resources.Message_Warning, MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
			else
			{
				return true;
			}
			return false;
		}
		/// <summary>
		/// 印刷位置情報を取得
		/// </summary>
		/// <param name="editPaper"></param>
		/// <param name="hposs"></param>
		/// <returns></returns>
		internal static List<double> GetLabelPosInfo(Paper editPaper, ref List<double> hposs)
		{
			List<double> vposs = new List<double>();
			// Only non-Normal papers are read. Positions come from the last label's Locations:
			// distinct X values are appended to the caller's hposs, skipping those already
			// present, and distinct Y values are returned in first-seen order. LabelList must not
			// be empty.
			if (editPaper.SurfacesType != SurfacesType.Normal)
			{
				foreach (PointD fasLocation in editPaper.LabelList[editPaper.LabelList.Count - 1].Locations)
				{
					if (hposs.IndexOf(fasLocation.X) == -1)
					{
						hposs.Add(fasLocation.X);
					}
					if (vposs.IndexOf(fasLocation.Y) == -1)
					{
						vposs.Add(fasLocation.Y);
					}
				}
			}
			return vposs;

		}

		/// <summary>
		/// 画像ファイルを保存するパスを作成
		/// </summary>
		/// <param name="strVal"></param>
		internal static void MakeImageDataPath(ref string strVal)
		{
			// For example, "\0*ImageData[1][2]" becomes "1][2]", then "1]_2]", then "1_2", and the
			// temp extension is added before the name is combined with the temporary image folder.
			strVal = strVal.Replace("\0*ImageData[", "");
			strVal = strVal.Replace("[", "_");
			strVal = strVal.Replace("]", "");
			strVal = strVal.Replace("*", "");
			strVal = strVal + Resources.TempExtention;
			strVal = Path.Combine(Folder.TemporaryImageFolderPath, strVal);
		}

		/// <summary>
		/// ライセンス認証おすすめ環境の設定確認を直接リーディングする
		/// </summary>
		/// <returns>デモの場合は空文字列を返す</returns>
		internal static string CheckDemoMode()
		{
			Microsoft.Win32.RegistryKey softwareKey = Microsoft.Win32.Registry.LocalMachine;
			string keyStr = UtilityResource.GetRegKey();
			string returnText = string.Empty;
			// The demo flag is set before the lookup and is cleared only when a non-empty product
			// value is found; a missing key or an empty value returns an empty string and leaves
			// demo mode on.
			demoModeFlag = true;
			try
			{
				softwareKey = softwareKey.OpenSubKey(keyStr);

				if (softwareKey != null)
				{
					returnText = (string)softwareKey.GetValue(Resources.regValueProduct);
					if (string.IsNullOrEmpty(returnText))
					{
						demoModeFlag = true;
						return returnText;
					}
					else
					{
						demoModeFlag = false;
						return returnText;
					}

				}
			}
			finally
			{
				// Closes the opened subkey; when OpenSubKey returned null, nothing is closed here.
				if (softwareKey != null)
				{
					softwareKey.Close();
				}
			}
			return returnText;
		}
	}
}
