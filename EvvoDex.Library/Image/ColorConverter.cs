/*
 * Applies in-place edits to 32-bit pixel buffers. Each row starts at stride*y and each pixel is
 * four bytes in blue, green, red, alpha order. The edits are alpha keying by exact color,
 * brightness/contrast/gamma, Gaussian blur, single-hue tinting, mosaic and black-and-white
 * conversion. Except for Transparent, every routine writes only the three color bytes and never
 * alpha. ColorConvert and Monotone rebuild the shared static ColorTable during the call and then
 * read it per pixel; ColorConvert also fills the static Hist first. The table contents therefore
 * only mean something within the call that built them. Monochrome only dispatches to the private
 * threshold, ordered-dither and error-diffusion routines.
 */
using EvvoDex.Core.Common;
using System.Collections.Generic;
using System;

namespace EvvoDex.Library.Image
{
    //--------------------------------------------------------------------
    public static class ColorConverter
    {
        //----------------------------------------------------------------
        private static int[] Hist = new int[256];
        /// <summary>
        /// Lookup indexed by an input byte 0..255 and a channel (0 blue, 1 green, 2 red).
        /// ColorConvert writes the same value into all three channels, while Monotone fills each
        /// channel separately.
        /// </summary>
        private static int[,] ColorTable = new int[256, 3];
        //----------------------------------------------------------------
        // FloydSteinberg
        private static double[,] DiffuseFloyd = new double[,] {
  { 0,    0, 0.4375 },
  {0.1875, 0.3125, 0.0625 },
 };
        //----------------------------------------------------------------
        // Jarvis
        private static double[,] DiffuseJaJuNi = new double[,] {
  {   0,   0,    0, 7.0/48.0, 5.0/48.0 },
  {3.0/48.0, 5.0/48.0, 7.0/48.0, 5.0/48.0,  3.0/48.0 },
  {1.0/48.0, 3.0/48.0, 5.0/48.0, 3.0/48.0, 1.0/48.0 },
 };
        //----------------------------------------------------------------
        private static int[,] DitherMatrix3 = new int[,] {
  { 184, 71, 156 },
  { 99, 241, 42 },
  { 14, 127, 212 },
 };
        //----------------------------------------------------------------
        private static int[,] DitherMatrix5 = new int[,] {
  { 240, 56, 107, 76, 199 },
  { 25, 127, 229, 148, 46 },
  { 36, 209, 250, 168, 15 },
  { 117, 87, 189, 66, 138 },
  { 219, 158, 5, 97, 178 },
 };
        //----------------------------------------------------------------
        public static void Transparent(int pixelWidth,
                                                int pixelHeight,
                                                int stride,
                                                byte[] pixels,
                                                TransparentColor[] transColors)
        {
            // Each key color's alpha is 255*(100-Ratio)/100, truncated to a byte, so Ratio acts as
            // a transparency percentage. Ratio 25 gives 191.25, stored as 191; Ratio 0 keeps 255
            // and Ratio 100 gives 0.
            List<Color> transParentColors = new List<Color>();

            foreach (TransparentColor col in transColors)
            {
                Color newCol = Color.FromArgb((byte)(255.0 * (100.0 - col.Ratio) / 100.0), col.Color);
                transParentColors.Add(newCol);
            }
            for (int y = 0; y < pixelHeight; y++)
            {
                int index = stride * y;

                for (int x = 0; x < pixelWidth; x++)
                {
                    int b = pixels[index];
                    int g = pixels[index + 1];
                    int r = pixels[index + 2];

                    // Only an exact match of blue, green and red counts. The break makes the first
                    // matching entry in transColors win, and pixels that match no entry keep their
                    // alpha.
                    foreach (Color col in transParentColors)
                    {
                        if (b == col.B && g == col.G && r == col.R)
                        {
                            pixels[index + 3] = col.A;
                            break;
                        }
                    }

                    index += 4;
                }
            }

        }

