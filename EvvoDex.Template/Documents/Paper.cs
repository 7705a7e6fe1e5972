using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Security.Permissions;
using EvvoDex.Core.Common;
using EvvoDex.Template.Common;

namespace EvvoDex.Template.Documents
{
    /// <summary>
    /// 用紙（シート）の定義クラスです。
    /// 用紙の大きさ・余白・縁なし・面付け（ラベルの並び）と用紙の模様を持ちます。
    /// SurfacesType が 0 の用紙は一面（用紙全体が一つのラベル）、1 は固定の面付け、それ以外は自由な面付けです。
    /// 新しい用紙はカード（85.60 × 53.98 mm、一面）です。
    /// </summary>
    [Serializable]
    public class Paper : ObjectBase, IDisposable, IDeserializationCallback
    {
        #region 定数

        /// <summary>カードの幅（mm）</summary>
        public const double CardWidth = 85.60;
        /// <summary>カードの高さ（mm）</summary>
        public const double CardLength = 53.98;

        #endregion

        #region メンバ変数

        /// <summary>
        /// Defaults describe a single-surface card in millimetres.
        /// </summary>
        private string _productName = "カード";
        private string _groupName = string.Empty;
        private SheetGenre _sheetGenre;
        private UnitType _unit = UnitType.Millimeter;
        private double _width = CardWidth;
        private double _length = CardLength;
        private double _sheetWidth = CardWidth;
        private double _sheetLength = CardLength;
        private double[] _margins = new double[] { 0, 0, 0, 0 };
        private EDGELESS _edgeless = EDGELESS.PAPER_EDGELESS_NO;
        private int _surfacesType = 0;
        private List<SheetLabel> _labelList = new List<SheetLabel>();
        private List<FormdataDeco> _decos = new List<FormdataDeco>();

        #endregion

        #region プロパティ

        /// <summary>用紙の製品名</summary>
        public string ProductName
        {
            get { return _productName; }
            set { SetProperty(ref _productName, value ?? string.Empty); }
        }

        /// <summary>用紙のグループ名（ユーザー定義用紙の分類）</summary>
        public string GroupName
        {
            get { return _groupName; }
            set { SetProperty(ref _groupName, value ?? string.Empty); }
        }

        /// <summary>用紙の種類</summary>
        public SheetGenre SheetGenre
        {
            get { return _sheetGenre; }
            set { SetProperty(ref _sheetGenre, value); }
        }

        /// <summary>大きさ・余白・面付けの単位</summary>
        public UnitType Unit
        {
            get { return _unit; }
            set { SetProperty(ref _unit, value); }
        }

        /// <summary>デザインする用紙の幅</summary>
        public double Width
        {
            get { return _width; }
            set { SetProperty(ref _width, value); }
        }

        /// <summary>デザインする用紙の長さ（高さ）</summary>
        public double Length
        {
            get { return _length; }
            set { SetProperty(ref _length, value); }
        }

        /// <summary>印刷する用紙（シート）の幅</summary>
        public double SheetWidth
        {
            get { return _sheetWidth; }
            set { SetProperty(ref _sheetWidth, value); }
        }

        /// <summary>印刷する用紙（シート）の長さ（高さ）</summary>
        public double SheetLength
        {
            get { return _sheetLength; }
            set { SetProperty(ref _sheetLength, value); }
        }

        /// <summary>余白（0:左, 1:上, 2:右, 3:下）</summary>
        public double[] Margins
        {
            get { return _margins; }
            set
            {
                // Fewer than four values are rejected. The array is cloned, so later changes to
                // the caller's array do not reach the paper.
                if (value == null || value.Length < 4)
                {
                    throw new ArgumentException("Margins");
                }
                BeginUpdate();
                _margins = (double[])value.Clone();
                EndUpdate(true);
            }
        }

        /// <summary>縁なし印刷</summary>
        public EDGELESS Edgeless
        {
            get { return _edgeless; }
            set { SetProperty(ref _edgeless, value); }
        }

        /// <summary>面の種類（0:一面, 1:固定の面付け, その他:自由な面付け）</summary>
        public int SurfacesType
        {
            get { return _surfacesType; }
            set { SetProperty(ref _surfacesType, value); }
        }

