/*
 * Edits a hatch brush through six style radio buttons and foreground and background colour
 * pickers. Initialize stores the brush and copies its style and colours into the controls while
 * the _initializing flag is set. Afterwards, style and colour changes are written back into that
 * same brush object and reported through the Changed event. A colour edit is first compared with
 * the brush. A table colour is refused with a warning and reverted when the current document's
 * first page uses paper with a nonzero SurfacesType. The pickers' palettes follow ColorPalette
 * through its PaletteChanged event.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using EvvoDex.Core.Common;
using EvvoDex.Template.Common;
using EvvoDex.Template.Documents;

using Color = System.Drawing.Color;

namespace EvvoDex.Template
{
    /// <summary>
    /// ハッチブラシの設定を行うパネルです。
    /// </summary>
	public partial class HatchBrushPanel : UserControl
	{
		private const UnitType _defaultUnit = UnitType.Millimeter;

		/// <summary>
		/// True while Initialize copies the brush into the controls; every change handler returns
		/// early while it is set, so loading a brush neither writes back to it nor raises Changed.
		/// </summary>
		private bool _initializing;
		/// <summary>
		/// The handlers edit this brush in place and use it without a null check, so Initialize
		/// must run before any user change reaches them.
		/// </summary>
		private HatchBrush _brush;

		/// <summary>
		/// 色、ハッチ種類が変更された際に発生するイベントです。
		/// </summary>
		public event EventHandler Changed;

		/// <summary>
		/// Changedイベントを発生させます。
		/// </summary>
		protected void OnChanged()
		{
			if (Changed != null)
			{
				// Subscribers receive ChangeDataEvent.FILL_HATCH as the sender rather than this
				// panel, so they identify the kind of change from the sender.
				Changed(ChangeDataEvent.FILL_HATCH, EventArgs.Empty);
			}
		}

        /// <summary>
        /// HatchBrushClassのインスタンスを初期化します。
        /// </summary>
        /// <param name="colors">表示する色のリスト</param>
		public HatchBrushPanel(Color[] colors)
		{
			InitializeComponent();
			BackColor = PropertyManager.InnerPanelBackColor;

            // Both pickers share the current palette's colours, display size and file paths;
            // colorPalette_PaletteChanged repeats these assignments whenever the palette changes.
            this.foregroundColor.Colors = ColorPalette.Current.Colors;
            this.foregroundColor.ListSize = ColorPalette.Current.DisplaySize;
            this.foregroundColor.UserFilePath = ColorPalette.UserPathName;
            this.foregroundColor.DefaultFilePath = ColorPalette.DefaultPathName;
            this.backgroundColor.Colors = ColorPalette.Current.Colors;
            this.backgroundColor.ListSize = ColorPalette.Current.DisplaySize;
            this.backgroundColor.UserFilePath = ColorPalette.UserPathName;
            this.backgroundColor.DefaultFilePath = ColorPalette.DefaultPathName;
            ColorPalette.PaletteChanged += new EventHandler(colorPalette_PaletteChanged);

			SetImeMode();
		}

        /// <summary>
        /// ハッチブラシを設定します。
        /// </summary>
        /// <param name="brush">設定するハッチブラシ。</param>
		public void Initialize(HatchBrush brush)
		{
			_initializing = true;
			_brush = brush;

			// Each radio button is checked only if it matches the brush style, so a style outside
			// these six leaves all of them unchecked.
			HatchBrushStyle style = _brush.Style;
			styleHorizontal.Checked = (style == HatchBrushStyle.Horizontal);
			styleVertical.Checked = (style == HatchBrushStyle.Vertical);
			styleCross.Checked = (style == HatchBrushStyle.Cross);
			styleForwardDiagonal.Checked = (style == HatchBrushStyle.ForwardDiagonal);
			styleBackwardDiagonal.Checked = (style == HatchBrushStyle.BackwardDiagonal);
			styleDiagonalCross.Checked = (style == HatchBrushStyle.DiagonalCross);
		
			EvvoDex.Core.Common.Color c = _brush.ForegroundColor;
            // The table flag and table set are applied before the colour, and the core colour's A,
            // R, G and B are copied one-for-one into a System.Drawing colour.
            this.foregroundColor.IsColorTable = _brush.ForeIsTable;
            this.foregroundColor.TableSet = _brush.ForeTableSet;
			this.foregroundColor.Color = Color.FromArgb(c.A, c.R, c.G, c.B);
			c = _brush.BackgroundColor;
            this.backgroundColor.IsColorTable = _brush.BackIsTable;
            this.backgroundColor.TableSet = _brush.BackTableSet;
			this.backgroundColor.Color = Color.FromArgb(c.A, c.R, c.G, c.B);

			_initializing = false;
		}

		private void style_CheckedChanged(object sender, EventArgs e)
		{
			if (_initializing)
			{
				return;
			}

			// Switching the selection fires CheckedChanged on both the button being unchecked and
			// the one being checked. Only the checked sender matches a branch, so one switch, for
			// example from Horizontal to Cross, writes Style once and raises Changed once.
			bool result = false;
			if (sender == styleHorizontal && styleHorizontal.Checked)
			{
				_brush.Style = HatchBrushStyle.Horizontal;
				result = true;
			}
			else if (sender == styleVertical && styleVertical.Checked)
			{
				_brush.Style = HatchBrushStyle.Vertical;
				result = true;
			}
			else if (sender == styleCross && styleCross.Checked)
			{
				_brush.Style = HatchBrushStyle.Cross;
				result = true;
			}
			else if (sender == styleForwardDiagonal && styleForwardDiagonal.Checked)
			{
				_brush.Style = HatchBrushStyle.ForwardDiagonal;
				result = true;
			}
			else if (sender == styleBackwardDiagonal && styleBackwardDiagonal.Checked)
			{
				_brush.Style = HatchBrushStyle.BackwardDiagonal;
				result = true;
			}
			else if (sender == styleDiagonalCross && styleDiagonalCross.Checked)
			{
				_brush.Style = HatchBrushStyle.DiagonalCross;
				result = true;
			}

			if (result)
			{
				OnChanged();
			}
		}

		private void color_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (_initializing)
			{
				return;
			}

            if (sender == this.foregroundColor)     //前景色
            {
				//メモリへのアクセスが多くなると、感度が悪くなるため
				//キャッシュとしてのテンポラリを用意
				Color tc = this.foregroundColor.Color;
				// The picker colour is converted to the core colour type so it can be compared
				// with the brush; the brush is updated only when the colour, the table flag or the
				// table set differs.
				EvvoDex.Core.Common.Color tgc = EvvoDex.Core.Common.Color.FromArgb(tc.A, tc.R, tc.G, tc.B);

				if ( _brush.ForegroundColor.Equals(tgc) == false ||
                     _brush.ForeIsTable != this.foregroundColor.IsColorTable ||
                     _brush.ForeTableSet != this.foregroundColor.TableSet)
				{
                    //多面割り付けの場合の設定を見る。差し込みカラーテーブルを使っていない時は見る必要は無い
                    Page p = null;
                    if (AppShareCommand.nowDoc != null)
                    {
                        // Only the first page's paper of the current document is consulted; with
                        // no current document, p stays null and the check is skipped.
                        p = AppShareCommand.nowDoc.Pages[0];
                    }

                    //多面割り付けかつ差し込み色テーブルを使用する
                    if (p != null && p.Paper.SurfacesType != 0 && this.foregroundColor.IsColorTable)
                    {
                        //多面割り付けの場合差し込みカラーテーブルは使えない
                        MessageBox.Show("多面割り付け用紙を選択している場合、差し込みカラーテーブルの設定ができません。", "警告", MessageBoxButtons.OK, MessageBoxIcon.Warning);

                        //カラーを元に戻す
                        EvvoDex.Core.Common.Color oc = _brush.ForegroundColor;
                        // When the paper has a nonzero SurfacesType and a table colour was chosen,
                        // the picker is reset from the brush so the rejected choice does not
                        // remain on screen.
                        this.foregroundColor.IsColorTable = _brush.ForeIsTable;
                        this.foregroundColor.TableSet = _brush.ForeTableSet;
                        this.foregroundColor.Color = Color.FromArgb(oc.A, oc.R, oc.G, oc.B);
                    }
                    else
                    {
                        // The colour, table flag and table set are assigned together between
                        // BeginUpdate and EndUpdate(true).
                        _brush.BeginUpdate();
                        _brush.ForegroundColor = tgc;
                        _brush.ForeIsTable = this.foregroundColor.IsColorTable;
                        _brush.ForeTableSet = this.foregroundColor.TableSet;
                        _brush.EndUpdate(true);
                    }

				}

            }
            else if (sender == this.backgroundColor)    //背景色
            {
                //メモリへのアクセスが多くなると、感度が悪くなるため
                //キャッシュとしてのテンポラリを用意
				Color tc = this.backgroundColor.Color;
				// Same comparison, paper check and revert-or-write sequence as the foreground
				// branch, applied to the background colour and its table fields.
				EvvoDex.Core.Common.Color tgc = EvvoDex.Core.Common.Color.FromArgb(tc.A, tc.R, tc.G, tc.B);

				if ( _brush.BackgroundColor.Equals(tgc) == false ||
                     _brush.BackIsTable != this.backgroundColor.IsColorTable ||
                     _brush.BackTableSet != this.backgroundColor.TableSet)
				{
                    //多面割り付けの場合の設定を見る。差し込みカラーテーブルを使っていない時は見る必要は無い
                    Page p = null;
                    if (AppShareCommand.nowDoc != null)
                    {
                        p = AppShareCommand.nowDoc.Pages[0];
                    }

                    //多面割り付けかつ差し込み色テーブルを使用する
                    if (p != null && p.Paper.SurfacesType != 0 && this.backgroundColor.IsColorTable)
                    {
                        MessageBox.Show("多面割り付け用紙を選択している場合、差し込みカラーテーブルの設定ができません。", "警告", MessageBoxButtons.OK, MessageBoxIcon.Warning);

                        //カラーを元に戻す
                        EvvoDex.Core.Common.Color oc = _brush.BackgroundColor;
                        this.backgroundColor.IsColorTable = _brush.BackIsTable;
                        this.backgroundColor.TableSet = _brush.BackTableSet;
                        this.backgroundColor.Color = Color.FromArgb(oc.A, oc.R, oc.G, oc.B);
                    }
                    else
                    {
                        _brush.BeginUpdate();
                        _brush.BackgroundColor = tgc;
                        _brush.BackIsTable = this.backgroundColor.IsColorTable;
                        _brush.BackTableSet = this.backgroundColor.TableSet;
                        _brush.EndUpdate(true);
                    }
                }
            }
			// Changed is raised after every colour event outside initialization, including when
			// nothing differed or the choice was reverted.
			OnChanged();
		}

		private void line_ValueChanged(object sender, EventArgs e)
		{
			if (_initializing)
			{
				return;
			}

			// The width and spacing boxes write nothing to the brush; they only raise Changed.
			OnChanged();
		}

        /// <summary>
        /// パレット変更に伴う表示色の更新
        /// </summary>
        private void colorPalette_PaletteChanged(object sender, EventArgs e)
        {
            this.foregroundColor.Colors = ColorPalette.Current.Colors;
            this.foregroundColor.ListSize = ColorPalette.Current.DisplaySize;
            this.foregroundColor.UserFilePath = ColorPalette.UserPathName;
            this.foregroundColor.DefaultFilePath = ColorPalette.DefaultPathName;
            this.backgroundColor.Colors = ColorPalette.Current.Colors;
            this.backgroundColor.ListSize = ColorPalette.Current.DisplaySize;
            this.backgroundColor.UserFilePath = ColorPalette.UserPathName;
            this.backgroundColor.DefaultFilePath = ColorPalette.DefaultPathName;
        }

		/// <summary>
		/// IMEモードを設定します。
		/// </summary>
		private void SetImeMode()
		{
			// Alpha sets the IME to single-byte alphanumeric input for the two numeric boxes.
			lineWidth.ImeMode = ImeMode.Alpha;
			lineSpace.ImeMode = ImeMode.Alpha;
		}
	}
}
