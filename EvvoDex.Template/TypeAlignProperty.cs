/*
 * Edits a TypeAlign text part through five tabs: text layout, fill, stroke, shadow and block. The
 * constructor creates one panel per tab and hands the fill, stroke and shadow panels one shared
 * color array. It listens only to the Changed events of the layout and fill panels. Assigning
 * Parts runs InitializeProperty, which raises the _initializing flag while all panels load the
 * part, so Changed events fired during loading are ignored. A layout change copies text,
 * alignment, character direction and a font clone into the part. It then decides whether to lay
 * the text out again and, if the result shrinks, resizes the part step by step back toward its
 * earlier size.
 */
namespace EvvoDex.Template
{
	using System;
	using System.ComponentModel;
	using System.Drawing;
	using System.Windows.Forms;
	using EvvoDex.Core.Common;
	using EvvoDex.Core.Parts;
	using EvvoDex.Core.Parts.Text;
	using Color = System.Drawing.Color;

	public class TypeAlignProperty : System.Windows.Forms.UserControl
	{
		/// <summary>
		/// True only inside InitializeProperty; both Changed handlers return at once while it is
		/// set, so loading values into the panels never writes back into the part.
		/// </summary>
		private bool _initializing = false;
		private TypeAlign _parts;
		private TypeAlignPanel _typeAlignPanel;
		private StrokePanel _strokePanel = null;
		private FillPanel _fillPanel = null;
		private ShadowPanel _shadowPanel = null;
		private BlockPanel _blockPanel = null;
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.TabControl tabControl1;
		private System.Windows.Forms.TabPage strokePage;
		private System.Windows.Forms.TabPage fillPage;
		private System.Windows.Forms.TabPage shadowPage;
		private System.Windows.Forms.TabPage blockPage;
		private System.Windows.Forms.TabPage typeAlignPage;

		/// <summary>
		/// Throws on null instead of returning false; any non-null part other than a TypeAlign
		/// returns false, and Parts then ignores it.
		/// </summary>
		public bool IsSupportedParts(PartsBase parts)
		{
			if (null == parts)
			{
				throw new ArgumentNullException();
			}

			return (parts is TypeAlign);
		}

		public PartsBase Parts
		{
			get
			{
				return this._parts;
			}
			set
			{
				if (this.IsSupportedParts(value))
				{
					this._parts = value as TypeAlign;
					this.InitializeProperty();
				}
			}
		}

		/// <summary>
		/// Handed to the block panel on each InitializeProperty, so it must be set before Parts is
		/// assigned.
		/// </summary>
		public RectD DeskBounds = new RectD( 0 , 0 , 100 , 100 ) ;

		public TypeAlignProperty()
		{
			InitializeComponent();
			
			// The fill, stroke and shadow panels are all built from this one color array.
			Color[] colors = PropertyManager.System_Drawing_Color_Array;

			this._typeAlignPanel = new TypeAlignPanel();
			this._typeAlignPanel.Dock = DockStyle.Fill;
			this._typeAlignPanel.BackColor = Color.Transparent;
			// Only this panel and the fill panel are observed; the stroke, shadow and block panels
			// get the part in InitializeProperty but raise no handled event.
			this._typeAlignPanel.Changed += new EventHandler(this._typeAlignPanel_Changed);
			this.typeAlignPage.Controls.Add(this._typeAlignPanel);

			this._fillPanel = new FillPanel( colors ) ;
			this._fillPanel.Changed += new System.EventHandler(this._fillPanel_Changed);
			this.fillPage.Controls.Add( this._fillPanel ) ;
			this._fillPanel.Dock = DockStyle.Fill ;
			this._fillPanel.BackColor = Color.Transparent;

			_strokePanel = new StrokePanel( colors ) ;
			this.strokePage.Controls.Add( _strokePanel ) ;
			_strokePanel.Dock = DockStyle.Fill ;
			_strokePanel.BackColor = Color.Transparent;

			 _shadowPanel = new ShadowPanel( colors ) ;
			this.shadowPage.Controls.Add( this._shadowPanel ) ;
			this._shadowPanel.Dock = DockStyle.Fill ;
			this._shadowPanel.BackColor = Color.Transparent;

			 _blockPanel = new BlockPanel( ) ;
			this.blockPage.Controls.Add( this._blockPanel ) ;
			this._blockPanel.Dock = DockStyle.Fill ;
			this._blockPanel.BackColor = Color.Transparent;

			// Combined with Multiline set in InitializeComponent, the tabs stretch across each
			// row.
			this.tabControl1.SizeMode = TabSizeMode.FillToRight ;
		}