        /// <summary>面付けするラベルの種類（位置は SheetLabel.Locations）</summary>
        public List<SheetLabel> LabelList
        {
            get { return _labelList; }
            set
            {
                // Without this guard, assigning the list's own instance would clear it before
                // copying from it, leaving it empty. The caller's list itself is never kept.
                if (value != _labelList)
                {
                    BeginUpdate();
                    _labelList.Clear();
                    if (value != null)
                    {
                        _labelList.AddRange(value.ToArray());
                    }
                    EndUpdate(true);
                }
            }
        }

        /// <summary>用紙の模様（一面の用紙で描く）</summary>
        public List<FormdataDeco> Decos
        {
            get { return _decos; }
            set
            {
                // Same guard as LabelList, against assigning the paper's own list.
                if (value != _decos)
                {
                    BeginUpdate();
                    _decos.Clear();
                    if (value != null)
                    {
                        _decos.AddRange(value.ToArray());
                    }
                    EndUpdate(true);
                }
            }
        }

        #endregion

        #region コンストラクタ

        /// <summary>
        /// カードの用紙を作ります。
        /// </summary>
        public Paper()
        {
        }

        /// <summary>
        /// コピーコンストラクタ
        /// </summary>
        protected Paper(Paper source)
            : base(source)
        {
            _productName = source._productName;
            _groupName = source._groupName;
            _sheetGenre = source._sheetGenre;
            _unit = source._unit;
            _width = source._width;
            _length = source._length;
            _sheetWidth = source._sheetWidth;
            _sheetLength = source._sheetLength;
            // The copy owns its own margins, labels and decos. Editing one paper does not change
            // the other.
            _margins = (double[])source._margins.Clone();
            _edgeless = source._edgeless;
            _surfacesType = source._surfacesType;
            foreach (SheetLabel label in source._labelList)
            {
                _labelList.Add(label.Clone());
            }
            foreach (FormdataDeco deco in source._decos)
            {
                FormdataDeco copy = new FormdataDeco();
                copy.type = deco.type;
                copy.start = deco.start;
                copy.end = deco.end;
                copy.radius = deco.radius;
                _decos.Add(copy);
            }
        }

        /// <summary>
        /// 複製を返します。
        /// </summary>
        public Paper Clone()
        {
            return new Paper(this);
        }

        #endregion

        #region シリアライズ

        /// <summary>
        /// 現在のバージョン
        /// </summary>
        public Version CurrentVersion
        {
            get { return new Version(1, 0); }
        }

        /// <summary>
        /// デシリアライズ
        /// </summary>
        protected Paper(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            Version version = (Version)info.GetValue("Paper_Version", typeof(Version));
            // Data older than 1.0 keeps the card defaults from the field initializers.
            if (version >= new Version(1, 0))
            {
                _productName = info.GetString("ProductName");
                _groupName = info.GetString("GroupName");
                _sheetGenre = (SheetGenre)info.GetValue("SheetGenre", typeof(SheetGenre));
                _unit = (UnitType)info.GetValue("Unit", typeof(UnitType));
                _width = info.GetDouble("Width");
                _length = info.GetDouble("Length");
                _sheetWidth = info.GetDouble("SheetWidth");
                _sheetLength = info.GetDouble("SheetLength");
                _margins = (double[])info.GetValue("Margins", typeof(double[]));
                _edgeless = (EDGELESS)info.GetValue("Edgeless", typeof(EDGELESS));
                _surfacesType = info.GetInt32("SurfacesType");
                // ラベルの並びは読み込みが終わってから OnDeserialization で移す（要素がまだ埋まっていないことがある）。
                _loadedLabels = (SheetLabel[])info.GetValue("LabelList", typeof(SheetLabel[]));
                _decos.AddRange((FormdataDeco[])info.GetValue("Decos", typeof(FormdataDeco[])));
            }
        }

        [NonSerialized]
        private SheetLabel[] _loadedLabels;

        /// <summary>
        /// 読み込みが終わったとき：読み込んだラベルを自分の並びに移す。
        /// </summary>
        public virtual void OnDeserialization(object sender)
        {
            if (_loadedLabels != null)
            {
                _labelList.AddRange(_loadedLabels);
                // Cleared after the move, so a second call does not add the labels twice.
                _loadedLabels = null;
            }
        }

