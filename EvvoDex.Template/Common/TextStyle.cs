using System;

namespace EvvoDex.Template.Common
{
    /// <summary>
    /// 文字の大きさの決め方（TextConfig.TextStyle の値）です。
    /// 既定の AutoSize は書体の大きさで書き、FitFrame は枠に合わせて文字を伸縮します。
    /// </summary>
    [Serializable]
    public enum TextStyle
    {
        /// <summary>
        /// 書体の大きさで書く（枠からあふれるときは AutoReduce に従う）
        /// </summary>
        AutoSize = 0,
        /// <summary>
        /// 枠に合わせて文字を伸縮する
        /// </summary>
        FitFrame = 1,
    }
}
