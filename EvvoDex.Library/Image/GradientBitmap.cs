/*
 * Fills a 32-bit pixel buffer with a linear, elliptical, rectangular or conical gradient; rows
 * start at stride*y, four bytes per pixel in blue, green, red, alpha order. Each pattern method
 * turns every pixel into a distance and a full-length scale. The offsets place the start or center
 * as fractions of the bitmap size, or of the start-to-end vector for the linear pattern. GetColor
 * turns distance/scale into a percentage, GetColorPositionIndex finds the surrounding pair of
 * GradientColor stops, and GetLevel interpolates each channel. Every pixel is overwritten, alpha
 * included, and colors needs at least one stop, in ascending Offset order.
 */
using EvvoDex.Core.Common;
using System;

namespace EvvoDex.Library.Image
{
    //--------------------------------------------------------------------
    public static class GradientBitmap
    {
        //----------------------------------------------------------------
        /// <summary>
        /// 線形グラデーションを作る
        /// </summary>
        public static void CreateLinePattern(int pixelWidth,
                                                int pixelHeight,
                                                int stride,
                                                byte[] pixels,
                                                double offsetX,
                                                double offsetY,
                                                double angle,
                                                GradientColor[] colors)
        {
            // Start and end points are chosen on the bitmap's edges by angle, then both are
            // shifted by offsetX and offsetY times the start-to-end vector. Example: angle 0 on a
            // 200×100 bitmap runs from (0,50) to (200,50); offsetX 0.5 moves it to
            // (100,50)..(300,50).
            PointD[] pos = GetLinearStartEndPosition(new RectD(0, 0, pixelWidth, pixelHeight), angle);

            PointD ptStart = pos[0];
            PointD ptEnd = pos[1];
            SizeD sizeOffset = new SizeD((ptEnd.X - ptStart.X) * offsetX, (ptEnd.Y - ptStart.Y) * offsetY);

            ptStart = PointD.Add(ptStart, sizeOffset);
            ptEnd = PointD.Add(ptEnd, sizeOffset);

            // Math.IEEERemainder is zero for any multiple of 180 (0, 180, -180, 360), which
            // selects a purely horizontal gradient. The distance is |x - start.X|, so colors
            // mirror on both sides of the start point and the end color is reached one full length
            // away.
            if (Math.IEEERemainder(angle, 180) == 0)
            {
                double length = Math.Abs(ptEnd.X - ptStart.X);
                for (int y = 0; y < pixelHeight; y++)
                {
                    int index = stride * y;
                    for (int x = 0; x < pixelWidth; x++)
                    {
                        double l = Math.Abs(x - ptStart.X);
                        byte[] col = GetColor(colors, length, l);
                        Array.Copy(col, 0, pixels, index, col.Length);
                        index += col.Length;
                    }
                }
                return;
            }
            // Reached only for odd multiples of 90. This is a vertical gradient, so the color is
            // computed once per row and copied across it.
            if (Math.IEEERemainder(angle, 90) == 0)
            {
                double length = Math.Abs(ptEnd.Y - ptStart.Y);
                for (int y = 0; y < pixelHeight; y++)
                {
                    int index = stride * y;
                    double l = Math.Abs(y - ptStart.Y);
                    byte[] col = GetColor(colors, length, l);
                    for (int x = 0; x < pixelWidth; x++)
                    {
                        Array.Copy(col, 0, pixels, index, col.Length);
                        index += col.Length;
                    }
                }
                return;
            }


            // Other angles measure horizontal distance from a slanted line through the start
            // point; px is that line's x on row y. Example at 45 degrees on 200×100, start (0,100)
            // and end (200,0): a = 1 and length2 = 200+100 = 300. On row 0, px = -100, so the end
            // pixel at x = 200 lies at distance 300, which is 100 percent.
            double a = Math.Tan(Angles.DegreeToRadian(angle));
            double length2 = Math.Abs(ptEnd.X - ptStart.X) + Math.Abs((ptEnd.Y - ptStart.Y) * a);
            for (int y = 0; y < pixelHeight; y++)
            {
                int index = stride * y;
                double px = ptStart.X + (y - ptStart.Y) * a;
                for (int x = 0; x < pixelWidth; x++)
                {
                    double l = Math.Abs(x - px);
                    byte[] col = GetColor(colors, length2, l);
                    Array.Copy(col, 0, pixels, index, col.Length);
                    index += col.Length;
                }
            }
        }

