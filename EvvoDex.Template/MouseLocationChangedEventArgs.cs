using System;

namespace EvvoDex.Template
{
    /// <summary>
    /// ビュー上のマウスの位置（ページの座標、出力単位）を通知するイベントのデータです。
    /// </summary>
    public class MouseLocationChangedEventArgs : EventArgs
    {
        private readonly double _x;
        private readonly double _y;

        /// <summary>
        /// 位置を指定して初期化します。
        /// </summary>
        public MouseLocationChangedEventArgs(double x, double y)
        {
            _x = x;
            _y = y;
        }

        /// <summary>
        /// X 座標
        /// </summary>
        public double X
        {
            get { return _x; }
        }

        /// <summary>
        /// Y 座標
        /// </summary>
        public double Y
        {
            get { return _y; }
        }
    }
}
