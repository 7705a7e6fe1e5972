namespace EvvoDex.Template.Common
{
    /// <summary>
    /// プログラムのバージョン情報です。
    /// </summary>
    public class VersionInfo
    {
    }
}
