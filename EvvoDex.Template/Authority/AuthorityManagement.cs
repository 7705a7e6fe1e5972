/*
 * Holds the login and column-permission settings for a template and checks user logins against
 * data tables supplied from outside. Column records one database column's name, its role (user ID,
 * password, identifier or none) and its view and edit flags. ColumnCollection keeps those records
 * in order and answers lookups by name or role. AuthorityManagement owns one collection plus two
 * DataTables: the main table set by SetDBTable and the password table set by SetPassTable. It
 * serializes its settings and the collection, authenticates users against those tables, and maps
 * collection positions to table columns, which are searched from index 3 upward.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using EvvoDex.Core.Common;
using DBAccess;
using System.Data;


namespace EvvoDex.Template.Authority
{
	/// <summary>
	/// One column's settings. Name is matched exactly against DataTable column captions, so its
	/// spelling must match the table. Attrib marks the column's role, and only columns whose Attrib
	/// is None rely on the Edit and View flags in UpdateColumn.
	/// </summary>
	[Serializable()]
	public class Column : ObjectBase
	{ 
		private string name = string.Empty;
		private ColumnAttrib attrib = ColumnAttrib.None;
        private bool edit = false;
        private bool view = false ;

        public bool Edit
        {
            get { return edit; }
            set { edit = value; }
        }


        public bool View
        {
            get { return view; }
            set { view = value; }
        }

        public string Name
		{
			set { name = value; }
			get { return name; }
		}


		public ColumnAttrib Attrib
		{
			set {attrib = value;}
			get { return attrib; }
		}

        /// <summary>
        /// Each value is read in its own try block, so a stream that lacks one entry (or holds the
        /// wrong type) still restores the other three and resets only the failing one to its
        /// default. The outer catch resets all four fields only if something outside those inner
        /// blocks throws.
        /// </summary>
        public Column (SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            try
            {
                try { this.Edit = (bool)info.GetValue("Edit", typeof(bool)); }
                catch { this.Edit = false; }
                try { this.View = (bool)info.GetValue("View", typeof(bool)); }
                catch { this.View = false; }
                try { this.Name = (string)info.GetValue("Name", typeof(string)); }
                catch { this.Name = string.Empty; }
                try { this.Attrib = (ColumnAttrib)info.GetValue("Attrib", typeof(ColumnAttrib)); }
                catch { this.Attrib = ColumnAttrib.None; }

            }
            catch 
            {
                this.Edit = false;
                this.View = false;
                this.Name = string.Empty;
                this.Attrib = ColumnAttrib.None;
            }
        }

        public Column()
            : base()
        {

        }
        /// <summary>
        /// Writes the same four keys that the deserialization constructor reads. Renaming a key
        /// here without renaming it there would make every load fall back to the default for that
        /// field.
        /// </summary>
        public override void GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
        {
            info.AddValue("Edit", this.Edit);
            info.AddValue("View", this.View);
            info.AddValue("Name", this.Name);
            info.AddValue("Attrib", this.Attrib);  
        }
	}

    /// <summary>
    /// Ordered list of Column entries. Lookups by name or role return the first match in list
    /// order, so when two entries share a name or role, the earlier one wins. Positions in this
    /// list are also used as offsets into the data table (see GetViewIndex and GetColumnIndex).
    /// </summary>
    [Serializable()]
    public class ColumnCollection : EvvoDex.Core.Common.CollectionBase<Column>
	{
		#region メンバ変数

        private const int loginColumns = 2;

        private SerializationInfo info;
        private StreamingContext context;
		
		#endregion

		#region コンストラクタ
        public ColumnCollection()
        {
        }
        /// <summary>
        /// Passes the stream to the base collection so the stored items are restored. The info and
        /// context are also kept in fields.
        /// </summary>
        public ColumnCollection(SerializationInfo _info,StreamingContext _context): base(_info,_context)
		{
            info = _info;
            context = _context;
		}
		#endregion

		#region メソッド

        /// <summary>
        /// IDの設定
        /// </summary>
        internal void SetIDColumn(string idColumn)
        {
            // Reuses an existing entry with this name and changes its role in place rather than
            // adding a duplicate, so calling this twice with the same name leaves one UserID
            // entry. Any other column that already holds UserID keeps it, and GetColumnName
            // returns whichever comes first.
            Column idColumnItem = this.GetColumn(idColumn);
            if (idColumnItem == null)
            {
                Add(idColumn, ColumnAttrib.UserID);
            }
            else
            {
                idColumnItem.Attrib = ColumnAttrib.UserID;
            }
        }

        /// <summary>
        /// 設定内容のキャンセル
        /// </summary>
        internal void CancellationAttrib()
        {
            // Removes every entry, including the ID, password and identifier roles, so the Set*
            // methods must be called again afterwards.
            this.Clear();
        }

        /// <summary>
        /// 識別子の列の設定
        /// </summary>
        internal void SetRepColumn()
        {
            //識別子の追加
            if (!FindColumn(Properties.Resources.Representation1))
            {
                // FindColumn has already marked a matching entry as Representation. Only when no
                // entry has this name is a new one appended, so each of the two resource names
                // ends up with exactly one identifier entry.
                Add(Properties.Resources.Representation1, ColumnAttrib.Representation);
            }
            if (!FindColumn(Properties.Resources.Representation2))
            {
                Add(Properties.Resources.Representation2, ColumnAttrib.Representation);
            }


        }
        /// <summary>
        /// テーブル中から識別子探し、見つかれば識別子の設定をする
        /// </summary>
        /// <param name="columnName"></param>
        /// <returns></returns>
        private bool FindColumn(string columnName)
        {
            // Has a side effect: the first entry with a matching name has its Attrib overwritten
            // with Representation before true is returned, even if it held UserID or Pass.
            foreach (Column column in this)
            {
                if (column.Name == columnName)
                {
                    column.Attrib = ColumnAttrib.Representation;
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// パスの列の設定
        /// </summary>
        /// <param name="passColumn">パスの設定する</param>
        internal void SetPassColumn(string passColumn)
        {
            // Works the same way as SetIDColumn, but for the Pass role: an entry with this name is
            // retagged, otherwise a new one is appended.
            Column passColumnItem = this.GetColumn(passColumn);
            if (passColumnItem == null)
            {
                Add(passColumn, ColumnAttrib.Pass);
            }
            else
            {
                passColumnItem.Attrib = ColumnAttrib.Pass;
            }
        }

        /// <summary>
        /// テーブルに設定するデータを追加する
        /// </summary>
        /// <param name="columnName">テーブルに設定する列名</param>
        /// <param name="attrib">設定する項目名</param>
        private void Add(string columnName, ColumnAttrib attrib)
        {
            // The new Column starts with View and Edit both false, so a column added through the
            // ID, password or identifier setters is neither visible nor editable until it is
            // changed.
            Column column = new Column();
            column.Name = columnName;
            column.Attrib = attrib;
            this.Add(column);

        }

        /// <summary>
        /// テーブルから列名探し、見つかればその参照を返す
        /// </summary>
        private Column GetColumn(string columnName)
        {
            foreach (Column column in this)
            {
                if (column.Name == columnName)
                {
                    return column;
                }
            }
            return null;
        }

        /// <summary>
        /// クライアント画面で設定したデータを設定
        /// </summary>
        internal void SetColumns(List<ColumnSetting> csArray)
        {
            // Appends one entry per setting, in the order of the list, without checking for
            // existing names, so calling this twice duplicates the entries unless
            // CancellationAttrib runs first.
            for (int i = 0; i < csArray.Count; i++)
            {
                
                this.Add(csArray[i].name, ColumnAttrib.None);
                // The private Add has just appended the entry, so the last index refers to it. Its
                // flags are then copied from the setting.
                Column column = this[this.Count - 1];
                
                column.View = csArray[i].view;
                column.Edit = csArray[i].edit;
                
            }
        }

        /// <summary>
        /// 識別子の列名を取得
        /// </summary>
        /// <returns></returns>
        internal string GetColumnName(ColumnAttrib attrib)
        {
            // Returns the name of the first entry with the given role, or null if none has it.
            // Callers use null to mean the role is not set (IsCheckRepresentation,
            // GetLoginUserIndex).
            for (int i = 0; i < this.Count; i++)
            {
                if (this[i].Attrib == attrib)
                {
                    return this[i].Name;
                }
            }
            return null;
        }

        

        /// <summary>
        /// Returns names in collection order. VIEW selects entries with View set and EDIT selects
        /// those with Edit set. Any other type value leads to an empty list.
        /// </summary>
        internal List<string> GetColumnNames(ColumnType type)
        {
            List<string> colName = new List<string>();

            for (int i = 0; i < this.Count; i++)
            {
                if (type == ColumnType.VIEW)
                {
                    if (this[i].View)
                    {
                        colName.Add(this[i].Name);
                    }
                }

                if (type == ColumnType.EDIT)
                {
                    if (this[i].Edit)
                    {
                        colName.Add(this[i].Name);
                    }

                }

            }
            return colName;
        }


        /// <summary>
        /// 識別子の設定が有るかチェック
        /// </summary>
        /// <returns></returns>
        internal bool IsCheckRepresentation()
        {
            // True when at least one entry has the Representation role, found through
            // GetColumnName's null result.
            if (GetColumnName(ColumnAttrib.Representation) != null)
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// 識別子の列の削除
        /// </summary>
        internal void RemoveRepColumn()
        {
            // Walks from the end so that RemoveAt does not shift entries that have not been
            // checked yet. Going forward would skip the entry right after each removed one.
            for (int i = this.Count - 1; i >= 0; i--)
            {
                if (this[i].Attrib == ColumnAttrib.Representation)
                {
                    this.RemoveAt(i);
                }
            }
        }
        /// <summary>
        /// ログイン名で使用されている列名を取得
        /// </summary>
        /// <returns></returns>
        internal string GetLoginColumn()
        {
            // Returns the same value as GetColumnName(ColumnAttrib.UserID): the name of the first
            // UserID entry, or null.
            for (int i = 0; i < this.Count; i++)
            {
                if (this[i].Attrib == ColumnAttrib.UserID)
                {
                    return this[i].Name;
                }
            }
            return null;
        }

        /// <summary>
        /// 表示対象のデータを取得する
        /// </summary>
        /// <returns></returns>
        internal List<int> GetViewIndex()
        {
            // These are positions in this collection, not in the DataTable. GetClientList adds 3
            // to each one to reach the table column; for example, View set on entries 0 and 2
            // gives [0, 2], which then reads table columns 3 and 5.
            List<int> indexArray = new List<int>();
            for (int i = 0; i < this.Count; i++)
            {
                if (this[i].View)
                {
                    indexArray.Add(i);
                }
            }
            return indexArray;
        }

        /// <summary>
        /// 設定項目名がコレクションリストに存在するかをチェックする
        /// </summary>
        internal bool ColumnUsingCheck(string columnName)
        {
            // Exact, case-sensitive name comparison. Only the first match matters, and any entry
            // counts whatever its role or flags.
            foreach (Column column in this)
            {
                if (column.Name == columnName)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// 設定項目名をコレクションリストに上書きする
        /// </summary>
        internal bool UpdateColumn(string columnName_old, string columnName_new)
        {
            // Returns false without any change when both names are equal.
            if (columnName_old == columnName_new)
            {
                return false;
            }
            foreach (Column column in this)
            {
                if (column.Name == columnName_old)
                {
                    // Only the first entry with the old name is renamed. The return value then
                    // reports whether the renamed column matters: true for any column with a role,
                    // and true for a plain column only if it is both editable and viewable. False
                    // also means the old name was not found.
                    column.Name = columnName_new;

                    if (column.Attrib == ColumnAttrib.None)
                    {
                        if (column.Edit && column.View)
                        {
                            return true;
                        }
                        else
                        {
                            return false;
                        }
                    }
                    else
                    {
                        return true;
                    }
                }

            }
            return false;

        }

        /// <summary>
        /// Returns the position of the first entry with the role. When none has it, the result is
        /// 0, which is the same as a match at position 0, so callers cannot tell the two cases
        /// apart.
        /// </summary>
        internal int GetColumnIndex(ColumnAttrib attrib)
        {
            for (int i = 0; i < this.Count; i++)
            {
                if (this[i].Attrib == attrib)
                {
                    return i;
                }
            }
            return 0;
        }

		#endregion

	}

    /// <summary>
    /// Login and permission state for one template. The settings are serialized through
    /// GetObjectData and the protected constructor. The data tables and the logged-in user are not
    /// serialized and have to be supplied again through SetDBTable and SetPassTable after loading,
    /// before any lookup or authentication runs.
    /// </summary>
    [Serializable()]
    public class AuthorityManagement : ObjectBase
    {

        /// <summary>
        /// カード変換用に設定しておく変換したいデータベース列のキー名
        /// </summary>
        private const string cardConvertID = "ID";

        /// <summary>
        /// 管理者のユーザID
        /// </summary>
        private const string adminUser = "admin";

        /// <summary>
        /// 保存前のテーブルの代わりにデータを格納しておくテーブル
        /// </summary>
        private DataTable dbTable;

        /// <summary>
        /// パスデータを格納しておくテーブル
        /// </summary>
        private DataTable passTable;


        /// <summary>
        /// Set by SetPassTable to match whether a password table was given, and read by
        /// GetUserPassFromCardPass, which returns null while it is false. It is also serialized, so
        /// a loaded value can be true while passTable is still null.
        /// </summary>
        private bool passDBExist = false;
        /// <summary>ユーザーリングス保存・読込用：登録したパスデーを格納しておくテーブルが在るか</summary>
        public bool PassDBExist
        {
            get { return passDBExist; }
            set { passDBExist = value; }
        }
        
        /// <summary>
        /// テキストファイル生成されるまで待つかの判定
        /// </summary>
        private bool initialWait = false;
        /// <summary>テキストファイル生成されるまで待つかの判定のプロパティ</summary>
        public bool InitialWait
        {
            get { return initialWait; }
            set { initialWait = value; }
        }

        



        /// <summary>
        /// 識別子の格納変数
        /// </summary>
        private RepColumn rColumn = RepColumn.None;
        /// <summary>識別子のプロパティ</summary>
        public RepColumn RColumn
        {
            get { return rColumn; }
            set { rColumn = value; }
        }


        /// <summary>
        /// パスの設定を使用するかのフラグ
        /// </summary>
        private bool useDBPass = true;
        /// <summary>
        /// パスの設定を使用するかのフラグのプロパティ
        /// </summary>
        public bool UseDBPass
        {
            get { return useDBPass; }
            set { useDBPass = value; }
        }

        /// <summary>
        /// 設定した図データを格納しておくコレクション
        /// </summary>
        private ColumnCollection cCollection = new ColumnCollection();
        /// <summary>
        /// 設定した図データを格納しておくコレクションのプロパティ
        /// </summary>
        public ColumnCollection CCollection
        {
            get { return cCollection; }
            set { cCollection = value; }
        }

        /// <summary>
        /// ログイン者のIDを格納する変数
        /// </summary>
        private string loginUser = string.Empty;
        /// <summary>
        /// ログイン者のIDを格納する変数のプロパティ
        /// </summary>
        public string LoginUser
        {
            get { return loginUser; }
        }

        /// <summary>
        /// 設定管理中かどうかの格納変数
        /// </summary>
        bool _managementmode;

        /// <summary>
        /// 設定管理中かどうかのプロパティ
        /// </summary>
        public bool ManagementMode
        {
            // Several operations refuse to act while this is false (ColumnUsingCheck,
            // UpdateColumn), and reading IsAuthorityManagement while it is false resets that flag
            // to true.
            get
            {
                return _managementmode;
            }
            set
            {
                if (value != _managementmode)
                {
                    _managementmode = value;
                }
            }
        }

        /// <summary>
        /// 設定管理中かどうかの格納変数
        /// </summary>
        bool _isauthoritymanagement = true;

        /// <summary>
        /// 設定管理中かどうかのプロパティ
        /// </summary>
        public bool IsAuthorityManagement
        {
            // Outside management mode the getter always reports true and writes true back into the
            // field, so a false set earlier is lost as soon as this is read while ManagementMode
            // is false.
            get
            {
                if (!ManagementMode)
                {
                    _isauthoritymanagement = true;
                }
                return _isauthoritymanagement;
            }
            set
            {
                if (value != _isauthoritymanagement)
                {
                    _isauthoritymanagement = value;
                }
            }
        }

        

        /// <summary>
        /// 管理者用パスワードの格納変数
        /// </summary>
        string _adminpass = string.Empty;

        /// <summary>
        /// 管理者用パスワードのプロパティ
        /// </summary>
        public string Adps
        {
            // The administrator password, compared as plain text by AdminUserCertificate. It is
            // filled from the password table by SetCardToolSetting, and it is serialized under the
            // key "Adps".
            get
            {
                return _adminpass;
            }
            set
            {
                if (value != _adminpass)
                {
                    _adminpass = value;
                }
            }
        }

        /// <summary>
        /// 編集対象のカラム名格納変数
        /// </summary>
        private string[] _editcolumn;

        /// <summary>
        /// 編集対象のカラム名のプロパティ
        /// </summary>
        public string[] EditColumn
        {
            // The array form of EditableColumns that is serialized. GetObjectData rebuilds it from
            // the list, and the deserialization constructor rebuilds the list from it, so between
            // those two points EditableColumns holds the current data.
            get
            {
                return _editcolumn;
            }
            set
            {
                if (value != _editcolumn)
                {
                    _editcolumn = value;
                }
            }
        }

        /// <summary>
        /// 編集対象のフリーテキスト名格納変数
        /// </summary>
        private string[] _fixTextEditable;
        /// <summary>
        /// 編集対象のフリーテキスト名のプロパティ
        /// </summary>
        public string[] FixTextEditable
        {
            get
            {
                return _fixTextEditable;
            }
            set
            {
                _fixTextEditable = value;
            }
        }

        private List<string> editableFixedText = new List<string>();
        /// <summary>
        /// 編集対象のフリーテキスト名のコレクションのプロパティ
        /// </summary>
        public List<string> EditableFixedText
        {
            get
            {
                return editableFixedText;
            }
            set
            {
                editableFixedText = value;
            }
        }

        private List<string> dbColmns = new List<string>();
        /// <summary>
        /// 編集対象のフィールド名のコレクションのプロパティ
        /// </summary>
        public List<string> DbColmns
        {
            get
            {
                return dbColmns;
            }
            set
            {
                dbColmns = value;
            }
        }

        private List<string> editableColumns = new List<string>();

        /// <summary>編集対象のフィールド名のコレクションのプロパティ</summary>
        public List<string> EditableColumns
        {
            get
            {
                return editableColumns;
            }
            set
            {
                editableColumns = value;
            }
        }

        /// <summary>
        /// 設定管理中か否か
        /// </summary>
        /// <returns>true/false = 設定管理中/未処理</returns>
        public bool IsManegementMode
        {
            get
            {
                return _managementmode;
            }
        }


        /// <summary>
        /// フリーテキストの可用性格納変数
        /// </summary>
        private bool bFixTextEditable;
        /// <summary>
        /// フリーテキストの可用性ののプロパティ
        /// </summary>
        public bool BFixTextEditable
        {
            get
            {
                return bFixTextEditable;
            }
            set
            {
                bFixTextEditable = value;
            }
        }

        /// <summary>
        /// The field initializer has already created a collection; this constructor replaces it
        /// with a new empty one.
        /// </summary>
        public AuthorityManagement()
        {
            cCollection = new ColumnCollection();

        }

        /// <summary>
        /// The stored version decides whether the fields are read. The collection read is wrapped
        /// separately because some saved settings have no CCollection entry, and in that case an
        /// empty collection is used.
        /// </summary>
        protected AuthorityManagement(SerializationInfo info, StreamingContext context)
        {
            Version version = (Version)info.GetValue("Authority_Version", typeof(Version));
            if (version >= new Version(1, 0))
            {
                this.ManagementMode = (bool)info.GetValue("ManagementMode", typeof(bool));
                this.Adps = (string)info.GetValue("Adps", typeof(string));
                this.UseDBPass = (bool)info.GetValue("UseDBPass", typeof(bool));
                this.PassDBExist = (bool)info.GetValue("PassDBExist", typeof(bool));
                this.BFixTextEditable = (bool)info.GetValue("BFixTextEditable", typeof(bool));
                this.EditColumn = (string[])info.GetValue("EditColumn", typeof(string[]));
                this.FixTextEditable = (string[])info.GetValue("FixTextEditable", typeof(string[]));
                
                //ライセンスがallの設定を読んだ場合にこの列を持たない
                try
                {
                    this.CCollection = (ColumnCollection)info.GetValue("CCollection", typeof(ColumnCollection));
                }
                catch { this.CCollection = new ColumnCollection(); }

            }

            // Copies the restored array into the list so later code can work with EditableColumns.
            EditableColumns = new List<string>(EditColumn);  
        }

        /// <summary>
        /// Refreshes EditColumn from EditableColumns before writing so the stream holds the current
        /// list. The version is written under Authority_Version, which the deserialization
        /// constructor reads first.
        /// </summary>
        [System.Security.Permissions.SecurityPermissionAttribute(
        System.Security.Permissions.SecurityAction.LinkDemand,
        Flags = System.Security.Permissions.SecurityPermissionFlag.SerializationFormatter)]
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            //編集対象のフィールドの保存
            EditColumn = new string[EditableColumns.Count];
            EditableColumns.CopyTo(EditColumn);

            info.AddValue("Authority_Version", base.CurrentVersion);
            info.AddValue("ManagementMode", this.ManagementMode);
            info.AddValue("UseDBPass", this.UseDBPass);
            info.AddValue("PassDBExist", this.PassDBExist);
            info.AddValue("Adps", this.Adps);
            info.AddValue("EditColumn", this.EditColumn);
            info.AddValue("BFixTextEditable", this.BFixTextEditable);
            info.AddValue("FixTextEditable", this.FixTextEditable);
            info.AddValue("CCollection", this.CCollection);
        }

        /// <summary>
        /// データベースの登録されているデータからアクセス権限の証明をする
        /// </summary>
        /// <param name="userID">入力されたID</param>
        /// <param name="userPass">入力されたパスワード</param>
        /// <returns>認否</returns>
        internal bool Certificate(string userID, string userPass)
        {
            // Only the exact ID string "admin" is checked against Adps. Every other ID is checked
            // against the password column of the main table.
            bool isCorrect = false;
            //入力されたIDによって、認証の条件を変える
            if (userID == adminUser)
            {
                //管理者の認証
                isCorrect = this.AdminUserCertificate(userID, userPass);
            }
            else
            {
                //一般ユーザの認証
                isCorrect = this.LimitUserCertificate(userID, userPass);
            }
            return isCorrect;
        }

        /// <summary>
        /// 管理者の認証
        /// </summary>
        /// <param name="userID">入力されたID</param>
        /// <param name="userPass">入力されたパスワード</param>
        /// <returns>認否</returns>
        private bool AdminUserCertificate(string userID, string userPass)
        {
            // On success this sets IsAuthorityManagement to true and records the user. A failed
            // attempt leaves the current login state unchanged.
            if (userPass == this.Adps)
            {
                //情報を処理
                this.IsAuthorityManagement = true;//管理者なので
                this.loginUser = userID;
                return true;
                
            }
            
            return false;
        }

        /// <summary>
        /// 一般ユーザの認証
        /// </summary>
        /// <param name="userID">入力されたID</param>
        /// <param name="userPass">入力されたパスワード</param>
        /// <returns>認否</returns>
        private bool LimitUserCertificate(string userID, string userPass)
        {
            // A null from the lookup (no table columns for the ID or password role, or no row with
            // this ID) rejects the login. An empty stored password is accepted only when the user
            // enters the fixed default string. Otherwise the stored and entered passwords must
            // match exactly. Every success clears IsAuthorityManagement and records the user.
            const string defaultPass = "00000";
            string password = string.Empty;
            password = this.GetUserPassFromDB(userID);
            if (password != null)
            {
                if (password == string.Empty)
                {
                    if (userPass == defaultPass)
                    {
                        //情報を処理
                        this.IsAuthorityManagement = false;//管理者でないので
                        this.loginUser = userID;
                        return true;
                        
                    }
                    return false;

                }
                if (password == userPass)
                {
                    //情報を処理
                    this.IsAuthorityManagement = false;//管理者でないので
                    this.loginUser = userID;
                    return true;
                }
                return false;
                
            }
            return false;
        }

        /// <summary>
        /// 設定しているパスデータの列中に同じユーザIDが存在するかをチェック
        /// </summary>
        /// <param name="userID">入力されたID</param>
        /// <returns>重複していない :存在しない:null</returns>
        private string GetUserPassFromCardPass(string userID)
        {
            //パスデータの取得
            const int idIndex = 0;
            // The password table is read by position: column 0 holds the user ID and column 1 the
            // password. The same layout is read by GetAdminPassFromCard.
            const int passIndex = 1;
            string passColmns = string.Empty;

            // While PassDBExist is false the table is not read, and this returns null.
            if (!this.PassDBExist)
            {
                return null;
            }

            if (passTable != null)
            {
                for (int i = 0; i < passTable.Rows.Count; i++)
                {
                    // Returns the first row whose ID cell matches, so duplicate IDs after it are
                    // never read.
                    if (passTable.Rows[i].ItemArray[idIndex].ToString() == userID)
                    {
                        passColmns = passTable.Rows[i].ItemArray[passIndex].ToString();
                        return passColmns;
                    }//end of if 
                }//end of for i
            }
            return null;
        }

        /// <summary>
        /// DBから入力IDに対応するパスを取得する
        /// </summary>
        /// <param name="userID">入力されたID</param>
        /// <returns>取得したパス</returns>
        public string GetUserPassFromDB(string userID)
        {
            //管理者IDとパスのデータを取得
            int idIndex = -1;
            // Matches table column captions to the names of the UserID and Pass entries in the
            // collection. For example, captions [No, Name, LoginID, PW] with the ID column named
            // LoginID and the password column named PW give idIndex 2 and passIndex 3. dbTable
            // must already be set through SetDBTable.
            int passIndex = -1;
            string ID = this.cCollection.GetColumnName(ColumnAttrib.UserID);
            string Pass = this.cCollection.GetColumnName(ColumnAttrib.Pass);
            for (int i = 0; i < dbTable.Columns.Count; i++)
            {
                // Because this is an else-if, a column whose caption equals both names is taken as
                // the ID only. passIndex then stays -1 and the method returns null. If several
                // captions match, the last one is used.
                if (dbTable.Columns[i].Caption == ID)
                {
                    idIndex = i;
                }
                else if (dbTable.Columns[i].Caption == Pass)
                {
                    passIndex = i;
                }
            }
            //DBにアクセス
            if (idIndex >= 0 && passIndex >= 0)
            {
                for (int i = 0; i < dbTable.Rows.Count; i++)
                {
                    if (dbTable.Rows[i].ItemArray[idIndex].ToString() == userID)
                    {

                        // The first row whose ID cell matches gives the result. An empty cell
                        // gives an empty string, which LimitUserCertificate treats as "no password
                        // set".
                        return dbTable.Rows[i].ItemArray[passIndex].ToString() ;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// DBに低差したデータをセットする
        /// </summary>
        /// <param name="db"></param>
        public void SetDBTable(DataTable db)
        {
            this.dbTable = db;
        }

        /// <summary>
        /// DBに低差したデータをゲットする
        /// </summary>
        /// <returns></returns>
        internal DataTable GetDBTable()
        {
            return this.dbTable;
        }

        /// <summary>
        /// PassDBExist follows whether a table was given, so passing null also turns off the
        /// password-table lookup in GetUserPassFromCardPass.
        /// </summary>
        public void SetPassTable(DataTable passDB)
        {
            this.passTable = passDB;
            if (passDB != null)
            {
                this.passDBExist = true;
            }
            else
            {
                this.passDBExist = false;
            }
        }

        internal DataTable GetPassDBTable()
        {
            return this.passTable;
        }

        internal void SetPassColumn(string passColumn)
        {
            if (this.cCollection != null)
            {
                this.cCollection.SetPassColumn(passColumn);
            }
        }

        internal void SetIDColumn(string idColumn)
        {
            if (this.cCollection != null)
            {
                this.cCollection.SetIDColumn(idColumn);
            }
        }
        /// <summary>
        /// 識別子の列を設定する
        /// </summary>
        internal void SetRepColumn()
        {
            if (this.cCollection != null)
            {
                this.cCollection.SetRepColumn();
            }

        }
 
        /// <summary>
        /// 出力するデータリストから色設定をする
        /// </summary>
        /// <param name="csList"></param>
        internal void SetColumns(List<ColumnSetting> csList)
        {
            if (this.cCollection != null)
            {
                this.cCollection.SetColumns(csList);
            }
        }
        

        /// <summary>
        /// ログイン名が設定されている行番号を返す
        /// </summary>
        internal int GetLoginUserIndex()
        {
            // Returns the row index of the logged-in user. It returns 0 when there is no table or
            // no UserID column.
            if (this.dbTable == null)
            {
                return 0;

            }
            string IDcolumnName = this.cCollection.GetColumnName(ColumnAttrib.UserID);
            if (IDcolumnName == null)
            {
                return 0;
            }

            int idIndexNo = 0;
            // The ID column is searched from table column 3 onward. If no caption matches,
            // idIndexNo stays 0 and the row scan below compares table column 0 instead.
            for (int i = 3; i < this.dbTable.Columns.Count; i++)
            {
                if (this.dbTable.Columns[i].Caption == IDcolumnName)
                {
                    idIndexNo = i;
                    break;
                }
            }

            for (int i = 0; i < this.dbTable.Rows.Count; i++)
            {
                if (this.dbTable.Rows[i].ItemArray[idIndexNo].ToString() == this.loginUser)
                {
                    return i;
                }
            }
            // When no row holds the logged-in user, the column index found above is returned, not
            // a row number.
            return idIndexNo;
        }




        /// <summary>
        /// IDの列名を取得
        /// </summary>
        /// <returns></returns>
        internal string GetIdColumnName()
        {
            string idColumn = string.Empty;
            return this.cCollection.GetColumnName(ColumnAttrib.UserID) ;


        }

        /// <summary>
        /// 識別子が設定されている事をチェック
        /// </summary>
        /// <returns></returns>
        internal bool IsCheckRepresentation()
        {
            return this.cCollection.IsCheckRepresentation();
        }
       
        /// <summary>
        /// クライアントに表示する項目を抽出
        /// </summary>
        internal List<string> GetVisibleColumns()
        {
            return this.cCollection.GetColumnNames(ColumnType.VIEW);
        }

        /// <summary>
        /// 編集する項目を抽出
        /// </summary>
        internal List<string> GetEditableColumns()
        {
            return this.cCollection.GetColumnNames(ColumnType.EDIT);
        }

        /// <summary>
        /// 識別子の列の削除
        /// </summary>
        internal void RemoveRepColumn()
        {
            this.cCollection.RemoveRepColumn();

        }

        /// <summary>
        /// 任意の行の識別子の値を取得
        /// </summary>
        /// <returns></returns>
        internal string GetIdColumnData(int repIndex)
        {
            // Looks up the table column whose caption equals the UserID column name, then reads
            // that cell in the given row. A row index outside the table is caught, and an empty
            // string is returned. Empty is also returned when no caption matches.
            string colName = cCollection.GetColumnName(ColumnAttrib.UserID);

            for (int i = 0; i < dbTable.Columns.Count; i++)
            {
                if (dbTable.Columns[i].Caption == colName)
                {
                    string val = string.Empty;
                    try
                    {
                        val = dbTable.Rows[repIndex].ItemArray[i].ToString();
                    }
                    catch
                    {

                    }

                    return val;
                }
            }
            return string.Empty;
        }

        /// <summary>
        /// カード作成ソフトからの呼び出しを行う際に、内部設定を行う。
        /// </summary>
        internal void SetCardToolSetting()
        {

            // The order matters: Adps is read from the password table, so SetPassTable must have
            // been called with a table first. The ID and password roles are then put on the
            // resource-named columns, and UseDBPass is turned off.
            this.ManagementMode = true;
            this.Adps = this.GetAdminPassFromCard();
            this.SetIDColumn(Properties.Resources.LoginIDColumnName);
            this.SetPassColumn(Properties.Resources.LoginPassColumnName);
            this.UseDBPass = false;


        }
        private string GetAdminPassFromCard()
        {
            string passAdmin = string.Empty;
            // Scans every row with no early exit, so when several rows have the administrator name
            // in column 0, the password from the last one wins. With no match the result is an
            // empty string.
            for (int i = 0; i < this.passTable.Rows.Count; i++)
            {
                if (this.passTable.Rows[i].ItemArray[0].ToString() == Properties.Resources.adminName)
                {
                    try
                    {
                        passAdmin = this.passTable.Rows[i].ItemArray[1].ToString();
                    }
                    catch
                    {

                    }
                }
            }
            return passAdmin;
        }

        /// <summary>
        /// 設定のクリア
        /// </summary>
        internal void ClearManagement()
        {
            // Resets the settings to their defaults and replaces the collection and lists with new
            // empty ones. IsAuthorityManagement is set after ManagementMode becomes false; the
            // getter would report true at that point anyway. dbTable and passTable are kept, but
            // PassDBExist is cleared.
            this.UseDBPass = false;
            this.PassDBExist = false;
            this.CCollection = new ColumnCollection ();
            this.loginUser = string.Empty;
            this.ManagementMode = false;
            this.IsAuthorityManagement = true;
            this.Adps = string.Empty;
            this.EditColumn = null;
            this.FixTextEditable = null;
            this.EditableFixedText = new List<string>();
            this.DbColmns = new List<string>();
            this.EditableColumns = new List<string>();
            this.InitialWait = false;
        }

        /// <summary>
        /// For each table row and each requested client name whose login-column cell matches, this
        /// joins the row's visible columns with commas into one string. Identical strings are added
        /// only once, and the list keeps the order in which they were first found. Without a table,
        /// an empty list is returned.
        /// </summary>
        internal List<string> GetClientList(List<string> clients)
        {
            List<string> clientList = new List<string>();
            if (this.dbTable == null)
            {
                return clientList;

            }

            //カラム名からIndex抽出
            int idIndexNo = GetLoginIndex();

            List<int> viewIndexArray = GetViewIndex();

            for (int i = 0; i < this.dbTable.Rows.Count; i++)
            {
                foreach (string client in clients)
                {

                    if (this.dbTable.Rows[i].ItemArray[idIndexNo].ToString() == client)
                    {
                        string sendData = string.Empty;
                        List<string> colData = new List<string>();
                        for (int j = 0; j < viewIndexArray.Count; j++)
                        {
                            // Collection position plus 3 gives the table column. For example, view
                            // positions [1, 4] read ItemArray[4] and ItemArray[7].
                            colData.Add(this.dbTable.Rows[i].ItemArray[viewIndexArray[j] + 3].ToString());
                        }
                        sendData = string.Join(",", colData.ToArray());
                        if (!clientList.Contains(sendData))
                        {
                            clientList.Add(sendData);
                        }
                    }//end of if

                }//end of foreach client

            }//end of foreach this.dbTable.Rows
            return clientList;

        }

        private List<int> GetViewIndex()
        {
            
            return this.cCollection.GetViewIndex();

        }
        /// <summary>
        /// ログイン名が設定値になっているカラム名を探索し見つかれば、それに対応するIDを返す
        /// </summary>
        internal int GetLoginIndex()
        {
            if (this.dbTable == null)
            {
                return 0;

            }
            // Table columns before index 3 are not searched, so a matching caption there is
            // ignored.
            int cIndex = 3;

            string colName = this.cCollection.GetLoginColumn();

            //カラム名からIndex抽出
            
            for (int i = cIndex; i < this.dbTable.Columns.Count; i++)
            {

                if (this.dbTable.Columns[i].Caption == colName)
                {

                    return i;

                }

            }
            // 0 is returned when there is no table, no login column name, or no matching caption,
            // so callers then compare against table column 0.
            return 0;
        }
        /// <summary>
        /// 列名から任意の列のインデックスを返す
        /// </summary>
        internal int GetRowIndex(string id)
        {
            // Returns the first row whose login-column cell equals the ID, or -1 when none does.
            // It reads dbTable directly, so SetDBTable must have been called first.
            int colIndex = GetLoginIndex();
            for (int i = 0; i < this.dbTable.Rows.Count; i++)
            {
                if (this.dbTable.Rows[i].ItemArray[colIndex].ToString() == id)
                {
                    return i;
                }

            }
            return -1;

        }

        internal string GetPassColumnName()
        {
            string passColumn = string.Empty;
            return this.cCollection.GetColumnName(ColumnAttrib.Pass);



        }

        /// <summary>
        /// AccessDBで接続した場合に、リストの日本語データをロードして、既にDBのカラム名を取得した後で
        /// アクセスして列名検索で参照するから使用できない列名は抑止する
        /// </summary>
        internal  bool  ColumnUsingCheck(string columnName)
        {
            // Outside management mode this reports false for every name, whatever the collection
            // holds.
            if (!this.ManagementMode)
            {
                return false;
            }

            return this.cCollection.ColumnUsingCheck(columnName);

        }
        /// <summary>
        /// 設定した列名を記憶リストの変更をする
        /// </summary>
        internal bool UpdateColumn(string columnName_old, string pcolumnName_new)
        {
            // Outside management mode nothing is renamed and false is returned. Otherwise the
            // collection's result is passed on.
            if (!this.ManagementMode)
            {
                return false;
            }

            return this.cCollection.UpdateColumn(columnName_old, pcolumnName_new);

        }

        /// <summary>
        /// カード作成ソフトから呼び出された場合のIDの位置を返す
        /// </summary>
        internal int GetConvertLoginIndex()
        {
            // Works like GetLoginIndex, but matches the fixed caption held in cardConvertID
            // instead of the UserID column name. It also starts at column 3 and returns 0 when
            // there is no table or no match.
            if (this.dbTable == null)
            {
                return 0;

            }
            int cIndex = 3;


            //カラム名からIndex抽出
            for (int i = cIndex; i < this.dbTable.Columns.Count; i++)
            {

                if (this.dbTable.Columns[i].Caption == cardConvertID)
                {

                    return i;

                }

            }
            return 0;
        }

        /// <summary>
        /// 標準のIDカラムのインデックスを取得する
        /// </summary>
        /// <returns></returns>
        internal int GetIDColmnIndex()
        {
            // Maps the collection position of the UserID entry to a table column by adding 3. With
            // no UserID entry, GetColumnIndex returns 0, so this returns 3, which is the same
            // result as a UserID entry at position 0.
            return cCollection.GetColumnIndex(ColumnAttrib.UserID) + 3;
        }

        /// <summary>
        /// IDとして設定したい列名からデータベースの該当するインデックスを返す
        /// </summary>
        internal int GetIDColmnIndex(string colName)
        {
            // Unlike the overload above, this searches the table captions for the given name from
            // column 3 onward. It returns 0 when there is no table or no match, so 0 never refers
            // to a real match.
            if (this.dbTable == null)
            {
                return 0;
            }

            for (int i = 0 + 3; i < this.dbTable.Columns.Count; i++)
            {

                if (this.dbTable.Columns[i].Caption == colName)
                {

                    return i;

                }

            }
            return 0;
        }

    }
}
