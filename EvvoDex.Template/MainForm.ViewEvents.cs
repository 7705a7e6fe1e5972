/*
 * Event handlers of the main form that keep the window's state in step with the tool manager and
 * view hosts. A selection change gathers the selected parts, sends the last one to the property
 * manager and writes the status bar, then calls toolManager_EditStateChanged to recompute every
 * toolbar and menu item. Menu items copy the enabled state of their toolbar twins, so the toolbar
 * is always set first. Page context menu items run the main menu's items through PerformClick.
 * Dropped files become documents or image frames. Each handler reaches the active page through
 * ActiveViewHost and GetViewHost.
 */
namespace EvvoDex.Template {
	#region | using |

	using System;
	using System.Collections.Generic;
	using System.ComponentModel;
	using System.Data;
	using System.Diagnostics;
	using System.Drawing;
	using System.Drawing.Drawing2D;
	using System.Drawing.Printing;
	using System.Windows.Forms;

	using EvvoDex.Core.Common;
	using EvvoDex.Core.Parts;
	using EvvoDex.Core.Parts.Group;
	using EvvoDex.Core.Parts.Frames;

	using EvvoDex.Template;
	using EvvoDex.Template.Common;
	using EvvoDex.Template.Documents;
	using EvvoDex.Template.Parts;
	using EvvoDex.Template.Properties;
	#endregion

	/// <summary>
	/// メインフォームを提供します。
	/// </summary>
	public partial class MainForm : Form {


		#region | メッセージハンドラ |

		// <summary>
		// オブジェクト選択時のイベント
		// </summary>
		// <param name="sender"></param>
		// <param name="e"></param>
		private void toolManager_SelectedPartsChanged(object sender, EventArgs e) {
			// Starts empty so that the first selected part sets the area, and each later one is
			// merged in through Union.
			RectD areaBounds = RectD.Empty;
			// This shared flag is cleared on every selection change, before any part is looked at.
			AppShareCommand.bHandleRenderStop = false;

			PartsCollection allParts = this._toolManager.PartsList;
			// Selected parts are gathered in list order, so the last one added is the most
			// recently listed, not necessarily the last one clicked.
			PartsCollection slected = new PartsCollection();

			try {
				foreach (PartsBase parts in allParts) {
					if (parts.Selected) {
						// The value read here is not used later in the loop.
						int editable = parts.Editables;

						// プロパティ設定確認・パーツ保持
						if (areaBounds.IsEmpty) {
							areaBounds = parts.Bounds;
						} else {
							areaBounds.Union(parts.Bounds);
						}
						// Any exception while walking the parts is swallowed, so the status bar
						// and property panel use whatever was gathered up to that point.
						slected.Add(parts);
					}
				}
			}
			catch {
			}
			// プロパティ設定
			ViewHost viewhost = this.ActiveViewHost;
			// With no open tab there is no view host, and the property panel is left unchanged.
			if (viewhost != null) {
				object p = null;
				if (slected.Count > 0) {
					// With several parts selected, the panel shows the last one in the gathered
					// list; the third argument below tells it that more than one is selected.
					p = slected[slected.Count - 1];
				} else if (this.toolBackGround.Checked) {
					p = viewhost.CurLayout.BackGround;
				} else {
					p = null;
				}
				this._propertyManager.SetControl(p, viewhost, (slected.Count > 1));

			}
			// ステータスバー表示（座標・サイズ・部品名）
			if (slected.Count > 0) {
				// Location and size describe the union of all selected bounds. For example, parts
				// at (10,10,5,5) and (20,30,10,10) give location 10,10 and size 20,30.
				this.locationLabel.Text = string.Format(Resources.DisplayFormat_StatusLocation, areaBounds.X, areaBounds.Y);
				this.sizeLabel.Text = string.Format(Resources.DisplayFormat_StatusSize, areaBounds.Width, areaBounds.Height);

				// Only a single selection gets a name in the status bar; several selected parts
				// leave it empty.
				if (slected.Count == 1) {
					// The previous flag value is saved and restored in finally, so an exception
					// from SetPartsName cannot leave the shared flag raised.
					bool oldAvoidance = AppShareCommand.isModifiedAvoidance;
					try {
						AppShareCommand.isModifiedAvoidance = true;
						// The name is always overwritten with SetPartsName's result, which is
						// empty for every part type except text frames.
						slected[0].Name = this.SetPartsName(slected[0]);
					} catch {
					} finally {
						AppShareCommand.isModifiedAvoidance = oldAvoidance;
					}
					// This reads the name just assigned, so the label matches what SetPartsName
					// produced.
					this.statusLabel.Text = slected[0].Name;
				} else {
					this.statusLabel.Text = string.Empty;
				}
			} else {
				this.locationLabel.Text = string.Empty;
				this.sizeLabel.Text = string.Empty;
				this.statusLabel.Text = string.Empty;
			}

			// 編集メニュー制御
			this.toolManager_EditStateChanged(this, EventArgs.Empty);
		}