		public void InitializeProperty()
		{
			// Set before and cleared after every panel's Initialize, so the handlers below skip
			// events raised during loading.
			this._initializing = true;
	
			if ( this._parts != null)
			{
				this._typeAlignPanel.Initialize( this._parts ) ;

				// 文字の塗消し
				this._fillPanel.Initialize( this._parts.Font.Fill, this._parts , ImageTarget.OutLine); 

				this._strokePanel.Initialize( this._parts , this._parts.Font.Stroke , true , false ) ;

				this._shadowPanel.Initialize( this._parts.Shadow , this._parts ) ;	

				this._blockPanel.Initialize( this._parts , DeskBounds ) ;
			}

			this._initializing = false;
		}

		public void ResetBrush( )
		{
			this._fillPanel.ResetBrush();
		}

		private void _typeAlignPanel_Changed(object sender, EventArgs e)
		{
			if (this._initializing)
			{
				return;
			}

			// テキストの変更を検出
			bool isTextModify = ( this._parts.Text != _typeAlignPanel.TypalText ) ;

			// All three flags compare the part's current value with the panel's, so they must be
			// computed before the assignments below overwrite the part.
			bool isAlignStyle = ( this._parts.AlignStyle != this._typeAlignPanel.AlignStyle ) ;	

			// 改行文字調整
			bool isCharDir = ( this._parts.CharDir != this._typeAlignPanel.CharDir ) ;

			// プロパティーパネルの値をパーツへ反映させます
			this._parts.Text = this._typeAlignPanel.TypalText ;
			this._parts.AlignStyle = this._typeAlignPanel.AlignStyle;			
			this._parts.CharDir = this._typeAlignPanel.CharDir;

			#region サイズ調整
			// The part receives a clone of the panel's font instead of the panel's own instance.
			this._parts.Font = this._typeAlignPanel.TypeAlignFont.Clone();

			// リサイズフラグと描画フラグを取得
			bool isResize = (isTextModify && !this._parts.IsAlignCurve) | isAlignStyle;			
			// Example: new text on a curve-aligned part with the same style and direction gives
			// isResize false, so control goes to the else branch. A change of direction alone
			// enters here with both TypalStyleChanged arguments false.
			if (isResize | isCharDir )
			{
				// The size from before the layout is captured first, so the loop below can resize
				// the part back toward it.
				RectD originalBounds = this._parts.Bounds ;
				this._parts.BeginUpdate();
				this._parts.TypalStyleChanged( ( isTextModify && !this._parts.IsAlignCurve) | isAlignStyle  , 
					( isTextModify && !this._parts.IsAlignCurve ) | isAlignStyle );
				
				#region //***デザイン段階でのテキスト自動リサイズ ,bounds.hightの再設定
				//文字列を編集した場合でもテキストの自動リサイズが入いってしまい文字サイズを変更できなかったので
				//自動リサイズしないように修正
				if (this._parts.AlignStyle == AlignStyle.Centering || this._parts.AlignStyle == AlignStyle.BezierAlign)
				{
					// For Centering and BezierAlign the target takes the newly computed height, so
					// the first difference has zero height and width drives the loop.
					originalBounds.Height = this._parts.Bounds.Height;
				}
				#endregion//***デザイン段階でのテキスト自動リサイズ ,bounds.hightの再設定
                
				if (isResize)
				{
					// The earlier size is restored only when the new layout is narrower and not
					// taller; a wider or taller result is kept.
					if (this._parts.Bounds.Size.Width < originalBounds.Size.Width)
					{
						if (this._parts.Bounds.Size.Height <= originalBounds.Size.Height)
						{
							SizeD diff = originalBounds.Size - this._parts.Bounds.Size;
							// Tolerance is 0.25 in Point units and 0.01 in any other unit.
							double maxerror = this._parts.Unit == UnitType.Point ? 0.25 : 0.01;
							int count = 0;
							// Example: target width 100, new width 96, gives a difference of 4,
							// which is above 0.01, so the part is resized and measured again. The
							// loop stops once both differences are within tolerance, or after 11
							// resizes when count exceeds 10.
							while (Math.Abs(diff.Width) > maxerror || Math.Abs(diff.Height) > maxerror)
							{
								this._parts.Resize((uint) InflateHandle.Target, this._parts, originalBounds, 0);
								diff = originalBounds.Size - this._parts.Bounds.Size;
								count++;
								if (count > 10)
								{
									break;
								}
							}
						}
					}
				}

				// Closes the BeginUpdate above; it is reached whether or not the resize loop ran.
				this._parts.EndUpdate( true );
			}
			else if (isTextModify && this._parts.IsAlignCurve == true)
			{
				// Curve-aligned text gets its layout refreshed with both flags false, outside
				// Begin/EndUpdate, and its bounds are left alone.
				this._parts.TypalStyleChanged( false , false ) ;			
			}
			#endregion//サイズ調整
		}

		/// <summary>
		/// 塗消し変更
		/// </summary>
		private void _fillPanel_Changed(object sender, EventArgs e)
		{
			// Ignores changes raised while InitializeProperty loads the fill panel.
			if( this._initializing )
				return ;

			// パーツに反映させる。
			this._parts.Font.Fill = this._fillPanel.Fill ;
		}