        //----------------------------------------------------------------
        /// <summary>
        /// 円形グラデーションを作る
        /// </summary>
        public static void CreateCirclePattern(int pixelWidth,
                                                int pixelHeight,
                                                int stride,
                                                byte[] pixels,
                                                double offsetX,
                                                double offsetY,
                                                double angle,
                                                GradientColor[] colors)
        {
            PointD ptOffset;
            // The center sits at offsetX and offsetY as fractions of width and height.
            ptOffset = new PointD(pixelWidth * offsetX, pixelHeight * offsetY);

            for (int y = 0; y < pixelHeight; y++)
            {
                int index = stride * y;
                for (int x = 0; x < pixelWidth; x++)
                {
                    // 中心点からの角度を取得する
                    double dX = x - ptOffset.X;
                    double dY = y - ptOffset.Y;
                    // 長さを取得する
                    double l = Math.Sqrt(dX * dX + dY * dY);

                    double rad = 0;
                    // l is the straight distance to the center. Direction is taken with y flipped,
                    // so angles grow counter-clockwise on screen. On the center row it is set
                    // directly: 0 to the right or at the center itself, π to the left.
                    if (dY != 0)
                    {
                        rad = Math.Atan2(-dY, dX);
                        rad = Angles.NormalizeRadian(rad);
                    }
                    else if (dX < 0)
                    {
                        rad = Math.PI;
                    }

                    // The full-length scale is the radius, along the pixel's direction, of an
                    // ellipse with semi-axes of half the width and height. The gradient reaches
                    // 100 percent on that ellipse wherever the center sits. With t = tan(rad), x²
                    // = a²b²/(b²+a²t²) and y² = x²t².
                    double halfX = pixelWidth / 2.0;
                    double halfY = pixelHeight / 2.0;
                    double w = Math.Tan(rad);

                    // A pixel straight above or below the center has no finite tangent, so its
                    // radius is simply half the height. Example on 200×100: straight right gives t
                    // = 0 and scale 100, and straight up gives scale 50, so a pixel 25 above the
                    // center is at 50 percent.
                    if (dX != 0)
                    {
                        dX = (halfX * halfX * (halfY * halfY)) / (halfY * halfY + halfX * halfX * (w * w));
                        dY = dX * (w * w);
                    }
                    else
                    {
                        dX = 0;
                        dY = halfY * halfY;
                    }
                    double scale = Math.Sqrt(dX + dY);

                    byte[] col = GetColor(colors, scale, l);
                    Array.Copy(col, 0, pixels, index, col.Length);
                    index += col.Length;
                }
            }
        }
        //----------------------------------------------------------------
        /// <summary>
        /// 四角形グラデーションを作る
        /// </summary>
        public static void CreateRectanglePattern(int pixelWidth,
                                                int pixelHeight,
                                                int stride,
                                                byte[] pixels,
                                                double offsetX,
                                                double offsetY,
                                                double angle,
                                                GradientColor[] colors)
        {
            // The center comes from offsetX and offsetY as fractions of the size, and angle (in
            // degrees) rotates the rectangle around it.
            PointD ptOffset = new PointD(pixelWidth * offsetX, pixelHeight * offsetY);
            double rad = Angles.DegreeToRadian(angle);
            double angleDX = Math.Cos(rad);
            double angleDY = Math.Sin(rad);

            RectD rectPixel = new RectD(0, 0, pixelWidth, pixelHeight);
            // The bitmap-sized rectangle is centered on the origin; GetDistanceToRect reads only
            // its width and height.
            rectPixel.X -= (rectPixel.Width / 2);
            rectPixel.Y -= (rectPixel.Height / 2);

            for (int y = 0; y < pixelHeight; y++)
            {
                int index = stride * y;
                for (int x = 0; x < pixelWidth; x++)
                {
                    double dx;
                    double dy;

                    // With a nonzero angle, the pixel offset is rotated by -angle into the
                    // rectangle's frame. Absolute values fold all four quadrants onto one, which
                    // the rectangle's symmetry allows.
                    if (angle == 0)
                    {
                        dx = Math.Abs(x - ptOffset.X);
                        dy = Math.Abs(y - ptOffset.Y);
                    }
                    else
                    {
                        // 回転を考慮して、座標を取得
                        double tx = x - ptOffset.X;
                        double ty = y - ptOffset.Y;
                        dx = Math.Abs(tx * angleDX + ty * angleDY);
                        dy = Math.Abs(-tx * angleDY + ty * angleDX);
                    }
                    double length = Math.Sqrt(dx * dx + dy * dy); // 距離

                    // scale is the distance from the center to the rectangle edge along the
                    // pixel's direction, so equal percentages form nested rectangles. Example on
                    // 200×100 at angle 0: a pixel 10 right of the center gives scale 100, which is
                    // 10 percent.
                    double scale = GetDistanceToRect(rectPixel, dx, dy);

                    byte[] col = GetColor(colors, scale, length);
                    Array.Copy(col, 0, pixels, index, col.Length);
                    index += col.Length;
                }
            }
        }
        //----------------------------------------------------------------
        /// <summary>
        /// コーングラデーションを作る
        /// </summary>
        public static void CreateConePattern(int pixelWidth,
                                            int pixelHeight,
                                            int stride,
                                            byte[] pixels,
                                            double offsetX,
                                            double offsetY,
                                            double angle,
                                            GradientColor[] colors)
        {
            PointD ptOffset;
            // The center comes from offsetX and offsetY as fractions of width and height.
            ptOffset = new PointD(offsetX, offsetY);
            ptOffset.X = pixelWidth * ptOffset.X;
            ptOffset.Y = pixelHeight * ptOffset.Y;
            for (int y = 0; y < pixelHeight; y++)
            {
                int index = stride * y;
                // Angles fold at 180 degrees. Colors therefore run from the first stop at the
                // angle's direction to the last stop directly opposite and back again, a mirrored
                // sweep.
                double scale = 180; // 180度を超えると折り返すので、180度で計算
                for (int x = 0; x < pixelWidth; x++)
                {
                    // 中心点からの角度を取得する
                    double dX = x - ptOffset.X;
                    double dY = y - ptOffset.Y;
                    double yy = 0;
                    double rad;
                    // Angle of the pixel from the center in degrees, with y flipped. Pixels on the
                    // center row get 0 to the right (or at the center) and 180 to the left.
                    if (dY != 0)
                    {
                        rad = Math.Atan2(-dY, dX);
                        rad = Angles.NormalizeRadian(rad);
                        yy = Angles.RadianToDegree(rad);
                    }
                    else if (dX < 0)
                    {
                        yy = 180;
                    }
                    yy = Angles.NormalizeDegree(yy - angle);
                    // After being made relative to angle, values above 180 are mirrored into
                    // 0..180. Example with angle 0: a pixel straight above the center is at 90
                    // degrees, so GetColor places it at 50 percent.
                    if (yy > 180)
                    {
                        yy = 360 - yy;
                    }

                    byte[] col = GetColor(colors, scale, yy);
                    Array.Copy(col, 0, pixels, index, col.Length);
                    index += col.Length;
                }
            }
        }
        //----------------------------------------------------------------
        private static byte[] GetColor(GradientColor[] colors, double scale, double length)
        {
            // scaleは距離全体を計算した長さ。そのスケールから相対的に距離の割合を計算する必要がある
            double ratioColor = 0;
            // A zero scale, such as an empty rectangle, puts the pixel at 0 percent instead of
            // dividing by zero.
            if (scale != 0)
            {
                ratioColor = (length / scale) * 100;
            }
            // -1 means at or before the first stop. An index up to the second-to-last stop means
            // interpolate with the next stop, and anything larger means the last stop's color.
            int indexColor = GetColorPositionIndex(colors, ratioColor);
            int iLastStart = 0;
            int iLastEnd = colors.Length - 1;

            byte[] col = new byte[4];
            if (indexColor < iLastStart)
            {
                Color c1 = colors[iLastStart].Color;
                // Bytes are laid out blue, green, red, alpha to match the pixel buffer.
                col[0] = c1.B;
                col[1] = c1.G;
                col[2] = c1.R;
                col[3] = c1.A;
            }
            else if (indexColor < iLastEnd)
            {
                // Stop offsets are percentages of scale, so the segment is converted to lengths
                // and the pixel's position within it becomes 0..1. Example: black at 0 and white
                // at 100, scale 200, length 50. That gives ratio 25, index 0, ratioLen 0.25, and
                // each color channel becomes 64.
                double lenStart = scale * colors[indexColor].Offset / 100;
                double lenEnd = scale * colors[indexColor + 1].Offset / 100;
                double lenDiff = lenEnd - lenStart;

                double ratioLen = 0;
                // Two stops at the same offset form a zero-length segment, which yields the first
                // of the two colors.
                if (lenDiff != 0)
                {
                    ratioLen = (length - lenStart) / lenDiff;
                }
                ratioLen = Math.Max(ratioLen, 0);
                ratioLen = Math.Min(ratioLen, 1);

                Color c1 = colors[indexColor].Color;
                Color c2 = colors[indexColor + 1].Color;
                col[0] = GetLevel(c1.B, c2.B - c1.B, ratioLen);
                col[1] = GetLevel(c1.G, c2.G - c1.G, ratioLen);
                col[2] = GetLevel(c1.R, c2.R - c1.R, ratioLen);
                col[3] = GetLevel(c1.A, c2.A - c1.A, ratioLen);
            }
            else
            {
                Color c1 = colors[iLastEnd].Color;
                col[0] = c1.B;
                col[1] = c1.G;
                col[2] = c1.R;
                col[3] = c1.A;
            }

            return col;
        }
        //----------------------------------------------------------------
        private static int GetColorPositionIndex(GradientColor[] colors, double offset)
        {
            // Returns the index of the stop just before offset: one less than the first stop whose
            // Offset is at least offset. With stops at 0, 50 and 100: offset 30 gives 0, offset 50
            // gives 0 (interpolation ends exactly on stop 1), and offset 0 gives -1. Offsets of
            // 100 or more give colors.Length, meaning past the end.
            int index = colors.Length - 1;
            for (int i = 0; i < colors.Length; i++)
            {
                if (offset <= colors[i].Offset)
                {
                    index = i - 1;
                    break;
                }
            }
            if (offset >= 100)
            {
                index = colors.Length;
            }

            return index;
        }
        //----------------------------------------------------------------
        private static byte GetLevel(int colBase, int diff, double colRatio)
        {
            // Adds the rounded share of the channel difference to the start value and clamps to
            // 0..255; Convert.ToInt32 rounds halves to even. Example: base 0, diff 255 and ratio
            // 0.25 give 63.75, rounded to 64.
            int col = colBase + Convert.ToInt32(diff * colRatio);
            col = Math.Max(col, 0);
            col = Math.Min(col, 255);
            return Convert.ToByte(col);
        }