		/// <summary>
		/// 部品名を設定します。（本当は部品独自で設定したいが・・・現在出来ないので）
		/// </summary>
		/// <param name="parts"></param>
		/// <returns></returns>
		private string SetPartsName(PartsBase parts) {
			// Every branch except the DataFrame-with-FieldText one leaves this empty, so the
			// caller sets an empty name for those parts.
			string strName = string.Empty;
			if (parts is GroupBase) {

			} else if (parts is EllipseAtl) {

			} else if (parts is ArcAtl) {

			} else if (parts is LineAtl) {

			} else if (parts is PolyBezierAtl) {

			} else if (parts is PolygonAtl) {

			} else if (parts is PolyLineAtl) {

			} else if (parts is RectangleAtl) {

			} else if (parts is DataFrame) {
				DataFrame frame = parts as DataFrame;
				if (frame.InternalParts is FieldText) {
					FieldText fieldText = frame.InternalParts as FieldText;
					try {
						// A font type of 1 picks the OpenType label; any other value picks the
						// plain text label. If reading Config throws, the name stays empty.
						if (fieldText.Config._fontType != 1) {
							strName = "テキストオブジェクト";
						} else {
							strName = "OpenTypeFontテキストオブジェクト";
						}
					} catch {
					}
				} else if (frame.InternalParts is FieldBarcodeCft) {

				} else if (frame.InternalParts is FieldBarcodeAd) {

				} else if (frame.InternalParts is FieldImage) {

				}
			} else if (parts is CftNumberFrame) {
			}
			return strName;
		}

