namespace EvvoDex.Template.Database
{
    /// <summary>
    /// データベースの検索方向です。
    /// </summary>
    public enum Direction
    {
        /// <summary>まだ検索していない(方向なし)</summary>
        Type,
        /// <summary>上方向(前の行)</summary>
        Up,
        /// <summary>下方向(次の行)</summary>
        Down,
    }
}