        //----------------------------------------------------------------
        public static void ColorConvert(int pixelWidth,
                                            int pixelHeight,
                                            int stride,
                                            byte[] pixels,
                                            int brightness,
                                            int contrast,
                                            double gamma)
        {
            // Pivot around which contrast stretches or compresses tones; the histogram step below
            // replaces it with the median lightness.
            int center = 127;
            int width = pixelWidth;
            int height = pixelHeight;
            // All three settings at their neutral values would give an identity mapping, so the
            // pixels are left untouched.
            if (brightness == 0 && contrast == 0 && gamma == 1.0)
            {// 値変更なし
                return;
            }
            // 入力値範囲チェック
            if (brightness < -100 || brightness > 100)
            {
                // Brightness or contrast outside -100..100, or gamma outside 0.01..5.00, makes the
                // whole call a silent no-op rather than being clamped.
                return;
            }
            if (contrast < -100 || contrast > 100)
            {
                return;
            }
            if (gamma < 0.01 || gamma > 5.00)
            {
                return;
            }

            // ヒストグラムを取得
            if (GetGrayHistgram(pixelWidth, pixelHeight, stride, pixels, Hist))
            {
                // Half the pixel count. The loop stops at the first lightness level where the
                // running count exceeds it, which is the median. Example: 30 pixels at level 0 and
                // 70 at level 200 give running counts 30, then 100 at level 200, so center is 200.
                // The loop never passes 254, so center stays in 0..254.
                int total = width * height / 2;
                int cnt = 0;
                center = 0;
                // しきい値設定
                for (; center < 254; center++)
                {
                    cnt += Hist[center];
                    if (cnt > total)
                    {
                        break;
                    }
                }
            }

            int topFrom;
            int topTo;
            int bottomFrom;
            int bottomTo;
            // コントラスト調整データにする
            if (contrast < 0)
            {
                // Negative contrast keeps the full input range 0..255 but squeezes the output
                // toward center. With center 128 and contrast -50, output runs from 128*50/100 =
                // 64 up to 255-127*50/100 = 192, using integer division.
                topFrom = 0;
                topTo = center * (-contrast) / 100;
                bottomFrom = 255;
                bottomTo = 255 - (255 - center) * (-contrast) / 100;
            }
            else
            {
                // Positive contrast narrows the input range to topFrom..bottomFrom and stretches
                // it to 0..255. With center 128 and contrast 50 that range is 64..192: levels
                // below 64 end at 0 and levels above 192 at 255.
                topFrom = center * (contrast) / 100;
                topTo = 0;
                bottomFrom = 255 - (255 - center) * (contrast) / 100;
                bottomTo = 255;
            }
            // コントラスト調整基準点を
            // 縦方向の一次式に変換
            bottomFrom -= topFrom;
            // After this and the previous subtraction, bottomFrom holds the input span and
            // bottomTo the output span. The table is then the straight line data = topTo +
            // bottomTo*(i-topFrom)/bottomFrom.
            bottomTo -= topTo;

            // コントラスト調整データの作成
            for (int i = 0; i < 256; i++)
            {
                int data;
                // Contrast 100 makes topFrom and bottomFrom both equal center, so the input span
                // is zero. Instead of dividing by zero, the table becomes a hard threshold at
                // center.
                if (bottomFrom != 0)
                {
                    // Example with input span 128, output span 255 and topFrom 64: level 128 maps
                    // to 255*64/128 = 127. Integer division truncates toward zero, and levels
                    // below topFrom come out negative until clamped below.
                    data = topTo + bottomTo * (i - topFrom) / bottomFrom;
                }
                else
                {
                    data = i < topFrom ? 0 : 255;
                }
                data = Math.Max(data, 0);
                data = Math.Min(data, 255);

                // 色調調整テーブルに適応
                ColorTable[i, 0] = ColorTable[i, 1] = ColorTable[i, 2] = data;
            }
            // ガンマ値から色調調整テーブルの作成
            gamma = 1.0 / gamma;
            // Reads the contrast result back from channel 0 and overwrites all three channels, so
            // contrast is applied before brightness and gamma. Gamma was inverted just above, so
            // gamma 2.0 raises to the power 0.5 and lightens midtones.
            for (int i = 0; i < 256; i++)
            {
                // Brightness is an additive offset applied before the gamma curve. Example with
                // brightness 0 and gamma 2.0: 64 becomes round(255*sqrt(64/255)) = round(127.75) =
                // 128.
                int data = ColorTable[i, 0] + brightness;
                // 小数点以下四捨五入
                data = (int)Math.Round(255 * Math.Pow((double)data / 255, gamma), MidpointRounding.AwayFromZero);

                // The clamp is needed because brightness can push the power base above 1. For
                // example, 200+100 = 300 with gamma 2.0 gives about 277 before clamping to 255.
                data = Math.Max(data, 0);
                data = Math.Min(data, 255);

                ColorTable[i, 0] = ColorTable[i, 1] = ColorTable[i, 2] = data;
            }

            // 色を調整した値を再代入
            for (int y = 0; y < pixelHeight; y++)
            {
                // Each color byte is replaced through its own channel of the table; the alpha byte
                // at offset 3 is not changed.
                int index = stride * y;

                for (int x = 0; x < pixelWidth; x++)
                {
                    pixels[index + 1] = (byte)ColorTable[pixels[index + 1], 1];
                    pixels[index + 0] = (byte)ColorTable[pixels[index + 0], 0];
                    pixels[index + 2] = (byte)ColorTable[pixels[index + 2], 2];
                    index += 4;
                }
            }
        }
        //----------------------------------------------------------------
        /// <summary>
        /// グレースケール時のヒストグラムの取得
        /// </summary>
        private static bool GetGrayHistgram(int pixelWidth,
                                    int pixelHeight,
                                    int stride,
                                    byte[] pixels,
                                    int[] Hist)
        {
            // Clears the counts first so nothing accumulates from an earlier call. The parameter
            // hides the static field of the same name, and ColorConvert passes that field in.
            Array.Clear(Hist, 0, Hist.Length);
            for (int y = 0; y < pixelHeight; y++)
            {
                int index = stride * y;

                for (int x = 0; x < pixelWidth; x++)
                {
                    int a = pixels[index + 3];
                    int r = pixels[index + 2];
                    int g = pixels[index + 1];
                    int b = pixels[index + 0];
                    index += 4;
                    // グレースケール化
                    int max;
                    int min;
                    // Lightness is the midpoint of the largest and smallest of red, green and
                    // blue, as in HSL. It always lies in 0..255, so it indexes Hist directly.
                    // Example: r=200, g=100, b=50 gives (200+50)/2 = 125.
                    if (r >= g && r >= b)
                    {
                        max = r;
                    }
                    else if (g >= b)
                    {
                        max = g;
                    }
                    else
                    {
                        max = b;
                    }
                    if (r < g && r < b)
                    {
                        min = r;
                    }
                    else if (g < b)
                    {
                        min = g;
                    }
                    else
                    {
                        min = b;
                    }
                    int col = (max + min) / 2;
                    Hist[col]++;
                }
            }

            // Always reports success, so ColorConvert always takes the median path.
            return true;
        }
        //----------------------------------------------------------------
        public static void BlurGauss(int pixelWidth,
                                        int pixelHeight,
                                        int stride,
                                        byte[] pixels,
                                        int radius)
        {
            // A radius outside 1..10 leaves the pixels unchanged.
            if (radius < 1 || radius > 10)
            {
                return;
            }
            int totalSize = stride * pixelHeight;
            // The horizontal pass reads pixels and writes dest, and the vertical pass reads dest
            // and writes back into pixels. The passes must run in that order, and neither reads a
            // value it has already overwritten.
            byte[] dest = new byte[totalSize];
            Array.Copy(pixels, dest, totalSize);
            // The kernel reaches three times the radius on each side, with weight exp(-d²/(2r²))
            // at distance d. For radius 2 that means 6 taps per side with weights 1, 0.8825,
            // 0.6065, 0.3247, …, a 13-pixel window.
            int kBlur = radius * 3;
            double[] aEx = new double[kBlur + 1];
            for (int ix = 0; ix <= kBlur; ix++)
            {
                aEx[ix] = Math.Exp(-1.0 * ix * ix / (2 * radius * radius));
            }
            //--水平方向
            for (int iY = 0; iY < pixelHeight; iY++)
            {
                int index = stride * iY;
                for (int iX = 0; iX < pixelWidth; iX++)
                {
                    double aSumR = 0.0;
                    double aSumG = 0.0;
                    double aSumB = 0.0;
                    double aSumEx = 0.0;
                    // Neighbors outside the row are skipped, and the sum is divided by the weights
                    // actually used. Edge pixels are therefore averaged over fewer samples instead
                    // of being darkened by missing ones.
                    for (int iXX = iX - kBlur; iXX <= iX + kBlur; iXX++)
                    {
                        if (0 <= iXX && iXX < pixelWidth)
                        {
                            int index2 = (stride * iY) + (4 * iXX);
                            double tmpEx = aEx[Math.Abs(iXX - iX)];
                            aSumB += pixels[index2 + 0] * tmpEx;
                            aSumG += pixels[index2 + 1] * tmpEx;
                            aSumR += pixels[index2 + 2] * tmpEx;
                            aSumEx += tmpEx;
                        }
                    }
                    // A weighted average of bytes stays within 0..255, so the byte conversion
                    // cannot overflow. Math.Round here rounds halves to even.
                    int b = (int)Math.Round(aSumB / aSumEx);
                    int g = (int)Math.Round(aSumG / aSumEx);
                    int r = (int)Math.Round(aSumR / aSumEx);
                    dest[index] = Convert.ToByte(b);
                    dest[index + 1] = Convert.ToByte(g);
                    dest[index + 2] = Convert.ToByte(r);
                    index += 4;
                }
            }

            //--垂直方向
            for (int iX = 0; iX < pixelWidth; iX++)
            {
                for (int iY = 0; iY < pixelHeight; iY++)
                {
                    double aSumR = 0.0;
                    double aSumG = 0.0;
                    double aSumB = 0.0;
                    double aSumEx = 0.0;
                    // The vertical pass walks column by column: toIndex is the output pixel and
                    // index2 a neighbor in the same column.
                    int toIndex = stride * iY + 4 * iX;
                    for (int iYY = iY - kBlur; iYY <= iY + kBlur; iYY++)
                    {
                        if (0 <= iYY && iYY < pixelHeight)
                        {
                            int index2 = stride * iYY + 4 * iX;
                            double tmpEx = aEx[Math.Abs(iY - iYY)];
                            aSumB += dest[index2 + 0] * tmpEx;
                            aSumG += dest[index2 + 1] * tmpEx;
                            aSumR += dest[index2 + 2] * tmpEx;
                            aSumEx += tmpEx;
                        }
                    }
                    int b = (int)Math.Round(aSumB / aSumEx);
                    int g = (int)Math.Round(aSumG / aSumEx);
                    int r = (int)Math.Round(aSumR / aSumEx);
                    // Only blue, green and red are written back, so alpha is not blurred.
                    pixels[toIndex] = Convert.ToByte(b);
                    pixels[toIndex + 1] = Convert.ToByte(g);
                    pixels[toIndex + 2] = Convert.ToByte(r);
                }
            }
            return;
        }


