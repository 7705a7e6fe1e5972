using System.IO;
using EvvoDex.Template.Documents;

namespace EvvoDex.Template.FileConverters
{
    /// <summary>
    /// 旧形式のラベル・カードのファイルを、今のフォーム配置設計図（Document）に変換します。
    /// </summary>
    public class FileConverter
    {
        /// <summary>
        /// 旧形式のファイルを読み込んで変換します。変換できないときは FileConverterException を投げます。
        /// </summary>
        /// <param name="stream">旧形式のファイルの入力ストリーム</param>
        /// <param name="fileType">ファイルの種類（Files.IsFriendFileType が返す値）</param>
        /// <param name="errCode">エラーコード</param>
        /// <returns>変換したフォーム配置設計図</returns>
        public Document Convert(Stream stream, int fileType, ref int errCode)
        {
            throw new System.NotImplementedException();
        }
    }
}
