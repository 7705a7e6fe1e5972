using System;
using System.IO;

namespace EvvoDex.Library.CFTBarcode
{
    /// <summary>
    /// CFT カスタマバーコード(郵便の4ステートバーコード)情報
    /// </summary>
    /// <description>
    /// コードは数字、'-'、英大文字。大きさはバーの太さではなくポイント数(Point、10が基準)で決まる。
    /// </description>
    public class ParameterCFTCustomer : ParameterCFT1D
    {
        /// <summary>データ部の文字数</summary>
        private const int DataLength = 20;

        public override int MaxCodeLength
        {
            get { return 128; }
        }

        public override int MinCodeLength
        {
            get { return 1; }
        }

        private double _point = 10;

        /// <summary>ポイント数(8～11.5ポイント。10ポイントでバーの太さ0.6mm)</summary>
        public double Point
        {
            get { return _point; }
            set { _point = value; }
        }

        public override string Code
        {
            get
            {
                return base.Code;
            }
            set
            {
                base.Code = value;

                if ((value.Length < MinCodeLength))
                {
                    _DispCode = "";
                    DispDisplayText = "";
                    throw new ArgumentNullException();
                }

                SetDispCode(Code);
            }
        }

        private String _DispCode = "";

        /// <summary>
        /// 符号化するコード(EvvoDex.Library.Barcode.Drawing.CustomerCharsの文字で、データ20文字とチェックデジット)
        /// </summary>
        public String DispCode
        {
            get { return _DispCode; }
        }

        /// <summary>
        /// Digits and '-' stay as they are; a letter becomes a control character (CC1 'a' for A-J, CC2
        /// 'b' for K-T, CC3 'c' for U-Z) and the digit of its place in that group, so 'M' is "b2". The
        /// result is cut or padded with CC4 ('d') to 20 characters (a letter that starts at the 20th
        /// keeps only its control character), then the check character is the one whose value makes
        /// the sum of all 21 values a multiple of 19. Any other character throws InvalidDataException
        /// and leaves DispCode as it was.
        /// </summary>
        private Boolean SetDispCode(String code)
        {
            String chars = EvvoDex.Library.Barcode.Drawing.CustomerChars;
            String dc = String.Empty;

            for (int i = 0; i < code.Length && dc.Length < DataLength; i++)
            {
                char c = code[i];
                if ((c >= '0' && c <= '9') || c == '-')
                {
                    dc += c;
                }
                else if (c >= 'A' && c <= 'Z')
                {
                    int n = c - 'A';
                    dc += (char)('a' + n / 10);
                    dc += (char)('0' + n % 10);
                }
                else
                {
                    throw new InvalidDataException();
                }
            }
            if (dc.Length > DataLength)
            {
                dc = dc.Substring(0, DataLength);
            }
            dc = dc.PadRight(DataLength, 'd');

            int sum = 0;
            for (int i = 0; i < DataLength; i++)
            {
                sum += chars.IndexOf(dc[i]);
            }
            dc += chars[(19 - sum % 19) % 19];

            _DispCode = dc;
            DispDisplayText = _DispCode;
            return true;
        }
    }
}