        /// <summary>
        /// シリアライズ
        /// </summary>
        [SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // Keys and types must match those read in the deserialization constructor, or saved
            // papers will not load.
            info.AddValue("Paper_Version", CurrentVersion);
            info.AddValue("ProductName", _productName);
            info.AddValue("GroupName", _groupName);
            info.AddValue("SheetGenre", _sheetGenre);
            info.AddValue("Unit", _unit);
            info.AddValue("Width", _width);
            info.AddValue("Length", _length);
            info.AddValue("SheetWidth", _sheetWidth);
            info.AddValue("SheetLength", _sheetLength);
            info.AddValue("Margins", _margins);
            info.AddValue("Edgeless", _edgeless);
            info.AddValue("SurfacesType", _surfacesType);
            info.AddValue("LabelList", _labelList.ToArray());
            info.AddValue("Decos", _decos.ToArray());
        }

        #endregion

        #region メソッド

        /// <summary>
        /// 1 枚の用紙のラベルの数を返します。一面の用紙は 1 です。
        /// </summary>
        /// <param name="sameLayout">全ラベル共通のレイアウトならラベルの種類の数、そうでなければ位置の数を返します。</param>
        public int GetLabelCount(bool sameLayout)
        {
            // One surface, or no labels defined, counts as one label per sheet.
            if (_surfacesType == 0 || _labelList.Count == 0)
            {
                return 1;
            }
            if (sameLayout)
            {
                return _labelList.Count;
            }
            int count = 0;
            foreach (SheetLabel label in _labelList)
            {
                count += label.Locations.Count;
            }
            // At least 1, so the modulo in GetLabelIndexFromPosition never divides by zero.
            return Math.Max(count, 1);
        }

        /// <summary>
        /// 通しのラベル位置を、用紙 1 枚の中の位置に直します。
        /// </summary>
        /// <param name="position">通しのラベル位置</param>
        public int GetLabelIndexFromPosition(int position)
        {
            int count = GetLabelCount(false);
            if (position < 0)
            {
                return 0;
            }
            // Example: label kinds with 6 and 4 locations give 10 per sheet, so position 23 maps
            // to 3. Negative positions map to 0.
            return position % count;
        }

        /// <summary>
        /// 用紙の縦横を入れ替えます（ラベルの位置・模様・余白も回します）。
        /// </summary>
        /// <param name="reverse">逆回り（反時計回り）なら true</param>
        public void ChangePortrait(bool reverse)
        {
            // The size is taken before the swap below. Labels and decos rotate using the unrotated
            // width and height.
            SizeD baseSize = new SizeD(_width, _length);

            foreach (SheetLabel label in _labelList)
            {
                label.ChangePortrait(baseSize, reverse);
            }
            for (int i = 0; i < _decos.Count; i++)
            {
                _decos[i] = FormdataDeco.ChangePortrait(_decos[i], baseSize, reverse);
            }

            // The copy is needed because each new margin is read from the old array while the real
            // one is overwritten. Clockwise, {L1,T2,R3,B4} becomes {4,1,2,3}.
            double[] margins = (double[])_margins.Clone();
            if (reverse)
            {
                _margins[0] = margins[1];
                _margins[1] = margins[2];
                _margins[2] = margins[3];
                _margins[3] = margins[0];
            }
            else
            {
                _margins[0] = margins[3];
                _margins[1] = margins[0];
                _margins[2] = margins[1];
                _margins[3] = margins[2];
            }

            // Width and length are swapped only after everything has been rotated with the old
            // size.
            _width = baseSize.Height;
            _length = baseSize.Width;
            // The sheet size is swapped separately from the design size.
            double sheetWidth = _sheetWidth;
            _sheetWidth = _sheetLength;
            _sheetLength = sheetWidth;
        }

        /// <summary>
        /// 破棄します。
        /// </summary>
        public void Dispose()
        {
            // Disposing only empties the lists. The paper can still be read afterwards.
            _labelList.Clear();
            _decos.Clear();
        }

        #endregion
    }
}
