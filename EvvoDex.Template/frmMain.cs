/*
 * Builds the per-user, per-product folder paths and file-name rules for the running product,
 * chosen by switching on Program.pType and filled from resource strings. The path getters create
 * each missing folder level as they go, so reading a path also makes it exist. Temporary files sit
 * under the system temp folder in a company subfolder, then a subfolder named by the active
 * document's GUID, so each open document gets its own area. The Clear methods delete at three
 * scopes (image files, one document's folder, the whole company temp folder) and swallow all
 * errors.
 */
using System;
using System.IO;

using EvvoDex.Core.Common;


namespace EvvoDex.Template
{
    /// <summary>
    /// Holds one shared TraceSource for this assembly's diagnostic output.
    /// </summary>
    public class Trace
    {
        public Trace()
            : base()
        {
        }

        /// <summary>
        /// With SourceLevels.Warning the source's switch lets through only Warning, Error and
        /// Critical events, so Information or Verbose calls are filtered out.
        /// </summary>
        public static System.Diagnostics.TraceSource Template = new System.Diagnostics.TraceSource("Template_TraceSource", System.Diagnostics.SourceLevels.Warning);
    }


    /// <summary>
    /// ファイル・フォルダ等の取得を行うクラス
    /// </summary>
    public class Folder
    {
        /// <summary>
        /// 会社名
        /// </summary>
        /// <remarks></remarks>
        public static string CompanyName
        {
            get {
                return EvvoDex.Template.Properties.Resources.CompanyName;
            }
        }

        /// <summary>
        /// ADL毎に異なるフォルダー名（会社を指定するフォルダ）
        /// </summary>
        /// <remarks></remarks>
        public static string AppDataFolderName
        {
            get
            {
                return Folder.GetProductFolderName();
            }
        }

        /// <summary>
        /// 各種出力フォルダ名取得
        /// </summary>
        /// <returns></returns>
        /// <remarks></remarks>
        private static string GetProductFolderName()
        {
            string ret = string.Empty;
            // A product type matching none of the four cases returns an empty string, so paths
            // built from it end in a bare separator.
            switch (Program.pType)
            {
                case PRODUCT_TYPE.LABEL_CREATE_SE:
                    ret = EvvoDex.Template.Properties.Resources.ProductName_SE;
                    break;

                case PRODUCT_TYPE.LABEL_CREATE_LITE:
                    ret = EvvoDex.Template.Properties.Resources.ProductName_LITE;
                    break;
                case PRODUCT_TYPE.CARD_SE:
                    ret = EvvoDex.Template.Properties.Resources.ProductName_Card_SE;
                    break;
                case PRODUCT_TYPE.CARD_LITE:
                    ret = EvvoDex.Template.Properties.Resources.ProductName_Card_LITE;
                    break;
            }
            return ret;
        }

        /// <summary>
        /// 履歴用フォルダー名
        /// </summary>
        public static string HistoryHeader
        {
            get
            {
                return GetHistoryName();
            }
        }

        /// <summary>
        /// 履歴用ヘッダー名取得
        /// </summary>
        /// <returns></returns>
        /// <remarks></remarks>
        private static string GetHistoryName()
        {
            string ret = String.Empty;
            // Each of the four product types has its own history header resource; any other value
            // yields an empty string.
            switch (Program.pType)
            {
                case PRODUCT_TYPE.LABEL_CREATE_SE:
                    ret = EvvoDex.Template.Properties.Resources.HistoryHeader_Label_SE;
                    break;

                case PRODUCT_TYPE.LABEL_CREATE_LITE:
                    ret = EvvoDex.Template.Properties.Resources.HistoryHeader_Label_LITE;
                    break;
                case PRODUCT_TYPE.CARD_SE:
                    ret = EvvoDex.Template.Properties.Resources.HistoryHeader_Card_SE;
                    break;
                case PRODUCT_TYPE.CARD_LITE:
                    ret = EvvoDex.Template.Properties.Resources.HistoryHeader_Card_LITE;
                    break;
            }
            return ret;
        }

        
        /// <summary>
        /// ADL毎に違わないフォルダー名（製品を指定するフォルダ）
        /// </summary>
        /// <remarks></remarks>
        public static string ProductCommonName
        {
            get {
                return GetProductCommonName();
            }
        }

