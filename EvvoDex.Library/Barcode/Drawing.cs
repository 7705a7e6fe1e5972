/*
 * Turns a one-dimensional barcode parameter into a bar pattern and then into a geometric layout
 * that a derived class draws. GetBarcodeLayout first maps the parameter's runtime type to a
 * Symbology. GetBarElements then encodes the parameter's display code into alternating bar and
 * space elements, each carrying a width step. Those steps become real widths from the narrow
 * width, the bar ratio, dot snapping and black/white dot adjustments, and BuildLayout places the
 * bar rectangles, bearer strips and digit text boxes. CODE128 takes an extra earlier pass:
 * EncodeCode128Data turns the symbol stream into symbol values, and GetBarElements later reads
 * them back from the parameter. The only shared state is the static drawing instance that a
 * derived class registers.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using EvvoDex.Core.Common;

namespace EvvoDex.Library.Barcode
{
    /// <summary>
    /// 1次元バーコード描画クラス
    /// </summary>
    /// <description>
    /// 文字表、CODE128の符号化、バーパターン・配置・大きさの計算を持つ。画面・印刷への描画(DrawBarcode)は
    /// 派生クラスが行い、起動時にInstanceとして登録される。
    /// </description>
    public abstract class Drawing {
        #region 文字表
        /// <summary>CODE39の文字表(位置がチェックデジット計算の値)</summary>
        private const string Code39Chars = "0123456789ABCDEFGHIJKLMNOPQRSTUVWXYZ-. $/+%";

        /// <summary>
        /// カスタマバーコードの文字表(位置がチェックデジット計算の値)
        /// </summary>
        /// <description>
        /// 数字0～9が0～9、'-'が10、制御コードCC1～CC8が11～18。CC1～CC8は小文字'a'～'h'で表す。
        /// 英字A～J、K～T、U～ZはそれぞれCC1、CC2、CC3と数字1桁の2文字に、埋め文字はCC4('d')になる。
        /// </description>
        public const string CustomerChars = "0123456789-abcdefgh";
        #endregion 文字表

        #region 描画クラスの登録
        /// <summary>描画クラスのインスタンス</summary>
        private static Drawing _instance;

        /// <summary>
        /// 今のバーコード描画クラス
        /// </summary>
        /// <description>
        /// 画面・印刷へ描く派生クラス(EvvoDex.Library.Barcode.Fx20.Drawing)が、起動時に呼ばれる
        /// Register()でこのプロパティに自分のインスタンスを設定する。設定されるまではnull。
        /// </description>
        public static Drawing Instance {
            get {
                return _instance;
            }
            // Only derived classes can assign this, and a later assignment replaces the earlier
            // instance; the static helpers and GetBarElements work without it.
            protected set {
                _instance = value;
            }
        }
        #endregion 描画クラスの登録

        #region バーパターンと配置の型
        /// <summary>
        /// バーパターンの要素の種類
        /// </summary>
        public enum BarKinds {
            /// <summary>スペース(白)</summary>
            Space,
            /// <summary>バー(黒)。バーの高さいっぱい。カスタマバーコードではロングバー</summary>
            Bar,
            /// <summary>
            /// JAN・UPCのガードバー(UPC-Aでは両端の桁のバーも)。文字を表示するときは文字の高さの半分まで下へ伸ばす
            /// </summary>
            GuardBar,
            /// <summary>カスタマバーコードのセミロングバー(上)。上端から高さの2/3</summary>
            Ascender,
            /// <summary>カスタマバーコードのセミロングバー(下)。下端から高さの2/3</summary>
            Descender,
            /// <summary>カスタマバーコードのタイミングバー。高さの中央の1/3</summary>
            Tracker,
        }

        /// <summary>
        /// バーパターンの要素(バーまたはスペース1本)
        /// </summary>
        public struct BarElement {
            /// <summary>種類</summary>
            private readonly BarKinds _kind;
            /// <summary>太さの段階</summary>
            private readonly int _width;

            /// <summary>
            /// コンストラクタ
            /// </summary>
            /// <param name="kind">種類</param>
            /// <param name="width">太さの段階</param>
            public BarElement(BarKinds kind, int width) {
                // No range check happens here; a width step the width table cannot supply is
                // rejected later by GetElementWidths with ArgumentOutOfRangeException.
                _kind = kind;
                _width = width;
            }

            /// <summary>種類</summary>
            public BarKinds Kind {
                get {
                    return _kind;
                }
            }

            /// <summary>
            /// 太さの段階
            /// </summary>
            /// <description>
            /// JAN・UPC・CODE128はモジュール数(1～4)、CODE39・NW7・ITFは1が細、2が太。カスタマバーコードは1。
            /// 1次元バーコードではモジュール数×細バー幅(太はバーレシオ倍)、CFTバーコードでは
            /// BarWidthBlack/BarWidthWhiteの[段階-1]の太さになる。
            /// </description>
            public int Width {
                get {
                    return _width;
                }
            }

            /// <summary>バー(黒)ならtrue</summary>
            public bool IsBar {
                get {
                    // Every kind except Space counts as black, so guard, ascender, descender and
                    // tracker bars all take their width from the black table and receive the black
                    // dot adjustment.
                    return _kind != BarKinds.Space;
                }
            }
        }

        /// <summary>
        /// 配置した文字(バーの下に表示する文字)
        /// </summary>
        public sealed class LayoutText {
            /// <summary>文字を置く矩形</summary>
            private readonly RectD _bounds;
            /// <summary>文字</summary>
            private readonly string _text;

            /// <summary>
            /// コンストラクタ
            /// </summary>
            /// <param name="bounds">文字を置く矩形</param>
            /// <param name="text">文字</param>
            public LayoutText(RectD bounds, string text) {
                // Bounds and text are stored as given; BuildLayout sets the width from the element
                // positions or OuterDigitWidth and the height from the font height.
                _bounds = bounds;
                _text = text;
            }

            /// <summary>文字を置く矩形。文字はこの矩形の中央に描く</summary>
            public RectD Bounds {
                get {
                    return _bounds;
                }
            }

            /// <summary>文字</summary>
            public string Text {
                get {
                    return _text;
                }
            }
        }

        /// <summary>
        /// バーコードの配置
        /// </summary>
        /// <description>
        /// 座標はパラメータの単位(Unit)で、マージンを含むシンボル全体の左上が原点。
        /// </description>
        public sealed class BarcodeLayout {
            /// <summary>黒く塗る矩形</summary>
            private readonly List<RectD> _bars = new List<RectD>();
            /// <summary>文字</summary>
            private readonly List<LayoutText> _texts = new List<LayoutText>();
            /// <summary>全体の大きさ</summary>
            private SizeD _size;

            /// <summary>全体の大きさ(マージン・ベアラバー・文字を含む)</summary>
            public SizeD Size {
                get {
                    return _size;
                }
                // Within this class only BuildLayout sets the size, after all rectangles are
                // placed.
                internal set {
                    _size = value;
                }
            }

            /// <summary>黒く塗る矩形(バーとベアラバー)</summary>
            public IList<RectD> Bars {
                // The live list is returned, not a copy. BuildLayout adds the element bars left to
                // right and then, when a bearer is set, four bearer strips.
                get {
                    return _bars;
                }
            }

            /// <summary>文字</summary>
            public IList<LayoutText> Texts {
                get {
                    return _texts;
                }
            }
        }

        /// <summary>
        /// 種類(1次元バーコードとCFTバーコードで共通)
        /// </summary>
        internal enum Symbology {
            /// <summary>
            /// GetSymbology maps each parameter type to one of these, and GetQuietZone, IsTwoWidth
            /// and GetTextStyle switch on the result.
            /// </summary>
            Jan8,
            Jan13,
            UpcA,
            UpcE,
            Nw7,
            Itf,
            Code39,
            Code128,
            Customer,
        }

        /// <summary>
        /// 文字の置き方
        /// </summary>
        internal enum TextStyles {
            /// <summary>文字なし</summary>
            None,
            /// <summary>バーの下の中央</summary>
            Center,
            /// <summary>JAN13: 1桁目を左の外、2～7桁目を左側、8～13桁目を右側の各キャラクタの下</summary>
            Jan13,
            /// <summary>JAN8: 1～4桁目を左側、5～8桁目を右側の各キャラクタの下</summary>
            Jan8,
            /// <summary>UPC-A: 1桁目を左の外、2～6桁目と7～11桁目を各キャラクタの下、12桁目を右の外</summary>
            UpcA,
            /// <summary>UPC-E: 1桁目(0)を左の外、2～7桁目を各キャラクタの下、8桁目(チェックデジット)を右の外</summary>
            UpcE,
        }

        /// <summary>
        /// 配置の材料(バーの太さ、マージン、文字はパラメータの単位)
        /// </summary>
        internal sealed class LayoutSpec {
            /// <summary>バーパターン</summary>
            public BarElement[] Elements;
            /// <summary>各要素の太さ</summary>
            public double[] Widths;
            /// <summary>バーの高さ</summary>
            public double BarHeight;
            /// <summary>左マージン</summary>
            public double MarginLeft;
            /// <summary>右マージン</summary>
            public double MarginRight;
            /// <summary>ベアラバーの太さ(0ならなし)</summary>
            public double Bearer;
            /// <summary>文字の置き方</summary>
            public TextStyles TextStyle;
            /// <summary>文字</summary>
            public string Text;
            /// <summary>バーと文字の間</summary>
            public double TextLineSpace;
            /// <summary>文字の高さ</summary>
            public double FontHeight;
            /// <summary>バーの外に置く桁の幅(マージンなしのときに空ける幅)</summary>
            public double OuterDigitWidth;
        }
        #endregion バーパターンと配置の型

        #region 規格の寸法
        /// <summary>カスタマバーコードの基準のポイント数</summary>
        internal const double CustomerStandardPoint = 10.0;
        /// <summary>カスタマバーコードの基準(10ポイント)のバーとスペースの幅(mm)</summary>
        internal const double CustomerBarWidthMm = 0.6;
        /// <summary>カスタマバーコードの基準(10ポイント)のロングバーの高さ(mm)</summary>
        internal const double CustomerBarHeightMm = 3.6;
        /// <summary>カスタマバーコードのクワイエットゾーン(mm)</summary>
        internal const double CustomerMarginMm = 2.0;
        /// <summary>JAN・UPCでバーの外に置く桁に空ける幅(モジュール数)</summary>
        internal const int OuterDigitModules = 7;

        /// <summary>
        /// クワイエットゾーンのモジュール数(細バー幅の何倍か)
        /// </summary>
        /// <description>
        /// JAN13は左11・右7、JAN8は左右7、UPC-Aは左右9、UPC-Eは左9・右7、
        /// CODE128(EAN128)・CODE39・NW7・ITFは左右10。
        /// </description>
        internal static void GetQuietZone(Symbology symbology, out int left, out int right) {
            // Counts are in modules and the caller multiplies them by the snapped narrow width;
            // for example JAN13 with a narrow width of 0.33 gives a left zone of 3.63 and a right
            // zone of 2.31. Customer returns 0 because its margin comes from SetCustomerSpec in
            // millimetres. The default case covers NW7, ITF, CODE39 and CODE128.
            switch (symbology) {
                case Symbology.Jan13:
                    left = 11;
                    right = 7;
                    break;
                case Symbology.Jan8:
                    left = 7;
                    right = 7;
                    break;
                case Symbology.UpcA:
                    left = 9;
                    right = 9;
                    break;
                case Symbology.UpcE:
                    left = 9;
                    right = 7;
                    break;
                case Symbology.Customer:
                    left = 0;
                    right = 0;
                    break;
                default:
                    left = 10;
                    right = 10;
                    break;
            }
        }

        /// <summary>
        /// 細・太の2種類の太さで表す種類(CODE39・NW7・ITF)ならtrue
        /// </summary>
        internal static bool IsTwoWidth(Symbology symbology) {
            // Patterns of these types use only steps 1 (narrow) and 2 (wide), so GetBarcodeLayout
            // gives them a two-entry width table; all other types get four module multiples.
            return symbology == Symbology.Code39 || symbology == Symbology.Nw7 || symbology == Symbology.Itf;
        }

        /// <summary>
        /// 文字の置き方
        /// </summary>
        internal static TextStyles GetTextStyle(Symbology symbology) {
            // Customer gets None, so it never shows text; every type without its own digit
            // placement falls to Center.
            switch (symbology) {
                case Symbology.Jan13:
                    return TextStyles.Jan13;
                case Symbology.Jan8:
                    return TextStyles.Jan8;
                case Symbology.UpcA:
                    return TextStyles.UpcA;
                case Symbology.UpcE:
                    return TextStyles.UpcE;
                case Symbology.Customer:
                    return TextStyles.None;
                default:
                    return TextStyles.Center;
            }
        }
        #endregion 規格の寸法

        #region 計測
        /// <summary>
        /// バーコードを描く大きさを求める
        /// </summary>
        /// <description>
        /// GetBarcodeLayoutの大きさ。単位はparameter.Unit。描画クラスがなくても求められる。
        /// </description>
        /// <param name="parameter">バーコードのパラメータ</param>
        /// <returns>マージン・ベアラバー・文字を含む大きさ</returns>
        /// <exception cref="ArgumentNullException">parameterがnull</exception>
        /// <exception cref="ArgumentOutOfRangeException">細バー幅・ポイント数が0以下</exception>
        /// <exception cref="InvalidDataException">コードがその種類で表せない</exception>
        public virtual SizeD GetBarcodeDrawSize(Parameter1D parameter) {
            // The whole layout is built and only its size is kept, so this throws exactly what
            // GetBarcodeLayout throws.
            return GetBarcodeLayout(parameter).Size;
        }

        /// <summary>
        /// バーコードの配置を求める
        /// </summary>
        /// <description>
        /// 座標はparameter.Unitで、左上が原点。
        /// ・バーの太さ：細バー幅(BarNarrowWidth)のモジュール数倍。CODE39・NW7・ITFの太バーはバーレシオ倍。
        /// 　TargetDpiXが正なら、細バー幅と太バー幅を印字部の整数ドット(1ドット以上)に丸める。
        /// 　さらに黒バーをAdjustDotBlackドット太く、白をその分細くする(AdjustDotWhiteはその逆)。
        /// ・カスタマバーコード：Pointが10のときバーとスペースが0.6mm、ロングバーの高さが3.6mm(Pointに比例)。
        /// ・マージン(IsMarginのとき)：GetQuietZoneのモジュール数。JAN13の左はMarginの方が広ければMargin。
        /// 　カスタマバーコードは2mm。
        /// ・ITFのベアラバー(IsBearerbarのとき)：太バーの2倍の太さの枠で、マージンを含めて囲む。
        /// ・文字(IsDisplayTextのとき)：バーの下、TextLineSpaceだけ空けて、高さはFontSize(ポイント)。
        /// 　文字はDispDisplayText。JAN・UPCはキャラクタごとに置き、マージンがなければ外に置く桁の分を空ける。
        /// </description>
        /// <param name="parameter">バーコードのパラメータ</param>
        /// <returns>配置</returns>
        public virtual BarcodeLayout GetBarcodeLayout(Parameter1D parameter) {
            if (parameter == null) {
                throw new ArgumentNullException("parameter");
            }
            // An unknown Parameter1D subclass throws ArgumentException here, before any encoding
            // happens.
            Symbology symbology = GetSymbology(parameter);
            LayoutSpec spec = new LayoutSpec();
            // Encoding runs before the width checks, so an unencodable code raises
            // InvalidDataException even when BarNarrowWidth is also invalid.
            spec.Elements = GetBarElements(parameter);
            UnitType unit = parameter.Unit;
            // Dots of the target device per unit of parameter.Unit, derived from TargetDpiX. When
            // this is zero or less, SnapToDots returns lengths unchanged and both dot adjustments
            // stay 0.
            double dotsPerUnit = UnitTypeConverter.ToValue(parameter.TargetDpiX, unit, 1.0);
            double adjustBlack = 0;
            double adjustWhite = 0;
            if (dotsPerUnit > 0) {
                // Converts the dot counts to lengths in the parameter unit; with 10 dots per unit
                // and AdjustDotBlack 1, adjustBlack becomes 0.1.
                adjustBlack = parameter.AdjustDotBlack / dotsPerUnit;
                adjustWhite = parameter.AdjustDotWhite / dotsPerUnit;
            }

            // Customer barcodes return early, so BarNarrowWidth, BarHeight, Margin, bearer and
            // text settings are not read for them.
            if (symbology == Symbology.Customer) {
                // The cast holds because GetSymbology returns Customer only for ParameterCustomer.
                SetCustomerSpec(spec, ((ParameterCustomer)parameter).Point, unit, dotsPerUnit,
                    adjustBlack, adjustWhite, parameter.IsMargin);
                return BuildLayout(spec);
            }

            // Checked only for the width-based types, after the Customer branch has returned.
            if (parameter.BarNarrowWidth <= 0) {
                throw new ArgumentOutOfRangeException("parameter", "BarNarrowWidth");
            }
            // With 10 dots per unit, 0.33 becomes 3.3 dots, which rounds to 3 dots, so the narrow
            // width is 0.3.
            double narrow = SnapToDots(parameter.BarNarrowWidth, dotsPerUnit);
            double[] widths;
            double wide = 0;
            if (IsTwoWidth(symbology)) {
                // The wide width is snapped from the unsnapped product, not from the snapped
                // narrow width, and is never narrower than narrow. With 0.33, ratio 2.5 and 10
                // dots per unit, 0.825 becomes 8.25 dots, which rounds to 8, giving 0.8 rather
                // than 2.5 × 0.3.
                wide = Math.Max(narrow, SnapToDots(parameter.BarNarrowWidth * GetBarRatio(parameter), dotsPerUnit));
                widths = new double[] { narrow, wide };
            } else {
                // Module multiples of the already snapped narrow width, so a 4-module bar still
                // spans whole dots.
                widths = new double[] { narrow, narrow * 2, narrow * 3, narrow * 4 };
            }
            // Bars and spaces share one table; only the dot adjustment treats them differently.
            spec.Widths = GetElementWidths(spec.Elements, widths, widths, adjustBlack, adjustWhite);
            // The bar height is taken as given, with no snapping or range check.
            spec.BarHeight = parameter.BarHeight;
            if (parameter.IsMargin) {
                int left, right;
                GetQuietZone(symbology, out left, out right);
                // Margin acts only as a minimum for the left side. For JAN13 with narrow 0.33 the
                // zone is 3.63, so a Margin of 5 gives 5 and a Margin of 2 gives 3.63. The right
                // side always uses the module count.
                spec.MarginLeft = Math.Max(narrow * left, parameter.Margin);
                spec.MarginRight = narrow * right;
            }
            // Only ITF can carry bearer bars. Because ITF is a two-width type, wide has been set
            // above and the bearer is twice the snapped wide width.
            ParameterItf itf = parameter as ParameterItf;
            if (itf != null && itf.IsBearerbar) {
                spec.Bearer = wide * 2;
            }
            // Without IsDisplayText the text fields stay at their defaults (None, null, 0), so
            // BuildLayout reserves no text row and does not extend the guard bars.
            if (parameter.IsDisplayText) {
                spec.TextStyle = GetTextStyle(symbology);
                spec.Text = parameter.DispDisplayText;
                spec.TextLineSpace = parameter.TextLineSpace;
                // FontSize is in points and is converted to the layout unit, so it gives the
                // height of the text row.
                spec.FontHeight = UnitTypeConverter.ToValue(unit, UnitType.Point, parameter.FontSize);
                // Seven narrow widths are reserved for a digit printed outside the bars;
                // BuildLayout uses this only for the JAN13, UPC-A and UPC-E styles.
                spec.OuterDigitWidth = narrow * OuterDigitModules;
            }
            return BuildLayout(spec);
        }

        /// <summary>
        /// 種類を求める
        /// </summary>
        private static Symbology GetSymbology(Parameter1D parameter) {
            // The first matching type test wins, so the order matters wherever one parameter type
            // derives from another.
            if (parameter is ParameterJan8) {
                return Symbology.Jan8;
            }
            if (parameter is ParameterJan13) {
                return Symbology.Jan13;
            }
            if (parameter is ParameterUpcA) {
                return Symbology.UpcA;
            }
            if (parameter is ParameterUpcE) {
                return Symbology.UpcE;
            }
            if (parameter is ParameterNw7) {
                return Symbology.Nw7;
            }
            if (parameter is ParameterItf) {
                return Symbology.Itf;
            }
            if (parameter is ParameterCode39) {
                return Symbology.Code39;
            }
            if (parameter is ParameterCode128) {
                return Symbology.Code128;
            }
            if (parameter is ParameterCustomer) {
                return Symbology.Customer;
            }
            throw new ArgumentException("parameter");
        }

        /// <summary>
        /// バーレシオ(太バー÷細バー)を求める
        /// </summary>
        private static double GetBarRatio(Parameter1D parameter) {
            // Types other than CODE39, NW7 and ITF leave the ratio at 0 and throw;
            // GetBarcodeLayout calls this only for two-width types.
            double ratio = 0;
            if (parameter is ParameterCode39) {
                ratio = ((ParameterCode39)parameter).BarRatio;
            } else if (parameter is ParameterNw7) {
                ratio = ((ParameterNw7)parameter).BarRatio;
            } else if (parameter is ParameterItf) {
                ratio = ((ParameterItf)parameter).BarRatio;
            }
            if (ratio <= 0) {
                throw new ArgumentOutOfRangeException("parameter", "BarRatio");
            }
            return ratio;
        }

        /// <summary>
        /// 長さを印字部の整数ドット(1ドット以上)に丸める
        /// </summary>
        /// <param name="value">長さ</param>
        /// <param name="dotsPerUnit">1単位のドット数。0以下なら丸めない</param>
        internal static double SnapToDots(double value, double dotsPerUnit) {
            // Nothing is rounded when the device resolution is unknown (zero or less).
            if (dotsPerUnit <= 0) {
                return value;
            }
            // Rounds to whole dots with halves going up, but never below one dot. For example,
            // 0.02 at 10 dots per unit is 0.2 dots, which rounds to 0 and is raised to 1 dot, so a
            // thin bar still prints.
            double dots = Math.Max(1.0, Math.Round(value * dotsPerUnit, MidpointRounding.AwayFromZero));
            return dots / dotsPerUnit;
        }

        /// <summary>
        /// 各要素の太さを求める
        /// </summary>
        /// <param name="elements">バーパターン</param>
        /// <param name="black">黒の段階ごとの太さ(段階1が[0])</param>
        /// <param name="white">白の段階ごとの太さ</param>
        /// <param name="adjustBlack">黒を太くする幅(白はその分細くする)</param>
        /// <param name="adjustWhite">白を太くする幅(黒はその分細くする)</param>
        /// <exception cref="ArgumentOutOfRangeException">使う段階の太さが0以下</exception>
        internal static double[] GetElementWidths(BarElement[] elements, double[] black, double[] white,
            double adjustBlack, double adjustWhite) {
            // Each element looks up its step in the black or white table, with step 1 at index 0.
            // For example, a bar of 0.3 next to a space of 0.3 with adjustBlack 0.1 becomes 0.4
            // and 0.2, so the pair keeps its total width.
            double[] widths = new double[elements.Length];
            for (int i = 0; i < elements.Length; ++i) {
                double[] table = elements[i].IsBar ? black : white;
                int step = elements[i].Width;
                // Throws when a pattern uses a step the table does not cover or whose width is not
                // positive, for example a step 2 element against the single-entry customer table.
                if (step < 1 || step > table.Length || table[step - 1] <= 0) {
                    throw new ArgumentOutOfRangeException("elements", "太さの段階" + step + "のバーの太さがありません");
                }
                double w = table[step - 1];
                if (elements[i].IsBar) {
                    w += adjustBlack - adjustWhite;
                } else {
                    w += adjustWhite - adjustBlack;
                }
                // Negative results after adjustment are clamped to 0. In that case the pair no
                // longer keeps its total width, and the element takes no space in BuildLayout.
                widths[i] = Math.Max(0.0, w);
            }
            return widths;
        }

        /// <summary>
        /// カスタマバーコードの寸法を設定する
        /// </summary>
        /// <param name="spec">設定先</param>
        /// <param name="point">ポイント数(10が基準)</param>
        /// <param name="unit">単位</param>
        /// <param name="dotsPerUnit">1単位の印字部のドット数</param>
        /// <param name="adjustBlack">黒を太くする幅</param>
        /// <param name="adjustWhite">白を太くする幅</param>
        /// <param name="isMargin">マージンの有無</param>
        internal static void SetCustomerSpec(LayoutSpec spec, double point, UnitType unit, double dotsPerUnit,
            double adjustBlack, double adjustWhite, bool isMargin) {
            // Point scales every customer dimension, so zero or a negative value would give zero
            // or negative bars.
            if (point <= 0) {
                throw new ArgumentOutOfRangeException("point");
            }
            // Point 8 gives a scale of 0.8, so bars and spaces are 0.48 mm wide and the long bar
            // is 2.88 mm high before conversion to the layout unit.
            double scale = point / CustomerStandardPoint;
            // Converted from millimetres to the layout unit first and then snapped to dots; this
            // single width serves both bars and spaces.
            double w = SnapToDots(UnitTypeConverter.ToValue(unit, UnitType.Millimeter, CustomerBarWidthMm * scale), dotsPerUnit);
            double[] widths = new double[] { w };
            // A single-entry table is enough because EncodeCustomer gives every element step 1.
            spec.Widths = GetElementWidths(spec.Elements, widths, widths, adjustBlack, adjustWhite);
            spec.BarHeight = UnitTypeConverter.ToValue(unit, UnitType.Millimeter, CustomerBarHeightMm * scale);
            if (isMargin) {
                // The 2 mm quiet zone does not scale with Point, and both sides get the same
                // value.
                spec.MarginLeft = UnitTypeConverter.ToValue(unit, UnitType.Millimeter, CustomerMarginMm);
                spec.MarginRight = spec.MarginLeft;
            }
            // Forces no text; Bearer, Text and FontHeight keep their default values, so the layout
            // is bars plus margins only.
            spec.TextStyle = TextStyles.None;
        }

        /// <summary>
        /// 配置を組み立てる
        /// </summary>
        internal static BarcodeLayout BuildLayout(LayoutSpec spec) {
            // Works purely from the spec, so CFT and one-dimensional callers share the same
            // placement rules; the coordinate origin is the top-left of the outer bearer, or of
            // the margin when there is no bearer.
            BarcodeLayout layout = new BarcodeLayout();
            string text = spec.Text ?? string.Empty;
            // Text that is empty or only whitespace hides the text row, and it also stops the
            // guard bars from extending downward.
            bool showText = spec.TextStyle != TextStyles.None && text.Trim().Length > 0;
            TextStyles style = showText ? spec.TextStyle : TextStyles.None;
            // JAN・UPCは桁数が合わなければ(DisplayTextで別の文字にしたとき)中央に置く
            if ((style == TextStyles.Jan13 && text.Length != 13) || (style == TextStyles.Jan8 && text.Length != 8)
                || (style == TextStyles.UpcA && text.Length != 12) || (style == TextStyles.UpcE && text.Length != 8)) {
                // A centred fallback still shows the whole text, so a custom display text with the
                // wrong digit count is still printed.
                style = TextStyles.Center;
            }
            // The first digit sits outside on the left for JAN13, UPC-A and UPC-E, and the last
            // digit sits outside on the right for UPC-A and UPC-E.
            bool outerLeft = style == TextStyles.Jan13 || style == TextStyles.UpcA || style == TextStyles.UpcE;
            bool outerRight = style == TextStyles.UpcA || style == TextStyles.UpcE;
            // The margin grows to at least the outer digit width, so a seven-module space is still
            // reserved when IsMargin is false. For JAN13 with narrow 0.33 this gives max(3.63,
            // 2.31) with a margin and 2.31 without one.
            double left = Math.Max(spec.MarginLeft, outerLeft ? spec.OuterDigitWidth : 0);
            double right = Math.Max(spec.MarginRight, outerRight ? spec.OuterDigitWidth : 0);

            // Bars start below the top bearer strip, and the first element starts after the left
            // bearer and the left space.
            double top = spec.Bearer;
            double x0 = spec.Bearer + left;
            double height = spec.BarHeight;
            // Guard bars reach down through the gap and into the upper half of the text row; with
            // TextLineSpace 0.5 and FontHeight 3 they are 2.0 longer than the other bars.
            double guardExtra = showText ? spec.TextLineSpace + spec.FontHeight / 2 : 0;
            // Holds one left edge per element plus a final right edge, so AddCharacterTexts can
            // measure a four-element character as positions[e+4] - positions[e].
            double[] positions = new double[spec.Elements.Length + 1];
            double x = x0;
            for (int i = 0; i < spec.Elements.Length; ++i) {
                positions[i] = x;
                double w = spec.Widths[i];
                // Spaces add no rectangle but still advance x below.
                switch (spec.Elements[i].Kind) {
                    case BarKinds.Bar:
                        layout.Bars.Add(new RectD(x, top, w, height));
                        break;
                    case BarKinds.GuardBar:
                        layout.Bars.Add(new RectD(x, top, w, height + guardExtra));
                        break;
                    case BarKinds.Ascender:
                        // Ascender covers the top two thirds. With height 3.6 it runs from 0 to
                        // 2.4 below top, the descender from 1.2 to 3.6, and the tracker from 1.2
                        // to 2.4.
                        layout.Bars.Add(new RectD(x, top, w, height * 2 / 3));
                        break;
                    case BarKinds.Descender:
                        layout.Bars.Add(new RectD(x, top + height / 3, w, height * 2 / 3));
                        break;
                    case BarKinds.Tracker:
                        layout.Bars.Add(new RectD(x, top + height / 3, w, height / 3));
                        break;
                }
                x += w;
            }
            positions[spec.Elements.Length] = x;
            // Width of the symbol proper, without margins or bearers; the centred text is confined
            // to this span.
            double barsWidth = x - x0;
            // The total width is left bearer, left space, bars, right space and right bearer.
            double width = x0 + barsWidth + right + spec.Bearer;
            // Includes the bottom bearer, so the text row starts below it.
            double barsBottom = top + height + spec.Bearer;
            // The top and bottom strips span the full width, margins included. The side strips run
            // from 0 to barsBottom, so the four strips overlap at the corners to make a closed
            // frame.
            if (spec.Bearer > 0) {
                layout.Bars.Add(new RectD(0, 0, width, spec.Bearer));
                layout.Bars.Add(new RectD(0, top + height, width, spec.Bearer));
                layout.Bars.Add(new RectD(0, 0, spec.Bearer, barsBottom));
                layout.Bars.Add(new RectD(width - spec.Bearer, 0, spec.Bearer, barsBottom));
            }

            double totalHeight = barsBottom;
            if (showText) {
                // Measured from below the bottom bearer, if there is one.
                double textTop = barsBottom + spec.TextLineSpace;
                totalHeight = textTop + spec.FontHeight;
                switch (style) {
                    case TextStyles.Jan13:
                        // JAN13 elements are the start guard 0–2, left characters 3–26 (four
                        // elements each), centre guard 27–31 and right characters 32–55. The first
                        // digit has no bars of its own and is placed in the space to the left of
                        // x0.
                        AddOuterText(layout, x0 - spec.OuterDigitWidth, textTop, spec, text.Substring(0, 1));
                        AddCharacterTexts(layout, positions, 3, textTop, spec.FontHeight, text.Substring(1, 6));
                        AddCharacterTexts(layout, positions, 32, textTop, spec.FontHeight, text.Substring(7, 6));
                        break;
                    case TextStyles.Jan8:
                        // JAN8 has four left characters at 3–18, the centre guard at 19–23 and the
                        // right characters from 24.
                        AddCharacterTexts(layout, positions, 3, textTop, spec.FontHeight, text.Substring(0, 4));
                        AddCharacterTexts(layout, positions, 24, textTop, spec.FontHeight, text.Substring(4, 4));
                        break;
                    case TextStyles.UpcA:
                        AddOuterText(layout, x0 - spec.OuterDigitWidth, textTop, spec, text.Substring(0, 1));
                        // The first UPC-A digit's bars occupy elements 3–6, but its text goes
                        // outside, so the digits under the bars start at element 7; likewise digit
                        // 12's bars at 52–55 get their text outside on the right.
                        AddCharacterTexts(layout, positions, 7, textTop, spec.FontHeight, text.Substring(1, 5));
                        AddCharacterTexts(layout, positions, 32, textTop, spec.FontHeight, text.Substring(6, 5));
                        // x is now the right edge of the last element, so the outer right digit
                        // sits in the right margin or in the reserved space.
                        AddOuterText(layout, x, textTop, spec, text.Substring(11, 1));
                        break;
                    case TextStyles.UpcE:
                        AddOuterText(layout, x0 - spec.OuterDigitWidth, textTop, spec, text.Substring(0, 1));
                        // UPC-E has six characters at 3–26 and no centre guard; the leading 0 and
                        // the check digit, which have no bars, are placed outside.
                        AddCharacterTexts(layout, positions, 3, textTop, spec.FontHeight, text.Substring(1, 6));
                        AddOuterText(layout, x, textTop, spec, text.Substring(7, 1));
                        break;
                    default:
                        // Centred only over the bars, not over the margins.
                        layout.Texts.Add(new LayoutText(new RectD(x0, textTop, barsWidth, spec.FontHeight), text));
                        break;
                }
            }
            layout.Size = new SizeD(width, totalHeight);
            return layout;
        }

        /// <summary>
        /// バーの外に置く桁(幅はOuterDigitWidth)を加える
        /// </summary>
        private static void AddOuterText(BarcodeLayout layout, double x, double top, LayoutSpec spec, string digit) {
            // The box is OuterDigitWidth wide and one font height tall; the digit is centred in
            // it.
            layout.Texts.Add(new LayoutText(new RectD(x, top, spec.OuterDigitWidth, spec.FontHeight), digit));
        }

        /// <summary>
        /// JAN・UPCのキャラクタ(4要素)ごとに、その下へ1桁ずつ置く
        /// </summary>
        /// <param name="layout">配置</param>
        /// <param name="positions">要素の左端の位置</param>
        /// <param name="firstElement">最初のキャラクタの先頭の要素</param>
        /// <param name="top">文字の上端</param>
        /// <param name="height">文字の高さ</param>
        /// <param name="digits">置く桁</param>
        private static void AddCharacterTexts(BarcodeLayout layout, double[] positions, int firstElement,
            double top, double height, string digits) {
            for (int i = 0; i < digits.Length; ++i) {
                // Each character is four elements, so digit i covers elements e to e+3 and its box
                // ends where element e+4 begins.
                int e = firstElement + i * 4;
                double x = positions[e];
                layout.Texts.Add(new LayoutText(new RectD(x, top, positions[e + 4] - x, height), digits.Substring(i, 1)));
            }
        }
        #endregion 計測

        #region CODE128のシンボル値
        /// <summary>FNC1(全コードセット共通)</summary>
        private const int Code128ValueFnc1 = 102;
        /// <summary>FNC2(コードA,B)</summary>
        private const int Code128ValueFnc2 = 97;
        /// <summary>FNC3(コードA,B)</summary>
        private const int Code128ValueFnc3 = 96;
        /// <summary>FNC4(コードA)</summary>
        private const int Code128ValueFnc4A = 101;
        /// <summary>FNC4(コードB)</summary>
        private const int Code128ValueFnc4B = 100;
        /// <summary>シフト(コードA,B)</summary>
        private const int Code128ValueShift = 98;
        /// <summary>コードAへ切替(コードB,C)</summary>
        private const int Code128ValueCodeA = 101;
        /// <summary>コードBへ切替(コードA,C)</summary>
        private const int Code128ValueCodeB = 100;
        /// <summary>コードCへ切替(コードA,B)</summary>
        private const int Code128ValueCodeC = 99;
        /// <summary>スタートコードA</summary>
        private const int Code128ValueStartA = 103;
        /// <summary>スタートコードB</summary>
        private const int Code128ValueStartB = 104;
        /// <summary>スタートコードC</summary>
        private const int Code128ValueStartC = 105;
        /// <summary>ストップコード</summary>
        private const int Code128ValueStop = 106;
        #endregion CODE128のシンボル値

        #region CODE39
        /// <summary>
        /// CODE39の文字の値(文字表の位置)を取得する
        /// </summary>
        /// <param name="c">文字</param>
        /// <returns>0～42の値。CODE39で表せない文字は-1</returns>
        public static int getDataPositionCode39(char c) {
            // Returns -1 for characters not in the table, including lowercase letters and '*',
            // which EncodeCode39 handles separately as start and stop.
            return Code39Chars.IndexOf(c);
        }

        /// <summary>
        /// CODE39の値(文字表の位置)から文字を取得する
        /// </summary>
        /// <param name="position">0～42の値</param>
        /// <returns>文字</returns>
        public static char getDataCharCode39(int position) {
            // The valid range is 0 to 42, the length of the character table.
            if (position < 0 || position >= Code39Chars.Length) {
                throw new ArgumentOutOfRangeException("position");
            }
            return Code39Chars[position];
        }
        #endregion CODE39

        #region CODE128
        /// <summary>
        /// CODE128の記号列をシンボル値の列に符号化する
        /// </summary>
        /// <description>
        /// 結果はスタートコード、データ、チェックデジット(モジュラス103)、ストップコードの順。
        /// チェックデジットはCODE128の規格で必須のため、IsCheckDigitに関わらず常に付ける。
        /// コードセットはStartCodeが指定されていればそれで始め、Autoなら次の規則で選ぶ。
        /// ・数字が4桁以上続く先頭(データが数字2桁だけの場合を含む)はコードC
        /// ・途中の数字は6桁以上(末尾なら4桁以上)続けばコードCに切り替える。奇数桁なら1桁目は今のコードで表す
        /// ・制御文字(0～31)はコードA、英小文字など(96～127)はコードB。先に現れる方を選び、どちらもなければB
        /// ・今のコードで表せない文字が1文字だけならシフト、続くならコード切替
        /// 128～255の文字はFNC4の後にその値-128の文字で表す。
        /// </description>
        /// <param name="param">CODE128のパラメータ(StartCodeを使う)</param>
        /// <param name="data">記号列。EndOfCode128Data(-1)で終わること</param>
        /// <param name="encodeData">シンボル値の格納先。足りなければ作り直す</param>
        /// <returns>シンボル値の数。記号列が空、終端がない、符号化できない記号を含む場合は-1</returns>
        internal static int EncodeCode128Data(ParameterCode128 param, ref Code128Charcters[] data, ref int[] encodeData) {
            // Uses only StartCode from the parameter; all checks and the result are those of the
            // overload below.
            return EncodeCode128Data(param.StartCode, ref data, ref encodeData);
        }

        /// <summary>
        /// CODE128の記号列を、指定したスタートコードでシンボル値の列に符号化する(CFTのCODE128も使う)
        /// </summary>
        /// <param name="startCode">スタートコード。Autoなら記号列から選ぶ</param>
        /// <param name="data">記号列。EndOfCode128Data(-1)で終わること</param>
        /// <param name="encodeData">シンボル値の格納先。足りなければ作り直す</param>
        /// <returns>シンボル値の数。記号列が空、終端がない、符号化できない記号を含む場合は-1</returns>
        internal static int EncodeCode128Data(StartCode startCode, ref Code128Charcters[] data, ref int[] encodeData) {
            // A null array gives -1, like the other invalid inputs, rather than an exception.
            if (data == null) {
                return -1;
            }
            // 終端までの記号を取り出す
            int n = Array.IndexOf(data, Code128Charcters.EndOfCode128Data);
            if (n <= 0) {
                // 終端がない(-1)、あるいは記号が1つもない(0)
                return -1;
            }
            // Copies the symbols before the terminator as integers. Plain characters are 0–255 and
            // function codes use their enum values, which the encoding loop tells apart by being
            // above 255.
            int[] values = new int[n];
            for (int i = 0; i < n; ++i) {
                int v = (int)data[i];
                bool isChar = (v >= 0 && v <= 255);
                // Any enum value outside 0–255 that is not between FNC1 and FNC4 inclusive makes
                // the whole stream unencodable.
                bool isFnc = (v >= (int)Code128Charcters.FNC1 && v <= (int)Code128Charcters.FNC4);
                if (!isChar && !isFnc) {
                    return -1;
                }
                values[i] = v;
            }

            List<int> symbols = new List<int>();
            Code128CodeSet cur;
            // A forced start code is used as given; in automatic mode ChooseStartCode128CodeSet
            // looks at the leading digits.
            switch (startCode) {
                case StartCode.CodeA:
                    cur = Code128CodeSet.CodeA;
                    break;
                case StartCode.CodeB:
                    cur = Code128CodeSet.CodeB;
                    break;
                case StartCode.CodeC:
                    cur = Code128CodeSet.CodeC;
                    break;
                default:
                    cur = ChooseStartCode128CodeSet(values);
                    break;
            }
            // Start symbols are 103 for set A, 104 for set B and 105 for set C.
            switch (cur) {
                case Code128CodeSet.CodeA:
                    symbols.Add(Code128ValueStartA);
                    break;
                case Code128CodeSet.CodeB:
                    symbols.Add(Code128ValueStartB);
                    break;
                default:
                    symbols.Add(Code128ValueStartC);
                    break;
            }

            // Each pass either consumes input or switches the code set; a switch leaves pos
            // unchanged, so the same symbol is handled again in the new set.
            int pos = 0;
            while (pos < n) {
                int v = values[pos];
                // In set C only FNC1 and digit pairs can be coded. For example, "12345" started in
                // C gives 12, 34, then a switch to B for the lone 5.
                if (cur == Code128CodeSet.CodeC) {
                    if (v == (int)Code128Charcters.FNC1) {
                        symbols.Add(Code128ValueFnc1);
                        ++pos;
                    } else if (CountCode128Digits(values, pos) >= 2) {
                        // Two ASCII digits form one value: "12" gives 1 × 10 + 2 = 12.
                        symbols.Add((v - '0') * 10 + (values[pos + 1] - '0'));
                        pos += 2;
                    } else {
                        // 数字の組が終わったのでコードA/Bへ戻る
                        cur = ChooseCode128CodeSetAB(values, pos);
                        // Switching out of C emits 101 for set A or 100 for set B, chosen by
                        // whichever set the following data needs first.
                        symbols.Add(cur == Code128CodeSet.CodeA ? Code128ValueCodeA : Code128ValueCodeB);
                    }
                    continue;
                }

                // コードA/B
                int digits = CountCode128Digits(values, pos);
                // In A or B, a run of six or more digits, or four or more that end the data, moves
                // to C. For example, "AB1234" switches before "12".
                if (digits >= 6 || (digits >= 4 && pos + digits == n)) {
                    if (digits % 2 == 1) {
                        // With an odd run, one digit is written in the current set first so that C
                        // receives whole pairs. In "AB12345", '1' becomes 49 - 32 = 17, then C
                        // gives 23 and 45.
                        symbols.Add(v - 32);
                        ++pos;
                    }
                    symbols.Add(Code128ValueCodeC);
                    cur = Code128CodeSet.CodeC;
                    continue;
                }

                // Function codes: FNC1 is 102 and FNC2 and FNC3 are 97 and 96 in either set, but
                // FNC4 is 101 in A and 100 in B.
                if (v > 255) {
                    // FNC1～FNC4
                    if (v == (int)Code128Charcters.FNC1) {
                        symbols.Add(Code128ValueFnc1);
                    } else if (v == (int)Code128Charcters.FNC2) {
                        symbols.Add(Code128ValueFnc2);
                    } else if (v == (int)Code128Charcters.FNC3) {
                        symbols.Add(Code128ValueFnc3);
                    } else {
                        symbols.Add(cur == Code128CodeSet.CodeA ? Code128ValueFnc4A : Code128ValueFnc4B);
                    }
                    ++pos;
                    continue;
                }

                // Characters 128–255 are coded as FNC4 followed by their low seven bits; for
                // example, 200 becomes FNC4 and then 72 ('H'), value 40.
                bool isExtended = (v >= 128);
                int c = v & 0x7f;
                if (!CanEncodeCode128(cur, c)) {
                    Code128CodeSet other = (cur == Code128CodeSet.CodeA) ? Code128CodeSet.CodeB : Code128CodeSet.CodeA;
                    // 1文字だけ別のコードの文字ならシフトで済ませる
                    bool nextFits = (pos + 1 >= n) || values[pos + 1] > 255 || CanEncodeCode128(cur, values[pos + 1] & 0x7f);
                    // Extended characters never use shift; they always switch the set, so the FNC4
                    // below belongs to the new set.
                    if (!isExtended && nextFits) {
                        symbols.Add(Code128ValueShift);
                        symbols.Add(GetCode128CharValue(other, c));
                        ++pos;
                        continue;
                    }
                    // These values mean "switch to A" or "switch to B" only in the current set;
                    // the same numbers stand for FNC4 in the other set.
                    symbols.Add(other == Code128CodeSet.CodeA ? Code128ValueCodeA : Code128ValueCodeB);
                    cur = other;
                }
                if (isExtended) {
                    symbols.Add(cur == Code128CodeSet.CodeA ? Code128ValueFnc4A : Code128ValueFnc4B);
                }
                symbols.Add(GetCode128CharValue(cur, c));
                ++pos;
            }

            // チェックデジット(モジュラス103)：スタートコードと、各シンボル値に位置を掛けた値の和
            int sum = symbols[0];
            for (int i = 1; i < symbols.Count; ++i) {
                sum += symbols[i] * i;
            }
            // The check value goes before the stop symbol, and the stop is not part of the sum.
            symbols.Add(sum % 103);
            symbols.Add(Code128ValueStop);

            // An existing buffer that is large enough is reused, and entries past the returned
            // count keep their old values, so callers must use the count.
            if (encodeData == null || encodeData.Length < symbols.Count) {
                encodeData = new int[symbols.Count];
            }
            symbols.CopyTo(encodeData);
            return symbols.Count;
        }

        /// <summary>
        /// 自動選択時のスタートコードのコードセットを決める
        /// </summary>
        private static Code128CodeSet ChooseStartCode128CodeSet(int[] values) {
            // 先頭のFNC1(EAN128)は数字の判定では飛ばす
            int first = 0;
            // Leading FNC1 symbols are skipped only for counting digits; the start symbol is still
            // placed before them.
            while (first < values.Length && values[first] == (int)Code128Charcters.FNC1) {
                ++first;
            }
            int digits = CountCode128Digits(values, first);
            // Four or more leading digits, or exactly two digits that make up the rest of the
            // data, select C. "12" and FNC1 + "12" select C; "123" does not.
            if (digits >= 4 || (digits == 2 && first + digits == values.Length)) {
                return Code128CodeSet.CodeC;
            }
            // Starts at 0 because function codes are ignored there anyway.
            return ChooseCode128CodeSetAB(values, 0);
        }

        /// <summary>
        /// 指定位置から先に、コードAだけの文字とコードBだけの文字のどちらが先に現れるかでコードセットを決める
        /// </summary>
        private static Code128CodeSet ChooseCode128CodeSetAB(int[] values, int start) {
            // Scans forward and returns at the first character only one set can code; function
            // codes are skipped and extended characters are judged by their low seven bits.
            for (int i = start; i < values.Length; ++i) {
                if (values[i] > 255) {
                    continue;
                }
                int c = values[i] & 0x7f;
                // Control characters 0–31 exist only in set A.
                if (c < 32) {
                    return Code128CodeSet.CodeA;
                }
                // Characters 96–127 exist only in set B; 32–95 exist in both and do not decide
                // anything.
                if (c >= 96) {
                    return Code128CodeSet.CodeB;
                }
            }
            return Code128CodeSet.CodeB;
        }

        /// <summary>
        /// 指定位置から続く数字('0'～'9')の数を数える
        /// </summary>
        private static int CountCode128Digits(int[] values, int start) {
            int count = 0;
            // Counts only ASCII '0' to '9'; a function code or any other character ends the run.
            while (start + count < values.Length && values[start + count] >= '0' && values[start + count] <= '9') {
                ++count;
            }
            return count;
        }

        /// <summary>
        /// 文字(0～127)がコードA/Bで表せるか
        /// </summary>
        private static bool CanEncodeCode128(Code128CodeSet codeSet, int c) {
            if (codeSet == Code128CodeSet.CodeA) {
                // Set A covers 0–95 and set B covers 32–127, so 32–95 fit either set.
                return c < 96;
            }
            return c >= 32;
        }

        /// <summary>
        /// 文字(0～127)のコードA/Bでのシンボル値
        /// </summary>
        private static int GetCode128CharValue(Code128CodeSet codeSet, int c) {
            // In set A, control characters 0–31 take values 64–95 (tab, 9, becomes 73); every
            // other character in A or B takes its code minus 32, so 'A' (65) is 33.
            if (codeSet == Code128CodeSet.CodeA && c < 32) {
                return c + 64;
            }
            return c - 32;
        }
        #endregion CODE128

        #region バーパターン
        /// <summary>
        /// JAN・UPCのキャラクタの太さ(奇数パリティ、スペースから始まる4要素のモジュール数)
        /// </summary>
        /// <description>
        /// 左側の奇数パリティはこのままスペースから、右側はこのままバーから、左側の偶数パリティは逆順にスペースから並べる。
        /// </description>
        private static readonly string[] EanOddWidths = {
            "3211", "2221", "2122", "1411", "1132", "1231", "1114", "1312", "1213", "3112",
        };

        /// <summary>
        /// JAN13の1桁目で決まる、2～7桁目のパリティ(Oが奇数、Eが偶数)
        /// </summary>
        private static readonly string[] EanParities = {
            "OOOOOO", "OOEOEE", "OOEEOE", "OOEEEO", "OEOOEE", "OEEOOE", "OEEEOO", "OEOEOE", "OEOEEO", "OEEOEO",
        };

        /// <summary>
        /// UPC-E(ナンバーシステム0)のチェックデジットで決まる、6桁のパリティ(Oが奇数、Eが偶数)
        /// </summary>
        private static readonly string[] UpcEParities = {
            "EEEOOO", "EEOEOO", "EEOOEO", "EEOOOE", "EOEEOO", "EOOEEO", "EOOOEE", "EOEOEO", "EOEOOE", "EOOEOE",
        };

        /// <summary>
        /// CODE39のキャラクタ(バー5本・スペース4本を交互に並べた9要素。1が太)。並びはCode39Charsと'*'
        /// </summary>
        private static readonly string[] Code39Patterns = {
            "000110100", "100100001", "001100001", "101100000", "000110001", "100110000", "001110000", "000100101", "100100100", "001100100", // 0-9
            "100001001", "001001001", "101001000", "000011001", "100011000", "001011000", "000001101", "100001100", "001001100", "000011100", // A-J
            "100000011", "001000011", "101000010", "000010011", "100010010", "001010010", "000000111", "100000110", "001000110", "000010110", // K-T
            "110000001", "011000001", "111000000", "010010001", "110010000", "011010000", // U-Z
            "010000101", "110000100", "011000100", "010101000", "010100010", "010001010", "000101010", // - . 空白 $ / + %
            "010010100", // *
        };

        /// <summary>NW7のキャラクタの並び</summary>
        private const string Nw7Chars = "0123456789-$:/.+ABCD";

        /// <summary>
        /// NW7のキャラクタ(バー4本・スペース3本を交互に並べた7要素。1が太)。並びはNw7Chars
        /// </summary>
        private static readonly string[] Nw7Patterns = {
            "0000011", "0000110", "0001001", "1100000", "0010010", "1000010", "0100001", "0100100", "0110000", "1001000",
            "0001100", "0011000", "1000101", "1010001", "1010100", "0010101", "0011010", "0101001", "0001011", "0001110",
        };

        /// <summary>
        /// ITFの数字(5要素。1が太)。2桁を組にして、1桁目をバーに、2桁目をスペースに交互に入れる
        /// </summary>
        private static readonly string[] ItfPatterns = {
            "00110", "10001", "01001", "11000", "00101", "10100", "01100", "00011", "10010", "01010",
        };

        /// <summary>
        /// CODE128のシンボル値0～106の太さ(バーから始まるモジュール数。106はストップで7要素)
        /// </summary>
        private static readonly string[] Code128Widths = {
            "212222", "222122", "222221", "121223", "121322", "131222", "122213", "122312", "132212", "221213", // 0
            "221312", "231212", "112232", "122132", "122231", "113222", "123122", "123221", "223211", "221132", // 10
            "221231", "213212", "223112", "312131", "311222", "321122", "321221", "312212", "322112", "322211", // 20
            "212123", "212321", "232121", "111323", "131123", "131321", "112313", "132113", "132311", "211313", // 30
            "231113", "231311", "112133", "112331", "132131", "113123", "113321", "133121", "313121", "211331", // 40
            "231131", "213113", "213311", "213131", "311123", "311321", "331121", "312113", "312311", "332111", // 50
            "314111", "221411", "431111", "111224", "111422", "121124", "121421", "141122", "141221", "112214", // 60
            "112412", "122114", "122411", "142112", "142211", "241211", "221114", "413111", "241112", "134111", // 70
            "111242", "121142", "121241", "114212", "124112", "124211", "411212", "421112", "421211", "212141", // 80
            "214121", "412121", "111143", "111341", "131141", "114113", "114311", "411113", "411311", "113141", // 90
            "114131", "311141", "411131", "211412", "211214", "211232", "2331112", // 100
        };

        /// <summary>
        /// カスタマバーコードのキャラクタ(バー3本。1がロング、2がセミロング(上)、3がセミロング(下)、4がタイミング)。
        /// 並びはCustomerChars
        /// </summary>
        private static readonly string[] CustomerPatterns = {
            "144", "114", "132", "312", "123", "141", "321", "213", "231", "411", // 0-9
            "414", // -
            "324", "342", "234", "432", "243", "423", "441", "111", // CC1-CC8
        };

        /// <summary>カスタマバーコードのスタートコード</summary>
        private const string CustomerStart = "13";
        /// <summary>カスタマバーコードのストップコード</summary>
        private const string CustomerStop = "31";

        /// <summary>
        /// バーパターンを求める
        /// </summary>
        /// <description>
        /// パラメータのコードから作った表示用コード(DispCode、CODE128はCode128EncodeData)を符号化する。
        /// バーとスペースが交互に並び、最初と最後はバー。描画クラスはこれをGetBarcodeLayoutを通して使う。
        /// </description>
        /// <param name="parameter">バーコードのパラメータ</param>
        /// <returns>左から順の要素</returns>
        /// <exception cref="InvalidDataException">コードがその種類で表せない</exception>
        public static BarElement[] GetBarElements(Parameter1D parameter) {
            if (parameter == null) {
                throw new ArgumentNullException("parameter");
            }
            // Each type reads its prepared display code; nothing here computes check digits,
            // except that UPC-E's check value chooses the parity.
            switch (GetSymbology(parameter)) {
                case Symbology.Jan8:
                    return EncodeJan8(((ParameterJan8)parameter).DispCode);
                case Symbology.Jan13:
                    return EncodeJan13(((ParameterJan13)parameter).DispCode);
                case Symbology.UpcA:
                    return EncodeUpcA(((ParameterUpcA)parameter).DispCode);
                case Symbology.UpcE: {
                        ParameterUpcE upcE = (ParameterUpcE)parameter;
                        return EncodeUpcE(upcE.DispCode, upcE.CheckDigitValue);
                    }
                case Symbology.Nw7:
                    return EncodeNw7(((ParameterNw7)parameter).DispCode);
                case Symbology.Itf:
                    return EncodeItf(((ParameterItf)parameter).DispCode);
                case Symbology.Code39:
                    return EncodeCode39(((ParameterCode39)parameter).DispCode);
                case Symbology.Code128: {
                        ParameterCode128 code128 = (ParameterCode128)parameter;
                        // CODE128 reads symbol values prepared earlier, presumably by
                        // EncodeCode128Data, and the stored length rather than the array length.
                        return EncodeCode128(code128.Code128EncodeData, code128.Code128EncodeDataLength);
                    }
                default:
                    // Only Customer reaches the default, because GetSymbology throws for any other
                    // parameter type.
                    return EncodeCustomer(((ParameterCustomer)parameter).DispCode);
            }
        }

        /// <summary>
        /// 数字だけの決まった桁数か確かめる
        /// </summary>
        private static void CheckDigits(string code, int length) {
            // Rejects null, a wrong length, or any character outside ASCII '0' to '9', all with
            // InvalidDataException.
            if (code == null || code.Length != length) {
                throw new InvalidDataException();
            }
            foreach (char c in code) {
                if (c < '0' || c > '9') {
                    throw new InvalidDataException();
                }
            }
        }

        /// <summary>
        /// 太さの並び(1桁ずつの数字)を要素に加える
        /// </summary>
        /// <param name="elements">加える先</param>
        /// <param name="widths">太さの並び</param>
        /// <param name="isBar">最初の要素がバーならtrue(以後バーとスペースが交互)</param>
        /// <param name="barKind">バーの種類</param>
        private static void AddWidths(List<BarElement> elements, string widths, bool isBar, BarKinds barKind) {
            // Each character '1'–'4' becomes a width step, and the elements alternate between the
            // given bar kind and Space.
            foreach (char c in widths) {
                elements.Add(new BarElement(isBar ? barKind : BarKinds.Space, c - '0'));
                isBar = !isBar;
            }
        }

        /// <summary>
        /// 細太の並び('0'が細、'1'が太)を要素に加える
        /// </summary>
        private static void AddNarrowWide(List<BarElement> elements, string pattern, bool isBar) {
            // Any character other than '1' counts as narrow (step 1); '1' counts as wide (step 2).
            foreach (char c in pattern) {
                elements.Add(new BarElement(isBar ? BarKinds.Bar : BarKinds.Space, c == '1' ? 2 : 1));
                isBar = !isBar;
            }
        }

        /// <summary>
        /// JAN・UPCの左側のキャラクタを加える
        /// </summary>
        /// <param name="elements">加える先</param>
        /// <param name="digit">数字</param>
        /// <param name="even">偶数パリティならtrue</param>
        /// <param name="barKind">バーの種類</param>
        private static void AddEanLeft(List<BarElement> elements, char digit, bool even, BarKinds barKind) {
            // Even parity reverses the odd-parity width string, so the character still starts with
            // a space but mirrors its widths.
            string widths = EanOddWidths[digit - '0'];
            if (even) {
                char[] reversed = widths.ToCharArray();
                Array.Reverse(reversed);
                widths = new string(reversed);
            }
            AddWidths(elements, widths, false, barKind);
        }

        /// <summary>
        /// JAN・UPCの右側のキャラクタを加える
        /// </summary>
        private static void AddEanRight(List<BarElement> elements, char digit, BarKinds barKind) {
            // The right side uses the same width string as odd parity, but starts with a bar.
            AddWidths(elements, EanOddWidths[digit - '0'], true, barKind);
        }

        /// <summary>
        /// JAN13(EAN-13)を符号化する
        /// </summary>
        /// <param name="code">チェックデジットを含む13桁</param>
        internal static BarElement[] EncodeJan13(string code) {
            CheckDigits(code, 13);
            // The first digit has no bars of its own; it only chooses the odd/even parity of
            // digits 2 to 7.
            string parity = EanParities[code[0] - '0'];
            List<BarElement> elements = new List<BarElement>();
            // The pattern is 3 + 24 + 5 + 24 + 3 = 59 elements, which matches the element indices
            // BuildLayout uses for JAN13 text.
            AddWidths(elements, "111", true, BarKinds.GuardBar);
            for (int i = 0; i < 6; ++i) {
                AddEanLeft(elements, code[i + 1], parity[i] == 'E', BarKinds.Bar);
            }
            // The centre guard starts with a space, so bars and spaces keep alternating into the
            // right side.
            AddWidths(elements, "11111", false, BarKinds.GuardBar);
            for (int i = 7; i < 13; ++i) {
                AddEanRight(elements, code[i], BarKinds.Bar);
            }
            AddWidths(elements, "111", true, BarKinds.GuardBar);
            return elements.ToArray();
        }

        /// <summary>
        /// JAN8(EAN-8)を符号化する
        /// </summary>
        /// <param name="code">チェックデジットを含む8桁</param>
        internal static BarElement[] EncodeJan8(string code) {
            // JAN8 left digits are all odd parity, giving 3 + 16 + 5 + 16 + 3 = 43 elements with
            // the right side starting at element 24.
            CheckDigits(code, 8);
            List<BarElement> elements = new List<BarElement>();
            AddWidths(elements, "111", true, BarKinds.GuardBar);
            for (int i = 0; i < 4; ++i) {
                AddEanLeft(elements, code[i], false, BarKinds.Bar);
            }
            AddWidths(elements, "11111", false, BarKinds.GuardBar);
            for (int i = 4; i < 8; ++i) {
                AddEanRight(elements, code[i], BarKinds.Bar);
            }
            AddWidths(elements, "111", true, BarKinds.GuardBar);
            return elements.ToArray();
        }

        /// <summary>
        /// UPC-Aを符号化する(両端の桁のバーはガードバーと同じ長さ)
        /// </summary>
        /// <param name="code">チェックデジットを含む12桁</param>
        internal static BarElement[] EncodeUpcA(string code) {
            CheckDigits(code, 12);
            List<BarElement> elements = new List<BarElement>();
            AddWidths(elements, "111", true, BarKinds.GuardBar);
            for (int i = 0; i < 6; ++i) {
                // The first and last characters use GuardBar, so their bars extend into the text
                // row next to the outer digits.
                AddEanLeft(elements, code[i], false, i == 0 ? BarKinds.GuardBar : BarKinds.Bar);
            }
            AddWidths(elements, "11111", false, BarKinds.GuardBar);
            for (int i = 6; i < 12; ++i) {
                AddEanRight(elements, code[i], i == 11 ? BarKinds.GuardBar : BarKinds.Bar);
            }
            AddWidths(elements, "111", true, BarKinds.GuardBar);
            return elements.ToArray();
        }

        /// <summary>
        /// UPC-E(ナンバーシステム0)を符号化する
        /// </summary>
        /// <param name="code">6桁(7桁目以降は使わない)</param>
        /// <param name="checkDigit">チェックデジット(0～9)。各桁のパリティを決める</param>
        internal static BarElement[] EncodeUpcE(string code, int checkDigit) {
            // Only the first six characters are used, so a longer display code passes. The check
            // digit must be 0–9 because it indexes the parity table.
            if (code == null || code.Length < 6 || checkDigit < 0 || checkDigit > 9) {
                throw new InvalidDataException();
            }
            code = code.Substring(0, 6);
            CheckDigits(code, 6);
            string parity = UpcEParities[checkDigit];
            List<BarElement> elements = new List<BarElement>();
            AddWidths(elements, "111", true, BarKinds.GuardBar);
            for (int i = 0; i < 6; ++i) {
                AddEanLeft(elements, code[i], parity[i] == 'E', BarKinds.Bar);
            }
            // The end guard has six elements starting with a space and ends on a bar, giving 3 +
            // 24 + 6 = 33 elements.
            AddWidths(elements, "111111", false, BarKinds.GuardBar);
            return elements.ToArray();
        }

        /// <summary>
        /// CODE39を符号化する(キャラクタの間は細いスペース)
        /// </summary>
        /// <param name="code">スタート・ストップの'*'を両端に含むコード</param>
        internal static BarElement[] EncodeCode39(string code) {
            // Must start and end with '*'. An inner '*' is rejected because the lookup table has
            // no '*'.
            if (code == null || code.Length < 2 || code[0] != '*' || code[code.Length - 1] != '*') {
                throw new InvalidDataException();
            }
            List<BarElement> elements = new List<BarElement>();
            for (int i = 0; i < code.Length; ++i) {
                int position;
                if (i == 0 || i == code.Length - 1) {
                    // Both ends use the last pattern, the '*' pattern, whatever character is
                    // there.
                    position = Code39Patterns.Length - 1;
                } else {
                    position = getDataPositionCode39(code[i]);
                    if (position < 0) {
                        throw new InvalidDataException();
                    }
                }
                if (i > 0) {
                    // A narrow space separates characters; every character pattern starts and ends
                    // with a bar.
                    elements.Add(new BarElement(BarKinds.Space, 1));
                }
                AddNarrowWide(elements, Code39Patterns[position], true);
            }
            return elements.ToArray();
        }

        /// <summary>
        /// NW7(CODABAR)を符号化する(キャラクタの間は細いスペース)
        /// </summary>
        /// <param name="code">スタート・ストップ(A～D)を両端に含むコード</param>
        internal static BarElement[] EncodeNw7(string code) {
            // Both ends must be A, B, C or D; anything else, including lowercase, is rejected.
            if (code == null || code.Length < 2 || "ABCD".IndexOf(code[0]) < 0 || "ABCD".IndexOf(code[code.Length - 1]) < 0) {
                throw new InvalidDataException();
            }
            List<BarElement> elements = new List<BarElement>();
            for (int i = 0; i < code.Length; ++i) {
                int position = Nw7Chars.IndexOf(code[i]);
                // A～Dは両端だけ
                if (position < 0 || (position >= 16 && i > 0 && i < code.Length - 1)) {
                    throw new InvalidDataException();
                }
                if (i > 0) {
                    elements.Add(new BarElement(BarKinds.Space, 1));
                }
                AddNarrowWide(elements, Nw7Patterns[position], true);
            }
            return elements.ToArray();
        }

        /// <summary>
        /// ITFを符号化する
        /// </summary>
        /// <param name="code">偶数桁の数字</param>
        internal static BarElement[] EncodeItf(string code) {
            // ITF needs an even number of digits because digits are coded in pairs; an empty code
            // is rejected.
            if (code == null || code.Length == 0 || code.Length % 2 != 0) {
                throw new InvalidDataException();
            }
            CheckDigits(code, code.Length);
            List<BarElement> elements = new List<BarElement>();
            // スタート：細バー、細スペース、細バー、細スペース
            AddNarrowWide(elements, "0000", true);
            // The first digit of a pair gives the five bar widths and the second the five space
            // widths, interleaved bar then space.
            for (int i = 0; i < code.Length; i += 2) {
                string bars = ItfPatterns[code[i] - '0'];
                string spaces = ItfPatterns[code[i + 1] - '0'];
                for (int j = 0; j < 5; ++j) {
                    elements.Add(new BarElement(BarKinds.Bar, bars[j] == '1' ? 2 : 1));
                    elements.Add(new BarElement(BarKinds.Space, spaces[j] == '1' ? 2 : 1));
                }
            }
            // ストップ：太バー、細スペース、細バー
            AddNarrowWide(elements, "100", true);
            return elements.ToArray();
        }

        /// <summary>
        /// CODE128のシンボル値の列を符号化する
        /// </summary>
        /// <param name="values">スタートコードからストップまでのシンボル値(EncodeCode128Dataの結果)</param>
        /// <param name="length">シンボル値の数</param>
        internal static BarElement[] EncodeCode128(int[] values, int length) {
            // At least start, check and stop are needed, and the last value must be the stop
            // symbol (106).
            if (values == null || length < 3 || length > values.Length || values[length - 1] != Code128ValueStop) {
                throw new InvalidDataException();
            }
            List<BarElement> elements = new List<BarElement>();
            for (int i = 0; i < length; ++i) {
                int v = values[i];
                if (v < 0 || v >= Code128Widths.Length) {
                    throw new InvalidDataException();
                }
                // Every value starts with a bar; a six-element value ends with a space, so
                // alternation holds, and the seven-element stop ends the symbol on a bar.
                AddWidths(elements, Code128Widths[v], true, BarKinds.Bar);
            }
            return elements.ToArray();
        }

        /// <summary>
        /// カスタマバーコードを符号化する(バーとスペースの太さは同じ)
        /// </summary>
        /// <param name="code">CustomerCharsの文字でチェックデジットを含む21文字</param>
        internal static BarElement[] EncodeCustomer(string code) {
            // Exactly 21 characters are required, so the bar string is 2 + 63 + 2 = 67 bars and
            // the result has 133 elements.
            if (code == null || code.Length != 21) {
                throw new InvalidDataException();
            }
            StringBuilder bars = new StringBuilder(CustomerStart);
            foreach (char c in code) {
                int position = CustomerChars.IndexOf(c);
                if (position < 0) {
                    throw new InvalidDataException();
                }
                bars.Append(CustomerPatterns[position]);
            }
            bars.Append(CustomerStop);
            List<BarElement> elements = new List<BarElement>();
            for (int i = 0; i < bars.Length; ++i) {
                if (i > 0) {
                    // Each gap is a one-step space, the same width as a bar.
                    elements.Add(new BarElement(BarKinds.Space, 1));
                }
                BarKinds kind;
                switch (bars[i]) {
                    case '1':
                        kind = BarKinds.Bar;
                        break;
                    case '2':
                        kind = BarKinds.Ascender;
                        break;
                    case '3':
                        kind = BarKinds.Descender;
                        break;
                    // Any other character, which is only '4' in the patterns, becomes a tracker
                    // bar.
                    default:
                        kind = BarKinds.Tracker;
                        break;
                }
                elements.Add(new BarElement(kind, 1));
            }
            return elements.ToArray();
        }
        #endregion バーパターン

        #region 描画
        /// <summary>
        /// バーコードを描く
        /// </summary>
        /// <description>
        /// 派生クラス(GDI+)が実装する。drawingObjectはEvvoDex.Core.Common.Drawing.Instance.BeginDrawを済ませた
        /// 描画先(Graphics)で、その座標の単位はoutputUnit。描くもの：
        /// ・GetBarcodeLayout(parameter)の配置を、boundsの左上を原点として置く。配置の座標はparameter.Unitなので、
        /// 　UnitTypeConverterでparameter.Unitからunitへ、さらにunitからoutputUnitへ換算する。
        /// ・BackGroundColorで配置の大きさ全体を塗り、Barsの各矩形をBarColorで塗る。
        /// 　矩形の左右の端はDeviceDpiXの画素に合わせる(細いバーが消えたり太さが揃わなかったりしないように)。
        /// ・Textsの各文字を、その矩形の中央にFontName・FontSize(ポイント)・TextColorで描く。
        /// ・バーはboundsで切り取らない。配置の大きさとboundsが違っても拡大・縮小はしない。
        /// 符号化できないコードはGetBarcodeLayoutの例外をそのまま投げる(部品が捕まえてエラー表示にする)。
        /// </description>
        /// <param name="drawingObject">描画先(Graphics)</param>
        /// <param name="outputUnit">描画先の座標の単位</param>
        /// <param name="unit">boundsの単位(部品の単位)</param>
        /// <param name="bounds">部品の矩形</param>
        /// <param name="parameter">バーコードのパラメータ</param>
        public abstract void DrawBarcode(object drawingObject, UnitType outputUnit, UnitType unit, RectD bounds, Parameter1D parameter);
        #endregion 描画
    }
}
