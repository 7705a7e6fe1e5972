/*
 * Loads and saves design documents for the running product, choosing the extension, dialog filter
 * and serializer from Program.pType and from the path's extension. LoadDocumentFile opens the file
 * and asks GetFormatType which reader to use: NewFormatFileRead tries binary and then SOAP, while
 * OldFormatFileRead either converts another product's file through FileConverter or reads SOAP.
 * Both readers close the stream they are given. SaveDocumentFile writes to a temporary file first
 * and then replaces or copies it over the target, keeping a backup copy to roll back to. Each
 * formatter that reads a document here uses DocumentTypeBinder, which limits the types that may be
 * rebuilt.
 */
using EvvoDex.Core.Common;
using System;
using System.Diagnostics;
using System.Drawing.Imaging;
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.Runtime.Serialization.Formatters.Soap;
using System.Security.Principal;
using EvvoDex.Template.FileConverters;
using EvvoDex.Template.Properties;

namespace EvvoDex.Template.Documents
{
    /// <summary>
    /// Holds no state of its own; its results depend on Program.pType, the application settings and
    /// the resources, so the same path can be classified differently under another product type.
    /// </summary>
    public static class Files
    {
        /// <summary>
        /// Format used for files with the product's own extension; the setting is read on every
        /// access.
        /// </summary>
        public static FileFormatType FormatType
        {
            get { return Properties.Settings.Default.Document_FileFormat; }
        }

        /// <summary>
        /// 拡張子取得
        /// </summary>
        /// <returns>拡張子</returns>
        public static string GetDocExtension()
        {
            string ext = string.Empty;
            // Label products use the L setting and card products the C setting; any other product
            // gets an empty string, which no real extension equals.
            switch (Program.pType)
            {
                case PRODUCT_TYPE.LABEL_CREATE_SE:
                case PRODUCT_TYPE.LABEL_CREATE_LITE:
                    ext = Properties.Settings.Default.Document_LFileExtension;
                    break;
                case PRODUCT_TYPE.CARD_SE:
                case PRODUCT_TYPE.CARD_LITE:
                    ext = Properties.Settings.Default.Document_CFileExtension;
                    break;
                default:
                    break;
            }
            return ext;
        }

        /// <summary>
        /// プリント拡張子取得
        /// </summary>
        /// <returns>拡張子</returns>
        public static string GetPrintDocExtension()
        {
            string ext = string.Empty;
            // Same product split as GetDocExtension, but for the separate print-file extension
            // settings.
            switch (Program.pType)
            {
                case PRODUCT_TYPE.LABEL_CREATE_SE:
                case PRODUCT_TYPE.LABEL_CREATE_LITE:
                    ext = Properties.Settings.Default.Document_LPrintFile_Extension;
                    break;
                case PRODUCT_TYPE.CARD_SE:
                case PRODUCT_TYPE.CARD_LITE:
                    ext = Properties.Settings.Default.Document_CPrintFile_Extension;
                    break;
                default:
                    break;
            }
            return ext;
        }

        /// <summary>
        /// 名前を付けて保存ダイアログのフィルタ文字列取得
        /// </summary>
        /// <returns>フィルタ文字列</returns>
        public static string GetSaveFilter()
        {
            string format = string.Empty;
            // Returns the save-dialog filter resource for the product family, or an empty string
            // for other products.
            switch (Program.pType)
            {
                case PRODUCT_TYPE.LABEL_CREATE_SE:
                case PRODUCT_TYPE.LABEL_CREATE_LITE:
                    format = Resources.DialogSaveLDocumentFilter;
                    break;
                case PRODUCT_TYPE.CARD_SE:
                case PRODUCT_TYPE.CARD_LITE:
                    format = Resources.DialogSaveCDocumentFilter;
                    break;
                default:// その他
                    break;
            }

            return format;
        }

        /// <summary>
        /// 開くダイアログのフィルタ文字列取得
        /// </summary>
        public static string GetOpenFilter()
        {
            string format = string.Empty;

            // Open-dialog counterpart of GetSaveFilter; IsAcceptableFile applies the extension
            // rules that go with these filters.
            switch (Program.pType)
            {
                case PRODUCT_TYPE.LABEL_CREATE_SE:
                case PRODUCT_TYPE.LABEL_CREATE_LITE:
                    format = Resources.DialogOpenLDocumentFilter;
                    break;
                case PRODUCT_TYPE.CARD_SE:
                case PRODUCT_TYPE.CARD_LITE:
                    format = Resources.DialogOpenCDocumentFilter;
                    break;
                default:
                    break;
            }
            return format;
        }

