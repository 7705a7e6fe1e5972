using System;
using EvvoDex.Core.Common;

namespace EvvoDex.Template.Documents
{
    /// <summary>
    /// 用紙やラベルの模様（仕切り線・枠・丸）を表すクラスです。
    /// 座標は用紙またはラベルの左上を原点とし、用紙の単位で持ちます。
    /// </summary>
    [Serializable]
    public class FormdataDeco
    {
        #region 模様の種類

        /// <summary>直線（start から end へ）</summary>
        public const int Line = 0;
        /// <summary>四角形（start と end を対角とする）</summary>
        public const int Rect = 1;
        /// <summary>円（start を中心、radius を半径とする）</summary>
        public const int Circle = 2;
        /// <summary>角丸四角形（start と end を対角とし、radius を角の半径とする）</summary>
        public const int RoundRect = 3;

        #endregion

        #region メンバ変数

        /// <summary>模様の種類（Line, Rect, Circle, RoundRect）</summary>
        public int type;
        /// <summary>開始位置</summary>
        public PointD start;
        /// <summary>終了位置</summary>
        public PointD end;
        /// <summary>半径</summary>
        public double radius;

        #endregion

        #region 描画

        /// <summary>
        /// 模様を描画します。BeginDraw 済みの drawing に、basePoint だけずらして描きます。
        /// </summary>
        /// <param name="drawing">描画オブジェクト</param>
        /// <param name="basePoint">用紙またはラベルの左上の位置</param>
        /// <param name="pen">線（null のときは黒の細線）</param>
        public void Render(EvvoDex.Core.Common.Drawing drawing, PointD basePoint, Pen pen)
        {
            // Only drawing is checked. A null pen is replaced with a default.
            if (drawing == null)
            {
                throw new ArgumentNullException("drawing");
            }
            if (pen == null)
            {
                // A new black pen, 1 pixel wide, is made on each call where no pen is given.
                pen = new Pen(Colors.Black);
                pen.Unit = UnitType.Pixel;
                pen.Width = 1;
            }

            PointD p1 = new PointD(this.start.X + basePoint.X, this.start.Y + basePoint.Y);
            PointD p2 = new PointD(this.end.X + basePoint.X, this.end.Y + basePoint.Y);
            // Corners are normalised, so start and end may be any opposite corners. Example: start
            // (10,20) and end (4,5) give L4 T5 R10 B20.
            RectD rect = RectD.FromLTRB(Math.Min(p1.X, p2.X), Math.Min(p1.Y, p2.Y), Math.Max(p1.X, p2.X), Math.Max(p1.Y, p2.Y));

            switch (this.type)
            {
                case Line:
                    drawing.DrawLine(pen, RectD.Empty, p1, p2);
                    break;
                case Rect:
                    drawing.DrawRectangle(null, pen, rect);
                    break;
                case Circle:
                    // A circle uses only start and radius, and end is ignored. Example: centre
                    // (30,40) with radius 5 gives the box (25,35,10,10).
                    drawing.DrawEllipse(null, pen, new RectD(p1.X - this.radius, p1.Y - this.radius, this.radius * 2, this.radius * 2));
                    break;
                case RoundRect:
                    drawing.DrawRoundRectangle(null, pen, rect, this.radius, this.radius);
                    break;
                // An unknown type draws nothing and throws nothing.
                default:
                    break;
            }
        }

        #endregion

        #region 変換

        /// <summary>
        /// 用紙を縦横入れ替えたときの模様を返します（ラベルの位置の回転と同じ向き）。
        /// </summary>
        /// <param name="deco">元の模様</param>
        /// <param name="size">入れ替える前の用紙またはラベルの大きさ</param>
        /// <param name="reverse">逆回り（反時計回り）なら true</param>
        /// <returns>新しい模様</returns>
        public static FormdataDeco ChangePortrait(FormdataDeco deco, SizeD size, bool reverse)
        {
            FormdataDeco result = new FormdataDeco();
            result.type = deco.type;
            // Rotation keeps lengths, so the radius is copied unchanged.
            result.radius = deco.radius;
            result.start = RotatePoint(deco.start, size, reverse);
            result.end = RotatePoint(deco.end, size, reverse);
            return result;
        }

        private static PointD RotatePoint(PointD pos, SizeD size, bool reverse)
        {
            if (!reverse)
            {
                // Clockwise: (x,y) becomes (H−y, x). On a card 85.60 × 53.98, (10,5) becomes
                // (48.98,10).
                return new PointD(size.Height - pos.Y, pos.X);
            }
            // Counter-clockwise: (x,y) becomes (y, W−x). On the same card, (10,5) becomes
            // (5,75.60).
            return new PointD(pos.Y, size.Width - pos.X);
        }

        /// <summary>
        /// 単位を変えた模様を返します。
        /// </summary>
        /// <param name="deco">元の模様</param>
        /// <param name="afterUnit">変換後の単位</param>
        /// <param name="beforeUnit">変換前の単位</param>
        /// <returns>新しい模様</returns>
        public static FormdataDeco ChangeUnit(FormdataDeco deco, UnitType afterUnit, UnitType beforeUnit)
        {
            FormdataDeco result = new FormdataDeco();
            result.type = deco.type;
            result.start = new PointD(UnitTypeConverter.ToValue(afterUnit, beforeUnit, deco.start.X), UnitTypeConverter.ToValue(afterUnit, beforeUnit, deco.start.Y));
            result.end = new PointD(UnitTypeConverter.ToValue(afterUnit, beforeUnit, deco.end.X), UnitTypeConverter.ToValue(afterUnit, beforeUnit, deco.end.Y));
            // Radius is a length in the same unit, so it is converted too.
            result.radius = UnitTypeConverter.ToValue(afterUnit, beforeUnit, deco.radius);
            return result;
        }

        /// <summary>
        /// 同じ模様か調べます。
        /// </summary>
        public bool IsEqual(FormdataDeco deco)
        {
            // Radius is compared exactly, with no tolerance.
            return deco != null && this.type == deco.type && this.start == deco.start && this.end == deco.end && this.radius == deco.radius;
        }

        #endregion
    }
}
