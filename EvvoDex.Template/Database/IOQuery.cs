/*
 * Loads and saves a QueryCollection as XML in a file beside a document, with both methods sharing
 * one path and one held collection. The constructor builds the path from the document's folder and
 * base name plus an extension taken from application settings. Deserialize swaps in the file's
 * contents when the file exists, and Selealize writes whatever collection is held, so a load
 * followed by a save writes back what was read.
 */
using System.Windows.Forms;
using System.IO;
using System.Xml.Serialization;


namespace EvvoDex.Template.Database
{
    public class IOQuery
    {


        private string filePath;
        public string Path { get { return filePath; } set { filePath = value; } }
        private QueryCollection  queryCollection;
        public IOQuery(QueryCollection _query, string docFilePath)
        {
            queryCollection = _query;
            string head = System.IO.Path.GetDirectoryName(docFilePath);
            string middle = System.IO.Path.GetFileNameWithoutExtension(docFilePath);
            // For "C:\docs\report.xyz" the path becomes "C:\docs\report" followed by the
            // configured extension, so the document's own extension is dropped.
            Path = head + @"\" + middle + (Properties.Settings.Default.QueryFile_Extension);
        
            
        }

        /// <summary>
        /// XMLファイルよりデータを読込む
        /// </summary>
        public QueryCollection Deserialize()
        {
            try
            {
                if (File.Exists(filePath))
                {
                    using (FileStream fs = new FileStream(filePath, FileMode.Open))
                    {
                        XmlSerializer serializer = new XmlSerializer(typeof(QueryCollection));
                        queryCollection = (QueryCollection)serializer.Deserialize(fs);
                    }
                }
                // When there is no file, the collection given to the constructor comes back
                // unchanged.
                return queryCollection;


            }
            catch
            {
                // Any exception, including one from malformed XML, gives null instead of the
                // collection held before the call.
                return null;
            }
            
            

        }


        /// <summary>
        /// XMLファイルにデータを書込む
        /// </summary>
        public void Selealize()
        { 
            
            if (File.Exists(Path))
            {
                File.Delete(Path);
            }
            
            
            using (FileStream fs = new FileStream(filePath, FileMode.Create))
            {
                XmlSerializer serializer = new XmlSerializer(typeof(QueryCollection));
                serializer.Serialize(fs, queryCollection);
            }
        }
    }
}