		#region TargetGorup

		/// <summary>
		///	ターゲットComboを使用可能状態にする
		/// </summary>
		/// <param name="state">使用可能状態にするのならtrue</param>
		internal void TargetGroupEnable( bool state )
		{
			// Forwards the flag unchanged to the block panel's TagretGroupEnable.
			this._blockPanel.TagretGroupEnable( state ) ;
		}

		#endregion
		



		#region Component Designer generated code

		/// <summary> 
		/// 使用されているリソースに後処理を実行します。
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}	
			}
			base.Dispose( disposing );
		}
			
		#region InitializeComponent(デザイナのみを使用して変更しないでください)
		private void InitializeComponent()
		{
			this.tabControl1 = new System.Windows.Forms.TabControl();
			this.typeAlignPage = new System.Windows.Forms.TabPage();
			this.fillPage = new System.Windows.Forms.TabPage();
			this.strokePage = new System.Windows.Forms.TabPage();
			this.shadowPage = new System.Windows.Forms.TabPage();
			this.blockPage = new System.Windows.Forms.TabPage();
			this.tabControl1.SuspendLayout();
			this.SuspendLayout();
			// 
			// tabControl1
			// 
			this.tabControl1.Controls.Add(this.typeAlignPage);
			this.tabControl1.Controls.Add(this.fillPage);
			this.tabControl1.Controls.Add(this.strokePage);
			this.tabControl1.Controls.Add(this.shadowPage);
			this.tabControl1.Controls.Add(this.blockPage);
			this.tabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tabControl1.Location = new System.Drawing.Point(0, 0);
			this.tabControl1.Multiline = true;
			this.tabControl1.Name = "tabControl1";
			this.tabControl1.SelectedIndex = 0;
			this.tabControl1.Size = new System.Drawing.Size(258, 475);
			this.tabControl1.TabIndex = 0;
			// 
			// typeAlignPage
			// 
			this.typeAlignPage.AutoScroll = true;
			this.typeAlignPage.Location = new System.Drawing.Point(4, 21);
			this.typeAlignPage.Name = "typeAlignPage";
			this.typeAlignPage.Padding = new System.Windows.Forms.Padding(3);
			this.typeAlignPage.Size = new System.Drawing.Size(250, 450);
			this.typeAlignPage.TabIndex = 5;
			this.typeAlignPage.Text = "曲線文字";
			this.typeAlignPage.UseVisualStyleBackColor = true;
			// 
			// fillPage
			// 
			this.fillPage.AutoScroll = true;
			this.fillPage.Location = new System.Drawing.Point(4, 21);
			this.fillPage.Name = "fillPage";
			this.fillPage.Padding = new System.Windows.Forms.Padding(3);
			this.fillPage.Size = new System.Drawing.Size(250, 450);
			this.fillPage.TabIndex = 1;
			this.fillPage.Text = "塗潰し";
			this.fillPage.UseVisualStyleBackColor = true;
			// 
			// strokePage
			// 
			this.strokePage.AutoScroll = true;
			this.strokePage.Location = new System.Drawing.Point(4, 21);
			this.strokePage.Name = "strokePage";
			this.strokePage.Padding = new System.Windows.Forms.Padding(3);
			this.strokePage.Size = new System.Drawing.Size(250, 450);
			this.strokePage.TabIndex = 0;
			this.strokePage.Text = "輪郭";
			this.strokePage.UseVisualStyleBackColor = true;
			// 
			// shadowPage
			// 
			this.shadowPage.AutoScroll = true;
			this.shadowPage.Location = new System.Drawing.Point(4, 21);
			this.shadowPage.Name = "shadowPage";
			this.shadowPage.Padding = new System.Windows.Forms.Padding(3);
			this.shadowPage.Size = new System.Drawing.Size(250, 450);
			this.shadowPage.TabIndex = 2;
			this.shadowPage.Text = "影";
			this.shadowPage.UseVisualStyleBackColor = true;
			// 
			// blockPage
			// 
			this.blockPage.AutoScroll = true;
			this.blockPage.Location = new System.Drawing.Point(4, 21);
			this.blockPage.Name = "blockPage";
			this.blockPage.Padding = new System.Windows.Forms.Padding(3);
			this.blockPage.Size = new System.Drawing.Size(250, 450);
			this.blockPage.TabIndex = 4;
			this.blockPage.Text = "ブロック";
			this.blockPage.UseVisualStyleBackColor = true;
			// 
			// TypeAlignProperty
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.AutoScroll = true;
			this.Controls.Add(this.tabControl1);
			this.Name = "TypeAlignProperty";
			this.Size = new System.Drawing.Size(258, 475);
			this.tabControl1.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion
		#endregion
	}
}
