/*
 * Holds one editable print document: its pages, frame table, print conditions, guide settings,
 * database link, authority and product code, and saves and restores them through ISerializable
 * under named keys. GetObjectData writes a product-specific header, a version and the values, and
 * embeds the image files referenced by frame-table cells. The serialization constructor checks the
 * header, reads the values with defaults for optional keys and writes the embedded images back to
 * disk. Loaded pages and guide bars are held aside and moved in by OnDeserialization once the
 * formatter has finished. Page-collection events reach this object through handler fields built in
 * CreateEventHandler and subscribed by SetEventHandler, and they mark the document as modified.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Soap;
using System.Security.Permissions;
using System.Windows.Forms;

using EvvoDex.Core.Common;
using EvvoDex.Core.Parts;
using EvvoDex.Core.Parts.Barcode;
using EvvoDex.Core.Parts.Frames;
using EvvoDex.Core.Parts.Tables;
using EvvoDex.Template.Authority;
using EvvoDex.Template.CftDrawing.Fx20;
using EvvoDex.Template.Common;
using EvvoDex.Template.Database;
using EvvoDex.Template.Properties;
using EvvoDex.Template.Representation;
using EvvoDex.Template.Printing;
using EvvoDex.Template.Tools;

namespace EvvoDex.Template.Documents
{
    /// <summary>
    /// IDeserializationCallback is what lets pages and guide bars read in the serialization
    /// constructor be moved into the live collections only after the formatter has finished the
    /// whole object graph. Dispose releases the page subscriptions and the pages themselves.
    /// </summary>
    [Serializable] public class Document : ObjectBase, IDisposable, IDeserializationCallback
    {
        /// <summary>
        /// How printing turns through forms and records. COUNT comes after the last real value, so
        /// its value (2) is the number of turn types.
        /// </summary>
        public enum PRINT_TURN_TYPE {
            PER_FORM = 0,   // 面毎
            PER_RECORD,     // レコード毎
            COUNT
        }

        // プレビュー終了時の条件（PrintMaterial.EndType の値）。PAGE は既定値の 0（ページ毎）
        public static class PRINT_END_TYPE {
            /// <summary>
            /// The literal 0 converts to any enum type without a cast, so PAGE is whichever
            /// PreviewEnd member has the value 0.
            /// </summary>
            public const EvvoDex.Template.Printing.PreviewEnd PAGE = 0;
        }

        /// <summary>
        /// This document's GetObjectData writes no key for this flag, so it is false again after a
        /// file is reopened; only the clone constructor carries it over.
        /// </summary>
        private bool convertDoc = false;
        public bool ConvertDoc
        {
            get { return convertDoc; }
            set { convertDoc = value; }
        }

        /// <summary>
        /// Every constructor shown creates its own instance. It encrypts the product constants into
        /// ProductCode and backs Decrypt.
        /// </summary>
        private Security _security;

        private DocumentStatement docState = new DocumentStatement();
        private string sysCurrentPath = string.Empty;
        private Guid myGuid = Guid.Empty;
        /// <summary>
        /// The clone constructor deep-copies these tables through CloneTable. GetObjectData stores
        /// them as a DataTable array, and the serialization constructor reads that array back into
        /// this list.
        /// </summary>
        private List<DataTable> queryTempTable = new List<DataTable>();

        public virtual string SysCurrentPath
        {
            get { return sysCurrentPath; }
            set
            {
                // Inside a property setter GetCurrentMethod names the accessor, so the exception's
                // parameter name reads "set_SysCurrentPath" rather than the property name.
                if (value == null) throw new ArgumentNullException(System.Reflection.MethodBase.GetCurrentMethod().Name);

                if (value != sysCurrentPath)
                {
                    sysCurrentPath = value;
                }
            }
        }

        public DocumentStatement DocState
        {
            get { return docState; }
            set { docState = value; }
        }

        public Guid MyGuid
        {
            get { return myGuid; }
            set { myGuid = value; }
        }

        public List<DataTable> QueryTempTable
        {
            get { return queryTempTable; }
            set { queryTempTable = value; }
        }


        /// <summary>
        /// When a stream's version is 1.0 or later the serialization constructor replaces this
        /// instance, falling back to a new one if the key is missing.
        /// </summary>
        private ExternalDatabase _externalDatabase = new ExternalDatabase();

        public virtual ExternalDatabase ExternalDatabase
        {
            get { return _externalDatabase; }
            set { _externalDatabase = value; }
        }

        /// <summary>
        /// The field has no initializer. Both the public constructor and FindCaretaker create an
        /// empty collection when it is null.
        /// </summary>
        private RepresentCollection rCollection;
        public RepresentCollection RCollection
        {
            get { return rCollection; }
            set { rCollection = value; }
        }

        private bool readOnly = false;
        public bool ReadOnly
        {
            get { return readOnly; }
            set { readOnly = value; }
        }

        #region プロダクトコード

        /// <summary>
        /// Returns the plain constant, unlike ProductCode, which holds encrypted text.
        /// </summary>
        public string GetLiteCode()
        {
            return lcLtCord;
        }
        /// <summary>
        /// Encrypts the constant that matches Program.pType into ProductCode. CARD_LITE and any
        /// other type leave ProductCode unchanged, and nothing is stored if _security is null.
        /// </summary>
        public void SetProductCord()
        {
            switch (Program.pType)
            {
                case PRODUCT_TYPE.LABEL_CREATE_SE:
                    if (_security != null)
                    {
                        ProductCode = _security.Encrypt(lcSeCord);
                    }
                    break;

                case PRODUCT_TYPE.LABEL_CREATE_LITE:
                    if (_security != null)
                    {
                        ProductCode = _security.Encrypt(lcLtCord);
                    }
                    break;

                case PRODUCT_TYPE.CARD_SE:
                    if (_security != null)
                    {
                        ProductCode = _security.Encrypt(icSeCord);
                    }
                    break;

                case PRODUCT_TYPE.CARD_LITE:
                    break;
            }
        }

        /// <summary>
        /// Plain, unencrypted counterpart of SetProductCord, used only by CheckProductCord.
        /// LABEL_CREATE_LITE and CARD_LITE fall through with string.Empty.
        /// </summary>
        private string GetProductCord()
        {
            string ret = String.Empty;
            switch (Program.pType)
            {
                case PRODUCT_TYPE.LABEL_CREATE_SE:
                    ret = lcSeCord;
                    break;

                case PRODUCT_TYPE.CARD_SE:
                    ret = icSeCord;
                    break;

                case PRODUCT_TYPE.CARD_LITE:
                    break;
            }
            return ret;
        }

        // ドキュメント/プロダクトの対象XMLか
        const string lcSeCord = "LCSE";
        /// <summary>
        /// SetProductCord and the deserialization fallback store these only in encrypted form in
        /// ProductCode, while CheckProductCord compares a caller's string with them directly.
        /// </summary>
        const string lcLtCord = "LCLT";
        const string icSeCord = "ICSE";
        const string icLtCord = "ICLT";

        private string productCord = string.Empty;
        /// <summary>
        /// The serialization constructor fills this only when the stream holds a "ProductCord" key.
        /// GetObjectData never writes that key, so documents saved by this class come back with
        /// string.Empty.
        /// </summary>
        public string ProductCord
        {
            get { return productCord; }
            set
            {
                // レガシーデータ読込のため
                productCord = value;
            }
        }

        private string productCode = string.Empty;
        /// <summary>
        /// Holds ciphertext from _security.Encrypt, and Decrypt reverses it. GetObjectData saves it
        /// as is, and the clone constructor copies the encrypted string unchanged.
        /// </summary>
        public string ProductCode
        {
            get { return productCode; }
            set { productCode = value; }
        }
        #endregion

        /// <summary>
        /// Kept as a string, with "-1" as its initial value. It is copied by the clone constructor
        /// and by TransportPrtData but is not serialized.
        /// </summary>
        private string sheetNumIndex = "-1";
        public string SheetNumIndex
        {
            get { return sheetNumIndex; }
            set { sheetNumIndex = value; }
        }

        private string _name = string.Empty;
        public virtual string Name
        {
            get { return _name; }
            set
            {
                // Null is refused and the exception names "set_Name". An unchanged value skips the
                // assignment.
                if (value == null) throw new ArgumentNullException(System.Reflection.MethodBase.GetCurrentMethod().Name);

                if (value != _name)
                {
                    _name = value;
                }
            }
        }

        private string _pathName = string.Empty;
        public virtual string PathName
        {
            get { return _pathName; }
            set
            {
                if (value == null) throw new ArgumentNullException(System.Reflection.MethodBase.GetCurrentMethod().Name);

                if (value != _pathName)
                {
                    _pathName = value;
                }
            }
        }

        /// <summary>
        /// Raised by the IsModified setter with a null sender and null EventArgs, so handlers must
        /// read the state from the document itself.
        /// </summary>
        public event EventHandler ModifiChanged;

        private bool _isModified = false;
        public virtual bool IsModified
        {
            get { return _isModified; }
            // The event fires on every assignment, including one that repeats the current value.
            set
            {
                _isModified = value;
                if (ModifiChanged != null)
                {
                    ModifiChanged(null, null);
                }
            }
        }

        /// <summary>
        /// The setter only swaps the field. Page events stay subscribed on whichever collection
        /// SetEventHandler last saw, so a swapped-in collection needs DetachEvent and
        /// SetEventHandler around the swap if its changes should mark this document.
        /// </summary>
        private PageCollection _pages = new PageCollection();
        public virtual PageCollection Pages
        {
            get { return _pages; }
            set { _pages = value; }
        }

        private AuthorityManagement _authority = new AuthorityManagement();
        public virtual AuthorityManagement Authority
        {
            get { return _authority; }
            set
            {
                if (value != _authority)
                {
                    _authority = value;
                }
            }
        }

        /// <summary>
        /// When this is non-null, saving also embeds the image files named by its marker cells (see
        /// SaveFieldImages). When it is null, only IsFrameTable = false is written.
        /// </summary>
        private FrameTable _frameTable = null;
        public virtual FrameTable FrameTable
        {
            get { return _frameTable; }
            set
            {
                _frameTable = value;
            }
        }

        private string dbLinkType = DBLink.NONE.ToString();
        /// <summary>
        /// データベース接続方法
        /// </summary>
        public string DbLinkType
        {
            get { return dbLinkType; }
            set
            {
                dbLinkType = value;
                // Setting the link type also changes the shared UserSettings: INNER or NONE turns
                // ReferenceDBSetting on, OUTER turns it off, and any other string leaves it alone.
                // Deserialization, the clone constructor and TransportPrtData all go through this
                // setter, so opening or copying a document changes that global setting.
                if (value == DBLink.INNER.ToString() || value == DBLink.NONE.ToString())
                {
                    if (!UserSettings.Current.ReferenceDBSetting)
                    {
                        UserSettings.Current.ReferenceDBSetting = true;
                    }

                }
                else if (value == DBLink.OUTER.ToString())
                {
                    if (UserSettings.Current.ReferenceDBSetting)
                    {
                        UserSettings.Current.ReferenceDBSetting = false;
                    }
                }
            }
        }

        private string frameDataFullPath = string.Empty;
        public virtual string FrameDataFullPath
        {
            get { return frameDataFullPath; }
            set { frameDataFullPath = value; }
        }

        private string frameDataRelativePath = string.Empty;
        public virtual string FrameDataRelativePath
        {
            get { return frameDataRelativePath; }
            set { frameDataRelativePath = value; }
        }

        private string frameSheetName = string.Empty;
        /// <summary>
        /// フレーム台帳のシート名
        /// </summary>
        public string FrameSheetName
        {
            get { return frameSheetName; }
            set { frameSheetName = value; }
        }

        private string recordPrintColmun = string.Empty;
        /// <summary>
        /// レコード番号を設定するカラム
        /// </summary>
        public string RecordPrintColmun
        {
            get { return recordPrintColmun; }
            set { recordPrintColmun = value; }
        }

        /// <summary>
        /// Neither serialized nor copied by the clone constructor, so it starts as false in both
        /// cases.
        /// </summary>
        private bool _hasExternalDatabase = false;
        /// <summary>
        /// データベース定義があるか
        /// </summary>
        public virtual bool HasExternalDatabase
        {
            get { return _hasExternalDatabase; }
            set
            {
                _hasExternalDatabase = value;
            }
        }

        #region プリント条件
        /// <summary>
        /// 最終レコードの印刷を行うか
        /// </summary>
        private bool bJobEnd = false;
        /// <summary>
        /// The print-condition properties in this region store plain values. The clone constructor
        /// and TransportPrtData copy most of them, but this class's GetObjectData writes no key for
        /// them, so after a file is reopened they hold their initializers.
        /// </summary>
        public bool BJobEnd
        {
            get
            {
                return bJobEnd;
            }
            set
            {
                bJobEnd = value;
            }
        }
        /// <summary>
        /// 最初のレコードの印刷を行うか
        /// </summary>
        private bool bJobStart = false;
        public bool BJobStart
        {
            get
            {
                return bJobStart;
            }
            set
            {
                bJobStart = value;
            }
        }
        /// <summary>
        /// 最初と最終以外のレコードの印刷を行うか
        /// </summary>
        private bool bJobMiddle = false;
        public bool BJobMiddle
        {
            get
            {
                return bJobMiddle;
            }
            set
            {
                bJobMiddle = value;
            }
        }
        /// <summary>
        /// 断裁カット線の印刷を行うか
        /// </summary>
        private bool labelCut = false;
        public bool LabelCut
        {
            get
            {
                return labelCut;
            }
            set
            {
                labelCut = value;
            }
        }
        /// <summary>
        /// 断裁マージンを行うレコードの数
        /// </summary>
        private int cutNumRecord = 1;
        /// <summary>
        /// No range check is made. Any int, including zero or a negative value, is stored as given.
        /// </summary>
        public int CutNumRecord
        {
            get
            {
                return cutNumRecord;
            }
            set
            {
                cutNumRecord = value;
            }
        }
        /// <summary>
        /// 断裁を行う面の数
        /// </summary>
        private int cutNumPage = 1;
        public int CutNumPage
        {
            get
            {
                return cutNumPage;
            }
            set
            {
                cutNumPage = value;
            }
        }

        /// <summary>
        /// 異面ごとに印刷をする
        /// </summary>
        private bool bPageUnit = false;
        public bool BPageUnit
        {
            get
            {
                return bPageUnit;
            }
            set
            {
                bPageUnit = value;
            }
        }
        /// <summary>
        /// レコードごとに断裁
        /// </summary>
        private bool bRecordUnitCut = false;
        public bool BRecordUnitCut
        {
            get
            {
                return bRecordUnitCut;
            }
            set
            {
                bRecordUnitCut = value;
            }
        }
        /// <summary>
        /// レコードの最少単位でカットマーク
        /// </summary>
        private bool bGroupUnit = false;
        public bool BGroupUnit
        {
            get
            {
                return bGroupUnit;
            }
            set
            {
                bGroupUnit = value;
            }
        }
        /// <summary>
        /// 取出し指定印刷
        /// </summary>
        private bool bRecordSelectPrint = false;
        public bool BRecordSelectPrint
        {
            get
            {
                return bRecordSelectPrint;
            }
            set
            {
                bRecordSelectPrint = value;
            }
        }
        /// <summary>
        /// ルビ親属性カラム
        /// </summary>
        private string dbCopyColmun = string.Empty;
        public string DbCopyColmun
        {
            get
            {
                return dbCopyColmun;
            }
            set
            {
                dbCopyColmun = value;
            }
        }
        /// <summary>
        /// レコード単位連続用紙カット印刷
        /// </summary>
        private bool bRecordInnerCut = false;
        public bool BRecordInnerCut
        {
            get
            {
                return bRecordInnerCut;
            }
            set
            {
                bRecordInnerCut = value;
            }
        }
        /// <summary>
        /// 枚数単位での連続用紙印刷
        /// </summary>
        private bool bGroupInnerCut = false;
        public bool BGroupInnerCut
        {
            get
            {
                return bGroupInnerCut;
            }
            set
            {
                bGroupInnerCut = value;
            }
        }

        /// <summary>
        /// 表裏反転印刷
        /// </summary>
        private bool bChangeFormTurn = false;
        public bool BChangeFormTurn
        {
            get
            {
                return bChangeFormTurn;
            }
            set
            {
                bChangeFormTurn = value;
            }
        }

        /// <summary>
        /// 逆順
        /// </summary>
        private PRINT_TURN_TYPE ptType = PRINT_TURN_TYPE.PER_FORM;
        public PRINT_TURN_TYPE PtType
        {
            get
            {
                return ptType;
            }
            set
            {
                ptType = value;
            }
        }
        #endregion

        /// <comment>
        /// インサートの色情報
        /// </comment>
        public CftDrawing.Fx20.InsertColorTable _colortables = null;
        /// <summary>
        /// Backed by the public field _colortables, so callers can also bypass this property.
        /// Serialized under the key "ColorTable".
        /// </summary>
        public virtual CftDrawing.Fx20.InsertColorTable ColorTables
        {
            get
            {
                return _colortables;
            }
            set
            {
                _colortables = value;
            }
        }

        /// <summary>
        /// These three flags are tracked apart from IsModified. Setting them raises no
        /// ModifiChanged and none is serialized; only the clone constructor copies them.
        /// </summary>
        private bool _dbModified = false;
        public virtual bool DbModified
        {
            get { return _dbModified; }
            set { _dbModified = value; }
        }

        private bool _tmModified = false;
        public virtual bool TmModified
        {
            get { return _tmModified; }
            set { _tmModified = value; }
        }

        private bool _avhModified = false;
        public virtual bool AvhModified
        {
            get { return _avhModified; }
            set { _avhModified = value; }
        }

        #region 拡張用項目

        /// <summary>
        /// Serialized. On load, its Resulution string sets Program's resolution (see the
        /// serialization constructor).
        /// </summary>
        private DocEnvironment docEnv = new DocEnvironment();
        public DocEnvironment DocEnv
        {
            get { return docEnv; }
            set { docEnv = value; }
        }

        private CompatibilityManager cM = new CompatibilityManager();
        public CompatibilityManager CManager
        {
            get { return cM; }
            set { cM = value; }
        }

        /// <summary>
        /// Five empty strings by default. The clone constructor assigns the same array instance, so
        /// element changes made through either document are visible to both.
        /// </summary>
        private String[] recordInfoArray = { String.Empty, String.Empty, String.Empty, String.Empty , String.Empty};
        public String[] RecordInfoArray
        {
            get { return recordInfoArray; }
            set { recordInfoArray = value; }
        }

        /// <summary>
        /// Neither print-info object is serialized. The clone constructor copies the reference.
        /// </summary>
        private EvvoDex.Template.Printing.CustomSettingInfo printInfoTemp = new EvvoDex.Template.Printing.CustomSettingInfo();
        public EvvoDex.Template.Printing.CustomSettingInfo PrintInfoTemp
        {
            get { return printInfoTemp; }
            set { printInfoTemp = value; }
        }

        private EvvoDex.Template.Printing.CustomSettingInfo printInfoOrig = new EvvoDex.Template.Printing.CustomSettingInfo();
        public EvvoDex.Template.Printing.CustomSettingInfo PrintInfoOrig
        {
            get { return printInfoOrig; }
            set { printInfoOrig = value; }
        }

        #endregion 拡張用項目

        #region ガイド情報

        /// <summary>
        /// The guide defaults come from application settings at construction. When the guide keys
        /// cannot be read, the serialization constructor instead takes them from a new
        /// UserSettings.
        /// </summary>
        public bool GuideVisible = EvvoDex.Template.Properties.Settings.Default.GuideVisible;
        public bool GuideSnap = EvvoDex.Template.Properties.Settings.Default.GuideSnap;
        public DashStyle GuideStyle = EvvoDex.Template.Properties.Settings.Default.GuideStyle;
        public EvvoDex.Core.Common.Color GuideColor = EvvoDex.Template.Properties.Settings.Default.GuideColor;
        /// <summary>
        /// On load, the stored collection arrives in _loadedGuideBars and is copied into this one
        /// by OnDeserialization.
        /// </summary>
        public GuideBarCollection GuideBars = new GuideBarCollection();

        #endregion ガイド情報

        // Ctor
        public Document()
        {
            // event handler
            SetEventHandler();
            // Created after SetEventHandler but before anything can encrypt or decrypt. Every
            // constructor gives the document its own instance.
            _security = new Security();
            // 代行者情報
            if (RCollection == null)
            {
                // rCollection has no initializer, so a new document always gets an empty
                // collection here.
                RCollection = new RepresentCollection();
            }
        }

        /// <summary>
        /// Returns null, not an exception, when no Security instance exists.
        /// </summary>
        public string Decrypt(string encData)
        {
            if (_security != null)
            {
                return _security.Decrypt(encData);
            }
            return null;
        }

        // Clone用Ctor
        protected Document(Document source)
            : base(source)
        {
            // This copy gets its own Security instance rather than the source's.
            _security = new Security();
            // 名称
            Name = source.Name;
            PathName = source.PathName;
            // Goes through the IsModified setter, so ModifiChanged fires for this new object
            // during construction.
            IsModified = source.IsModified;

            // 権限
            this.Authority = source.Authority;

            // フレーム台帳のシート名
            FrameSheetName = source.FrameSheetName;

            // フレーム台帳のパス
            FrameDataFullPath = source.FrameDataFullPath;
            FrameDataRelativePath = source.FrameDataRelativePath;
            // フレームテーブル
            this._frameTable = source.FrameTable;
            //カラーテーブル
            ColorTables = source.ColorTables;

            //DB接続方法
            DbLinkType = source.DbLinkType;

            // The encrypted text is copied unchanged, so the clone keeps the source's product code
            // whatever Program.pType is.
            ProductCode = source.ProductCode;

            #region 環境設定

            DocEnv = source.DocEnv;

            #endregion 環境設定

            #region プリント条件

            // 最終レコードの印刷を行うか
            BJobEnd = source.BJobEnd;
            // 最初のレコードの印刷を行うか
            BJobStart = source.BJobStart;
            // 最初と最終以外のレコードの印刷を行うか
            BJobMiddle = source.BJobMiddle;
            // 断裁カット線の印刷を行うか
            LabelCut = source.LabelCut;
            // 断裁マージンを行うレコードの数
            CutNumRecord = source.CutNumRecord;
            // 断裁を行う面の数
            CutNumPage = source.CutNumPage;
            // 異面ごとに印刷をする
            BPageUnit = source.BPageUnit;
            // レコードごとに断裁
            BRecordUnitCut = source.BRecordUnitCut;
            // レコードの最少単位でカットマーク
            BGroupUnit = source.BGroupUnit;
            // 取出し指定印刷
            BRecordSelectPrint = source.BRecordSelectPrint;
            // ルビ親属性カラム
            DbCopyColmun = source.DbCopyColmun;
            // レコード単位連続用紙カット印刷
            BRecordInnerCut = source.BRecordInnerCut;
            // 枚数単位での連続用紙印刷
            BGroupInnerCut = source.BGroupInnerCut;

            // レコードの印刷範囲
            RecordPrintColmun = source.RecordPrintColmun;

            SheetNumIndex = source.SheetNumIndex;

            // レコード情報設定
            RecordInfoArray = source.RecordInfoArray;


            #endregion プリント条件

            #region ページ情報

            // Copies into this document's own initializer-created collection. SetEventHandler
            // subscribes to that collection further down.
            Pages.CloneCopy(source.Pages);
            RCollection = source.RCollection;
            CManager = source.CManager;
            _externalDatabase = source.ExternalDatabase;

            // The only member copied table by table (through DataTable.Copy), so query results can
            // be changed in the clone without touching the source.
            QueryTempTable = CloneTable(source.QueryTempTable);

            #endregion ページ情報

            PrintInfoTemp = source.PrintInfoTemp;
            PrintInfoOrig = source.PrintInfoOrig;

            ReadOnly = source.ReadOnly;
            MyGuid = source.MyGuid;
            DocState = source.DocState;
            ConvertDoc = source.ConvertDoc;
            SysCurrentPath = source.SysCurrentPath;

            DbModified = source.DbModified;
            TmModified = source.TmModified;
            AvhModified = source.AvhModified;

            // event handler
            SetEventHandler();

            // ガイド情報
            GuideVisible = source.GuideVisible;
            GuideSnap = source.GuideSnap;
            GuideStyle = source.GuideStyle;
            GuideColor = source.GuideColor;
            GuideBars = source.GuideBars;
        }

        /// <summary>
        /// DataTable.Copy duplicates both schema and rows. A null source list makes the foreach
        /// throw NullReferenceException.
        /// </summary>
        private List<DataTable> CloneTable(List<DataTable> source)
        {
            List<DataTable> CloneTable = new List<DataTable>();
            foreach (DataTable table in source)
            {
                CloneTable.Add(table.Copy());
            }
            return CloneTable;
        }

        /// <summary>
        /// Goes through the protected copy constructor, so a derived type that does not override
        /// this gets a plain Document back.
        /// </summary>
        public virtual Document Clone()
        {
            return new Document(this);
        }

        /// <summary>
        /// 読み込んだ時点のバージョン情報
        /// </summary>
        private Version readingVersion;
        public Version ReadingVersion
        {
            get { return readingVersion; }
            set { readingVersion = value; }
        }

        public Version CurrentVersion
        {
            get { return new Version("1.4.0.0"); }
        }

        /// <summary>
        /// デシリアライズ（開く）のファイルヘッダー判別用文字列
        /// </summary>
        protected virtual string FileHeader
        {
            // Computed on each access from Program.pType. The same value is written on save and
            // demanded on load.
            get { return GetFileHeader(); }
        }

        /// <summary>
        /// デシリアライズ判別用ファイルヘッダーの取得
        /// </summary>
        /// <returns></returns>
        private string GetFileHeader()
        {
            string Header = string.Empty;

            // Both label types share one settings header and both card types share another. Any
            // other product type yields string.Empty.
            switch (Program.pType)
            {
                case PRODUCT_TYPE.LABEL_CREATE_SE:
                case PRODUCT_TYPE.LABEL_CREATE_LITE:
                    Header = EvvoDex.Template.Properties.Settings.Default.Document_LFileHeader;
                    break;

                case PRODUCT_TYPE.CARD_SE:
                case PRODUCT_TYPE.CARD_LITE:
                    Header = EvvoDex.Template.Properties.Settings.Default.Document_CFileHeader;
                    break;
            }
            return Header;
        }

        // serialize用Ctor
        protected Document(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            #region メンバ変数のコール順

            // Puts each field back to the default its initializer gives, before any stored value
            // is read. Keys that are absent, or skipped by an old version, then leave these
            // defaults in place.
            docState = new DocumentStatement();
            sysCurrentPath = string.Empty;
            myGuid = Guid.Empty;
            queryTempTable = new List<DataTable>();
            _externalDatabase = new ExternalDatabase();
            productCord = string.Empty;
            productCode = string.Empty;
            sheetNumIndex = "-1";
            _name = string.Empty;
            _pathName = string.Empty;
            _pages = new PageCollection();
            _authority = new AuthorityManagement();
            dbLinkType = DBLink.NONE.ToString();
            frameDataFullPath = string.Empty;
            frameDataRelativePath = string.Empty;
            frameSheetName = string.Empty;
            recordPrintColmun = string.Empty;
            cutNumRecord = 1;
            cutNumPage = 1;
            dbCopyColmun = string.Empty;

            docEnv = new DocEnvironment();
            cM = new CompatibilityManager();
            recordInfoArray = new String[] { string.Empty, string.Empty, string.Empty, string.Empty, string.Empty };
            printInfoTemp = new CustomSettingInfo();
            printInfoOrig = new CustomSettingInfo();

            #region ガイド情報

            GuideVisible = EvvoDex.Template.Properties.Settings.Default.GuideVisible;
            GuideSnap = EvvoDex.Template.Properties.Settings.Default.GuideSnap;
            GuideStyle = EvvoDex.Template.Properties.Settings.Default.GuideStyle;
            GuideColor = EvvoDex.Template.Properties.Settings.Default.GuideColor;
            GuideBars = new GuideBarCollection();

            #endregion ガイド情報

            #endregion
            
            // Needed before the ProductCode fallback below, which encrypts a product constant when
            // the key is missing.
            _security = new Security();

            // A stream whose stored header differs from the one chosen for the running product
            // type is refused. SerializationInfo.GetValue also throws SerializationException if
            // the key is absent, so headerless streams fail here too.
            if (!((string)info.GetValue("Document_Header", typeof(string))).Equals(FileHeader))
            {
                throw new SerializationException("The header of the file does not match.");
            }

            // Kept in ReadingVersion for later checks. A stream older than 1.0 skips the whole
            // block below, so everything except the header check keeps its default; for example,
            // version 0.9 opens with no pages.
            Version readVersion = (Version)info.GetValue("Document_Version", typeof(Version));
            ReadingVersion = readVersion;
            if (readVersion >= new Version(1, 0))
            {
                // When this flag is true, the stream must also hold "FrameTable" and
                // "FrameImages", because neither read is guarded and a missing key aborts the
                // load.
                bool isFrameTable = (bool)info.GetValue("IsFrameTable", typeof(bool));
                if (isFrameTable)
                {
                    _frameTable = (FrameTable)info.GetValue("FrameTable", typeof(FrameTable));
                    // Runs immediately, so the image files are on disk before pages that refer to
                    // them are attached. Its success result is discarded, so a failed image only
                    // leaves that file absent.
                    LoadFieldImages(info);
                }
                // フォームの並びは読み込みが終わってから OnDeserialization で移す。
                _loadedPages = (PageCollection)info.GetValue("Pages", typeof(PageCollection));
                // Authority through RecordPrintColmun, and DbLinkType, are read without a try, so
                // a stream of version 1.0 or later that lacks any of these keys fails to load,
                // unlike the optional keys further down.
                Authority = (AuthorityManagement)info.GetValue("Authority", typeof(AuthorityManagement));
                ColorTables = (CftDrawing.Fx20.InsertColorTable)info.GetValue("ColorTable", typeof(CftDrawing.Fx20.InsertColorTable));

                FrameDataFullPath = (string)info.GetValue("FrameDataFullPath", typeof(string));
                FrameDataRelativePath = (string)info.GetValue("FrameDataRelativePath", typeof(string));

                // Passes through the PathName setter, so a stored null throws
                // ArgumentNullException.
                PathName = (string)info.GetValue("PathName", typeof(string));

                FrameSheetName = (string)info.GetValue("FrameSheetName", typeof(string));

                RecordPrintColmun = (string)info.GetValue("RecordPrintColmun", typeof(string));
                // The key exists only in older streams. When it is absent, ProductCord keeps
                // string.Empty.
                try
                {
                    ProductCord = (string)info.GetValue("ProductCord", typeof(string));
                }
                catch
                {
                }

                // When the key is absent, the product code is rebuilt from the running product
                // type, mirroring SetProductCord. CARD_LITE and other types leave string.Empty.
                try
                {
                    ProductCode = (string)info.GetValue("ProductCode", typeof(string));
                }
                catch
                {
                    if (Program.pType == PRODUCT_TYPE.CARD_SE)
                    {
                        if (_security != null)
                        {
                            ProductCode = _security.Encrypt(icSeCord);
                        }
                    }
                    else if (Program.pType == PRODUCT_TYPE.LABEL_CREATE_LITE)
                    {
                        if (_security != null)
                        {
                            ProductCode = _security.Encrypt(lcLtCord);
                        }
                    }
                    else if (Program.pType == PRODUCT_TYPE.LABEL_CREATE_SE)
                    {
                        if (_security != null)
                        {
                            ProductCode = _security.Encrypt(lcSeCord);
                        }
                    }
                }

                // Loading a document therefore also updates
                // UserSettings.Current.ReferenceDBSetting through the setter.
                DbLinkType = (string)info.GetValue("DbLinkType", typeof(string));

                try
                {
                    DocEnv = (DocEnvironment)info.GetValue("DocEnv", typeof(DocEnvironment));

                    // The resolution falls back to 600 when DocEnv.Resulution does not parse as a
                    // double. For example, "300" gives 300 and "abc" gives 600. If DocEnv itself
                    // is missing, a new environment is used and SetResulution is not called.
                    double res = 600;

                    try
                    {
                        res = double.Parse(DocEnv.Resulution);
                    }
                    catch
                    {
                        res = 600d;
                    }
                    Program.SetResulution(res);
                }
                catch
                {
                    DocEnv = new DocEnvironment();
                }

                #region ガイド情報

                // All six values are read in one try. A failure on any of them replaces the guide
                // settings with those of a new UserSettings and leaves RecordInfoArray at its
                // default.
                try
                {
                    GuideVisible = (bool)info.GetValue("GuideVisible", typeof(bool));
                    GuideSnap = (bool)info.GetValue("GuideSnap", typeof(bool));
                    GuideStyle = (DashStyle)info.GetValue("GuideStyle", typeof(DashStyle));
                    GuideColor = (EvvoDex.Core.Common.Color)info.GetValue("GuideColor", typeof(EvvoDex.Core.Common.Color));
                    // Held aside because the collection's contents may not be complete until the
                    // formatter has finished the whole graph; OnDeserialization copies it in.
                    _loadedGuideBars = (GuideBarCollection)info.GetValue("GuideBars", typeof(GuideBarCollection));
                    RecordInfoArray = (String[])info.GetValue("RecordInfoArray", typeof(String[]));
                }
                catch
                {
                    UserSettings Us = new UserSettings();
                    GuideVisible = Us.GuideVisible;
                    GuideSnap = Us.GuideSnap;
                    GuideStyle = Us.GuideStyle;
                    GuideColor = Us.GuideColor;
                    GuideBars = Us.GuideBars;
                }

                #endregion ガイド情報

                // Older streams without these keys get empty collections instead of failing.
                try
                {
                    RCollection = (RepresentCollection)info.GetValue("RCollection", typeof(RepresentCollection));
                }
                catch
                {
                    RCollection = new RepresentCollection();
                }

                try
                {
                    CManager = (CompatibilityManager)info.GetValue("CM", typeof(CompatibilityManager));
                }
                catch
                {
                    CManager = new CompatibilityManager();
                }

                if (readVersion >= new Version(1, 0))
                {
                    try
                    {
                        _externalDatabase = (ExternalDatabase)info.GetValue("ExternalDatabase", typeof(ExternalDatabase));
                    }
                    catch
                    {
                        _externalDatabase = new ExternalDatabase();
                    }
                }

                // The list was recreated just above, so Clear normally finds it empty. A missing
                // key or a null array lands in the catch and leaves an empty list.
                try
                {
                    if (QueryTempTable != null)
                    {
                        QueryTempTable.Clear();
                    }
                    else
                    {
                        QueryTempTable = new List<DataTable>();
                    }
                    QueryTempTable.AddRange((DataTable[])info.GetValue("QueryTempTable", typeof(DataTable[])));
                }
                catch
                {
                    QueryTempTable = new List<DataTable>();
                }

            }
            // event handler
            SetEventHandler();
        }

        /// <summary>
        /// Set only by the serialization constructor and consumed once by OnDeserialization.
        /// NonSerialized keeps the temporaries themselves out of any saved stream.
        /// </summary>
        [NonSerialized]
        private PageCollection _loadedPages;
        [NonSerialized]
        private GuideBarCollection _loadedGuideBars;

        /// <summary>
        /// 読み込みが終わったとき：読み込んだフォームと補助線の並びを自分の並びに移す。
        /// </summary>
        public virtual void OnDeserialization(object sender)
        {
            // The field is nulled before the copy, so a second callback does nothing. The loaded
            // collection finishes its own deserialization before Pages.Copy puts its contents into
            // the subscribed collection, and it is then cleared.
            if (_loadedPages != null)
            {
                PageCollection loaded = _loadedPages;
                _loadedPages = null;
                loaded.OnDeserialization(sender);
                Pages.Copy(loaded);
                loaded.Clear();
            }
            if (_loadedGuideBars != null)
            {
                GuideBarCollection loaded = _loadedGuideBars;
                _loadedGuideBars = null;
                loaded.OnDeserialization(sender);
                // Unlike the pages, the loaded guide-bar collection is not cleared after copying.
                GuideBars.Copy(loaded);
            }
        }

        // when serialize
        [SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // Every key name written here must match the one the serialization constructor reads,
            // because SerializationInfo looks values up by name.
            info.AddValue("Document_Header", FileHeader);

            info.AddValue("Document_Version", CurrentVersion);

            // The flag is written in both branches, so a reader can always test "IsFrameTable"
            // before asking for "FrameTable" and "FrameImages".
            bool isFrameTable = true;
            if (_frameTable != null)
            {
                info.AddValue("IsFrameTable", isFrameTable);
                info.AddValue("FrameTable", _frameTable);
                SaveFieldImages(info);
            }
            else
            {
                isFrameTable = false;
                info.AddValue("IsFrameTable", isFrameTable);
            }

            // Stored under the same keys the serialization constructor reads; the pages come back
            // through _loadedPages.
            info.AddValue("Pages", Pages);
            info.AddValue("Authority", Authority);
            info.AddValue("ColorTable", ColorTables);

            info.AddValue("FrameDataFullPath", FrameDataFullPath);

            info.AddValue("FrameDataRelativePath", FrameDataRelativePath);

            info.AddValue("PathName", PathName);

            info.AddValue("FrameSheetName", FrameSheetName);

            info.AddValue("RecordPrintColmun", RecordPrintColmun);

            #region 暗号化

            // プロダクトコード
            info.AddValue("ProductCode", ProductCode);

            #endregion 暗号化

            info.AddValue("DbLinkType", DbLinkType);

            info.AddValue("DocEnv", DocEnv);

            #region ガイド情報

            info.AddValue("GuideVisible", GuideVisible);
            info.AddValue("GuideSnap", GuideSnap);
            info.AddValue("GuideStyle", GuideStyle);
            info.AddValue("GuideColor", GuideColor);
            info.AddValue("GuideBars", GuideBars);
            info.AddValue("RecordInfoArray", RecordInfoArray);

            #endregion ガイド情報

            info.AddValue("RCollection", RCollection);
            info.AddValue("CM", CManager);

            info.AddValue("ExternalDatabase", ExternalDatabase);

            // Written as an array, matching the DataTable[] type the serialization constructor
            // asks for.
            info.AddValue("QueryTempTable", QueryTempTable.ToArray());
        }

        /// <summary>
        /// 画像パスを変更、画像ファイルの書き出し
        /// </summary>
        private bool LoadFieldImages(SerializationInfo info)
        {
            // Returns false when any image could not be written. Images are matched to cells by
            // position in the same row-then-column order SaveFieldImages used.
            bool Success = true;
            ArrayList ImageList = new ArrayList();
            ImageList = (ArrayList)info.GetValue("FrameImages", typeof(ArrayList));
            
            //一時フォルダのクリア
            Folder.ClearTemporaryImageFolder();

            if (ImageList != null && _frameTable != null)
            {
                // The cell indexer takes the column first and the row second.
                int Col = _frameTable.DataTable.Columns.Count;
                int Row = _frameTable.DataTable.Rows.Count;

                int ImageListIndex = 0;

                for (int i = 0; i < Row; i++)
                {
                    for (int j = 0; j < Col; j++)
                    {
                        string strSubstitute = _frameTable[j, i].ToString();
                        // A cell counts as an image field only when its text starts with the NUL
                        // character. Empty cells, including DBNull, which converts to an empty
                        // string, are skipped by the length test.
                        if (strSubstitute.Length > 0 && strSubstitute[0] == 0)
                        {
                            // Markers without "][" are legacy values and are rewritten into the
                            // indexed form before their path is built.
                            if (strSubstitute.Contains("][") == false)
                            {
                                //Legacyデータ画像拡張子を補完
                                strSubstitute = ConvertStrVal(strSubstitute, j, i);
                            }

                            // Rewrites the marker text in place into the file path where the image
                            // is written.
                            AppShareCommand.MakeImageDataPath(ref strSubstitute);

                            try
                            {
                                // The image is written only when the resolved path lies inside the
                                // image-data folder; any other path counts as a failure.
                                if (IsInImageDataFolder(strSubstitute, j, i))
                                {
                                    ((Image)ImageList[ImageListIndex]).Save(strSubstitute);
                                }
                                else
                                {
                                    Success = false;
                                }
                            }
                            catch (System.Exception)
                            {
                                Success = false;
                            }
                            // Advances for every marker cell, written or not, so the next cell
                            // still pairs with its own entry. A null entry left by a failed save
                            // makes the Save call throw, and the catch turns that into false.
                            ImageListIndex++;
                        }
                    }
                }
            }
            return Success;
        }

        /// <summary>
        /// 画像パスが画像データフォルダ内にあるか
        /// </summary>
        private static bool IsInImageDataFolder(string path, int iCol, int iRow)
        {
            // Builds the marker for the same cell and lets MakeImageDataPath resolve it, so the
            // allowed directory is the one that path lands in.
            string reference = string.Format("\0*ImageData[{0}][{1}]*", iCol, iRow);
            AppShareCommand.MakeImageDataPath(ref reference);
            // The trailing separator makes the prefix test match whole directory names: with
            // directory D, "D\x.png" passes but "D2\x.png" does not. The comparison ignores case.
            string baseDir = Path.GetDirectoryName(Path.GetFullPath(reference))
                .TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar;
            string fullPath = Path.GetFullPath(path);
            return fullPath.StartsWith(baseDir, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Legacyデータの画像フィールドのみ
        /// パス中に[][]の拡張位置情報を含まない
        /// </summary>
        /// <param name="strVal"></param>
        /// <param name="iCol"></param>
        /// <param name="iRow"></param>
        /// <returns></returns>
        private string ConvertStrVal(string strVal, int iCol, int iRow)
        {
            // Only columns 3 and up are rewritten, with the column index shifted down by 3; for
            // example, column 5, row 2 becomes "\0*ImageData[2][2]*". The new marker is also
            // written back into the frame table. Columns 0 to 2 are returned unchanged.
            if (iCol >= 3)
            {
                strVal = string.Format("\0*ImageData[{0}][{1}]*", iCol - 3, iRow);
                _frameTable[iCol, iRow] = strVal;
            }
            return strVal;
        }

        /// <summary>
        /// 画像ファイル読出し
        /// </summary>
        private bool SaveFieldImages(SerializationInfo info)
        {
            // Walks the cells in the same row-then-column order LoadFieldImages uses and adds
            // exactly one entry per marker cell, so positions stay aligned.
            bool Success = true;

            ArrayList ImageList = new ArrayList();

            int Col = _frameTable.DataTable.Columns.Count;
            int Row = _frameTable.DataTable.Rows.Count;

            for (int i = 0; i < Row; i++)
            {
                for (int j = 0; j < Col; j++)
                {
                    string strSubstitute = _frameTable[j, i].ToString();
                    if (strSubstitute.Length > 0 && strSubstitute[0] == 0)
                    {
                        AppShareCommand.MakeImageDataPath(ref strSubstitute);

                        try
                        {
                            // Reading the bytes first and decoding from a MemoryStream means the
                            // file is closed once ReadAllBytes returns.
                            Image image = Image.FromStream(new MemoryStream(File.ReadAllBytes(strSubstitute)));
                            ImageList.Add(image);
                        }
                        catch (System.Exception)
                        {
                            // A null placeholder keeps later images at the right position, and the
                            // method then reports false.
                            ImageList.Add(null);
                            Success = false;
                        }
                    }
                }
            }

            // Caller must have checked that _frameTable is non-null; GetObjectData calls this only
            // in that case.
            info.AddValue("FrameImages", ImageList);

            return Success;
        }

        public virtual void Dispose()
        {
            // Unsubscribes the same six handlers DetachEvent removes, then disposes every page and
            // empties the collection, so the document holds no pages afterwards.
            _pages.CollectionChanging -= pages_CollectionChanging_EventHandler;
            _pages.CollectionChangingCancel -= pages_CollectionChangingCancel_EventHandler;
            _pages.CollectionChanged -= pages_CollectionChanged_EventHandler;

            _pages.PageChanging -= pages_PageChanging_EventHandler;
            _pages.PageChangingCancel -= pages_PageChangingCancel_EventHandler;
            _pages.PageChanged -= pages_PageChanged_EventHandler;

            foreach (Page pagelist in _pages)
            {
                pagelist.Dispose();
            }
            _pages.Clear();
        }

        /// <summary>
        /// Unsubscribes without disposing the pages, so the collection can go on being used without
        /// reporting to this document.
        /// </summary>
        internal void DetachEvent()
        {
            _pages.CollectionChanging -= pages_CollectionChanging_EventHandler;
            _pages.CollectionChangingCancel -= pages_CollectionChangingCancel_EventHandler;
            _pages.CollectionChanged -= pages_CollectionChanged_EventHandler;

            _pages.PageChanging -= pages_PageChanging_EventHandler;
            _pages.PageChangingCancel -= pages_PageChangingCancel_EventHandler;
            _pages.PageChanged -= pages_PageChanged_EventHandler;
        }

        protected override void CreateEventHandler()
        {
            base.CreateEventHandler();

            // The six page-event delegates are built once and kept in fields, so SetEventHandler
            // and the unsubscribe methods add and remove the very same instances.
            pages_CollectionChanging_EventHandler = new EventHandler(Pages_CollectionChanging);
            pages_CollectionChangingCancel_EventHandler = new EventHandler(Pages_CollectionChangingCancel);
            pages_CollectionChanged_EventHandler = new EventHandler(Pages_CollectionChanged);

            pages_PageChanging_EventHandler = new EventHandler(Pages_PageChanging);
            pages_PageChangingCancel_EventHandler = new EventHandler(Pages_PageChangingCancel);
            pages_PageChanged_EventHandler = new EventHandler(Pages_PageChanged);
        }

        internal virtual void SetEventHandler()
        {
            // Subscribes to whatever collection _pages holds right now. The handler fields come
            // from CreateEventHandler, which must already have run for these events to reach the
            // document.
            _pages.CollectionChanging += pages_CollectionChanging_EventHandler;
            _pages.CollectionChangingCancel += pages_CollectionChangingCancel_EventHandler;
            _pages.CollectionChanged += pages_CollectionChanged_EventHandler;

            _pages.PageChanging += pages_PageChanging_EventHandler;
            _pages.PageChangingCancel += pages_PageChangingCancel_EventHandler;
            _pages.PageChanged += pages_PageChanged_EventHandler;
        }

        EventHandler pages_CollectionChanging_EventHandler;
        /// <summary>
        /// The changing and cancel notifications are passed straight to the base class. Only the
        /// two changed handlers touch IsModified.
        /// </summary>
        protected virtual void Pages_CollectionChanging(object sender, EventArgs e)
        {
            base.ObjectBase_Changing(sender, e);
        }

        EventHandler pages_CollectionChangingCancel_EventHandler;
        protected virtual void Pages_CollectionChangingCancel(object sender, EventArgs e)
        {
            base.ObjectBase_ChangingCancel(sender, e);
        }

        EventHandler pages_CollectionChanged_EventHandler;
        protected virtual void Pages_CollectionChanged(object sender, EventArgs e)
        {
            // Any add or remove of a page marks the document modified and registers it with the
            // Binder singleton before the base changed notification runs.
            IsModified = true;

            // ドキュメントバインダーに追加
            Binder.GetInstance().AddDoc(this);

            base.ObjectBase_Changed(sender, e);
        }

        EventHandler pages_PageChanging_EventHandler;
        protected virtual void Pages_PageChanging(object sender, EventArgs e)
        {
            base.ObjectBase_Changing(sender, e);
        }

        EventHandler pages_PageChangingCancel_EventHandler;
        protected virtual void Pages_PageChangingCancel(object sender, EventArgs e)
        {
            base.ObjectBase_ChangingCancel(sender, e);
        }

        EventHandler pages_PageChanged_EventHandler;
        protected virtual void Pages_PageChanged(object sender, EventArgs e)
        {
            // Page edits are not counted as modifications while
            // AppShareCommand.isModifiedAvoidance is set; the base notification is still raised.
            if (!AppShareCommand.isModifiedAvoidance)
            {
                IsModified = true;
            }

            base.ObjectBase_Changed(sender, e);
        }

        /// <summary>
        /// A null argument is refused. Files whose upper-cased extension matches one of the three
        /// resource extensions are accepted for any product type.
        /// </summary>
        internal bool CheckProductCord(string product)
        {
            if (null == product)
            {
                return false;
            }

            // The PathName setter refuses null, so Path.GetExtension always gets a string here,
            // and a path without an extension yields an empty one.
            string Ext = Path.GetExtension(PathName);
            Ext = Ext.ToUpper();

            if (Ext == Resources.LabelPro1_Document_Ext ||
                Ext == Resources.ImageCreate2_Document_Ext ||
                Ext == Resources.ImageCreateDBL_Document_Ext)
            {
                return true;
            }

            // リリースしているすべての製品に対応
            if (Program.pType == PRODUCT_TYPE.LABEL_CREATE_SE)
            {
                // LABEL_CREATE_SE accepts its own constant or the lite constant, LABEL_CREATE_LITE
                // only the lite constant. Card product types fall through to false unless the
                // extension check above matched.
                if (product == GetProductCord() || product == lcLtCord)
                {
                    return true;
                }
            }
            else if (Program.pType == PRODUCT_TYPE.LABEL_CREATE_LITE)
            {
                if (product == lcLtCord)
                {
                    return true;
                }
            }

            return false;
        }

        internal void TransportPrtData(Document clone)
        {
            // Copies the print settings from the given document onto this one. DbLinkType goes
            // through its setter and so also updates UserSettings.
            BGroupUnit = clone.BGroupUnit;
            BJobEnd = clone.BJobEnd;
            BJobMiddle = clone.BJobMiddle;
            BJobStart = clone.BJobStart;
            BPageUnit = clone.BPageUnit;
            BRecordSelectPrint = clone.BRecordSelectPrint;
            BRecordUnitCut = clone.BRecordUnitCut;
            CutNumPage = clone.CutNumPage;
            LabelCut = clone.LabelCut;
            RecordPrintColmun = clone.RecordPrintColmun;
            CutNumRecord = clone.CutNumRecord;
            BGroupInnerCut = clone.BGroupInnerCut;
            BRecordInnerCut = clone.BRecordInnerCut;
            SheetNumIndex = clone.SheetNumIndex;
            DbLinkType = clone.DbLinkType;
        }

        /// <summary>
        /// 印刷面のみを指定し、そのイメージ数を返す
        /// </summary>
        /// <returns>印刷面のみのイメージ数</returns>
        internal int GetPrintForm()
        {
            // Counts only pages with BPrint set; for example, three pages of which two print give
            // 2.
            int iCnt = 0;
            foreach (Page page in Pages)
            {
                if (page.BPrint)
                {
                    iCnt++;
                }
            }
            return iCnt;
        }

        /// <summary>
        /// 印刷面ごとに可変項目の有無を返す
        /// </summary>
        /// <returns>印刷面ごとの可変項目の有無</returns>
        internal List<bool> GetVariableTarget()
        {
            // Gives one entry per printing page in page order, true when it has variable items.
            // Non-printing pages are skipped, so index i is the i-th printed page: pages [print
            // with variables, not printed, print] give [true, false].
            List<bool> ListVariable = new List<bool>();
            foreach (Page page in Pages)
            {
                if (page.BPrint && page.BVariableExist) 
                {
                    ListVariable.Add(true);
                }
                else if( page.BPrint  && !page.BVariableExist )
                {
                    ListVariable.Add(false);
                }
            }

            return ListVariable;
        }

        internal void SetLiteView()
        {
            // Locks every part on every layout of every page by clearing both Editables and
            // Editable.
            foreach (Page page in Pages)
            {
                foreach (Layout lay in page.LayoutList)
                {
                    foreach (PartsBase p in lay.PartsList)
                    {
                        p.Editables = Editables.None;
                        p.Editable = false;
                    }
                }
            }
        }

        /// <comment>
        /// 編集可否をEditablesに変換するメソッド
        /// </comment>
        internal void ConvertEditableProperty()
        {
            foreach (Page page in Pages)
            {
                foreach (Layout lay in page.LayoutList)
                {
                    foreach (PartsBase p in lay.PartsList)
                    {
                        // Parts whose Editables is -1 are left alone. The rest get 1 when Editable
                        // is true and 0 otherwise.
                        if (p.Editables != -1)
                        {
                            p.Editables = p.Editable ? 1 : 0;
                        }
                    }
                }
            }
        }

        internal bool FindCaretaker()
        {
            // Recreated here so that Find below never runs on a null collection.
            if (RCollection == null)
            {
                RCollection = new RepresentCollection();
            }

            // The dialog opens on the entry RCollection finds for the logged-in user and reads the
            // table from Authority.GetDBTable.
            RepresentationForm rForm = new RepresentationForm(RCollection.Find(Authority.LoginUser));
            rForm.AManage = Authority;
            rForm.DbTable = Authority.GetDBTable();

            // Both representative columns must exist in that table. Otherwise the user sees a
            // message and false is returned without opening the dialog.
            if (!ExistRepresentativeColumn(rForm.DbTable.Columns))
            {
                MessageBox.Show("データベースの代行者項目が不正です。\r\n管理者に問い合わせてください。",
                    Resources.Message_Confirmation, MessageBoxButtons.OK, MessageBoxIcon.Information);
                return false;
            }

            if (rForm.ShowDialog() == DialogResult.OK)
            {
                int index = 0;
                // An already-registered client is replaced at its existing index, keeping the
                // order; a new client is appended.
                if (RCollection.IsRegistedClient(rForm.Rep.Client, ref index))
                {
                    RCollection.RemoveAt(index);
                    RCollection.Insert(index, rForm.Rep);
                }
                else
                {
                    RCollection.Add(rForm.Rep);
                }

                if (IsEditRepCollection(rForm.Rep))
                {
                    IsModified = true;
                }
            }

            // True is also returned when the dialog is cancelled; only the missing-column case
            // yields false.
            return true;
        }

        /// <summary>
        /// Matches columns by Caption rather than ColumnName, and needs both captions to be
        /// present.
        /// </summary>
        private bool ExistRepresentativeColumn(DataColumnCollection columns)
        {
            bool b1 = false;
            bool b2 = false;
            foreach (DataColumn col in columns)
            {
                if (col.Caption == Resources.Representation1)
                {
                    b1 = true;
                }
                if (col.Caption == Resources.Representation2)
                {
                    b2 = true;
                }
            }

            return b1 && b2;
        }

        private bool IsEditRepCollection(Representation.Representation representation)
        {
            // Returns true at the first pair that differs, comparing every entry of every stored
            // Representation with every entry of the given one. It is false only when all pairs
            // are equal or there are none, for example when RCollection is empty.
            for (int itemp = 0; itemp < RCollection.Count; itemp++)
            {
                for (int ic = 0; ic < representation.Representer.Length; ic++)
                {
                    for (int idoc = 0; idoc < RCollection[itemp].Representer.Length; idoc++)
                    {
                        if (RCollection[itemp].Representer[idoc] != representation.Representer[ic])
                        {
                            return true;
                        }
                    }
                }
            }
            return false;
        }

        internal void SetCompatibilityItem()
        {
            // The manager is emptied or created, then given exactly two subjects, always in the
            // same order: TextNewLineSubject first, TableQuerySubject second.
            if (CManager != null)
            {
                CManager.Clear();
            }
            else
            {
                CManager = new CompatibilityManager();
            }

            for (int i = 0; i < 2; i++)
            {
                if (i == 0)
                {
                    TextNewLineSubject Subject = new TextNewLineSubject();
                    CManager.AddSubject(Subject);
                }
                else if (i == 1)
                {
                    TableQuerySubject Subject = new TableQuerySubject();
                    CManager.AddSubject(Subject);

                }
            }
        }
    }
}
