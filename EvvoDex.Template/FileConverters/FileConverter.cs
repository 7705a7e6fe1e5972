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
            // 旧形式(LP1/IC2/ICD)の中身の並びはこのソースのどこにも記されていないため、変換できる形式はありません。
            // 呼び出し元(Files.OldFormatFileRead)はこの例外から「対応していないファイル形式です。」を表示します。
            errCode = (int)ErrorCode.NotSupportFormat;
            throw new FileConverterException(ErrorCode.NotSupportFormat);
        }
    }
}
