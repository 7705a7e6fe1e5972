/*
 * Connects to a Jet OLE DB database file and reads the whole ユーザー情報 table into a DataTable. Set
 * FilePath before calling DbOpen, because the setter is what builds the connection string that
 * DbOpen uses.
 */
using System;
using System.Data;
using System.Data.OleDb;

namespace DBAccess
{
    public class DBAccess
    {
        public OleDbConnection dbConnect;
        public OleDbCommand dbCommand;
        public OleDbDataAdapter dbAdapter;

        private string connectionCommand = string.Empty;
        private const string passWord = "DB_PASSWORD_PLACEHOLDER";
        private string filePath = string.Empty; //フォーム側から取得するDBファイルのパス。

        /// <summary>
        /// 接続対象のDBファイルのパスを取得/設定する。
        /// </summary>
        public string FilePath 
        {
            get 
            { 
                return filePath; 
            }

            set
            {
                filePath = value;
                // Each assignment rebuilds the connection string from the new path, so the path
                // and the connection string stay in step.
                this.connectionCommand = string.Format("Provider=Microsoft.Jet.OLEDB.4.0;Data Source={0};Jet OLEDB:Database Password=\"DB_PASSWORD_PLACEHOLDER\";", filePath);
            }
        }
        /// <summary>
        /// 指定したDBファイルに接続し、ユーザー情報テーブルを取得する。
        /// </summary>
        public DataTable DbOpen(ref bool result)
        {
            DataTable dbTable = new DataTable();

            // The caller sees true only when the fill completes without an exception.
            result = false;

            try
            {
                dbConnect = new OleDbConnection(this.connectionCommand);
                dbConnect.Open();

                OleDbCommand command = dbConnect.CreateCommand();
                OleDbDataAdapter adapter = new OleDbDataAdapter(command);
                OleDbCommandBuilder builder = new OleDbCommandBuilder(adapter);

                command.CommandText = "SELECT * FROM ユーザー情報";

                // Fill runs the SELECT on the already open connection and adds one row per record.
                adapter.Fill(dbTable);

            }
            catch (System.Exception)
            {
                throw new System.Exception(); 
            }
            finally
            {
                // The connection is closed on both success and failure, and the returned table is
                // still usable after it closes.
                dbConnect.Close();
            }

            result = true;
            return dbTable;
        }
    }
}
