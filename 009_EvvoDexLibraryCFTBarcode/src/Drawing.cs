using System;

namespace EvvoDex.Library.CFTBarcode
{
    /// <summary>
    /// CFTバーコード描画クラス
    /// </summary>
    /// <description>
    /// 文字表を持つ。画面・印刷への描画は派生クラスが行う。
    /// </description>
    public abstract class Drawing
    {
        /// <summary>
        /// CODE39の文字の値(文字表の位置)を取得する
        /// </summary>
        /// <param name="c">文字</param>
        /// <returns>0～42の値。CODE39で表せない文字は-1</returns>
        public static int getDataPositionCode39(char c)
        {
            // CODE39の文字表は1次元バーコードと共通
            return EvvoDex.Library.Barcode.Drawing.getDataPositionCode39(c);
        }

        /// <summary>
        /// CODE39の値(文字表の位置)から文字を取得する
        /// </summary>
        /// <param name="position">0～42の値</param>
        /// <returns>文字</returns>
        public static char getDataCharCode39(int position)
        {
            return EvvoDex.Library.Barcode.Drawing.getDataCharCode39(position);
        }
    }
}
