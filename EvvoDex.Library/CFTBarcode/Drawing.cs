/*
 * Turns a CFT one-dimensional barcode parameter into bar elements and a layout in the parameter's
 * own unit. It picks the symbology from the parameter's concrete type and hands encoding, quiet
 * zones and layout building to the shared 1D barcode Drawing class. Bar widths, margins, text
 * spacing and the black adjustment arrive as printer dots and are divided by dots per unit before
 * they enter the layout spec. Rendering is left to a derived class that publishes itself through
 * the static Instance. The static members work without any instance. ItfMarginRatio is
 * process-wide state read during layout, so it has to be set before GetBarcodeLayout runs for an
 * ITF code.
 */
using System;
using EvvoDex.Core.Common;
using BarcodeDrawing = EvvoDex.Library.Barcode.Drawing;

namespace EvvoDex.Library.CFTBarcode
{
    /// <summary>
    /// CFTバーコード描画クラス
    /// </summary>
    /// <description>
    /// 文字表、バーパターン・配置・大きさの計算を持つ(バーパターンと配置の組み立ては1次元バーコードと共通)。
    /// 画面・印刷への描画(DrawBarcode)は派生クラスが行い、起動時にInstanceとして登録される。
    /// CFTバーコードのバーの太さ(BarWidthBlack/BarWidthWhite)、Margin、TextLineSpace、AdjustDotBlackは
    /// 印字部の解像度(TargetDpiX、TargetDpiY)のドット数。
    /// </description>
    public abstract class Drawing
    {
        /// <summary>描画クラスのインスタンス</summary>
        private static Drawing _instance;

        /// <summary>ITFのマージンの倍率</summary>
        private static double _itfMarginRatio = 10.0;

        /// <summary>
        /// 今のCFTバーコード描画クラス
        /// </summary>
        /// <description>
        /// 画面・印刷へ描く派生クラス(EvvoDex.Library.CFTBarcode.Fx20.Drawing)が、起動時に呼ばれる
        /// Register()でこのプロパティに自分のインスタンスを設定する。設定されるまではnull。
        /// </description>
        public static Drawing Instance
        {
            get { return _instance; }
            protected set { _instance = value; }
        }

        /// <summary>
        /// ITFのマージンの倍率
        /// </summary>
        /// <description>
        /// ITFの左右のマージンは黒の細バーの太さ(BarWidthBlack[0])のこの倍数。既定は10。
        /// 部品がITFを計測・描画する直前に自分の値を設定する。
        /// </description>
        public static double ItfMarginRatio
        {
            get { return _itfMarginRatio; }
            // The value is shared by every caller, so a ratio set by one component stays in effect
            // for the next ITF layout until it is set again.
            set { _itfMarginRatio = value; }
        }

        /// <summary>
        /// CODE39の文字の値(文字表の位置)を取得する
        /// </summary>
        /// <param name="c">文字</param>
        /// <returns>0～42の値。CODE39で表せない文字は-1</returns>
        public static int getDataPositionCode39(char c)
        {
            // CODE39の文字表は1次元バーコードと共通
            return EvvoDex.Library.Barcode.Drawing.getDataPositionCode39(c);
        }

        /// <summary>
        /// CODE39の値(文字表の位置)から文字を取得する
        /// </summary>
        /// <param name="position">0～42の値</param>
        /// <returns>文字</returns>
        public static char getDataCharCode39(int position)
        {
            return EvvoDex.Library.Barcode.Drawing.getDataCharCode39(position);
        }

