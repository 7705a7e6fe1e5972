using System;

namespace EvvoDex.Template
{
    /// <summary>
    /// 画像データ一式（元画像・表示用・印刷用・サムネイルのバイト列、パス、形式、設定先）です。
    /// ドキュメントに保存されます。
    /// </summary>
    [Serializable]
    public class ImageSourceParam
    {
        /// <summary>
        /// Every field starts at NON, an empty string, null or false. DataClear returns to these
        /// same values, except that it keeps the target.
        /// </summary>
        private ImageTarget _target = ImageTarget.NON;
        private string _imagePath = string.Empty;
        private string _fileType = string.Empty;
        private byte[] _orgBaseImage;
        private byte[] _appBaseImage;
        private byte[] _printImage;
        private byte[] _thumbImage;
        private byte[] _fixedImageData;
        private bool _imageChange;

        /// <summary>
        /// 設定先
        /// </summary>
        public ImageTarget Target
        {
            get { return _target; }
            set { _target = value; }
        }

        /// <summary>
        /// 画像ファイルのパス
        /// </summary>
        public string ImagePath
        {
            get { return _imagePath; }
            set { _imagePath = value; }
        }

        /// <summary>
        /// 画像の形式（"BMP"、"JPEG" など。新規のときは空文字列）
        /// </summary>
        public string FileType
        {
            get { return _fileType; }
            set { _fileType = value; }
        }

        /// <summary>
        /// 元の画像データ
        /// </summary>
        public byte[] OrgBaseImage
        {
            get { return _orgBaseImage; }
            set { _orgBaseImage = value; }
        }

        /// <summary>
        /// アプリケーションで扱う（変換済みの）画像データ
        /// </summary>
        public byte[] AppBaseImage
        {
            get { return _appBaseImage; }
            set { _appBaseImage = value; }
        }

        /// <summary>
        /// 印刷用の画像データ
        /// </summary>
        public byte[] PrintImage
        {
            get { return _printImage; }
            set { _printImage = value; }
        }

        /// <summary>
        /// 表示用（サムネイル）の画像データ
        /// </summary>
        public byte[] ThumbImage
        {
            get { return _thumbImage; }
            set { _thumbImage = value; }
        }

        /// <summary>
        /// 固定画像のデータ
        /// </summary>
        public byte[] FixedImageData
        {
            get { return _fixedImageData; }
            set { _fixedImageData = value; }
        }

        /// <summary>
        /// 画像が変わったなら true
        /// </summary>
        public bool ImageChange
        {
            get { return _imageChange; }
            set { _imageChange = value; }
        }

        /// <summary>
        /// 複製を作ります（バイト列も複製します）。
        /// </summary>
        public ImageSourceParam Cone()
        {
            // Deep copy. Each image array goes through CopyOf, so changing bytes in the copy never
            // changes this instance. The strings are shared, which is harmless because strings are
            // immutable.
            ImageSourceParam copy = new ImageSourceParam();
            copy._target = _target;
            copy._imagePath = _imagePath;
            copy._fileType = _fileType;
            copy._orgBaseImage = CopyOf(_orgBaseImage);
            copy._appBaseImage = CopyOf(_appBaseImage);
            copy._printImage = CopyOf(_printImage);
            copy._thumbImage = CopyOf(_thumbImage);
            copy._fixedImageData = CopyOf(_fixedImageData);
            copy._imageChange = _imageChange;
            return copy;
        }

        /// <summary>
        /// 設定先のほかをすべて消去します。
        /// </summary>
        public void DataClear()
        {
            // _target is left alone so the object stays tied to where it is set. Path and type go
            // back to empty strings rather than null, matching the field initializers.
            _imagePath = string.Empty;
            _fileType = string.Empty;
            _orgBaseImage = null;
            _appBaseImage = null;
            _printImage = null;
            _thumbImage = null;
            _fixedImageData = null;
            // The change flag is reset as well, so a cleared object does not count as a changed
            // image.
            _imageChange = false;
        }

        /// <summary>
        /// Null stays null, so a missing image in the source is still missing in the copy.
        /// Array.Clone on a byte array copies every byte.
        /// </summary>
        private static byte[] CopyOf(byte[] data)
        {
            return data == null ? null : (byte[])data.Clone();
        }
    }
}
