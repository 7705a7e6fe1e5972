/*
 * Models one printable page, with its paper, orientation, layout mode and list of layouts, and
 * draws it for printing, preview and single-label views. The Render overloads and RenderLabel
 * first set the shared fields drawing, scene and printSettingOption, plus the static
 * AppShareCommand.realIndex, and every drawing helper below reads those, so the helpers only work
 * once one of these entry points has run. Single-surface paper draws the first layout over the
 * whole sheet. Multi-label paper walks every label location, maps each slot to a record with
 * IsDrawingLabel, clips to the label shape and draws cloned parts in label coordinates. On the
 * way, the page's field lists are bound to each part, and image brushes and image frames get
 * thumbnails rebuilt from stored base images and loaded according to scene and quality.
 * Serialization stores a versioned subset of the state and moves the loaded layouts into place in
 * OnDeserialization, after which change events are subscribed per layout.
 */
using System.Runtime.Serialization;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Drawing;
using System.Drawing.Drawing2D;
using System;
using System.ComponentModel;
using System.Reflection;
using System.Security.Permissions;
using System.Drawing.Imaging;
using System.Data;
using System.Diagnostics;
using EvvoDex.Core.Common;
using EvvoDex.Template;
using EvvoDex.Template.Common;
using EvvoDex.Template.Parts;
using EvvoDex.Template.Properties;
using EvvoDex.Core.Parts;
using EvvoDex.Core.Parts.Group;
using EvvoDex.Core.Parts.Figures;
using EvvoDex.Core.Parts.Frames;
using EvvoDex.Core.Parts.Barcode;
using EvvoDex.Core.Parts.CFTBarcode;
using EvvoDex.Template.Tools;
using Brush = EvvoDex.Core.Common.Brush;
using Brushes = EvvoDex.Core.Common.Brushes;
using Pen = EvvoDex.Core.Common.Pen;
using DashStyle = EvvoDex.Core.Common.DashStyle;

namespace EvvoDex.Template.Documents
{
    /// <summary>
    /// Page
    /// </summary>
	[Serializable]
    public class Page : ObjectBase, IDisposable, IDeserializationCallback
    {
        #region VARIABLE
        /// <summary>
        /// Five history columns. Each non-empty entry names a field, and SetHistory copies that
        /// field's value from the current record into the same column of a new history entry. An
        /// empty entry leaves its column unset, so with all five empty only the record number is
        /// recorded.
        /// </summary>
        string[] recordInfoArray = new string[] { string.Empty, string.Empty, string.Empty, string.Empty, string.Empty };
        /// <summary>
        /// The drawing pass in progress. Render sets it to Render, and RenderLabel sets it to
        /// RenderLabel. IsRefreshTime, IsPartsDraw, SetImageThumbnail, SetBrushThumbnail and
        /// ResetNumberingIndex all branch on it, so it must describe the current call before any of
        /// them run.
        /// </summary>
        private RenderScene scene;
        /// <summary>
        /// Cached Drawing.Instance, set at the start of each render entry point. Helpers read
        /// IsPrinting from it to tell printer output from screen output. IsExistNumberingObj is the
        /// only reader here that allows it to be null.
        /// </summary>
        private Drawing drawing;
        /// <summary>
        /// Print options of the current render call. IsDrawingLabel, IsPartsDraw, IsRefreshTime,
        /// FrameTabelPageIndexChange and others dereference it without a null check, so they depend
        /// on an entry point having set it first.
        /// </summary>
        private PrintOption printSettingOption;
        /// <summary>
        /// True when the caller reported remaining records (dataCount greater than 0).
        /// IsDrawingLabel maps slots to records only while this is set. partsRender uses it to
        /// reload field data when no data was passed.
        /// </summary>
        private bool isContinuePrint;
        /// <summary>
        /// When true, DrawEdgeLessPaperSize enlarges a rectangle without moving its origin. Only
        /// the second Render overload sets it, and only around the single-surface background draw,
        /// after which it is cleared again.
        /// </summary>
        private bool OffsetCancelFlg = false;
        /// <summary>
        /// Page index for per-page number frames. ResetNumberingIndex copies it into the frame's
        /// FramePages when a full render prints single-surface paper.
        /// </summary>
        private int perPageNumberingIndex = 0;
        /// <summary>
        /// Page index for per-sheet number frames. ResetNumberingIndex always ends by copying it
        /// into the frame, whatever paper or mode is in use.
        /// </summary>
        private int perSheetNumberingIndex = 0;

        /// <summary>
        /// Public tool manager reference. Only the DoUndo property reads it here. A null value
        /// makes undo reads return false and undo writes do nothing.
        /// </summary>
        public ToolManager TManager = null;
        private bool bPrint;
        private string _name = string.Empty;
        /// <summary>
        /// Always non-null. It starts as a new Paper, the Paper setter rejects null, and Dispose
        /// disposes whichever instance is current at that time.
        /// </summary>
        private Paper _paper = new Paper();
        private bool _landscape;
        private bool _sameLayout = true;
        /// <summary>
        /// Layouts of this page. The collection object itself is never replaced, only its contents,
        /// through Add, Copy, CloneCopy, RemoveAt, Insert and SetListSize. That keeps LayoutList
        /// pointing at one collection for the page's lifetime.
        /// </summary>
        private LayoutCollection _layoutList = new LayoutCollection();

        /// <summary>
        /// One flag per record, telling whether that record is requested for printing.
        /// IsDrawingLabel reads it by record index from the current start record, so it must be set
        /// and long enough before a continuing frame print.
        /// </summary>
        private List<bool> _printReqList;
        /// <summary>
        /// Field names of the current record. Render and RenderLabel replace the list, and
        /// DBFieldRefresh rebuilds it from shared data. partsRender hands this same list reference
        /// to every part it draws.
        /// </summary>
        private ArrayList _fieldNames;
        /// <summary>
        /// Field values, parallel to the names. SetHistory reads the value at the same index as the
        /// matching name, so this list must be at least as long as the names list.
        /// </summary>
        private ArrayList _fieldDatas;

        private bool doPrint = true;
        private bool bVariableExist = false;
        private int printTurn;
        private int printedCount;
        private int printNum;
        private int totalPageNum;
        private bool nextPrint;
        /// <summary>
        /// Identifier kept as text. It starts as "-1", is serialized under the key Id and is copied
        /// by the copy constructor.
        /// </summary>
        private string id = "-1";

        private uint _groupID;
        /// <summary>
        /// History entries of the current print. The history-keeping Render replaces this with the
        /// caller's list, so SetHistory appends to the caller's list rather than to one owned by
        /// the page.
        /// </summary>
        private List<HistoryParts> historyPartsArray = new List<HistoryParts>();

        /// <summary>
        /// Delegate instances built once in CreateEventHandler. Keeping them in fields lets
        /// SetEventHandler add them and Dispose remove the very same instances from each layout.
        /// </summary>
        private EventHandler partsList_CollectionChanging_EventHandler;
        private EventHandler partsList_CollectionChangingCancel_EventHandler;
        private EventHandler partsList_CollectionChanged_EventHandler;
        private EventHandler partsList_PartsChanging_EventHandler;
        private EventHandler partsList_PartsChangingCancel_EventHandler;
        private EventHandler partsList_PartsChanged_EventHandler;
        private EventHandler backGroundChanging_EventHandler;
        private EventHandler backGroundChangingCancel_EventHandler;
        private EventHandler backGroundChanged_EventHandler;

        /// <summary>
        /// Output unit taken from the shared Drawing when the page is constructed.
        /// SetImageFitFrameSize uses it to read a frame's bounds before resizing the frame to an
        /// image.
        /// </summary>
        [NonSerialized]
        private readonly UnitType _defaultUnit = Drawing.Instance.OutputUnit;
        #endregion

        #region  Constructors
        public Page()
        {
            // Starts with one empty layout, the count GetLayoutCount gives for single-surface
            // paper.
            Layout layout = new Layout();
            LayoutList.Add(layout);
            // Subscribes to the new layout's parts list and background, so edits there are
            // forwarded through this page's change handlers.
            SetEventHandler();
        }

        protected Page(Page source)
            : base(source)
        {
            // Copy constructor used by Clone. The paper is cloned and the layouts are filled by
            // CloneCopy from the source list. Of the print state, only TotalPageNum, Id, PrintTurn
            // and GroupID are copied, so the field lists, PrintReqList and counters start at their
            // defaults.
            _name = source.Name;
            _paper = source.Paper.Clone();
            _landscape = source.Landscape;
            _sameLayout = source.SameLayout;
            LayoutList.CloneCopy(source.LayoutList);
            TotalPageNum = source.TotalPageNum;
            Id = source.Id;
            PrintTurn = source.PrintTurn;
            GroupID = source.GroupID;
            // Subscribed after the layouts are copied, so the handlers attach to this page's own
            // layouts and not to the source page's.
            SetEventHandler();
        }
        #endregion

        #region CLONE
        public virtual Page Clone()
        {
            // Virtual so a derived page can return its own type. The base version goes through the
            // copy constructor.
            return new Page(this);
        }
        #endregion

        #region SERIALIZE/DESERIALIZE
        /// <summary>現在のバージョン</summary>
        public Version CurrentVersion
        {
            // Written under the key Page_Version by GetObjectData. A new Version object is built
            // on each read, and the deserializing constructor compares the stored value against
            // 1.0.
            get { return new Version(1, 0); }
        }
        /// <summary>
        /// デシリアライズ
        /// </summary>
        /// <param name="info"></param>
        /// <param name="context"></param>
        protected Page(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            // The version key is read first. The remaining keys are read only for a stored version
            // of 1.0 or later; otherwise every field keeps its initializer value.
            Version version = (Version)info.GetValue("Page_Version", typeof(Version));

            if (version >= new Version(1, 0))
            {
                // Name is set through the field, so the setter's empty-string check and update
                // bracket do not run while loading.
                _name = (string)info.GetValue("Name", typeof(string));
                // Paper and Landscape go through their setters. A null stored paper therefore
                // throws here, and a changed value runs the update bracket and raises the Paper
                // and Size changed events.
                Paper = (Paper)info.GetValue("Paper", typeof(Paper));
                Landscape = (bool)info.GetValue("Landscape", typeof(bool));
                // SameLayout is set on the field, so LayoutTypeChanged is not raised while
                // loading.
                _sameLayout = (bool)info.GetValue("SameLayout", typeof(bool));
                // レイアウトの並びは読み込みが終わってから OnDeserialization で移す。
                _loadedLayoutList = (LayoutCollection)info.GetValue("LayoutList", typeof(LayoutCollection));
                // Id is read last, after the layout list has been parked for OnDeserialization.
                Id = (string)info.GetValue("Id", typeof(string));
            }
            // The layouts have not been moved into LayoutList yet. Their subscriptions are made in
            // OnDeserialization, which calls SetEventHandler again after copying them in.
            SetEventHandler();
        }

        /// <summary>
        /// Holds the deserialized layout list until the whole object graph is loaded. It is not
        /// itself serialized, and OnDeserialization clears it.
        /// </summary>
        [NonSerialized]
        private LayoutCollection _loadedLayoutList;

        /// <summary>
        /// 読み込みが終わったとき：読み込んだレイアウトの並びを自分の並びに移し、イベントを付ける。
        /// </summary>
        public virtual void OnDeserialization(object sender)
        {
            // The transfer runs at most once. The holding field is cleared before the work, so a
            // repeated callback finds null and does nothing.
            if (_loadedLayoutList != null)
            {
                LayoutCollection loaded = _loadedLayoutList;
                _loadedLayoutList = null;
                // The loaded collection finishes its own deserialization before its items are
                // copied, so the copy sees fully restored layouts.
                loaded.OnDeserialization(sender);
                // Copy fills this page's existing collection instead of replacing it, which keeps
                // the LayoutList instance the same for the page's lifetime.
                LayoutList.Copy(loaded);
                // The temporary collection is emptied after the copy, so the page's list is the
                // only collection left holding these layouts.
                loaded.Clear();
                // Subscribes the page to the layouts that were just copied in.
                SetEventHandler();
            }
        }

        /// <summary>
        /// シリアライズ
        /// </summary>
        /// <param name="info"></param>
        /// <param name="context"></param>
        [SecurityPermissionAttribute(System.Security.Permissions.SecurityAction.LinkDemand, Flags = System.Security.Permissions.SecurityPermissionFlag.SerializationFormatter)]
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // The keys written here must match those the deserializing constructor reads. Only
            // name, paper, orientation, layout mode, layouts and Id are stored. Print state such
            // as TotalPageNum, PrintTurn and GroupID is not.
            info.AddValue("Page_Version", CurrentVersion);
            info.AddValue("Name", Name);
            info.AddValue("Paper", _paper);
            info.AddValue("Landscape", Landscape);
            info.AddValue("SameLayout", SameLayout);
            info.AddValue("LayoutList", LayoutList);
            info.AddValue("Id", Id);
        }
        #endregion

        #region DISPOSE
        /// <summary>
        /// 破棄処理
        /// </summary>
        public virtual void Dispose()
        {
            // Each layout is unsubscribed before it is disposed, using the same delegate instances
            // SetEventHandler added. Afterwards the list is empty and the paper is disposed.
            // Render methods that index LayoutList[0] therefore cannot run on a disposed page.
            foreach (Layout layout in _layoutList)
            {
                #region PartsList
                layout.PartsList.CollectionChanging -= partsList_CollectionChanging_EventHandler;
                layout.PartsList.CollectionChangingCancel -= partsList_CollectionChangingCancel_EventHandler;
                layout.PartsList.CollectionChanged -= partsList_CollectionChanged_EventHandler;
                layout.PartsList.PartsChanging -= partsList_PartsChanging_EventHandler;
                layout.PartsList.PartsChangingCancel -= partsList_PartsChangingCancel_EventHandler;
                layout.PartsList.PartsChanged -= partsList_PartsChanged_EventHandler;
                #endregion

                #region BackGround
                layout.BackGround.Changing -= backGroundChanging_EventHandler;
                layout.BackGround.ChangingCancel -= backGroundChangingCancel_EventHandler;
                layout.BackGround.Changed -= backGroundChanged_EventHandler;
                #endregion
                layout.Dispose();
            }
            _layoutList.Clear();
            _paper.Dispose();
        }
        #endregion

        #region  PROPERTY
        public string[] RecordInfoArray
        {
            // Write-only. This replaces the array SetHistory reads. A null array makes SetHistory
            // record only the record number.
            set { recordInfoArray = value; }
        }

        /// <summary>
        /// PerPageNumberingIndex
        /// </summary>
        public int PerPageNumberingIndex
        {
            get
            {
                return perPageNumberingIndex;
            }
            set
            {
                perPageNumberingIndex = value;
            }
        }

        /// <summary>
        /// PerSheetNumberingIndex
        /// </summary>
        public int PerSheetNumberingIndex
        {
            get
            {
                return perSheetNumberingIndex;
            }
            set
            {
                perSheetNumberingIndex = value;
            }
        }

        private bool DoUndo
        {
            // Forwards to the tool manager's undo switch. With no manager it reads false and
            // ignores writes, so the save-and-restore around image loading in SetImageThumbnail
            // still works.
            get { return TManager != null && TManager.DoUndo; }
            set { if (TManager != null) TManager.DoUndo = value; }
        }

        public bool BPrint
        {
            get { return bPrint; }
            set { bPrint = value; }
        }

        /// <summary>ページ名</summary>
        public virtual string Name
        {
            get { return _name; }
            set
            {
                // Null and empty names are both rejected with ArgumentNullException.
                if (string.IsNullOrEmpty(value))
                {
                    throw new ArgumentNullException();
                }
                // An unchanged name skips the BeginUpdate/EndUpdate bracket, so no change is
                // reported.
                if (value != _name)
                {
                    BeginUpdate();
                    _name = value;
                    EndUpdate(true);
                }
            }
        }

        /// <summary>用紙</summary>
        public virtual Paper Paper
        {
            get { return _paper; }
            set
            {
                if (value == null)
                {
                    // Null throws with the name of the running accessor, which for this setter is
                    // set_Paper.
                    throw new ArgumentNullException(MethodInfo.GetCurrentMethod().Name);
                }
                // Assigning the paper already held does nothing, so no update or event follows.
                if (value != _paper)
                {
                    BeginUpdate();
                    _paper = value;
                    EndUpdate(true);

                    // PaperChanged and then SizeChanged are raised after EndUpdate, so listeners
                    // see the new paper already in place.
                    OnPaperChanged(EventArgs.Empty);
                    OnSizeChanged(EventArgs.Empty);
                }
            }
        }

        /// <summary>用紙の方向</summary>
        public virtual bool Landscape
        {
            get { return _landscape; }
            set
            {
                // Toggling orientation raises SizeChanged, because PaperSize swaps width and
                // height.
                if (value != _landscape)
                {
                    BeginUpdate();
                    _landscape = value;
                    EndUpdate(true);
                    OnSizeChanged(EventArgs.Empty);
                }
            }
        }

        /// <summary>
        /// 印刷する用紙のサイズを印刷に使用する単位で取得する。
        /// 横向きの場合には使用する幅と高さが変わることに要注意。
        /// </summary>
        public virtual SizeD PaperSize
        {
            get
            {
                Paper paper = Paper;
                // For example, a paper 210 wide and 297 long gives 210×297 in portrait and 297×210
                // in landscape.
                SizeD size = new SizeD(paper.Width, paper.Length);
                if (Landscape)
                {
                    size.Width = paper.Length;
                    size.Height = paper.Width;
                }
                return size;
            }
        }

        /// <summary>用紙のサイズを取得する単位型</summary>
        public virtual UnitType PaperUnit
        {
            // Unit of the paper's measurements. Render helpers pass it to BeginDraw and
            // ToOutputUnit so paper-unit coordinates are converted correctly.
            get { return Paper.Unit; }
        }

        /// <summary>全ラベル設定</summary>
        public virtual bool SameLayout
        {
            get { return _sameLayout; }
            set
            {
                // Only the flag changes here. LayoutList is reshaped separately by
                // ReconstructLayoutList or UpdateLayoutList. LayoutTypeChanged is raised inside
                // the update bracket, before EndUpdate.
                if (value != _sameLayout)
                {
                    BeginUpdate();
                    _sameLayout = value;
                    OnLayoutTypeChanged(EventArgs.Empty);
                    EndUpdate(true);
                }
            }
        }

        /// <summary>レイアウトリスト</summary>
        public virtual LayoutCollection LayoutList
        {
            // Read-only property. Callers change the contents, but they cannot swap the
            // collection.
            get { return _layoutList; }
        }

        /// <summary>
        /// 印刷要求ラベルリスト 
        /// </summary>
        public virtual List<bool> PrintReqList
        {
            // IsDrawingLabel iterates this list from the current start record, so it must cover
            // every record index a print can reach.
            get { return _printReqList; }
            set { _printReqList = value; }
        }

        /// <summary>
        /// fieldNames 
        /// </summary>
        [Browsable(false)]
        public ArrayList FieldNames
        {
            // Set by Render, RenderLabel and DBFieldRefresh. partsRender passes this same list to
            // each part's FieldNames.
            get { return _fieldNames; }
            set { _fieldNames = value; }
        }

        /// <summary>
        /// fieldDatas 
        /// </summary>
        [Browsable(false)]
        public ArrayList FieldDatas
        {
            // Parallel to FieldNames. Parts and SetHistory read the value at the same index as its
            // name.
            get { return _fieldDatas; }
            set { _fieldDatas = value; }
        }

        /// <summary>
        /// doPrint 要求フラグ（一括編集時の印刷対象ページ用）
        /// </summary>
        public bool DoPrint
        {
            get { return doPrint; }
            set { doPrint = value; }
        }

        /// <summary>
        /// bVariableExist 固定オブジェクト印刷要求フラグ（一括編集時のページ選択用）
        /// </summary>
        public bool BVariableExist
        {
            get { return bVariableExist; }
            set { bVariableExist = value; }
        }

        /// <summary>
        /// printTurn 割込印刷の残数
        /// </summary>
        public int PrintTurn
        {
            // Copied by the copy constructor but not serialized.
            get { return printTurn; }
            set { printTurn = value; }
        }

        /// <summary>
        /// printedCount 印刷済カウント
        /// </summary>
        public int PrintedCount
        {
            get { return printedCount; }
            set { printedCount = value; }
        }

        /// <summary>
        /// printNum 印刷越数
        /// </summary>
        public int PrintNum
        {
            get { return printNum; }
            set { printNum = value; }
        }

        /// <summary>
        /// totalPageNum 全面割込数 
        /// </summary>
        public int TotalPageNum
        {
            get { return totalPageNum; }
            // Copied by the copy constructor but not serialized.
            set { totalPageNum = value; }
        }

        /// <summary>
        /// nextPrint 次面印刷可能かのチェック
        /// </summary>
        public bool NextPrint
        {
            get { return nextPrint; }
            set { nextPrint = value; }
        }

        /// <summary>
        /// pageIndex
        /// </summary>
        public string Id
        {
            // Serialized and copied with the page.
            get { return id; }
            set { id = value; }
        }

        /// <summary> グループID </summary>
        public uint GroupID
        {
            // Copied by the copy constructor but not serialized.
            get { return _groupID; }
            set { _groupID = value; }
        }
        #endregion