        /// <summary>
        /// ファイル形式の取得
        /// </summary>
        /// <param name="pathName">パス名</param>
        /// <returns>ファイル形式</returns>
        public static FileFormatType GetFormatType(string pathName)
        {
            // A null or empty path throws ArgumentNullException; an invalid path character or a
            // missing extension throws ArgumentException, so callers must pass a full file name.
            if (string.IsNullOrEmpty(pathName))
                throw new ArgumentNullException();

            char[] invalidChars = Path.GetInvalidPathChars();
            foreach (char invalidChar in invalidChars)
                if (pathName.IndexOf(invalidChar) >= 0)
                    throw new ArgumentException();

            // 拡張子の取得
            string ext = Path.GetExtension(pathName);

            if (string.IsNullOrEmpty(ext))
                throw new ArgumentException();

            // Path.GetExtension keeps the dot and the comparison is case-sensitive, so the setting
            // must be stored with its dot and in upper case; "a.abc" becomes ".ABC". Any other
            // extension, foreign product files included, yields Text, which sends loading to the
            // legacy reader and saving to SOAP.
            if (ext.ToUpper().Equals(GetDocExtension()))
                return FormatType;
            return FileFormatType.Text;
        }

        /// <summary>
        /// アプリケーションのソフトであるか
        /// </summary>
        /// <param name="pathName">ファイル名</param>
        /// <param name="fType">ファイルTYPE</param>
        public static bool IsFriendFileType(string pathName, ref int fType)
        {
            // Accepts all three foreign extensions whatever the product type, unlike
            // IsAcceptableFile.
            string ext = Path.GetExtension(pathName).ToUpper();

            // The list order matters: fType becomes 0, 1 or 2 by position, or -1 when there is no
            // match, and OldFormatFileRead passes that index to FileConverter.Convert as the
            // source kind.
            List<string> extL = new List<string> { Properties.Resources.LabelPro1_Document_Ext, Properties.Resources.ImageCreate2_Document_Ext, Properties.Resources.ImageCreateDBL_Document_Ext };

            //indexOf
            fType = extL.IndexOf(ext);
            //contains
            return extL.Contains(ext);
        }

        /// <summary>
        /// 指定されたファイルを開く
        /// </summary>
        /// <param name="pathName">ファイルのパス</param>
        /// <returns>フォーム配置設計図</returns>
        public static Document LoadDocumentFile(string pathName)
        {
            string message = string.Empty;
            // Passes no PropertyManager, so the group check in OldFormatFileRead is skipped, and
            // the error message is dropped.
            return LoadDocumentFile(pathName, ref message, null);
        }

        /// <summary>
        /// 指定されたファイルを開く
        /// </summary>
        /// <param name="pathName">ファイルのパス</param>
        /// <param name="message">メッセージ</param>
        /// <param name="pManager">ＰＭ</param>
        /// <returns>フォーム配置設計図</returns>
        public static Document LoadDocumentFile(string pathName, ref string message, PropertyManager pManager)
        {
            // If the open fails, message takes the exception text and the warning is traced; fs
            // stays null, so no reader runs and the method returns null.
            FileStream fs = null;
            try
            {
                fs = new FileStream(pathName, FileMode.Open, FileAccess.Read, FileShare.Read);
            }
            catch (Exception ex)
            {
                message = ex.Message;
                Trace.Template.TraceData(TraceEventType.Warning, 0, ex);
            }

            Document doc = null;

            // A path with no extension makes GetFormatType throw here, and that exception reaches
            // the caller instead of being turned into a message.
            if (fs != null && fs.CanRead)
            {
                // pathNameの拡張子によって読み込み形式を変更する
                FileFormatType type = GetFormatType(pathName);
                if (type == FileFormatType.Text)
                {
                    // 旧形式の場合
                    doc = OldFormatFileRead(pManager, pathName, fs, ref message);
                }
                else
                {
                    //新形式読み込み
                    doc = NewFormatFileRead(pManager, pathName, fs, ref message);
                }
            }

            // Only a successful read sets the path and display name and clears IsModified, so a
            // freshly opened document is not treated as unsaved.
            if (doc != null)
            {
                doc.PathName = pathName;
                doc.Name = Path.GetFileName(pathName);
                doc.IsModified = false;
            }

            return doc;
        }