        //----------------------------------------------------------------
        private static PointD[] GetLinearStartEndPosition(RectD rect, double angle)
        {
            PointD[] pos = new PointD[2];

            // Picks start and end on the rectangle's edges for a y-up angle: 0 runs left-middle to
            // right-middle, angles between 0 and 90 bottom-left to top-right, and 90 bottom-middle
            // to top-middle. The pattern continues around the circle, with the final branch
            // running top-left to bottom-right.
            double ang = Angles.NormalizeDegree(angle);

            if (ang == 0)
            {
                pos[0].X = rect.Left;
                pos[0].Y = (rect.Top + rect.Bottom) / 2;

                pos[1].X = rect.Right;
                pos[1].Y = (rect.Top + rect.Bottom) / 2;
            }
            else if (ang < 90)
            {
                pos[0].X = rect.Left;
                pos[0].Y = rect.Bottom;

                pos[1].X = rect.Right;
                pos[1].Y = rect.Top;
            }
            else if (ang == 90)
            {
                pos[0].X = (rect.Left + rect.Right) / 2;
                pos[0].Y = rect.Bottom;

                pos[1].X = (rect.Left + rect.Right) / 2;
                pos[1].Y = rect.Top;
            }
            else if (ang < 180)
            {
                pos[0].X = rect.Right;
                pos[0].Y = rect.Bottom;

                pos[1].X = rect.Left;
                pos[1].Y = rect.Top;
            }
            else if (ang == 180)
            {
                pos[0].X = rect.Right;
                pos[0].Y = (rect.Top + rect.Bottom) / 2;

                pos[1].X = rect.Left;
                pos[1].Y = (rect.Top + rect.Bottom) / 2;
            }
            else if (ang < 270)
            {
                pos[0].X = rect.Right;
                pos[0].Y = rect.Top;

                pos[1].X = rect.Left;
                pos[1].Y = rect.Bottom;
            }
            else if (ang == 270)
            {
                pos[0].X = (rect.Left + rect.Right) / 2;
                pos[0].Y = rect.Top;

                pos[1].X = (rect.Left + rect.Right) / 2;
                pos[1].Y = rect.Bottom;
            }
            else
            {
                pos[0].X = rect.Left;
                pos[0].Y = rect.Top;

                pos[1].X = rect.Right;
                pos[1].Y = rect.Bottom;
            }

            return pos;
        }
        //----------------------------------------------------------------
        private static double GetDistanceToRect(RectD rect, double x, double y)
        {
            // A rectangle with no area gives 0, which GetColor handles as a zero scale.
            if (rect.Width == 0 || rect.Height == 0) return 0;
            double rad = 0;
            if (y != 0)
            {
                rad = Math.Atan2(-y, x);
                rad = Angles.NormalizeRadian(rad);
            }
            else if (x < 0)
            {
                rad = Math.PI;
            }

            double halfX = rect.Width / 2;
            double halfY = rect.Height / 2;
            // angle1 to angle4 point at the four corners from the center (upper right, upper left,
            // lower left, lower right, with y up). They split the circle into sectors whose rays
            // hit the top, left, bottom or right edge.
            double angle1 = Math.Atan2(halfY, halfX);
            double angle2 = Math.Atan2(halfY, -halfX);

            double angle3 = Math.Atan2(-halfY, -halfX);
            angle3 = Angles.NormalizeRadian(angle3);

            double angle4 = Math.Atan2(-halfY, halfX);
            angle4 = Angles.NormalizeRadian(angle4);

            double length = 0;
            // In the top and bottom sectors the ray meets a horizontal edge at distance halfY/sin.
            // In the others it meets a vertical edge at halfX/cos, and Math.Abs removes the sign
            // of the trigonometric value.
            if (angle1 <= rad && rad < angle2)
            {
                length = halfY / Math.Sin(rad);
            }
            else if (angle2 <= rad && rad < angle3)
            {
                length = halfX / Math.Cos(rad);
            }
            else if (angle3 <= rad && rad < angle4)
            {
                length = halfY / Math.Sin(rad);
            }
            else
            {
                length = halfX / Math.Cos(rad);
            }
            return Math.Abs(length);
        }
    }
}