        //----------------------------------------------------------------
        public static void Monotone(int pixelWidth,
                                        int pixelHeight,
                                        int stride,
                                        byte[] pixels,
                                        Color monotoneColor)
        {
            // RGBをHSLに変換
            double H;
            double S;
            double L;
            // Converts the target color to hue (in radians) and saturation once; only lightness
            // will vary per pixel.
            RGB2HSL((monotoneColor.R / 255.0), (monotoneColor.G / 255.0), (monotoneColor.B / 255.0), out H, out S, out L);
            // 色を決定。単調なので、テーブル
            for (int i = 0; i < 256; i++)
            {
                double red;
                double green;
                double blue;
                // Each of the 256 lightness levels keeps the tint's hue and saturation with L =
                // i/255. Level 0 therefore becomes black and level 255 white for any tint. Example
                // with pure red (H 0, S 1): L = 1 gives M1 = M2 = 1, which is white.
                HSL2RGB(H, S, i / 255.0, out red, out green, out blue);

                // Adding 0.5 before truncating rounds to nearest. The HSL results lie in 0..1, so
                // the entries stay within 0..255.
                ColorTable[i, 2] = (int)((red * 255) + 0.5);
                ColorTable[i, 1] = (int)((green * 255) + 0.5);
                ColorTable[i, 0] = (int)((blue * 255) + 0.5);
            }

            // 色を反映
            for (int y = 0; y < pixelHeight; y++)
            {
                int index = stride * y;

                for (int x = 0; x < pixelWidth; x++)
                {
                    // Each pixel's lightness (midpoint of its largest and smallest channel, as in
                    // GetGrayHistgram) selects the table row. The pixel's own hue is discarded and
                    // only its lightness survives.
                    int b = pixels[index];
                    int g = pixels[index + 1];
                    int r = pixels[index + 2];
                    // グレースケールの濃さを取得
                    int max;
                    int min;
                    if (r >= g && r >= b)
                    {
                        max = r;
                    }
                    else if (g >= b)
                    {
                        max = g;
                    }
                    else
                    {
                        max = b;
                    }
                    if (r < g && r < b)
                    {
                        min = r;
                    }
                    else if (g < b)
                    {
                        min = g;
                    }
                    else
                    {
                        min = b;
                    }
                    // 単純に中間で計算
                    int col = (max + min) / 2;

                    // 色調調整テーブルに適応
                    pixels[index + 2] = (byte)ColorTable[col, 2];
                    pixels[index + 1] = (byte)ColorTable[col, 1];
                    pixels[index] = (byte)ColorTable[col, 0];
                    index += 4;
                }
            }
        }