        /// <summary>
        /// 新形式のファイルを読み込む
        /// </summary>
        /// <param name="pManager">属性管理者</param>
        /// <param name="pathName">パス名</param>
        /// <param name="fs">入力ストリーム</param>
        /// <param name="message">メッセージ</param>
        /// <returns>フォーム配置設計図</returns>
        private static Document NewFormatFileRead(PropertyManager pManager, string pathName, FileStream fs, ref string message)
        {
            // The caller's stream is read here and always closed in the finally block;
            // LoadDocumentFile never closes it itself.
            Document doc = null;
            FileStream fs1 = null;
            // Clears any earlier text, so after a successful read message is empty.
            message = string.Empty;
            try
            {
                BinaryFormatter binFmt = new BinaryFormatter();
                binFmt.Binder = new DocumentTypeBinder();
                // Binary is tried first; if it throws for any reason, the catch below falls back
                // to SOAP.
                doc = (Document)binFmt.Deserialize(fs);
            }
            catch
            {
                try
                {
                    // ファイルを読み込む用のストリーム
                    fs1 = new FileStream(pathName, FileMode.Open, FileAccess.Read, FileShare.Read);

                    if (fs1 != null && fs1.CanRead)
                    {
                        // SOAP読み込みのためのクラス
                        SoapFormatter soapFmt = new SoapFormatter();
                        soapFmt.Binder = new DocumentTypeBinder();
                        doc = (Document)soapFmt.Deserialize(fs1);
                    }
                }
                catch (Exception ex)
                {
                    // A fixed text meant for display when neither binary nor SOAP can read the
                    // file; the exception itself goes only to the trace.
                    message =
                           "このファイルを認識できません。"
                         + "\r\n"
                         + "\r\n"
                         + "作成したアプリケーションバージョンが異なるか、"
                         + "\r\n"
                         + "作成したアプリケーションが異なるか、"
                         + "\r\n"
                         + "ファイルが壊れている可能性があります。"
                         + "\r\n"
                         + "\r\n"
                         + "最新のバージョンは、ケストレルワークスホームページをご覧ください。";
                    Trace.Template.TraceData(TraceEventType.Warning, 0, ex);

                    if (doc != null)
                    {
                        doc.Dispose();
                        doc = null;
                    }
                }
            }
            finally
            {
                // Closes both the caller's stream and the fallback stream, whichever path was
                // taken.
                if (fs != null)
                    fs.Close();

                if (fs1 != null)
                    fs1.Close();
            }
            return doc;
        }

        /// <summary>
        /// 旧形式のファイルを読み込む
        /// </summary>
        /// <param name="pathName">パス名</param>
        /// <param name="fs">入力ストリーム</param>
        /// <param name="message">メッセージ</param>
        /// <returns>フォーム配置設計図</returns>
        private static Document OldFormatFileRead(PropertyManager pManager, string pathName, FileStream fs, ref string message)
        {
            Document doc = null;
            try
            {

                // fType receives the converter index from IsFriendFileType; it stays unused when
                // the file is not a foreign product file.
                int fType = 0;
                if (IsFriendFileType(pathName, ref fType))
                {
                    FileConverter converter = new FileConverter();
                    int errCode = 0;
                    // Converter failures come back as FileConverterException and are mapped to
                    // messages in the first catch.
                    doc = converter.Convert(fs, fType, ref errCode);
                    if (pManager != null)
                    {
                        // Assumes the converted document has at least one page; when the first
                        // page's paper group is unknown to the PropertyManager,
                        // CheckAddGroupView(true) is called.
                        if (!pManager.CheckExistGroup(doc.Pages[0].Paper.GroupName))
                        {
                            pManager.CheckAddGroupView(true);
                        }
                    }
                }
                else
                {
                    //ソフトウエアが違う場合
                    // ファイルの読み込みのためのクラスを読み込み
                    SoapFormatter fmt = new SoapFormatter();
                    fmt.Binder = new DocumentTypeBinder();
                    // Files that are neither foreign product files nor carry the product's own
                    // extension are read as SOAP through the same binder.
                    doc = (Document)fmt.Deserialize(fs);
                }
            }
            catch (FileConverterException ex)
            {
                // Each known converter code maps to a resource message; codes not listed leave
                // message as the caller passed it.
                switch (ex.errCode)
                {
                    case ErrorCode.NoError:
                        message = "ErrorCode.NoError thrown";
                        break;
                    case ErrorCode.UnKnown:
                        message = Resources.Message_UnknownError;
                        break;
                    case ErrorCode.FormType_Free:
                        message = Resources.Message_FormTypeFree;
                        break;
                    case ErrorCode.FormType_Repeat:
                        message = Resources.Message_FormTypeRepeat;
                        break;
                    case ErrorCode.NotSupportFormat:
                        message = Resources.Message_NotSupportFormat;
                        break;
                    case ErrorCode.DifferentLabelDesign:
                        message = Resources.Message_DifferentLabelDesign;
                        break;
                    default:
                        break;
                }
                // Disposes any partly built document so that every failure returns null.
                if (doc != null)
                {
                    doc.Dispose();
                    doc = null;
                }
            }
            catch (Exception ex)
            {
                // Any other failure, including a binder rejection during SOAP reading, is reported
                // as a damaged file.
                message = Resources.Message_DamagedFile;
                Trace.Template.TraceData(TraceEventType.Warning, 0, ex);
                if (doc != null)
                {
                    doc.Dispose();
                    doc = null;
                }
            }
            finally
            {
                // 入力ストリームを閉じる
                if (fs != null)
                    fs.Close();
            }
            return doc;
        }

