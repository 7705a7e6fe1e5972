namespace EvvoDex.Template
{
    /// <summary>
    /// ファイルの属性を切り替える処理を持つクラスです（メイン画面が保持します）。
    /// </summary>
    public class FileSystemAttribChanger
    {
    }
}
