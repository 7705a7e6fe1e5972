namespace EvvoDex.Template
{
    /// <summary>
    /// ViewHost.MouseLocationChanged を処理するメソッドを表します。
    /// </summary>
    public delegate void MouseLocationChangedEventHandler(object sender, MouseLocationChangedEventArgs e);
}
