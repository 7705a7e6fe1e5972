/*
 * Holds the settings for one external data source (SQL Server, Oracle, an Access or Excel file, or
 * a CSV/TXT file), turns them into a connection string, opens the connection, and loads query
 * results into one shared DataSet that the record accessors read. Open must come first: it picks a
 * string builder by DbKind, and DataBaseOpen opens an OleDbConnection for Oracle or an
 * OdbcConnection for the other connected kinds. CreateDataSet, GetDatabaseNames and the SQL Server
 * and Oracle table listings each run a query on that connection and replace the shared DataSet, so
 * whichever ran last decides what GetRecordsCount, GetFieldNames and GetFieldDatas see. Close
 * clears the DataSet and closes the connection. The settings survive serialization under a version
 * tag, but the password itself is not written.
 */
using System;
using System.IO;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
using System.Data.Odbc;
using System.Windows.Forms;
using System.Runtime.Serialization;
using System.Security.Permissions;

using Microsoft.Win32;

namespace EvvoDex.Template.Database {
    /// <summary>
    /// Serialization is custom: ISerializable routes it through GetObjectData and the protected
    /// constructor, so only the values named there and a version tag are stored; connections,
    /// adapters, the DataSet, the password and the three path fields are not.
    /// </summary>
    [Serializable()]
    public class ExternalDatabase : ISerializable {
        // =======================================================================
        //  型定義
        // =======================================================================
        [Serializable()]
        public enum DbKinds {
            /// <summary>
            /// Csv and Txt open without any connection or query; Nothing marks an element that uses
            /// no database, which isUsed and the early returns in Open, CreateDataSet and the name
            /// listings test for.
            /// </summary>
            Excel,          // Excelファイル
            Access,         // Accessファイル
            Csv,            // CSVファイル
            Txt,            // TXTファイル
            Oracle,         // Oracle
            MsSqlServer,    // SQLServer
            Nothing,        // Nothing
        }

        // =======================================================================
        //  変数定義
        // =======================================================================
        // 物理データベース情報
        private DbKinds  _dbKind        = DbKinds.Nothing;
        /// <summary>
        /// For SQL Server this is the Server of the ODBC string; for Oracle it is the OLE DB Data
        /// Source. Excel and Access builders do not read it.
        /// </summary>
        private string   _serverName    = string.Empty;
        /// <summary>
        /// For Access and Excel this is the file path passed as DBQ, and its extension also steers
        /// the ODBC driver choice; for SQL Server it is the database named in the USE prefix of
        /// each query.
        /// </summary>
        private string   _databaseName  = string.Empty;
        private string   _tableName     = string.Empty;
        /// <summary>
        /// Only SqlOpenCmd reads this; when true the string carries Trusted_Connection=yes and no
        /// user or password.
        /// </summary>
        private bool     _isTrustedConnection;
        // 物理認証情報
        private string   _userId        = string.Empty;
        /// <summary>
        /// Kept only in memory: GetObjectData writes PassWordSet but not this value, so a
        /// deserialized instance starts with an empty password.
        /// </summary>
        private string   _passWord      = string.Empty;
        /// <summary>
        /// Records that a password was given at some point; the PassWord setter raises it for a
        /// non-empty value but never lowers it.
        /// </summary>
        private bool     _passWordSet ;
        // クラス内変数
        private string   _driverName_MsAccess = string.Empty;
        //ExternalDatabaseオブジェクト
        private OdbcConnection    _connOdbc = null;
        /// <summary>
        /// Used only for Oracle; every other connected kind goes through _connOdbc. Both stay null
        /// until DataBaseOpen creates one.
        /// </summary>
        private OleDbConnection   _connOleDb = null;
        private OdbcDataAdapter   _dataAdapterOdbc;

        private OleDbDataAdapter  _dataAdapterOleDb;
        /// <summary>
        /// Single result holder shared by all query methods; each query builds a new DataSet here,
        /// replacing whatever an earlier query loaded.
        /// </summary>
        private DataSet           _dataSet;
        // パス
        private Common.PATH_TYPE _pathType;
        /// <summary>
        /// The path fields are copied by the clone constructor, but GetObjectData does not write
        /// them, so a deserialized instance gets their initial or default values.
        /// </summary>
        private string   _currentPath = string.Empty;              // 編集しているパス
        private string   _relativeDBPath = string.Empty;

        // クラス内変数
        private string _driverName_MsExcel = string.Empty;


        // =======================================================================
        //  プロパティ定義
        // =======================================================================
        public DbKinds DbKind {
            get { return _dbKind; }
            set { _dbKind = value; }
        }

        public string ServerName {
            get { return _serverName; }
            set { _serverName = value; }
        }

        public string DatabaseName {
            get { return _databaseName; }
            set { _databaseName = value; }
        }

        public string TableName {
            get { return _tableName; }
            set { _tableName = value; }
        }

        public bool IsTrustedConnection {
            get { return _isTrustedConnection; }
            set { _isTrustedConnection = value; }
        }

        /// <summary>
        /// True for every kind except Nothing, including Csv and Txt, which have no connection.
        /// </summary>
        public bool isUsed {
            get {
                if (this.DbKind == DbKinds.Nothing)
                    return false;
                else
                    return true;
            }
        }

        public string UserId {
            get { return _userId; }
            set { _userId = value; }
        }

        public string PassWord {
            get { return _passWord; }
            // Setting null or empty leaves PassWordSet as it was, so clearing the password does
            // not clear the flag.
            set {
                _passWord = value;
                if (!string.IsNullOrEmpty(_passWord)) {
                    this.PassWordSet = true;
                }
            }
        }

        public bool PassWordSet {
            get { return _passWordSet; }
            set { _passWordSet = value; }
        }


        public Common.PATH_TYPE PathType {
            get { return _pathType; }
            set { _pathType = value; }
        }

        public string CurrentPath {
            get { return _currentPath; }
            set { _currentPath = value; }
        }

        public string RelativeDBPath {
            get { return _relativeDBPath; }
            set { _relativeDBPath = value; }
        }

