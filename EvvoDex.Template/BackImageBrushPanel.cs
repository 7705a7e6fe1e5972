/*
 * A WinForms panel that edits the ImageBrush used for a background: tile mode, tile repeat counts,
 * stretch and X/Y image alignment. Initialize must run before any handler does, because it
 * supplies the brush, the fill bounds and the BackGround that every other method reads. The event
 * handlers write each user choice straight into the shared _brush. The stretch, tile-mode and
 * browse handlers then re-run MaskedControls, so the enabled state of the controls follows the
 * current settings and whether the brush source is usable. The browse button loads a new image
 * file into the brush source and refreshes the background's thumbnail info.
 */
using EvvoDex.Core.Common;
using EvvoDex.Template.Common;
using EvvoDex.Template.Parts;
using EvvoDex.Template.Tools;
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace EvvoDex.Template
{
	/// <summary>
	/// 背景用の画像ブラシを編集するパネルです。
	/// </summary>
	public class BackImageBrushPanel : UserControl
	{
		// ======================================================================================

		#region "- フィールド変数定義 -"

		private bool _initializing;
		/// <summary>
		/// The brush being edited; the handlers assign into it directly, with no local copy to
		/// apply later.
		/// </summary>
		private ImageBrush _brush;
		private BackGround _bg;

		/// <summary>
		/// Size of the area the brush fills; read only by MaskedControls to compare aspect ratios
		/// when stretch is None, so Initialize must replace this Empty value first.
		/// </summary>
		private RectD _bounds = RectD.Empty;
		/// <summary>
		/// May stay null; when set, SetBackGroundImage switches its DoUndo off around
		/// SetImageStream and then restores the previous value.
		/// </summary>
		public ToolManager manager; //D-4:ツール管理用モジュール

		private IContainer components;

		private System.Windows.Forms.Button browseButton;
		private System.Windows.Forms.RadioButton tileModeFlipXY;
		private System.Windows.Forms.RadioButton tileModeFlipY;
		private System.Windows.Forms.RadioButton tileModeFlipX;
		private System.Windows.Forms.RadioButton tileModeTile;
		private System.Windows.Forms.RadioButton tileModeNone;
		private System.Windows.Forms.RadioButton stretchFill;
		private System.Windows.Forms.RadioButton stretchUniformToFill;
		private System.Windows.Forms.RadioButton stretchUniform;
		private System.Windows.Forms.RadioButton stretchNone;
		private System.Windows.Forms.RadioButton alignmentYBottom;
		private System.Windows.Forms.RadioButton alignmentYCenter;
		private System.Windows.Forms.RadioButton alignmentYTop;
		private System.Windows.Forms.RadioButton alignmentXRight;
		private System.Windows.Forms.RadioButton alignmentXCenter;
		private System.Windows.Forms.RadioButton alignmentXLeft;
		private System.Windows.Forms.NumericUpDown tileNumberX;
		private System.Windows.Forms.NumericUpDown tileNumberY;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;

		// ======================================================================================
		#endregion

		// ======================================================================================

		#region "- コンストラクタ -"
		/// <summary>
		/// BackImageBrushPanelクラスの新しいインスタンスを構築します。
		/// </summary>
		public BackImageBrushPanel()
		{
			this.InitializeComponent();

			// Set after InitializeComponent, which assigns SystemColors.Control; setting it
			// earlier would be overwritten.
			this.BackColor = PropertyManager.InnerPanelBackColor;

			// Puts the spin boxes in Alpha IME mode so tile counts are typed as plain digits.
			this.SetImeMode();
		}
		#endregion

		// ======================================================================================

		#region "- パブリック メソッド -"

		#region "'Initialize"
		/// <summary>
		/// 各コントロールの値をセットします。
		/// </summary>
		/// <param name="brush">設定値を保持したImageBrushオブジェクト</param>
		/// <param name="bg">画像データのサムネイル情報を格納するオブジェクト</param>
		public void Initialize(ImageBrush brush, RectD bounds, BackGround bg)
		{
			// Raised so the CheckedChanged and ValueChanged events fired by the assignments below
			// return early instead of writing half-loaded values back into the brush.
			this._initializing = true;

			this._brush = brush;
			this._bounds = bounds;
			this._bg = bg;

			// タイルモードのボタンのチェック
			var tileMode = this._brush.TileMode;
			// Each button gets its own comparison, so the one matching the brush's mode ends up
			// checked; a mode matching none of the five leaves the whole group unchecked.
			this.tileModeNone.Checked = tileMode == TileMode.None;
			this.tileModeTile.Checked = tileMode == TileMode.Tile;
			this.tileModeFlipX.Checked = tileMode == TileMode.FlipX;
			this.tileModeFlipY.Checked = tileMode == TileMode.FlipY;
			this.tileModeFlipXY.Checked = tileMode == TileMode.FlipXY;

			// タイルの繰り返し数
			this.tileNumberX.Value = this._brush.TileX;
			this.tileNumberY.Value = this._brush.TileY;


			// ストレッチのボタンのチェック
			var stretch = this._brush.Stretch;
			this.stretchNone.Checked = stretch == ImageStretch.None;
			this.stretchUniform.Checked = stretch == ImageStretch.Uniform;
			this.stretchUniformToFill.Checked = stretch == ImageStretch.UniformToFill;
			this.stretchFill.Checked = stretch == ImageStretch.Fill;

			//画像の位置を初期化
			var alignmentX = this._brush.AlignmentX;
			this.alignmentXLeft.Checked = alignmentX == ImageAlignmentX.Left;
			this.alignmentXCenter.Checked = alignmentX == ImageAlignmentX.Center;
			this.alignmentXRight.Checked = alignmentX == ImageAlignmentX.Right;
			var alignmentY = this._brush.AlignmentY;
			this.alignmentYTop.Checked = alignmentY == ImageAlignmentY.Top;
			this.alignmentYCenter.Checked = alignmentY == ImageAlignmentY.Center;
			this.alignmentYBottom.Checked = alignmentY == ImageAlignmentY.Bottom;

			//コントロールのEnabled状態を設定する
			this.MaskedControls();

			// Cleared only after MaskedControls; if anything above throws, the flag stays set and
			// every guarded handler keeps returning early.
			this._initializing = false;
		}
		#endregion
		#endregion

		// ======================================================================================

		#region "- イベント -"

		#region "■ ボタン処理 ■ "

		#region "・ 参照 ・"
		/// <summary>
		/// [参照]ボタンの実行処理を行います。
		/// </summary>
		private void browseButton_Click(object sender, EventArgs e)
		{
			if (this._initializing)
			{
				return;
			}

			// A cancelled dialog gives a null or empty path, which skips loading but still reaches
			// MaskedControls.
			var pathName = PropertyManager.OpenImageFileDialog(string.Empty);
			if (!string.IsNullOrEmpty(pathName))
			{
				// ヘッダチェック
				if (!AppShareCommand.Checkfiletype(pathName))
				{
					// A file that fails the header check returns before MaskedControls, leaving
					// the control states unchanged.
					return;
				}

				//データの読み込み
				this.SetBackGroundImage(pathName);
			}

			// Loading can change Source.CanUse, so the enabled states are recomputed afterwards.
			this.MaskedControls();
		}
		#endregion

		#endregion

		#region "■ ラジオボタン処理 ■"

		#region "・ 配置 ・"
		/// <summary>
		/// [ラジオボタン]の配置の実行処理を行います。
		/// </summary>
		private void stretch_CheckedChanged(object sender, EventArgs e)
		{
			if (this._initializing)
			{
				return;
			}

			// Switching radio buttons raises CheckedChanged twice, once for the button losing the
			// check and once for the button gaining it; testing Checked makes only the gaining
			// button write to the brush, while both calls reach MaskedControls.
			if (sender == this.stretchNone && this.stretchNone.Checked)
			{
				this._brush.Stretch = ImageStretch.None;
			}
			else if (sender == this.stretchUniform && this.stretchUniform.Checked)
			{
				this._brush.Stretch = ImageStretch.Uniform;
			}
			else if (sender == this.stretchUniformToFill && this.stretchUniformToFill.Checked)
			{
				this._brush.Stretch = ImageStretch.UniformToFill;
			}
			else if (sender == this.stretchFill && this.stretchFill.Checked)
			{
				this._brush.Stretch = ImageStretch.Fill;
			}

			this.MaskedControls();
		}

		/// <summary>
		/// [ラジオボタン](X)の配置の実行処理を行います。
		/// </summary>
		private void alignmentX_CheckedChanged(object sender, EventArgs e)
		{
			if (this._initializing)
			{
				return;
			}

			// Alignment has no effect on which controls are enabled, so this handler and the Y
			// handler do not call MaskedControls.
			if (sender == this.alignmentXLeft && this.alignmentXLeft.Checked)
			{
				this._brush.AlignmentX = ImageAlignmentX.Left;
			}
			else if (sender == this.alignmentXCenter && this.alignmentXCenter.Checked)
			{
				this._brush.AlignmentX = ImageAlignmentX.Center;
			}
			else if (sender == this.alignmentXRight && this.alignmentXRight.Checked)
			{
				this._brush.AlignmentX = ImageAlignmentX.Right;
			}
		}

		/// <summary>
		/// [ラジオボタン](Y)の配置の実行処理を行います。
		/// </summary>
		private void alignmentY_CheckedChanged(object sender, EventArgs e)
		{
			if (this._initializing)
			{
				return;
			}

			if (sender == this.alignmentYTop && this.alignmentYTop.Checked)
			{
				this._brush.AlignmentY = ImageAlignmentY.Top;
			}
			else if (sender == this.alignmentYCenter && this.alignmentYCenter.Checked)
			{
				this._brush.AlignmentY = ImageAlignmentY.Center;
			}
			else if (sender == this.alignmentYBottom && this.alignmentYBottom.Checked)
			{
				this._brush.AlignmentY = ImageAlignmentY.Bottom;
			}
		}
		#endregion

		#region "・ 画像の切羽 ・"
		/// <summary>
		/// [ラジオボタン]の配置の実行処理を行います。
		/// </summary>
		private void tileMode_CheckedChanged(object sender, EventArgs e)
		{
			if (this._initializing)
			{
				return;
			}

			if (sender == this.tileModeNone && this.tileModeNone.Checked)
			{
				// The mode change and the reset of both counts to 1 are grouped between
				// BeginUpdate and EndUpdate. If the spin boxes actually change value,
				// viewport_ValueChanged runs and writes the same 1 to the brush again.
				this._brush.BeginUpdate();
				this._brush.TileMode = TileMode.None;
				this._brush.TileX = this._brush.TileY = 1;
				this.tileNumberX.Value = 1;
				this.tileNumberY.Value = 1;
				this._brush.EndUpdate(false);
			}
			else if (sender == this.tileModeTile && this.tileModeTile.Checked)
			{
				this._brush.TileMode = TileMode.Tile;
			}
			else if (sender == this.tileModeFlipX && this.tileModeFlipX.Checked)
			{
				this._brush.TileMode = TileMode.FlipX;
			}
			else if (sender == this.tileModeFlipY && this.tileModeFlipY.Checked)
			{
				this._brush.TileMode = TileMode.FlipY;
			}
			else if (sender == this.tileModeFlipXY && this.tileModeFlipXY.Checked)
			{
				this._brush.TileMode = TileMode.FlipXY;
			}

			// Enables or disables the tile-count boxes, which are usable only when tile mode is
			// not None.
			this.MaskedControls();
		}
		#endregion

		#region "・ ビューボックス ・"
		/// <summary>
		/// [数値コントロール]の値が変更された場合に実行されます。
		/// </summary>
		private void viewbox_ValueChanged(object sender, EventArgs e)
		{
			if (this._initializing)
			{
				return;
			}

		}
		#endregion

		#region "・ ビューポート ・"
		/// <summary>
		/// [数値コントロール]の値が変更された場合に実行されます。
		/// </summary>
		private void viewport_ValueChanged(object sender, EventArgs e)
		{
			if (this._initializing)
			{
				return;
			}

			// Convert.ToInt32 rounds the spin box's decimal value to an int before it is stored as
			// the brush's tile count.
			if (sender == this.tileNumberX)
			{
				this._brush.TileX = Convert.ToInt32(this.tileNumberX.Value);
			}
			else if (sender == this.tileNumberY)
			{
				this._brush.TileY = Convert.ToInt32(this.tileNumberY.Value);
			}
		}

		/// <summary>
		/// タイルの繰り返し数が編集された場合に呼び出されます。
		/// </summary>
		private void tileNumber_Enter(object sender, EventArgs e)
		{
			if (sender == this.tileNumberX)
			{
				// Selecting the whole text on entry lets a typed count replace the old one rather
				// than append to it.
				this.tileNumberX.Select(0, this.tileNumberX.Text.Length);
			}
			else if (sender == this.tileNumberY)
			{
				this.tileNumberY.Select(0, this.tileNumberY.Text.Length);
			}
		}
		#endregion

		#endregion

		#endregion

		// ======================================================================================

		#region "- プライベート メソッド -"

		#region " MaskedControls"
		// コントロールのEnabledを状態でマスクをかける
		private void MaskedControls()
		{
			// コントロールの使用可能、不可を設定
			var canuse = this._brush.Source.CanUse;

			// 画像の切羽に関するコントロール
			this.tileModeNone.Enabled = canuse;
			// All tile-mode and stretch buttons follow CanUse, so without a usable image source
			// only the browse button remains active.
			this.tileModeTile.Enabled = canuse;
			this.tileModeFlipX.Enabled = canuse;
			this.tileModeFlipY.Enabled = canuse;
			this.tileModeFlipXY.Enabled = canuse;

			this.stretchNone.Enabled = canuse;
			this.stretchUniform.Enabled = canuse;
			this.stretchUniformToFill.Enabled = canuse;
			this.stretchFill.Enabled = canuse;

			// Tile counts need both a usable image and a tile mode other than None.
			var enabled = canuse && !this.tileModeNone.Checked;
			this.tileNumberX.Enabled = enabled;
			this.tileNumberY.Enabled = enabled;
			// The labels mirror their spin boxes so that disabled counts also appear disabled.
			this.label1.Enabled = this.tileNumberX.Enabled;
			this.label2.Enabled = this.tileNumberY.Enabled;

			// Uniform disables the horizontal alignment buttons and UniformToFill disables the
			// vertical ones; the None case below overrides both flags.
			var noHorizontalAlignment = this.stretchUniform.Checked;
			var noVerticalAlignment = this.stretchUniformToFill.Checked;

			if (canuse && this.stretchNone.Checked)
			{
				// With stretch None, the axis is chosen by aspect ratio. For bounds 400×200 the
				// ratio is 2.0; for an image 300×300 it is 1.0. Since 2.0 >= 1.0, horizontal
				// alignment is disabled and vertical alignment stays enabled. The cast to double
				// prevents integer truncation of the image ratio.
				var widthHeightRatio = this._bounds.Width / this._bounds.Height;
				var imageRatio = this._brush.Source.Width / (double)this._brush.Source.Height;
				noHorizontalAlignment = widthHeightRatio >= imageRatio;
				noVerticalAlignment = !noHorizontalAlignment;
			}

			// ストレッチがUniformUniformToFillFillによって画像の配置有効状態が異なる
			var horizontal = canuse && (!(noHorizontalAlignment || this.stretchFill.Checked));
			// Fill disables both alignment axes whatever the other flags are.
			var vertical = canuse && (!(noVerticalAlignment || this.stretchFill.Checked));

			// 画像の配置
			this.alignmentXLeft.Enabled = horizontal;
			this.alignmentXCenter.Enabled = horizontal;
			this.alignmentXRight.Enabled = horizontal;
			this.alignmentYTop.Enabled = vertical;
			this.alignmentYCenter.Enabled = vertical;
			this.alignmentYBottom.Enabled = vertical;
		}
		#endregion

		#region "SetImeMode"
		private void SetImeMode()
		{
			this.tileNumberX.ImeMode = ImeMode.Alpha;
			this.tileNumberY.ImeMode = ImeMode.Alpha;
		}
		#endregion

		#region "SetBackGroundImage"
		private void SetBackGroundImage(string pathName)
		{
			// The previous cursor is saved so the finally block can restore it even when the catch
			// swallows an exception.
			var cursor = Cursor.Current;
			Cursor.Current = Cursors.WaitCursor;
			try
			{
				//データの読み込み
				if (this._brush.Source.Load(pathName))
				{
					//ファイルの読み込みが成功した場合
					var imageInfo = this._bg.GetThumbInfo(ImageTarget.BackGround);
					// Fills the background's existing image info with the new file's data before a
					// thumbnail is built from it.
					AppShareCommand.SetImageData(imageInfo, pathName);

					//サムネイル情報の作成
					if (ImageSourceOperator.CreateThumbnail(ref imageInfo))
					{
						// The thumbnail info in _bg is replaced only if creation succeeds;
						// otherwise the previous info stays.
						this._bg.ReplaceThumbInfo(imageInfo);
					}

					//再描画
					var tempUndo = false;
					if (this.manager != null)
					{
						// The current DoUndo value is kept and turned off only for the
						// SetImageStream call, then written back.
						tempUndo = this.manager.DoUndo;
						this.manager.DoUndo = false;
						AppShareCommand.SetImageStream(imageInfo, this._brush);
						this.manager.DoUndo = tempUndo;
					}
					else
					{
						AppShareCommand.SetImageStream(imageInfo, this._brush);
					}
				}
				else
				{
					//ファイルの読み込みが失敗した場合
					MessageBox.Show("メモリ不足のため、画像の読み込みに失敗しました。", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
				}
			}
			catch
			{
			}
			finally
			{
				// Restores the cursor saved at entry.
				Cursor.Current = cursor;
			}
		}

		/// <summary>
		/// 画像の種類にBMP以外を含む場合の処理を行います。
		/// </summary>
		private bool SetImageData(string pathName)
		{
			var imageInfo = new ImageSourceParam();
			imageInfo = this._bg.GetThumbInfo(ImageTarget.BackGround);

			var fileType = string.Empty;
			var extension = Path.GetExtension(pathName);
			// The lookup uses the upper-cased extension; an unknown extension leaves fileType
			// empty and imageInfo.FileType unchanged.
			if (AppShareCommand.fileTypeDic.TryGetValue(extension.ToUpper(), out fileType))
			{
				imageInfo.FileType = fileType;
			}

			byte[] fileData = null;
			byte[] bmpData = null;

			//ファイルの全てをbyte配列にして保持
			try
			{
				fileData = File.ReadAllBytes(pathName);
			}
			catch
			{
				// The WMF reader is tried only when reading the raw bytes throws, and it can fill
				// bmpData and fileData through its ref parameters.
				if (fileType == "WMF")
				{
					ImageSourceOperator.WMFImageOperation(pathName, ref bmpData, ref imageInfo, ref fileData);
				}
			}

			var canConvertToBmp = ImageSourceOperator.BmpConvertPossible(fileType);
			// bmpData is non-null here only when the WMF reader produced it.
			if ((bmpData == null))
			{
				if (canConvertToBmp)
				{
					// ファイル種類に応じて、再描画bmp画像データの作成
					try
					{
						// If conversion throws ImageOperationException, bmpData stays null and
						// AppBaseImage is set to null.
						bmpData = ImageSourceOperator.BmpConverter(fileData);
					}
					catch (ImageOperationException)
					{
					}
					// 再描画用画像と表示するイメージデータの作成
					imageInfo.AppBaseImage = bmpData;
					// For convertible types, AppBaseImage holds the converted bitmap, or null if
					// conversion threw, and OrgBaseImage keeps the raw file bytes.
					imageInfo.OrgBaseImage = fileData;
				}
				else
				{
					// Types that cannot be converted use the raw bytes as the app image and keep
					// no separate original.
					imageInfo.AppBaseImage = fileData;
					imageInfo.OrgBaseImage = null;
				}
			}
			else if (!canConvertToBmp)
			{
				imageInfo.OrgBaseImage = null;
			}

			// 表示の為サムネイルに変換
			if (ImageSourceOperator.CreateThumbnail(ref imageInfo))
			{
				this._bg.ReplaceThumbInfo(imageInfo);
			}

			// ストリームの作成
			System.IO.Stream stream = null;

			try
			{
				try
				{
					// The stream source follows the thumbnail quality setting: Low uses
					// ThumbImage, Default uses PrintImage, and any other value uses AppBaseImage.
					// A null or empty array leaves stream null, so nothing is loaded from it.
					if ((ImageSourceOperator.imageQuality == ThumbnailQuality.Low))
					{
						if ((imageInfo.ThumbImage != null && imageInfo.ThumbImage.Length != 0))
						{
							stream = new MemoryStream(imageInfo.ThumbImage);
						}
					}
					else if ((ImageSourceOperator.imageQuality == ThumbnailQuality.Default))
					{
						if ((imageInfo.PrintImage != null && imageInfo.PrintImage.Length != 0))
						{
							stream = new MemoryStream(imageInfo.PrintImage);
						}
					}
					else
					{
						// 高画質はオリジナルを使用
						if ((imageInfo.AppBaseImage != null && imageInfo.AppBaseImage.Length != 0))
						{
							stream = new MemoryStream(imageInfo.AppBaseImage);
						}
					}
				}
				catch
				{
				}

				if ((stream != null))
				{
					try
					{
						this._brush.Source.Load(stream);
					}
					catch 
					{
					}
				}
			}
			finally
			{
				// The stream is closed whether or not loading from it threw.
				if ((stream != null))
				{
					stream.Close();
					stream.Dispose();
				}
			}

			var successful = true;
			// If the stream left the brush source with no data, the source is loaded straight from
			// the file path, and that result becomes the return value.
			if ((this._brush.Source.Data == null || this._brush.Source.Data.Length == 0))
			{
				successful = this._brush.Source.Load(pathName);
			}

			return successful;
		}
		#endregion
		#endregion

		// ======================================================================================

		#region "■ Dispose ■"

		/// <summary>
		/// コントロールの後始末を行います
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				// components is disposed only when the call comes from Dispose() rather than a
				// finalizer, and only if it was created.
				if ((this.components != null))
				{
					this.components.Dispose();
				}
			}
			// The base call runs on both paths so the control's own handle and child controls are
			// released.
			base.Dispose(disposing);
		}
		#endregion
		#region Visual Studioでデザイナで生成されたコード。

		/// <summary> 
		/// デザイナ サポートに必要なメソッドです。このメソッドの内容を 
		/// コード エディタで変更しないでください。 
		/// </summary>
		private void InitializeComponent()
		{
			var groupBox1 = new System.Windows.Forms.GroupBox();
			var groupBox2 = new System.Windows.Forms.GroupBox();
			var groupBox3 = new System.Windows.Forms.GroupBox();
			var groupBox5 = new System.Windows.Forms.GroupBox();
			var groupBox4 = new System.Windows.Forms.GroupBox();
			var resources = new System.ComponentModel.ComponentResourceManager(typeof(BackImageBrushPanel));
			this.tileModeFlipXY = new System.Windows.Forms.RadioButton();
			this.tileModeFlipY = new System.Windows.Forms.RadioButton();
			this.tileModeFlipX = new System.Windows.Forms.RadioButton();
			this.tileModeTile = new System.Windows.Forms.RadioButton();
			this.tileModeNone = new System.Windows.Forms.RadioButton();
			this.tileNumberX = new System.Windows.Forms.NumericUpDown();
			this.tileNumberY = new System.Windows.Forms.NumericUpDown();
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.stretchFill = new System.Windows.Forms.RadioButton();
			this.stretchUniformToFill = new System.Windows.Forms.RadioButton();
			this.stretchUniform = new System.Windows.Forms.RadioButton();
			this.stretchNone = new System.Windows.Forms.RadioButton();
			this.alignmentYBottom = new System.Windows.Forms.RadioButton();
			this.alignmentYCenter = new System.Windows.Forms.RadioButton();
			this.alignmentYTop = new System.Windows.Forms.RadioButton();
			this.alignmentXRight = new System.Windows.Forms.RadioButton();
			this.alignmentXCenter = new System.Windows.Forms.RadioButton();
			this.alignmentXLeft = new System.Windows.Forms.RadioButton();
			this.browseButton = new System.Windows.Forms.Button();
			groupBox1.SuspendLayout();
			groupBox2.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.tileNumberX)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.tileNumberY)).BeginInit();
			groupBox3.SuspendLayout();
			groupBox5.SuspendLayout();
			groupBox4.SuspendLayout();
			this.SuspendLayout();
			// 
			// groupBox1
			// 
			groupBox1.Controls.Add(this.tileModeFlipXY);
			groupBox1.Controls.Add(this.tileModeFlipY);
			groupBox1.Controls.Add(this.tileModeFlipX);
			groupBox1.Controls.Add(this.tileModeTile);
			groupBox1.Controls.Add(this.tileModeNone);
			groupBox1.Controls.Add(groupBox2);
			resources.ApplyResources(groupBox1, "groupBox1");
			groupBox1.Name = "groupBox1";
			groupBox1.TabStop = false;
			// 
			// tileModeFlipXY
			// 
			resources.ApplyResources(this.tileModeFlipXY, "tileModeFlipXY");
			this.tileModeFlipXY.Name = "tileModeFlipXY";
			this.tileModeFlipXY.TabStop = true;
			this.tileModeFlipXY.UseVisualStyleBackColor = true;
			this.tileModeFlipXY.CheckedChanged += new System.EventHandler(this.tileMode_CheckedChanged);
			// 
			// tileModeFlipY
			// 
			resources.ApplyResources(this.tileModeFlipY, "tileModeFlipY");
			this.tileModeFlipY.Name = "tileModeFlipY";
			this.tileModeFlipY.TabStop = true;
			this.tileModeFlipY.UseVisualStyleBackColor = true;
			this.tileModeFlipY.CheckedChanged += new System.EventHandler(this.tileMode_CheckedChanged);
			// 
			// tileModeFlipX
			// 
			resources.ApplyResources(this.tileModeFlipX, "tileModeFlipX");
			this.tileModeFlipX.Name = "tileModeFlipX";
			this.tileModeFlipX.TabStop = true;
			this.tileModeFlipX.UseVisualStyleBackColor = true;
			this.tileModeFlipX.CheckedChanged += new System.EventHandler(this.tileMode_CheckedChanged);
			// 
			// tileModeTile
			// 
			resources.ApplyResources(this.tileModeTile, "tileModeTile");
			this.tileModeTile.Name = "tileModeTile";
			this.tileModeTile.TabStop = true;
			this.tileModeTile.UseVisualStyleBackColor = true;
			this.tileModeTile.CheckedChanged += new System.EventHandler(this.tileMode_CheckedChanged);
			// 
			// tileModeNone
			// 
			resources.ApplyResources(this.tileModeNone, "tileModeNone");
			this.tileModeNone.Name = "tileModeNone";
			this.tileModeNone.TabStop = true;
			this.tileModeNone.UseVisualStyleBackColor = true;
			this.tileModeNone.CheckedChanged += new System.EventHandler(this.tileMode_CheckedChanged);
			// 
			// groupBox2
			// 
			groupBox2.Controls.Add(this.tileNumberX);
			groupBox2.Controls.Add(this.tileNumberY);
			groupBox2.Controls.Add(this.label1);
			groupBox2.Controls.Add(this.label2);
			resources.ApplyResources(groupBox2, "groupBox2");
			groupBox2.Name = "groupBox2";
			groupBox2.TabStop = false;
			// 
			// tileNumberX
			// 
			resources.ApplyResources(this.tileNumberX, "tileNumberX");
			this.tileNumberX.Maximum = new decimal(new int[] {
            10,
            0,
            0,
            0});
			this.tileNumberX.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
			this.tileNumberX.Name = "tileNumberX";
			this.tileNumberX.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
			this.tileNumberX.ValueChanged += new System.EventHandler(this.viewport_ValueChanged);
			this.tileNumberX.Enter += new System.EventHandler(this.tileNumber_Enter);
			// 
			// tileNumberY
			// 
			resources.ApplyResources(this.tileNumberY, "tileNumberY");
			this.tileNumberY.Maximum = new decimal(new int[] {
            10,
            0,
            0,
            0});
			this.tileNumberY.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
			this.tileNumberY.Name = "tileNumberY";
			this.tileNumberY.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
			this.tileNumberY.ValueChanged += new System.EventHandler(this.viewport_ValueChanged);
			this.tileNumberY.Enter += new System.EventHandler(this.tileNumber_Enter);
			// 
			// label1
			// 
			resources.ApplyResources(this.label1, "label1");
			this.label1.Name = "label1";
			// 
			// label2
			// 
			resources.ApplyResources(this.label2, "label2");
			this.label2.Name = "label2";
			// 
			// groupBox3
			// 
			groupBox3.Controls.Add(this.stretchFill);
			groupBox3.Controls.Add(this.stretchUniformToFill);
			groupBox3.Controls.Add(this.stretchUniform);
			groupBox3.Controls.Add(this.stretchNone);
			resources.ApplyResources(groupBox3, "groupBox3");
			groupBox3.Name = "groupBox3";
			groupBox3.TabStop = false;
			// 
			// stretchFill
			// 
			resources.ApplyResources(this.stretchFill, "stretchFill");
			this.stretchFill.Name = "stretchFill";
			this.stretchFill.TabStop = true;
			this.stretchFill.UseVisualStyleBackColor = true;
			this.stretchFill.CheckedChanged += new System.EventHandler(this.stretch_CheckedChanged);
			// 
			// stretchUniformToFill
			// 
			resources.ApplyResources(this.stretchUniformToFill, "stretchUniformToFill");
			this.stretchUniformToFill.Name = "stretchUniformToFill";
			this.stretchUniformToFill.TabStop = true;
			this.stretchUniformToFill.UseVisualStyleBackColor = true;
			this.stretchUniformToFill.CheckedChanged += new System.EventHandler(this.stretch_CheckedChanged);
			// 
			// stretchUniform
			// 
			resources.ApplyResources(this.stretchUniform, "stretchUniform");
			this.stretchUniform.Name = "stretchUniform";
			this.stretchUniform.TabStop = true;
			this.stretchUniform.UseVisualStyleBackColor = true;
			this.stretchUniform.CheckedChanged += new System.EventHandler(this.stretch_CheckedChanged);
			// 
			// stretchNone
			// 
			resources.ApplyResources(this.stretchNone, "stretchNone");
			this.stretchNone.Name = "stretchNone";
			this.stretchNone.TabStop = true;
			this.stretchNone.UseVisualStyleBackColor = true;
			this.stretchNone.CheckedChanged += new System.EventHandler(this.stretch_CheckedChanged);
			// 
			// groupBox5
			// 
			groupBox5.Controls.Add(this.alignmentYBottom);
			groupBox5.Controls.Add(this.alignmentYCenter);
			groupBox5.Controls.Add(this.alignmentYTop);
			resources.ApplyResources(groupBox5, "groupBox5");
			groupBox5.Name = "groupBox5";
			groupBox5.TabStop = false;
			// 
			// alignmentYBottom
			// 
			resources.ApplyResources(this.alignmentYBottom, "alignmentYBottom");
			this.alignmentYBottom.Name = "alignmentYBottom";
			this.alignmentYBottom.TabStop = true;
			this.alignmentYBottom.UseVisualStyleBackColor = true;
			this.alignmentYBottom.CheckedChanged += new System.EventHandler(this.alignmentY_CheckedChanged);
			// 
			// alignmentYCenter
			// 
			resources.ApplyResources(this.alignmentYCenter, "alignmentYCenter");
			this.alignmentYCenter.Name = "alignmentYCenter";
			this.alignmentYCenter.TabStop = true;
			this.alignmentYCenter.UseVisualStyleBackColor = true;
			this.alignmentYCenter.CheckedChanged += new System.EventHandler(this.alignmentY_CheckedChanged);
			// 
			// alignmentYTop
			// 
			resources.ApplyResources(this.alignmentYTop, "alignmentYTop");
			this.alignmentYTop.Name = "alignmentYTop";
			this.alignmentYTop.TabStop = true;
			this.alignmentYTop.UseVisualStyleBackColor = true;
			this.alignmentYTop.CheckedChanged += new System.EventHandler(this.alignmentY_CheckedChanged);
			// 
			// groupBox4
			// 
			groupBox4.Controls.Add(this.alignmentXRight);
			groupBox4.Controls.Add(this.alignmentXCenter);
			groupBox4.Controls.Add(this.alignmentXLeft);
			resources.ApplyResources(groupBox4, "groupBox4");
			groupBox4.Name = "groupBox4";
			groupBox4.TabStop = false;
			// 
			// alignmentXRight
			// 
			resources.ApplyResources(this.alignmentXRight, "alignmentXRight");
			this.alignmentXRight.Name = "alignmentXRight";
			this.alignmentXRight.TabStop = true;
			this.alignmentXRight.UseVisualStyleBackColor = true;
			this.alignmentXRight.CheckedChanged += new System.EventHandler(this.alignmentX_CheckedChanged);
			// 
			// alignmentXCenter
			// 
			resources.ApplyResources(this.alignmentXCenter, "alignmentXCenter");
			this.alignmentXCenter.Name = "alignmentXCenter";
			this.alignmentXCenter.TabStop = true;
			this.alignmentXCenter.UseVisualStyleBackColor = true;
			this.alignmentXCenter.CheckedChanged += new System.EventHandler(this.alignmentX_CheckedChanged);
			// 
			// alignmentXLeft
			// 
			resources.ApplyResources(this.alignmentXLeft, "alignmentXLeft");
			this.alignmentXLeft.Name = "alignmentXLeft";
			this.alignmentXLeft.TabStop = true;
			this.alignmentXLeft.UseVisualStyleBackColor = true;
			this.alignmentXLeft.CheckedChanged += new System.EventHandler(this.alignmentX_CheckedChanged);
			// 
			// browseButton
			// 
			resources.ApplyResources(this.browseButton, "browseButton");
			this.browseButton.Name = "browseButton";
			this.browseButton.UseVisualStyleBackColor = true;
			this.browseButton.Click += new System.EventHandler(this.browseButton_Click);
			// 
			// BackImageBrushPanel
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.BackColor = System.Drawing.SystemColors.Control;
			this.Controls.Add(this.browseButton);
			this.Controls.Add(groupBox1);
			this.Controls.Add(groupBox3);
			this.Controls.Add(groupBox5);
			this.Controls.Add(groupBox4);
			this.Name = "BackImageBrushPanel";
			groupBox1.ResumeLayout(false);
			groupBox1.PerformLayout();
			groupBox2.ResumeLayout(false);
			groupBox2.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.tileNumberX)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.tileNumberY)).EndInit();
			groupBox3.ResumeLayout(false);
			groupBox3.PerformLayout();
			groupBox5.ResumeLayout(false);
			groupBox5.PerformLayout();
			groupBox4.ResumeLayout(false);
			groupBox4.PerformLayout();
			this.ResumeLayout(false);

		}
		#endregion
	}
}