        /// <summary>
        /// 製品別のフォルダ名を取得
        /// </summary>
        /// <returns></returns>
        private static string GetProductCommonName()
        {
            string ret = String.Empty;
            // SE and LITE of the same family share one folder name, unlike AppDataFolderName,
            // which differs per edition.
            switch (Program.pType)
            {
                case PRODUCT_TYPE.LABEL_CREATE_SE:
                case PRODUCT_TYPE.LABEL_CREATE_LITE:
                    ret = EvvoDex.Template.Properties.Resources.DocumentFolderName;
                    break;

                case PRODUCT_TYPE.CARD_SE:
                case PRODUCT_TYPE.CARD_LITE:
                    ret = EvvoDex.Template.Properties.Resources.ImageCreateCustomFolder;
                    break;
            }
            return ret;
        }

        /// <summary>
        /// 拡張子を取得
        /// </summary>
        /// <returns></returns>
        /// <remarks></remarks>
        public static string GetExtention()
        {
            string ret = String.Empty;
            // Extensions, like folder names, are shared per family: both label editions return
            // LabelCreateDoc_Ext and both card editions ImageCreateDoc_Ext.
            switch (Program.pType)
            {
                case PRODUCT_TYPE.LABEL_CREATE_SE:
                case PRODUCT_TYPE.LABEL_CREATE_LITE:
                    ret = EvvoDex.Template.Properties.Resources.LabelCreateDoc_Ext;
                    break;

                case PRODUCT_TYPE.CARD_SE:
                case PRODUCT_TYPE.CARD_LITE:
                    ret = EvvoDex.Template.Properties.Resources.ImageCreateDoc_Ext;
                    break;
            }
            return ret;
        }

        /// <summary>
        /// 製品毎のフォルダー名。（履歴）
        /// </summary>
        /// <remarks></remarks>
        public static string DocumentFolderName
        {
            get
            {
                // Returns the same value as ProductCommonName.
                return GetProductCommonName();
            }
        }

        /// <summary>
        /// ユーザーAPPDATA内の指定フォルダーへのパスを返す（ユーザー毎）
        /// ※APPDATAへのパスの前後に「¥」は付けない
        /// </summary>
        /// <returns>A string of Path</returns>
        /// <remarks></remarks>
        public static string UserAppDataPath
        {
            get
            {
                // Example: with pType LABEL_CREATE_SE this yields the roaming ApplicationData
                // folder, then CompanyName, then the ProductName_SE resource, joined by separators
                // with no trailing one.
                string p = System.Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData);

                p += Path.DirectorySeparatorChar;
                p += Folder.CompanyName;
                // The company folder is created before the product name is appended, because each
                // level is checked and created separately.
                if (!Directory.Exists(p))
                {
                    Directory.CreateDirectory(p);
                }

                p += Path.DirectorySeparatorChar;
                p += Folder.AppDataFolderName;

                if (!Directory.Exists(p))
                {
                    Directory.CreateDirectory(p);
                }

                return p;
            }
        }