        //  ODBCドライバー取得
        public string DriverName_MsAccess {
            get {
                // Recomputed on every read by scanning the registry, so the result follows the
                // current DatabaseName extension; an empty string means no installed driver name
                // starts with the keyword.
                _driverName_MsAccess = GetOdbcDriverName("Microsoft Access Driver", _databaseName);
                return _driverName_MsAccess;
            }
        }

        //  ODBCドライバー取得
        public string DriverName_MsExcel {
            get {
                // Same lookup as the Access property, with the Excel keyword; the cached field is
                // overwritten on each read.
                _driverName_MsExcel = GetOdbcDriverName("Microsoft Excel Driver", _databaseName);
                return _driverName_MsExcel;
            }
        }

        // =======================================================================
        //  コンストラクター
        // =======================================================================
        public ExternalDatabase() {
            // Same values as the field initializers; PathType starts as FULL.
            this._dbKind = DbKinds.Nothing;
            this._serverName = string.Empty;
            this._databaseName = string.Empty;
            this._tableName = string.Empty;
            this._isTrustedConnection = false;
            this._userId = string.Empty;
            this._passWord = string.Empty;
            this._pathType = Common.PATH_TYPE.FULL;
            this._currentPath = string.Empty;
            this._relativeDBPath = string.Empty;
            this._passWordSet = false;
        }

    	// =======================================================================
        //  クローン
        // =======================================================================
        public ExternalDatabase(ExternalDatabase source) {
            // Copies the settings and shares the source's DataSet object rather than its rows;
            // connections and adapters are not carried over, so the clone must call Open itself
            // before it can query.
            this._dbKind = source.DbKind;
            this._serverName = source._serverName;
            this._databaseName = source._databaseName;
            this._tableName = source._tableName;
            this._isTrustedConnection = source._isTrustedConnection;
            this._userId = source._userId;
            this._passWord = source._passWord;
            this._dataSet = source._dataSet;
            this._pathType = source._pathType;
            this._currentPath = source._currentPath;
            this._relativeDBPath = source._relativeDBPath;
            this._passWordSet = source._passWordSet;
        }

        // =======================================================================
        //  複製
        // =======================================================================
        public ExternalDatabase Clone() {
            // Returns a separate instance built by the copy constructor, with the same sharing of
            // the DataSet.
            return new ExternalDatabase(this);
        }

        // =======================================================================
        //  シリアライズ処理
        // =======================================================================
        // 現在のクラスバージョンのプロパティ
        public Version CurrentVersion {
            get {
                // Written with every serialized instance; the reading constructor loads the fields
                // only when the stored version is at least 1.0.
                return new Version(1, 0);
            }
        }

