/*
 * Base for the element-insertion tools. It holds the settings given to InitializeTool, builds the
 * preview figure that derived tools draw into, and turns that figure into the element added to the
 * document. InitializeTool must run before SetFigureParts, because ResetTool clears both stored
 * types and CreateParts throws on a null type. AddParts picks the element class from the stored
 * parts type, sizes the element from the preview figure, configures frames from the untyped
 * parameter, and passes the result to Manager.AddParts. Cancel and ResetTool dispose the preview
 * figure and clear the types, but they keep the parameter and the tool event.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;

using EvvoDex.Core;
using EvvoDex.Core.Common;
using EvvoDex.Core.Parts;
using EvvoDex.Core.Parts.Frames;
using EvvoDex.Core.Parts.Text;
using EvvoDex.Core.Parts.Images;
using EvvoDex.Core.Parts.Barcode;
using EvvoDex.Core.Parts.CFTBarcode;
using EvvoDex.Core.Parts.Figures;
using EvvoDex.Template.Common;
using EvvoDex.Template.Parts;
using QRMAKERADLib;

namespace EvvoDex.Template.Tools
{
	/// <summary>
	/// オブジェクト挿入ツールのベースとなる動作を定義します。
	/// </summary>
	public abstract class ImportParts : ToolBase
	{
		#region フィールド

		/// <summary>
		/// 図形要素の種類を表します。
		/// </summary>
		private Type _importType;

		/// <summary>
		/// 文字要素の種類を表します。
		/// </summary>
		private Type _partsType;

		/// <summary>
		/// パーツクラス用パラメータ
		/// </summary>
		private object _param;

		/// <summary>
		/// ツールの動作を表します。
		/// </summary>
		protected ToolEvent _toolEvent = ToolEvent.None;

		/// <summary>
		/// 図形を表します。
		/// </summary>
		protected Figure _figure;
		#endregion
		#region コンストラクタ

		/// <summary>
		/// <see cref="ImportParts"/>クラスの新しいインスタンスを初期化します。
		/// </summary>
		/// <param name="manager">
		/// ツールの作成、設定、描画を担当する<see cref="ToolManager"/>。
		/// </param>
		public ImportParts(ToolManager manager) : base(manager) { }

		#endregion

		#region ToolManagerから呼ばれるメソッド

		/// <summary>
		/// ツールの状態を初期化します。
		/// </summary>
		/// <param name="cursor">
		/// ツールの対象となる領域内で使用するマウスカーソル。
		/// </param>
		/// <param name="partsType">オブジェクトのタイプ</param>
		/// <param name="importType">図形描画のタイプ</param>
		/// <param name="param">パラメータ</param>
		/// <param name="toolEvent">ツールの動作</param>
		public virtual void InitializeTool(System.Windows.Forms.Cursor cursor, object param, Type importType, Type partsType, ToolEvent toolEvent)
		{
			// The parameter's expected shape depends on the element AddParts builds: a
			// List<object> for data frames and a FramePages for CFT number frames.
			this._param = param;
			// importType is the class of the preview figure, while partsType is the class of the
			// element finally inserted; the two may differ.
			this._importType = importType;
			this._partsType = partsType;
			this._toolEvent = toolEvent;
			base.InitializeTool(cursor);
		}

		/// <summary>
		/// ツールの動作を取り消します。
		/// </summary>
		public override void Cancel()
		{
			// The preview is removed from the manager before ResetTool disposes the figure it
			// showed.
			Manager.UpdateToolParts(this, null);
			ResetTool();
		}

		/// <summary>
		/// ツールの状態を初期化します。
		/// </summary>
		public override void ResetTool()
		{
			base.ResetTool();
			// The figure is released whether the tool finished or was cancelled. This is possible
			// because AddParts inserts a clone, never this object.
			if (this._figure != null)
			{
				this._figure.Dispose();
				this._figure = null;
			}
			this._importType = null;
			this._partsType = null;
		}
		#endregion
		#region メソッド

		/// <summary>
		/// 要素オブジェクトを生成します。
		/// </summary>
		/// <param name="type">要素のクラスタイプ</param>
		/// <returns>要素オブジェクト</returns>
		protected virtual PartsBase CreateParts(Type type)
		{
			// The type must derive from PartsBase and have a public parameterless constructor for
			// Activator. A null type gives ArgumentNullException, and a class outside PartsBase
			// gives ArgumentException.
			if (type == null)
			{
				throw new ArgumentNullException();
			}

			//----------
			// 要素の生成
			//----------
			object parts = Activator.CreateInstance(type);
			if (parts == null)
			{
				throw new ArgumentException();
			}
			PartsBase partsBase = parts as PartsBase;
			if (partsBase == null)
			{
				throw new ArgumentException();
			}

			return partsBase;
		}

		/// <summary>
		/// 図形要素を設定します。
		/// </summary>
		protected virtual void SetFigureParts()
		{
			// A created element that is not a Figure leaves _figure null and ends in
			// InvalidOperationException.
			this._figure = CreateParts(this._importType) as Figure;
			if (this._figure == null)
			{
				throw new InvalidOperationException();
			}
		}

		/// <summary>
		/// 要素を追加します。
		/// </summary>
		/// <param name="tool">追加するツール。</param>
		protected virtual void AddParts(ToolBase tool)
		{
			// Text, image, barcode, CFT barcode and BarcodeAd requests are all built as a
			// DataFrame that carries the matching field. Any other type is created directly.
			Type type = this._partsType;
			if (this._partsType == typeof(TextBase))
			{
				//----------
				// 文字出力
				//----------
				type = typeof(DataFrame);
			}
			else if (this._partsType == typeof(ImageBase))
			{
				//----------
				// 画像出力
				//----------
				type = typeof(DataFrame);
			}
			else if (this._partsType == typeof(BarcodeBase))
			{
				//-----------------
				// バーコード出力
				//-----------------
				type = typeof(DataFrame);
			}
			else if (this._partsType == typeof(CFTBarcodeBase))
			{
				//-----------------
				// CFTﾊﾞｰｺｰド出力
				//-----------------
				type = typeof(DataFrame);
			}
			else if (this._partsType == typeof(EvvoDex.Library.Barcode.BarcodeAd))
			{
				//-----------------
				// GS1/AzteqCode出力
				//-----------------
				type = typeof(DataFrame);
			}

			//----------
			// 要素の生成
			//----------
			PartsBase parts = CreateParts(type);
			if (parts == null)
			{
				throw new InvalidOperationException();
			}

			// For figures, the new instance only decides the branch. It is disposed and the
			// preview is cloned, so the inserted shape keeps the drawn points while ResetTool can
			// still dispose the preview.
			if (parts is Figure)
			{
				//----------
				// 図形の場合
				//----------
				parts.Dispose();
				parts = this._figure.Clone();
				Line line = parts as Line;
				if (line != null)
				{
					// A line whose start and end are equal, as from a click without a drag, gets
					// its end moved 20 on both axes. For example, a start of (5,5) gives an end of
					// (25,25).
					if (line.StartPoint.X == line.EndPoint.X && line.StartPoint.Y == line.EndPoint.Y)
					{
						PointD endPoint = line.StartPoint;
						endPoint.X += 20;
						endPoint.Y += 20;
						line.EndPoint = endPoint;
					}
				}
			}
			else if (parts is TableAtl)
			{
				//--------------------
				// ATLMAKERの表の場合
				//--------------------
				(parts as TableAtl).Resize(this._figure.Bounds);
			}
			else
			{
				//--------
				// 図形枠
				//--------
				parts.Bounds = this._figure.Bounds;
			}

			// Every frame accepts the five field kinds registered below and starts as a DataObject
			// frame; the DataFrame branch may then narrow the frame type.
			if (parts is FrameBase)
			{
				//--------
				// 図形枠
				//--------
				FrameBase frame = parts as FrameBase;
				frame.Regist(typeof(FieldText));
				frame.Regist(typeof(FieldImage));
				frame.Regist(typeof(FieldBarcode));
				frame.Regist(typeof(FieldBarcodeCft));
				frame.Regist(typeof(EvvoDex.Template.Parts.FieldBarcodeAd));
				frame.FrameType = FrameTypes.DataObject;

				//--------------
				// データフレーム
				//--------------
				if (parts is DataFrame)
				{
					DataFrame dataframe = parts as DataFrame;
					if (dataframe != null)
					{
						// The parameter must be a List<object> whose first entry is the
						// FrameTable, and the column name starts empty.
						System.Collections.Generic.List<object> prm = this._param as System.Collections.Generic.List<object>;
						dataframe.FrameTable = prm[0] as FrameTable;
						dataframe.ColumnName = "";
					}
					// Text keeps DataObject, while each of the other mapped kinds selects its own
					// data frame type.
					if (this._partsType == typeof(ImageBase))
					{
						//------------
						// 画像フレーム
						//------------
						frame.FrameType = FrameTypes.DataImage;
					}
					else if (this._partsType == typeof(BarcodeBase))
					{
						//------------------
						// バーコードフレーム
						//------------------
						frame.FrameType = FrameTypes.DataBarcode;
					}
					else if (this._partsType == typeof(CFTBarcodeBase))
					{
						//------------------
						// CFTバーコードフレーム
						//------------------
						frame.FrameType = FrameTypes.DataBarcodeCFT;
					}
					else if (this._partsType == typeof(EvvoDex.Library.Barcode.BarcodeAd))
					{
						//----------------------------
						// GS1/AzteqCodeバーコードフレーム
						//----------------------------
						frame.FrameType = FrameTypes.DataBarcodeGS1;
					}

					// partsType differs from the created type only when it was mapped to DataFrame
					// above. A DataFrame requested directly skips this block and keeps its
					// defaults.
					if (this._partsType != type)
					{
						//------------------
						// データフレーム挿入時
						//------------------
						if (this._partsType == typeof(TextBase))
						{
							//----------
							// 文字出力
							//----------
							FieldText fieldText = frame.InternalParts as FieldText;
							// Each branch here applies the same setup to its field kind: fixed
							// data type and a transparent frame stroke. If the inner part is a
							// different class, nothing changes.
							if (fieldText != null)
							{
								fieldText.DataType = DataTypes.Fix;
								frame.Stroke = Pens.Transparent;
							}
						}
						else if (this._partsType == typeof(ImageBase))
						{
							//----------
							// 画像出力
							//----------
							FieldImage fieldImage = frame.InternalParts as FieldImage;
							if (fieldImage != null)
							{
								fieldImage.DataType = DataTypes.Fix;
								frame.Stroke = Pens.Transparent;
							}
						}
						else if (this._partsType == typeof(BarcodeBase))
						{
							//-----------------
							// バーコード出力
							//-----------------
							FieldBarcode fieldBarcode = frame.InternalParts as FieldBarcode;
							if (fieldBarcode != null)
							{
								fieldBarcode.DataType = DataTypes.Fix;
								frame.Stroke = Pens.Transparent;
							}
						}
						else if (this._partsType == typeof(CFTBarcodeBase))
						{
							//-----------------
							// CFTﾊﾞｰｺｰド出力
							//-----------------
							FieldBarcodeCft fieldBarcode = frame.InternalParts as FieldBarcodeCft;
							if (fieldBarcode != null)
							{
								fieldBarcode.DataType = DataTypes.Fix;
								frame.Stroke = Pens.Transparent;
							}
						}
						else if (this._partsType == typeof(EvvoDex.Library.Barcode.BarcodeAd))
						{
							//-----------------
							// GS1/AzteqCode出力
							//-----------------
							FieldBarcodeAd fieldBarcode = frame.InternalParts as FieldBarcodeAd;
							if (fieldBarcode != null)
							{
								fieldBarcode.DataType = DataTypes.Fix;
								// Only the GS1 tool event switches the code type; other events
								// keep the field's default.
								if (this._toolEvent == ToolEvent.ImportBarcodeGS1)
								{
									fieldBarcode.CodeType = enumCodeType.vGS1_128;
								}
								frame.Stroke = Pens.Transparent;
							}
						}
					}
					// Text data frames also take the name balance table from entry 1 of the
					// parameter list.
					if (this._partsType == typeof(TextBase))
					{
						//-------------------
						// データフレームの生成
						//-------------------
						FieldText fieldText = frame.InternalParts as FieldText;
						if (fieldText != null)
						{
							System.Collections.Generic.List<object> prm = this._param as System.Collections.Generic.List<object>;
							fieldText.NameBalanceTable = prm[1] as NameBalanceTable;

							// OpenType Feature
							fieldText.Config.FontType = prm.Count > 2 ? 1 : 0;
							if (prm.Count > 2)
							{
								OtfSup otfsup = prm[2] as OtfSup;
								fieldText.Font.Name = otfsup.DefaultFontName;
							}
						}
						TextFrame frameTextFrame = fieldText.Frame;
						if (frameTextFrame != null)
						{
							// Text in the new frame is set not to wrap.
							frameTextFrame.Wrapping = TextWrapping.NoWrap;
						}
					}
				}
				else if (parts is CftNumberFrame)
				{
					CftNumberFrame cftFrame = parts as CftNumberFrame;
					if (cftFrame != null)
					{
						// For CFT number frames the parameter is a FramePages, and the frame
						// receives the result of its Clone.
						FramePages pages = this._param as FramePages;
						cftFrame.FramePages = pages.Clone();
					}
				}
			}

			//----------
			// 要素の追加
			//----------
			Manager.AddParts(tool, parts);
		}

		/// <summary>
		/// 調整座標を取得します。
		/// </summary>
		/// <param name="basePoint">原点。</param>
		/// <param name="point">指定座標。</param>
		/// <returns>新しい座標。</returns>
		protected virtual PointD GetAdjustPoint(PointD basePoint, PointD point)
		{
			PointD newPoint = point;
			RectD bounds = new RectD(basePoint, point);

			// Only Shift on its own counts, because the whole modifier set must equal Shift. With
			// Ctrl also held, the point is returned unchanged.
			if (Control.ModifierKeys == Keys.Shift)
			{
				//----------
				// 水平・垂直に揃える場合
				//----------
				if (bounds.Width < bounds.Height)
				{
					// The smaller extent is flattened. For base (0,0) and point (3,10), width 3 is
					// less than height 10, so X becomes 0, giving (0,10).
					newPoint.X = basePoint.X;
				}
				else
				{
					// Equal width and height also end up here, giving a horizontal line.
					newPoint.Y = basePoint.Y;
				}
			}

			return newPoint;
		}

		/// <summary>
		/// デフォルトの挿入サイズ
		/// </summary>
		/// <param name="size">挿入サイズ</param>
		/// <returns>TRUE:存在する/FALSE:存在しない</returns>
		public bool IsDefaultSize(out SizeD size)
		{
			// A 20 by 20 size is reported every time, and the method never returns false.
			size = new SizeD(20, 20);
			return true;
		}
		#endregion
	}
}