		/// <summary>
		/// 編集コマンド可否判定
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void toolManager_EditStateChanged(object sender, EventArgs e) {

			// ViewHostが未設定の場合はreturn
			if (this._toolManager.ViewHost == null) {
				// Before a view host is attached, every control keeps its current enabled state.
				return;
			}

			// Toolbutton
			this.toolEditUndo.Enabled = this.CanEditUndo && this.mainFocused;
			this.toolEditRedo.Enabled = this.CanEditRedo && this.mainFocused;
			this.toolEditCut.Enabled = this.CanEditCut && this.mainFocused;
			this.toolEditCopy.Enabled = this.CanEditCopy && this.mainFocused;
			this.toolEditPaste.Enabled = this.CanEditPaste && this.mainFocused;
			this.toolSelectContain.Enabled = this.CanSelectContain;
			this.toolSelectIntersect.Enabled = this.CanSelectIntersect;
			this.toolLayoutZOrderFront.Enabled = this.CanLayoutZOrderFront;
			this.toolLayoutZOrderForward.Enabled = this.CanLayoutZOrderForward;
			this.toolLayoutZOrderBackward.Enabled = this.CanLayoutZOrderBackward;
			this.toolLayoutZOrderBack.Enabled = this.CanLayoutZOrderBack;
			this.toolLayoutCenterX.Enabled = this.CanLayoutCenterX;
			this.toolLayoutCenterY.Enabled = this.CanLayoutCenterY;
			this.toolLayoutCenterXY.Enabled = this.CanLayoutCenterY;
			this.toolLayoutMoveLeft.Enabled = this.CanLayoutMoveLeft;
			this.toolLayoutMoveCenter.Enabled = this.CanLayoutMoveCenter;
			this.toolLayoutMoveRight.Enabled = this.CanLayoutMoveRight;
			this.toolLayoutMoveSpaceX.Enabled = this.CanLayoutMoveSpaceX;
			this.toolLayoutMoveTop.Enabled = this.CanLayoutMoveTop;
			this.toolLayoutMoveMiddle.Enabled = this.CanLayoutMoveMiddle;
			this.toolLayoutMoveBottom.Enabled = this.CanLayoutMoveBottom;
			this.toolLayoutMoveSpaceY.Enabled = this.CanLayoutMoveSpaceY;
			this.toolLayoutGroup.Enabled = this.CanLayoutGroup;
			this.toolLayoutUngroup.Enabled = this.CanLayoutUngroup;
			this.toolLayoutLockPosition.Enabled = this.CanLayoutLockPosition;
			this.toolLayoutLock.Enabled = this.CanLayoutLock;
			this.toolLayoutUnlock.Enabled = this.CanLayoutUnlock;

			// オブジェクト生成
			bool importParts = this.CanImportParts;
			// All object-creation tools share the single CanImportParts result, so they are
			// enabled or disabled together.
			this.toolSelect.Enabled = importParts;
			this.toolText.Enabled = importParts;
			this.toolTypeAlign.Enabled = importParts;
			this.toolImage.Enabled = importParts;
			this.toolBarcodeCFT.Enabled = importParts;
			this.toolBarcodeGS1.Enabled = importParts;
			this.toolBarcodeAd.Enabled = importParts;
			this.toolNumbering.Enabled = importParts;
			this.toolNumber.Enabled = importParts;
			this.toolNumberBarcode.Enabled = importParts;
			this.toolDate.Enabled = importParts;
			this.toolTable.Enabled = importParts;
			this.toolLine.Enabled = importParts;
			this.toolRect.Enabled = importParts;
			this.toolEllipse.Enabled = importParts;
			this.toolPolygon.Enabled = importParts;
			this.toolArc.Enabled = importParts;
			this.toolPolyLine.Enabled = importParts;
			this.toolFreeLine.Enabled = importParts;
			this.toolBezier.Enabled = importParts;

			this.menuEditSelect.Enabled = importParts;

			// The OpenType text tool also needs at least one OpenType font. With an OtfNum of 0 it
			// stays disabled even when other tools are enabled.
			bool otfTextEnabled = importParts;
			if (importParts && this._otfSup.OtfNum <= 0) {
				otfTextEnabled = false;
			}
			this.toolOtfText.Enabled = otfTextEnabled;

			// Menu
			this.menuEditUndo.Enabled = this.toolEditUndo.Enabled && this.mainFocused;
			this.menuEditRedo.Enabled = this.toolEditRedo.Enabled && this.mainFocused;
			this.menuEditCut.Enabled = this.toolEditCut.Enabled && this.mainFocused;
			this.menuEditCopy.Enabled = this.toolEditCopy.Enabled && this.mainFocused;
			this.menuEditPaste.Enabled = this.toolEditPaste.Enabled && this.mainFocused;
			// 削除
			this.menuEditClear.Enabled = this.CanEditDelete && this.mainFocused;

			// 全て選択
			this.menuEditSelectAll.Enabled = this.CanEditSelectAll && this.mainFocused;

			// Checked states are copied from the toolbar so that menu and toolbar show the same
			// active creation tool.
			this.menuImportText.Checked = this.toolText.Checked;
			this.menuImportImage.Checked = this.toolImage.Checked;
			this.menuImportNumber.Checked = this.toolNumber.Checked;
			this.menuImportFigureLine.Checked = this.toolLine.Checked;
			this.menuImportFigureRectangle.Checked = this.toolRect.Checked;
			this.menuImportFigureEllipse.Checked = this.toolEllipse.Checked;
			this.menuImportFigurePolygon.Checked = this.toolPolygon.Checked;
			this.menuImportFigureArc.Checked = this.toolArc.Checked;
			this.menuImportFigurePolyLine.Checked = this.toolPolyLine.Checked;
			this.menuImportFigureFreeLine.Checked = this.toolFreeLine.Checked;
			this.menuImportFigurePolyBezier.Checked = this.toolBezier.Checked;
			this.menuImportBackGround.Checked = this.toolBackGround.Checked;
			this.menuImportOtfText.Checked = this.toolOtfText.Checked;

			this.menuImportText.Enabled = this.toolText.Enabled;
			this.menuImportImage.Enabled = this.toolImage.Enabled;
			this.menuImportNumber.Enabled = this.toolNumber.Enabled;
			this.menuImportFigureLine.Enabled = this.toolLine.Enabled;
			this.menuImportFigureRectangle.Enabled = this.toolRect.Enabled;
			this.menuImportFigureEllipse.Enabled = this.toolEllipse.Enabled;
			this.menuImportFigurePolygon.Enabled = this.toolPolygon.Enabled;
			this.menuImportFigureArc.Enabled = this.toolArc.Enabled;
			this.menuImportFigurePolyLine.Enabled = this.toolPolyLine.Enabled;
			this.menuImportFigureFreeLine.Enabled = this.toolFreeLine.Enabled;
			this.menuImportFigurePolyBezier.Enabled = this.toolBezier.Enabled;
			this.menuImportBackGround.Enabled = this.toolBackGround.Enabled;
			this.menuImportBarcodeCFT.Enabled = this.toolBarcodeCFT.Enabled;
			this.menuImportBarcodeGS1.Enabled = this.toolBarcodeGS1.Enabled;
			this.menuImportBarcodeAd.Enabled = this.toolBarcodeAd.Enabled;
			this.menuImportOtfText.Enabled = this.toolOtfText.Enabled;

			this.menuLayoutZOrderFront.Enabled = this.toolLayoutZOrderFront.Enabled;
			this.menuLayoutZOrderForward.Enabled = this.toolLayoutZOrderForward.Enabled;
			this.menuLayoutZOrderBackward.Enabled = this.toolLayoutZOrderBackward.Enabled;
			this.menuLayoutZOrderBack.Enabled = this.toolLayoutZOrderBack.Enabled;
			// Rotate, flip and regroup have no toolbar twin here and read their Can properties
			// directly.
			this.menuLayoutRotateRight.Enabled = this.CanLayoutRotateRight;
			this.menuLayoutRotateLeft.Enabled = this.CanLayoutRotateLeft;
			this.menuLayoutRotateCancel.Enabled = this.CanLayoutRotateCancel;
			this.menuLayoutFlipX.Enabled = this.CanLayoutFlipX;
			this.menuLayoutFlipY.Enabled = this.CanLayoutFlipY;
			this.menuLayoutCenterX.Enabled = this.toolLayoutCenterX.Enabled;
			this.menuLayoutCenterY.Enabled = this.toolLayoutCenterY.Enabled;
			this.menuLayoutCenterXY.Enabled = this.toolLayoutCenterY.Enabled;
			this.menuLayoutMoveLeft.Enabled = this.toolLayoutMoveLeft.Enabled;
			this.menuLayoutMoveCenter.Enabled = this.toolLayoutMoveCenter.Enabled;
			this.menuLayoutMoveRight.Enabled = this.toolLayoutMoveRight.Enabled;
			this.menuLayoutMoveSpaceX.Enabled = this.toolLayoutMoveSpaceX.Enabled;
			this.menuLayoutMoveTop.Enabled = this.toolLayoutMoveTop.Enabled;
			this.menuLayoutMoveMiddle.Enabled = this.toolLayoutMoveMiddle.Enabled;
			this.menuLayoutMoveBottom.Enabled = this.toolLayoutMoveBottom.Enabled;
			this.menuLayoutMoveSpaceY.Enabled = this.toolLayoutMoveSpaceY.Enabled;
			this.menuLayoutGroup.Enabled = this.CanLayoutGroup;
			this.menuLayoutUngroup.Enabled = this.CanLayoutUngroup;
			this.menuLayoutRegroup.Enabled = this.CanLayoutRegroup;
			this.menuLayoutLockPosition.Enabled = this.toolLayoutLockPosition.Enabled;
			this.menuLayoutLock.Enabled = this.toolLayoutLock.Enabled;
			this.menuLayoutUnlock.Enabled = this.toolLayoutUnlock.Enabled;

			// シートビュー切替
			if (this.ActiveViewHost != null) {
				try {
					// シートビュー切替可能な用紙かどうか
					bool can = true;
					// A paper whose SurfacesType is 0 cannot switch to sheet view. In that case
					// sheet mode is forced off before IsSheet is read below, so the labels never
					// show sheet mode for such paper.
					can = this.ActiveViewHost.Page.Paper.SurfacesType == 0 ? false : true;
					this.menuViewSheetView.Enabled = can;
					this.toolViewSheetView.Enabled = can;
					if (can == false) {
						this._toolManager.IsSheet = false;
					}
					// In the Lite product, a custom sheet genre passes its product and group names
					// to the property manager on every refresh.
					if (Program.pType == PRODUCT_TYPE.LABEL_CREATE_LITE) {
						if (this.ActiveViewHost.Page.Paper.SheetGenre == EvvoDex.Template.Documents.SheetGenre.Custom) {
							_propertyManager.SetCustomPaper(
								this.ActiveViewHost.Page.Paper.ProductName,
								this.ActiveViewHost.Page.Paper.GroupName);
						}
					}

					// シートビュー
					string str = this._toolManager.IsSheet ? Resources.ToolMenuViewLableTitle : Resources.ToolMenuViewSheetTitle;
					this.menuViewSheetView.Text = str;
					// The toolbar caption is the menu text without its last four characters. A
					// shorter string would throw, and the surrounding catch would swallow it.
					str = str.Remove(str.Length - 4);
					this.toolViewSheetView.Text = str;
					Image image = this._toolManager.IsSheet ? Resources.ToolMainViewLabel : Resources.ToolMainViewSheet;
					this.toolViewSheetView.Image = image;
				} catch {
				}
			}
		}