        /// <summary>
        /// 指定されたパス名でファイルを保存する
        /// </summary>
        /// <param name="pathName">パス名</param>
        /// <param name="document">フォーム配置設計図</param>
        /// <returns>True:成功 False:失敗</returns>
        public static bool SaveDocumentFile(string pathName, Document document)
        {
            if (string.IsNullOrEmpty(pathName))
                throw new ArgumentNullException();

            if (document == null)
                throw new ArgumentNullException();

            bool ret = true;

            // Two distinct random names in the temporary folder: tmpName receives the new content
            // and bakName receives the old target during replacement.
            string tmpName = Folder.TemporaryFolderPath + "\\" + Path.GetRandomFileName();
            string bakName = Folder.TemporaryFolderPath + "\\" + Path.GetRandomFileName();

            try
            {
                // pathName の拡張子によって保存形式を決定する
                FileFormatType type = GetFormatType(pathName);

                // The target file is not touched until serialization to the temporary file has
                // finished, so a serializer failure leaves the existing file as it was.
                using (FileStream fs = new FileStream(tmpName, FileMode.Create, FileAccess.Write, FileShare.None))
                {
                    // The format follows GetFormatType: with FormatType set to Binary, "x.ABC"
                    // (the product's extension) is written in binary, while any other extension
                    // gets Text and is written as SOAP. DL is written as SOAP as well.
                    switch (type)
                    {
                        case FileFormatType.Text: // 旧形式の場合
                            SoapFormatter softfmt = new SoapFormatter();
                            softfmt.Serialize(fs, document);                            
                            break;
                        case FileFormatType.Binary: // 新形式の場合
                            BinaryFormatter binFmt = new BinaryFormatter();
                            binFmt.Serialize(fs, document);
                            break;
                        case FileFormatType.DL:     // DLの場合
                            SoapFormatter dlfmt = new SoapFormatter();
                            dlfmt.Serialize(fs, document);
                            break;
                        default:
                            // Any other format value throws, and the catch below reports the save
                            // as failed.
                            throw new NotSupportedException();
                    }
                }

                if (File.Exists(pathName))
                {
                    try
                    {
                        // File.Replace moves the temporary file into place and the old target to
                        // bakName in one call.
                        File.Replace(tmpName, pathName, bakName);
                    }
                    catch
                    {
                        // If Replace throws, the target is copied to the backup first and then
                        // overwritten with the temporary file.
                        File.Copy(pathName, bakName, true);
                        try
                        {
                            File.Copy(tmpName, pathName, true);
                        }
                        catch
                        {
                            // If overwriting fails, the target is restored from the backup and the
                            // throw sends control to the failure handler so that false is
                            // returned.
                            File.Copy(bakName, pathName, true);
                            throw new Exception();
                        }
                    }
                }
                else
                {
                    // With no existing target, a plain copy is enough; the temporary file is
                    // deleted right away.
                    File.Copy(tmpName, pathName);
                    File.Delete(tmpName);
                }
            }
            catch (Exception ex)
            {
                Trace.Template.TraceData(TraceEventType.Warning, 0, ex);
                // Shows a modal error box on every failure, so callers only need to check the
                // return value.
                System.Windows.Forms.MessageBox.Show("デザインファイルの保存に失敗しました。",
                            Resources.Message_Error,
                            System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                ret = false;
            }
            finally
            {
                try
                {
                    // Both temporary names are removed on every path, so no backup survives a
                    // successful save; File.Delete ignores missing files, and any other cleanup
                    // error is swallowed so it cannot change the result.
                    File.Delete(tmpName);
                    File.Delete(bakName);
                }
                catch { }
            }
            
            return ret;
        }

        /// <summary>
        /// 開くダイアログで指定可能かどうか
        /// </summary>
        /// <param name="filePath">ファイルパス</param>
        /// <returns>True:可 False:否</returns>
        public static bool IsAcceptableFile(string filePath)
        {
            // Images are checked first, then the product's own extension, then only the foreign
            // extensions of the same family: label products accept one, card products accept two.
            if (IsImageFile(filePath))
                return true;

            string fileExt = Path.GetExtension(filePath);
            if (string.IsNullOrEmpty(fileExt))
                return false;

            string upperFileExt = fileExt.ToUpper();

            if (upperFileExt.Equals(GetDocExtension()))
                return true;

            switch (Program.pType)
            {
                case PRODUCT_TYPE.LABEL_CREATE_SE:
                case PRODUCT_TYPE.LABEL_CREATE_LITE:
                    if (upperFileExt.Equals(Resources.LabelPro1_Document_Ext))
                        return true;
                    break;
                case PRODUCT_TYPE.CARD_SE:
                case PRODUCT_TYPE.CARD_LITE:
                    if (upperFileExt.Equals(Resources.ImageCreate2_Document_Ext) ||
                        upperFileExt.Equals(Resources.ImageCreateDBL_Document_Ext))
                        return true;
                    break;
                default:
                    break;
            }
            return false;
        }

        /// <summary>
        /// 画像ファイルかどうか
        /// </summary>
        /// <param name="filePath">ファイルパス</param>
        /// <returns>True:画像 False:否</returns>
        public static bool IsImageFile(string filePath)
        {
            // Label Lite never opens images, so every image path is refused there.
            if (Program.pType == PRODUCT_TYPE.LABEL_CREATE_LITE)
                return false;

            string fileExt = Path.GetExtension(filePath);
            if (string.IsNullOrEmpty(fileExt))
                return false;

            // On Card SE, ".LDT" files are treated as images before the codec lookup.
            if (Program.pType == PRODUCT_TYPE.CARD_SE && CheckSpecialFile(filePath))
                return true;

            string upperFileExt = fileExt.ToUpper();
            // GDI+ decoders list extensions as "*.BMP;*.DIB;*.RLE", so "a.png" becomes "*.PNG"
            // before it is compared with each entry.
            upperFileExt = "*" + upperFileExt;
            ImageCodecInfo[] ary = ImageCodecInfo.GetImageDecoders();
            foreach (ImageCodecInfo icodec in ary)
            {
                string[] exts = icodec.FilenameExtension.Split(';');
                foreach (string ext2 in exts)
                {
                    if (ext2 == upperFileExt)
                        return true;
                }
            }
            return false;
        }

        /// <summary>
        /// ファイルパスの相対パスを絶対パスに変更する
        /// </summary>
        /// <param name="relativePath">相対パス</param>
        /// <param name="currentPath">配置表ファイルパス</param>
        /// <returns>絶対パス</returns>
        public static string ChangeFullPath(string relativePath, string currentPath)
        {
            // An empty string is returned unchanged; otherwise relativePath is resolved against
            // the document's path.
            if (relativePath == string.Empty)
                return relativePath;
            string path = string.Empty;
            try
            {
                // The base's last segment is replaced, so "img/x.png" against "C:\a\b.doc" gives
                // "C:\a\img\x.png"; an absolute relativePath is returned as it is.
                Uri uri = new Uri(new Uri(currentPath), relativePath);
                path = uri.LocalPath;
            }
            catch (Exception ex)
            {
                // On failure the error is logged and an empty string is returned.
                CreateDebug.WriteLine(TraceLevel.Error, "Files.cs ChangeFullPath() Error!!! {0} ", ex.Message);
            }
            return path;
        }

        /// <summary>
        /// Directory.Delete without recursion fails on a non-empty folder, which gives false; a
        /// missing folder counts as success.
        /// </summary>
        public static bool DeleteFormFolder()
        {
            string folderName = GetFormFolderPath();//ファルダの名前を取得する


            bool isSuccess = true;
            if (Directory.Exists(folderName))
            {
                try
                {
                    Directory.Delete(folderName);

                }
                catch
                {
                    isSuccess = false;
                }

            }
            return isSuccess;
        }
        /// <summary>
        /// Sets folderName to the shared folder path and returns true when the folder already
        /// exists or is created.
        /// </summary>
        public static bool CreateFormFolder(ref string folderName)
        {
            folderName = GetFormFolderPath();//ファルダの名前を取得する


            bool isSuccess = true;
            if (!Directory.Exists(folderName))
            {
                try
                {
                    Directory.CreateDirectory(folderName);

                }
                catch
                {
                    isSuccess = false;
                }

            }
            return isSuccess;
        }
        /// <summary>
        /// Adds a fixed two-level subfolder to the roaming application-data folder; if the lookup
        /// throws, only the relative suffix remains.
        /// </summary>
        public static string GetFormFolderPath()
        {


            string folderName = string.Empty;

            try
            {
                folderName = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);

            }
            catch (Exception ex)
            {
                CreateDebug.WriteLine(TraceLevel.Error, "Files::GetFormFolderPath()Error!!! {0}", ex.Message);
            }


            folderName += @"\Kestrel Works\Sharing";

            return folderName;
        }