        //----------------------------------------------------------------
        /// <summary>
        /// RGBをHSLへ変換
        /// </summary>
        private static void RGB2HSL(double R, double G, double B,
                                        out double H, out double S, out double L)
        {
            // Expects channels in 0..1. Produces H in radians from 0 up to below 2π, and S and L
            // in 0..1. Gray input, where max equals min, gets H = S = 0.
            double max;
            double min;
            if (R >= G && R >= B)
            {
                max = R;
            }
            else if (G >= B)
            {
                max = G;
            }
            else
            {
                max = B;
            }
            if (R < G && R < B)
            {
                min = R;
            }
            else if (G < B)
            {
                min = G;
            }
            else
            {
                min = B;
            }

            double dH = 0.0;
            double dS = 0.0;
            double dL = (max + min) / 2.0;
            if (max != min)
            {
                // Saturation divides by max+min for dark colors and by 2-max-min for light ones.
                // Both divisors are nonzero here because max differs from min.
                if (dL <= 0.5)
                {
                    dS = (max - min) / (max + min);
                }
                else
                {
                    dS = (max - min) / (2.0 - max - min);
                }

                double rDR = (max - R) / (max - min);
                double rDG = (max - G) / (max - min);
                double rDB = (max - B) / (max - min);

                // Hue is built from 60-degree sectors of π/3 radians, measured from the largest
                // channel. Example: pure blue (0,0,1) has rDR = rDG = 1 and rDB = 0, giving
                // π/3*(4+1-1) = 4π/3.
                if (R == max) dH = Math.PI / 3.0 * (rDB - rDG);
                else if (G == max) dH = Math.PI / 3.0 * (2.0 + rDR - rDB);
                else if (B == max) dH = Math.PI / 3.0 * (4.0 + rDG - rDR);
                if (dH < 0) dH += 2 * Math.PI;
            }

            H = dH;
            S = dS;
            L = dL;
        }
        //----------------------------------------------------------------
        private static double HSL2RGBsub(double M1, double M2, double h)
        {
            // One wrap is enough because HSL2RGB passes hues within 2π/3 of a value in 0..2π.
            if (h < 0) h += 2 * Math.PI;
            else if (h > 2 * Math.PI) h -= 2 * Math.PI;

            // Per-channel profile around the hue circle. It rises from M1 to M2 over the first
            // π/3, stays at M2 up to π, falls back to M1 by 4π/3, and stays at M1 for the rest.
            if (h < (Math.PI / 3.0))
            {
                return M1 + (M2 - M1) * h / (Math.PI / 3.0);
            }
            else if (h < Math.PI)
            {
                return M2;
            }
            else if (h < 4 * Math.PI / 3)
            {
                return M1 + (M2 - M1) * (4 * Math.PI / 3 - h) / (Math.PI / 3.0);
            }
            else
            {
                return M1;
            }
        }
        //----------------------------------------------------------------
        /// <summary>
        /// HSLをRGBへ変換
        /// </summary>
        private static void HSL2RGB(double H, double S, double L,
                                        out double R, out double G, out double B)
        {
            double M1;
            double M2;
            // M2 is the channel maximum and M1 = 2L - M2 the minimum, so their midpoint is L.
            // Example: L = 0.25 and S = 1 give M2 = 0.5 and M1 = 0.
            if (L <= 0.5)
            {
                M2 = L * (1.0 + S);
            }
            else
            {
                M2 = L + S - L * S;
            }
            M1 = 2.0 * L - M2;

            if (S == 0.0)
            {
                R = G = B = L; // ←HSのできない無彩色系(白黒グレー)はこれでOK
            }
            else
            {
                // Red and blue read the same profile as green, shifted by plus and minus 2π/3 (120
                // degrees).
                R = HSL2RGBsub(M1, M2, H + (Math.PI * 2) / 3);
                G = HSL2RGBsub(M1, M2, H);
                B = HSL2RGBsub(M1, M2, H - (Math.PI * 2) / 3);
            }
        }
        //----------------------------------------------------------------
        public static void Mosaic(int pixelWidth,
                                        int pixelHeight,
                                        int stride,
                                        byte[] pixels,
                                        int size)
        {
            // A block size outside 2..32 leaves the pixels unchanged.
            if (size < 2 || size > 32)
            {
                return;
            }

            int ay;
            int ax;
            // Blocks are laid out from the top-left corner. The last row and column of blocks are
            // cut off at the image edge and averaged only over the pixels they contain, which i
            // counts.
            for (ay = 0; ay < pixelHeight; ay += size)
            {
                for (ax = 0; ax < pixelWidth; ax += size)
                {
                    int i = 0;
                    int b = 0;
                    int g = 0;
                    int r = 0;
                    for (int y = ay; y < ay + size && y < pixelHeight; y++)
                    {
                        int index = stride * y + ax * 4;
                        for (int x = ax; x < ax + size && x < pixelWidth; x++)
                        {
                            // The sums fit easily in an int: at most 32*32*255 = 261120 per
                            // channel.
                            b += pixels[index];
                            g += pixels[index + 1];
                            r += pixels[index + 2];
                            index += 4;
                            i++;
                        }
                    }

                    if (i > 0)
                    {
                        // Convert.ToInt32 rounds halves to even. Example: a 2×2 block with blue
                        // values 10, 11, 11, 11 sums to 43 and averages 10.75, so all four pixels
                        // get 11.
                        r = Convert.ToInt32(r / (double)i);
                        g = Convert.ToInt32(g / (double)i);
                        b = Convert.ToInt32(b / (double)i);
                    }
                    // The second pass writes the block average into every pixel of the block and
                    // leaves alpha as it is.
                    for (int y = ay; y < ay + size && y < pixelHeight; y++)
                    {
                        int index = stride * y + ax * 4;
                        for (int x = ax; x < ax + size && x < pixelWidth; x++)
                        {
                            pixels[index] = Convert.ToByte(b);
                            pixels[index + 1] = Convert.ToByte(g);
                            pixels[index + 2] = Convert.ToByte(r);
                            index += 4;
                        }
                    }
                }
            }
        }
        //----------------------------------------------------------------
        /// <summary>
        /// グレースケールを白黒へ変換する
        /// </summary>
        public static void Monochrome(int pixelWidth,
                                        int pixelHeight,
                                        int stride,
                                        byte[] pixels,
                                        MonochromeTypes monochrome,
                                        int thresholdValue)
        {
            // thresholdValue is used only by TwoColor; None or any unlisted mode leaves the pixels
            // unchanged. The Fine variants pick the larger dither matrix or the wider diffusion
            // kernel.
            switch (monochrome)
            {
                case MonochromeTypes.None:
                    break;
                case MonochromeTypes.TwoColor:
                    MonoColor(pixelWidth, pixelHeight, stride, pixels, thresholdValue);
                    break;
                case MonochromeTypes.Dither:
                    Dither(pixelWidth, pixelHeight, stride, pixels, 0);
                    break;
                case MonochromeTypes.DitherFine:
                    Dither(pixelWidth, pixelHeight, stride, pixels, 1);
                    break;
                case MonochromeTypes.ErrorDiffusion:
                    ErrorDiffuse(pixelWidth, pixelHeight, stride, pixels, 0);
                    break;
                case MonochromeTypes.ErrorDiffusionFine:
                    ErrorDiffuse(pixelWidth, pixelHeight, stride, pixels, 1);
                    break;
            }
        }

