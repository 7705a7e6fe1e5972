using System.Windows.Forms;
using EvvoDex.Core.Parts;

namespace EvvoDex.Library.Barcode
{
    /// <summary>
    /// 入力データタイプ
    /// </summary>
    internal enum InputDataTypes
    {
        /// <summary>
        /// InputData
        /// </summary>
        InputData = 0,
        /// <summary>
        /// InputDataA
        /// </summary>
        InputDataA = 1,
        /// <summary>
        /// InputDataB
        /// </summary>
        InputDataB = 2
    }
}