		// ターゲットページが変更されたとき
		private void toolManager_TargetPageChanged(object sender, EventArgs e) {
			// The selected tab's index is used as the document page index, so tab order must match
			// the order of _document.Pages.
			int index = this.tabControl.SelectedIndex;
			if (index >= 0) {
				TabPage p = this.tabControl.TabPages[index];
				ViewHost viewHost = this.GetViewHost(p);
				// The view host's current page replaces the document's entry at that index.
				this._document.Pages[index] = viewHost.Page;
			}
		}

		// ターゲットレイアウトが変更されたとき
		private void toolManager_TargetLayoutChanged(object sender, EventArgs e) {
			// do nothing.
		}

		// SerectedLabelChangedが発動されたとき・・・DataWindowの該当位置を選択状態にする
		private void toolManager_SelectedLabelChanged(object sender, EventArgs e) {
			// The row index is checked only against the upper bound. When it is in range, the
			// grid's current cell moves to the fourth column (index 3) of that row.
			if (this._toolManager.SelectionLabelPos < this._dataWindow.GridView.Rows.Count) {
				this._dataWindow.GridView.CurrentCell = this._dataWindow.GridView.Rows[this._toolManager.SelectionLabelPos].Cells[3];
			}
		}

		private void toolManager_PaperChanged(object sender, EventArgs e) {
			// Paper changes can alter which commands are allowed, such as sheet view, so all
			// controls are refreshed.
			this.toolManager_EditStateChanged(this, EventArgs.Empty);
		}

		private void toolManager_ViewModeChanged(object sender, EventArgs e) {
			// Undo history is reset before the refresh, so the undo and redo buttons show the
			// cleared state.
			this.ResetUndoRedo();
			this.toolManager_EditStateChanged(this, EventArgs.Empty);
		}