        #region PRINT_RENDER
        /// <summary>
        /// 印刷時のページ描画処理
        /// </summary>
        /// <param name="drawingObject">drawingObject</param>
        /// <param name="labelPos">labelPos</param>
        /// <param name="baseFramePageIndex">baseFramePageIndex</param> 
        /// <param name="baseNumberPageIndex">baseNumberPageIndex</param>
        /// <param name="dataCount">dataCount</param> 
        /// <param name="printOption">printOption</param> 
        /// <param name="fieldNames">fieldNames</param>
        /// <param name="fieldDatas">fieldDatas</param>
        /// <param name="printHistoryArray">printHistoryArray</param>
        public void Render(object drawingObject, int labelPos, int baseFramePageIndex, int baseNumberPageIndex,
                          int dataCount, EvvoDex.Template.Tools.PrintOption printOption, ArrayList fieldNames, ArrayList fieldDatas, ref List<HistoryParts> printHistoryArray)
        {
            // The history list is adopted by reference and handed back through the ref parameter,
            // so SetHistory appends to the caller's list.
            historyPartsArray = printHistoryArray;

            // drawing, printSettingOption and scene are all set before any helper runs, because
            // IsRefreshTime, IsPartsDraw and IsDrawingLabel read them on every part.
            this.drawing = Drawing.Instance;
            printSettingOption = printOption;
            scene = RenderScene.Render;

            // realIndex is shared static state that many helpers read as the current record. It
            // must be set before any drawing in this call.
            AppShareCommand.realIndex = baseFramePageIndex;

            // A positive dataCount means records remain. IsDrawingLabel and partsRender use this
            // flag to decide record mapping and field refresh.
            isContinuePrint = (dataCount > 0);

            #region サイズ
            // Whole-paper rectangle at the origin in paper units. PaperSize has already swapped it
            // for landscape.
            RectD bounds = new RectD(PointD.Empty, PaperSize);
            // labelCount is used both for the slot arithmetic below and to scale
            // baseNumberPageIndex to label units when printing.
            int labelCount = Paper.GetLabelCount(false);
            // labelPos counts labels across sheets, and innerLabelPos is the position on the
            // current sheet. For example, labelPos 13 with 10 labels per sheet gives sheet 1, slot
            // 3. A labelCount of 0 would throw here.
            int labelIndexAtPage = labelPos / labelCount;
            // innerLabelPos is only used to pick the label outlined in red on screen.
            int innerLabelPos = labelPos % labelCount;
            #endregion
            #region Set dataList

            // The field lists are stored on the page so partsRender and DrawBackGround can hand
            // them to each part during this call.
            this.FieldNames = fieldNames;
            this.FieldDatas = fieldDatas;
            #endregion
            #region Remove all Object

            // The white page clear and the label outlines are drawn only on screen, never on the
            // printer.
            if (!drawing.IsPrinting)
            {
                // BeginDraw and EndDraw bracket every batch of direct drawing calls on the shared
                // Drawing.
                drawing.BeginDraw(drawingObject, PaperUnit);
                drawing.DrawRectangle(Brushes.White, EvvoDex.Core.Common.Pens.Transparent, bounds);
                drawing.EndDraw();
            }

            #endregion

            #region Background Printing
            //Draw BackGround for fixed plate

            //Draw BackGround for multiple plate
            if (IsValidBackGroundPrint())
            {
                // SurfacesType 0 is single-surface paper, which gets one background over the whole
                // page from the first layout. Any other type draws one background per label cell,
                // clipped to the label.
                if (Paper.SurfacesType == 0)
                {
                    Layout layout = LayoutList[0];
                    if (IsBackGroundDraw(layout.BackGround))
                    {
                        // This overload leaves OffsetCancelFlg false, so with borderless paper the
                        // background both moves back by the bleed and grows by twice the bleed.
                        DrawBackGround(drawingObject, layout, bounds);
                    }
                }
                else
                {
                    // Per-label backgrounds are clipped to each label and bound to that label's
                    // own record.
                    DrawFixAndFreeBackGround(drawingObject);
                }
            }
            #endregion

            #region Frame Printing

            // Besides reporting whether number frames exist, IsExistNumberingObj sets top-level
            // number frames not printable when printing multi-label paper. IsPartsDraw then skips
            // them in FixAndFreeRenderFrame.
            bool beNumberParts = IsExistNumberingObj();
            // Single-surface parts are drawn straight from the stored layout in page coordinates,
            // without cloning or borderless offsets.
            if (Paper.SurfacesType == 0)
            {
                //一面
                foreach (PartsBase parts in LayoutList[0].PartsList)
                {
                    if (parts is GroupBase)
                    {
                        // Groups go through GroupInnerFrameRender, which handles nested groups and
                        // the outline-text flag before the group itself is drawn.
                        GroupInnerFrameRender(drawingObject, parts);
                    }
                    else
                    {
                        // RenderFrame checks visibility or printability, and then partsRender
                        // binds data and draws.
                        RenderFrame(drawingObject, parts);
                    }
                }
                // Single-surface paper adds exactly one history entry per Render call. Multi-label
                // paper adds its entries per slot inside FixAndFreeRenderFrame.
                SetHistory();
            }
            else if (Paper.SurfacesType == 1 && SameLayout)
            {
                // FixAndFreeRenderFrame rechecks SurfacesType and SameLayout itself to choose
                // between shared and per-location layouts.
                int baseNumberPageIdx = 0;

                // Preview passes the numbering index already in label units. Printing passes a
                // sheet count, which is multiplied by labels per sheet. For example, sheet 3 with
                // 10 labels starts numbering at 30.
                if (printSettingOption.PrintMode == PrintMode.Preview)
                {
                    baseNumberPageIdx = baseNumberPageIndex;
                }
                else
                {
                    baseNumberPageIdx = baseNumberPageIndex * labelCount;
                }

                #region FixAndFreeRenderFrame
                // With a shared layout, each layout is reused for every location of its label
                // kind, and history is added per drawn slot inside.
                FixAndFreeRenderFrame(drawingObject, baseNumberPageIdx, labelCount, beNumberParts);
                #endregion
            }
            else
            {
                // The same numbering base rule applies here before FixAndFreeRenderFrame walks the
                // per-location layouts.
                int baseNumberPageIdx = 0;

                if (printSettingOption.PrintMode == PrintMode.Preview)
                {
                    baseNumberPageIdx = baseNumberPageIndex;
                }
                else
                {
                    baseNumberPageIdx = baseNumberPageIndex * labelCount;
                }

                #region FixAndFreeRenderFrame
                FixAndFreeRenderFrame(drawingObject, baseNumberPageIdx, labelCount, beNumberParts);
                #endregion
            }

            #endregion

            #region Label Draw
            if (!drawing.IsPrinting)
            {
                // The outlines and the red current-label box come after the parts, so they stay on
                // top.
                LabelFrameAndOptionalLineRender(drawingObject, ref bounds, innerLabelPos);
            }
            #endregion
            // The list is assigned back through the ref parameter, so the caller holds the same
            // list SetHistory appended to.
            printHistoryArray = historyPartsArray;
        }

        private void SetHistory()
        {
            // One new entry per call. Its RecordInfo columns stay as the HistoryParts constructor
            // left them unless a named field is found.
            HistoryParts item = new HistoryParts();
            // Label stored in a column instead of raw image data.
            string imageFile = "画像ファイル";
            // A field value containing a NUL character is taken to be image data. It is recorded
            // under the fixed image label instead of its raw text.
            string NUL = "\0";
            // A null or empty array skips all lookups, so the entry carries only the record
            // number.
            if (recordInfoArray != null && recordInfoArray.Length > 0)
            {
                for (var cnt = 0; cnt < recordInfoArray.Length; cnt++)
                {
                    // An empty slot in recordInfoArray leaves that history column unset. Only
                    // named fields are looked up.
                    if (!string.IsNullOrEmpty(recordInfoArray[cnt].ToString()))
                    {
                        if (FieldNames == null)
                        {
                            // Without field names, the column is cleared to an empty string
                            // instead of being left unset.
                            item.RecordInfo[cnt] = string.Empty;
                            // This -1 is always overwritten by the record number set after the
                            // loop.
                            item.RecordNo = -1;
                        }
                        else
                        {
                            // Matching starts at index 0 unless the name list is longer than 64
                            // entries.
                            int startidx = 0;
                            // When there are more than 64 field names, the first three names are
                            // skipped when matching.
                            if (FieldNames.Count > 64)
                            {
                                startidx = 3;
                            }
                            // The first matching name wins because of the break. If no name
                            // matches, the column stays unset.
                            for (var cntF = startidx; cntF < FieldNames.Count; cntF++)
                            {
                                if (FieldNames[cntF].ToString().Equals(recordInfoArray[cnt].ToString()))
                                {
                                    // The value is turned into text first, and a NUL anywhere in
                                    // it marks image data.
                                    if (FieldDatas[cntF].ToString().Contains(NUL))
                                    {
                                        item.RecordInfo[cnt] = imageFile;
                                        break;
                                    }
                                    else
                                    {
                                        item.RecordInfo[cnt] = FieldDatas[cntF].ToString();
                                        break;
                                    }
                                }
                            }
                        }
                    }
                }
            }

            // The record number is 1-based: realIndex 0 is recorded as 1.
            item.RecordNo = AppShareCommand.realIndex + 1;
            // Appended to the list that Render adopted from its caller.
            historyPartsArray.Add(item);
        }



        /// <summary>
        /// 印刷時のページ描画処理
        /// </summary>
        /// <param name="drawingObject">描画オブジェクト</param>
        /// <param name="labelPos">ラベル位置</param>
        /// <param name="baseFramePageIndex">読込データの基本ページ番号</param>
        /// <param name="baseNumberPageIndex">印刷ページ番号</param>
        /// <param name="dataCount">印刷ページ番号情報</param>
        /// <param name="printOption">printOption</param>
        /// <param name="fieldNames">fieldNames</param> 
        /// <param name="fieldDatas">fieldDatas</param>
        public void Render(object drawingObject, int labelPos, int baseFramePageIndex, int baseNumberPageIndex,
                          int dataCount, EvvoDex.Template.Tools.PrintOption printOption, ArrayList fieldNames, ArrayList fieldDatas)
        {
            // This overload draws the same layers as the history-keeping Render but records no
            // history. On single-surface paper it also clones parts when printing, so borderless
            // offsets can be applied without moving the stored parts.
            this.drawing = Drawing.Instance;

            // 印刷のページ描画オプションを設定する
            printSettingOption = printOption;

            // 印刷シーンを設定する
            scene = RenderScene.Render;

            // realIndex is set before any drawing, as in the other overload, because helpers read
            // it as the current record.
            AppShareCommand.realIndex = baseFramePageIndex;

            // 残数有り
            isContinuePrint = dataCount > 0;

            #region サイズ
            RectD bounds = new RectD(PointD.Empty, PaperSize);
            int labelCount = Paper.GetLabelCount(false);
            // Computed as in the other overload. innerLabelPos later picks the red outline, and a
            // labelCount of 0 would throw on this division.
            int labelIndexAtPage = labelPos / labelCount;
            int innerLabelPos = labelPos % labelCount;
            #endregion

            #region Set dataList
            // The field lists are kept for partsRender and DrawBackGround for the rest of this
            // call.
            this.FieldNames = fieldNames;
            this.FieldDatas = fieldDatas;
            #endregion
            #region Remove all Object
            // Only on screen is the page cleared to white before anything else is drawn.
            if (!drawing.IsPrinting)
            {
                drawing.BeginDraw(drawingObject, PaperUnit);
                drawing.DrawRectangle(Brushes.White, EvvoDex.Core.Common.Pens.Transparent, bounds);
                drawing.EndDraw();
            }
            #endregion

            #region Background Printing
            //Draw BackGround for fixed plate
            //Draw BackGround for multiple plate
            if (IsValidBackGroundPrint())
            {
                // Single-surface paper draws one page-wide background from the first layout.
                if (Paper.SurfacesType == 0)
                {
                    Layout layout = LayoutList[0];
                    if (IsBackGroundDraw(layout.BackGround))
                    {
                        // OffsetCancelFlg stops DrawEdgeLessPaperSize from shifting the origin.
                        // The single-surface background is therefore only enlarged, not moved. It
                        // is reset straight away so later calls shift again.
                        OffsetCancelFlg = true;
                        DrawBackGround(drawingObject, layout, bounds);
                        OffsetCancelFlg = false;
                    }
                }
                else
                {
                    // Other surface types draw a clipped background per label cell, each bound to
                    // its own record.
                    DrawFixAndFreeBackGround(drawingObject);
                }
            }
            #endregion

            #region Frame Printing
            // This also marks top-level number frames not printable when printing multi-label
            // paper, as in the other overload.
            bool beNumberParts = IsExistNumberingObj();
            // Single-surface paper splits by output. Printing clones and may offset each part,
            // while preview draws the stored parts as they are.
            if (Paper.SurfacesType == 0)
            {
                //一面
                if (drawing.IsPrinting)
                {
                    //印刷
                    foreach (PartsBase parts in LayoutList[0].PartsList)
                    {
                        // When printing, each part is cloned so the borderless offset never
                        // changes the stored layout part.
                        var tmpparts = parts.Clone();

                        if (drawing.IsPrinting)
                        {
                            // Parts are moved by the borderless offsets only on the printer.
                            // Preview keeps design coordinates.
                            if (Paper.Edgeless != EvvoDex.Template.Common.EdgelessPaper.Off)
                            {
                                // 外周を出す場合のオフセットを設定する。
                                tmpparts.Bounds = this.PreViewDrawEdgeLessPaperParts(tmpparts);
                            }
                        }

                        // Groups and single parts are both drawn from the clone, so the stored
                        // layout keeps its design coordinates.
                        if (tmpparts is GroupBase)
                        {
                            GroupInnerFrameRender(drawingObject, tmpparts);
                        }
                        else
                        {
                            RenderFrame(drawingObject, tmpparts);
                        }
                    }
                }
                else
                {
                    //プレビュー
                    foreach (PartsBase parts in LayoutList[0].PartsList)
                    {
                        // Preview passes the stored parts, so design coordinates are drawn
                        // unchanged.
                        if (parts is GroupBase)
                        {
                            GroupInnerFrameRender(drawingObject, parts);
                        }
                        else
                        {
                            RenderFrame(drawingObject, parts);
                        }
                    }
                }
            }
            else if (Paper.SurfacesType == 1 && SameLayout)
            {
                #region FixAndFreeRenderFrame
                // Preview receives the numbering base already in label units. Printing receives a
                // sheet count that is scaled by labels per sheet, so sheet 2 with 12 labels starts
                // at 24.
                int baseNumberPageIdx = 0;

                if (printSettingOption.PrintMode == PrintMode.Preview)
                {
                    baseNumberPageIdx = baseNumberPageIndex;
                }
                else
                {
                    baseNumberPageIdx = baseNumberPageIndex * labelCount;
                }

                FixAndFreeRenderFrame(drawingObject, baseNumberPageIdx, labelCount, beNumberParts);
                #endregion
            }
            else
            {
                #region FixAndFreeRenderFrame
                // Same numbering base rule for the remaining surface types, before
                // FixAndFreeRenderFrame picks its layout mode.
                int baseNumberPageIdx = 0;

                if (printSettingOption.PrintMode == PrintMode.Preview)
                {
                    baseNumberPageIdx = baseNumberPageIndex;
                }
                else
                {
                    baseNumberPageIdx = baseNumberPageIndex * labelCount;
                }

                FixAndFreeRenderFrame(drawingObject, baseNumberPageIdx, labelCount, beNumberParts);
                #endregion
            }

            #endregion

            #region Label Draw
            // Label outlines and the red current-label box are drawn on screen only, after the
            // parts, so they stay on top.
            if (!drawing.IsPrinting)
            {
                LabelFrameAndOptionalLineRender(drawingObject, ref bounds, innerLabelPos);
            }
            #endregion
        }

        #region 自由プレビュー外周サイズ取得
        /// <summary>
        /// 自由プレビュー外周サイズ取得
        /// </summary>
        /// <param name="tmpparts"></param>
        /// <returns></returns>
        private RectD PreViewDrawEdgeLessPaperParts(
            PartsBase tmpparts)
        {
            // The offset is applied along the long side of the paper. Landscape swaps which axis
            // gets the long offset and dLongPapOffset.
            var Bounds = tmpparts.Bounds;
            // For example, with width offset 3, height offset 5 and no long-paper offset, a part
            // at (10, 20) moves to (13, 25) in portrait and to (15, 23) in landscape.
            if (this.Landscape)
            {
                // 縦横を逆にして長尺外周を取得
                Bounds.X += Settings.Default.EdgeLessOffSetHeight +
                            AppShareCommand.dLongPapOffset;
                Bounds.Y += Settings.Default.EdgeLessOffSetWidth;
            }
            else
            {
                //自由プレビューの外周長尺オフセットに+する
                Bounds.X += Settings.Default.EdgeLessOffSetWidth;
                Bounds.Y += Settings.Default.EdgeLessOffSetHeight +
                            AppShareCommand.dLongPapOffset;
            }
            // Returns the shifted rectangle. The caller passes a clone and assigns the result to
            // it, so the stored part keeps its bounds.
            return Bounds;
        }
        #endregion

        /// <summary>
        /// 印刷時のページ、ラベル線描画処理
        /// </summary>
        /// <param name="drawingObject">描画オブジェクト</param>
        /// <param name="bounds">bounds</param>
        /// <param name="inLabelPos">inLabelPos</param> 
        private void LabelFrameAndOptionalLineRender(object drawingObject, ref RectD bounds, int inLabelPos)
        {
            // The paper is cloned and turned to portrait to match the drawing coordinates. The
            // original Paper keeps its orientation. The clone is disposed at the end.
            var paper = Paper.Clone();
            // 紙の向きを設定する
            if (Landscape)
            {
                // ChangePortrait turns the clone to portrait using the user's counter-clockwise
                // setting, so label locations match the drawing coordinates.
                paper.ChangePortrait(UserSettings.Current.LandscapeCCW);
            }

            // All outlines and decorations are drawn inside one BeginDraw/EndDraw bracket.
            drawing.BeginDraw(drawingObject, PaperUnit);
            #region Label Draw
            // Multi-label paper draws every label outline. Single-surface paper draws the paper
            // decorations instead.
            if (Paper.SurfacesType != 0)
            {
                // labelPos counts slots across every label kind in LabelList order.
                // FixAndFreeRenderFrame uses the same order, so inLabelPos names the same slot in
                // both.
                int labelPos = 0;
                RectD labelArea = RectD.Empty;

                foreach (SheetLabel label in paper.LabelList)
                {
                    foreach (PointD ptnL in label.Locations)
                    {
                        // labelArea stays empty when inLabelPos is past the last slot, so the red
                        // box has zero size.
                        if (inLabelPos == labelPos)
                        {
                            labelArea = new RectD(ptnL, label.Size);
                        }
                        // Every slot's outline is drawn, whether or not it holds a record.
                        label.DrawLabel(drawing, true, ptnL, null, false, true);

                        labelPos++;
                    }
                }

                #region Draw Red
                // The current label is outlined in red with a 1-pixel pen, so its width does not
                // depend on the paper unit.
                if (inLabelPos >= 0)
                {
                    //現在選択中のラベルを赤で描く
                    Pen pen = new Pen(Colors.Red);
                    pen.Unit = UnitType.Pixel;
                    pen.Width = 1;
                    drawing.DrawRectangle(null, pen, labelArea);
                }
                #endregion
            }
            #endregion
            #region Paper Draw
            else
            {
                // deal with drawing style
                foreach (FormdataDeco it in paper.Decos)
                    it.Render(drawing, bounds.TopLeft, null);
            }
            #endregion

            // The clone is disposed after the bracket closes, and the page's own Paper is
            // untouched.
            drawing.EndDraw();
            paper.Dispose();
        }

        /// <summary>
        /// 印刷時の多面/自由ページ描画処理
        /// </summary>
        /// <param name="drawingObject">描画オブジェクト</param>
        /// <param name="baseNumberPageIndex">印刷ページ番号</param>
        /// <param name="labelCount">印刷ページ番号情報</param>
        /// <param name="beNumberParts">連番パーツ有無</param>
        private void FixAndFreeRenderFrame(object drawingObject, int baseNumberPageIndex, int labelCount, bool beNumberParts)
        {
            // A clone is rotated to portrait so the page's Paper keeps its orientation. It is
            // disposed at the end.
            var paper = Paper.Clone();

            //紙の向きを設定する
            if (Landscape)
            {
                paper.ChangePortrait(UserSettings.Current.LandscapeCCW);
            }

            // One drawing bracket covers all labels. Clipping is applied per label on the Graphics
            // below.
            drawing.BeginDraw(drawingObject, PaperUnit);

            // The shared-layout branch walks layouts and reuses each one for all locations of one
            // label kind. The other branch walks locations and takes the next layout for each.
            if (paper.SurfacesType == 1 && SameLayout)
            {
                // labelNo indexes LabelList by layout position, so LayoutList must not hold more
                // layouts than there are label kinds.
                int labelNo = 0;
                // idx counts every slot in sheet order, drawn or not. It is the slot number that
                // IsDrawingLabel maps to a record.
                int idx = 0;
                foreach (Layout layout in LayoutList)
                {
                    // With a shared layout there is one Layout per SheetLabel kind. The outer loop
                    // walks layouts, and each layout is drawn at every location of its label.
                    SheetLabel label = paper.LabelList[labelNo++];

                    foreach (PointD ptnL in label.Locations)
                    {
                        // The location is copied into a local because FixPaperGroupRender takes it
                        // by ref.
                        PointD location = ptnL;
                        // The returned record index becomes realIndex below. Frame tables and
                        // numbering read realIndex through SetInnerPartsDraw and
                        // ResetNumberingIndex, so each slot shows its own record.
                        int modLabelPos = IsDrawingLabel(idx);
                        // A slot with no record (-1) draws nothing and adds no history.
                        if (modLabelPos >= 0)
                        {
                            // This overwrites the realIndex that Render set from
                            // baseFramePageIndex. SetHistory later records this per-slot value
                            // plus one.
                            AppShareCommand.realIndex = modLabelPos;

                            // 現在の状態を保存する
                            Graphics gg = drawingObject as Graphics;
                            // Clipping is set per label and undone after the label. Without
                            // Save/Restore the clip regions would intersect across labels and
                            // later labels would vanish. This requires drawingObject to be a
                            // Graphics, because the as-cast is not checked.
                            GraphicsState gs = gg.Save();

                            // Clips to the label's shape, so parts cannot spill into neighbouring
                            // labels.
                            ClipLabelArea(gg, label, ptnL);

                            foreach (PartsBase parts in layout.PartsList)
                            {
                                // IsPartsDraw tests the stored part, so a part set not printable
                                // is skipped before any clone is made.
                                if (IsPartsDraw(parts))
                                {
                                    // 連続印刷対応 変動フレームの処理を追加
                                    if ((IsFrameParts(parts)) == false || printSettingOption.ContinueFrame == true)
                                    {
                                        // Each drawn part is a clone, so per-slot bounds, frame
                                        // tables and page indexes never change the template part.
                                        PartsBase drawParts = parts.Clone();
                                        FrameTable newFrameTable = null;
                                        FramePages newFramePages = null;
                                        if (!(drawParts is GroupBase))
                                        {
                                            // SetInnerPartsDraw points a frame table or number
                                            // pages at realIndex, offsets the clone by the label
                                            // origin and draws it through partsRender.
                                            SetInnerPartsDraw(drawingObject, ptnL, baseNumberPageIndex, parts, drawParts, newFrameTable);
                                        }
                                        else
                                        {
                                            // Groups are flattened. FixPaperGroupRender draws each
                                            // leaf part separately at the label origin, and the
                                            // group object itself is not rendered here.
                                            FixPaperGroupRender(drawingObject, ref location, baseNumberPageIndex, parts,
                                                              ref drawParts, ref newFrameTable, ref newFramePages);
                                        }

                                        if (newFrameTable != null)
                                        {
                                            newFrameTable.Dispose();
                                        }

                                        drawParts.Dispose();
                                    }
                                }
                            }

                            // 現在の状態を保存したものに戻す
                            gg.Restore(gs);
                        }

                        // idx advances for skipped slots too, keeping slot numbers in sheet order.
                        idx++;
                        // History is written once per drawn slot, so a sheet with 3 drawn labels
                        // adds 3 entries.
                        if (modLabelPos != -1)
                        {
                            // History is taken after the slot is drawn, so it records the
                            // realIndex set for this slot.
                            SetHistory();
                        }

                    }
                }
            }
            else
            {
                // With per-location layouts, LayoutList[labelNo++] takes one layout per slot. The
                // list must therefore hold at least as many layouts as there are label locations.
                int labelNo = 0;
                int idx = 0;
                foreach (SheetLabel label in paper.LabelList)
                {
                    foreach (PointD ptnL in label.Locations)
                    {
                        // 現在のフォーム面面部品リストを取得する
                        var layout = LayoutList[labelNo++];

                        // Same slot-to-record mapping as the shared-layout branch.
                        int modLabelPos = IsDrawingLabel(idx);
                        if (modLabelPos >= 0)
                        {
                            // Stays 0 unless number parts exist and continuous numbering is on.
                            int numberPageIdx = 0;

                            // Continuous numbering offsets the page index by the slot position.
                            // For example, with base 8 and slot 2 the part shows sequence position
                            // 10. Without continuous numbering it stays 0.
                            if (beNumberParts && printSettingOption.ContinueNumbering)
                            {
                                numberPageIdx = baseNumberPageIndex + idx;
                            }

                            // 現在の状態を保存する
                            Graphics gg = drawingObject as Graphics;
                            // The clip is saved and restored around each label, as in the
                            // same-layout branch, so one label's clip never narrows the next.
                            GraphicsState gs = gg.Save();

                            ClipLabelArea(gg, label, ptnL);

                            foreach (PartsBase parts in layout.PartsList)
                            {
                                if (IsPartsDraw(parts))
                                {
                                    // 連続印刷対応 変動フレームの処理を追加
                                    if ((IsFrameParts(parts)) == false || printSettingOption.ContinueFrame == true)
                                    {
                                        PartsBase drawParts = parts.Clone();
                                        FrameTable newFrameTable = null;
                                        FramePages newFramePages = null;
                                        // A variable frame gets a private FrameTable copy whose
                                        // PageIndex is this slot's record.
                                        if (IsFrameParts(drawParts))
                                        {
                                            // IsFrameParts returns true only for a DataFrame, so
                                            // this as-cast succeeds.
                                            DataFrame drawParts2 = drawParts as DataFrame;

                                            newFrameTable = new FrameTable();
                                            newFrameTable.Copy(drawParts2.FrameTable);
                                            // Each cloned frame gets its own FrameTable copy.
                                            // Setting PageIndex therefore selects this slot's
                                            // record without touching the template part.
                                            newFrameTable.PageIndex = modLabelPos;
                                            drawParts2.FrameTable = newFrameTable;
                                        }
                                        //連続印刷対応 連番パーツの連番開始位置を変更し印刷
                                        else if (drawParts is CftNumberFrame)
                                        {
                                            CftNumberFrame drawParts2 = drawParts as CftNumberFrame;

                                            newFramePages = new FramePages();
                                            // The FramePages are cloned and then copied, so the
                                            // numbering offset changes only this drawn copy.
                                            newFramePages.Copy(drawParts2.FramePages.Clone());
                                            newFramePages.PageIndex = numberPageIdx;
                                            drawParts2.FramePages = newFramePages;

                                            // The inner part is used without a null check, so
                                            // number frames here must hold a FieldText.
                                            FieldText InternalParts = drawParts2.InternalParts as FieldText;
                                            //現在のページのラベルNo
                                            InternalParts.FixText = drawParts2.Text;
                                        }

                                        // This branch draws the clone with its own Render, not
                                        // partsRender. No field refresh or thumbnail rebuild
                                        // happens for per-location layouts.
                                        RectD bounds = drawParts.Bounds;
                                        // Part bounds are relative to the label, and offsetting by
                                        // the label origin places the part on the sheet.
                                        bounds.Offset(ptnL);
                                        drawParts.Bounds = bounds;
                                        drawParts.Render(drawingObject);

                                        // The copied frame table is disposed once the clone has
                                        // drawn, and the clone is disposed next.
                                        if (newFrameTable != null)
                                        {
                                            newFrameTable.Dispose();
                                        }

                                        drawParts.Dispose();
                                    }
                                }
                            }
                            // 現在の状態を保存したものに戻す
                            gg.Restore(gs);
                        }

                        // idx advances for every location, drawn or skipped.
                        idx++;
                    }
                }
            }

            // Closes the drawing bracket and disposes the rotated paper clone.
            drawing.EndDraw();
            paper.Dispose();
        }

