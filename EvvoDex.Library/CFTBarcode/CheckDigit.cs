using System;
using System.IO;

namespace EvvoDex.Library.CFTBarcode
{
    /// <summary>
    /// チェックデジットの計算
    /// </summary>
    public static class CheckDigit
    {
        /// <summary>
        /// チェックデジットの種類
        /// </summary>
        public enum CheckDigitType
        {
            /// <summary>除算方式 modulus10(乗数:3)。JAN(EAN)、UPC-A</summary>
            Modulus10Wait3 = 11,
        }

        /// <summary>
        /// チェックデジットを算出する
        /// </summary>
        /// <param name="code">チェックデジットを除いたコード(数字のみ)</param>
        /// <param name="type">チェックデジットの種類</param>
        /// <returns>チェックデジット1文字</returns>
        /// <exception cref="InvalidDataException">数字以外の文字を含む</exception>
        internal static String CalcCheckDigit(String code, CheckDigitType type)
        {
            switch (type)
            {
                case CheckDigitType.Modulus10Wait3:
                    return CalcModulus10Wait3(code);
                default:
                    // Any other type value throws, including undefined enum values.
                    throw new ArgumentOutOfRangeException("type");
            }
        }

        /// <summary>
        /// 除算方式modulus10(乗数:3)チェックデジット算出
        /// </summary>
        /// <description>
        /// 右端の桁から順に3,1,3,1...の重みを掛けて合計し、10から合計の下1桁を引いた値の下1桁。
        /// 例："490123456789"は合計126なので、チェックデジットは4。
        /// </description>
        private static String CalcModulus10Wait3(String code)
        {
            int total = 0;
            int weight = 3;

            // The rightmost digit gets weight 3. An empty code gives a total of 0 and check digit
            // "0".
            for (int index = code.Length - 1; index >= 0; index--)
            {
                // Any char outside '0'..'9' falls outside 0..9 here, including full-width digits.
                int digit = code[index] - '0';
                if (digit < 0 || digit > 9)
                {
                    //数字以外
                    throw new InvalidDataException();
                }
                total += digit * weight;
                weight = (weight == 3) ? 1 : 3;
            }

            // The outer % 10 turns a total ending in 0 into 0 instead of 10. For example, a total
            // of 130 gives "0".
            int checkDigit = (10 - (total % 10)) % 10;
            return ((char)('0' + checkDigit)).ToString();
        }
    }
}