		// 背景が選択されたとき
		private void toolManager_BackGroundSelected(object sender, EventArgs e) {
			ViewHost viewhost = this.ActiveViewHost;
			if (viewhost != null) {
				// The background is always shown as a single object (multi flag false).
				object p = viewhost.CurLayout.BackGround;
				this._propertyManager.SetControl(p, viewhost, false);
			}
		}

		private void toolManager_PageSizeChanged(object sender, EventArgs e) {
			// Every open tab's view host is resized, not only the active one, using the current
			// sheet-mode flag.
			foreach (TabPage tabPage in this.tabControl.TabPages) {
				ViewHost viewhost = this.GetViewHost(tabPage);
				viewhost.SetLayoutSize(this._toolManager.IsSheet);
			}
		}

		#region 	拡大率・カーソル位置の表示

		private ViewHost ActiveViewHost {
			get {
				// Returns null when no tab is open. Callers such as the selection handler check
				// for this.
				if (this.tabControl.TabCount > 0) {
					TabPage activePage = this.tabControl.SelectedTab;
					return this.GetViewHost(activePage);
				}
				return null;
			}
		}

		/// <summary>
		/// ページが保持している ViewHost を返します。
		/// </summary>
		/// <param name="tabPage"></param>
		/// <returns></returns>
		protected ViewHost GetViewHost(TabPage tabPage) {
			// The view host must be the first control on the tab page. A page without controls
			// makes Controls[0] throw, and the exception is traced as a warning and turned into
			// null. A first control of another type also yields null through the as cast.
			try {
				if (tabPage != null) {
					return tabPage.Controls[0] as ViewHost;
				} else {
					return null;
				}
			} catch (Exception ex) {

				Trace.Template.TraceData(TraceEventType.Warning, 0, ex);

				return null;
			}

		}
		private void viewHost_ZoomRatioChanged(object sender, EventArgs e) {
			// Shows the form's ZoomRatio through the resource format string.
			// viewHost_ZoomShowUpdate reuses this handler.
			this.zoomDropDownButton.Text = string.Format(Resources.DisplayFormat_ZoomRatio, this.ZoomRatio);
		}

		private void viewHost_MouseLocationChanged(object sender, MouseLocationChangedEventArgs e) {
			// The cursor label shows the X and Y carried by the event, formatted by the resource
			// string.
			this.cursorLabel.Text = string.Format(Resources.DisplayFormat_StatusCursor, e.X, e.Y);
		}

		#endregion 	拡大率・カーソル位置の表示

		private void viewHost_ViewDragEnter(object sender, System.Windows.Forms.DragEventArgs e) {

			// Only file drops are considered, and only the first path decides the effect. If no
			// branch sets Effect, it keeps the value it arrived with.
			if (e.Data.GetDataPresent(System.Windows.Forms.DataFormats.FileDrop)) {
				string[] pathNames = (string[])e.Data.GetData(System.Windows.Forms.DataFormats.FileDrop);

				// In CARD_SE with management mode on and no temporary permission, an image file as
				// the first path is refused.
				if (Program.pType == PRODUCT_TYPE.CARD_SE							//CARD_SE の場合で
					&& this._document.Authority.ManagementMode						//記憶設計が有効で
					&& this._document.Authority.IsAuthorityManagement != true		//一時許可処理が行なわれていない場合
					&& EvvoDex.Template.Documents.Files.IsImageFile(pathNames[0])//かつ画像ファイルの場合は受け付けない
					) {
				} else {	//上記以外の場合
					// Otherwise the drop is accepted as a copy when the first file passes
					// IsAcceptableFile.
					if (EvvoDex.Template.Documents.Files.IsAcceptableFile(pathNames[0])) {
						e.Effect = DragDropEffects.Copy;
					}
				}
			}

		}