        //V1.2.1:カスタム用紙の保存フォルダパス
        public static string CustomPaperPath
        {
            get
            {
                string p = System.Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData);

                p += Path.DirectorySeparatorChar;
                p += Folder.CompanyName;
                if (!Directory.Exists(p))
                {
                    Directory.CreateDirectory(p);
                }

                p += Path.DirectorySeparatorChar;
                // The second level comes from UtilityResource.GetProductName rather than
                // AppDataFolderName, so this path can differ from UserAppDataPath.
                p += UtilityResource.GetProductName();
                if (!Directory.Exists(p))
                {
                    Directory.CreateDirectory(p);
                }
                return p;
            }
        }


        /// <summary>
        /// ユーザーマイドキュメントフォルダーを取得（ユーザー毎）
        /// ドキュメントへのパスの前後に「¥」は付けない
        /// </summary>
        /// <value></value>
        /// <returns></returns>
        /// <remarks></remarks>
        public static string UserDocumentPath
        {
            get
            {
                // SpecialFolder.Personal is the user's Documents folder; the second level is the
                // family-wide DocumentFolderName, so SE and LITE of one family share it.
                string p = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal);

                p += Path.DirectorySeparatorChar;
                p += Folder.CompanyName;
                if (!Directory.Exists(p))
                {
                    Directory.CreateDirectory(p);
                }

                p += Path.DirectorySeparatorChar;
                p += Folder.DocumentFolderName;
                if (!Directory.Exists(p))
                {
                    Directory.CreateDirectory(p);
                }

                return p;
            }
        }

        //V1.1.0　一時ファイル用
        public static string TemporaryFolderPath
        {
            get
            {
                //フォルダ名を(会社名 + 現行ドキュメントGUID)とする
                string path = System.IO.Path.Combine(System.IO.Path.GetTempPath(), Folder.CompanyName);

                // With no active document there is no GUID level and no product level, so the bare
                // company temp folder is returned.
                if (Common.AppShareCommand.activeDoc == null)
                {
                    // Files are written straight into it, so it must exist here too.
                    Directory.CreateDirectory(path);
                    return path;
                }

                // The GUID level keeps each document's temporary files apart, and
                // ClearTemporaryFolder deletes exactly this level.
                path = System.IO.Path.Combine(path, Common.AppShareCommand.activeDoc.MyGuid.ToString());

                if (!Directory.Exists(path))
                {
                    Directory.CreateDirectory(path);
                }

                path += Path.DirectorySeparatorChar;
                // The product level sits inside the GUID folder, so deleting the GUID folder also
                // removes it.
                path += Folder.AppDataFolderName;

                if (!Directory.Exists(path))
                {
                    Directory.CreateDirectory(path);
                }

                return path;
            }
        }

        public static string TemporaryImageFolderPath
        {
            get
            {
                // Reading TemporaryFolderPath first creates every parent level, so only the
                // "image" level needs checking here.
                string path = System.IO.Path.Combine(TemporaryFolderPath, "image");
                if (!System.IO.Directory.Exists(path))
                {
                    System.IO.Directory.CreateDirectory(path);
                }
                return path;
            }
        }

        #region "ClearFolder"

        /// <summary>
        /// 一時ファイルを消す
        /// </summary>
        /// <remarks></remarks>
        public static void ClearTemporaryImageFolder()
        {
            // This read is outside the try, so errors creating the folders reach the caller.
            string _tmpFolderPath = TemporaryImageFolderPath;
            
            try
            {
                // Only files directly in the folder are removed; subfolders are left. An exception
                // on one file ends the loop, and the files not yet reached stay.
                foreach (string file in Directory.GetFiles(_tmpFolderPath, "*.*"))
                {
                    System.IO.FileInfo fileInfo = new System.IO.FileInfo(file);
                    // FileInfo.Delete fails on a read-only file, so the attribute is reset to
                    // Normal first.
                    if ((fileInfo.Attributes & System.IO.FileAttributes.ReadOnly) == System.IO.FileAttributes.ReadOnly)
                    {
                        fileInfo.Attributes = System.IO.FileAttributes.Normal;
                    }
                    fileInfo.Delete();
                }
                
            }
            catch
            {
            }
        }

        public static void ClearTemporaryFolder()
        {
            try
            {

                string path = System.IO.Path.Combine(System.IO.Path.GetTempPath(), Folder.CompanyName);
                // Without an active document there is no GUID folder to target, so nothing is
                // deleted.
                if (Common.AppShareCommand.activeDoc == null)
                {
                    return;
                }
                path = System.IO.Path.Combine(path, Common.AppShareCommand.activeDoc.MyGuid.ToString());

                if (System.IO.Directory.Exists(path))
                {
                    // The recursive delete removes the document's product and image subfolders as
                    // well; failures, such as a file still open, are ignored by the empty catch.
                    System.IO.Directory.Delete(path, true);
                }
            }
            catch { }
        }


        //一時フォルダを丸ごと削除する
        internal static void ClearAllTempFolder()
        {
            try
            {
                // Deletes the company temp folder, including every document's GUID folder, not
                // only the active one.
                string path = System.IO.Path.Combine(System.IO.Path.GetTempPath(), Folder.CompanyName);

                if (System.IO.Directory.Exists(path))
                {
                    System.IO.Directory.Delete(path, true);
                }
            }
            catch
            {
            }
        }

        #endregion "ClearFolder"

        internal static bool CheckFileExtention(string pathName)
        {
            string ext = System.IO.Path.GetExtension(pathName);
            // The extension is upper-cased before comparison and includes its leading dot, as
            // returned by Path.GetExtension.
            if (ext.ToUpper() == GetExtention())
            {
                return true;
            }
            else if (ext.ToUpper() == EvvoDex.Template.Properties.Resources.LabelPro1_Document_Ext)
            {
                // The LabelPro1 document extension is accepted only by the two label editions.
                if (Program.pType == PRODUCT_TYPE.LABEL_CREATE_SE || Program.pType == PRODUCT_TYPE.LABEL_CREATE_LITE)
                {
                    return true;
                }
            }
            else if (ext.ToUpper() == EvvoDex.Template.Properties.Resources.ImageCreateDBL_Document_Ext || 
                    ext.ToUpper() == EvvoDex.Template.Properties.Resources.ImageCreate2_Document_Ext)
            {
                // Example: with pType CARD_LITE, a file with the ImageCreate2 extension matches
                // this branch but fails the test, so the method returns false; only CARD_SE
                // accepts these two extensions.
                if (Program.pType == PRODUCT_TYPE.CARD_SE)
                {
                    return true;
                }
            }
            return false;
        }
    }
}
