namespace EvvoDex.Template.Properties {
    /// <summary>
    ///   リソースを Local 化するための強力に型指定されたリソース クラスです。
    /// </summary>
    // このクラスは StronglyTypedResourceBuilder クラスが ResGen
    // または Visual Studio のようなツールを使用して自動生成されました。
    // メンバーを追加または削除するには、.ResX ファイルを編集して、/str オプションと共に
    // ResGen を実行し直すか、または VS プロジェクトをビルドし直します。
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resources() {
        }
        
        /// <summary>
        ///   このクラスで使用されるキャッシュされた ResourceManager インスタンスを返します。
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("EvvoDex.Template.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   すべてについて、現在のスレッドの CurrentUICulture プロパティをオーバーライドします
        ///   現在のスレッドの CurrentUICulture プロパティをオーバーライドします。
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        /// <summary>
        ///   Access2 という類似した名前の型を検索します。
        /// </summary>
        internal static string Access2Extention {
            get {
                return ResourceManager.GetString("Access2Extention", resourceCulture);
            }
        }
        
        /// <summary>
        ///   AccessDBFileExtentionFilter という類似した名前の型を検索します。
        /// </summary>
        internal static string AccessDBFileExtentionFilter {
            get {
                return ResourceManager.GetString("AccessDBFileExtentionFilter", resourceCulture);
            }
        }
        
        /// <summary>
        ///   AccessExtention という類似した名前の型を検索します。
        /// </summary>
        internal static string AccessExtention {
            get {
                return ResourceManager.GetString("AccessExtention", resourceCulture);
            }
        }
        
        /// <summary>
        ///   adminName という類似した名前の型を検索します。
        /// </summary>
        internal static string adminName {
            get {
                return ResourceManager.GetString("adminName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   AdminString という類似した名前の型を検索します。
        /// </summary>
        internal static string AdminString {
            get {
                return ResourceManager.GetString("AdminString", resourceCulture);
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap AlignObjectsBottomHS {
            get {
                object obj = ResourceManager.GetObject("AlignObjectsBottomHS", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap AlignObjectsCenteredHorizontalHS {
            get {
                object obj = ResourceManager.GetObject("AlignObjectsCenteredHorizontalHS", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap AlignObjectsCenteredVerticalHS {
            get {
                object obj = ResourceManager.GetObject("AlignObjectsCenteredVerticalHS", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap AlignObjectsLeftHS {
            get {
                object obj = ResourceManager.GetObject("AlignObjectsLeftHS", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap AlignObjectsRightHS {
            get {
                object obj = ResourceManager.GetObject("AlignObjectsRightHS", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap AlignObjectsTopHS {
            get {
                object obj = ResourceManager.GetObject("AlignObjectsTopHS", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   BackFormName という類似した名前の型を検索します。
        /// </summary>
        internal static string BackFormName {
            get {
                return ResourceManager.GetString("BackFormName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap BringForwardHS {
            get {
                object obj = ResourceManager.GetObject("BringForwardHS", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap BringToFrontHS {
            get {
                object obj = ResourceManager.GetObject("BringToFrontHS", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   ColorTableA という類似した名前の型を検索します。
        /// </summary>
        internal static string ColorTableA {
            get {
                return ResourceManager.GetString("ColorTableA", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ColorTableB という類似した名前の型を検索します。
        /// </summary>
        internal static string ColorTableB {
            get {
                return ResourceManager.GetString("ColorTableB", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ColorTableC という類似した名前の型を検索します。
        /// </summary>
        internal static string ColorTableC {
            get {
                return ResourceManager.GetString("ColorTableC", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ColorTableD という類似した名前の型を検索します。
        /// </summary>
        internal static string ColorTableD {
            get {
                return ResourceManager.GetString("ColorTableD", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ColorTableE という類似した名前の型を検索します。
        /// </summary>
        internal static string ColorTableE {
            get {
                return ResourceManager.GetString("ColorTableE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   CompanyName という類似した名前の型を検索します。
        /// </summary>
        internal static string CompanyName {
            get {
                return ResourceManager.GetString("CompanyName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   cPaper_Filter という類似した名前の型を検索します。
        /// </summary>
        internal static string cPaper_Filter {
            get {
                return ResourceManager.GetString("cPaper_Filter", resourceCulture);
            }
        }
        
        /// <summary>
        ///   CurrentPathString という類似した名前の型を検索します。
        /// </summary>
        internal static string CurrentPathString {
            get {
                return ResourceManager.GetString("CurrentPathString", resourceCulture);
            }
        }
        
        /// <summary>
        ///   customPaper_Extention という類似した名前の型を検索します。
        /// </summary>
        internal static string customPaper_Extention {
            get {
                return ResourceManager.GetString("customPaper_Extention", resourceCulture);
            }
        }
        
        /// <summary>
        ///   CutConfigString という類似した名前の型を検索します。
        /// </summary>
        internal static string CutConfigString {
            get {
                return ResourceManager.GetString("CutConfigString", resourceCulture);
            }
        }
        
        /// <summary>
        ///   DatabaseAllItem という類似した名前の型を検索します。
        /// </summary>
        internal static string DatabaseAllItem {
            get {
                return ResourceManager.GetString("DatabaseAllItem", resourceCulture);
            }
        }
        
        /// <summary>
        ///   DatabaseInputKeyword という類似した名前の型を検索します。
        /// </summary>
        internal static string DatabaseInputKeyword {
            get {
                return ResourceManager.GetString("DatabaseInputKeyword", resourceCulture);
            }
        }
        
        /// <summary>
        ///   DatabaseLoadError という類似した名前の型を検索します。
        /// </summary>
        internal static string DatabaseLoadError {
            get {
                return ResourceManager.GetString("DatabaseLoadError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   DatabaseNotFound という類似した名前の型を検索します。
        /// </summary>
        internal static string DatabaseNotFound {
            get {
                return ResourceManager.GetString("DatabaseNotFound", resourceCulture);
            }
        }
        
        /// <summary>
        ///   DatabaseReplaceAll という類似した名前の型を検索します。
        /// </summary>
        internal static string DatabaseReplaceAll {
            get {
                return ResourceManager.GetString("DatabaseReplaceAll", resourceCulture);
            }
        }
        
        /// <summary>
        ///   DatabaseSaveError という類似した名前の型を検索します。
        /// </summary>
        internal static string DatabaseSaveError {
            get {
                return ResourceManager.GetString("DatabaseSaveError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   DBReplaceInputError という類似した名前の型を検索します。
        /// </summary>
        internal static string DBReplaceInputError {
            get {
                return ResourceManager.GetString("DBReplaceInputError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap dev {
            get {
                object obj = ResourceManager.GetObject("dev", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap devc {
            get {
                object obj = ResourceManager.GetObject("devc", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   DialogCSVFilter という類似した名前の型を検索します。
        /// </summary>
        internal static string DialogCSVFilter {
            get {
                return ResourceManager.GetString("DialogCSVFilter", resourceCulture);
            }
        }
        
        /// <summary>
        ///   DialogExportDatabaseFilter という類似した名前の型を検索します。
        /// </summary>
        internal static string DialogExportDatabaseFilter {
            get {
                return ResourceManager.GetString("DialogExportDatabaseFilter", resourceCulture);
            }
        }
        
        /// <summary>
        ///   DialogExportDatabaseTitle という類似した名前の型を検索します。
        /// </summary>
        internal static string DialogExportDatabaseTitle {
            get {
                return ResourceManager.GetString("DialogExportDatabaseTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   DialogImportDatabaseFilter という類似した名前の型を検索します。
        /// </summary>
        internal static string DialogImportDatabaseFilter {
            get {
                return ResourceManager.GetString("DialogImportDatabaseFilter", resourceCulture);
            }
        }
        
        /// <summary>
        ///   DialogImportDatabaseTitle という類似した名前の型を検索します。
        /// </summary>
        internal static string DialogImportDatabaseTitle {
            get {
                return ResourceManager.GetString("DialogImportDatabaseTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   DialogOpenCDocumentFilter という類似した名前の型を検索します。
        /// </summary>
        internal static string DialogOpenCDocumentFilter {
            get {
                return ResourceManager.GetString("DialogOpenCDocumentFilter", resourceCulture);
            }
        }
        
        /// <summary>
        ///   DialogOpenDocumentTitle という類似した名前の型を検索します。
        /// </summary>
        internal static string DialogOpenDocumentTitle {
            get {
                return ResourceManager.GetString("DialogOpenDocumentTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   DialogOpenLDocumentFilter という類似した名前の型を検索します。
        /// </summary>
        internal static string DialogOpenLDocumentFilter {
            get {
                return ResourceManager.GetString("DialogOpenLDocumentFilter", resourceCulture);
            }
        }
        
        /// <summary>
        ///   DialogSaveCDocumentFilter という類似した名前の型を検索します。
        /// </summary>
        internal static string DialogSaveCDocumentFilter {
            get {
                return ResourceManager.GetString("DialogSaveCDocumentFilter", resourceCulture);
            }
        }
        
        /// <summary>
        ///   DialogSaveDocumentTitle という類似した名前の型を検索します。
        /// </summary>
        internal static string DialogSaveDocumentTitle {
            get {
                return ResourceManager.GetString("DialogSaveDocumentTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   DialogSaveLDocumentFilter という類似した名前の型を検索します。
        /// </summary>
        internal static string DialogSaveLDocumentFilter {
            get {
                return ResourceManager.GetString("DialogSaveLDocumentFilter", resourceCulture);
            }
        }
        
        /// <summary>
        ///   DilaogColorTableFolderTitle という類似した名前の型を検索します。
        /// </summary>
        internal static string DilaogColorTableFolderTitle {
            get {
                return ResourceManager.GetString("DilaogColorTableFolderTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   DisplayFormat_PageName という類似した名前の型を検索します。
        /// </summary>
        internal static string DisplayFormat_PageName {
            get {
                return ResourceManager.GetString("DisplayFormat_PageName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   DisplayFormat_RecentFile という類似した名前の型を検索します。
        /// </summary>
        internal static string DisplayFormat_RecentFile {
            get {
                return ResourceManager.GetString("DisplayFormat_RecentFile", resourceCulture);
            }
        }
        
        /// <summary>
        ///   DisplayFormat_StatusCursor という類似した名前の型を検索します。
        /// </summary>
        internal static string DisplayFormat_StatusCursor {
            get {
                return ResourceManager.GetString("DisplayFormat_StatusCursor", resourceCulture);
            }
        }
        
        /// <summary>
        ///   DisplayFormat_StatusLocation という類似した名前の型を検索します。
        /// </summary>
        internal static string DisplayFormat_StatusLocation {
            get {
                return ResourceManager.GetString("DisplayFormat_StatusLocation", resourceCulture);
            }
        }
        
        /// <summary>
        ///   DisplayFormat_StatusSize という類似した名前の型を検索します。
        /// </summary>
        internal static string DisplayFormat_StatusSize {
            get {
                return ResourceManager.GetString("DisplayFormat_StatusSize", resourceCulture);
            }
        }
        
        /// <summary>
        ///   DisplayFormat_TitleBar という類似した名前の型を検索します。
        /// </summary>
        internal static string DisplayFormat_TitleBar {
            get {
                return ResourceManager.GetString("DisplayFormat_TitleBar", resourceCulture);
            }
        }
        
        /// <summary>
        ///   DisplayFormat_ZoomRatio という類似した名前の型を検索します。
        /// </summary>
        internal static string DisplayFormat_ZoomRatio {
            get {
                return ResourceManager.GetString("DisplayFormat_ZoomRatio", resourceCulture);
            }
        }
        
        /// <summary>
        ///   DocumentFolderName という類似した名前の型を検索します。
        /// </summary>
        internal static string DocumentFolderName {
            get {
                return ResourceManager.GetString("DocumentFolderName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   DocumentTitle という類似した名前の型を検索します。
        /// </summary>
        internal static string DocumentTitle {
            get {
                return ResourceManager.GetString("DocumentTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   DummyTextNameString という類似した名前の型を検索します。
        /// </summary>
        internal static string DummyTextNameString {
            get {
                return ResourceManager.GetString("DummyTextNameString", resourceCulture);
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap Edit_RedoHS {
            get {
                object obj = ResourceManager.GetObject("Edit_RedoHS", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap Edit_UndoHS {
            get {
                object obj = ResourceManager.GetObject("Edit_UndoHS", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Excel2Extention という類似した名前の型を検索します。
        /// </summary>
        internal static string Excel2Extention {
            get {
                return ResourceManager.GetString("Excel2Extention", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ExcelExtention という類似した名前の型を検索します。
        /// </summary>
        internal static string ExcelExtention {
            get {
                return ResourceManager.GetString("ExcelExtention", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Exe という類似した名前の型を検索します。
        /// </summary>
        internal static string Exe {
            get {
                return ResourceManager.GetString("Exe", resourceCulture);
            }
        }
        
        /// <summary>
        ///   FriendFileSignature0 という類似した名前の型を検索します。
        /// </summary>
        internal static string FriendFileSignature0 {
            get {
                return ResourceManager.GetString("FriendFileSignature0", resourceCulture);
            }
        }
        
        /// <summary>
        ///   FriendFileSignature1 という類似した名前の型を検索します。
        /// </summary>
        internal static string FriendFileSignature1 {
            get {
                return ResourceManager.GetString("FriendFileSignature1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   FriendFileSignature2 という類似した名前の型を検索します。
        /// </summary>
        internal static string FriendFileSignature2 {
            get {
                return ResourceManager.GetString("FriendFileSignature2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   HistoryHeader_Card_LITE という類似した名前の型を検索します。
        /// </summary>
        internal static string HistoryHeader_Card_LITE {
            get {
                return ResourceManager.GetString("HistoryHeader_Card_LITE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   HistoryHeader_Card_SE という類似した名前の型を検索します。
        /// </summary>
        internal static string HistoryHeader_Card_SE {
            get {
                return ResourceManager.GetString("HistoryHeader_Card_SE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   HistoryHeader_Label_LITE という類似した名前の型を検索します。
        /// </summary>
        internal static string HistoryHeader_Label_LITE {
            get {
                return ResourceManager.GetString("HistoryHeader_Label_LITE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   HistoryHeader_Label_SE という類似した名前の型を検索します。
        /// </summary>
        internal static string HistoryHeader_Label_SE {
            get {
                return ResourceManager.GetString("HistoryHeader_Label_SE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Id_Colmun という類似した名前の型を検索します。
        /// </summary>
        internal static string Id_Colmun {
            get {
                return ResourceManager.GetString("Id_Colmun", resourceCulture);
            }
        }
        
        /// <summary>
        ///   IddFileExtentionFilter という類似した名前の型を検索します。
        /// </summary>
        internal static string IddFileExtentionFilter {
            get {
                return ResourceManager.GetString("IddFileExtentionFilter", resourceCulture);
            }
        }
        
        /// <summary>
        ///   System.Drawing.Icon 型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Icon ImageCreate_Lite {
            get {
                object obj = ResourceManager.GetObject("ImageCreate_Lite", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Icon 型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Icon ImageCreate_SE {
            get {
                object obj = ResourceManager.GetObject("ImageCreate_SE", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }

        internal static string ImageCreate2_Document_Ext {
            get {
                return ResourceManager.GetString("ImageCreate2_Document_Ext", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ImageCreateCustomFolder という類似した名前の型を検索します。
        /// </summary>
        internal static string ImageCreateCustomFolder {
            get {
                return ResourceManager.GetString("ImageCreateCustomFolder", resourceCulture);
            }
        }
        
        internal static string ImageCreateDBL_Document_Ext {
            get {
                return ResourceManager.GetString("ImageCreateDBL_Document_Ext", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ImageCreate.Doc.cft という類似した名前の型を検索します。
        /// </summary>
        internal static string ImageCreateDoc_Ext {
            get {
                return ResourceManager.GetString("ImageCreateDoc_Ext", resourceCulture);
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap ImageCreateLITE_SP {
            get {
                object obj = ResourceManager.GetObject("ImageCreateLITE_SP", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap ImageCreateSE_SP {
            get {
                object obj = ResourceManager.GetObject("ImageCreateSE_SP", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   ImageLITEProcess という類似した名前の型を検索します。
        /// </summary>
        internal static string ImageLITEProcess {
            get {
                return ResourceManager.GetString("ImageLITEProcess", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ImageSEProcess という類似した名前の型を検索します。
        /// </summary>
        internal static string ImageSEProcess {
            get {
                return ResourceManager.GetString("ImageSEProcess", resourceCulture);
            }
        }
        
        /// <summary>
        ///   InnerDBMessage_SaveDataFile という類似した名前の型を検索します。
        /// </summary>
        internal static string InnerDBMessage_SaveDataFile {
            get {
                return ResourceManager.GetString("InnerDBMessage_SaveDataFile", resourceCulture);
            }
        }
        
        /// <summary>
        ///   System.Drawing.Icon 型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Icon LabelCreate_Lite {
            get {
                object obj = ResourceManager.GetObject("LabelCreate_Lite", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Icon 型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Icon LabelCreate_SE {
            get {
                object obj = ResourceManager.GetObject("LabelCreate_SE", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   LabelCreateDoc_Ext という類似した名前の型を検索します。
        /// </summary>
        internal static string LabelCreateDoc_Ext {
            get {
                return ResourceManager.GetString("LabelCreateDoc_Ext", resourceCulture);
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap LabelCreateLITE_SP {
            get {
                object obj = ResourceManager.GetObject("LabelCreateLITE_SP", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap LabelCreateSE_SP {
            get {
                object obj = ResourceManager.GetObject("LabelCreateSE_SP", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   LabelLITEProcess という類似した名前の型を検索します。
        /// </summary>
        internal static string LabelLITEProcess {
            get {
                return ResourceManager.GetString("LabelLITEProcess", resourceCulture);
            }
        }
        
        /// <summary>
        ///   LabelPro1_Document_Ext という類似した名前の型を検索します。
        /// </summary>
        internal static string LabelPro1_Document_Ext {
            get {
                return ResourceManager.GetString("LabelPro1_Document_Ext", resourceCulture);
            }
        }
        
        /// <summary>
        ///   LabelSEProcess という類似した名前の型を検索します。
        /// </summary>
        internal static string LabelSEProcess {
            get {
                return ResourceManager.GetString("LabelSEProcess", resourceCulture);
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap Login_View {
            get {
                object obj = ResourceManager.GetObject("Login_View", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap LoginBack {
            get {
                object obj = ResourceManager.GetObject("LoginBack", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   LoginIDColumnName という類似した名前の型を検索します。
        /// </summary>
        internal static string LoginIDColumnName {
            get {
                return ResourceManager.GetString("LoginIDColumnName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   LoginPassColumnName という類似した名前の型を検索します。
        /// </summary>
        internal static string LoginPassColumnName {
            get {
                return ResourceManager.GetString("LoginPassColumnName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap menuLayoutCenterXY {
            get {
                object obj = ResourceManager.GetObject("menuLayoutCenterXY", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Message_BlankRightLeftBigThanWidth という類似した名前の型を検索します。
        /// </summary>
        internal static string Message_BlankRightLeftBigThanWidth {
            get {
                return ResourceManager.GetString("Message_BlankRightLeftBigThanWidth", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Message_BlankTopBottomBigThanHeight という類似した名前の型を検索します。
        /// </summary>
        internal static string Message_BlankTopBottomBigThanHeight {
            get {
                return ResourceManager.GetString("Message_BlankTopBottomBigThanHeight", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Message_CannotReadFile という類似した名前の型を検索します。
        /// </summary>
        internal static string Message_CannotReadFile {
            get {
                return ResourceManager.GetString("Message_CannotReadFile", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Message_CloneError という類似した名前の型を検索します。
        /// </summary>
        internal static string Message_CloneError {
            get {
                return ResourceManager.GetString("Message_CloneError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Message_Confirmation という類似した名前の型を検索します。
        /// </summary>
        internal static string Message_Confirmation {
            get {
                return ResourceManager.GetString("Message_Confirmation", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Message_ConfirmBurstOfLink という類似した名前の型を検索します。
        /// </summary>
        internal static string Message_ConfirmBurstOfLink {
            get {
                return ResourceManager.GetString("Message_ConfirmBurstOfLink", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Message_ConfirmBurstOfLink2 という類似した名前の型を検索します。
        /// </summary>
        internal static string Message_ConfirmBurstOfLink2 {
            get {
                return ResourceManager.GetString("Message_ConfirmBurstOfLink2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Message_ConfirmDbInfoCanceled という類似した名前の型を検索します。
        /// </summary>
        internal static string Message_ConfirmDbInfoCanceled {
            get {
                return ResourceManager.GetString("Message_ConfirmDbInfoCanceled", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Message_ConfirmDbInfoCanceled2 という類似した名前の型を検索します。
        /// </summary>
        internal static string Message_ConfirmDbInfoCanceled2 {
            get {
                return ResourceManager.GetString("Message_ConfirmDbInfoCanceled2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Message_ConfirmDbInfoCanceled3 という類似した名前の型を検索します。
        /// </summary>
        internal static string Message_ConfirmDbInfoCanceled3 {
            get {
                return ResourceManager.GetString("Message_ConfirmDbInfoCanceled3", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Message_ConfirmDbInfoCanceled4 という類似した名前の型を検索します。
        /// </summary>
        internal static string Message_ConfirmDbInfoCanceled4 {
            get {
                return ResourceManager.GetString("Message_ConfirmDbInfoCanceled4", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Message_ConfirmDbInfoCanceled5 という類似した名前の型を検索します。
        /// </summary>
        internal static string Message_ConfirmDbInfoCanceled5 {
            get {
                return ResourceManager.GetString("Message_ConfirmDbInfoCanceled5", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Message_ConfirmDbInfoCanceled6 という類似した名前の型を検索します。
        /// </summary>
        internal static string Message_ConfirmDbInfoCanceled6 {
            get {
                return ResourceManager.GetString("Message_ConfirmDbInfoCanceled6", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Message_ConfirmRemoveInnerDb という類似した名前の型を検索します。
        /// </summary>
        internal static string Message_ConfirmRemoveInnerDb {
            get {
                return ResourceManager.GetString("Message_ConfirmRemoveInnerDb", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Message_ConfirmRemoveOuterDb という類似した名前の型を検索します。
        /// </summary>
        internal static string Message_ConfirmRemoveOuterDb {
            get {
                return ResourceManager.GetString("Message_ConfirmRemoveOuterDb", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Message_CouldNotStartJob という類似した名前の型を検索します。
        /// </summary>
        internal static string Message_CouldNotStartJob {
            get {
                return ResourceManager.GetString("Message_CouldNotStartJob", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Message_CurrentFormFromPrintForm という類似した名前の型を検索します。
        /// </summary>
        internal static string Message_CurrentFormFromPrintForm {
            get {
                return ResourceManager.GetString("Message_CurrentFormFromPrintForm", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Message_CutChosenPageUnit という類似した名前の型を検索します。
        /// </summary>
        internal static string Message_CutChosenPageUnit {
            get {
                return ResourceManager.GetString("Message_CutChosenPageUnit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Message_CutEndJob という類似した名前の型を検索します。
        /// </summary>
        internal static string Message_CutEndJob {
            get {
                return ResourceManager.GetString("Message_CutEndJob", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Message_CutNumInGroup という類似した名前の型を検索します。
        /// </summary>
        internal static string Message_CutNumInGroup {
            get {
                return ResourceManager.GetString("Message_CutNumInGroup", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Message_CutPageInRecord という類似した名前の型を検索します。
        /// </summary>
        internal static string Message_CutPageInRecord {
            get {
                return ResourceManager.GetString("Message_CutPageInRecord", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Message_CutPerForm という類似した名前の型を検索します。
        /// </summary>
        internal static string Message_CutPerForm {
            get {
                return ResourceManager.GetString("Message_CutPerForm", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Message_CutRecodeUnit という類似した名前の型を検索します。
        /// </summary>
        internal static string Message_CutRecodeUnit {
            get {
                return ResourceManager.GetString("Message_CutRecodeUnit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Message_CutStartJob という類似した名前の型を検索します。
        /// </summary>
        internal static string Message_CutStartJob {
            get {
                return ResourceManager.GetString("Message_CutStartJob", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Message_DamagedFile という類似した名前の型を検索します。
        /// </summary>
        internal static string Message_DamagedFile {
            get {
                return ResourceManager.GetString("Message_DamagedFile", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Message_DbAccessImpossible という類似した名前の型を検索します。
        /// </summary>
        internal static string Message_DbAccessImpossible {
            get {
                return ResourceManager.GetString("Message_DbAccessImpossible", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Message_DifferentLabelDesign という類似した名前の型を検索します。
        /// </summary>
        internal static string Message_DifferentLabelDesign {
            get {
                return ResourceManager.GetString("Message_DifferentLabelDesign", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Message_Error という類似した名前の型を検索します。
        /// </summary>
        internal static string Message_Error {
            get {
                return ResourceManager.GetString("Message_Error", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Message_ExcludePrintObject という類似した名前の型を検索します。
        /// </summary>
        internal static string Message_ExcludePrintObject {
            get {
                return ResourceManager.GetString("Message_ExcludePrintObject", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Message_FormPrint という類似した名前の型を検索します。
        /// </summary>
        internal static string Message_FormPrint {
            get {
                return ResourceManager.GetString("Message_FormPrint", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Message_FormTypeFree という類似した名前の型を検索します。
        /// </summary>
        internal static string Message_FormTypeFree {
            get {
                return ResourceManager.GetString("Message_FormTypeFree", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Message_FormTypeRepeat という類似した名前の型を検索します。
        /// </summary>
        internal static string Message_FormTypeRepeat {
            get {
                return ResourceManager.GetString("Message_FormTypeRepeat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Message_LabelCut という類似した名前の型を検索します。
        /// </summary>
        internal static string Message_LabelCut {
            get {
                return ResourceManager.GetString("Message_LabelCut", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Message_LabelCutOverlayPrint という類似した名前の型を検索します。
        /// </summary>
        internal static string Message_LabelCutOverlayPrint {
            get {
                return ResourceManager.GetString("Message_LabelCutOverlayPrint", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Message_LoadColorTable という類似した名前の型を検索します。
        /// </summary>
        internal static string Message_LoadColorTable {
            get {
                return ResourceManager.GetString("Message_LoadColorTable", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Message_ManagementOpenError という類似した名前の型を検索します。
        /// </summary>
        internal static string Message_ManagementOpenError {
            get {
                return ResourceManager.GetString("Message_ManagementOpenError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Message_NoneUserEditItem という類似した名前の型を検索します。
        /// </summary>
        internal static string Message_NoneUserEditItem {
            get {
                return ResourceManager.GetString("Message_NoneUserEditItem", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Message_NotNumColomnInfo2 という類似した名前の型を検索します。
        /// </summary>
        internal static string Message_NotNumColomnInfo2 {
            get {
                return ResourceManager.GetString("Message_NotNumColomnInfo2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Message_NotNumColomnInfo3 という類似した名前の型を検索します。
        /// </summary>
        internal static string Message_NotNumColomnInfo3 {
            get {
                return ResourceManager.GetString("Message_NotNumColomnInfo3", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Message_NotSupportFormat という類似した名前の型を検索します。
        /// </summary>
        internal static string Message_NotSupportFormat {
            get {
                return ResourceManager.GetString("Message_NotSupportFormat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Message_OverlayPrint という類似した名前の型を検索します。
        /// </summary>
        internal static string Message_OverlayPrint {
            get {
                return ResourceManager.GetString("Message_OverlayPrint", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Message_PluralFormsInvalidCombination という類似した名前の型を検索します。
        /// </summary>
        internal static string Message_PluralFormsInvalidCombination {
            get {
                return ResourceManager.GetString("Message_PluralFormsInvalidCombination", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Message_PrintRangeUnjust という類似した名前の型を検索します。
        /// </summary>
        internal static string Message_PrintRangeUnjust {
            get {
                return ResourceManager.GetString("Message_PrintRangeUnjust", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Message_ProtectKeys という類似した名前の型を検索します。
        /// </summary>
        internal static string Message_ProtectKeys {
            get {
                return ResourceManager.GetString("Message_ProtectKeys", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Message_RemoveTab という類似した名前の型を検索します。
        /// </summary>
        internal static string Message_RemoveTab {
            get {
                return ResourceManager.GetString("Message_RemoveTab", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Message_RetryColorTableFind という類似した名前の型を検索します。
        /// </summary>
        internal static string Message_RetryColorTableFind {
            get {
                return ResourceManager.GetString("Message_RetryColorTableFind", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Message_SaveDataFile という類似した名前の型を検索します。
        /// </summary>
        internal static string Message_SaveDataFile {
            get {
                return ResourceManager.GetString("Message_SaveDataFile", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Message_SaveFile という類似した名前の型を検索します。
        /// </summary>
        internal static string Message_SaveFile {
            get {
                return ResourceManager.GetString("Message_SaveFile", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Message_TurnOffExtensionSetting という類似した名前の型を検索します。
        /// </summary>
        internal static string Message_TurnOffExtensionSetting {
            get {
                return ResourceManager.GetString("Message_TurnOffExtensionSetting", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Message_UnknownError という類似した名前の型を検索します。
        /// </summary>
        internal static string Message_UnknownError {
            get {
                return ResourceManager.GetString("Message_UnknownError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Message_UserOpenError という類似した名前の型を検索します。
        /// </summary>
        internal static string Message_UserOpenError {
            get {
                return ResourceManager.GetString("Message_UserOpenError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Message_UsualPrint という類似した名前の型を検索します。
        /// </summary>
        internal static string Message_UsualPrint {
            get {
                return ResourceManager.GetString("Message_UsualPrint", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Message_Warning という類似した名前の型を検索します。
        /// </summary>
        internal static string Message_Warning {
            get {
                return ResourceManager.GetString("Message_Warning", resourceCulture);
            }
        }
        
        /// <summary>
        ///   MessageSubtitleInfo という類似した名前の型を検索します。
        /// </summary>
        internal static string MessageSubtitleInfo {
            get {
                return ResourceManager.GetString("MessageSubtitleInfo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap MoveSpaceX {
            get {
                object obj = ResourceManager.GetObject("MoveSpaceX", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap MoveSpaceY {
            get {
                object obj = ResourceManager.GetObject("MoveSpaceY", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   NomalPrintString という類似した名前の型を検索します。
        /// </summary>
        internal static string NomalPrintString {
            get {
                return ResourceManager.GetString("NomalPrintString", resourceCulture);
            }
        }

        /// <summary>
        ///   System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap not部単位 {
            get {
                object obj = ResourceManager.GetObject("not部単位", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap not部単位1 {
            get {
                object obj = ResourceManager.GetObject("not部単位1", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   OverlayConfigString という類似した名前の型を検索します。
        /// </summary>
        internal static string OverlayConfigString {
            get {
                return ResourceManager.GetString("OverlayConfigString", resourceCulture);
            }
        }
        
        /// <summary>
        ///   OverlayPrintString という類似した名前の型を検索します。
        /// </summary>
        internal static string OverlayPrintString {
            get {
                return ResourceManager.GetString("OverlayPrintString", resourceCulture);
            }
        }
        
        /// <summary>
        ///   OwnExtention という類似した名前の型を検索します。
        /// </summary>
        internal static string OwnExtention {
            get {
                return ResourceManager.GetString("OwnExtention", resourceCulture);
            }
        }
        
        /// <summary>
        ///   PieceUnitString という類似した名前の型を検索します。
        /// </summary>
        internal static string PieceUnitString {
            get {
                return ResourceManager.GetString("PieceUnitString", resourceCulture);
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap PrimaryKeyHS {
            get {
                object obj = ResourceManager.GetObject("PrimaryKeyHS", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   PrintError という類似した名前の型を検索します。
        /// </summary>
        internal static string PrintError {
            get {
                return ResourceManager.GetString("PrintError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap PrintHS {
            get {
                object obj = ResourceManager.GetObject("PrintHS", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap PrintPreviewHS {
            get {
                object obj = ResourceManager.GetObject("PrintPreviewHS", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   PrintTarget_Colmun という類似した名前の型を検索します。
        /// </summary>
        internal static string PrintTarget_Colmun {
            get {
                return ResourceManager.GetString("PrintTarget_Colmun", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ProductName_Card_LITE という類似した名前の型を検索します。
        /// </summary>
        internal static string ProductName_Card_LITE {
            get {
                return ResourceManager.GetString("ProductName_Card_LITE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ProductName_Card_SE という類似した名前の型を検索します。
        /// </summary>
        internal static string ProductName_Card_SE {
            get {
                return ResourceManager.GetString("ProductName_Card_SE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ProductName_LITE という類似した名前の型を検索します。
        /// </summary>
        internal static string ProductName_LITE {
            get {
                return ResourceManager.GetString("ProductName_LITE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ProductName_SE という類似した名前の型を検索します。
        /// </summary>
        internal static string ProductName_SE {
            get {
                return ResourceManager.GetString("ProductName_SE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap ProtectFormHS {
            get {
                object obj = ResourceManager.GetObject("ProtectFormHS", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   QueryFileFilter という類似した名前の型を検索します。
        /// </summary>
        internal static string QueryFileFilter {
            get {
                return ResourceManager.GetString("QueryFileFilter", resourceCulture);
            }
        }
        
        /// <summary>
        ///   regValueProduct という類似した名前の型を検索します。
        /// </summary>
        internal static string regValueProduct {
            get {
                return ResourceManager.GetString("regValueProduct", resourceCulture);
            }
        }
        
        /// <summary>
        ///   regValueVersion という類似した名前の型を検索します。
        /// </summary>
        internal static string regValueVersion {
            get {
                return ResourceManager.GetString("regValueVersion", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ReplaceWordContainError という類似した名前の型を検索します。
        /// </summary>
        internal static string ReplaceWordContainError {
            get {
                return ResourceManager.GetString("ReplaceWordContainError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ReplaceWordError という類似した名前の型を検索します。
        /// </summary>
        internal static string ReplaceWordError {
            get {
                return ResourceManager.GetString("ReplaceWordError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Representation1 という類似した名前の型を検索します。
        /// </summary>
        internal static string Representation1 {
            get {
                return ResourceManager.GetString("Representation1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Representation2 という類似した名前の型を検索します。
        /// </summary>
        internal static string Representation2 {
            get {
                return ResourceManager.GetString("Representation2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   System.Drawing.Icon 型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Icon rotate_cursor {
            get {
                object obj = ResourceManager.GetObject("rotate_cursor", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap SendBackwardHS {
            get {
                object obj = ResourceManager.GetObject("SendBackwardHS", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap SendToBackHS {
            get {
                object obj = ResourceManager.GetObject("SendToBackHS", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   SurfaceFormName という類似した名前の型を検索します。
        /// </summary>
        internal static string SurfaceFormName {
            get {
                return ResourceManager.GetString("SurfaceFormName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   TabName_CharColorString という類似した名前の型を検索します。
        /// </summary>
        internal static string TabName_CharColorString {
            get {
                return ResourceManager.GetString("TabName_CharColorString", resourceCulture);
            }
        }
        
        /// <summary>
        ///   TempExtention という類似した名前の型を検索します。
        /// </summary>
        internal static string TempExtention {
            get {
                return ResourceManager.GetString("TempExtention", resourceCulture);
            }
        }
        
        /// <summary>
        ///   TextExtention という類似した名前の型を検索します。
        /// </summary>
        internal static string TextExtention {
            get {
                return ResourceManager.GetString("TextExtention", resourceCulture);
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap ToolImport1DBar_N {
            get {
                object obj = ResourceManager.GetObject("ToolImport1DBar_N", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap ToolImport2DBar_N {
            get {
                object obj = ResourceManager.GetObject("ToolImport2DBar_N", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap ToolImportArc {
            get {
                object obj = ResourceManager.GetObject("ToolImportArc", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap ToolImportBackGround {
            get {
                object obj = ResourceManager.GetObject("ToolImportBackGround", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap ToolImportBezier {
            get {
                object obj = ResourceManager.GetObject("ToolImportBezier", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap ToolImportEllipse {
            get {
                object obj = ResourceManager.GetObject("ToolImportEllipse", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap ToolImportFreeLine {
            get {
                object obj = ResourceManager.GetObject("ToolImportFreeLine", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap ToolImportGDBar_N {
            get {
                object obj = ResourceManager.GetObject("ToolImportGDBar_N", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap ToolImportImage {
            get {
                object obj = ResourceManager.GetObject("ToolImportImage", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap ToolImportLine {
            get {
                object obj = ResourceManager.GetObject("ToolImportLine", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap ToolImportNumbering_N {
            get {
                object obj = ResourceManager.GetObject("ToolImportNumbering_N", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap ToolImportOtf {
            get {
                object obj = ResourceManager.GetObject("ToolImportOtf", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap ToolImportPolygon {
            get {
                object obj = ResourceManager.GetObject("ToolImportPolygon", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap ToolImportPolyLine {
            get {
                object obj = ResourceManager.GetObject("ToolImportPolyLine", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap ToolImportRectangle {
            get {
                object obj = ResourceManager.GetObject("ToolImportRectangle", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap ToolImportSelect {
            get {
                object obj = ResourceManager.GetObject("ToolImportSelect", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap ToolImportTable {
            get {
                object obj = ResourceManager.GetObject("ToolImportTable", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap ToolImportText {
            get {
                object obj = ResourceManager.GetObject("ToolImportText", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap ToolLayoutBack {
            get {
                object obj = ResourceManager.GetObject("ToolLayoutBack", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap ToolLayoutBackward {
            get {
                object obj = ResourceManager.GetObject("ToolLayoutBackward", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap ToolLayoutCenterX {
            get {
                object obj = ResourceManager.GetObject("ToolLayoutCenterX", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap ToolLayoutCenterY {
            get {
                object obj = ResourceManager.GetObject("ToolLayoutCenterY", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap ToolLayoutForward {
            get {
                object obj = ResourceManager.GetObject("ToolLayoutForward", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap ToolLayoutFront {
            get {
                object obj = ResourceManager.GetObject("ToolLayoutFront", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap ToolLayoutGroup {
            get {
                object obj = ResourceManager.GetObject("ToolLayoutGroup", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap ToolLayoutLock {
            get {
                object obj = ResourceManager.GetObject("ToolLayoutLock", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap ToolLayoutLockPosition {
            get {
                object obj = ResourceManager.GetObject("ToolLayoutLockPosition", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap ToolLayoutUngroup {
            get {
                object obj = ResourceManager.GetObject("ToolLayoutUngroup", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap ToolLayoutUnlock {
            get {
                object obj = ResourceManager.GetObject("ToolLayoutUnlock", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap ToolMainDelete {
            get {
                object obj = ResourceManager.GetObject("ToolMainDelete", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap ToolMainEnlarge {
            get {
                object obj = ResourceManager.GetObject("ToolMainEnlarge", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap ToolMainRedo {
            get {
                object obj = ResourceManager.GetObject("ToolMainRedo", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap ToolMainReduce {
            get {
                object obj = ResourceManager.GetObject("ToolMainReduce", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap ToolMainUndo {
            get {
                object obj = ResourceManager.GetObject("ToolMainUndo", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap ToolMainViewAll {
            get {
                object obj = ResourceManager.GetObject("ToolMainViewAll", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap ToolMainViewLabel {
            get {
                object obj = ResourceManager.GetObject("ToolMainViewLabel", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap ToolMainViewSheet {
            get {
                object obj = ResourceManager.GetObject("ToolMainViewSheet", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   ToolMenuViewLableTitle という類似した名前の型を検索します。
        /// </summary>
        internal static string ToolMenuViewLableTitle {
            get {
                return ResourceManager.GetString("ToolMenuViewLableTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ToolMenuViewSheetTitle という類似した名前の型を検索します。
        /// </summary>
        internal static string ToolMenuViewSheetTitle {
            get {
                return ResourceManager.GetString("ToolMenuViewSheetTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap toolSelectContain {
            get {
                object obj = ResourceManager.GetObject("toolSelectContain", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap toolSelectIntersect {
            get {
                object obj = ResourceManager.GetObject("toolSelectIntersect", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap toolStripQueryOff {
            get {
                object obj = ResourceManager.GetObject("toolStripQueryOff", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap tt {
            get {
                object obj = ResourceManager.GetObject("tt", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap ttc {
            get {
                object obj = ResourceManager.GetObject("ttc", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap Typal_Arc_01 {
            get {
                object obj = ResourceManager.GetObject("Typal_Arc_01", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap Typal_Arc_02 {
            get {
                object obj = ResourceManager.GetObject("Typal_Arc_02", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap Typal_Circle_01 {
            get {
                object obj = ResourceManager.GetObject("Typal_Circle_01", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap Typal_Circle_02 {
            get {
                object obj = ResourceManager.GetObject("Typal_Circle_02", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap Typal_Curve_01 {
            get {
                object obj = ResourceManager.GetObject("Typal_Curve_01", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap Typal_Curve_02 {
            get {
                object obj = ResourceManager.GetObject("Typal_Curve_02", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap Typal_Curve_03 {
            get {
                object obj = ResourceManager.GetObject("Typal_Curve_03", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap Typal_Line_01 {
            get {
                object obj = ResourceManager.GetObject("Typal_Line_01", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap Typal_Line_02 {
            get {
                object obj = ResourceManager.GetObject("Typal_Line_02", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap Typal_Line_03 {
            get {
                object obj = ResourceManager.GetObject("Typal_Line_03", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   UpdateRepmodeColumn という類似した名前の型を検索します。
        /// </summary>
        internal static string UpdateRepmodeColumn {
            get {
                return ResourceManager.GetString("UpdateRepmodeColumn", resourceCulture);
            }
        }
        
        /// <summary>
        ///   部単位 という類似した名前の型を検索します。
        /// </summary>
        internal static System.Drawing.Bitmap 部単位 {
            get {
                object obj = ResourceManager.GetObject("部単位", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
    }
}
