/*
 * Lets the user pick one fill brush (transparent, solid, hatch, image or gradient) for the
 * selected parts, shown as five radio buttons above a sub-panel for the chosen type.
 * Initialize(partsCollection, target) reads the brush of each selected editable part through
 * GetBrushData and compares them with CheckBrushDetail. If they agree, it checks the matching
 * button and stores the brush in that type's field; otherwise it unchecks every button. Each radio
 * change goes through type_CheckedChanged, which swaps the visible sub-panel, clones the stored
 * brush into Fill and raises Changed. Changes inside a sub-panel reach OnChanged through
 * LowRankClassChanged.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;

using EvvoDex.Core.Parts;
using EvvoDex.Core.Common;
using EvvoDex.Core.Parts.Figures;
using EvvoDex.Template.Common;
using EvvoDex.Template.Parts;
using EvvoDex.Core.Parts.Frames;

using Brush = EvvoDex.Core.Common.Brush;
using SolidBrush = EvvoDex.Core.Common.SolidBrush;
using Brushes = EvvoDex.Core.Common.Brushes;
using Color = System.Drawing.Color;

namespace EvvoDex.Template {
    /// <summary>
    /// ver1.3.0.0で作り直した塗りつぶし画面
    /// </summary>
    public partial class MultiFillPanel : UserControl {
        /// <summary>
        /// 初期化中かどうか
        /// </summary>
        private bool _initializing = false;
        /// <summary>
        /// 設定された<see cref="Brush"/>の値
        /// </summary>
        private Brush _fill = null;
        /// <summary>
        /// Set only in the DataFrame branches of GetBrushData, so it holds the last selected
        /// DataFrame that yielded a brush; SetFillInitialData passes it to the image sub-panel.
        /// </summary>
        private PartsBase _parts = null;
        private PartsCollection _partsCollection;
        /// <summary>
        /// The four sub-panels are created once in the constructor and then added to or removed
        /// from brushPanel by brushPanel_Changed, so each keeps its state while hidden.
        /// </summary>
        private SolidBrushPanel _solidBrushPanel = null;
        private HatchBrushPanel _hatchBrushPanel = null;
        private ImageBrushPanel _imageBrushPanel = null;
        private GradientBrushPanel _gradientBrushPanel = null;
        /// <summary>
        /// Assigned by Initialize and read by OnChanged to decide which ChangeDataEvent value is
        /// sent to Changed subscribers.
        /// </summary>
        private ImageTarget _target = ImageTarget.NON;
        /// <summary>
        /// Holds the last code sent through Changed; for a target other than FontColor, BackGround
        /// or Line, OnChanged leaves it unchanged, so it may still hold an earlier code.
        /// </summary>
        public ChangeDataEvent _targetFill = ChangeDataEvent.NON;
        /// <summary>
        /// 変更された値
        /// </summary>
        public Brush Fill {
            // Null when nothing was loaded, when the selected brushes differ, or when no type
            // button is checked.
            get { return _fill; }
        }
        /// <summary>
        /// ブラシを設定する対象となる項目
        /// </summary>
        public ImageTarget Target {
            get { return _target; }
        }
        /// <summary>
        /// 透明ブラシ
        /// </summary>
        private SolidBrush _transparentBrush = Brushes.Transparent as SolidBrush;
        /// <summary>
        /// 単色ブラシ
        /// </summary>
        private SolidBrush _solidBrush = Brushes.Black as SolidBrush;
        /// <summary>
        /// ハッチブラシ
        /// </summary>
        private HatchBrush _hatchBrush = new HatchBrush();
        /// <summary>
        /// イメージブラシ
        /// </summary>
        private ImageBrush _imageBrush = new ImageBrush();
        /// <summary>
        /// グラデーションブラシ
        /// </summary>
        private GradientBrush _gradientBrush = new GradientBrush();
        //データ変更通知
        public event EventHandler Changed;
        /// <summary>
        /// 親パネルクラス
        /// </summary>
        private FILLPANELPARENT _parentPanel = FILLPANELPARENT.PANEL_ELSE;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public MultiFillPanel(Color[] colors, FILLPANELPARENT parentPanel) {

            // Must run before anything touches the radio buttons or brushPanel, because those
            // controls are created there.
            InitializeComponent();
            //Changedイベントの追加
            _solidBrushPanel = new SolidBrushPanel(colors);
            _hatchBrushPanel = new HatchBrushPanel(colors);
            _imageBrushPanel = new ImageBrushPanel();
            _gradientBrushPanel = new GradientBrushPanel(colors);

            // OnChanged casts the sender to ChangeDataEvent for the FontColor and BackGround
            // targets, so these panels are expected to raise Changed with such a value as sender
            // rather than with themselves.
            _solidBrushPanel.Changed += new EventHandler(LowRankClassChanged);
            _hatchBrushPanel.Changed += new EventHandler(LowRankClassChanged);
            _imageBrushPanel.Changed += new EventHandler(LowRankClassChanged);
            _gradientBrushPanel.Changed += new EventHandler(LowRankClassChanged);

            // Read by SetFillInitialData; only PANEL_TEXT_FACE turns on the limit on which fill
            // types can be chosen.
            _parentPanel = parentPanel;
        }
        /// <summary>
        /// データが変更されたら呼び出されます。
        /// </summary>
        /// <param name="sender">変更を通知してくる送信元のオブジェクト</param>
        protected void OnChanged(object sender) {
            // With no subscribers nothing is computed. For FontColor and BackGround the incoming
            // code is passed through; for Line every change is reported as FILL_LINECOLORE. For
            // example, a type change sends FILL_TYPECHANGE, which a BackGround subscriber receives
            // as is and a Line subscriber receives as FILL_LINECOLORE.
            if (Changed != null) {
                if (_target == ImageTarget.FontColor) {
                    _targetFill = (ChangeDataEvent)sender;
                } else if (_target == ImageTarget.BackGround) {
                    _targetFill = (ChangeDataEvent)sender;
                } else if (_target == ImageTarget.Line) {
                    _targetFill = ChangeDataEvent.FILL_LINECOLORE;
                }
                // The event's sender is the ChangeDataEvent value, not this control; while the
                // code is NON, subscribers hear nothing.
                if (_targetFill != ChangeDataEvent.NON) {
                    Changed(_targetFill, EventArgs.Empty);
                }
            }
        }

        /// <summary>
        /// 下位クラスよりの変更通知を受けます。
        /// </summary>
        private void LowRankClassChanged(object sender, EventArgs e) {
            // Sub-panel changes take the same path as type changes, so subscribers only need to
            // handle Changed on this control.
            OnChanged(sender);
        }

        /// <summary>
        /// 指定された項目の背景色、文字色、ブラシ色を設定します。
        /// </summary>
        /// <param name="partsCollection"><see cref="PartsCollection"/>オブジェクト</param>
        /// <param name="target"><see cref="ImageTarget"/>オブジェクト</param>
        public void Initialize(PartsCollection partsCollection, ImageTarget target) {
            // While this flag is set, checking radio buttons still swaps the sub-panel but does
            // not change Fill or raise Changed.
            _initializing = true;
            // Cleared first so that a mixed or empty selection leaves Fill null.
            _fill = null;
            _partsCollection = partsCollection;
            SetFillInitialData(partsCollection, target);
            // Set after loading; SetFillInitialData uses its own target parameter, so OnChanged
            // uses the new target from here on.
            _target = target;
            _initializing = false;
        }

        /// <summary>
        /// 指定された項目の背景色、文字色、ブラシ色を設定します。
        /// </summary>
        public void Initialize() {
            _initializing = true;
            _fill = null;
            // Checking typeNone fires type_CheckedChanged, which removes any sub-panel, but the
            // flag keeps Fill at null and keeps Changed silent.
            typeNone.Checked = true;
            _initializing = false;
        }

        /// <summary>
        /// 初期値をセットします。
        /// </summary>
        private void SetFillInitialData(PartsCollection partsCollection, ImageTarget target) {
            // After the loop this holds the last value GetBrushData returned, which is null only
            // if no part yielded a brush.
            Brush tempBrush = null;                                 // 一時ブラシ
            bool initFlag = true;                                   // データがすでに初期値として取得済みかのフラグ
            Brush brush = null;

            bool isMixed = false;

            //フォーカスされている図形要素から値を取得します
            foreach (PartsBase parts in partsCollection) {
                // Unselected, non-editable or unsupported parts return null and are skipped, so
                // only relevant parts take part in the comparison.
                tempBrush = GetBrushData(parts, target);//この中でフォーカスされているかのチェック
                if (tempBrush != null) {
                    if (initFlag) {
                        // The first brush found becomes the reference that every later brush is
                        // compared against.
                        brush = tempBrush.Clone();
                        initFlag = false;
                    } else {
                        // isMixed becomes true as soon as two selected brushes differ in type or
                        // detail, and the loop stops there.
                        if (brush.Type != tempBrush.Type) {
                            isMixed = true;
                            break;
                        }
                        if (!(CheckBrushDetail(brush, tempBrush))) {
                            isMixed = true;
                            break;
                        }
                    }
                }
            }
            //全部選択されている塗潰しの種類が違ったら「全部OFF」にする
            if (isMixed || brush == null) {
                // With mixed values, or no brush at all, no type stays checked, and Fill remains
                // null until the user picks one.
                AllTypeOFF();
                // Reached only when no part yielded a brush, because a mixed result always leaves
                // tempBrush non-null; the solid sub-panel then starts from the font fill of a new
                // TextBaseAtl.
                if (tempBrush == null) {
                    _solidBrush = new TextBaseAtl().Font.Fill as SolidBrush;
                }

            } else {//値が同じだったら
                // All selected brushes match. The type field is replaced so that the sub-panel
                // opens on this brush, and checking the button shows that sub-panel while
                // _initializing keeps Fill at the loaded brush.
                BrushType brushType = brush.Type;
                _fill = brush;
                switch (brushType) {
                    case BrushType.TYPE_TRANSPARENT:
                        _transparentBrush = brush as SolidBrush;
                        typeNone.Checked = true;
                        break;
                    case BrushType.TYPE_SOLID:
                        _solidBrush = brush as SolidBrush;
                        typeSolid.Checked = true;
                        break;
                    case BrushType.TYPE_HATCH:
                        _hatchBrush = brush as HatchBrush;
                        typeHatch.Checked = true;
                        break;
                    case BrushType.TYPE_IMAGE:
                        _imageBrush = brush as ImageBrush;
                        typeImage.Checked = true;
                        break;
                    case BrushType.TYPE_GRADIENT:
                        _gradientBrush = brush as GradientBrush;
                        typeGradient.Checked = true;
                        break;
                }
            }
            //全部の子画面に初期値をセットします
            _solidBrushPanel.Initialize(_solidBrush);
            _hatchBrushPanel.Initialize(_hatchBrush);
            _imageBrushPanel.Initialize(_imageBrush, _parts, target);
            _gradientBrushPanel.Initialize(_gradientBrush);
            //塗りの種類が制御される画面で文字がイメージの場合は、単色以外の塗りの種類を
            //無効にする。
            if (_parentPanel == FILLPANELPARENT.PANEL_TEXT_FACE) {
                // Any one selected, editable DataFrame whose FieldText has FontType 1 is enough to
                // restrict the choice; the loop stops there.
                bool isTextFill = false;
                foreach (PartsBase parts in partsCollection) {
                    if (parts.Selected && parts.Editables != EditableStatus.NotEditable) {
                        if (parts is DataFrame) {
                            DataFrame frame = parts as DataFrame;
                            if (frame.InternalParts is FieldText) {
                                if ((frame.InternalParts as TextBaseAtl).Config.FontType == 1) {//image
                                    isTextFill = true;
                                    break;
                                }
                            }
                        }
                    }
                }
                // Only the solid type stays selectable in that case; for other parent panels the
                // Enabled states set here are not touched again.
                if (isTextFill) {
                    typeNone.Enabled = false;
                    typeSolid.Enabled = true;
                    typeHatch.Enabled = false;
                    typeImage.Enabled = false;
                    typeGradient.Enabled = false;
                } else {
                    typeNone.Enabled = true;
                    typeSolid.Enabled = true;
                    typeHatch.Enabled = true;
                    typeImage.Enabled = true;
                    typeGradient.Enabled = true;
                }
            }
        }

        /// <summary>
        /// 全部の種類をOFFにします
        /// </summary>
        public void AllTypeOFF() {
            // Unchecking the button that was checked fires type_CheckedChanged for it, which
            // clears the sub-panel area; outside initialization that also sets Fill to null
            // without raising Changed.
            typeNone.Checked = false;
            typeSolid.Checked = false;
            typeHatch.Checked = false;
            typeImage.Checked = false;
            typeGradient.Checked = false;
        }
        /// <summary>
        /// 値が違ったら　falsを返す。
        /// </summary>
        public bool CheckBrushDetail(Brush Beforbrush, Brush brush) {
            //パラメタの１：透明、単色、ハッチ、イメージ、グラデーションの何れかの値を取ります。
            //どんどん下へ降りるので一部をチェックしたら下にいきます。
            if (Beforbrush.Type != brush.Type) {
                // Returns true only when both brushes have the same type and every compared
                // property matches. Transparent brushes have no detail checks, so any two of them
                // count as equal.
                return false;
            }
            if (BrushType.TYPE_SOLID == brush.Type) {
                //この2つ色変更か？
                SolidBrush s_brush = (SolidBrush)brush;
                SolidBrush bs_brush = (SolidBrush)Beforbrush;
                // Solid brushes are compared by color only.
                if (s_brush.Color != bs_brush.Color) {
                    return false;
                }
            } else if (BrushType.TYPE_HATCH == brush.Type) {
                //赤い線の斜めハッチみたいな
                HatchBrush h_brush = (HatchBrush)brush;
                HatchBrush bh_brush = (HatchBrush)Beforbrush;
                // Hatch brushes must match in style and in both colors.
                if (h_brush.Style != bh_brush.Style || 
                    h_brush.BackgroundColor != bh_brush.BackgroundColor ||
                    h_brush.ForegroundColor != bh_brush.ForegroundColor) {
                        return false;
                }
            } else if (BrushType.TYPE_IMAGE == brush.Type) {
                ImageBrush i_brush = (ImageBrush)brush;
                ImageBrush bi_brush = (ImageBrush)Beforbrush;
                // Image brushes are compared by tiling mode and tile counts here, and by stretch
                // and alignment below.
                if (i_brush.TileMode != bi_brush.TileMode || i_brush.TileX != bi_brush.TileX ||
                    i_brush.TileY != bi_brush.TileY) {
                    //飛んできた値とフォーカスしている値が違ったらファルス
                    return false;
                }

                if(i_brush.Stretch != bi_brush.Stretch || i_brush.AlignmentX != bi_brush.AlignmentX ||
                    i_brush.AlignmentY != bi_brush.AlignmentY){
                        return false;
                }
            } else if (BrushType.TYPE_GRADIENT == brush.Type) {
                //いろんな色が斜めに並べたみたいな
                GradientBrush g_brush = (GradientBrush)brush;
                GradientBrush bg_brush = (GradientBrush)Beforbrush;

                // Gradients must match in style, color count, each color at the same index, angle
                // and offsets; for example, a 3-color and a 2-color gradient differ at the length
                // check before any color is compared.
                if (g_brush.Style != bg_brush.Style) {
                    return false;
                }
                if (g_brush.Colors.Length != bg_brush.Colors.Length) {
                    return false;
                }
                // The index walks bg_brush.Colors alongside the foreach; the length check above
                // keeps it in range.
                int i = 0;
                foreach (GradientColor g_color in g_brush.Colors) {
                    if (g_color != bg_brush.Colors[i]) {
                        return false;
                    }
                    i++;

                }
                if (g_brush.Angle != bg_brush.Angle || g_brush.OffsetX != bg_brush.OffsetX
                    || g_brush.OffsetY != bg_brush.OffsetY) {
                        return false;
                }
            }
            return true;
        }
        private Brush GetBrushData(PartsBase parts, ImageTarget target) {
            // Returns null unless the part is non-null, selected and editable, and its shape or
            // contents match the target; SetFillInitialData treats null as "no brush on this
            // part".
            Brush brush = null;

            if (parts != null && parts.Selected) {
                //フォーカスされている図形要素からブラシ情報を取得します
                if (parts.Editables != EditableStatus.NotEditable) {
                    // For the font color, both frame kinds need a TextBaseAtl inside and give its
                    // font fill.
                    if (target == ImageTarget.FontColor) {
                        if (parts is DataFrame) {
                            DataFrame frame = parts as DataFrame;
                            if (frame.InternalParts is TextBaseAtl) {
                                _parts = parts;
                                brush = (frame.InternalParts as TextBaseAtl).Font.Fill;
                            }
                        }else if (parts is CftNumberFrame) {
                            CftNumberFrame frame = parts as CftNumberFrame;
                            if (frame.InternalParts is TextBaseAtl) {
                                brush = (frame.InternalParts as TextBaseAtl).Font.Fill;
                            }
                        }
                    } else if (target == ImageTarget.BackGround) {
                        // For the background, frames need a FieldText inside. Ellipses and
                        // rectangles always give their fill, while beziers, polygons, polylines
                        // and arcs give one only when Closed.
                        if (parts is DataFrame) {
                            DataFrame frame = parts as DataFrame;
                            if (frame.InternalParts is FieldText) {
                                _parts = parts;
                                brush = (frame.InternalParts as TextBaseAtl).Frame.Fill;
                            }
                        }else if (parts is CftNumberFrame) {
                            CftNumberFrame frame = parts as CftNumberFrame;
                            if (frame.InternalParts is FieldText) {
                                brush = (frame.InternalParts as TextBaseAtl).Frame.Fill;
                            }
                        } else if (parts is EllipseAtl) {
                            brush = (parts as EllipseAtl).Fill;
                        } else if (parts is PolyBezierAtl) {
                            PolyBezierAtl bezier = parts as PolyBezierAtl;
                            //PolyBezierAtl_Configに設定コントロールがないので塗りが使いのものからtureだけをとってくる。
                            if (bezier.Closed) {
                                brush = bezier.Fill;
                            }
                        } else if (parts is PolygonAtl) {
                            PolygonAtl polygon = parts as PolygonAtl;
                            if (polygon.Closed) {
                                brush = polygon.Fill;
                            }
                        } else if (parts is PolyLineAtl) {
                            PolyLineAtl polyLine = parts as PolyLineAtl;
                            if (polyLine.Closed) {
                                brush = polyLine.Fill;
                            }
                        } else if (parts is RectangleAtl) {
                            brush = (parts as RectangleAtl).Fill;
                        } else if (parts is ArcAtl) {
                            ArcAtl acr = parts as ArcAtl;
                            if (acr.Closed) {
                                brush = acr.Fill;
                            }
                        }
                    } else if (target == ImageTarget.Line) {
                        // For the line, the stroke brush is used; a DataFrame holding a FieldImage
                        // gives the image's stroke brush.
                        if (parts is DataFrame) {
                            DataFrame frame = parts as DataFrame;
                            if (frame.InternalParts is FieldText) {
                                _parts = parts;
                                brush = (frame.InternalParts as TextBaseAtl).Frame.Stroke.Brush;
                            } else if(frame.InternalParts is FieldImage){
                                brush = (frame.InternalParts as FieldImage).Attributes.Stroke.Brush;
                            }
                        }else if (parts is CftNumberFrame) {
                            CftNumberFrame frame = parts as CftNumberFrame;
                            if (frame.InternalParts is FieldText) {
                                brush = (frame.InternalParts as TextBaseAtl).Frame.Stroke.Brush;
                            }
                        } else if (parts is LineAtl) {
                            brush = (parts as LineAtl).Stroke.Brush;
                        } else if (parts is EllipseAtl) {
                            brush = (parts as EllipseAtl).Stroke.Brush;
                        } else if (parts is PolyBezierAtl) {
                            brush = (parts as PolyBezierAtl).Stroke.Brush;
                        } else if (parts is PolygonAtl) {
                            brush = (parts as PolygonAtl).Stroke.Brush;
                        } else if (parts is PolyLineAtl) {
                            brush = (parts as PolyLineAtl).Stroke.Brush;
                        } else if (parts is RectangleAtl) {
                            brush = (parts as RectangleAtl).Stroke.Brush;
                        } else if (parts is ArcAtl) {
                            brush = (parts as ArcAtl).Stroke.Brush;
                        }
                    }
                }
            }
            return brush;
        }
        /// <summary>
        /// ブラシの種類を切り替えます
        /// </summary>
        private void type_CheckedChanged(object sender, EventArgs e) {
            // Runs before the initialization check, so the sub-panel area follows the checked
            // button even while loading.
            brushPanel_Changed(sender);

            if (_initializing) return;

            try {
                // Both the button being unchecked and the one being checked raise this handler;
                // for the unchecked one no branch below matches, so Fill stays null and nothing is
                // raised.
                _fill = null;
                //タイプ：透明
                if (sender == typeNone && typeNone.Checked) {
                    // Fill gets a clone of the stored brush for the chosen type, so a type picked
                    // earlier brings back its last values.
                    _fill = _transparentBrush.Clone();
                } else if (sender == typeSolid && typeSolid.Checked) {
                    _fill = _solidBrush.Clone();
                } else if (sender == typeHatch && typeHatch.Checked) {
                    _fill = _hatchBrush.Clone();
                } else if (sender == typeImage && typeImage.Checked) {
                    //一時ファイルがある場合削除する
                    if (_imageBrush.Source.CanUse) {
                        // The source of the stored image brush is cleared before the clone, so the
                        // cleared state also stays for later picks of the image type.
                        _imageBrush.Source.Clear();
                    }
                    _fill = _imageBrush.Clone();
                } else if (sender == typeGradient && typeGradient.Checked) {
                    _fill = _gradientBrush.Clone();
                }
                if (_fill != null) {
                    // FILL_TYPECHANGE goes through OnChanged, which maps it by the current Target.
                    OnChanged(ChangeDataEvent.FILL_TYPECHANGE);
                }
            } catch {
                // Any exception thrown in the block, including one from a Changed subscriber, ends
                // here and is shown as a low-memory warning; Fill may then be null.
                MessageBox.Show("メモリ不足のため、正常動作ができません。", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        private void brushPanel_Changed(object sender) {
            int i;
            // Walks backwards so that removing a control does not move the indices still to be
            // visited; only groupBox1 survives.
            for(i = brushPanel.Controls.Count - 1; i >= 0; i--){
                if (brushPanel.Controls[i] != groupBox1) {
                    brushPanel.Controls.Remove(brushPanel.Controls[i]);
                }
            }
            System.Drawing.Point p = groupBox1.Location;
            // The sub-panel goes 3 pixels below the group box; with the designer layout (top 0,
            // height 62) that gives y = 65.
            int y = p.Y + groupBox1.Size.Height+3;
            Point point = new Point(p.X, y);

            // Transparent has no settings, and an unchecked sender adds nothing, so in both cases
            // only the group box remains.
            if (sender == typeNone) {
                return;
            } else if (sender == typeSolid) {
                if (typeSolid.Checked) {
                    brushPanel.Controls.Add(_solidBrushPanel);
                    _solidBrushPanel.Location = point;
                }
            } else if (sender == typeHatch) {
                if (typeHatch.Checked) {
                    brushPanel.Controls.Add(_hatchBrushPanel);
                    _hatchBrushPanel.Location = point;
                }
            } else if (sender == typeImage) {
                if (typeImage.Checked) {
                    brushPanel.Controls.Add(_imageBrushPanel);
                    _imageBrushPanel.Location = point;
                }
            } else if (sender == typeGradient) {
                if (typeGradient.Checked) {
                    brushPanel.Controls.Add(_gradientBrushPanel);
                    _gradientBrushPanel.Location = point;
                }
            }
        }
        private void FillPanel_EnabledChanged(object sender, EventArgs e) {
            // brushPanel stays visible but follows this control's Enabled state, while all four
            // sub-panels, attached or not, are hidden when this control is disabled.
            this.brushPanel.Visible = true;
            brushPanel.Enabled = Enabled;
            this._solidBrushPanel.Visible = Enabled;
            this._hatchBrushPanel.Visible = Enabled;
            this._imageBrushPanel.Visible = Enabled;
            this._gradientBrushPanel.Visible = Enabled;
        }
    }
}
