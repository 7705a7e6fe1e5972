namespace EvvoDex.Template
{
    /// <summary>
    /// 用紙の面の種類（Paper.SurfacesType の値）です。
    /// </summary>
    public static class SurfacesType
    {
        /// <summary>
        /// 片面
        /// </summary>
        public const int Normal = 0;
    }
}