        // デシリアライズコンストラクタ
        protected ExternalDatabase(SerializationInfo info, StreamingContext context) {
            // Runs instead of the parameterless constructor, so fields not read here keep their
            // initializers or type defaults: password and paths start empty, connections and
            // DataSet null.
            Version version = (Version)info.GetValue("ExternalDatabase_Version", typeof(Version));
            if (version >= new Version(1, 0)) {
                // Assigning through the properties equals setting the fields here, since these
                // setters have no side effects.
                DbKind                = (DbKinds)info.GetValue("DbKind", typeof(DbKinds));
                ServerName            = (string)info.GetValue("ServerName", typeof(string));
                DatabaseName          = (string)info.GetValue("DatabaseName", typeof(string));
                TableName             = (string)info.GetValue("TableName", typeof(string));
                IsTrustedConnection   = (bool)info.GetValue("IsTrustedConnection", typeof(bool));
                UserId                = (string)info.GetValue("UserId", typeof(string));
                try
                {
                    // A stream written without a PassWordSet entry makes GetValue throw, and the
                    // catch then treats the password as never set.
                    PassWordSet = (bool)info.GetValue("PassWordSet", typeof(bool));
                }
                catch
                {
                    PassWordSet = false;
                }
            }
        }
        // シリアライズメソッド
        [SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
        public void GetObjectData(SerializationInfo info, StreamingContext context) {
            // The version entry lets the reader decide which entries to expect; the password is
            // left out and only PassWordSet records whether one existed.
            info.AddValue("ExternalDatabase_Version", this.CurrentVersion);

            info.AddValue("DbKind", this.DbKind);
            info.AddValue("ServerName", this.ServerName);
            info.AddValue("DatabaseName", this.DatabaseName);
            info.AddValue("TableName", this.TableName);
            info.AddValue("IsTrustedConnection", this.IsTrustedConnection);
            info.AddValue("UserId", this.UserId);
            info.AddValue("PassWordSet", this.PassWordSet);
        }
        // =======================================================================
        //  データベースオープンメソッド（データセット生成）
        // =======================================================================
        public bool Open() {
            // bResult stays false when no branch matches, so an unknown kind returns false; Csv
            // and Txt return true at once because they use no connection. A builder that returns
            // false skips DataBaseOpen.
            bool    bResult = false;
            string sqlConnection = string.Empty;

            try {
                // グラフィック要素でのデータベースオープン処理なので
                // データベース非使用時はreturn
                if (this.DbKind == DbKinds.Nothing)
                    return false;

                if (DbKind == DbKinds.MsSqlServer) {
                    // SQL Serverデータベースオープン
                    bResult = this.SqlOpenCmd(ref sqlConnection);
                } else if (DbKind == DbKinds.Oracle) {
                    // Oracleデータベースオープン
                    bResult = this.OracleOpenCmd(ref sqlConnection);
                } else if (DbKind == DbKinds.Access) {
                    // Accessデータベースオープン
                    bResult = this.AccessOpenCmd(ref sqlConnection);
                } else if (DbKind == DbKinds.Excel) {
                    // Excelデータベースオープン
                    bResult = this.ExcelOpenCmd(ref sqlConnection);
                } else if (DbKind == DbKinds.Csv || DbKind == DbKinds.Txt) {
                    return true;
                }
            } catch (Exception) {
                return false;
            }

            // データベース接続
            if (bResult == true) {
                // Only reached when a builder produced a string; the connection opened here is the
                // one every later query uses.
                bResult = this.DataBaseOpen(sqlConnection);
            }
            return bResult;
        }

        private bool DataBaseOpen(string sqlConnection) {
            try {
                // The string is masked before logging because the SQL Server, Oracle and Access
                // strings embed the password in plain text.
                CreateDebug.WriteLine(System.Diagnostics.TraceLevel.Error, "ExternalDatabase() DataBaseOpen()\r\n{0}\r\n{1}", "【 _dbKind 】 is " + _dbKind, "【 sqlConnection 】 is \r\n  " + this.MaskPassword(sqlConnection));

                // 外部データベースへ接続する
                if (DbKind == DbKinds.Oracle) {
                    // The Oracle string names an OLE DB provider (Provider=MSDAORA), so it goes to
                    // OleDbConnection; the Driver= strings built for the other kinds are ODBC
                    // strings.
                    _connOleDb = new OleDbConnection();
                    _connOleDb.ConnectionString = sqlConnection;
                    _connOleDb.Open();
                } else {
                    // Excel, Access and SQL Server all land here; a new connection object is
                    // assigned to the field on each call.
                    _connOdbc = new OdbcConnection();
                    _connOdbc.ConnectionString = sqlConnection;
                    _connOdbc.Open();
                }
            } catch (Exception e2) {
                // Failures such as a wrong password or a missing driver are logged and reported as
                // false instead of thrown.
                CreateDebug.WriteLine(System.Diagnostics.TraceLevel.Error, "ExternalDatabase:: DataBaseOpen() Error!!! {0}", e2.Message);
                return false;
            }
            return true;
        }

        // ログ出力用にパスワードを伏せる
        private string MaskPassword(string connection) {
            // Example: with password abc, ...;Pwd=abc; becomes ...;Pwd=****;. Every occurrence of
            // the text is replaced; an empty password returns the string as is, since Replace does
            // not accept an empty search text.
            if (string.IsNullOrEmpty(connection) || string.IsNullOrEmpty(_passWord))
                return connection;
            return connection.Replace(_passWord, "****");
        }

        // 角括弧で囲む識別子をエスケープする
        private static string EscapeBracket(string name) {
            // Doubling ] keeps the name inside the brackets the query puts around it: a]b becomes
            // a]]b, which the server reads as the single name a]b. Null passes through unchanged.
            return name == null ? null : name.Replace("]", "]]");
        }

        // 二重引用符で囲む識別子をエスケープする
        private static string EscapeDoubleQuote(string name) {
            // Same rule for double-quoted Oracle names: a"b becomes a""b.
            return name == null ? null : name.Replace("\"", "\"\"");
        }

        // =======================================================================
        //  Excelオープンコマンド
        // =======================================================================
        private bool ExcelOpenCmd(ref string sqlConnection) {
            try {
                // A missing driver yields an empty name and returns false, so Open never attempts
                // a connection.
                string driverName = this.DriverName_MsExcel;
                if (string.IsNullOrEmpty(driverName))
                    return false;
                // The doubled braces are literal braces in string.Format, giving Driver={driver
                // name};DBQ=file path. No user or password is passed for Excel.
                string con = "Driver={{{0}}};DBQ={1}";
                sqlConnection = string.Format(con, driverName, DatabaseName);
            } catch (Exception e) {
                CreateDebug.WriteLine(System.Diagnostics.TraceLevel.Error, "ExternalDatabase:: ExcelOpenCmd() Error!!! {0}", e.Message);
                return false;
            }
            return true;
        }

        // =======================================================================
        //  Accessオープンコマンド
        // =======================================================================
        private bool AccessOpenCmd(ref string sqlConnection) {
            try {
                string driverName = this.DriverName_MsAccess;
                if (string.IsNullOrEmpty(driverName))
                    return false;
                // Uid and Pwd are always present, empty when unset.
                string con = "Driver={{{0}}};DBQ={1};Uid={2};Pwd={3};";
                sqlConnection = string.Format(con, driverName, DatabaseName, UserId, PassWord);
            } catch (Exception e) {
                CreateDebug.WriteLine(System.Diagnostics.TraceLevel.Error, "ExternalDatabase:: AccessOpenCmd() Error!!! {0}", e.Message);
                return false;
            }
            return true;
        }

        // =======================================================================
        //  Oracleオープンコマンド
        // =======================================================================
        private bool OracleOpenCmd(ref string sqlConnection) {
            try {
                // ServerName is the Data Source here; DatabaseName is not used for Oracle.
                string con = "Provider=MSDAORA;Data Source={0};User Id={1};Password={2};";
                sqlConnection = string.Format(con, ServerName, UserId, PassWord);
            } catch (Exception e) {
                CreateDebug.WriteLine(System.Diagnostics.TraceLevel.Error, "ExternalDatabase:: OracleOpenCmd() Error!!!{0}", e.Message);
                return false;
            }
            return true;
        }

        // =======================================================================
        //  SQLServerオープンコマンド
        // =======================================================================
        private bool SqlOpenCmd(ref string sqlConnection) {
            try {
                // Trusted mode uses the Windows identity of the running process, so UserId and
                // PassWord are not placed in the string.
                if (this.IsTrustedConnection) {
                    string con = "Driver={{SQL Server}};Server={0};Trusted_Connection=yes;";
                    sqlConnection = string.Format(con, ServerName);
                } else {
                    // The SQL Server string names no database; the database is chosen by the USE
                    // prefix on each query instead.
                    string con = "Driver={{SQL Server}};Server={0};Uid={1};Pwd={2};";
                    sqlConnection = string.Format(con, ServerName, UserId, PassWord);
                }
            } catch (Exception e1) {
                CreateDebug.WriteLine(System.Diagnostics.TraceLevel.Error, "SqlOpen() DataBaseOpen() Error!!! {0}", e1.Message);
                return false;
            }
            return true;
        }

        // =======================================================================
        //  文字列からODBC Driverを選択する
        // =======================================================================
        public string GetOdbcDriverName(string strKeyWord, string strFilePath) {
            // Returns the registry value name of an installed ODBC driver that begins with
            // strKeyWord, preferring one whose name lists the file's extension; each value name
            // under ODBC Drivers is one installed driver name.
            string driverName = string.Empty;

            // 拡張子からデバイス判別
            string extension = System.IO.Path.GetExtension(strFilePath);

            // レジストリ情報からドライバ情報を取得する
            RegistryKey regKey = Registry.LocalMachine;
            // Opened read-only; the loop below runs over its value names.
            RegistryKey regkeyOdbc = regKey.OpenSubKey(@"Software\Odbc\Odbcinst.ini\ODBC Drivers", false);

            // 取得したレジストリキーを判定する(キー名とキーに含まれる文字列）
            string[] regKeys = regkeyOdbc.GetValueNames();
            for (int i = 0; i < regKeys.Length; i++) {
                try {
                    string keyword = regKeys[i];
                    // Names not longer than the keyword are skipped, which also keeps the
                    // Substring below in range.
                    if (keyword.Length <= strKeyWord.Length) {
                        continue;
                    }
                    string keyword2 = keyword.Substring(0, strKeyWord.Length);

                    // 指定文字列に含まれているかのチェック
                    if (string.Compare(strKeyWord, keyword2, true) == 0) {
                        driverName = regKeys[i];
                        // Without an extension, the first prefix match is taken.
                        if (string.IsNullOrEmpty(extension) == true) {
                            break;
                        }
                        // Example: for C:\a\b.accdb the extension is .accdb, so a name containing
                        // *.accdb after its first character stops the search. This test is
                        // case-sensitive, so .ACCDB does not match *.accdb and the last-match
                        // fallback applies.
                        if (driverName.IndexOf("*" + extension) > 0)
                            break;                      // 指定文字列を取得可能
                    }
                } catch (Exception e1) {
                    // A failure on one value name is logged and the scan goes on with the next.
                    CreateDebug.WriteLine(System.Diagnostics.TraceLevel.Error, "GetOdbcDriverName() Error!!! {0}", e1.Message);
                }
            }
            return driverName;
        }

        // =======================================================================
        //  データセット作成
        //  bOneLine:データベース一行読出しフラグ（true:一行のみ false:全て）
        // =======================================================================
        public bool CreateDataSet(bool bOneLine) {
            // Needs an open connection from Open, because ApplyDataSet queries through _connOdbc
            // or _connOleDb.
            bool    bResult = false;
            string strSelectSQL = string.Empty;

            try {
                // グラフィック要素でのデータベースオープン処理なので
                // データベース非使用時はreturn
                if (this.DbKind == DbKinds.Nothing)
                    return false;

                if (DbKind == DbKinds.MsSqlServer) {
                    // SQLServerデータベースオープン
                    bResult = this.SqlDataSet(bOneLine, ref strSelectSQL);
                } else if (DbKind == DbKinds.Oracle) {
                    // Oracleデータベースオープン
                    bResult = this.OracleDataSet(bOneLine, ref strSelectSQL);
                } else if (DbKind == DbKinds.Access) {
                    // Accessデータベースオープン
                    bResult = this.AccessDataSet(bOneLine, ref strSelectSQL);
                } else if (DbKind == DbKinds.Excel) {
                    // Excelデータベースオープン
                    bResult = this.ExcelDataSet(bOneLine, ref strSelectSQL);
                }

                // Csv and Txt match no branch, so bResult stays false and the DataSet is left
                // untouched; the method still returns true below, because only an exception leads
                // to false.
                if (bResult == true) {
                    // データベース接続
                    this.ApplyDataSet(strSelectSQL);
                }
            } catch  {
                // Errors from Fill, such as a missing table or a null connection, land here.
                return false;
            }
            return true;
        }
        /// <summary>
        /// Each call discards the previous DataSet and adapter. Fill opens and closes a closed
        /// connection by itself; with the connection left open by DataBaseOpen it runs the query
        /// directly.
        /// </summary>
        private void ApplyDataSet(string dataSet) {
            // データセット取得
            if (DbKind == DbKinds.Oracle) {
                // ＯｒａｃｌｅはOleDbオブジェクトを利用
                _dataAdapterOleDb = new OleDbDataAdapter(dataSet, _connOleDb);

                // DataSet作成
                this._dataSet = new DataSet();
                // Fill puts the result in Tables[0], which every accessor below reads.
                _dataAdapterOleDb.Fill(_dataSet);
            } else {
                // それ以外はODBCオブジェクトを利用
                _dataAdapterOdbc = new OdbcDataAdapter(dataSet, _connOdbc);

                // DataSet作成
                this._dataSet = new DataSet();
                _dataAdapterOdbc.Fill(_dataSet);
            }
        }
        // =======================================================================
        //  Excelデータベース一行読出し
        // =======================================================================
        private bool ExcelDataSet(bool bOneLine, ref string strSelectSQL) {
            try {
                if (bOneLine == true) {
                    // When bOneLine is true, TOP 1 returns at most one row, enough to read the
                    // column names; the brackets let sheet names such as Sheet1$ pass as table
                    // names.
                    strSelectSQL = string.Format("select TOP 1 * from [{0}]", EscapeBracket(TableName));
                } else {
                    strSelectSQL = string.Format("select * from [{0}]", EscapeBracket(TableName));
                }
            } catch (Exception e1) {
                CreateDebug.WriteLine(System.Diagnostics.TraceLevel.Error, "ExternalDatabase:: ExcelDataSet() Error!!! {0}", e1.Message);
                return false;
            }
            return true;
        }

        // =======================================================================
        //  Accessデータベース一行読出し
        // =======================================================================
        private bool AccessDataSet(bool bOneLine, ref string strSelectSQL) {
            try {
                if (bOneLine == true) {
                    // Same query form as Excel, with the bracket-escaped name.
                    strSelectSQL = string.Format("select TOP 1 * from [{0}]", EscapeBracket(TableName));
                } else {
                    strSelectSQL = string.Format("select * from [{0}]", EscapeBracket(TableName));
                }
            } catch (Exception e1) {
                CreateDebug.WriteLine(System.Diagnostics.TraceLevel.Error, "ExternalDatabase:: AccessDataSet() Error!!! {0}", e1.Message);
                return false;
            }
            return true;
        }

        // =======================================================================
        //  Oracleデータベース一行読出し
        // =======================================================================
        private bool OracleDataSet(bool bOneLine, ref string strSelectSQL) {
            // Oracle names are double-quoted, which makes them case-sensitive, so TableName must
            // match the stored case as user_tables returns it.
            try {
                if (bOneLine == true) {
                    strSelectSQL = string.Format("select * from \"{0}\" where rownum < 1", EscapeDoubleQuote(TableName));
                } else {
                    strSelectSQL = string.Format("select * from \"{0}\"", EscapeDoubleQuote(TableName));
                }
            } catch (Exception e1) {
                CreateDebug.WriteLine(System.Diagnostics.TraceLevel.Error, "ExternalDatabase:: OracleDataSet() Error!!! {0}", e1.Message);
                return false;
            }
            return true;
        }

        // =======================================================================
        //  SQLServerデータベース一行読出し
        // =======================================================================
        private bool SqlDataSet(bool bOneLine, ref string strSelectSQL) {
            try {
                if (bOneLine == true) {
                    // The USE prefix switches to DatabaseName within the same batch, so the select
                    // resolves the table there. Example: database sales and table orders give USE
                    // [sales];select TOP 1 * from [orders].
                    strSelectSQL = string.Format("USE [{0}];select TOP 1 * from [{1}]", EscapeBracket(this.DatabaseName), EscapeBracket(this.TableName));
                } else {
                    strSelectSQL = string.Format("USE [{0}];select * from [{1}]", EscapeBracket(this.DatabaseName), EscapeBracket(this.TableName));
                }

                CreateDebug.WriteLine(System.Diagnostics.TraceLevel.Error, "ExternalDatabase:: SqlDataSet()  {0}", "【 strSelectSQL 】 is" , strSelectSQL);
            } catch (Exception e1) {
                CreateDebug.WriteLine(System.Diagnostics.TraceLevel.Error, "ExternalDatabase:: SqlDataSet() Error!!! {0}", e1.Message);
                return false;
            }
            return true;
        }

        // =======================================================================
        //  外部データベースのデータベース名リスト取得
        //  names : 取得したデータベース名リスト
        // =======================================================================
        public bool GetDatabaseNames(List<string> names) {
            // 初期化
            names.Clear();

            string strSelectSQL = string.Empty;

            // 名前一覧取得処理
            try {
                if (DbKind == DbKinds.Nothing) {
                    return false;
                } else if (DbKind == DbKinds.MsSqlServer) {
                    // sysdatabases lists every database on the server; its first column is name,
                    // which the loop reads as datarow[0].
                    strSelectSQL = string.Format("select * from sysdatabases");
                    // This replaces the shared DataSet, so rows loaded earlier by CreateDataSet
                    // are gone after this call.
                    _dataAdapterOdbc = new OdbcDataAdapter(strSelectSQL, _connOdbc);
                    this._dataSet = new DataSet();
                    _dataAdapterOdbc.Fill(_dataSet);
                } else {
                    // Only SQL Server can list databases here; every other kind returns false with
                    // names empty.
                    return false;
                }
            } catch {
                return false;
            }

            // -1 when no table was filled and 0 when the server returned no rows; both count as
            // failure.
            int recorsCount = this.GetRecordsCount();
            if (recorsCount < 1) {
                return false;
            }

            int recNo = 0;

            DataRow datarow = null;
            for (recNo = 0; recNo < recorsCount; recNo++) {
                try {
                    datarow = _dataSet.Tables[0].Rows[recNo];
                    names.Add(datarow[0].ToString());
                } catch {
                    // A failed row returns false but leaves the names added so far in the list.
                    return false;
                }
            }

            return true;
        }

        // =======================================================================
        //  外部データベースのテーブル名リスト取得
        //
        // [Excel] データベースがSheet名もしくはNamedRange単位で複数のテーブルに
        //         構成されている取得します。
        //
        // names : 取得したテーブル名リスト
        // =======================================================================
        public bool GetTableNames(List<string> names) {
            // 初期化
            names.Clear();

            string strSelectSQL = string.Empty;

            // 名前一覧取得処理
            bool result = false;
            // Csv and Txt match no branch, so result stays false. The SQL Server and Oracle
            // helpers replace the shared DataSet, while Access and Excel read schema tables and
            // leave it alone.
            try {
                if (DbKind == DbKinds.Nothing) {
                    return false;
                } else if (DbKind == DbKinds.MsSqlServer) {
                    result = this.GetSqlDBTable(names, ref strSelectSQL);
                } else if (DbKind == DbKinds.Oracle) {
                    result = this.GetOracleDBTable(names, ref strSelectSQL);
                } else if (DbKind == DbKinds.Access) {
                    result = this.GetAccessDBTable(names);
                } else if (DbKind == DbKinds.Excel) {
                    result = this.GetExcelDBTable(names);
                }
            } catch {
                // Exceptions the helpers do not catch, such as a null connection when Open was
                // skipped, end here as false.
                return false;
            }
            return result;
        }

        // データベースがExcelのとき、テーブル名リストを取得する
        private bool GetExcelDBTable(List<string> names) {
            // In the ODBC Tables schema, column 2 is the table name and column 3 its type.
            DataTable data = _connOdbc.GetSchema("Tables");
            int count = data.Rows.Count;
            if (count < 1) {
                return false;
            }

            for (int i = 0; i < count; i++) {
                // Sheets appear as names ending in $, such as Sheet1$, or ending in $' when the
                // name comes back quoted, such as 'My Sheet$'; names of either type that end in
                // neither form are left out.
                if (((string)data.Rows[i][3] == "SYSTEM TABLE") || ((string)data.Rows[i][3] == "TABLE")) {
                    string strColumn = (string)data.Rows[i][2];
                    if (strColumn.Substring(strColumn.Length - 1, 1) == "$") {
                        names.Add(strColumn);
                    } else if (strColumn.Substring(strColumn.Length - 1, 1) == "'" &&
                               strColumn.Substring(strColumn.Length - 2, 1) == "$") {
                        names.Add(strColumn);
                    }
                }
            }

            // False when the file has tables but none in sheet form.
            if (names.Count < 1) {
                return false;
            }
            return true;
        }

        // データベースがAccessのとき、テーブル名リストを取得する
        private bool GetAccessDBTable(List<string> names) {
            // Tables of type TABLE are collected first, then views from the separate Views schema,
            // so views follow tables in the list.
            DataTable data = _connOdbc.GetSchema("Tables");
            int count = data.Rows.Count;
            if (count > 1) {
                for (int i = 0; i < count; i++) {
                    if ((string)data.Rows[i][3] == "TABLE") {
                        string strColumn = (string)data.Rows[i][2];
                        names.Add(strColumn);
                    }
                }
            }

            data = _connOdbc.GetSchema("Views");
            count = data.Rows.Count;
            if (count > 0) {
                for (int i = 0; i < count; i++) {
                    if ((string)data.Rows[i][3] == "VIEW") {
                        string strColumn = (string)data.Rows[i][2];
                        names.Add(strColumn);
                    }
                }
            }

            if (names.Count < 1) {
                return false;
            }
            return true;
        }

        // データベースがOracleのとき、テーブル名リストを取得する
        private bool GetOracleDBTable(List<string> names, ref string strSelectSQL) {
            // user_tables lists only tables owned by the connected user, so tables in other
            // schemas and views do not appear.
            strSelectSQL = string.Format("select table_name from user_tables");
            _dataAdapterOleDb = new OleDbDataAdapter(strSelectSQL, _connOleDb);

            // データセット作成
            this._dataSet = new DataSet();
            // This replaces the shared DataSet, as in the SQL Server listing.
            _dataAdapterOleDb.Fill(_dataSet);


            int recorsCount = this.GetRecordsCount();
            if (recorsCount < 1) {
                CreateDebug.WriteLine(System.Diagnostics.TraceLevel.Error, "ExternalDatabase:: GetOracleDBTable() Error 1  {0}", "GetRecordsCount() < 1");
                return false;
            }

            int recNo = 0;
            for (recNo = 0; recNo < recorsCount; recNo++) {
                try {
                    DataRow datarow = _dataSet.Tables[0].Rows[recNo];
                    names.Add(datarow[0].ToString());
                } catch (Exception f) {
                    CreateDebug.WriteLine(System.Diagnostics.TraceLevel.Error, "ExternalDatabase:: GetOracleDBTable() Error 2  {0}", f.Message);
                    return false;
                }
            }

            if (names.Count < 1) {
                return false;
            }

            return true;
        }


        // データベースがMS SQL Serverのとき、テーブル名リストを取得する
        private bool GetSqlDBTable(List<string> names, ref string strSelectSQL) {
            // In sysobjects, xtype u marks user tables and v marks views; the USE prefix makes the
            // query read DatabaseName's catalog rather than the login's default database.
            strSelectSQL = string.Format("USE [{0}];select NAME from sysobjects WHERE xtype = 'u' OR xtype = 'v' ", EscapeBracket(DatabaseName));

            _dataAdapterOdbc = new OdbcDataAdapter(strSelectSQL, _connOdbc);

            // DataSet1の作成
            this._dataSet = new DataSet();
            _dataAdapterOdbc.Fill(_dataSet);

            int recorsCount = this.GetRecordsCount();
            if (recorsCount < 1) {
                CreateDebug.WriteLine(System.Diagnostics.TraceLevel.Error, "ExternalDatabase:: GetSqlDBTable() Error 1  {0}", "GetRecordsCount() < 1");
                return false;
            }

            int recNo = 0;

            for (recNo = 0; recNo < recorsCount; recNo++) {
                try {
                    DataRow datarow = _dataSet.Tables[0].Rows[recNo];
                    names.Add(datarow[0].ToString());
                } catch (Exception e12) {
                    CreateDebug.WriteLine(System.Diagnostics.TraceLevel.Error, "ExternalDatabase:: GetSqlDBTable() Error 2  {0}", e12.Message);
                    return false;
                }
            }

            if (names.Count < 1) {
                return false;
            }

            return true;
        }

        // =======================================================================
        //  格納フィールド名リスト作成
        // =======================================================================
        public ArrayList CreateBlankList() {
            // DBMaxCount fixes the length of every field list returned by this class; this blank
            // version is the fallback when data cannot be read.
            ArrayList recordList = new ArrayList();

            // 最大格納リスト数（データベースフィールド名＋シリアルNo）
            for (int recNo = 0; recNo < Properties.Settings.Default.DBMaxCount; recNo++) {
                recordList.Add(string.Empty);
            }
            return recordList;
        }

        // =======================================================================
        //  外部データベースのフィールド一覧取得
        // =======================================================================
        public ArrayList GetFieldNames() {
            // フィールドデータ格納リストNew作成
            ArrayList recordList = new ArrayList();

            // リスト格納
            try {
                // 最大格納リスト数（データベースフィールド名＋シリアルNo）
                int recNo;
                for (recNo = 0; recNo < Properties.Settings.Default.DBMaxCount; recNo++) {
                    // Columns beyond DBMaxCount are dropped and missing ones padded. Example: with
                    // DBMaxCount 5 and columns id, name, price, the list is id, name, price,
                    // empty, empty.
                    if (recNo < _dataSet.Tables[0].Columns.Count) {
                        recordList.Add(_dataSet.Tables[0].Columns[recNo].Caption);
                    } else {
                        recordList.Add(string.Empty);
                    }
                }
            } catch  {
                // A missing DataSet or table lands here and yields the blank list of the same
                // length.
                recordList = this.CreateBlankList(); // 失敗した場合はから配列をセットする
            }
            return recordList;
        }

        // =======================================================================
        //  選択レコードのフィールドデータ取得
        // =======================================================================
        public ArrayList GetFieldDatas(int recNo) {
            // On success the list holds DBMaxCount field entries followed by one bool telling
            // whether any field was a byte array, so its length is DBMaxCount + 1.
            DataRow datarow = null;

            // フィールドデータ格納リストNew作成
            ArrayList recordList = new ArrayList();
            bool isImage = false;
            try {
                // 指定された選択レコードのフィールドデータ格納リスト作成
                datarow = _dataSet.Tables[0].Rows[recNo];

                // 作成したフィールドデータ格納リスト数のカウント
                for (int Fieldno = 0; Fieldno < Properties.Settings.Default.DBMaxCount; Fieldno++) {
                    if (Fieldno < datarow.Table.Columns.Count) {
                        // Byte arrays from image or binary columns are stored as the array itself
                        // so the bytes are kept; every other value, DBNull included, becomes its
                        // string form, which is empty for DBNull.
                        if (datarow[Fieldno].GetType() == typeof(Byte[])) {
                            // イメージタイプの場合
                            recordList.Add(datarow[Fieldno]);
                            isImage = true;
                        } else {
                            recordList.Add(datarow[Fieldno].ToString());
                        }
                    } else {
                        recordList.Add(string.Empty);
                    }
                }
            } catch  {
                // A bad recNo or a missing DataSet returns a blank list of DBMaxCount entries with
                // no trailing flag; the finally block below touches only the local list, not this
                // returned one.
                return this.CreateBlankList();
            } finally {
                // The flag is appended only when every field slot was filled, which on the normal
                // path is always the case.
                if (recordList.Count == Properties.Settings.Default.DBMaxCount) {
                    recordList.Add(isImage);
                }
            }
            return recordList;
        }

        // =======================================================================
        //  外部データベースのオブジェクト消去メソッド
        // =======================================================================
        public void Close() {
            // コネクションの解放
            if (_dataSet != null) {
                // Clear empties the DataSet object, which a clone made by the copy constructor
                // shares, so its rows disappear for both.
                try {
                    _dataSet.Clear();
                    _dataSet = null;
                } catch  {
                }
            }

            try {
                // Csv, Txt and Nothing open no connection and skip this. If Open never ran, the
                // connection field is null and the resulting exception is logged, not thrown.
                if (DbKind == DbKinds.MsSqlServer) {
                    _connOdbc.Close();
                } else if (DbKind == DbKinds.Oracle) {
                    _connOleDb.Close();
                } else if (DbKind == DbKinds.Access) {
                    _connOdbc.Close();
                } else if (DbKind == DbKinds.Excel) {
                    _connOdbc.Close();
                }
            } catch (Exception e1) {
                CreateDebug.WriteLine(System.Diagnostics.TraceLevel.Error, "ExternalDatabase:: Close() Error!!! {0}{1}", DbKind.ToString(), e1.Message);
            }
        }

        // =======================================================================
        //  データセットのレコード数を返す
        // =======================================================================
        public int GetRecordsCount() {
            // -1 marks a missing DataSet or table, as opposed to an empty result of 0 rows.
            int recCount = -1;

            try {
                recCount = _dataSet.Tables[0].Rows.Count;
            } catch  {
                return -1;
            }
            return recCount;
        }

        // =======================================================================
        //  データセットのカラム数を返す
        // =======================================================================
        public int GetColumnsCount() {
            // Same -1 convention as GetRecordsCount, counting columns of Tables[0].
            int colCount = -1;

            try {
                colCount = _dataSet.Tables[0].Columns.Count;
            } catch  {
                return -1;
            }
            return colCount;
        }


        //  Imageデータベースかどうかの判定
        internal bool IsNeedImageCheck() {
            // 画像情報が格納されるデータベースの形式
            if (this.DbKind == DbKinds.Txt || this.DbKind == DbKinds.Csv || this.DbKind == DbKinds.Excel || this.DbKind == DbKinds.Nothing) {
                // False for Txt, Csv, Excel and Nothing; true for Access, Oracle and SQL Server,
                // the kinds whose fields are checked for image data.
                return false;
            } else {
                return true;
            }
        }

        // =======================================================================
        //  外部データベース接続画面から表示するエラーメッセージ
        // =======================================================================
        public void ShowErrMsgDBConnectDlg(DbKinds DbKind) {
            string msg = string.Empty;
            // The DbKind parameter hides the property, so the message follows the kind passed in,
            // not the instance's current setting.
            MessageBox.Show(this.GetErrMsgDBConnectDlg(DbKind), Properties.Resources.Message_Warning, MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }

        public string GetErrMsgDBConnectDlg(DbKinds DbKind) {
            string msg = string.Empty;

            // The texts differ only in the causes they list: the Oracle text leaves out the
            // database name, Access leaves out the user name, Excel names a password set on the
            // file instead of user and password, and CSV/TXT list only server and database name.
            // Nothing and unknown kinds get the full list.
            if (DbKind == DbKinds.Nothing) { // データベースを利用しない場合
                msg = "指定されたデータベースへの接続に失敗しました。\n\n以下の原因が考えられます。\n・サーバー情報の設定に誤りがある\n・ユーザー名に誤りがある\n・パスワードに誤りがある\n・データベース名に誤りがある\n・接続に必要なODBCドライバーがインストールされていない\n\n各項目の内容を確認してください。";
            } else if (DbKind == DbKinds.MsSqlServer) {
                // SQLServerデータベース利用時
                msg = "指定されたデータベースへの接続に失敗しました。\n\n以下の原因が考えられます。\n・サーバー情報の設定に誤りがある\n・ユーザー名に誤りがある\n・パスワードに誤りがある\n・データベース名に誤りがある\n・接続に必要なODBCドライバーがインストールされていない\n\n各項目の内容を確認してください。";
            } else if (DbKind == DbKinds.Oracle) {
                // Oracleデータベース利用時
                msg = "指定されたデータベースへの接続に失敗しました。\n\n以下の原因が考えられます。\n・サーバー情報の設定に誤りがある\n・ユーザー名に誤りがある\n・パスワードに誤りがある\n・接続に必要なODBCドライバーがインストールされていない\n\n各項目の内容を確認してください。";
            } else if (DbKind == DbKinds.Access) {
                // Accessデータベース利用時
                msg = "指定されたデータベースへの接続に失敗しました。\n\n以下の原因が考えられます。\n・サーバー情報の設定に誤りがある\n・パスワードに誤りがある\n・データベース名に誤りがある\n・接続に必要なODBCドライバーがインストールされていない\n\n各項目の内容を確認してください。";
            } else if (DbKind == DbKinds.Excel) {
                // Excelデータベース利用時
                msg = "指定されたデータベースへの接続に失敗しました。\n\n以下の原因が考えられます。\n・サーバー情報の設定に誤りがある\n・指定されたデータベースにパスワードが設定されている\n・データベース名に誤りがある\n・接続に必要なODBCドライバーがインストールされていない\n\n各項目の内容を確認してください。";
            } else if (DbKind == DbKinds.Csv || DbKind == DbKinds.Txt) {
                // ファイルDBの場合
                msg = "指定されたデータベースへの接続に失敗しました。\n\n以下の原因が考えられます。\n・サーバー情報の設定に誤りがある\n・データベース名に誤りがある\n\n各項目の内容を確認してください。";
            } else                  // それ以外
              {
                msg = "指定されたデータベースへの接続に失敗しました。\n\n以下の原因が考えられます。\n・サーバー情報の設定に誤りがある\n・ユーザー名に誤りがある\n・パスワードに誤りがある\n・データベース名に誤りがある\n・接続に必要なODBCドライバーがインストールされていない\n\n各項目の内容を確認してください。";
            }
            return msg;
        }

        // =======================================================================
        //  外部データベースからテーブル等を取り込む画面から表示するエラーメッセージ
        // =======================================================================
        public void ShowErrMsgOutDBConnect(DbKinds DbKind) {
            string msg = string.Empty;
            // As in ShowErrMsgDBConnectDlg, the parameter hides the property and picks the text.
            MessageBox.Show(this.GetErrMsgOutDBConnect(DbKind), Properties.Resources.Message_Warning, MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }
        public string GetErrMsgOutDBConnect(DbKinds DbKind) {
            string msg = string.Empty;
            // These texts add a last cause, invalid table information in the connected database,
            // except for CSV/TXT, which reuse the connection-failure text.
            if (DbKind == DbKinds.Nothing) { // データベースを利用しない場合
                msg = "データベースの連携に失敗しました。\n\n以下の原因が考えられます。\n・サーバー情報の設定に誤りがある\n・ユーザー名に誤りがある\n・パスワードに誤りがある\n・データベース名に誤りがある\n・接続に必要なODBCドライバーがインストールされていない\n・接続したデータベースのテーブル情報が不正である\n\n各項目の内容を確認してください。";
            } else if (DbKind == DbKinds.MsSqlServer) {
                // SQLServerデータベース利用時
                msg = "データベースの連携に失敗しました。\n\n以下の原因が考えられます。\n・サーバー情報の設定に誤りがある\n・ユーザー名に誤りがある\n・パスワードに誤りがある\n・データベース名に誤りがある\n・接続に必要なODBCドライバーがインストールされていない\n・接続したデータベースのテーブル情報が不正である\n\n各項目の内容を確認してください。";
            } else if (DbKind == DbKinds.Oracle) {
                // Oracleデータベース利用時
                msg = "データベースの連携に失敗しました。\n\n以下の原因が考えられます。\n・サーバー情報の設定に誤りがある\n・ユーザー名に誤りがある\n・パスワードに誤りがある\n・接続に必要なODBCドライバーがインストールされていない\n・接続したデータベースのテーブル情報が不正である\n\n各項目の内容を確認してください。";
            } else if (DbKind == DbKinds.Access) {
                // Accessデータベース利用時
                msg = "データベースの連携に失敗しました。\n\n以下の原因が考えられます。\n・サーバー情報の設定に誤りがある\n・パスワードに誤りがある\n・データベース名に誤りがある\n・接続に必要なODBCドライバーがインストールされていない\n・接続したデータベースのテーブル情報が不正である\n\n各項目の内容を確認してください。";
            } else if (DbKind == DbKinds.Excel) {
                // Excelデータベース利用時
                msg = "データベースの連携に失敗しました。\n\n以下の原因が考えられます。\n・サーバー情報の設定に誤りがある\n・データベースにパスワードが設定されている\n・データベース名に誤りがある\n・接続に必要なODBCドライバーがインストールされていない\n・接続したデータベースのテーブル情報が不正である\n\n各項目の内容を確認してください。";
            } else if (DbKind == DbKinds.Csv || DbKind == DbKinds.Txt) {
                // ファイルDBの場合
                msg = "指定されたデータベースへの接続に失敗しました。\n\n以下の原因が考えられます。\n・サーバー情報の設定に誤りがある\n・データベース名に誤りがある\n\n各項目の内容を確認してください。";
            } else                  // それ以外
              {
                msg = "データベースの連携に失敗しました。\n\n以下の原因が考えられます。\n・サーバー情報の設定に誤りがある\n・ユーザー名に誤りがある\n・パスワードに誤りがある\n・データベース名に誤りがある\n・接続に必要なODBCドライバーがインストールされていない\n・接続したデータベースのテーブル情報が不正である\n\n各項目の内容を確認してください。";
            }

            return msg;
        }

        // =======================================================================
        //  プログラム動作拡張子による外部データベースのタイプを返す
        // =======================================================================
        public DbKinds GetDbKind(string path) {
            // ToUpper makes the match case-insensitive, so book.xlsx and BOOK.XLSX both give
            // Excel; a path without an extension yields an empty string and so Nothing.
            string extension = System.IO.Path.GetExtension(path).ToUpper();

            if (extension == ".XLS" || extension == ".XLSX") {
                return DbKinds.Excel;
            } else if (extension == ".MDB" || extension == ".MDBX" || extension == ".ACCDB") {
                return DbKinds.Access;
            } else if (extension == ".CSV") {
                return DbKinds.Csv;
            } else if (extension == ".TXT") {
                return DbKinds.Txt;
            } else {
                return DbKinds.Nothing;
            }
        }
    }
}