        private static void ErrorDiffuse(int pixelWidth,
                                            int pixelHeight,
                                            int stride,
                                            byte[] pixels,
                                            int type)
        {
            // Fixed threshold: accumulated gray above 127 becomes white, anything else black.
            int slant = 127;
            // Type 0 selects the 3-column Floyd-Steinberg weights (7, 3, 5 and 1 sixteenths). Type
            // 1 selects the 5-column Jarvis weights in forty-eighths, and any other value falls
            // back to the first.
            double[,] matrix;
            switch (type)
            {
                case 0:
                    matrix = DiffuseFloyd;
                    break;
                case 1:
                    matrix = DiffuseJaJuNi;
                    break;
                default:
                    matrix = DiffuseFloyd;
                    break;
            }
            // 近傍の値を参照するため、二次元配列に変換
            int[,] temp = new int[pixelHeight, pixelWidth];
            // Gray values are first copied into an int grid so error can be added to pixels not
            // yet visited, including rows below, and may leave 0..255 without wrapping. Luminance
            // uses the 0.299/0.587/0.114 weights, truncated to a byte.
            for (int y = 0; y < pixelHeight; y++)
            {
                int index = stride * y;
                for (int x = 0; x < pixelWidth; x++)
                {
                    int r = pixels[index + 2];
                    int g = pixels[index + 1];
                    int b = pixels[index + 0];
                    index += 4;
                    // グレースケールの濃さを取得
                    temp[y, x] = (byte)(0.299 * r + 0.587 * g + 0.114 * b);
                }
            }
            // 行列の取得
            int iHThresh = matrix.GetLength(0);
            int iWThresh = matrix.GetLength(1);
            for (int y = 0; y < pixelHeight; y++)
            {
                int index = stride * y;
                for (int x = 0; x < pixelWidth; x++)
                {
                    int col = temp[y, x];
                    int bi = col > slant ? 255 : 0;
                    pixels[index + 2] = (byte)bi;
                    pixels[index + 1] = (byte)bi;
                    pixels[index + 0] = (byte)bi;
                    index += 4;

                    // ここから誤差拡散
                    double error = col - bi;
                    for (int iHMat = 0, iY = y;
                        iHMat < iHThresh && iY < pixelHeight;
                        iHMat++, iY++)
                    {
                        // Shares that would land left of column 0, right of the last column or
                        // below the last row are dropped, not redistributed.
                        for (int iWMat = 0, iX = x - (iWThresh - 1) / 2;
                            iWMat < iWThresh && iX < pixelWidth;
                            iWMat++, iX++)
                        {
                            if (iX >= 0 && matrix[iHMat, iWMat] != 0)
                            {
                                temp[iY, iX] = (int)(temp[iY, iX] + error * matrix[iHMat, iWMat]);
                            }
                        }
                    }
                }
            }
        }

