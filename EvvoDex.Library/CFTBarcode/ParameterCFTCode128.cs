using System;
using System.IO;
using EvvoDex.Library.Barcode;

namespace EvvoDex.Library.CFTBarcode
{
    /// <summary>
    /// CFT CODE128(EAN128)バーコード情報
    /// </summary>
    /// <description>
    /// データは記号列(Code128DataArray、EndOfCode128Data(-1)で終わる)で与え、スタートコードは自動で選ぶ。
    /// EAN128は先頭にFNC1を置いた記号列と、表示用のDisplayTextを与える。
    /// </description>
    public class ParameterCFTCode128 : ParameterCFT1D
    {
        /// <summary>記号列</summary>
        private Code128Charcters[] _code128DataArray;
        /// <summary>符号化データ(シンボル値)</summary>
        private int[] _code128EncodeData = new int[387];
        /// <summary>符号化データの長さ</summary>
        private int _code128EncodeDataLength;
        /// <summary>表示する文字列(指定されたとき)</summary>
        private String _displayText = String.Empty;

        public override int MaxCodeLength
        {
            get { return 128; }
        }

        public override int MinCodeLength
        {
            get { return 1; }
        }

        /// <summary>
        /// 記号列
        /// </summary>
        /// <description>
        /// 設定すると符号化する。nullと空の配列は無視する。
        /// </description>
        /// <exception cref="InvalidDataException">終端がない、記号がない、符号化できない記号を含む</exception>
        public virtual Code128Charcters[] Code128DataArray
        {
            get { return _code128DataArray; }
            set
            {
                if (value == null || value.Length <= 0)
                {
                    return;
                }
                _code128DataArray = value;
                SetDispCode();
            }
        }

        /// <summary>符号化データ(スタートコードからストップまでのシンボル値)</summary>
        public virtual int[] Code128EncodeData
        {
            get { return _code128EncodeData; }
        }

        /// <summary>符号化データの長さ(符号化できていなければ0)</summary>
        public virtual int Code128EncodeDataLength
        {
            get { return _code128EncodeDataLength; }
        }

        /// <summary>
        /// 表示する文字列
        /// </summary>
        /// <description>
        /// 設定するとDispDisplayTextもこの文字列になり、以後記号列から作る表示文字列より優先する(EAN128の括弧付きの表示)。
        /// </description>
        public virtual String DisplayText
        {
            get { return _displayText; }
            set
            {
                _displayText = value ?? String.Empty;
                base.DispDisplayText = _displayText;
            }
        }

        /// <summary>
        /// DisplayTextが設定されている間は、記号列から作った文字列で上書きしない
        /// </summary>
        public override String DispDisplayText
        {
            get { return base.DispDisplayText; }
            set
            {
                if (_displayText.Length <= 0)
                {
                    base.DispDisplayText = value;
                }
            }
        }

        /// <summary>
        /// Encodes the symbols with the Code 128 encoder of the 1D library (start code chosen
        /// automatically, modulus 103 check character always included, since the symbology requires
        /// it whatever IsCheckDigit says). The display text is the printable ASCII (32-126) of the
        /// symbols. Data that cannot be encoded leaves the length at 0 and throws.
        /// </summary>
        private Boolean SetDispCode()
        {
            int num = EvvoDex.Library.Barcode.Drawing.EncodeCode128Data(StartCode.Auto, ref _code128DataArray, ref _code128EncodeData);
            if (num < 0)
            {
                _code128EncodeDataLength = 0;
                DispDisplayText = "";
                throw new InvalidDataException();
            }
            _code128EncodeDataLength = num;

            String disp = String.Empty;
            for (int i = 0; _code128DataArray[i] != Code128Charcters.EndOfCode128Data; i++)
            {
                int c = (int)_code128DataArray[i];
                if (c >= 32 && c <= 126)
                {
                    disp += (char)c;
                }
            }
            DispDisplayText = disp;
            return true;
        }
    }
}