        /// <summary>
        /// バーパターンを求める
        /// </summary>
        /// <description>
        /// パラメータの表示用コード(DispCode、CODE128はCode128EncodeData)を符号化する。
        /// 要素の太さの段階は、BarWidthBlack/BarWidthWhiteの[段階-1]を指す。
        /// </description>
        /// <param name="parameter">バーコードのパラメータ</param>
        /// <returns>左から順の要素</returns>
        /// <exception cref="System.IO.InvalidDataException">コードがその種類で表せない</exception>
        public static BarcodeDrawing.BarElement[] GetBarElements(ParameterCFT1D parameter)
        {
            if (parameter == null)
            {
                throw new ArgumentNullException("parameter");
            }
            // GetSymbology throws ArgumentException for any other parameter type, so the default
            // branch below is reached only by ParameterCFTCustomer.
            switch (GetSymbology(parameter))
            {
                case BarcodeDrawing.Symbology.Jan8:
                    return BarcodeDrawing.EncodeJan8(((ParameterCFTJan8)parameter).DispCode);
                case BarcodeDrawing.Symbology.Jan13:
                    return BarcodeDrawing.EncodeJan13(((ParameterCFTJan13)parameter).DispCode);
                case BarcodeDrawing.Symbology.UpcA:
                    return BarcodeDrawing.EncodeUpcA(((ParameterCFTUpcA)parameter).DispCode);
                case BarcodeDrawing.Symbology.UpcE:
                    {
                        // DispCode is six digits plus the check digit, and it is empty after a
                        // failed Code assignment, so the length test stops the indexing below from
                        // running past the end.
                        String dispCode = ((ParameterCFTUpcE)parameter).DispCode;
                        if (dispCode.Length != 7)
                        {
                            throw new System.IO.InvalidDataException();
                        }
                        // The seventh character is passed as the numeric check digit, e.g.
                        // "1234565" gives 5.
                        return BarcodeDrawing.EncodeUpcE(dispCode, dispCode[6] - '0');
                    }
                case BarcodeDrawing.Symbology.Nw7:
                    return BarcodeDrawing.EncodeNw7(((ParameterCFTNw7)parameter).DispCode);
                case BarcodeDrawing.Symbology.Itf:
                    return BarcodeDrawing.EncodeItf(((ParameterCFTItf)parameter).DispCode);
                case BarcodeDrawing.Symbology.Code39:
                    return BarcodeDrawing.EncodeCode39(((ParameterCFTCode39)parameter).DispCode);
                case BarcodeDrawing.Symbology.Code128:
                    {
                        ParameterCFTCode128 code128 = (ParameterCFTCode128)parameter;
                        // Code128EncodeData is a fixed buffer, so only its first
                        // Code128EncodeDataLength values form the encoding, and that length is 0
                        // when encoding failed.
                        return BarcodeDrawing.EncodeCode128(code128.Code128EncodeData, code128.Code128EncodeDataLength);
                    }
                default:
                    return BarcodeDrawing.EncodeCustomer(((ParameterCFTCustomer)parameter).DispCode);
            }
        }

        /// <summary>
        /// バーコードを描く大きさを求める
        /// </summary>
        /// <description>
        /// GetBarcodeLayoutの大きさ。単位はparameter.Unit。描画クラスがなくても求められる。
        /// </description>
        /// <param name="parameter">バーコードのパラメータ</param>
        /// <returns>マージン・ベアラバー・文字を含む大きさ</returns>
        /// <exception cref="ArgumentOutOfRangeException">解像度が0以下、または使うバーの太さが0以下</exception>
        /// <exception cref="System.IO.InvalidDataException">コードがその種類で表せない</exception>
        public virtual SizeD GetBarcodeDrawSize(ParameterCFT1D parameter)
        {
            return GetBarcodeLayout(parameter).Size;
        }

