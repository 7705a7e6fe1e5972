using System.Collections.Generic;

namespace EvvoDex.Template
{
    /// <summary>
    /// フォームのコピー・移動ダイアログ（FormCopyAndMove）の入力と結果です。
    /// </summary>
    public class FormCopyAndMoveInfo
    {
        /// <summary>
        /// 元のドキュメントの番号
        /// </summary>
        public int BaseDocIndex { get; set; }

        /// <summary>
        /// 元のドキュメントのフォーム名の一覧
        /// </summary>
        public List<string> FormList { get; set; }

        /// <summary>
        /// コピー・移動先のドキュメントの番号
        /// </summary>
        public int RegDocindex { get; set; }

        /// <summary>
        /// コピー・移動先に挿入する位置
        /// </summary>
        public int InsertIndex { get; set; }

        /// <summary>
        /// コピーするなら true、移動するなら false
        /// </summary>
        public bool Copy { get; set; }
    }
}
