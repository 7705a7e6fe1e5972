using EvvoDex.Library.Controls;

namespace EvvoDex.Template.Database
{
    /// <summary>
    /// データベースの検索・置換の条件です。
    /// </summary>
    public class FindItem
    {
        /// <summary>検索する文字列</summary>
        public string searchWord = string.Empty;
        /// <summary>置換後の文字列</summary>
        public string replaceWord = string.Empty;
        /// <summary>大文字と小文字を区別するかどうか</summary>
        public bool distinguish;
        /// <summary>検索方向</summary>
        public Direction direction = Direction.Down;
        /// <summary>すべて置換するかどうか</summary>
        public bool all;
        /// <summary>検索する項目(すべての項目なら DatabaseAllItem)</summary>
        public string range = string.Empty;
        /// <summary>最初から検索するか、続きから検索するか</summary>
        public FindContinueKind fKind = FindContinueKind.FromStart;
        /// <summary>置換の方法</summary>
        public ReplaceMethod method = ReplaceMethod.Cell;
    }
}