        /// <summary>
        /// Returns a fixed executable name in the startup folder, or null when the startup path
        /// cannot be read.
        /// </summary>
        public static string GetShareAppPath()
        {
            string appPath = string.Empty;



            try
            {
                appPath = System.Windows.Forms.Application.StartupPath;
            }
            catch (Exception ex)
            {
                CreateDebug.WriteLine(TraceLevel.Error, "Files::GetShareAppPath()Error!!! {0}", ex.Message);
                return null;
            }

            appPath += @"\NetManager.exe";

            return appPath;

        }

        public static string GetNetPath(string shareFolder)
        {
            if (string.IsNullOrEmpty(shareFolder)) return null;

            string netFolder = string.Empty;

            try
            {
                string hostName = Common.DnsManage.GetMyHostInfo();
                string hostIp = Common.DnsManage.GetMyIP(hostName);//使わないけど、一応残しておく

                string userName = System.Environment.UserName;
                netFolder = @"\\" + hostName + @"\" + userName + "_CFTSharing";

            }
            catch
            {
                CreateDebug.WriteLine(TraceLevel.Error, "Files::GetNetPath()Error!!! {0}", "ArrayOver Exception.");
                return null;
            }
            return netFolder;
        }

        /// <summary>
        /// True only when the shared folder built by GetFormFolderPath exists.
        /// </summary>
        public static bool IsExistFormFolder()
        {
            string folderName = GetFormFolderPath();//ファルダの名前を取得する
            return Directory.Exists(folderName);

        }