		private void viewHost_ViewDragDrop(object sender, System.Windows.Forms.DragEventArgs e) {

			if (e.Data.GetDataPresent(System.Windows.Forms.DataFormats.FileDrop)) {
				string[] pathNames = (string[])e.Data.GetData(System.Windows.Forms.DataFormats.FileDrop);

				//画像ファイルとデザインファイルは同時に読み込めない
				if (Files.DocImageCombine(pathNames)) {
					MessageBox.Show("画像ファイルとデザインファイルを同時に読み込むことは出来ません。", Resources.Message_Warning, MessageBoxButtons.OK, MessageBoxIcon.Warning);
					return;
				}

				// Files are handled in drop order, and the loop index is passed on so each image
				// can be placed with its own offset.
				for (int i = 0; i < pathNames.Length; i++) {
					//カードSE ならば、読み込み可能なのは「デザイン」設計ファイルのみ
					if (Program.pType == PRODUCT_TYPE.CARD_SE							//CARD_SE の場合で
						&& this._document.Authority.ManagementMode						//記憶設計が有効で
						&& this._document.Authority.IsAuthorityManagement != true		//一時許可処理が行なわれていない 場合
						) {	//これ以外の場合は読み込めない
						// In the restricted CARD_SE mode, only the first file that passes the
						// extension check is opened, then the handler returns. Images and other
						// files are skipped.
						if (Folder.CheckFileExtention(pathNames[i])) {
							this.OpenDocumentFile(pathNames[i]);
							return;
						}
					} else {
						// Outside that mode, each image file becomes an image frame and each
						// design file is opened as a document.
						if (EvvoDex.Template.Documents.Files.IsImageFile(pathNames[i])) {
							this.MakeDropImageFile(sender, e, pathNames, i);
						} else if (Folder.CheckFileExtention(pathNames[i])) {
							// ファイルオープン
							DocOpenResult result = this.OpenDocumentFile(pathNames[i]);
							//LAの場合はこの時点で２件以上あることが分かるため BreakExit判断を入れる。
							if (result == DocOpenResult.LimitOver) {
								// A LimitOver result stops processing of the remaining paths.
								// Images already placed stay in the parts list.
								break;
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// ドロップされた画像ファイルから画像オブジェクトを作成します。
		/// </summary>
		private void MakeDropImageFile(object sender, DragEventArgs e, string[] pathNames, int i) {
			// The Lite product never creates image frames from dropped files.
			if (Program.pType != PRODUCT_TYPE.LABEL_CREATE_LITE) {
				DataFrame newFrame = new DataFrame();
				// The frame is registered with a FieldImage, set to fixed frame and data types,
				// and given a transparent stroke before any loading.
				newFrame.Regist(typeof(FieldImage));
				newFrame.FrameType = FrameTypes.Fix;
				FieldImage image = newFrame.InternalParts as FieldImage;
				image.DataType = DataTypes.Fix;
				newFrame.Stroke = EvvoDex.Core.Common.Pens.Transparent;

				newFrame.FrameTable = _frameTable;
				bool importOk = false;
				//特殊ファイル判定
				if (Files.CheckSpecialFile(pathNames[i])) {
					if (Program.pType == PRODUCT_TYPE.CARD_SE) {
						importOk = image.ReadSpecialFile(pathNames[i]);
					}
				} else {
					importOk = image.Source.Load(pathNames[i]);
				}

				// A failed load leaves the new frame unused, so nothing is added to the page.
				if (importOk) {
					image.FixImagePath = pathNames[i];
					//ドロップ位置に配置
					Control cv = sender as Control;
					// The drop position arrives in screen coordinates. It is converted to the
					// view's client coordinates, then to output units by the tool manager.
					System.Drawing.Point localp = cv.PointToClient(new Point(e.X, e.Y));
					PointF dloc = this._toolManager.TransformPointToOutputUnit(sender, localp);

					// Each frame is 20 by 20 units and shifted by 3 units per file index. For
					// example, the third dropped file (i = 2) lands 6 units right of and below the
					// drop point.
					newFrame.Bounds = new RectD(dloc.X + i * 3, dloc.Y + i * 3, 20, 20);
					this._toolManager.PartsList.Add(newFrame);

				}//importokの場合
			}
		}



		#region 	座標の表示

		private void viewHost_MousePositionChanged(object sender, MouseEventArgs e) {

			// Mouse movement is passed to the tool manager, which does the coordinate handling.
			this._toolManager.MousePotionChanged(sender, e);

		}

		private void viewHost_ZoomShowUpdate(object sender, EventArgs e) {

			this.viewHost_ZoomRatioChanged(sender, e);
		}

		#endregion 	座標の表示

		private void pageContextMenuStrip_Opening(object sender, System.ComponentModel.CancelEventArgs e) {

			// The same handler can be wired to other strips, but only the page context menu is set
			// up here.
			if (sender == this.pageContextMenuStrip) {
				bool isObjectEdit = this.CanCellProperty;
				bool isLineEdit = this.CanLineProperty;
				// When cell or line properties can be edited, the menu switches to a special mode
				// that hides every standard edit, layout, Z-order and move item.
				bool isSpecial = isObjectEdit || isLineEdit;

				// ドキュメント系
				this.menuPageCut.Visible = isSpecial ? false : true;
				this.menuPageCopy.Visible = isSpecial ? false : true;
				this.menuPagePaste.Visible = isSpecial ? false : true;
				this.menuPageClear.Visible = isSpecial ? false : true;
				// レイアウト
				this.menuPageZOrderFront.Visible = isSpecial ? false : true;
				this.menuPageZOrderForward.Visible = isSpecial ? false : true;
				this.menuPageZOrderBackward.Visible = isSpecial ? false : true;
				this.menuPageZOrderBack.Visible = isSpecial ? false : true;
				this.menuPageGroup.Visible = isSpecial ? false : true;
				this.menuPageUngroup.Visible = isSpecial ? false : true;
				this.menuPageRegroup.Visible = isSpecial ? false : true;
				// ｚ順
				this.toolStripSeparator400.Visible = isSpecial ? false : true;
				this.toolStripSeparator14.Visible = isSpecial ? false : true;
				this.menuPageZOrder.Visible = isSpecial ? false : true;
				this.menuPageMove.Visible = isSpecial ? false : true;
				this.menuPageMoveLeft.Visible = isSpecial ? false : true;
				this.menuPageMoveCenter.Visible = isSpecial ? false : true;
				this.menuPageMoveRight.Visible = isSpecial ? false : true;
				this.menuPageMoveSpaceX.Visible = isSpecial ? false : true;
				this.menuPageMoveTop.Visible = isSpecial ? false : true;
				this.menuPageMoveMiddle.Visible = isSpecial ? false : true;
				this.menuPageMoveBottom.Visible = isSpecial ? false : true;
				this.menuPageMoveSpaceY.Visible = isSpecial ? false : true;
				this.menuPageLockPosition.Visible = isSpecial ? false : true;
				this.menuPageUnlock.Visible = isSpecial ? false : true;

				// In normal mode the standard items take their Can states, and the style items are
				// hidden.
				if (isSpecial == false) {
					// ドキュメント系
					this.menuPageCut.Enabled = this.CanEditCut;
					this.menuPageCopy.Enabled = this.CanEditCopy;
					this.menuPagePaste.Enabled = this.CanEditPaste;
					this.menuPageClear.Enabled = this.CanEditDelete;

					// レイアウト
					this.menuPageZOrderFront.Enabled = this.CanLayoutZOrderFront;
					this.menuPageZOrderForward.Enabled = this.CanLayoutZOrderForward;
					this.menuPageZOrderBackward.Enabled = this.CanLayoutZOrderBackward;
					this.menuPageZOrderBack.Enabled = this.CanLayoutZOrderBack;
					this.menuPageGroup.Enabled = this.CanLayoutGroup;
					this.menuPageUngroup.Enabled = this.CanLayoutUngroup;
					this.menuPageRegroup.Enabled = this.CanLayoutRegroup;
					// The separator is shown again in normal mode and hidden in special mode.
					this.toolStripSeparator400.Visible = true;

					// z順表示制御
					this.menuPageZOrder.Enabled = this.MenuPageZOrderEnable();
					this.menuPageMove.Enabled = this.MenuPageMoveEnable();
					this.menuPageMoveLeft.Enabled = this.toolLayoutMoveLeft.Enabled;
					this.menuPageMoveCenter.Enabled = this.toolLayoutMoveCenter.Enabled;
					this.menuPageMoveRight.Enabled = this.toolLayoutMoveRight.Enabled;
					this.menuPageMoveSpaceX.Enabled = this.toolLayoutMoveSpaceX.Enabled;
					this.menuPageMoveTop.Enabled = this.toolLayoutMoveTop.Enabled;
					this.menuPageMoveMiddle.Enabled = this.toolLayoutMoveMiddle.Enabled;
					this.menuPageMoveBottom.Enabled = this.toolLayoutMoveBottom.Enabled;
					this.menuPageMoveSpaceY.Enabled = this.toolLayoutMoveSpaceY.Enabled;

					// 特殊パーツ表示制御
					this.menuPageCellStyle.Visible = false;
					this.menuPageCellStyle.Enabled = false;
					this.menuPageLineStyle.Visible = false;
					this.menuPageLineStyle.Enabled = false;

					// その他
					this.menuPageLockPosition.Enabled = this.toolLayoutLockPosition.Enabled;
					this.menuPageUnlock.Enabled = this.toolLayoutUnlock.Enabled;
				} else {
					// ドキュメント系
					this.menuPageCut.Enabled = false;
					this.menuPageCopy.Enabled = false;
					this.menuPagePaste.Enabled = false;
					this.menuPageClear.Enabled = false;

					// レイアウト
					this.menuPageZOrderFront.Enabled = false;
					this.menuPageZOrderForward.Enabled = false;
					this.menuPageZOrderBackward.Enabled = false;
					this.menuPageZOrderBack.Enabled = false;
					this.menuPageGroup.Enabled = false;
					this.menuPageUngroup.Enabled = false;
					this.menuPageRegroup.Enabled = false;
					this.toolStripSeparator400.Visible = false;

					// z順・移動
					this.menuPageZOrder.Enabled = false;
					this.menuPageMove.Enabled = false;
					this.menuPageMoveLeft.Enabled = false;
					this.menuPageMoveCenter.Enabled = false;
					this.menuPageMoveRight.Enabled = false;
					this.menuPageMoveSpaceX.Enabled = false;
					this.menuPageMoveTop.Enabled = false;
					this.menuPageMoveMiddle.Enabled = false;
					this.menuPageMoveBottom.Enabled = false;
					this.menuPageMoveSpaceY.Enabled = false;

					// その他
					this.menuPageLockPosition.Enabled = false;
					this.menuPageUnlock.Enabled = false;
				}

				// Line editing takes precedence: if both flags are true, only the line style item
				// is shown.
				if (isLineEdit) {
					this.menuPageCellStyle.Visible = false;
					this.menuPageCellStyle.Enabled = false;
					this.menuPageLineStyle.Visible = isLineEdit;
					this.menuPageLineStyle.Enabled = isLineEdit;
				} else if (isObjectEdit) {
					this.menuPageCellStyle.Visible = isObjectEdit;
					this.menuPageCellStyle.Enabled = isObjectEdit;
					this.menuPageLineStyle.Visible = false;
					this.menuPageLineStyle.Enabled = false;
				}
			}
		}

		private bool MenuPageMoveEnable() {
			// True when any of the move toolbar buttons is enabled, so it depends on
			// toolManager_EditStateChanged having run first.
			if (this.toolLayoutMoveLeft.Enabled || this.toolLayoutMoveCenter.Enabled || this.toolLayoutMoveRight.Enabled || this.toolLayoutMoveSpaceX.Enabled
				|| this.toolLayoutMoveTop.Enabled || this.toolLayoutMoveMiddle.Enabled || this.toolLayoutMoveMiddle.Enabled || this.toolLayoutMoveSpaceY.Enabled) {
				return true;
			}
			return false;
		}

		private bool MenuPageZOrderEnable() {
			// True when any of the four Z-order commands is allowed.
			if (this.CanLayoutZOrderFront || this.CanLayoutZOrderForward || this.CanLayoutZOrderBackward || this.CanLayoutZOrderBack) {
				return true;
			}
			return false;
		}

		// ドキュメントコマンド判定
		private void pageContextMenuStrip_ItemClicked(object sender, ToolStripItemClickedEventArgs e) {
			// In the Lite product, clicks on the page context menu do nothing.
			if (Program.pType == PRODUCT_TYPE.LABEL_CREATE_LITE) {
				return;
			}
			ToolStripMenuItem itm = e.ClickedItem as ToolStripMenuItem;
			ToolStripMenuItem parent = null;
			ToolStripMenuItem child = null;

			// Each context item is mapped to its main menu twin, so the command logic lives only
			// in the main menu handlers.
			if (sender == this.pageContextMenuStrip) {
				if (itm == this.menuPageCut) {
					parent = this.menuEdit;
					child = this.menuEditCut;
				} else if (itm == this.menuPageCopy) {
					parent = this.menuEdit;
					child = this.menuEditCopy;
				} else if (itm == this.menuPagePaste) {
					parent = this.menuEdit;
					child = this.menuEditPaste;
				} else if (itm == this.menuPageClear) {
					parent = this.menuEdit;
					child = this.menuEditClear;
				} else if (itm == this.menuPageGroup) {
					parent = this.menuLayout;
					child = this.menuLayoutGroup;
				} else if (itm == this.menuPageUngroup) {
					parent = this.menuLayout;
					child = this.menuLayoutUngroup;
				} else if (itm == this.menuPageLockPosition) {
					parent = this.menuLayout;
					child = this.menuLayoutLockPosition;
				} else if (itm == this.menuPageUnlock) {
					parent = this.menuLayout;
					child = this.menuLayoutUnlock;
				}
			}
			else if (itm == this.menuPageRegroup) {
				parent = this.menuLayout;
				child = this.menuLayoutRegroup;
			}


			// Only the child item is clicked. The parent is a second condition and is never
			// opened.
			if (parent != null && child != null) {
				child.PerformClick();
			}

		}

		// レイアウトコマンド判定
		// Z順のみ別のメニューとして処理する
		private void pageContextMenuStrip_ItemClicked(object sender, EventArgs e) {


			// This overload is keyed on the clicked item itself (sender) and handles the Z-order
			// and move submenu entries, each forwarded to its main Layout menu twin.
			ToolStripMenuItem parent = null;
			ToolStripMenuItem child = null;
			if (sender == this.menuPageZOrderFront) {
				parent = this.menuLayout;
				child = this.menuLayoutZOrderFront;
			} else if (sender == this.menuPageZOrderForward) {
				parent = this.menuLayout;
				child = this.menuLayoutZOrderForward;
			} else if (sender == this.menuPageZOrderBackward) {
				parent = this.menuLayout;
				child = this.menuLayoutZOrderBackward;
			} else if (sender == this.menuPageZOrderBack) {
				parent = this.menuLayout;
				child = this.menuLayoutZOrderBack;
			} else if (sender == this.menuPageMoveLeft) {
				parent = this.menuLayout;
				child = this.menuLayoutMoveLeft;
			} else if (sender == this.menuPageMoveCenter) {
				parent = this.menuLayout;
				child = this.menuLayoutMoveCenter;
			} else if (sender == this.menuPageMoveRight) {
				parent = this.menuLayout;
				child = this.menuLayoutMoveRight;
			} else if (sender == this.menuPageMoveSpaceX) {
				parent = this.menuLayout;
				child = this.menuLayoutMoveSpaceX;
			} else if (sender == this.menuPageMoveTop) {
				parent = this.menuLayout;
				child = this.menuLayoutMoveTop;
			} else if (sender == this.menuPageMoveMiddle) {
				parent = this.menuLayout;
				child = this.menuLayoutMoveMiddle;
			} else if (sender == this.menuPageMoveBottom) {
				parent = this.menuLayout;
				child = this.menuLayoutMoveBottom;
			} else if (sender == this.menuPageMoveSpaceY) {
				parent = this.menuLayout;
				child = this.menuLayoutMoveSpaceY;
			}
			// Senders that are not listed leave both values null, so nothing is clicked.
			if (parent != null && child != null) {
				child.PerformClick();
			}
		}
		#endregion
	}
}
