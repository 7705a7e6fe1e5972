using System;

namespace EvvoDex.Template.FileConverters
{
    /// <summary>
    /// 旧形式のファイルを変換できなかったときの例外です。
    /// </summary>
    public class FileConverterException : Exception
    {
        /// <summary>
        /// 変換できなかった理由
        /// </summary>
        public ErrorCode errCode;

        /// <summary>
        /// 理由を指定して例外を作ります。
        /// </summary>
        public FileConverterException(ErrorCode code)
            : base(code.ToString())
        {
            // The message is built from the same code, so Message and errCode always name the same
            // reason.
            this.errCode = code;
        }
    }
}