        /// <summary>
        /// バーコードの配置を求める
        /// </summary>
        /// <description>
        /// 座標はparameter.Unitで、左上が原点。1次元バーコードと次の点が違う。
        /// ・バーの太さ：段階nの黒バーはBarWidthBlack[n-1]、白はBarWidthWhite[n-1]ドット。
        /// 　黒バーはAdjustDotBlackドット太く、白はその分細くする。
        /// ・マージン(IsMarginのとき)：規格のモジュール数×BarWidthBlack[0]。JAN13の左はMarginの方が広ければMargin。
        /// 　ITFは左右ともItfMarginRatio×BarWidthBlack[0]。
        /// ・ITFのベアラバー(IsBearerbarのとき)：BarWidthBlack[1]の2倍の太さの枠。
        /// ・文字とバーの間：TextLineSpaceドット(TargetDpiY)。
        /// </description>
        /// <param name="parameter">バーコードのパラメータ</param>
        /// <returns>配置</returns>
        public virtual BarcodeDrawing.BarcodeLayout GetBarcodeLayout(ParameterCFT1D parameter)
        {
            if (parameter == null)
            {
                throw new ArgumentNullException("parameter");
            }
            BarcodeDrawing.Symbology symbology = GetSymbology(parameter);
            BarcodeDrawing.LayoutSpec spec = new BarcodeDrawing.LayoutSpec();
            spec.Elements = GetBarElements(parameter);

            UnitType unit = parameter.Unit;
            // Later steps divide dot counts by these values to get lengths in parameter.Unit. For
            // example, 300 dpi in millimetres would be about 11.81, so a 3-dot bar comes to about
            // 0.254 mm.
            double dotsPerUnitX = UnitTypeConverter.ToValue(parameter.TargetDpiX, unit, 1.0);
            double dotsPerUnitY = UnitTypeConverter.ToValue(parameter.TargetDpiY, unit, 1.0);
            // Every horizontal width divides by X, so X must be positive. A zero or negative Y
            // only affects text spacing, so it falls back to X instead of throwing.
            if (dotsPerUnitX <= 0)
            {
                throw new ArgumentOutOfRangeException("parameter", "TargetDpiX");
            }
            if (dotsPerUnitY <= 0)
            {
                dotsPerUnitY = dotsPerUnitX;
            }
            double adjustBlack = parameter.AdjustDotBlack / dotsPerUnitX;

            ParameterCFTCustomer customer = parameter as ParameterCFTCustomer;
            if (customer != null)
            {
                // Customer barcodes take their size from Point rather than from the width arrays.
                // This branch returns before margins, bearer and text are handled below.
                BarcodeDrawing.SetCustomerSpec(spec, customer.Point, unit, dotsPerUnitX, adjustBlack, 0, parameter.IsMargin);
                return BarcodeDrawing.BuildLayout(spec);
            }

            // Four width steps are read, so BarWidthBlack and BarWidthWhite need at least four
            // entries each. An element of step n takes index n-1.
            double[] black = new double[4];
            double[] white = new double[4];
            for (int i = 0; i < 4; i++)
            {
                black[i] = parameter.BarWidthBlack[i] / dotsPerUnitX;
                white[i] = parameter.BarWidthWhite[i] / dotsPerUnitX;
            }
            spec.Widths = BarcodeDrawing.GetElementWidths(spec.Elements, black, white, adjustBlack, 0);
            spec.BarHeight = parameter.BarHeight;

            // Every quiet zone is counted in narrow black bars. For example, 2 dots at about 11.81
            // dots/mm gives a module of about 0.169 mm.
            double module = black[0];
            if (parameter.IsMargin)
            {
                if (symbology == BarcodeDrawing.Symbology.Itf)
                {
                    // ITF ignores parameter.Margin and uses the same width on both sides. With a
                    // 0.169 mm module and the default ratio of 10, each side is 1.69 mm.
                    spec.MarginLeft = module * ItfMarginRatio;
                    spec.MarginRight = spec.MarginLeft;
                }
                else
                {
                    int left, right;
                    BarcodeDrawing.GetQuietZone(symbology, out left, out right);
                    // For every non-ITF symbology, the left margin is the larger of the quiet zone
                    // and Margin. For example, 11 modules of 0.169 mm is about 1.86 mm, while 30
                    // dots is about 2.54 mm, so 2.54 mm wins.
                    spec.MarginLeft = Math.Max(module * left, parameter.Margin / dotsPerUnitX);
                    // Margin never widens the right side, which keeps only the symbology's quiet
                    // zone.
                    spec.MarginRight = module * right;
                }
            }
            // The bearer frame is added whether or not IsMargin is set. For example, a second-step
            // black width of 5 dots gives a 10-dot frame.
            ParameterCFTItf itf = parameter as ParameterCFTItf;
            if (itf != null && itf.IsBearerbar)
            {
                spec.Bearer = black[1] * 2;
            }
            if (parameter.IsDisplayText)
            {
                spec.TextStyle = BarcodeDrawing.GetTextStyle(symbology);
                spec.Text = parameter.DispDisplayText;
                // Text spacing is vertical, so it divides by the Y resolution, while FontSize is
                // converted from points into the layout unit.
                spec.TextLineSpace = parameter.TextLineSpace / dotsPerUnitY;
                spec.FontHeight = UnitTypeConverter.ToValue(unit, UnitType.Point, parameter.FontSize);
                // OuterDigitWidth is reserved in narrow-bar modules, so it scales with
                // BarWidthBlack[0] just as the quiet zones do.
                spec.OuterDigitWidth = module * BarcodeDrawing.OuterDigitModules;
            }
            return BarcodeDrawing.BuildLayout(spec);
        }

