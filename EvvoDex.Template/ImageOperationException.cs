using System;

namespace EvvoDex.Template
{
    /// <summary>
    /// 画像の変換・作成・保存に失敗したときの例外です。
    /// </summary>
    [Serializable]
    public class ImageOperationException : Exception
    {
        /// <summary>
        /// エラーコードを指定して初期化します。
        /// </summary>
        /// <param name="errorCode">エラーコード</param>
        public ImageOperationException(ImSourceErrorCode errorCode)
            : base(GetMessage(errorCode))
        {
        }

        /// <summary>
        /// Maps each error code to a user-facing message; any code without its own case gets the
        /// generic unknown-error message.
        /// </summary>
        private static string GetMessage(ImSourceErrorCode errorCode)
        {
            switch (errorCode)
            {
                case ImSourceErrorCode.Error_ImageChange:
                    return "画像の変換に失敗しました。";
                case ImSourceErrorCode.Error_ImageMaking:
                    return "画像の作成に失敗しました。";
                case ImSourceErrorCode.Error_ImageSave:
                    return "画像の保存に失敗しました。";
                default:
                    return "画像の処理中に不明なエラーが発生しました。";
            }
        }
    }
}
