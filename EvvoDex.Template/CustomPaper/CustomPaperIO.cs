/*
 * Keeps a list of custom papers as XML in a file named after a document. The constructor builds
 * that path from the document's folder and name plus a resource extension. Deserialize replaces
 * the held info from that file when it exists, and Selealize writes the held info back. Both
 * methods share the one held CustomPaperIOInfo.
 */
using System;
using System.IO;
using System.Xml.Serialization;
using EvvoDex.Template.Documents;
using EvvoDex.Template.Properties;

namespace EvvoDex.Template.CustomPaper
{
    public class CustomPaperIO
    {
        /// <summary>
        /// Set by the constructor; the Path setter can move both reads and writes elsewhere.
        /// </summary>
        private string filePath;
        private CustomPaperIOInfo cPaperInfo;

        public string Path
        {
            get { return filePath; }
            set { filePath = value; }
        }

        public CustomPaperIO(CustomPaperIOInfo _cPaperInfo, string docFilePath)
        {
            cPaperInfo = _cPaperInfo;

            string dir = System.IO.Path.GetDirectoryName(docFilePath);
            string file = System.IO.Path.GetFileNameWithoutExtension(docFilePath);
            // For example, "C:\docs\report.xml" becomes "C:\docs\report" followed by the resource
            // extension.
            Path = dir + "\\" + file + Resources.customPaper_Extention;
        }

        public CustomPaperIOInfo Deserialize()
        {
            try
            {
                if(File.Exists(filePath))
                {
                    using( FileStream fs = new FileStream( filePath, FileMode.Open ) )
                    {
                        XmlSerializer serializer = new XmlSerializer( typeof( CustomPaperIOInfo ) );
                        cPaperInfo = (CustomPaperIOInfo)serializer.Deserialize( fs );
                    }
                }
                // When no file exists, the info passed to the constructor comes back unchanged.
                return cPaperInfo;
            }
            catch
            {
                // Any read or XML error returns null instead of the held info.
                return null;
            }
        }

        public void Selealize()
        {
            if(File.Exists(Path))
            {
                File.Delete(Path);
            }

            using( FileStream fs = new FileStream( filePath, FileMode.Create ) )
            {
                XmlSerializer serializer = new XmlSerializer( typeof( CustomPaperIOInfo ) );

                serializer.Serialize( fs, cPaperInfo );
            }
        }
    }

    [Serializable]
    public class CustomPaperIOInfo
    {
        private System.Collections.Generic.List<Paper> customPaperList
            = new System.Collections.Generic.List<Paper>();

        public System.Collections.Generic.List<Paper> CustomPaperList
        {
            get { return customPaperList; }
            set { customPaperList = value; }
        }
    }
}