        /// <summary>
        /// 印刷時の多面/自由ページのグループ描画処理
        /// </summary>
        /// <param name="drawingObject">描画オブジェクト</param>
        /// <param name="location">location</param> 
        /// <param name="numberPageIndex">印刷ページ番号</param>
        /// <param name="parts">parts</param>
        /// <param name="drawParts">drawParts</param> 
        /// <param name="frameTable">frameTable</param> 
        /// <param name="framePages">framePages</param>
        private void FixPaperGroupRender(object drawingObject, ref PointD location, int numberPageIndex,
                                        PartsBase parts, ref PartsBase drawParts, ref FrameTable frameTable, ref FramePages framePages)
        {
            // Exceptions from any grouped part are swallowed here. One failing child stops the
            // remaining children of that group from drawing, but the label continues.
            try
            {
                // The cast assumes parts is a GroupBase. The catch below would swallow the failure
                // if it were not.
                foreach (PartsBase avtlParts in ((GroupBase)parts).PartsList)
                {
                    if (avtlParts is GroupBase)
                    {
                        // Nested groups recurse with the same label origin, so every leaf is
                        // placed relative to the label at any depth.
                        FixPaperGroupRender(drawingObject, ref location, numberPageIndex, avtlParts, ref drawParts, ref frameTable, ref framePages);
                    }
                    else
                    {
                        // The child is cloned here, and SetInnerPartsDraw clones this clone again.
                        // Neither the template child nor this clone is drawn directly.
                        PartsBase internalParts = avtlParts.Clone();
                        // drawInParts is passed as null, so SetInnerPartsDraw makes and disposes
                        // its own clone of each child. The drawParts and frameTable parameters
                        // passed by ref are not changed here.
                        PartsBase drawInParts = null;
                        //ページIndexは親から受ける
                        SetInnerPartsDraw(drawingObject, location, numberPageIndex, internalParts, drawInParts, frameTable);
                        // This clone is disposed after the inner draw. SetInnerPartsDraw has
                        // already disposed its own clone.
                        internalParts.Dispose();
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// 変動パーツ描画設定処理
        /// </summary>
        /// <param name="drawingObject">描画オブジェクト</param>
        /// <param name="location">ラベル位置</param>
        /// <param name="numberPageIndex">印刷ページ番号</param>
        /// <param name="parts">グループパーツ</param>
        /// <param name="drawParts">描画パーツ</param>
        /// <param name="frameTable">フレームテーブル</param> 
        private void SetInnerPartsDraw(object drawingObject, PointD location, int numberPageIndex,
                                      PartsBase parts, PartsBase drawParts, FrameTable frameTable)
        {

            // A null drawParts means this method owns the clone. In both cases the clone is
            // disposed at the end, so callers must not reuse drawParts afterwards.
            if (drawParts == null)
            {
                drawParts = parts.Clone();
            }

            // A variable data frame gets a new frame table copied from the clone's table and then
            // pointed at the current record.
            if (IsFrameParts(drawParts))
            {
                // IsFrameParts returned true only for a DataFrame, so this cast holds.
                DataFrame dataFrame = (DataFrame)drawParts;

                // The frameTable parameter is a value copy. The new table is reachable only
                // through the cloned frame and is not disposed here.
                frameTable = new FrameTable();
                frameTable.Copy(dataFrame.FrameTable);
                // The frame and number page indexes come from the current record in realIndex, set
                // per slot by FixAndFreeRenderFrame.
                frameTable.PageIndex = AppShareCommand.realIndex;
                dataFrame.FrameTable = frameTable;
            }
            //連続印刷対応 連番パーツの連番開始位置を変更し印刷
            else if (drawParts is CftNumberFrame)
            {
                // A number frame receives FramePages copied from a clone of the existing ones,
                // with PageIndex set to the current record.
                CftNumberFrame cftNumber = (CftNumberFrame)drawParts;

                FramePages framePages = new FramePages();
                framePages.Copy(cftNumber.FramePages.Clone());
                framePages.PageIndex = AppShareCommand.realIndex;
                cftNumber.FramePages = framePages;

                // The inner part is dereferenced without a null check, so the number frame must
                // hold a FieldText.
                FieldText InternalParts = cftNumber.InternalParts as FieldText;
                //現在のページのラベルNo
                InternalParts.FixText = cftNumber.Text;
                // The inner text gets the page's field lists so it can resolve fields for the
                // current record.
                InternalParts.FieldDatas = FieldDatas;
                InternalParts.FieldNames = FieldNames;
            }

            #region Fix Paper Frame Type

            // Part bounds are label-relative, so adding the label origin places the part on the
            // sheet. For example, a part at (5, 5) in a label at (60, 40) draws at (65, 45).
            RectD bounds = drawParts.Bounds;
            bounds.Offset(location);
            drawParts.Bounds = bounds;
            // Drawn through partsRender, which may refresh field data and rebuild thumbnails
            // before drawing.
            partsRender(drawingObject, drawParts);
            #endregion

            drawParts.Dispose();
        }


        /// <summary>
        /// DB情報を更新
        /// </summary>
        /// <param name="drawParts">描画パーツ</param>
        private void DBFieldRefresh(PartsBase drawParts)
        {
            // These locals shadow the page properties on purpose. They are filled from shared
            // field data and then stored into this page's FieldNames/FieldDatas.
            ArrayList FieldDatas = new ArrayList();
            ArrayList FieldNames = new ArrayList();

            // ChangeFieldData fills both lists by ref. Unlike the overload DrawBackGround uses,
            // this one takes no record index.
            AppShareCommand.ChangeFieldData(ref FieldDatas, ref FieldNames);
            // The page's lists are replaced. Parts bound earlier keep the older lists until
            // partsRender or InnerPartsDBRefresh binds them again.
            this.FieldNames = FieldNames;
            this.FieldDatas = FieldDatas;

            // Only groups get their inner parts rebound. A single part is refreshed only through
            // the page-level field lists.
            if (drawParts is GroupBase)
            {
                GroupBase groupBase = (GroupBase)drawParts;
                foreach (PartsBase avtlParts in groupBase.PartsList)
                {
                    // Every direct child is refreshed with inGroup true. Deeper children get
                    // false.
                    InnerPartsDBRefresh(groupBase, avtlParts, true);
                }
            }
        }

        /// <summary>
        /// パーツ グループ内部 DB情報再設定
        /// </summary>
        /// <param name="groupB">グループ</param>
        /// <param name="drawParts">パーツ</param>
        /// <param name="inGroup">インナー</param>
        private void InnerPartsDBRefresh(GroupBase groupB, PartsBase drawParts, bool inGroup)
        {
            // Nested groups recurse with inGroup false but keep the outermost group in groupB.
            // Only the outer group's direct image children therefore run GroupInnerImageCheck.
            if (drawParts is GroupBase)
            {
                GroupBase group = (GroupBase)drawParts;
                foreach (PartsBase avtlParts in group.PartsList)
                {
                    InnerPartsDBRefresh(groupB, avtlParts, false);
                }
            }
            else
            {
                // Shape parts receive the field lists, and then their fill and stroke image
                // brushes get thumbnails rebuilt.
                if (drawParts is EllipseAtl)
                {
                    EllipseAtl ellipse = (EllipseAtl)drawParts;
                    ellipse.FieldDatas = FieldDatas;
                    ellipse.FieldNames = FieldNames;
                    FillImageThumbnail(ellipse);
                    LineThumbnail(ellipse);
                }
                else if (drawParts is ArcAtl)
                {
                    ArcAtl arc = (ArcAtl)drawParts;
                    arc.FieldDatas = FieldDatas;
                    arc.FieldNames = FieldNames;
                    FillImageThumbnail(arc);
                    LineThumbnail(arc);
                }
                else if (drawParts is LineAtl)
                {
                    LineAtl line = (LineAtl)drawParts;
                    line.FieldDatas = FieldDatas;
                    line.FieldNames = FieldNames;
                    FillImageThumbnail(line);
                    LineThumbnail(line);
                }
                else if (drawParts is PolyBezierAtl)
                {
                    PolyBezierAtl pBezier = (PolyBezierAtl)drawParts;
                    pBezier.FieldDatas = FieldDatas;
                    pBezier.FieldNames = FieldNames;
                    FillImageThumbnail(pBezier);
                    LineThumbnail(pBezier);
                }
                else if (drawParts is PolygonAtl)
                {
                    PolygonAtl pg = (PolygonAtl)drawParts;
                    pg.FieldDatas = FieldDatas;
                    pg.FieldNames = FieldNames;
                    FillImageThumbnail(pg);
                    LineThumbnail(pg);
                }
                else if (drawParts is PolyLineAtl)
                {
                    PolyLineAtl pl = (PolyLineAtl)drawParts;
                    pl.FieldDatas = FieldDatas;
                    pl.FieldNames = FieldNames;
                    FillImageThumbnail(pl);
                    LineThumbnail(pl);
                }
                else if (drawParts is RectangleAtl)
                {
                    RectangleAtl rectangle = (RectangleAtl)drawParts;
                    rectangle.FieldDatas = FieldDatas;
                    rectangle.FieldNames = FieldNames;
                    FillImageThumbnail(rectangle);
                    LineThumbnail(rectangle);
                }
                else if (drawParts is DataFrame)
                {
                    DataFrame df = null;
                    // The frame table's page index is changed only at refresh time. Otherwise df
                    // stays null.
                    if (IsRefreshTime())
                    {
                        df = (DataFrame)drawParts;
                        if (df.FrameTable != null)
                        {
                            // The returned inner part replaces drawParts, so the type checks below
                            // test the frame's content type.
                            drawParts = FrameTabelPageIndexChange(drawParts, df);
                        }
                    }

                    // Each content type gets the page's field lists, and text also rebuilds its
                    // brush thumbnails.
                    if (drawParts is FieldText)
                    {
                        #region fieldtext
                        FieldText fieldT = (FieldText)drawParts;
                        fieldT.FieldDatas = FieldDatas;
                        fieldT.FieldNames = FieldNames;
                        SetTextThumbnaile(fieldT);
                        #endregion

                    }
                    else if (drawParts is FieldBarcodeCft)
                    {
                        FieldBarcodeCft fieldBCft = (FieldBarcodeCft)drawParts;
                        fieldBCft.FieldDatas = FieldDatas;
                        fieldBCft.FieldNames = FieldNames;
                    }
                    else if (drawParts is FieldBarcodeAd)
                    {
                        FieldBarcodeAd fieldBAd = (FieldBarcodeAd)drawParts;
                        fieldBAd.FieldDatas = FieldDatas;
                        fieldBAd.FieldNames = FieldNames;
                    }
                    else if (drawParts is FieldImage)
                    {
                        FieldImage fieldI = (FieldImage)drawParts;
                        fieldI.FieldDatas = FieldDatas;
                        fieldI.FieldNames = FieldNames;

                        ImageSourceParam thumbInfo = new ImageSourceParam();
                        ImageBrush iBr = null;

                        bool dataChanged = false;
                        try
                        {
                            // df is null when no refresh happened. In that case the null check
                            // throws and the empty catch below silently skips the image.
                            if (df.FrameType == FrameTypes.Line)
                            {
                                // A line frame has an image outline brush, and its thumbnail is
                                // rebuilt first.
                                SetImageBrush(fieldI, ref thumbInfo, ref iBr, ref dataChanged);
                            }

                            // The image's own thumbnail info is fetched after the outline info, so
                            // the two targets stay separate.
                            thumbInfo = fieldI.GetThumbInfo(ImageTarget.Image);

                            // A variable image with no data clears its thumbnail and returns. The
                            // slot then prints blank and cannot be swapped in preview.
                            if (fieldI.DataType != DataTypes.Fix && fieldI.Data == string.Empty)
                            {
                                //印刷時も見えなくなる・プレビューで画像の差し替え不可     
                                fieldI.ClearThumbInfo(ref thumbInfo);
                                return;
                            }
                            else
                            {
                                // SetImageToImage builds base images and thumbnails as needed.
                                // SetImageThumbnail then loads the one suited to the current
                                // scene.
                                SetImageToImage(fieldI, ref thumbInfo, ref dataChanged);
                            }
                            SetImageThumbnail(thumbInfo, fieldI);

                            // Only direct children of the outer group check for a group resize.
                            if (inGroup)
                            {
                                GroupInnerImageCheck(groupB, fieldI);
                            }
                        }
                        catch
                        {
                        }
                    }
                }
                else if (drawParts is CftNumberFrame)
                {
                    // A number frame is refreshed only at refresh time, but its brush thumbnails
                    // are rebuilt on every pass.
                    CftNumberFrame cnFrame = (CftNumberFrame)drawParts;
                    FieldText fText = ((FrameBase)cnFrame).InternalParts as FieldText;

                    if (IsRefreshTime())
                    {
                        //フレームの個別処理
                        ResetNumberingIndex(cnFrame);
                        // After the index is reset, the inner text is rebound and FixText is
                        // copied from its Text.
                        fText.FieldDatas = FieldDatas;
                        fText.FieldNames = FieldNames;
                        fText.FixText = fText.Text;
                    }
                    SetTextThumbnaile(fText);
                }
                else if (drawParts is TableAtl)
                {
                    // Tables receive the field lists only, with no thumbnail work.
                    TableAtl tableAtl = (TableAtl)drawParts;
                    tableAtl.FieldDatas = FieldDatas;
                    tableAtl.FieldNames = FieldNames;
                }
            }
        }

        /// <summary>
        /// フレームテーブルページ番号変更処理
        /// </summary>
        /// <param name="drawParts">描画パーツ</param>
        /// <param name="dataFrame">データフレーム</param>
        /// <returns>フレーム定義のパーツ</returns> 
        private PartsBase FrameTabelPageIndexChange(PartsBase drawParts, DataFrame dataFrame)
        {
            // The frame table is copied before the index is changed, so the shared template table
            // keeps its index.
            FrameTable newFrameTable = new FrameTable();
            // A null frame leaves the new table detached from any part.
            if (dataFrame != null)
            {
                newFrameTable.Copy(dataFrame.FrameTable);
                dataFrame.FrameTable = newFrameTable;
            }
            // Printing always follows realIndex, the per-slot record set by the render loop.
            if (printSettingOption.PrintMode != PrintMode.Preview)
            {
                newFrameTable.PageIndex = AppShareCommand.realIndex;
            }
            else
            {
                // Preview from the edit view follows the preview cursor. Other previews and all
                // printing use realIndex.
                if (AppShareCommand.from == AppShareCommand.EDITVIEW)
                {
                    newFrameTable.PageIndex = AppShareCommand.currentPreviewIndex;
                }
                else
                {
                    //表面、裏面動的位置取得対策  
                    newFrameTable.PageIndex = AppShareCommand.realIndex;
                }
            }
            // This dereferences dataFrame without a null check, so callers must pass a non-null
            // frame.
            return dataFrame.InternalParts;
        }

        /// <summary>
        /// グループ内呈色チェック
        /// </summary>
        /// <param name="groupB">groupB</param>
        /// <param name="image">image</param>
        private static void GroupInnerImageCheck(GroupBase groupB, FieldImage image)
        {
            // A fixed image with fit-to-frame turns fitting off if its group was resized by 0.001
            // or more in either axis since the last pass. The group size is stored afterwards in
            // every case, so the first pass only records it.
            if (image.DataType == DataTypes.Fix)
            {
                if (image.GroupOldBound.Height != 0)
                {
                    if (image.GroupOldBound.Width != 0)
                    {
                        if (image.FitFrame != FitFrameMode.off)
                        {
                            double imgHeight = image.GroupOldBound.Height;
                            double nowHeight = groupB.Bounds.Height;
                            double imgWidth = image.GroupOldBound.Width;
                            double nowWidth = groupB.Bounds.Width;
                            if ((Math.Abs(imgWidth - nowWidth) >= 0.001 || Math.Abs(imgHeight - nowHeight) >= 0.001))
                            {
                                image.FitFrame = FitFrameMode.off;
                            }
                        }
                    }
                }
            }
            // Stored for every image, fixed or not, so the next comparison uses the latest group
            // size.
            image.GroupOldBound = groupB.Bounds;
        }

        /// <summary>
        /// 画像をイメージサイズに設定
        /// </summary>
        /// <param name="image">画像情報</param>
        /// <param name="thumbInfo">サムネイル情報</param>
        /// <param name="dataChanged">データ変更フラグ</param>
        private void SetImageToImage(FieldImage image, ref ImageSourceParam thumbInfo, ref bool dataChanged)
        {
            ImageSourceParam info = thumbInfo;
            // An empty file type is filled in from the image bytes before any conversion check
            // uses it.
            if (thumbInfo.FileType == string.Empty)
            {
                // The file type is read from the part's own source bytes.
                string fileType = ImageSourceOperator.GetFileType(image.Source.Data);
                info.FileType = fileType;
            }

            #region AppBaseImage引当
            // The app base image is built only once, when missing.
            if (info.AppBaseImage == null || info.AppBaseImage.Length == 0)
            {
                // SetAPPImage may load a fixed image from disk, convert it and set dataChanged.
                SetAPPImage(image, info, ref dataChanged);
            }
            #endregion 
            #region List変化差分検出
            if (!dataChanged)
            {
                // Missing source data always counts as changed and forces new thumbnails.
                if (image.Source.Data == null)
                {
                    dataChanged = true;
                }
                else
                {
                    // DataChanged compares the source length with the stored images and may
                    // replace the base image.
                    dataChanged = DataChanged(ref info, image.Source.Data, image.ViewQuality);
                }
            }
            #endregion

            // Thumbnails are rebuilt on change or when either the print or the edit thumbnail is
            // missing.
            if (dataChanged ||       //画像変更
                info.PrintImage == null || info.PrintImage.Length == 0 ||       //印刷用サムネイル情報存在なし
                info.ThumbImage == null || info.ThumbImage.Length == 0)        //編集用サムネイル情報存在なし                
            {
                // The part's ViewQuality follows the shared quality setting whenever thumbnails
                // are rebuilt.
                image.ViewQuality = ImageSourceOperator.imageQuality;
                info.Target = ImageTarget.Image;
                ImageSourceOperator.CreateThumbnail(ref info);
            }

            // The updated info is written back to the part and returned to the caller through the
            // ref parameter.
            image.ReplaceThumbInfo(info);
            thumbInfo = info;
        }

        /// <summary>
        /// アプリ画像取得
        /// </summary>
        /// <param name="image">画像</param>
        /// <param name="imgThumb">画像サムネイル</param>
        /// <param name="dataChanged">データ変更フラグ</param>
        private void SetAPPImage(FieldImage image, ImageSourceParam imgThumb, ref bool dataChanged)
        {
            // An image already marked as failed is not retried. The error flag stays set on the
            // part.
            if (image.Error) return;

            // A fixed image may be loaded from FixImagePath when the part has no bytes yet.
            if (image.DataType == DataTypes.Fix)
            {
                if (image.Source.Data == null || image.Source.Data.Length == 0)
                {
                    if (!string.IsNullOrEmpty(image.FixImagePath))
                    {
                        try
                        {
                            // A missing file and a load exception both set the part's Error flag
                            // and the shared imageErrorMsg flag. The early return then stops
                            // further attempts.
                            if (File.Exists(image.FixImagePath))
                            {
                                //特殊ファイル
                                if (image.SpecialImage)
                                {
                                    // Special image files are read by the part's own reader
                                    // instead of the generic source loader.
                                    image.ReadSpecialFile(image.FixImagePath);
                                }
                                else
                                {
                                    image.Source.Load(image.FixImagePath);
                                }
                                // A file that exists but loads no bytes counts as an error, the
                                // same as a missing file.
                                if (image.Source.Data == null || image.Source.Data.Length == 0)
                                {
                                    AppShareCommand.imageErrorMsg = true;
                                    image.Error = true;
                                }
                            }
                            else
                            {
                                image.Error = true;
                                AppShareCommand.imageErrorMsg = true;
                            }
                        }
                        catch
                        {
                            image.Error = true;
                            AppShareCommand.imageErrorMsg = true;
                        }
                    }
                }
                //固定色固定時変更しない
                if (imgThumb.FixedImageData == null)
                {
                    imgThumb.FixedImageData = image.Source.Data;
                }
            }
            // Only formats accepted by BmpConvertPossible are converted. Other formats take the
            // raw bytes below.
            if (ImageSourceOperator.BmpConvertPossible(imgThumb.FileType))
            {
                try
                {
                    // There are three cases. With no original yet, the current source is
                    // converted. A fixed image whose data differs from the original is reconverted
                    // and marked changed. Otherwise the stored original is reconverted. If that
                    // fails, the raw bytes are used and thumbnails rebuilt.
                    if (imgThumb.OrgBaseImage == null)
                    {
                        imgThumb.AppBaseImage = ImageSourceOperator.BmpConverter(image.Source.Data);
                        imgThumb.OrgBaseImage = image.Source.Data;
                    }
                    else if (image.DataType == DataTypes.Fix && imgThumb.FixedImageData != imgThumb.OrgBaseImage)
                    {
                        imgThumb.AppBaseImage = ImageSourceOperator.BmpConverter(imgThumb.FixedImageData);
                        imgThumb.OrgBaseImage = imgThumb.FixedImageData;
                        dataChanged = true;
                    }
                    else
                    {
                        try
                        {
                            imgThumb.AppBaseImage = ImageSourceOperator.BmpConverter(imgThumb.OrgBaseImage);
                        }
                        catch
                        {
                            imgThumb.AppBaseImage = imgThumb.OrgBaseImage;
                            ImageSourceOperator.CreateThumbnail(ref imgThumb);
                            image.ReplaceThumbInfo(imgThumb);
                            dataChanged = true;
                        }
                    }
                }
                catch (ImageOperationException)
                { 
                }
            }
            else
            {
                // Formats that cannot be converted to BMP use the raw bytes, and no original is
                // kept.
                imgThumb.AppBaseImage = image.Source.Data;
                imgThumb.OrgBaseImage = null;
            }
        }

        /// <summary>
        /// ブラシサムネイル情報を設定
        /// </summary>
        /// <param name="image">イメージ情報</param>
        /// <param name="thumbInfo">サムネイル情報</param>
        /// <param name="iBr">画像ブラシ</param>
        /// <param name="dataChanged">データ更新フラグ</param>
        private void SetImageBrush(FieldImage image, ref ImageSourceParam thumbInfo, ref ImageBrush iBr, ref bool dataChanged)
        {
            // thumbInfo is replaced by the outline thumbnail info. The caller fetches the image
            // info again afterwards.
            thumbInfo = image.GetThumbInfo(ImageTarget.OutLine);

            if (thumbInfo.FileType == string.Empty)
            {
                string fileType = ImageSourceOperator.GetFileType(image.Source.Data);
                thumbInfo.FileType = fileType;
            }

            // The brush goes back to the caller through ref and is null when the stroke brush is
            // not an image brush.
            iBr = image.Attributes.Stroke.Brush as ImageBrush;

            // Only image brushes need thumbnails, and any other stroke brush leaves the method.
            if (iBr == null) return;

            #region AppBaseImage引当
            //ファイルタイプがBMP以外ならここで引き当てる 
            if ((thumbInfo.AppBaseImage == null || thumbInfo.AppBaseImage.Length == 0))
            {
                //ブラシのイメージが変更されていないかチェックする
                if (iBr.Source.Data != null && iBr.Source.Data.Length != 0)
                {
                    // Base images are built from the brush bytes only when none exist yet.
                    SetImageAtDocReading(thumbInfo, iBr);
                }
            }
            #endregion

            #region List変化差分検出
            //ブラシのイメージが変更されていないかチェックする
            if (iBr.Source.Data != null && iBr.Source.Data.Length != 0 &&
                 !dataChanged)
            {
                // Change detection runs only while dataChanged is still false and the brush has
                // bytes.
                dataChanged = DataChanged(ref thumbInfo, iBr.Source.Data, image.ViewQuality);
            }
            #endregion

            if (dataChanged ||       //画像変更
               thumbInfo.ThumbImage == null || thumbInfo.ThumbImage.Length == 0 ||       //編集用サムネイル情報存在なし
               thumbInfo.PrintImage == null || thumbInfo.PrintImage.Length == 0)        //印刷用サムネイル情報存在なし
            {
                //画像が変更されるか、サムネイルが存在しない場合にサムネイルを作る
                image.ViewQuality = ImageSourceOperator.imageQuality;
                thumbInfo.Target = ImageTarget.OutLine;
                ImageSourceOperator.CreateThumbnail(ref thumbInfo);
            }
            // The info is stored on the part under the outline target. The brush then loads the
            // image suited to the scene.
            image.ReplaceThumbInfo(thumbInfo);

            SetBrushThumbnail(iBr, thumbInfo);
        }

        /// <summary>
        /// サムネイル更新判定
        /// </summary>
        /// <returns>サムネイル更新判定</returns>
        private bool IsRefreshTime()
        {
            // Thumbnails and field data are refreshed in three cases: when printing a full render,
            // in an on-screen label render outside preview mode, and in an on-screen full render
            // in Normal or Preview mode. Overlay and Form on screen never refresh.
            if (drawing.IsPrinting)
            {
                if (scene == RenderScene.Render)
                {
                    return true;
                }
            }
            else
            {
                if (scene == RenderScene.RenderLabel)
                {
                    if (printSettingOption.PrintMode != PrintMode.Preview)
                        return true;
                }
                else if (scene == RenderScene.Render)
                {
                    if (printSettingOption.PrintMode == PrintMode.Normal ||
                        printSettingOption.PrintMode == PrintMode.Preview)
                    {
                        return true;
                    }
                }

            }
            return false;

        }

        /// <summary>
        /// 印刷時の多面/自由ページ背景描画処理
        /// </summary>
        /// <param name="drawingObject">描画オブジェクト</param>
        private void DrawFixAndFreeBackGround(object drawingObject)
        {
            // Uses a portrait clone, as FixAndFreeRenderFrame does, so label locations match.
            var paper = Paper.Clone();

            //紙の向きを設定する
            if (Landscape)
            {
                paper.ChangePortrait(UserSettings.Current.LandscapeCCW);
            }

            drawing.BeginDraw(drawingObject, PaperUnit);

            // The slot walk mirrors FixAndFreeRenderFrame, so a slot's background and its parts
            // bind the same record.
            if (paper.SurfacesType == 1 && SameLayout)
            {
                int labelNo = 0;
                int idx = 0;
                foreach (Layout layout in LayoutList)
                {
                    SheetLabel label = paper.LabelList[labelNo++];

                    foreach (PointD ptnL in label.Locations)
                    {
                        // A slot without a record gets no background.
                        int modLabelPos = IsDrawingLabel(idx);
                        if (modLabelPos >= 0)
                        {
                            // 現在の状態を保存する
                            Graphics gg = drawingObject as Graphics;
                            GraphicsState gs = gg.Save();

                            // The clip keeps the background inside the label shape, and the
                            // Restore below removes it.
                            ClipLabelArea(gg, label, ptnL);
                            // The background fills one label cell, and modLabelPos selects which
                            // record's field data it binds.
                            RectD bounds = new RectD(ptnL, label.Size);

                            // 連続印刷対応 背景をマスタから切り出し
                            if (IsBackGroundDraw(layout.BackGround))
                            {
                                // This overload binds the record at modLabelPos and applies no
                                // borderless bleed.
                                DrawBackGround(drawingObject, layout, bounds, modLabelPos);
                            }

                            // 現在の状態を保存したものに戻す
                            gg.Restore(gs);
                        }
                        idx++;
                    }
                }
            }
            else
            {
                int labelNo = 0;
                int idx = 0;
                foreach (SheetLabel label in paper.LabelList)
                {
                    foreach (PointD ptnL in label.Locations)
                    {
                        // 現在のフォーム面面背景を取得する
                        var layout = LayoutList[labelNo++];

                        // With per-location layouts, each slot takes the next layout, as in
                        // FixAndFreeRenderFrame.
                        int modLabelPos = IsDrawingLabel(idx);
                        if (modLabelPos >= 0)
                        {
                            // 現在の状態を保存する
                            Graphics gg = drawingObject as Graphics;
                            GraphicsState gs = gg.Save();

                            ClipLabelArea(gg, label, ptnL);
                            RectD bounds = new RectD(ptnL, label.Size);

                            // 連続印刷対応 背景をマスタから切り出し
                            if (IsBackGroundDraw(layout.BackGround))
                            {
                                DrawBackGround(drawingObject, layout, bounds, modLabelPos);

                            }

                            // 現在の状態を保存したものに戻す
                            gg.Restore(gs);
                        }
                        idx++;
                    }
                }
            }

            // Closes the bracket and disposes the rotated clone.
            drawing.EndDraw();
            paper.Dispose();
        }

        /// <summary>
        /// 印刷時のグループパーツの内部表示有無処理
        /// </summary>
        /// <param name="drawingObject">描画オブジェクト</param>
        /// <param name="parts">パーツ情報</param>
        private void GroupInnerFrameRender(object drawingObject, PartsBase parts)
        {
            // Only nested groups are visited here. Leaf children are left to the group's own
            // rendering below.
            foreach (PartsBase pr in ((GroupBase)parts).PartsList)
            {
                if (pr is GroupBase)
                {
                    if (drawing.IsPrinting && scene == RenderScene.Render)
                    {
                        // When printing a full render, nested groups are marked not printable.
                        // Their children are reached through this recursion instead of through the
                        // group itself.
                        pr.Printable = false;
                    }
                    // The recursion visits every nesting level before the outer group is drawn.
                    GroupInnerFrameRender(drawingObject, pr);
                }
            }

            // A rotated, skewed or flipped group sets the shared outline-text flag before
            // rendering. Nothing here resets it; RenderLabel clears it per part.
            if (parts.RotationAngle != 0 || parts.SkewAngleX != 0 || parts.SkewAngleY != 0 ||
                parts.FlipType != FlipType.None)
            {
                AppShareCommand.bOutlineText = true;
            }
            // The group is drawn as a whole through RenderFrame, so IsPartsDraw decides for the
            // group.
            RenderFrame(drawingObject, parts);
        }

        /// <summary>
        /// 印刷時のパーツ描画処理
        /// </summary>
        /// <param name="drawingObject">描画オブジェクト</param>
        /// <param name="parts">パーツ情報</param>
        private void RenderFrame(object drawingObject, PartsBase parts)
        {
            // IsPartsDraw decides visibility on screen, and printability and overlay rules when
            // printing.
            if (IsPartsDraw(parts))
            {
                partsRender(drawingObject, parts);
            }
        }

        /// <summary>
        /// 連番定義オブジェクト有無確認処理
        /// </summary>
        /// <returns>true:有り</returns>
        internal bool IsExistNumberingObj()
        {
            bool beNumberParts = false;
            // Walks every layout. Top-level parts are checked directly, and groups are searched
            // recursively.
            var layoutUse = LayoutList;

            foreach (Layout cLayout in layoutUse)
            {
                foreach (PartsBase parts in cLayout.PartsList)
                {
                    if (parts is CftNumberFrame)
                    {
                        beNumberParts = true;
                        //多面面付け&編集プレビュー時のカウントをOFF 
                        if (drawing != null)
                        {
                            if (drawing.IsPrinting && Paper.SurfacesType == 1)
                            {
                                PartsBase avtlParts = parts as CftNumberFrame;
                                // This changes the stored layout part, so IsPartsDraw skips it in
                                // later print passes.
                                avtlParts.Printable = false;
                            }

                        }
                    }
                    // beNumberParts stays true once set, and a group can only raise it.
                    if (parts is GroupBase)
                    {
                        bool containGroup = IsExistNumObjInGroup(parts);
                        if (beNumberParts == false)
                        {
                            beNumberParts = containGroup;
                        }
                    }
                }
            }
            return beNumberParts;
        }

        /// <summary>
        ///  グループパーツ内連番定義オブジェクト有無確認処理
        /// </summary>
        /// <param name="parts">パーツ</param>
        /// <returns>true:有り</returns>
        private bool IsExistNumObjInGroup(PartsBase parts)
        {
            // Recursive search for a number frame at any depth. The cast assumes a group.
            GroupBase gp = (GroupBase)parts;
            bool beNumberParts = false;

            foreach (PartsBase avtlParts in gp.PartsList)
            {
                if (avtlParts is GroupBase)
                {
                    if (IsExistNumObjInGroup(avtlParts))
                    {
                        beNumberParts = true;
                    }
                }
                else if (avtlParts is CftNumberFrame)
                {
                    beNumberParts = true;
                }
            }
            return beNumberParts;
        }


        /// <summary>
        /// ラベルプレビューの描画処理（CFT画面以外）
        /// </summary>
        /// <param name="drawingObject">描画オブジェクト</param>
        /// <param name="layout">フォーム面版情報</param>
        /// <param name="labelPos">ラベル位置</param>
        /// <param name="fieldNames">項目名リスト</param>
        /// <param name="fieldDatas">データリスト</param>
        /// <param name="printOption">印刷オプション</param>
        public void RenderLabel(object drawingObject, Layout layout, int labelPos, ArrayList fieldNames,
                                ArrayList fieldDatas, EvvoDex.Template.Tools.PrintOption printOption)
        {
            // 印刷のページ描画オプションを設定する
            printSettingOption = printOption;

            // 印刷シーンを設定する
            scene = RenderScene.RenderLabel;

            // 描画オブジェクトを取得する
            drawing = Drawing.Instance;

            // GetLabelSize returns the label size for multi-label paper and the paper size
            // otherwise, swapped for landscape.
            SizeD size = GetLabelSize(layout, null);

            // Label-local bounds at the origin, so parts are drawn in label coordinates.
            RectD bounds = new RectD(0, 0, size.Width, size.Height);

            this.FieldNames = fieldNames;
            this.FieldDatas = fieldDatas;

            // ページの用紙をクローンする
            Paper paper = Paper.Clone();

            // 紙の向きを設定する
            if (Landscape)
            {
                paper.ChangePortrait(UserSettings.Current.LandscapeCCW);
            }

            SheetLabel label = null;
            // A null label means single-surface paper, so a white rectangle stands in for the
            // label shape.
            if (Paper.SurfacesType != 0)
            {
                // GetLabel maps the layout to its label kind.
                label = GetLabel(layout, paper);
            }
            //選択情報の描画を開始する
            drawing.BeginDraw(drawingObject, PaperUnit);

            // ラベルの場合
            if (label == null)
            {
                // Single-surface paper gets a white fill with a transparent pen over the whole
                // page size.
                drawing.DrawRectangle(Brushes.White, EvvoDex.Core.Common.Pens.Transparent, bounds);
            }
            else
            {
                label.DrawLabel(drawing, true, PointD.Empty,
                 EvvoDex.Core.Common.Pens.Transparent, true, false);
            }
            //選択情報の描画を終了する
            drawing.EndDraw();

            // 背景を印刷する
            if (layout.BackGround.Visible)
            {
                // The background is tested with Visible alone, when printing as well as on screen.
                // It is drawn with the page's field lists.
                DrawBackGround(drawingObject, layout, bounds);
            }

            // mainRenderStop lets a caller stop after the background without drawing parts.
            if (AppShareCommand.mainRenderStop)
            {
                return;
            }

            #region パーツ、リスト印刷
            // When printing, each visible part is cloned before any borderless change. On screen
            // the stored parts are drawn.
            if (drawing.IsPrinting)
            {
                foreach (PartsBase parts in layout.PartsList)
                {
                    // The outline-text flag is cleared before each part, because
                    // GroupInnerFrameRender sets it for transformed groups.
                    AppShareCommand.bOutlineText = false;

                    if (parts.Visible)
                    {
                        var tmpparts = parts.Clone();

                        // Borderless printing offsets each cloned part. The stored part is not
                        // moved.
                        if (this.printSettingOption.Edgeless != EdgelessPaper.Off)
                        {
                            //自由プレビュー_外周出力専用_オフセット
                            tmpparts.Bounds = DrawEdgeLessPaperParts(tmpparts);
                        }

                        // Groups and single parts are drawn from the clone when printing.
                        if (tmpparts is GroupBase)
                        {
                            GroupInnerFrameRender(drawingObject, tmpparts);
                        }
                        else
                        {
                            RenderFrame(drawingObject, tmpparts);
                        }
                    }
                }
            }
            else
            {
                //プレビューの場合

                // ページの部品リストをプレビュー印刷までなぞる
                foreach (PartsBase parts in layout.PartsList)
                {
                    AppShareCommand.bOutlineText = false;
                    if (parts.Visible)
                    {
                        #region グループパーツデータ内部arc,item
                        if (parts is GroupBase)
                        {
                            GroupInnerFrameRender(drawingObject, parts);
                        }
                        else
                        {
                            RenderFrame(drawingObject, parts);
                        }
                        #endregion
                    }
                }
            }
            #endregion

            #region リクエストマーク

            //選択情報の描画を開始する
            drawing.BeginDraw(drawingObject, PaperUnit);

            //要求ライン変更
            Pen tmpPen = new Pen(Colors.Black);
            // Decorations are drawn with a black dashed pen over the parts.
            tmpPen.DashStyle = DashStyle.Dash;
            // Uses the clone's type. Paper decorations are drawn for single-surface paper, then
            // label decorations if a label was found.
            if (paper.SurfacesType == 0)
            {
                // deal with drawing style
                foreach (FormdataDeco it in paper.Decos)
                    it.Render(drawing, bounds.TopLeft, tmpPen);
            }
            //多面
            if (label != null)
            {
                foreach (FormdataDeco it in label.Decos)
                    it.Render(drawing, bounds.TopLeft, tmpPen);
            }
            // Disposes the rotated clone.
            paper.Dispose();
            //選択情報の描画を終了する
            drawing.EndDraw();

            #endregion
        }
        #region 自由プレビュー外周線描画サイズ
        /// <summary>
        /// 自由プレビュー外周線描画サイズ
        /// </summary>
        /// <param name="tmpparts">tmpparts</param>
        /// <returns></returns>
        private RectD DrawEdgeLessPaperParts(
                         PartsBase tmpparts)
        {
            var Bounds = tmpparts.Bounds;
            // OffsetCancelFlg decides whether the part also moves back. Render sets it only around
            // its single-surface background draw.
            DrawEdgeLessPaperSize(ref Bounds);
            return Bounds;
        }
        #endregion
        #region 画像サムネイル情報取得

        /// <summary>
        /// 図形パーツの画像サムネイル情報取得
        /// </summary>
        /// <param name="parts">パーツ情報</param>
        private void FillImageThumbnail(PartsBase parts)
        {
            // Starts false. Only DataChanged can raise it in this method.
            bool dataChanged = false;
            ImageSourceParam thumbInfo = new ImageSourceParam();
            ImageBrush iBr = null;

            ArcAtl arcA = null;
            EllipseAtl ell = null;
            RectangleAtl rect = null;
            LineAtl line = null;
            PolyBezierAtl pBezier = null;
            PolygonAtl pol = null;
            PolyLineAtl polLine = null;

            // Only one of these type checks matches, because the shape types are distinct.
            // imgQuality then carries that part's view quality.
            ThumbnailQuality imgQuality = ThumbnailQuality.Default;

            // Each shape type supplies its fill thumbnail info, fill brush and view quality.
            if (parts is ArcAtl)
            {
                arcA = (ArcAtl)parts;
                thumbInfo = arcA.GetThumbInfo(ImageTarget.Fill);

                iBr = arcA.Fill as ImageBrush;

                imgQuality = arcA.ViewQuality;
            }
            if (parts is EllipseAtl)
            {
                ell = (EllipseAtl)parts;

                thumbInfo = ell.GetThumbInfo(ImageTarget.Fill);

                iBr = ell.Fill as ImageBrush;

                imgQuality = ell.ViewQuality;
            }
            if (parts is RectangleAtl)
            {
                rect = (RectangleAtl)parts;

                thumbInfo = rect.GetThumbInfo(ImageTarget.Fill);

                iBr = rect.Fill as ImageBrush;

                imgQuality = rect.ViewQuality;
            }
            if (parts is LineAtl)
            {
                line = (LineAtl)parts;

                thumbInfo = line.GetThumbInfo(ImageTarget.Fill);

                iBr = line.Fill as ImageBrush;

                imgQuality = line.ViewQuality;
            }
            if (parts is PolyBezierAtl)
            {
                pBezier = (PolyBezierAtl)parts;

                thumbInfo = pBezier.GetThumbInfo(ImageTarget.Fill);

                iBr = pBezier.Fill as ImageBrush;

                imgQuality = pBezier.ViewQuality;
            }
            if (parts is PolygonAtl)
            {
                pol = (PolygonAtl)parts;

                thumbInfo = pol.GetThumbInfo(ImageTarget.Fill);

                iBr = pol.Fill as ImageBrush;

                imgQuality = pol.ViewQuality;
            }
            if (parts is PolyLineAtl)
            {
                polLine = (PolyLineAtl)parts;

                thumbInfo = polLine.GetThumbInfo(ImageTarget.Fill);

                iBr = polLine.Fill as ImageBrush;

                imgQuality = polLine.ViewQuality;
            }

            // Parts without an image fill skip all thumbnail work.
            if (iBr == null) return;

            // A brush without bytes skips base-image creation and change detection. Its thumbnails
            // may still be built below if any are missing.
            if (iBr.Source.Data != null && iBr.Source.Data.Length != 0)
            {
                if (thumbInfo.AppBaseImage == null || thumbInfo.AppBaseImage.Length == 0)
                {
                    SetImageAtDocReading(thumbInfo, iBr);
                }

                if (!dataChanged)
                {
                    dataChanged = DataChanged(ref thumbInfo, iBr.Source.Data, imgQuality);
                }
            }

            // Thumbnails are rebuilt when the data changed or when either stored thumbnail is
            // missing.
            if (dataChanged ||       //画像変更
                thumbInfo.ThumbImage == null || thumbInfo.ThumbImage.Length == 0 ||       //編集用サムネイル情報存在なし
                thumbInfo.PrintImage == null || thumbInfo.PrintImage.Length == 0)       //印刷用サムネイル情報存在なし
            {
                // The matched part takes the shared quality setting before its thumbnails are
                // rebuilt.
                if (arcA != null)
                {
                    arcA.ViewQuality = ImageSourceOperator.imageQuality;
                }
                else if (rect != null)
                {
                    rect.ViewQuality = ImageSourceOperator.imageQuality;
                }
                else if (ell != null)
                {
                    ell.ViewQuality = ImageSourceOperator.imageQuality;
                }
                else if (line != null)
                {
                    line.ViewQuality = ImageSourceOperator.imageQuality;
                }
                else if (pBezier != null)
                {
                    pBezier.ViewQuality = ImageSourceOperator.imageQuality;
                }
                else if (pol != null)
                {
                    pol.ViewQuality = ImageSourceOperator.imageQuality;
                }
                else if (polLine != null)
                {
                    polLine.ViewQuality = ImageSourceOperator.imageQuality;
                }


                // The fill target tags the rebuilt info, so ReplaceThumbInfo stores it as the
                // fill's.
                thumbInfo.Target = ImageTarget.Fill;
                ImageSourceParam info = thumbInfo;

                // Thumbnail info is written back to the part only when creation succeeds. The
                // brush is still loaded from whatever info results.
                if (ImageSourceOperator.CreateThumbnail(ref info))
                {
                    if (arcA != null)
                    {
                        arcA.ReplaceThumbInfo(info);
                    }
                    else if (rect != null)
                    {
                        rect.ReplaceThumbInfo(info);
                    }
                    else if (ell != null)
                    {
                        ell.ReplaceThumbInfo(info);
                    }
                    else if (line != null)
                    {
                        line.ReplaceThumbInfo(info);
                    }
                    else if (pBezier != null)
                    {
                        pBezier.ReplaceThumbInfo(info);
                    }
                    else if (pol != null)
                    {
                        pol.ReplaceThumbInfo(info);
                    }
                    else if (polLine != null)
                    {
                        polLine.ReplaceThumbInfo(info);
                    }
                }
                thumbInfo = info;
            }
            // The brush loads whichever image SetBrushThumbnail picks for the scene.
            SetBrushThumbnail(iBr, thumbInfo);
        }

        /// <summary>
        /// ライン画像情報サムネイル取得
        /// </summary>
        /// <param name="parts">パーツ</param>
        private void LineThumbnail(PartsBase parts)
        {
            // Mirrors FillImageThumbnail for the stroke brush, tagged with the Line target.
            bool dataChanged = false;
            ImageSourceParam thumbInfo = new ImageSourceParam();
            ImageBrush iBr = null;

            ArcAtl arcA = null;
            EllipseAtl ell = null;
            RectangleAtl rect = null;
            LineAtl line = null;
            PolyBezierAtl pBezier = null;
            PolygonAtl pol = null;
            PolyLineAtl polLine = null;

            ThumbnailQuality imgQuality = ThumbnailQuality.Default;

            // Each shape type supplies its stroke thumbnail info, stroke brush and view quality.
            if (parts is ArcAtl)
            {
                arcA = (ArcAtl)parts;
                thumbInfo = arcA.GetThumbInfo(ImageTarget.Line);

                iBr = arcA.Stroke.Brush as ImageBrush;

                imgQuality = arcA.ViewQuality;
            }
            if (parts is EllipseAtl)
            {
                ell = (EllipseAtl)parts;

                thumbInfo = ell.GetThumbInfo(ImageTarget.Line);

                iBr = ell.Stroke.Brush as ImageBrush;

                imgQuality = ell.ViewQuality;
            }
            if (parts is RectangleAtl)
            {
                rect = (RectangleAtl)parts;

                thumbInfo = rect.GetThumbInfo(ImageTarget.Line);

                iBr = rect.Stroke.Brush as ImageBrush;

                imgQuality = rect.ViewQuality;
            }
            if (parts is LineAtl)
            {
                line = (LineAtl)parts;

                thumbInfo = line.GetThumbInfo(ImageTarget.Line);

                iBr = line.Stroke.Brush as ImageBrush;

                imgQuality = line.ViewQuality;
            }
            if (parts is PolyBezierAtl)
            {
                pBezier = (PolyBezierAtl)parts;

                thumbInfo = pBezier.GetThumbInfo(ImageTarget.Line);

                iBr = pBezier.Stroke.Brush as ImageBrush;

                imgQuality = pBezier.ViewQuality;
            }
            if (parts is PolygonAtl)
            {
                pol = (PolygonAtl)parts;

                thumbInfo = pol.GetThumbInfo(ImageTarget.Line);

                iBr = pol.Stroke.Brush as ImageBrush;

                imgQuality = pol.ViewQuality;
            }
            if (parts is PolyLineAtl)
            {
                polLine = (PolyLineAtl)parts;

                thumbInfo = polLine.GetThumbInfo(ImageTarget.Line);

                iBr = polLine.Stroke.Brush as ImageBrush;

                imgQuality = polLine.ViewQuality;
            }

            // Parts without an image stroke skip all thumbnail work.
            if (iBr == null) return;

            // A stroke brush without bytes skips base-image creation and change detection.
            if (iBr.Source.Data != null && iBr.Source.Data.Length != 0)
            {
                if ((thumbInfo.AppBaseImage == null || thumbInfo.AppBaseImage.Length == 0))
                {
                    SetImageAtDocReading(thumbInfo, iBr);
                }

                if (!dataChanged)
                {
                    dataChanged = DataChanged(ref thumbInfo, iBr.Source.Data, imgQuality);
                }
            }

            // Thumbnails are rebuilt on change, or when the edit or print thumbnail is missing.
            if (dataChanged ||       //画像変更
                thumbInfo.ThumbImage == null || thumbInfo.ThumbImage.Length == 0 ||       //編集用サムネイル情報存在なし
                thumbInfo.PrintImage == null || thumbInfo.PrintImage.Length == 0)       //印刷用サムネイル情報存在なし
            {
                if (arcA != null)
                {
                    arcA.ViewQuality = ImageSourceOperator.imageQuality;
                }
                else if (rect != null)
                {
                    rect.ViewQuality = ImageSourceOperator.imageQuality;
                }
                else if (ell != null)
                {
                    ell.ViewQuality = ImageSourceOperator.imageQuality;
                }
                else if (line != null)
                {
                    line.ViewQuality = ImageSourceOperator.imageQuality;
                }
                else if (pBezier != null)
                {
                    pBezier.ViewQuality = ImageSourceOperator.imageQuality;
                }
                else if (pol != null)
                {
                    pol.ViewQuality = ImageSourceOperator.imageQuality;
                }
                else if (polLine != null)
                {
                    polLine.ViewQuality = ImageSourceOperator.imageQuality;
                }

                // The Line target keeps stroke thumbnails apart from fill thumbnails on the same
                // part.
                thumbInfo.Target = ImageTarget.Line;
                ImageSourceParam info = thumbInfo;
                if (ImageSourceOperator.CreateThumbnail(ref info))
                {
                    if (arcA != null)
                    {
                        arcA.ReplaceThumbInfo(info);
                    }
                    else if (rect != null)
                    {
                        rect.ReplaceThumbInfo(info);
                    }
                    else if (ell != null)
                    {
                        ell.ReplaceThumbInfo(info);
                    }
                    else if (line != null)
                    {
                        line.ReplaceThumbInfo(info);
                    }
                    else if (pBezier != null)
                    {
                        pBezier.ReplaceThumbInfo(info);
                    }
                    else if (pol != null)
                    {
                        pol.ReplaceThumbInfo(info);
                    }
                    else if (polLine != null)
                    {
                        polLine.ReplaceThumbInfo(info);
                    }
                }
                thumbInfo = info;
            }

            // The stroke brush loads the image suited to the scene.
            SetBrushThumbnail(iBr, thumbInfo);
        }

        /// <summary>
        /// パーツ情報の描画処理
        /// </summary>
        /// <param name="drawingObject">描画オブジェクト</param>
        /// <param name="parts">パーツ</param>
        private void partsRender(object drawingObject, PartsBase parts)
        {
            // partsRenderStop makes every part draw call a no-op.
            if (AppShareCommand.partsRenderStop)
            {
                return;
            }

            // Refresh happens only in the scenes IsRefreshTime accepts. Other passes draw with
            // whatever field lists the page holds.
            if (IsRefreshTime())
            {
                // Field data is rebuilt from shared data for multi-label paper, for groups, or
                // when continuing a run with no field data yet. Single-surface non-group parts
                // otherwise keep the data passed to Render.
                if ((Paper.SurfacesType != 0) || (parts is GroupBase) || (FieldDatas == null && isContinuePrint))
                {
                    DBFieldRefresh(parts);
                }
            }

            #region  parts描画
            #region ArcAtl
            // Shape parts get the field lists and rebuilt fill and stroke thumbnails before
            // drawing.
            if (parts is ArcAtl)
            {
                ArcAtl arc = (ArcAtl)parts;

                arc.FieldDatas = FieldDatas;
                arc.FieldNames = FieldNames;
                FillImageThumbnail(arc);
                LineThumbnail(arc);
                parts.Render(drawingObject);
            }
            #endregion
            #region Ellipse
            else if (parts is EllipseAtl)
            {
                EllipseAtl ellipse = (EllipseAtl)parts;

                ellipse.FieldDatas = FieldDatas;
                ellipse.FieldNames = FieldNames;
                FillImageThumbnail(ellipse);
                LineThumbnail(ellipse);
                parts.Render(drawingObject);

            }
            #endregion
            #region Line
            else if (parts is LineAtl)
            {
                LineAtl line = (LineAtl)parts;

                line.FieldDatas = FieldDatas;
                line.FieldNames = FieldNames;
                FillImageThumbnail(line);
                LineThumbnail(line);
                parts.Render(drawingObject);
            }
            #endregion
            #region PolyBezier
            else if (parts is PolyBezierAtl)
            {
                PolyBezierAtl pBezier = (PolyBezierAtl)parts;

                pBezier.FieldDatas = FieldDatas;
                pBezier.FieldNames = FieldNames;
                FillImageThumbnail(pBezier);
                LineThumbnail(pBezier);
                parts.Render(drawingObject);
            }
            #endregion
            #region Polygon
            else if (parts is PolygonAtl)
            {
                PolygonAtl pg = (PolygonAtl)parts;

                pg.FieldDatas = FieldDatas;
                pg.FieldNames = FieldNames;
                FillImageThumbnail(pg);
                LineThumbnail(pg);
                parts.Render(drawingObject);
            }
            #endregion
            #region PolyLine
            else if (parts is PolyLineAtl)
            {
                PolyLineAtl pLine = (PolyLineAtl)parts;

                pLine.FieldDatas = FieldDatas;
                pLine.FieldNames = FieldNames;
                FillImageThumbnail(pLine);
                LineThumbnail(pLine);
                parts.Render(drawingObject);
            }
            #endregion
            #region Rectangle
            else if (parts is RectangleAtl)
            {
                RectangleAtl rectangle = (RectangleAtl)parts;

                rectangle.FieldDatas = FieldDatas;
                rectangle.FieldNames = FieldNames;
                FillImageThumbnail(rectangle);
                LineThumbnail(rectangle);
                parts.Render(drawingObject);
            }
            #endregion
            #region CFT_Number_Frame
            else if (parts is CftNumberFrame)
            {
                // A number frame draws its number through an inner FieldText.
                CftNumberFrame cnFrame = (CftNumberFrame)parts;
                FieldText InternalParts = cnFrame.InternalParts as FieldText;

                if (InternalParts != null)
                {
                    // isModifiedAvoidance is saved and restored around the edits, so setting
                    // number text does not mark the document as modified. The finally block
                    // restores it even on failure.
                    bool ignore = AppShareCommand.isModifiedAvoidance;
                    try
                    {
                        AppShareCommand.isModifiedAvoidance = true;
                        // UndoFontFlag is switched off while the inner text is edited and set back
                        // on before drawing.
                        PropertyManager.UndoFontFlag = false;

                        // Only refresh passes reset the number index and rebind the field lists.
                        if (IsRefreshTime())
                        {
                            //フレームの個別処理
                            ResetNumberingIndex(cnFrame);
                            InternalParts.FieldDatas = FieldDatas;
                            InternalParts.FieldNames = FieldNames;
                        }
                        // FixText is always taken from the frame's current Text. After
                        // ResetNumberingIndex this is the number for the current page index.
                        InternalParts.FixText = cnFrame.Text;
                        // The inner part is forced to fixed number text, so it shows the computed
                        // number and not field data.
                        InternalParts.PartsType = TextBaseAtl.PartsTypeID.NumberText;
                        InternalParts.DataType = DataTypes.Fix;

                    }
                    finally
                    {
                        AppShareCommand.isModifiedAvoidance = ignore;
                    }
                    #region 連番画像設定

                    // Number text excludes the shadow brush, because SetTextThumbnaile handles the
                    // shadow only for PartsType Text.
                    SetTextThumbnaile(InternalParts);

                    #endregion

                    PropertyManager.UndoFontFlag = true;
                    // The frame is drawn before any fit-to-text resize below.
                    parts.Render(drawingObject);

                    //フレーム Data  
                    FrameBase frameBase = parts as FrameBase;
                    // Fit-to-text resizes the frame to the rendered text after drawing. A 90° or
                    // 270° rotation is re-centred first, but only when a centre position is
                    // already set.
                    if (InternalParts.FrameSizeToCharaSize == true)
                    {
                        PropertyManager.UndoFontFlag = false;

                        if (InternalParts.RotationAngle == 90 || InternalParts.RotationAngle == 270)
                        {
                            RectD boundPre = InternalParts.CenterPosition;

                            if (boundPre.X != 0 && boundPre.Y != 0)
                            {
                                InternalParts.CenterAdjust();

                            }
                        }
                        //連番領域拡張対応
                        RectD newBounds = InternalParts.CenterPosition = InternalParts.Bounds;
                        cnFrame.Bounds = newBounds;
                        frameBase.Bounds = newBounds;
                        PropertyManager.UndoFontFlag = true;
                    }
                }
            }
            #endregion
            #region DataFrame
            else if (parts is DataFrame)
            {
                // Data frames branch on the type of their inner content.
                DataFrame df = (DataFrame)parts;

                //Preview
                if (!drawing.IsPrinting && scene == RenderScene.RenderLabel
                    && printSettingOption.PrintMode != PrintMode.Preview
                     && df.FrameTable != null && df.FrameTable.DataTable.Rows.Count >= AppShareCommand.realIndex
                    )
                {
                    // On screen in a label render outside preview, the table row follows realIndex
                    // while the table has at least realIndex rows. Modify tracking is suspended
                    // while the row changes.
                    bool ignore = AppShareCommand.isModifiedAvoidance;
                    try
                    {
                        AppShareCommand.isModifiedAvoidance = true;
                        df.FrameTable.RowIndex = AppShareCommand.realIndex;
                    }
                    finally
                    {
                        AppShareCommand.isModifiedAvoidance = ignore;
                    }
                }

                // Barcodes render once first. If no error box was drawn, they are rebound to field
                // data and rendered again, and fit-to-size may then resize the frame.
                if (((FrameBase)parts).InternalParts is FieldBarcodeCft)
                {
                    // The first draw runs before the field lists are bound, with whatever data the
                    // barcode already holds.
                    parts.Render(drawingObject);
                    //ポスト
                    if (!BarcodeFunctions.DrawBarcodeErrorBox(drawingObject, parts, PaperUnit))
                    {

                        FieldBarcodeCft fieldBCft = (FieldBarcodeCft)((FrameBase)parts).InternalParts;
                        fieldBCft.FieldDatas = FieldDatas;
                        fieldBCft.FieldNames = FieldNames;
                        parts.Render(drawingObject);
                        // Fit-to-size copies the barcode's drawn bounds to the frame, re-centring
                        // first for a 90° or 270° rotation.
                        if (fieldBCft.FrameSizeToCharaSize == true)
                        {
                            bool ignore = AppShareCommand.isModifiedAvoidance;
                            try
                            {
                                AppShareCommand.isModifiedAvoidance = true;
                                PropertyManager.UndoFontFlag = false;
                                if (fieldBCft.RotationAngle == 90 || fieldBCft.RotationAngle == 270)
                                {
                                    fieldBCft.CenterAdjust();
                                }
                                DataFrame df2 = (DataFrame)parts;

                                fieldBCft.CenterPosition = df2.Bounds = fieldBCft.Bounds;

                                PropertyManager.UndoFontFlag = true;
                            }
                            finally
                            {
                                AppShareCommand.isModifiedAvoidance = ignore;
                            }
                        }
                    }
                }
                else if (((FrameBase)parts).InternalParts is FieldBarcodeAd)
                {
                    //ポスト
                    parts.Render(drawingObject);
                    // Ad barcodes follow the same two-pass rule as the CFT barcode above.
                    if (!BarcodeFunctions.DrawBarcodeErrorBox(drawingObject, parts, PaperUnit))
                    {

                        FieldBarcodeAd fieldBAd = (FieldBarcodeAd)((FrameBase)parts).InternalParts;
                        fieldBAd.FieldDatas = FieldDatas;
                        fieldBAd.FieldNames = FieldNames;
                        parts.Render(drawingObject);
                        //ラベル描画QR
                        PropertyManager.UndoFontFlag = false;
                        if (fieldBAd.FrameSizeToCharaSize == true)
                        {
                            if (fieldBAd.RotationAngle == 90 || fieldBAd.RotationAngle == 270)
                            {
                                fieldBAd.CenterAdjust();
                            }
                            DataFrame df2 = (DataFrame)parts;
                            fieldBAd.CenterPosition = df2.Bounds = fieldBAd.Bounds;
                        }
                        PropertyManager.UndoFontFlag = true;
                    }
                }
                else if (((FrameBase)parts).InternalParts is FieldBarcode)
                {
                    // Plain barcodes are bound first and drawn once. The error box is drawn
                    // afterwards when needed.
                    FieldBarcode fieldB = (FieldBarcode)((FrameBase)parts).InternalParts;
                    fieldB.FieldDatas = FieldDatas;
                    fieldB.FieldNames = FieldNames;
                    parts.Render(drawingObject);
                    BarcodeFunctions.DrawBarcodeErrorBox(drawingObject, parts, PaperUnit);
                }
                else if (((FrameBase)parts).InternalParts is FieldText)
                {
                    FieldText fText = (FieldText)((FrameBase)parts).InternalParts;

                    if (fText != null)
                    {
                        fText.FieldDatas = FieldDatas;
                        fText.FieldNames = FieldNames;
                        // PartsType Text makes SetTextThumbnaile include the shadow brush.
                        fText.PartsType = TextBaseAtl.PartsTypeID.Text;

                        #region 連番画像設定

                        SetTextThumbnaile(fText);

                        #endregion
                        // Fit-to-text applies only to fixed text. Variable text has it forced off
                        // so record content never resizes the frame.
                        if (fText.DataType != DataTypes.Fix)
                        {
                            fText.FrameSizeToCharaSize = false;
                        }
                        #region Size To Text
                        if (fText.FrameSizeToCharaSize == true)
                        {

                            PropertyManager.UndoFontFlag = false;
                            if (fText.RotationAngle == 90 || fText.RotationAngle == 270)
                            {
                                fText.CenterAdjust();
                            }
                            PropertyManager.UndoFontFlag = true;

                            PropertyManager.UndoFontFlag = false;
                            DataFrame df2 = (DataFrame)parts;
                            // The frame takes the text's bounds, and the text's centre position
                            // records them, before the final draw.
                            fText.CenterPosition = df2.Bounds = fText.Bounds;
                            PropertyManager.UndoFontFlag = true;
                            parts.Render(drawingObject);
                            // Text frames return right after drawing.
                            return;
                        }
                        #endregion
                        parts.Render(drawingObject);
                        return;
                    }
                }
                else if (((FrameBase)parts).InternalParts is FieldImage)
                {
                    // Image frames build outline and image thumbnails, and the finally block then
                    // draws them.
                    ImageSourceParam thumbInfo = new ImageSourceParam();
                    ImageBrush iBr = null;
                    FieldImage fieldImage = (FieldImage)((FrameBase)parts).InternalParts;
                    bool dataChanged = false;

                    RectD imgBound = fieldImage.GroupOldBound;
                    // A set group size is cleared for a frame outside a group.
                    // GroupInnerImageCheck then records fresh bounds next time.
                    if (imgBound.Height != 0)
                    {
                        fieldImage.GroupOldBound = RectD.Empty;
                    }
                    // The finally block draws the frame on every path, including the early return
                    // for empty variable images and any exception.
                    try
                    {
                        //予備
                        if (fieldImage.DataType != DataTypes.Fix
                            && ((FrameBase)parts).Text.Length > 0
                            && fieldImage.Source.Data == null
                           )
                        {
                            // Variable image text starting with NUL holds image bytes. It is
                            // loaded into the image when no source is set yet.
                            var pa = ((FrameBase)parts).Text[0];
                            if (pa == '\0')
                            {
                                fieldImage.UpdateData(((FrameBase)parts).Text);
                            }
                        }

                        // Line frames have an image outline brush whose thumbnail is built from
                        // the brush bytes.
                        if (((FrameBase)parts).FrameType == FrameTypes.Line)
                        {
                            thumbInfo = fieldImage.GetThumbInfo(ImageTarget.OutLine);
                            iBr = fieldImage.Attributes.Stroke.Brush as ImageBrush;

                            if (iBr != null)
                            {
                                #region AppBaseImage引当
                                //ファイルタイプがBMP以外ならここで引き当てる 
                                if ((thumbInfo.AppBaseImage == null || thumbInfo.AppBaseImage.Length == 0))
                                {
                                    //ブラシのイメージが変更されていないかチェックする
                                    if (iBr.Source.Data != null && iBr.Source.Data.Length != 0)
                                    {
                                        SetImageAtDocReading(thumbInfo, iBr);
                                    }
                                }
                                #endregion

                                #region List変化差分検出
                                //ブラシのイメージが変更されていないかチェックする
                                if (iBr.Source.Data != null && iBr.Source.Data.Length != 0 &&
                                     !dataChanged)
                                {
                                    dataChanged = DataChanged(ref thumbInfo, iBr.Source.Data, fieldImage.ViewQuality);
                                }
                                #endregion

                                if (dataChanged ||       //画像変更
                                   thumbInfo.ThumbImage == null || thumbInfo.ThumbImage.Length == 0 ||       //編集用サムネイル情報存在なし
                                   thumbInfo.PrintImage == null || thumbInfo.PrintImage.Length == 0)        //印刷用サムネイル情報存在なし
                                {
                                    //画像が変更されるか、サムネイルが存在しない場合にサムネイルを作る
                                    fieldImage.ViewQuality = ImageSourceOperator.imageQuality;
                                    thumbInfo.Target = ImageTarget.OutLine;
                                    ImageSourceOperator.CreateThumbnail(ref thumbInfo);
                                }
                                fieldImage.ReplaceThumbInfo(thumbInfo);
                                SetBrushThumbnail(iBr, thumbInfo);
                            }
                        }

                        // The image info is fetched separately from the outline info.
                        thumbInfo = fieldImage.GetThumbInfo(ImageTarget.Image);

                        // A variable image with empty data is cleared and not resized. The finally
                        // block still renders the frame.
                        if (fieldImage.DataType != DataTypes.Fix && fieldImage.Data == string.Empty)
                        {
                            //印刷時も見えなくなる・プレビューで画像の差し替え不可     
                            fieldImage.ClearThumbInfo(ref thumbInfo);
                            return;
                        }
                        else
                        {
                            SetImageToImage(fieldImage, ref thumbInfo, ref dataChanged);
                        }
                        // Loads the thumbnail suited to the scene into the image source.
                        SetImageThumbnail(thumbInfo, fieldImage);

                        //自動リサイズ
                        if (fieldImage.DataType == DataTypes.Fix &&
                            fieldImage.Source.Width != 0 &&
                           fieldImage.Source.Height != 0 && fieldImage.FitFrame != FitFrameMode.off)
                        {
                            // Resizes the frame to the image's aspect. The non-zero size checks
                            // avoid a division by zero there.
                            SetImageFitFrameSize(fieldImage, parts);
                        }
                    }
                    finally
                    {
                        parts.Render(drawingObject);
                    }
                }
            }
            #endregion
            #region Table
            else if (parts is TableAtl)
            {
                // Tables get the field lists and draw, with no thumbnail work.
                TableAtl tableAtl = (TableAtl)parts;
                tableAtl.FieldDatas = FieldDatas;
                tableAtl.FieldNames = FieldNames;
                parts.Render(drawingObject);
                return;
            }
            #endregion
            else
            {
                // Any other part draws as it is, with no field binding.
                parts.Render(drawingObject);
            }
            #endregion
        }

        /// <summary>
        /// 画像データのフレームサイズ自動調整
        /// </summary>
        /// <param name="image">画像</param>
        /// <param name="parts">元画像</param>
        private void SetImageFitFrameSize(FieldImage image, PartsBase parts)
        {
            PropertyManager.UndoFontFlag = false;
            //伸縮基準
            RectD baseBounds = parts.GetPartsBounds(_defaultUnit);
            RectD oldBounds = baseBounds;
            RectD curBounds;


            // For a rotated frame, the anchor is the bounding box of the rotated rectangle.
            if (parts.RotationAngle != 0)
            {
                oldBounds = MathLib.GetBounds(MathLib.RotateRect(baseBounds, baseBounds.Center, parts.RotationAngle));
            }

            // Sizing starts from the image part's bounds.
            baseBounds = image.Bounds;

            // アスペクト 調整
            if (image.FitFrame == FitFrameMode.vertically)
            {
                // Vertical fit keeps the height and sets width = height × width/height of the
                // source. For example, a 200×100 source in a frame 30 high becomes 60 wide.
                // Changes under 0.001 are ignored.
                float imageAspect = ((float)image.Source.Width / (float)image.Source.Height);
                if (Math.Abs(baseBounds.Width - (image.Bounds.Height * imageAspect)) >= 0.001)
                {
                    baseBounds.Width = image.Bounds.Height * imageAspect;
                    baseBounds.Height = image.Bounds.Height;
                }
            }
            else
            {
                // Other fit modes keep the width and derive the height from the source's
                // height/width ratio.
                float imageAspect = ((float)image.Source.Height / (float)image.Source.Width);
                // For example, a 200×100 source in a frame 60 wide gives height 60 × 0.5 = 30.
                if (Math.Abs(baseBounds.Height - (image.Bounds.Width * imageAspect)) >= 0.001)
                {
                    baseBounds.Width = image.Bounds.Width;
                    baseBounds.Height = image.Bounds.Width * imageAspect;
                }
            }

            //位置調整
            curBounds = baseBounds;
            // The resized rectangle is rotated the same way to find its new bounding box.
            if (parts.RotationAngle != 0)
            {
                curBounds = MathLib.GetBounds(MathLib.RotateRect(baseBounds, baseBounds.Center, parts.RotationAngle));
            }

            // Shifting by the difference of the top-left corners keeps the rotated bounding box's
            // top-left in place. For example, an old corner (10, 10) and a new corner (8, 12)
            // shift the frame by (2, −2).
            baseBounds.Offset(oldBounds.TopLeft - curBounds.TopLeft);

            // The result is written to the frame, not to the inner image.
            parts.Bounds = baseBounds;
            PropertyManager.UndoFontFlag = true;
        }

        /// <summary>
        /// 画像サムネイル設定処理
        /// </summary>
        /// <param name="thumbInfo">サムネイル情報</param>
        /// <param name="image">画像</param>
        private void SetImageThumbnail(ImageSourceParam thumbInfo, FieldImage image)
        {
            Stream stream = null;

            try
            {
                // The thumbnail choice depends on the scene. Printing uses the original or
                // converted base image. Preview uses print or edit thumbnails. An on-screen label
                // render picks by quality setting, and preview gets nothing.
                if (scene.Equals(RenderScene.Render))
                {
                    if (printSettingOption.PrintMode != PrintMode.Preview)
                    {
                        stream = PrintingThumbnail(thumbInfo, image, stream);
                    }
                    else
                    {
                        stream = PreviewThumbnail(thumbInfo, image, stream);
                    }
                }
                else if (!drawing.IsPrinting && scene.Equals(RenderScene.RenderLabel))
                {
                    if (printSettingOption.PrintMode != PrintMode.Preview)
                    {
                        stream = RenderThumbnail(thumbInfo, image, stream);
                    }
                }
                if (stream != null)
                {
                    // Loading the stream changes the image source. Modify tracking and undo are
                    // suspended so the load is not recorded as an edit. They are restored right
                    // after.
                    bool ignore = AppShareCommand.isModifiedAvoidance;
                    bool undo = DoUndo;
                    AppShareCommand.isModifiedAvoidance = true;
                    DoUndo = false;
                    image.Source.Load(stream);
                    AppShareCommand.isModifiedAvoidance = ignore;
                    DoUndo = undo;
                    // ImageChange is cleared and the info is stored back, so the next pass reloads
                    // only if the data differs.
                    thumbInfo.ImageChange = false;
                    image.ReplaceThumbInfo(thumbInfo);
                }
            }
            finally
            {
                if (stream != null)
                {
                    // The stream is closed in finally, even when loading throws.
                    stream.Close();
                    stream.Dispose();
                }
            }
        }

        /// <summary>
        /// サムネイルをレンダ設定
        /// </summary>
        /// <param name="thumbInfo">サムネイル情報</param>
        /// <param name="image">イメージ</param>
        /// <param name="stream">ストリーム</param>
        /// <returns>レンダサムネイルストリーム情報</returns>
        private static Stream RenderThumbnail(ImageSourceParam thumbInfo, FieldImage image, Stream stream)
        {
            // The shared quality setting picks what an on-screen label shows: Low the edit
            // thumbnail, Default the print thumbnail, High the full base image.
            if (ImageSourceOperator.imageQuality == ThumbnailQuality.Low)
            {
                // A source is taken to be replaced when its byte length differs from the candidate
                // thumbnail's. Equal-length data is treated as already loaded.
                if ((image.Source.Data == null || thumbInfo.ImageChange ||
                    (image.Source.Data != null && thumbInfo.ThumbImage != null && image.Source.Data.Length != thumbInfo.ThumbImage.Length)) &&
                    (thumbInfo.ThumbImage != null && thumbInfo.ThumbImage.Length != 0))
                {
                    // The edit thumbnail is used when the source is missing, flagged changed or
                    // different in length, and the thumbnail is non-empty.
                    stream = new MemoryStream(thumbInfo.ThumbImage);
                }
            }
            else if (ImageSourceOperator.imageQuality == ThumbnailQuality.Default)
            {
                if ((image.Source.Data == null || thumbInfo.ImageChange ||
                     (image.Source.Data != null && thumbInfo.PrintImage != null && image.Source.Data.Length != thumbInfo.PrintImage.Length))
                    && (thumbInfo.PrintImage != null && thumbInfo.PrintImage.Length != 0))
                {
                    // Same rule with the print thumbnail.
                    stream = new MemoryStream(thumbInfo.PrintImage);
                }
            }
            else if (ImageSourceOperator.imageQuality == ThumbnailQuality.High)
            {
                //イメージ設定同時呈色対応部品
                if (thumbInfo.ImageChange || image.Source.Data == null || ((image.Source.Data != null && thumbInfo.OrgBaseImage != null && image.Source.Data.Length != thumbInfo.OrgBaseImage.Length) ||
                    (image.Source.Data != null && thumbInfo.AppBaseImage != null && image.Source.Data.Length != thumbInfo.AppBaseImage.Length)))
                {
                    // High quality prefers the original bytes and falls back to the converted
                    // base.
                    if (thumbInfo.OrgBaseImage != null && thumbInfo.OrgBaseImage.Length != 0)
                    {
                        stream = new MemoryStream(thumbInfo.OrgBaseImage);
                    }
                    else if (thumbInfo.AppBaseImage != null && thumbInfo.AppBaseImage.Length != 0)
                    {
                        stream = new MemoryStream(thumbInfo.AppBaseImage);
                    }
                }
            }
            // Null when nothing needs loading. SetImageThumbnail then leaves the source as it is.
            return stream;
        }

        /// <summary>
        /// プレビューのサムネイルを設定
        /// </summary>
        /// <param name="thumbInfo">サムネイル情報</param>
        /// <param name="image">画像</param>
        /// <param name="stream">ストリーム</param>
        /// <returns>プレビューのサムネイルストリーム情報を返す</returns>
        private static Stream PreviewThumbnail(ImageSourceParam thumbInfo, FieldImage image, Stream stream)
        {
            //スクリーンサムネイル
            if (thumbInfo.ImageChange || image.Source.Data == null || ((image.Source.Data != null && thumbInfo.PrintImage != null && image.Source.Data.Length != thumbInfo.PrintImage.Length) ||
                (image.Source.Data != null && thumbInfo.ThumbImage != null && image.Source.Data.Length != thumbInfo.ThumbImage.Length)))
            {
                // The print thumbnail is preferred, and the edit thumbnail is the fallback.
                if (thumbInfo.PrintImage != null && thumbInfo.PrintImage.Length != 0)
                {
                    stream = new MemoryStream(thumbInfo.PrintImage);
                }
                else if (thumbInfo.ThumbImage != null && thumbInfo.ThumbImage.Length != 0)
                {
                    stream = new MemoryStream(thumbInfo.ThumbImage);
                }
            }
            return stream;
        }

        /// <summary>
        /// 印刷時のサムネイル設定処理
        /// </summary>
        /// <param name="thumbInfo">サムネイル情報</param>
        /// <param name="image">画像</param>
        /// <param name="stream">ストリーム</param>
        /// <returns>印刷時のサムネイルストリーム情報を返す</returns>
        private static Stream PrintingThumbnail(ImageSourceParam thumbInfo, FieldImage image, Stream stream)
        {
            //印刷 画像設定【同時呈色対応部品】
            if (thumbInfo.ImageChange || image.Source.Data == null || ((image.Source.Data != null && thumbInfo.OrgBaseImage != null && image.Source.Data.Length != thumbInfo.OrgBaseImage.Length) ||
                (image.Source.Data != null && thumbInfo.AppBaseImage != null && image.Source.Data.Length != thumbInfo.AppBaseImage.Length)))
            {
                // The original bytes are preferred, and the converted base is the fallback.
                if (thumbInfo.OrgBaseImage != null && thumbInfo.OrgBaseImage.Length != 0)
                {
                    stream = new MemoryStream(thumbInfo.OrgBaseImage);
                }
                else if (thumbInfo.AppBaseImage != null && thumbInfo.AppBaseImage.Length != 0)
                {
                    stream = new MemoryStream(thumbInfo.AppBaseImage);
                }
            }
            return stream;
        }

        /// <summary>
        /// ブラシサムネイル設定
        /// </summary>
        /// <param name="iBr">画像ブラシ</param>
        /// <param name="thumbInfo">サムネイル情報</param>
        private void SetBrushThumbnail(ImageBrush iBr, ImageSourceParam thumbInfo)
        {
            Stream stream = null;

            try
            {
                // Same scene split as SetImageThumbnail, applied to a brush source.
                if (scene.Equals(RenderScene.Render))
                {
                    // 印刷時
                    if (printSettingOption.PrintMode != PrintMode.Preview)
                    {
                        // When printing, the original image is preferred when the brush data is
                        // missing or differs in length from it. Otherwise the converted base image
                        // is used.
                        if (iBr.Source.Data == null || (iBr.Source.Data != null && thumbInfo.OrgBaseImage != null && iBr.Source.Data.Length != thumbInfo.OrgBaseImage.Length))
                        {
                            if (thumbInfo.OrgBaseImage != null && thumbInfo.OrgBaseImage.Length != 0)
                            {
                                stream = new MemoryStream(thumbInfo.OrgBaseImage);
                            }
                        }
                        else
                            if (iBr.Source.Data == null || ((iBr.Source.Data != null && thumbInfo.AppBaseImage != null && iBr.Source.Data.Length != thumbInfo.AppBaseImage.Length) &&
                            (thumbInfo.AppBaseImage != null && thumbInfo.AppBaseImage.Length != 0)))
                            {
                                stream = new MemoryStream(thumbInfo.AppBaseImage);
                            }
                    }
                    else
                    {
                        // プレビューの場合
                        //スクリーンサムネイル
                        if (iBr.Source.Data == null || (iBr.Source.Data != null && thumbInfo.PrintImage != null && iBr.Source.Data.Length != thumbInfo.PrintImage.Length))
                        {
                            // Preview falls back from the print thumbnail to the edit thumbnail to
                            // the converted base.
                            if (thumbInfo.PrintImage != null && thumbInfo.PrintImage.Length != 0)
                            {
                                stream = new MemoryStream(thumbInfo.PrintImage);
                            }
                            else if (thumbInfo.ThumbImage != null && thumbInfo.ThumbImage.Length != 0)
                            {
                                stream = new MemoryStream(thumbInfo.ThumbImage);
                            }
                            else if (thumbInfo.AppBaseImage != null && thumbInfo.AppBaseImage.Length != 0)
                            {
                                stream = new MemoryStream(thumbInfo.AppBaseImage);
                            }
                        }
                    }
                }
                else if (!drawing.IsPrinting && scene.Equals(RenderScene.RenderLabel))
                {
                    // An on-screen label render picks by the shared quality setting.
                    if (ImageSourceOperator.imageQuality == ThumbnailQuality.Low)
                    {
                        if ((iBr.Source.Data == null || (iBr.Source.Data != null && thumbInfo.ThumbImage != null && iBr.Source.Data.Length != thumbInfo.ThumbImage.Length)) &&
                            (thumbInfo.ThumbImage != null && thumbInfo.ThumbImage.Length != 0))
                        {
                            stream = new MemoryStream(thumbInfo.ThumbImage);
                        }
                    }
                    else if (ImageSourceOperator.imageQuality == ThumbnailQuality.Default)
                    {
                        if (thumbInfo.PrintImage != null && (iBr.Source.Data == null || (iBr.Source.Data != null && thumbInfo.PrintImage != null && iBr.Source.Data.Length != thumbInfo.PrintImage.Length)) &&
                                (thumbInfo.PrintImage != null && thumbInfo.PrintImage.Length != 0))
                        {
                            stream = new MemoryStream(thumbInfo.PrintImage);
                        }

                    }
                    else if (ImageSourceOperator.imageQuality == ThumbnailQuality.High)
                    {
                        // High quality loads the converted base.
                        if (thumbInfo.AppBaseImage != null)
                        {
                            if ((iBr.Source.Data == null || (iBr.Source.Data != null && thumbInfo.AppBaseImage != null && iBr.Source.Data.Length != thumbInfo.AppBaseImage.Length)) &&
                               (thumbInfo.AppBaseImage != null && thumbInfo.AppBaseImage.Length != 0))
                            {
                                stream = new MemoryStream(thumbInfo.AppBaseImage);
                            }
                        }
                    }
                }

                if (stream != null)
                {
                    // Loading replaces the brush's source bytes with the chosen image.
                    iBr.Source.Load(stream);
                }
            }
            finally
            {
                if (stream != null)
                {
                    stream.Close();
                    stream.Dispose();
                }
            }
        }

        /// <summary>
        /// サムネイル情報の変更を確認する
        /// </summary>
        /// <param name="info">サムネイル情報</param>
        /// <param name="orgData">オリジナルデータ</param>
        /// <param name="quality">クオリティ</param>
        /// <returns>サムネイル情報が変更されたか(true:変更有 false:変更無)</returns>
        private bool DataChanged(ref ImageSourceParam info, byte[] orgData, ThumbnailQuality quality)
        {
            // Data counts as changed only when its length differs from all three stored images.
            // The converted base is then replaced by the raw data. The quality argument is not
            // read.
            if (info.AppBaseImage != null &&
                 info.AppBaseImage.Length != orgData.Length &&
                 info.PrintImage != null && info.PrintImage.Length != orgData.Length &&
                 info.ThumbImage != null && info.ThumbImage.Length != orgData.Length)
            {
                // For example, with stored lengths 100, 40 and 10, new data of 100 bytes is
                // unchanged. New data of 120 bytes counts as changed and becomes the new base.
                info.AppBaseImage = orgData;
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// サムネイルの設定
        /// </summary>
        /// <param name="fText">固定テキスト</param>
        private void SetTextThumbnaile(FieldText fText)
        {
            // dataChanged is shared by all targets. Once one brush is found changed, the later
            // brushes skip their own check and rebuild their thumbnails.
            bool dataChanged = false;


            // Each image brush of the text gets its own thumbnail target: font fill, font outline,
            // frame fill, shadow and frame stroke.
            if (fText.Font.Fill != null)
            {
                if (fText.Font.Fill.Type == BrushType.Image)
                {
                    ImageSourceParam thumbInfo = fText.GetThumbInfo(ImageTarget.FontColor);
                    ImageBrush iBr = fText.Font.Fill as ImageBrush;
                    SetThumbnailToImageBrush(fText, ref dataChanged, ref thumbInfo, iBr, ImageTarget.FontColor);
                }
            }
            //inner line color
            if (fText.Font.Stroke.Brush != null)
            {
                if (fText.Font.Stroke.Brush.Type == BrushType.Image)
                {
                    ImageSourceParam thumbInfo = fText.GetThumbInfo(ImageTarget.OutLine);
                    ImageBrush iBr = fText.Font.Stroke.Brush as ImageBrush;
                    SetThumbnailToImageBrush(fText, ref dataChanged, ref thumbInfo, iBr, ImageTarget.OutLine);
                }
            }
            //背景
            if (fText.Frame.Fill != null)
            {
                if (fText.Frame.Fill.Type == BrushType.Image)
                {
                    ImageSourceParam thumbInfo = fText.GetThumbInfo(ImageTarget.BackGround);
                    ImageBrush iBr = fText.Frame.Fill as ImageBrush;
                    SetThumbnailToImageBrush(fText, ref dataChanged, ref thumbInfo, iBr, ImageTarget.BackGround);
                }
            }

            //影色
            if (fText.PartsType == TextBaseAtl.PartsTypeID.Text)   //フィールド文字
            {
                //影
                if (fText.Shadow.Fill != null)
                {
                    // The shadow is handled only for PartsType Text.
                    if (fText.Shadow.Fill.Type == BrushType.Image)
                    {
                        ImageSourceParam thumbInfo = fText.GetThumbInfo(ImageTarget.Shadow);
                        ImageBrush iBr = fText.Shadow.Fill as ImageBrush;
                        SetThumbnailToImageBrush(fText, ref dataChanged, ref thumbInfo, iBr, ImageTarget.Shadow);
                    }
                }
            }


            //枠色                  罫線
            if (fText.Frame.Stroke.Brush != null)
            {
                if (fText.Frame.Stroke.Brush.Type == BrushType.Image)
                {
                    ImageSourceParam thumbInfo = fText.GetThumbInfo(ImageTarget.Grid);

                    ImageBrush iBr = fText.Frame.Stroke.Brush as ImageBrush;

                    SetThumbnailToImageBrush(fText, ref dataChanged, ref thumbInfo, iBr, ImageTarget.Grid);
                }
            }
        }

        /// <summary>
        /// ブラシサムネイル情報を初期化
        /// </summary>
        /// <param name="fText">文字情報</param>
        /// <param name="dataChanged">データ更新フラグ</param>
        /// <param name="thumbInfo">サムネイル情報</param>
        /// <param name="iBr">画像ブラシ</param>
        /// <param name="target">ターゲット情報</param>
        private void SetThumbnailToImageBrush(FieldText fText, ref bool dataChanged, ref ImageSourceParam thumbInfo, ImageBrush iBr, ImageTarget target)
        {

            // This reads iBr.Source before the null check below, so iBr must not be null.
            if (thumbInfo.FileType == string.Empty)
            {
                string fileType = ImageSourceOperator.GetFileType(iBr.Source.Data);
                thumbInfo.FileType = fileType;
            }
            // With a null brush, nothing below runs.
            if (iBr != null)
            {
                #region AppBaseImage引当
                //ファイルタイプがBMP以外ならここで引き当てる 
                if (thumbInfo.AppBaseImage == null || thumbInfo.AppBaseImage.Length == 0)
                {
                    //ブラシのイメージが変更されていないかチェックする
                    if (iBr.Source.Data != null && iBr.Source.Data.Length != 0)
                    {
                        SetImageAtDocReading(thumbInfo, iBr);
                    }
                }
                #endregion

                #region List変化差分検出
                if (iBr.Source.Data != null && iBr.Source.Data.Length != 0 &&
                     !dataChanged)
                {
                    dataChanged = DataChanged(ref thumbInfo, iBr.Source.Data, fText.ViewQuality);
                }
                #endregion
                if (dataChanged ||       //Changerに変更ないが認識時
                   thumbInfo.ThumbImage == null || thumbInfo.ThumbImage.Length == 0 ||       //編集用サムネイル情報存在なし
                   thumbInfo.PrintImage == null || thumbInfo.PrintImage.Length == 0)        //印刷用サムネイル情報存在なし
                {
                    // The text part's ViewQuality follows the shared setting on rebuild.
                    fText.ViewQuality = ImageSourceOperator.imageQuality;
                    thumbInfo.Target = target;
                    ImageSourceParam info = thumbInfo;
                    ImageSourceOperator.CreateThumbnail(ref info);
                    // Stored on the text part under the given target, so each brush keeps separate
                    // thumbnails.
                    fText.ReplaceThumbInfo(info);
                    thumbInfo = info;
                }
                SetBrushThumbnail(iBr, thumbInfo);
            }
        }

        /// <summary>
        /// ドキュメント読込時サムネイルセット
        /// </summary>
        /// <param name="thumbInfo">サムネイル情報</param>
        /// <param name="iBr">画像ブラシ</param>
        private void SetImageAtDocReading(ImageSourceParam thumbInfo, ImageBrush iBr)
        {
            // Fills the file type from the brush bytes when it is unknown.
            if (thumbInfo.FileType == string.Empty)
            {
                string fileType = ImageSourceOperator.GetFileType(iBr.Source.Data);
                thumbInfo.FileType = fileType;
            }
            // BMP-convertible formats keep the original and a converted base. Others use the raw
            // bytes as the base, with no original. A failed conversion leaves both unchanged.
            if (ImageSourceOperator.BmpConvertPossible(thumbInfo.FileType))
            {
                try
                {
                    thumbInfo.AppBaseImage = ImageSourceOperator.BmpConverter(iBr.Source.Data);
                    thumbInfo.OrgBaseImage = iBr.Source.Data;
                }
                catch (ImageOperationException)
                { 
                }
            }
            else
            {
                thumbInfo.AppBaseImage = iBr.Source.Data;
                thumbInfo.OrgBaseImage = null;
            }

        }

        /// <summary>
        /// サイズを自動調整（バーコードドラッグ、ロード、初期設定時）
        /// </summary>
        /// <param name="parts">定義情報</param>
        private void AutoFitFrameSizeForBarCode(PartsBase parts)
        {
            PartsBase pBase = parts as FrameBase;
            PartsBase pBaseI = parts;
            RectD bounds;
            // Keeps the frame's position and sets its size to the part's DefaultSize. The as-cast
            // is not null-checked, so parts must be a FrameBase.
            bounds = pBase.Bounds;
            bounds.Height = pBaseI.DefaultSize.Height;
            bounds.Width = pBaseI.DefaultSize.Width;
            pBase.Bounds = bounds;
        }

        /// <summary>
        /// CFT連番処理  
        /// </summary>
        /// <param name="numParts">パーツ</param>
        private void ResetNumberingIndex(CftNumberFrame numParts)
        {
            try
            {
                // Per-page numbering on single-surface paper is handled by scene. Printing uses
                // the page counter. An on-screen label render uses the current record. Other cases
                // leave the index unchanged. Multi-label paper and preview always use the current
                // record.
                if (numParts.UpType == CftNumberFrame.NumberingType.Per_Page)
                {
                    if (printSettingOption.PrintMode != PrintMode.Preview)
                    {
                        if (this.Paper.SurfacesType == 0)
                        {
                            if (drawing.IsPrinting && scene == RenderScene.Render)
                            {
                                numParts.FramePages.PageIndex = PerPageNumberingIndex;
                            }
                            else if (!drawing.IsPrinting && scene == RenderScene.RenderLabel)
                            {
                                numParts.FramePages.PageIndex = AppShareCommand.realIndex;
                            }
                        }
                        else
                        {
                            numParts.FramePages.PageIndex = AppShareCommand.realIndex;
                        }
                    }
                    else
                    {
                        numParts.FramePages.PageIndex = AppShareCommand.realIndex;
                    }
                }
                else if (numParts.UpType == CftNumberFrame.NumberingType.Per_Sheet)
                {
                    if (printSettingOption.PrintMode != PrintMode.Preview)
                    {
                        if (this.Paper.SurfacesType == 0)
                        {
                            numParts.FramePages.PageIndex = PerSheetNumberingIndex;
                        }
                    }
                    else
                    {
                        if (this.Paper.SurfacesType == 0)
                        {
                            numParts.FramePages.PageIndex = PerSheetNumberingIndex;
                        }
                    }
                    // Per-sheet numbering always ends on the sheet counter, whatever the branches
                    // above set.
                    numParts.FramePages.PageIndex = PerSheetNumberingIndex;
                }
            }
            catch (Exception exc)
            {
                // Errors are logged, not rethrown, leaving the page index as it was.
                CreateDebug.WriteLine(TraceLevel.Error, "ResetNumberingIndex Error!!! {0}", new string[] { exc.Message });
            }
        }
        #endregion
        #endregion

        #region RENDER_MARGIN
        /// <summary>
        /// マージンの開始・終了を印刷時に映す
        /// </summary>
        /// <param name="drawingObject">描画オブジェクト</param>
        public void RenderMargin(object drawingObject)
        {
            // Uses Drawing.Instance directly, so it does not need a prior render call to have set
            // the drawing field.
            Drawing drawing = Drawing.Instance;
            UnitType unit = PaperUnit;
            RectD bounds = new RectD(PointD.Empty, PaperSize);
            // The margin order is left, top, right, bottom, as the inset below shows.
            double[] margin = new double[4];

            #region マージンを封筒出力の位置に変更
            for (int i = 0; i < 4; ++i)
            {
                margin[i] = Paper.Margins[i];
            }
            // In landscape the margins rotate with the paper. With counter-clockwise rotation,
            // left takes the stored top, top takes right, and so on; clockwise shifts the other
            // way. For example, stored margins [1,2,3,4] under CCW become [2,3,4,1].
            if (Landscape)
            {
                if (UserSettings.Current.LandscapeCCW)
                {
                    margin[0] = Paper.Margins[1];
                    margin[1] = Paper.Margins[2];
                    margin[2] = Paper.Margins[3];
                    margin[3] = Paper.Margins[0];
                }
                else
                {
                    margin[0] = Paper.Margins[3];
                    margin[1] = Paper.Margins[0];
                    margin[2] = Paper.Margins[1];
                    margin[3] = Paper.Margins[2];
                }
            }
            #endregion
            // The margin rectangle shrinks by left+right and top+bottom. For example, width 100
            // with margins 5 and 7 leaves 88.
            bounds.X += margin[0];
            bounds.Y += margin[1];
            bounds.Width -= margin[0] + margin[2];
            bounds.Height -= margin[1] + margin[3];

            // With borderless paper, the design line is drawn at the unbled margin, and then the
            // margin box itself grows by the bleed.
            if (Paper.Edgeless != EdgelessPaper.Off)
            {
                // 外周を出す場合のマージンを設定する。
                RectD DesignBounds = bounds;
                DrawEdgeLessPaperSize(ref bounds);
                // プレビュー時のデザイン線
                DrawDesignLine(drawingObject, drawing, unit, DesignBounds);
            }

            // The margin line is pale violet red normally and blue with borderless paper, dotted
            // in both cases.
            Pen myPen = EvvoDex.Core.Common.Pens.PaleVioletRed;
            if (Paper.Edgeless != EdgelessPaper.Off)
            {
                myPen = EvvoDex.Core.Common.Pens.Blue;
            }
            myPen.DashStyle = DashStyle.Dot;

            drawing.BeginDraw(drawingObject, unit);
            // Drawn as four separate lines.
            drawing.DrawLine(myPen, RectD.Empty, bounds.TopLeft, bounds.TopRight);
            drawing.DrawLine(myPen, RectD.Empty, bounds.TopRight, bounds.BottomRight);
            drawing.DrawLine(myPen, RectD.Empty, bounds.BottomRight, bounds.BottomLeft);
            drawing.DrawLine(myPen, RectD.Empty, bounds.BottomLeft, bounds.TopLeft);
            drawing.EndDraw();
        }

        /// <summary>
        /// 外周デザイン線描画処理
        /// </summary>
        /// <param name="drawingObject">描画オブジェクト</param>
        /// <param name="drawing">drawing</param>
        /// <param name="unit">マージン</param>
        /// <param name="DesignBounds">デザインマージン</param>
        private void DrawDesignLine(object drawingObject, Drawing drawing, UnitType unit, RectD DesignBounds)
        {
            // The design line is inset by the offset on every side, so width and height lose twice
            // the offset.
            double designoffSet = Settings.Default.EdgeLessDesignOffSet;
            Pen myPen = EvvoDex.Core.Common.Pens.PaleVioletRed;
            myPen.DashStyle = DashStyle.Dot;
            
            // 外周からデザインオフセット分内側にする
            DesignBounds.X += designoffSet;
            DesignBounds.Y += designoffSet;
            // For example, an offset of 2 on a box 100 wide leaves 96.
            DesignBounds.Width -= designoffSet * 2;
            DesignBounds.Height -= designoffSet * 2;

            drawing.BeginDraw(drawingObject, unit);
            drawing.DrawLine(myPen, RectD.Empty, DesignBounds.TopLeft, DesignBounds.TopRight);
            drawing.DrawLine(myPen, RectD.Empty, DesignBounds.TopRight, DesignBounds.BottomRight);
            drawing.DrawLine(myPen, RectD.Empty, DesignBounds.BottomRight, DesignBounds.BottomLeft);
            drawing.DrawLine(myPen, RectD.Empty, DesignBounds.BottomLeft, DesignBounds.TopLeft);
            drawing.EndDraw();
        }

        /// <summary>
        /// ラベルエリア表示
        /// </summary>
        /// <param name="g">Graphics</param>
        /// <param name="label">ラベル情報</param>
        /// <param name="location">位置情報</param>
        private void ClipLabelArea(Graphics g, SheetLabel label, PointD location)
        {
            // Draw each label
            RectD rectAtMm = new RectD(location, label.Size);
            // The clip must be in output units because it goes straight to GDI+, while label
            // positions are in paper units.
            RectD rect = Drawing.ToOutputUnit(PaperUnit, rectAtMm);
            // GDI+ takes float coordinates.
            RectangleF virtualRect = new RectangleF((float)rect.X, (float)rect.Y, (float)rect.Width, (float)rect.Height);// 実サイズ

            Region rgn = null;

            GraphicsPath gPath = new GraphicsPath();
            gPath.StartFigure();

            // The label style picks the clip shape.
            switch ((FormStyle)label.Style)
            {
                case FormStyle.Rect:
                    {
                        gPath.AddRectangle(virtualRect);
                    }
                    break;
                case FormStyle.Circle:
                    {
                        gPath.AddEllipse(virtualRect);
                    }
                    break;
                case FormStyle.Bezier:
                    {
                        // Each Bezier point is offset by the label location and converted. GDI+
                        // AddBeziers needs 1 + 3n points, so BezierData must have that count.
                        PointF[] ps = new PointF[label.BezierData.Count];
                        for (int i = 0; i < label.BezierData.Count; ++i)
                        {
                            RectD pt = Drawing.ToOutputUnit(PaperUnit, new RectD(location.X + label.BezierData[i].X, location.Y + label.BezierData[i].Y, 0, 0));
                            ps[i].X = (float)pt.X;
                            ps[i].Y = (float)pt.Y;
                        }
                        gPath.AddBeziers(ps);
                    }
                    break;
                // A rounded-rectangle label's corners are quarter ellipses of its radius, as the
                // label is drawn; without a radius it is a rectangle.
                case FormStyle.RoundRect:
                    {
                        // The corner size is the diameter, radius × 2, converted to output units.
                        // It is clamped to the label size, so a diameter wider than the label is
                        // cut to the label width.
                        RectD corner = Drawing.ToOutputUnit(PaperUnit, new RectD(0, 0, label.Radius * 2, label.Radius * 2));
                        float w = Math.Min((float)corner.Width, virtualRect.Width), h = Math.Min((float)corner.Height, virtualRect.Height);
                        if (w > 0 && h > 0)
                        {
                            // The arcs run clockwise from the top-right corner, and CloseFigure
                            // below joins them with straight edges.
                            gPath.AddArc(virtualRect.Right - w, virtualRect.Top, w, h, 270, 90);
                            gPath.AddArc(virtualRect.Right - w, virtualRect.Bottom - h, w, h, 0, 90);
                            gPath.AddArc(virtualRect.Left, virtualRect.Bottom - h, w, h, 90, 90);
                            gPath.AddArc(virtualRect.Left, virtualRect.Top, w, h, 180, 90);
                        }
                        else
                        {
                            gPath.AddRectangle(virtualRect);
                        }
                    }
                    break;
            }
            gPath.CloseFigure();
            // The path is disposed once the region has been built from it.
            rgn = new Region(gPath);
            gPath.Dispose();
            if (rgn != null)
            {
                // Intersect keeps any clip already on the Graphics. Callers restore the saved
                // state to undo it.
                g.SetClip(rgn, CombineMode.Intersect);
                rgn.Dispose();
            }
        }

        /// <summary>
        /// Drawing中ラベルの取得
        /// </summary>
        /// <param name="labelIndex">連番</param>
        /// <returns>描画するラベルのインデックス（描画しない場合は-1）</returns>
        private int IsDrawingLabel(int labelIndex)
        {
            // Returns -1 when no record maps to this slot, and callers then skip drawing and
            // history for it.
            int resurt = -1;

            // With frame continuation off, every slot draws and is reported as record 0. When no
            // records remain (isContinuePrint false), the result is also 0. Only the continuing
            // case can return -1, which skips the slot.
            if (!printSettingOption.ContinueFrame)
            {
                resurt = 0;
            }
            else if (isContinuePrint)
            {
                int labelNo = 0;
                // A labelCount of 0 would throw in the division below.
                int labelCount = Paper.GetLabelCount(false);
                // 現在の印刷開始ページ位置を求める
                int currentIdx = AppShareCommand.realIndex / labelCount;
                if (Paper.SurfacesType != 0)
                {
                    // For example, realIndex 25 with 10 labels per sheet gives sheet 2, which is
                    // scaled back to the sheet's first record, 20.
                    currentIdx = currentIdx * labelCount;
                }
                // PrintReqList marks which records are requested for printing. The returned index
                // i is the record position, not the slot number. While printing, only requested
                // records use up a slot. In preview every record uses one, so unrequested records
                // still show. For example, with flags [T,F,T] and labelIndex 1, printing returns 2
                // and preview returns 1.
                for (int i = currentIdx; i < PrintReqList.Count; ++i)
                {
                    // Requested records use up a slot in both print and preview.
                    if (PrintReqList[i])
                    {
                        if (labelIndex == labelNo)
                        {
                            resurt = i;
                            break;
                        }
                        ++labelNo;
                    }
                    else
                    {
                        // Unrequested records use up a slot only on screen.
                        if (!drawing.IsPrinting)
                        {
                            if (labelIndex == labelNo)
                            {
                                resurt = i;
                                break;
                            }
                            ++labelNo;
                        }
                    }
                }
            }
            else
            {
                resurt = 0;
            }
            // -1 when the list ends before the slot is reached.
            return resurt;
        }

        /// <summary>
        /// 背景描画処理
        /// </summary>
        /// <param name="drawingObject">描画オブジェクト</param>
        /// <param name="layout">フォーム面版情報</param>
        /// <param name="bounds">座標</param>
        /// <param name="labelPos">ラベル位置情報</param>
        private void DrawBackGround(object drawingObject, Layout layout, RectD bounds, int labelPos)
        {
            // A clone is drawn, so bounds, unit, stretch and field data never change the stored
            // background.
            BackGround drawBackGround = (BackGround)layout.BackGround.Clone();   //背景オブジェクト設定予備
            drawBackGround.Unit = Paper.Unit;
            // The bounds are the label cell, and this overload applies no borderless bleed.
            drawBackGround.Bounds = bounds;

            if (drawBackGround.Fill.Type == BrushType.Image)
            {
                ImageBrush imageBrush = (ImageBrush)drawBackGround.Fill;
                if (imageBrush.Source.CanUse && imageBrush.Stretch == ImageStretch.None)
                {   //自動伸縮
                    // With no stretch set, the image fills along the axis that leaves no gaps. If
                    // the canvas is relatively wider than the image, it stretches vertically,
                    // otherwise horizontally.
                    double canvasRatio = drawBackGround.Bounds.Width / drawBackGround.Bounds.Height;
                    double imageRadio = (double)imageBrush.Source.Width / (double)imageBrush.Source.Height;
                    // For example, a 100×50 cell (ratio 2) and a square image (ratio 1) choose
                    // Vertical.
                    ImageStretch stretch = canvasRatio >= imageRadio ? ImageStretch.Vertical : ImageStretch.Horizontal;
                    imageBrush.Stretch = stretch;
                }
                else
                {
                    // This adjustment runs only when printing an untiled image with a fixed
                    // stretch axis.
                    if (EvvoDex.Core.Common.Drawing.Instance.IsPrinting &&
                        imageBrush.Source.CanUse && imageBrush.TileMode == TileMode.None)
                    {
                        if (imageBrush.Stretch == ImageStretch.Vertical || imageBrush.Stretch == ImageStretch.Horizontal)
                        {
                            double canvasRatio = drawBackGround.Bounds.Width / drawBackGround.Bounds.Height;
                            double imageRadio = (double)imageBrush.Source.Width / (double)imageBrush.Source.Height;
                            // When printing a single, untiled image whose stretch axis would
                            // overflow the canvas, the bounds are resized to the image ratio and
                            // aligned. The image is then drawn uniform-to-fill. For example, a 2:1
                            // image with Vertical stretch on a 100-wide cell gets a height of 50,
                            // centred by (H−50)/2.
                            if ((canvasRatio >= imageRadio && imageBrush.Stretch == ImageStretch.Horizontal) ||
                                (canvasRatio < imageRadio && imageBrush.Stretch == ImageStretch.Vertical))
                            {

                                RectD boundTemp = bounds;
                                PointD offsetPoint = PointD.Empty;
                                if (imageBrush.Stretch == ImageStretch.Vertical)
                                {
                                    boundTemp.Height = boundTemp.Width / imageRadio;
                                    if (imageBrush.AlignmentY == ImageAlignmentY.Center)
                                    {
                                        offsetPoint.Y = (bounds.Height - boundTemp.Height) / 2;
                                    }
                                    else if (imageBrush.AlignmentY == ImageAlignmentY.Bottom)
                                    {
                                        offsetPoint.Y = bounds.Height - boundTemp.Height;
                                    }
                                }
                                else
                                {
                                    boundTemp.Width = boundTemp.Height * imageRadio;
                                    if (imageBrush.AlignmentX == ImageAlignmentX.Center)
                                    {
                                        offsetPoint.X = (bounds.Width - boundTemp.Width) / 2;
                                    }
                                    else if (imageBrush.AlignmentX == ImageAlignmentX.Right)
                                    {
                                        offsetPoint.X = bounds.Width - boundTemp.Width;
                                    }
                                }
                                boundTemp.Offset(offsetPoint);
                                imageBrush.Stretch = ImageStretch.UniformToFill;
                                drawBackGround.Bounds = boundTemp;
                            }
                        }
                    }
                }
            }

            #region 連続印刷
            ArrayList recordData = new ArrayList();
            ArrayList recordInfo = new ArrayList();
            // Background fields use the data for labelPos, so each label's background follows its
            // own record.
            AppShareCommand.ChangeFieldData(labelPos, ref recordData, ref recordInfo);
            drawBackGround.FieldDatas = recordData;
            drawBackGround.FieldNames = recordInfo;
            #endregion

            // The clone is drawn and then disposed.
            drawBackGround.Render(drawingObject);
            drawBackGround.Dispose();
        }

        /// <summary>
        /// 自由プレビュー外周サイズ取得
        /// </summary>
        /// <param name="bounds"></param>
        private void DrawEdgeLessPaperSize(ref RectD bounds)
        {
            // For example, in portrait with side offset 3 and long offset 5, (0, 0, 210, 297)
            // becomes (−3, −5, 216, 307). With OffsetCancelFlg set it becomes (0, 0, 216, 307).
            double sideOffset = Settings.Default.EdgeLessOffSetWidth;
            // Borderless bleed grows the box by twice each offset. The origin moves back by one
            // offset unless OffsetCancelFlg is set. Landscape applies the long offset to X instead
            // of Y.
            double longOffset = Settings.Default.EdgeLessOffSetHeight + AppShareCommand.dLongPapOffset;
            if (this.Landscape)
            {
                if (!OffsetCancelFlg)
                {
                    bounds.X -= longOffset;
                    bounds.Y -= sideOffset;
                }
                bounds.Width += longOffset * 2;
                bounds.Height += sideOffset * 2;
            }
            else
            {
                if (!OffsetCancelFlg)
                {
                    bounds.X -= sideOffset;
                    bounds.Y -= longOffset;
                }
                bounds.Width += sideOffset * 2;
                bounds.Height += longOffset * 2;
            }
        }

        /// <summary>
        /// 背景描画処理
        /// </summary>
        /// <param name="drawingObject">描画オブジェクト</param>
        /// <param name="layout">フォーム面版情報</param>
        /// <param name="bounds">座標</param>
        private void DrawBackGround(object drawingObject, Layout layout, RectD bounds)
        {
            #region Drag Back Ground Print
            // The clone is what gets drawn. orgBackGround is the stored layout background, which
            // receives the rebuilt thumbnail info.
            BackGround drawBackGround = (BackGround)layout.BackGround.Clone();   //背景オブジェクト設定予備
            BackGround orgBackGround = layout.BackGround;
            drawBackGround.Unit = this.Paper.Unit;
            // Borderless bleed widens the page bounds before they become the clone's bounds.
            if (Paper.Edgeless != EdgelessPaper.Off)
            {
                // Bleed is applied only to a background that has a fill.
                if (drawBackGround.Fill.Type != BrushType.None)
                {
                    DrawEdgeLessPaperSize(ref bounds);
                }
            }

            //印刷背景を座標不足から枠から外した状態のサイズにする
            drawBackGround.Bounds = bounds;

            if (drawBackGround.Fill.Type == BrushType.Image)
            {
                ImageBrush imageBrush = (ImageBrush)drawBackGround.Fill;
                ImageSourceParam thumbInfo = drawBackGround.GetThumbInfo(ImageTarget.BackGround);
                // Thumbnails are refreshed only when the background has thumbnail info.
                if (thumbInfo != null)
                {
                    // The thumbnail is rebuilt and written back to the stored layout background.
                    // Only the clone is rendered and disposed.
                    MakeBackImageBrush(drawBackGround, orgBackGround, imageBrush, thumbInfo, layout);
                }

                // Same automatic stretch rule as the per-label overload.
                if (imageBrush.Source.CanUse && imageBrush.Stretch == ImageStretch.None)
                {   //自動伸縮
                    double canvasRatio = drawBackGround.Bounds.Width / drawBackGround.Bounds.Height;
                    double imageRadio = (double)imageBrush.Source.Width / (double)imageBrush.Source.Height;
                    ImageStretch stretch = canvasRatio >= imageRadio ? ImageStretch.Vertical : ImageStretch.Horizontal;
                    imageBrush.Stretch = stretch;
                }
                else
                {
                    //ページ数取得で実際の印刷歩の取得でサイズ変更がバックにも現われたためred_letter対策
                    if (EvvoDex.Core.Common.Drawing.Instance.IsPrinting &&
                        imageBrush.Source.CanUse && imageBrush.TileMode == TileMode.None)
                    {
                        if (imageBrush.Stretch == ImageStretch.Vertical || imageBrush.Stretch == ImageStretch.Horizontal)
                        {
                            double canvasRatio = drawBackGround.Bounds.Width / drawBackGround.Bounds.Height;
                            double imageRadio = (double)imageBrush.Source.Width / (double)imageBrush.Source.Height;
                            if ((canvasRatio >= imageRadio && imageBrush.Stretch == ImageStretch.Horizontal) ||
                                (canvasRatio < imageRadio && imageBrush.Stretch == ImageStretch.Vertical))
                            {

                                RectD boundTemp = bounds;
                                PointD offsetPoint = PointD.Empty;
                                if (imageBrush.Stretch == ImageStretch.Vertical)
                                {
                                    boundTemp.Height = boundTemp.Width / imageRadio;
                                    if (imageBrush.AlignmentY == ImageAlignmentY.Center)
                                    {
                                        offsetPoint.Y = (bounds.Height - boundTemp.Height) / 2;
                                    }
                                    else if (imageBrush.AlignmentY == ImageAlignmentY.Bottom)
                                    {
                                        offsetPoint.Y = bounds.Height - boundTemp.Height;
                                    }
                                }
                                else
                                {
                                    boundTemp.Width = boundTemp.Height * imageRadio;
                                    if (imageBrush.AlignmentX == ImageAlignmentX.Center)
                                    {
                                        offsetPoint.X = (bounds.Width - boundTemp.Width) / 2;
                                    }
                                    else if (imageBrush.AlignmentX == ImageAlignmentX.Right)
                                    {
                                        offsetPoint.X = bounds.Width - boundTemp.Width;
                                    }
                                }
                                boundTemp.Offset(offsetPoint);
                                imageBrush.Stretch = ImageStretch.UniformToFill;
                                drawBackGround.Bounds = boundTemp;
                            }
                        }
                    }
                }
            }

            #region 連続印刷
            // Unlike the per-label overload, this binds the page's current field lists.
            drawBackGround.FieldNames = FieldNames;
            drawBackGround.FieldDatas = FieldDatas;
            #endregion

            drawBackGround.Render(drawingObject);
            drawBackGround.Dispose();
            #endregion
        }

        /// <summary>
        /// 背景のImageBrush作成
        /// </summary>
        /// <param name="drawBackGround">描画する背景情報</param>
        /// <param name="orgBack">背景情報</param>
        /// <param name="imageBrush">イメージブラシ</param>
        /// <param name="thumbInfo">サムネイル情報</param>
        /// <param name="layout">フォーム面版情報</param>
        private void MakeBackImageBrush(BackGround drawBackGround, BackGround orgBack, ImageBrush imageBrush, ImageSourceParam thumbInfo, Layout layout)
        {
            // Fills a missing file type from the brush bytes.
            if (thumbInfo.FileType == string.Empty)
            {
                string fileType = ImageSourceOperator.GetFileType(imageBrush.Source.Data);
                thumbInfo.FileType = fileType;
            }

            #region AppBaseImage引当
            //ファイルタイプがBMP以外ならここで引き当てる 
            if (thumbInfo.AppBaseImage == null || thumbInfo.AppBaseImage.Length == 0)
            {
                //ブラシのイメージが変更されていないかチェックする
                if (imageBrush.Source.Data != null && imageBrush.Source.Data.Length != 0)
                {
                    SetImageAtDocReading(thumbInfo, imageBrush);
                }
            }
            #endregion
            #region 印刷時設定差分
            if (imageBrush.Source.Data != null)
            {
                // The thumbnail is rebuilt when a thumbnail is missing, when the quality setting
                // changed, or when the data length differs from all stored images. This
                // dereferences AppBaseImage, so it must be set by then.
                if (thumbInfo.ThumbImage == null || thumbInfo.PrintImage == null ||
                    drawBackGround.ViewQuality != ImageSourceOperator.imageQuality ||
                    (thumbInfo.AppBaseImage.Length != imageBrush.Source.Data.Length &&
                    thumbInfo.PrintImage.Length != imageBrush.Source.Data.Length &&
                    thumbInfo.ThumbImage.Length != imageBrush.Source.Data.Length
                    ))
                {
                    // The quality is stored on both the clone and the layout background, so the
                    // next comparison against the shared setting passes.
                    drawBackGround.ViewQuality = ImageSourceOperator.imageQuality;
                    layout.BackGround.ViewQuality = ImageSourceOperator.imageQuality;

                    thumbInfo.Target = ImageTarget.BackGround;
                    ImageSourceParam info = thumbInfo;
                    ImageSourceOperator.CreateThumbnail(ref info);
                    // The rebuilt info is stored on the layout background, not on the clone.
                    orgBack.ReplaceThumbInfo(info);
                    thumbInfo = info;
                    bool ignore = AppShareCommand.isModifiedAvoidance;
                    try
                    {
                        AppShareCommand.isModifiedAvoidance = true;
                        PropertyManager.UndoFontFlag = false;

                        // The image stream is set on the stored background's image brush with
                        // modify tracking and font undo suspended. Errors are swallowed, and both
                        // flags are restored in finally.
                        AppShareCommand.SetImageStream(thumbInfo, (ImageBrush)orgBack.Fill);
                    }
                    catch
                    {
                    }
                    finally
                    {
                        PropertyManager.UndoFontFlag = true;
                        AppShareCommand.isModifiedAvoidance = ignore;
                    }
                }
                // The clone's brush then loads the image suited to the scene.
                SetBrushThumbnail(imageBrush, thumbInfo);
            }
            #endregion
        }
        #endregion

        #region EventHandler
        /// <summary>
        /// イベント生成
        /// </summary>
        protected override void CreateEventHandler()
        {
            // The base handlers are created first. Then each field wraps one of this class's
            // forwarding methods.
            base.CreateEventHandler();

            partsList_CollectionChanging_EventHandler = new EventHandler(PartsList_CollectionChanging);
            partsList_CollectionChangingCancel_EventHandler = new EventHandler(PartsList_CollectionChangingCancel);
            partsList_CollectionChanged_EventHandler = new EventHandler(PartsList_CollectionChanged);
            partsList_PartsChanging_EventHandler = new EventHandler(PartsList_PartsChanging);
            partsList_PartsChangingCancel_EventHandler = new EventHandler(PartsList_PartsChangingCancel);
            partsList_PartsChanged_EventHandler = new EventHandler(PartsList_PartsChanged);

            backGroundChanging_EventHandler = new EventHandler(BackGround_Changing);
            backGroundChangingCancel_EventHandler = new EventHandler(BackGround_ChangingCancel);
            backGroundChanged_EventHandler = new EventHandler(BackGround_Changed);
        }

        /// <summary>
        /// イベントハンドラ設定
        /// </summary>
        protected virtual void SetEventHandler()
        {
            // The same handler instances must be attached here and detached in Dispose. Layouts
            // added later are not subscribed.
            foreach (Layout layout in _layoutList)
            {
                #region PartsList
                // Parts-list and background events are both forwarded to the page's change
                // notifications.
                layout.PartsList.CollectionChanging += partsList_CollectionChanging_EventHandler;
                layout.PartsList.CollectionChangingCancel += partsList_CollectionChangingCancel_EventHandler;
                layout.PartsList.CollectionChanged += partsList_CollectionChanged_EventHandler;
                layout.PartsList.PartsChanging += partsList_PartsChanging_EventHandler;
                layout.PartsList.PartsChangingCancel += partsList_PartsChangingCancel_EventHandler;
                layout.PartsList.PartsChanged += partsList_PartsChanged_EventHandler;
                #endregion

                #region BackGround
                layout.BackGround.Changing += backGroundChanging_EventHandler;
                layout.BackGround.ChangingCancel += backGroundChangingCancel_EventHandler;
                layout.BackGround.Changed += backGroundChanged_EventHandler;
                #endregion
            }
        }
        #endregion

        #region METHOD
        /// <summary>
        /// ラベル情報からラベルサイズを取得する。レイアウトは任意なし。用紙はnullを設定することで現在のページのサイズを取得する
        /// </summary>
        /// <param name="layout">layout</param>
        /// <param name="paper">paper</param>
        /// <returns>ラベルサイズ</returns>
        public SizeD GetLabelSize(Layout layout, Paper paper)
        {
            if (paper == null)
            {
                paper = Paper;
            }
            // Defaults to the paper size. For single-surface paper, GetLabel returns null and this
            // value stays.
            SizeD sz = new SizeD(paper.Width, paper.Length);
            SheetLabel label = GetLabel(layout, paper);
            if (label != null)
            {
                sz = label.Size;
            }

            if (Landscape)
            {
                // Landscape swaps the pair, so a 90×50 label reports 50×90.
                sz = new SizeD(sz.Height, sz.Width);
            }
            return sz;
        }


        /// <summary>
        /// レイアウトオブジェクトから描く面付けのラベル情報を取得す
        /// </summary>
        /// <param name="layout">layout</param>
        /// <param name="paper">paper</param>
        /// <returns>ラベル情報</returns>
        public SheetLabel GetLabel(Layout layout, Paper paper)
        {
            // A null paper means the page's own paper.
            if (paper == null)
            {
                paper = Paper;
            }

            if (paper.SurfacesType == 0)
            {
                return null;
            }

            // With a shared layout, the layout index is the label kind. Otherwise the layout index
            // is a running slot, mapped to its label kind by summing location counts. For example,
            // with counts [2,3], slot 3 maps to kind 1.
            int labelIndex = LayoutList.IndexOf(layout);
            if (paper.SurfacesType == 1 && SameLayout == false)
            {
                int labelNoStart = 0;
                int labelNoEnd = 0;
                int idx = 0;
                foreach (SheetLabel label in paper.LabelList)
                {
                    labelNoEnd += label.Locations.Count;
                    if (labelNoStart <= labelIndex && labelIndex < labelNoEnd)
                    {
                        break;
                    }
                    labelNoStart = labelNoEnd;
                    idx++;
                }
                labelIndex = idx;
            }
            // For shared layouts and other surface types, the layout index is used directly.
            return paper.LabelList[labelIndex];
        }

        /// <summary>
        /// 指定した位置の面付けのラベル情報を取得す
        /// </summary>
        /// <param name="pos">pos</param>
        /// <param name="paper">paper</param>
        /// <returns>ラベル情報</returns>
        public SheetLabel GetLabel(int pos, Paper paper)
        {
            if (paper == null)
            {
                paper = Paper;
            }

            if (paper.SurfacesType == 0)
            {
                return null;
            }

            // A shared layout treats pos as a running slot and maps it to a label kind. Otherwise
            // pos already indexes LabelList.
            if (paper.SurfacesType == 1 && SameLayout == true)
            {
                int labelNoStart = 0;
                int labelNoEnd = 0;
                int idx = 0;
                foreach (SheetLabel label in paper.LabelList)
                {
                    labelNoEnd += label.Locations.Count;
                    if (labelNoStart <= pos && pos < labelNoEnd)
                    {
                        break;
                    }
                    labelNoStart = labelNoEnd;
                    idx++;
                }
                pos = idx;
            }
            // With separate layouts, pos indexes LabelList directly.
            return paper.LabelList[pos];
        }

        /// <summary>
        /// 指定されたページ位置のLayoutオブジェクトを取得する
        /// </summary>
        /// <param name="labelPos">labelPos</param>
        /// <returns>フォーム版情報</returns>
        public Layout GetLayout(int labelPos)
        {
            Layout layoutUse = null;
            // Single-surface paper always uses the first layout.
            if (Paper.SurfacesType == 0)
            {
                layoutUse = LayoutList[0];
            }
            else
            {
                // The position is first converted by the paper's GetLabelIndexFromPosition.
                labelPos = Paper.GetLabelIndexFromPosition(labelPos);
                if (SameLayout == true)
                {
                    int labelNoStart = 0;
                    int labelNoEnd = 0;
                    int idx = 0;
                    // With shared layouts, the slot maps to its label kind by summing location
                    // counts, and that kind indexes LayoutList.
                    foreach (SheetLabel label in Paper.LabelList)
                    {
                        labelNoEnd += label.Locations.Count;
                        if (labelNoStart <= labelPos && labelPos < labelNoEnd)
                        {
                            break;
                        }
                        labelNoStart = labelNoEnd;
                        idx++;
                    }
                    layoutUse = LayoutList[idx];
                }
                else
                {
                    // For separate layouts, an out-of-range position returns null.
                    if (labelPos < LayoutList.Count)
                    {
                        layoutUse = LayoutList[labelPos];
                    }
                }
            }
            // Null only for an out-of-range position with separate layouts.
            return layoutUse;
        }

        /// <summary>
        /// ページに依存したリストに再構築する
        /// </summary>
        public void ReconstructLayoutList()
        {
            // Going to a shared layout keeps the first layout of each label kind. The extra
            // per-location layouts after it are removed. Going back inserts empty layouts after
            // each kind's first one.
            if (SameLayout == true)
            {
                // It must run after SameLayout changes, while the list is still shaped for the old
                // mode. For example, kinds with 2 and 3 locations and layouts [a1, a2, b1, b2,
                // b3]: removing once at index 1 and then twice at index 2 leaves [a1, b1].
                int labelNo = 0;
                foreach (SheetLabel label in Paper.LabelList)
                {
                    ++labelNo;
                    for (int i = 0; i < label.Locations.Count - 1; ++i)
                    {
                        LayoutList.RemoveAt(labelNo);
                    }
                }
            }
            else
            {
                // For example, [a, b] with kinds of 2 and 3 locations becomes [a, new, b, new,
                // new].
                int labelNo = 0;
                foreach (SheetLabel label in Paper.LabelList)
                {
                    for (int i = 0; i < label.Locations.Count - 1; ++i)
                    {
                        ++labelNo;
                        Layout layout = new Layout();
                        // Inserted layouts are not subscribed here.
                        LayoutList.Insert(labelNo, layout);
                    }
                    ++labelNo;
                }
            }
        }

        /// <summary>
        /// リストのサイズが間違っていないかチェックしてリストのサイズを修正する
        /// </summary>
        public void UpdateLayoutList()
        {
            // The list is resized only when the count differs from what the paper and layout mode
            // need.
            int count = GetLayoutCount();
            if (LayoutList.Count != count)
            {
                // SetListSize brings the count to what GetLayoutCount expects.
                LayoutList.SetListSize(count);
            }
        }

        /// <summary>
        /// 固定・自由ページの場合面付けラベル数、一般ページの場合1を返す
        /// </summary>
        /// <returns>フォーム面面数</returns>
        public int GetLayoutCount()
        {
            // The count is one layout for single-surface paper. Shared layouts get one per label
            // kind, and separate layouts get one per location. For example, kinds with 2 and 3
            // locations give 2 or 5.
            int result = 0;
            if (Paper.SurfacesType == 0)
            {
                result = 1;
            }
            else if (Paper.SurfacesType == 1)
            {
                if (SameLayout == true)
                {
                    result = Paper.LabelList.Count;
                }
                else
                {
                    foreach (SheetLabel label in Paper.LabelList)
                    {
                        result += label.Locations.Count;
                    }
                }
            }
            else
            {
                // Surface types other than 0 and 1 get one layout per label kind.
                result = Paper.LabelList.Count;
            }
            return result;
        }
        #endregion

        #region VALIDITY_CHECK
        /// <summary>
        /// 印刷設定の有効性をチェックする
        /// </summary>
        /// <returns>有効な印刷設定かどうか</returns>
        private bool IsValidBackGroundPrint()
        {
            // Overlay with variable-only output skips backgrounds.
            if (printSettingOption.PrintMode == PrintMode.Overlay &&
                printSettingOption.OverlayMode == OverlayMode.OnlyVariableObjects)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// パーツの表示の有効性をチェックする
        /// </summary>
        /// <param name="parts">パーツ</param>
        /// <returns>パーツを表示するかどうか</returns>
        private bool IsPartsDraw(PartsBase parts)
        {
            bool isDraw = false;
            if (!drawing.IsPrinting)
            {
                isDraw = parts.Visible;

                // On screen in Overlay or Form mode with variable-only output, only variable
                // frames and number parts show. Groups always follow their own Visible flag.
                if (printSettingOption.PrintMode == PrintMode.Overlay ||
                    printSettingOption.PrintMode == PrintMode.Form)
                {
                    if (printSettingOption.OverlayMode == OverlayMode.OnlyVariableObjects)
                    {
                        if (IsFrameParts(parts) || parts is NumberBase)
                        {
                            isDraw = true;
                        }
                        else
                        {
                            isDraw = false;
                        }
                    }
                }
                if (parts is GroupBase)
                {
                    isDraw = parts.Visible;
                }
            }
            else
            {
                // When printing, Printable decides. In an Overlay/Form full render, variable parts
                // print only in variable-only mode and fixed parts only in fixed-only mode.
                isDraw = parts.Printable;
                {
                    if (isDraw && scene.Equals(RenderScene.Render))
                    {
                        if (printSettingOption.PrintMode == PrintMode.Overlay ||
                            printSettingOption.PrintMode == PrintMode.Form)  //スライド形式&webプリントの時に使用
                        {
                            // IsDrawParts returns true for parts treated as variable. These are
                            // frames under ContinueFrame, number parts under ContinueNumbering,
                            // and parts with colour-table brushes.
                            isDraw = IsDrawParts(isDraw, parts);
                            if (isDraw)
                            {
                                isDraw = printSettingOption.OverlayMode == OverlayMode.OnlyVariableObjects;

                            }
                            else
                            {
                                isDraw = printSettingOption.OverlayMode == OverlayMode.OnlyFixedObjects;
                            }
                        }

                    }
                }
            }
            return isDraw;
        }

        #region VarialbleColorUsed
        /// <summary>
        /// グループ内部の変動色の確認
        /// </summary>
        /// <param name="gb">グループオブジェクト</param>
        private void CheckGroupVarialbleColorUsed(GroupBase gb)
        {
            // Recurses through nested groups and checks each leaf part.
            foreach (PartsBase parts in gb.PartsList)
            {
                if (parts is GroupBase)
                {
                    GroupBase gp = parts as GroupBase;
                    CheckGroupVarialbleColorUsed(gp);
                }
                else
                {
                    CheckVarialbleColorUsed(parts);

                }
            }
        }

        /// <summary>
        /// 変動色使用確認
        /// </summary>
        /// <param name="parts">パーツ</param>
        /// <returns>true:色変え有り</returns>
        private bool CheckVarialbleColorUsed(PartsBase parts)
        {
            bool checkedValiable = false;
            // For a group the result stays false. IsDrawParts reaches groups through
            // IsContainVariableObj instead.
            if (parts is GroupBase)
            {
                GroupBase gb = parts as GroupBase;
                CheckGroupVarialbleColorUsed(gb);
            }
            else if (parts is FieldBarcodeCft || parts is FieldBarcodeAd)
            {
                return false;
            }
            else
            {
                //1.面の色変え必要
                checkedValiable = FigureFillValiableColorUsed(parts);
                //2.線の色変え必要
                if (checkedValiable == false)
                {
                    checkedValiable = FigureOutLineValiableColorUsed(parts);
                }
            }
            return checkedValiable;
        }

        /// <summary>
        /// 図形パーツの線の変動色使用確認
        /// </summary>
        /// <param name="parts">パーツ</param>
        /// <returns>true:色変え有り</returns>
        private bool FigureOutLineValiableColorUsed(PartsBase parts)
        {
            Brush drawBrush = null;

            // Only one shape branch matches. Any other part leaves the brush null for
            // IsColorTableObj.
            if (parts is ArcAtl)
            {
                drawBrush = ((ArcAtl)parts).Stroke.Brush;
            }
            if (parts is EllipseAtl)
            {
                drawBrush = ((EllipseAtl)parts).Stroke.Brush;
            }
            if (parts is RectangleAtl)
            {
                drawBrush = ((RectangleAtl)parts).Stroke.Brush;
            }
            if (parts is LineAtl)
            {
                drawBrush = ((LineAtl)parts).Stroke.Brush;
            }
            if (parts is PolyBezierAtl)
            {
                drawBrush = ((PolyBezierAtl)parts).Stroke.Brush;
            }
            if (parts is PolygonAtl)
            {
                drawBrush = ((PolygonAtl)parts).Stroke.Brush;
            }
            if (parts is PolyLineAtl)
            {
                drawBrush = ((PolyLineAtl)parts).Stroke.Brush;
            }
            return AppShareCommand.IsColorTableObj(drawBrush);
        }

        /// <summary>
        /// 図形パーツの中身の変動色確認
        /// </summary>
        /// <param name="parts">パーツ</param>
        /// <returns>true:色変え有り</returns>
        private bool FigureFillValiableColorUsed(PartsBase parts)
        {
            Brush drawBrush = null;

            // Same shape selection as the stroke check, reading the fill brush.
            if (parts is ArcAtl)
            {
                drawBrush = ((ArcAtl)parts).Fill;
            }
            if (parts is EllipseAtl)
            {
                drawBrush = ((EllipseAtl)parts).Fill;
            }
            if (parts is RectangleAtl)
            {
                drawBrush = ((RectangleAtl)parts).Fill;
            }
            if (parts is LineAtl)
            {
                drawBrush = ((LineAtl)parts).Fill;
            }
            if (parts is PolyBezierAtl)
            {
                drawBrush = ((PolyBezierAtl)parts).Fill;
            }
            if (parts is PolygonAtl)
            {
                drawBrush = ((PolygonAtl)parts).Fill;
            }
            if (parts is PolyLineAtl)
            {
                drawBrush = ((PolyLineAtl)parts).Fill;
            }

            return AppShareCommand.IsColorTableObj(drawBrush);
        }



        /// <summary>
        /// 変動色の画像使用確認
        /// </summary>
        /// <param name="partsBase">画像パーツ</param>
        /// <returns>true:色変え有り</returns>
        private bool ImageVariableColorUsed(PartsBase partsBase)
        {
            // Only the image's stroke brush is checked. The as-cast is not null-checked, so
            // callers pass a FieldImage.
            FieldImage fieldI = partsBase as FieldImage;

            bool isFix = false;
            if (fieldI.Attributes.Stroke.Brush != null)
            {
                isFix = AppShareCommand.IsColorTableObj(fieldI.Attributes.Stroke.Brush);
            }
            return isFix;
        }

        /// <summary>
        /// 変動色文字使用確認
        /// </summary>
        /// <param name="parts">パーツ文字</param>
        /// <returns>true:色変え有り</returns>
        private bool TextVariableColorUsed(PartsBase parts)
        {
            // Checks the font fill, font outline, frame fill, shadow (text parts only) and frame
            // stroke in turn, stopping at the first colour-table brush.
            FieldText obj = parts as FieldText;
            bool isFix = false;

            if (obj.Font.Fill != null && isFix == false)
            {
                isFix = AppShareCommand.IsColorTableObj(obj.Font.Fill);
            }
            if (obj.Font.Stroke.Brush != null && isFix == false)
            {
                isFix = AppShareCommand.IsColorTableObj(obj.Font.Stroke.Brush);
            }
            if (obj.Frame.Fill != null && isFix == false)
            {
                isFix = AppShareCommand.IsColorTableObj(obj.Frame.Fill);
            }
            if (obj.PartsType == TextBaseAtl.PartsTypeID.Text)
            {
                if (obj.Shadow.Fill != null && isFix == false)
                {
                    isFix = AppShareCommand.IsColorTableObj(obj.Shadow.Fill as ImageBrush);
                }
            }
            if (obj.Frame.Stroke.Brush != null && isFix == false)
            {
                isFix = AppShareCommand.IsColorTableObj(obj.Frame.Stroke.Brush);
            }
            return isFix;
        }

        /// <summary>
        /// グループパーツ内の変動色確認
        /// </summary>
        /// <param name="gParts">グループパーツ</param>
        /// <returns>true:色変え有り</returns>
        private bool IsContainVariableObj(PartsBase gParts)
        {
            GroupBase gf = gParts as GroupBase;
            bool isDraw = false;
            // Stops at the first child that IsDrawParts treats as variable.
            foreach (PartsBase parts in gf.PartsList)
            {
                isDraw = IsDrawParts(isDraw, parts);
                if (isDraw)
                {
                    break;
                }
            }
            return isDraw;
        }

        /// <summary>
        /// 変動色描画中かどうかの判定
        /// </summary>
        /// <param name="isDraw">描画中かどうか</param>
        /// <param name="parts">パーツ</param>
        /// <returns>描画中かどうか</returns>
        private bool IsDrawParts(bool isDraw, PartsBase parts)
        {
            // Variable-data frames count as variable only when frame continuation is on. Number
            // parts count only when continuous numbering is on. Other parts count when they use
            // colour-table brushes.
            if (IsFrameParts(parts))
            {
                //連載印刷対応 変動フレームの判定
                if (printSettingOption.ContinueFrame)
                {
                    // With ContinueFrame off, the incoming isDraw passes through unchanged. Number
                    // parts behave the same way under ContinueNumbering.
                    isDraw = true;
                }
            }
            else if (parts is DataFrame)
            {
                // Fixed data frames count as variable only through colour-table brushes on their
                // content.
                DataFrame dataFrame = parts as DataFrame;

                if (dataFrame.InternalParts is FieldText)
                {
                    isDraw = TextVariableColorUsed(dataFrame.InternalParts);
                }
                else if (dataFrame.InternalParts is FieldImage)
                {
                    isDraw = ImageVariableColorUsed(dataFrame.InternalParts);
                }
                else isDraw = CheckVarialbleColorUsed(parts);
            }
            else if (parts is NumberBase)
            {
                if (printSettingOption.ContinueNumbering)
                {
                    isDraw = true;
                }
            }
            else if (parts is GroupBase)
            {
                isDraw = IsContainVariableObj(parts);
            }
            else
            {
                isDraw = CheckVarialbleColorUsed(parts);
            }
            return isDraw;
        }


        #endregion

        /// <summary>
        /// 背景表示が有効かどうかのチェック
        /// </summary>
        /// <param name="parts">パーツ</param>
        /// <returns>背景表示が有効かどうか</returns>
        private bool IsBackGroundDraw(PartsBase parts)
        {
            // On screen Visible decides, and when printing Printable decides.
            bool isDraw = false;
            if (!drawing.IsPrinting)
            {
                isDraw = parts.Visible;
            }
            else
            {
                isDraw = parts.Printable;
            }
            return isDraw;
        }

        /// <summary>
        /// パーツがフレーム機能を持っているかのチェック
        /// </summary>
        /// <param name="parts">パーツ</param>
        /// <returns>フレーム機能を持っているかどうか</returns>
        public static bool IsFrameParts(PartsBase parts)
        {
            bool frameParts = false;
            // Only DataFrames can be variable frames, so any other part returns false.
            if (parts is DataFrame)
            {
                DataFrame df = parts as DataFrame;

                switch (df.FrameType)
                {
                    case FrameTypes.Text:
                        // The inner part is dereferenced without a null check, so a text frame
                        // must hold a FieldText. The other cases assume their matching inner type
                        // in the same way.
                        FieldText fText = df.InternalParts as FieldText;

                        // Text frames are variable when driven by a variable or a macro. Image and
                        // plain barcode frames are variable only for variable data.
                        if (fText.DataType == DataTypes.Variable || fText.DataType == DataTypes.Macro)
                            frameParts = true;

                        break;
                    case FrameTypes.Line:
                        FieldImage fImage = df.InternalParts as FieldImage;

                        if (fImage.DataType == DataTypes.Variable)
                            frameParts = true;

                        break;
                    case FrameTypes.Barcode:
                        FieldBarcode fBarcode = df.InternalParts as FieldBarcode;

                        if (fBarcode.DataType == DataTypes.Variable)
                            frameParts = true;

                        break;
                    case FrameTypes.Cft_Barcode:
                        FieldBarcodeCft fBarcodeC = df.InternalParts as FieldBarcodeCft;
                        if (fBarcodeC.DataType == DataTypes.Variable || fBarcodeC.DataType == DataTypes.Macro)
                            frameParts = true;
                        break;
                    case FrameTypes.Ad_Barcode:
                        FieldBarcodeAd fBarcodeA = df.InternalParts as FieldBarcodeAd;

                        if (fBarcodeA.DataType == DataTypes.Variable || fBarcodeA.DataType == DataTypes.Macro)
                            frameParts = true;
                        break;
                    default:
                        break;
                }
            }
            return frameParts;
        }

        /// <summary>
        /// 変動可能テキストの取得
        /// </summary>
        /// <returns>固定テキスト</returns>
        public List<FieldText> GetEditableFixedText()
        {
            List<FieldText> editableTexts = new List<FieldText>();
            // Collects fixed text frames at the top level of every layout. Parts inside groups are
            // not searched.
            foreach (Layout layout in _layoutList)
            {
                foreach (PartsBase parts in layout.PartsList)
                {
                    // The type is read but not used.
                    Type page = parts.GetType();
                    if (parts is DataFrame)
                    {
                        DataFrame df = parts as DataFrame;

                        if (df.FrameType == FrameTypes.Text)
                        {
                            FieldText fText = df.InternalParts as FieldText;
                            if (fText.DataType == DataTypes.Fix)
                            {
                                editableTexts.Add(fText);
                            }
                        }
                    }
                }
            }
            return editableTexts;
        }
        #endregion

        #region EVENT
        #region OBJECT_EVENT
        public event EventHandler SizeChanged;
        /// <summary>
        /// Raised by the Paper and Landscape setters.
        /// </summary>
        protected virtual void OnSizeChanged(EventArgs e)
        {
            if (SizeChanged != null)
            {
                SizeChanged(this, e);
            }
        }

        /// <summary>
        /// The parts-list and background handlers all forward to the base change notifications, so
        /// any layout edit appears as a change of the page.
        /// </summary>
        protected virtual void PartsList_CollectionChanging(object sender, EventArgs e)
        {
            ObjectBase_Changing(sender, e);
        }
        protected virtual void PartsList_CollectionChangingCancel(object sender, EventArgs e)
        {
            ObjectBase_ChangingCancel(sender, e);
        }
        protected virtual void PartsList_CollectionChanged(object sender, EventArgs e)
        {
            ObjectBase_Changed(sender, e);
        }
        protected virtual void PartsList_PartsChanging(object sender, EventArgs e)
        {
            ObjectBase_Changing(sender, e);
        }
        protected virtual void PartsList_PartsChangingCancel(object sender, EventArgs e)
        {
            ObjectBase_ChangingCancel(sender, e);
        }
        protected virtual void PartsList_PartsChanged(object sender, EventArgs e)
        {
            ObjectBase_Changed(sender, e);
        }

        protected virtual void BackGround_Changing(object sender, EventArgs e)
        {
            ObjectBase_Changing(sender, e);
        }
        protected virtual void BackGround_ChangingCancel(object sender, EventArgs e)
        {
            ObjectBase_ChangingCancel(sender, e);
        }
        protected virtual void BackGround_Changed(object sender, EventArgs e)
        {
            ObjectBase_Changed(sender, e);
        }
        #endregion

        #region PROPERTY_EVENT
        public event EventHandler LayoutTypeChanged;
        /// <summary>
        /// フォーム版イベントトリガ・
        /// </summary>
        /// <param name="e">EventArgs</param>
        protected virtual void OnLayoutTypeChanged(EventArgs e)
        {
            // Raised by the SameLayout setter inside its update bracket.
            if (LayoutTypeChanged != null)
            {
                LayoutTypeChanged(this, e);
            }
        }

        public event EventHandler PaperChanged;
        /// <summary>
        /// 用紙イベントトリガー
        /// </summary>
        /// <param name="e">EventArgs</param>
        protected virtual void OnPaperChanged(EventArgs e)
        {
            // Raised by the Paper setter after EndUpdate.
            if (PaperChanged != null)
            {
                PaperChanged(this, e);
            }
        }
        #endregion
        #endregion
        #region 印刷機能で印刷禁止されているオブジェクトを含むか
        /// <summary>
        /// 印刷機能で印刷禁止されているオブジェクトを含むか
        /// </summary>
        /// <returns></returns>
        internal bool IsExistNotPrintableObj()
        {
            bool beNotPrintableObj = false;
            var layoutUse = LayoutList;
            // Walks every layout, and only groups are searched.
            foreach (Layout cLayout in layoutUse)
            {
                foreach (PartsBase parts in cLayout.PartsList)
                {
                    // Only parts inside groups are checked. A top-level part marked not printable
                    // does not count.
                    if (parts is GroupBase)
                    {   
                        if (IsExistNotPrintableObjInGroup(parts))
                        {
                            beNotPrintableObj = true;
                        }

                    }
                }
            }
            return beNotPrintableObj;
        }

        /// <summary>
        /// グループパーツ内印刷禁止オブジェクト有無確認処理
        /// </summary>
        /// <param name="parts">パーツ</param>
        /// <returns>true:有り</returns>
        private bool IsExistNotPrintableObjInGroup(PartsBase parts)
        {
            bool beNotPrintableObj = false;
            if (parts is GroupBase)
            {
                // Returns true at the first not-printable leaf at any depth.
                foreach (PartsBase avtlParts in ((GroupBase)parts).PartsList)
                {
                    if (avtlParts is GroupBase)
                    {
                        if (IsExistNotPrintableObjInGroup(avtlParts))
                        {
                            return true;
                        }
                    }
                    else
                    {   
                        if (avtlParts.Printable == false)
                        {
                            return true;
                        }
                    }
                }
            }
            return beNotPrintableObj;
        }
        #endregion
    }
}