        private static void Dither(int pixelWidth,
                                int pixelHeight,
                                int stride,
                                byte[] pixels,
                                int type)
        {
            // Ordered dithering: the threshold matrix is tiled across the image and each pixel is
            // compared only with its own threshold, so no error is carried. Type 0 uses the 3×3
            // matrix, type 1 the 5×5 one, and any other value the 3×3.
            int[,] matrix;
            switch (type)
            {
                case 0:
                    matrix = DitherMatrix3;
                    break;
                case 1:
                    matrix = DitherMatrix5;
                    break;
                default:
                    matrix = DitherMatrix3;
                    break;
            }
            // 行列の取得
            int iHThresh = matrix.GetLength(0);
            int iWThresh = matrix.GetLength(1);
            for (int y = 0; y < pixelHeight; y++)
            {
                int index = stride * y;
                // The matrix row and column repeat every matrix height and width. Example with
                // 3×3: pixel (x=4, y=1) uses row 1, column 1, threshold 241, so gray 200 turns
                // black. The same gray at (x=0, y=1) is compared with 99 and turns white.
                int iHMat = y % iHThresh;
                for (int x = 0; x < pixelWidth; x++)
                {
                    int r = pixels[index + 2];
                    int g = pixels[index + 1];
                    int b = pixels[index + 0];
                    // グレースケールの濃さを取得
                    int col = (byte)(0.299 * r + 0.587 * g + 0.114 * b);
                    int bi = (byte)(col > matrix[iHMat, x % iWThresh] ? 255 : 0);

                    pixels[index + 2] = (byte)bi;
                    pixels[index + 1] = (byte)bi;
                    pixels[index + 0] = (byte)bi;
                    index += 4;
                }
            }
        }

        private static void MonoColor(int pixelWidth,
                    int pixelHeight,
                    int stride,
                    byte[] pixels,
                    int slant)
        {
            // Single global threshold: gray strictly above slant becomes white, and gray at or
            // below it black. Example with slant 127: pure red has gray 76 and goes black, while
            // pure green (about 149) goes white.
            for (int y = 0; y < pixelHeight; y++)
            {
                int index = stride * y;

                for (int x = 0; x < pixelWidth; x++)
                {
                    int r = pixels[index + 2];
                    int g = pixels[index + 1];
                    int b = pixels[index + 0];

                    int col = (byte)(0.299 * r + 0.587 * g + 0.114 * b);
                    int bi = (byte)(col > slant ? 255 : 0);

                    pixels[index + 2] = (byte)bi;
                    pixels[index + 1] = (byte)bi;
                    pixels[index + 0] = (byte)bi;
                    index += 4;
                }
            }
        }
    }
}