        /// <summary>
        /// バーコードを描く
        /// </summary>
        /// <description>
        /// 派生クラス(GDI+)が実装する。drawingObjectはEvvoDex.Core.Common.Drawing.Instance.BeginDrawを済ませた
        /// 描画先(Graphics)で、その座標の単位はoutputUnit。描くもの：
        /// ・GetBarcodeLayout(parameter)の配置を、boundsの左上を原点として置く。配置の座標はparameter.Unitなので、
        /// 　UnitTypeConverterでparameter.Unitからunitへ、さらにunitからoutputUnitへ換算する。
        /// ・背景は塗らない。Barsの各矩形を黒で塗る。矩形の左右の端はDeviceDpiXの画素に合わせる。
        /// ・Textsの各文字を、その矩形の中央にFontName・FontSize(ポイント)の黒で描く。
        /// ・配置の大きさとboundsが違っても拡大・縮小はしない。
        /// 符号化できないコードはGetBarcodeLayoutの例外をそのまま投げる(部品が捕まえてエラー表示にする)。
        /// </description>
        /// <param name="drawingObject">描画先(Graphics)</param>
        /// <param name="outputUnit">描画先の座標の単位</param>
        /// <param name="unit">boundsの単位(部品の単位)</param>
        /// <param name="bounds">部品の矩形</param>
        /// <param name="parameter">バーコードのパラメータ</param>
        public abstract void DrawBarcode(object drawingObject, UnitType outputUnit, UnitType unit, RectD bounds, ParameterCFT1D parameter);

        /// <summary>
        /// 種類を求める
        /// </summary>
        private static BarcodeDrawing.Symbology GetSymbology(ParameterCFT1D parameter)
        {
            // The concrete types are tested in this order and the first match wins. A parameter of
            // any other type reaches the ArgumentException at the end, which GetBarElements and
            // GetBarcodeLayout pass on to their callers.
            if (parameter is ParameterCFTJan8)
            {
                return BarcodeDrawing.Symbology.Jan8;
            }
            if (parameter is ParameterCFTJan13)
            {
                return BarcodeDrawing.Symbology.Jan13;
            }
            if (parameter is ParameterCFTUpcA)
            {
                return BarcodeDrawing.Symbology.UpcA;
            }
            if (parameter is ParameterCFTUpcE)
            {
                return BarcodeDrawing.Symbology.UpcE;
            }
            if (parameter is ParameterCFTNw7)
            {
                return BarcodeDrawing.Symbology.Nw7;
            }
            if (parameter is ParameterCFTItf)
            {
                return BarcodeDrawing.Symbology.Itf;
            }
            if (parameter is ParameterCFTCode39)
            {
                return BarcodeDrawing.Symbology.Code39;
            }
            if (parameter is ParameterCFTCode128)
            {
                return BarcodeDrawing.Symbology.Code128;
            }
            if (parameter is ParameterCFTCustomer)
            {
                return BarcodeDrawing.Symbology.Customer;
            }
            throw new ArgumentException("parameter");
        }
    }
}