        /// <summary>
        /// Adds an allow rule giving the local "users" group full control to the file's existing
        /// access list; any failure returns false.
        /// </summary>
        public static bool SetUsersAccessRule(string fileName)
        {
            try
            {
                System.Security.AccessControl.FileSystemAccessRule rule = new System.Security.AccessControl.FileSystemAccessRule(new NTAccount(@"users"), System.Security.AccessControl.FileSystemRights.FullControl, System.Security.AccessControl.AccessControlType.Allow);
                System.Security.AccessControl.FileSecurity security = File.GetAccessControl(fileName);
                security.AddAccessRule(rule);
                File.SetAccessControl(fileName, security);
            }
            catch
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// 特殊（オリジナル製品ファイル形式）かどうか
        /// </summary>
        /// <param name="path">ファイルパス</param>
        /// <returns>
        /// 含む：True
        /// 含まない：false
        /// </returns>
        static internal bool CheckSpecialFile(string path)
        {
            // Compares the upper-cased extension, so ".ldt" and ".LDT" both match.
            if (Path.GetExtension(path).ToUpper() == @".LDT")
            {
                return true;
            }

            return false;
        }



        /// <summary>
        /// アトランティック系ファイル拡張子か
        /// </summary>
        /// <param name="path">pathName</param>
        /// <returns>
        /// 含む：True
        /// 含まない：false
        /// </returns>
        static internal bool IsAtlanticFile(string path)
        {
            // Compares without regard to case, unlike GetFormatType, so "x.abc" matches a stored
            // ".ABC".
            string defExt = GetDocExtension();
            string pathExt = Path.GetExtension(path);

            if (string.Equals(defExt, pathExt, StringComparison.OrdinalIgnoreCase))
                return true;

            return false;
        }

        /// <summary>
        /// 他の製品ファイルや画像は開ける
        /// </summary>
        /// <param name="path">pathName</param>
        static internal bool IsSupportFile(string path)
        {
            // True for any of the three foreign extensions (whatever the product type) or for the
            // product's own extension.
            int importType = -1;
            if (IsFriendFileType(path, ref importType))
            {
                return true;
            }
            else
                return IsAtlanticFile(path);
        }

        /// <summary>
        /// デザインと画像は一緒に開けない仕様
        /// </summary>
        /// <returns>一緒に開けない：True <br />他：False</returns>
        static internal bool DocImageCombine(string[] pathNames)
        {
            // Stops at the first point where both kinds have been seen: for ["a.ABC", "b.png"] it
            // returns true on the second item. An empty array gives false.
            bool IsExistImage=false;
            bool IsExistDoc=false;
            foreach (string item in pathNames)
            {
                if (IsAtlanticFile(item))
                    IsExistDoc = true;
                if(IsImageFile(item))
                    IsExistImage = true;
                if (IsExistDoc && IsExistImage)
                   return true;
            }
            return false;
        }

        /// <summary>
        /// 設計図ファイルを読むときに、このプログラムが保存する型だけを復元させるバインダー。
        /// プログラム自身のアセンブリの型、色・フォント・画像（System.Drawing）、差し込みデータの DataTable と、
        /// 保存される配列・バージョン・型情報のほかは SerializationException で拒否する。
        /// </summary>
        private sealed class DocumentTypeBinder : SerializationBinder
        {
            /// <summary>
            /// Assemblies are matched by simple name only: this program's assembly, the parts
            /// assembly and the System.Drawing assembly.
            /// </summary>
            private static readonly string[] AllowedAssemblies =
            {
                typeof(Document).Assembly.GetName().Name,
                typeof(EvvoDex.Core.Parts.PartsBase).Assembly.GetName().Name,
                typeof(System.Drawing.Color).Assembly.GetName().Name,
            };

            /// <summary>
            /// Single types allowed from other assemblies; "System.UnitySerializationHolder" is
            /// given as a string because that type is internal and cannot be named with typeof.
            /// </summary>
            private static readonly string[] AllowedTypes =
            {
                typeof(System.Collections.ArrayList).FullName,
                typeof(Version).FullName,
                typeof(Type).FullName,
                "System.UnitySerializationHolder",
                typeof(System.Data.DataTable).FullName,
            };

            /// <summary>
            /// Resolves the name without throwing; an unknown or disallowed type raises
            /// SerializationException, which stops deserialization and reaches the readers' catch
            /// blocks.
            /// </summary>
            public override Type BindToType(string assemblyName, string typeName)
            {
                Type type = Type.GetType(typeName + ", " + assemblyName, false);
                if (type == null || !IsAllowed(type))
                {
                    throw new SerializationException("The type " + typeName + " is not part of a design file.");
                }
                return type;
            }

            private static bool IsAllowed(Type type)
            {
                // Arrays are judged by their element type, so Color[] is allowed through
                // System.Drawing.
                if (type.HasElementType)
                {
                    return IsAllowed(type.GetElementType());
                }
                // Every generic argument must pass, and then so must the open definition:
                // List<PartsBase> is refused because List`1 is in neither list.
                if (type.IsGenericType)
                {
                    foreach (Type argument in type.GetGenericArguments())
                    {
                        if (!IsAllowed(argument))
                        {
                            return false;
                        }
                    }
                    type = type.GetGenericTypeDefinition();
                }
                // Primitives, strings and enums from any assembly are accepted.
                if (type.IsPrimitive || type.IsEnum || type == typeof(string))
                {
                    return true;
                }
                return Array.IndexOf(AllowedAssemblies, type.Assembly.GetName().Name) >= 0
                    || Array.IndexOf(AllowedTypes, type.FullName) >= 0;
            }
        }
    }
}
