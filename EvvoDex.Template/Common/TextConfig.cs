/*
 * Holds the text settings of an item: style, shape, auto-reduce, font size in a chosen unit, size
 * mode, a frame-to-character flag and a font type number. Width and height are stored in whatever
 * unit FontSizeUnit names. Changing that unit converts both values through UnitTypeConverter
 * first, and the Get/Set helpers convert to and from any other unit. Most setters wrap changes in
 * BeginUpdate/EndUpdate, while SetFontWidth(Double), SetFontHeight(Double) and FontType write the
 * field directly. Serialization is versioned, and FontType exists only from version 1.1.
 */
using System;
using System.Runtime.Serialization;
using System.Security.Permissions;

using EvvoDex.Core.Common;
using EvvoDex.Template.Properties;

namespace EvvoDex.Template.Common
{
	#region TextConfig class

	[Serializable]
	public class TextConfig : ObjectBase
	{
		#region Property


		public TextStyle TextStyle
		{
			//Get
			get { return this._textStyle; }

			//Set
			set
			{
				if (value != this._textStyle)
				{
					BeginUpdate();	// Update Begin
					this._textStyle = value;
					EndUpdate(true);	// Update End
				}
			}
		}

		public NormalShape NormalShape
		{
			//Get
			get { return this._normalShape; }

			//Set
			set
			{
				if (value != this._normalShape)
				{
					BeginUpdate();	// Update Begin
					this._normalShape = value;
					EndUpdate(true);	// Update End
				}
			}
		}

		public AutoReduce AutoReduce
		{
			//Get
			get { return this._autoReduce; }

			//Set
			set
			{
				if (value != this._autoReduce)
				{
					BeginUpdate();	// Update Begin
					this._autoReduce = value;
					EndUpdate(true);	// Update End
				}
			}
		}

		public UnitType FontSizeUnit
		{
			//Get
			get
			{
				return this._fontSizeUnit;
			}

			//Set
			set
			{
				if (value != this._fontSizeUnit)
				{
					BeginUpdate();	// Update Begin
					// Conversion must happen before _fontSizeUnit changes. GetFontWidth and
					// GetFontHeight read the stored size in the old unit and return it in the new
					// one, so assigning the unit first would leave the numbers unconverted.
					this._fontWidth = GetFontWidth(value);
					this._fontHeight = GetFontHeight(value);
					this._fontSizeUnit = value;
					EndUpdate(true);	// Update End
				}
			}
		}

		// 印字幅(mm)
		public Double FontWidth
		{
			//Get
			get { return this._fontWidth; }

			//Set
			set
			{
				if (value != this._fontWidth)
				{
					BeginUpdate();	// Update Begin
					this._fontWidth = value;
					EndUpdate(true);	// Update End
				}
			}
		}
		/// <summary>
		/// Writes the field without the update bracket or equality check, and takes the value as
		/// already being in FontSizeUnit.
		/// </summary>
		public void SetFontWidth( Double dLen )
		{
			this._fontWidth = dLen;
		}

		// 印字高さ(mm)
		public Double FontHeight
		{
			//Get
			get { return this._fontHeight; }

			//Set
			set
			{
				if (value != this._fontHeight)
				{
					BeginUpdate();	// Update Begin
					this._fontHeight = value;
					EndUpdate(true);	// Update End
				}
			}
		}
		/// <summary>
		/// Like SetFontWidth(Double), this has no update bracket and no unit conversion.
		/// </summary>
		public void SetFontHeight(Double dLen)
		{
			this._fontHeight = dLen;
		}


		public FontSizeMode FontSizeMode
		{
			//Get
			get { return this._fontSizeMode; }

			//Set
			set
			{
				if (value != this._fontSizeMode)
				{
					BeginUpdate();	// Update Begin
					this._fontSizeMode = value;
					EndUpdate(true);	// Update End
				}
			}
		}

		public bool FrameSizeToCharaSize
		{
			//Get
			get { return _frameSizetoCharaSize; }

			//Set
			set
			{
				if (value != _frameSizetoCharaSize)
				{
					BeginUpdate();	// Update Begin
					_frameSizetoCharaSize = value;
					EndUpdate(true);	// Update End
				}
			}
		}
		/// <summary>
		/// テキストで使用するフォントタイプを取得、設定します。
		/// </summary>
		public Int32 FontType
		{
			//Get
			get{ return this._fontType; }

			//Set
			set{ this._fontType = value; }
		}
		
		
		#endregion Property

		#region Member variable

		// attribute
		private TextStyle _textStyle;
		private NormalShape _normalShape = NormalShape.No;
		private AutoReduce _autoReduce = AutoReduce.Off;
		/// <summary>
		/// The unit, width and height start from application settings. The parameterless
		/// constructor then overwrites width and height, but the serialization constructor keeps
		/// these defaults until it reads the stored values.
		/// </summary>
		private UnitType _fontSizeUnit = Settings.Default.DefaultFontSizeUnit;
		private Double _fontWidth = Settings.Default.DefaultFontWidth;
		private Double _fontHeight = Settings.Default.DefaultFontHeight;
		private FontSizeMode _fontSizeMode;
		private Boolean _frameSizetoCharaSize;
		public Int32 _fontType = 0;

		#endregion Member variable

		#region Constractor

		public TextConfig() : base()
		{
            // The sizes depend on the product type and are assigned straight to the fields with no
            // conversion, so they are taken as being in the unit FontSizeUnit holds.
            if (Program.pType == PRODUCT_TYPE.CARD_SE)
            {
                _fontHeight = 2.82;
                _fontWidth = 1.41;
            }
            else
            {
                _fontHeight = 3.53;
                _fontWidth = 1.76;
            }
		}

		/// <summary>
		/// FontSizeUnit is set before FontWidth and FontHeight. Switching the unit converts the
		/// initializer sizes, and the next two assignments replace them with the source's values,
		/// which are already in that unit.
		/// </summary>
		protected TextConfig(TextConfig source) : base()
		{
			this.TextStyle = source.TextStyle;
			this.NormalShape = source.NormalShape;
			this.AutoReduce = source.AutoReduce;
			this.FontSizeUnit = source.FontSizeUnit;
			this.FontWidth = source.FontWidth;
			this.FontHeight = source.FontHeight;
			this.FontSizeMode = source.FontSizeMode;
			this.FrameSizeToCharaSize = source.FrameSizeToCharaSize;
			this.FontType = source.FontType;
		}

		
		#endregion Constractor

		#region Clone & Copy

		public virtual TextConfig Clone()
		{
			return new TextConfig( this );
		}

		/// <summary>
		/// Throws InvalidCastException for a null or non-TextConfig sender. The property order
		/// matches the copy constructor for the same unit reason, and the outer bracket ends with
		/// EndUpdate(false).
		/// </summary>
		public override void Copy(object sender)
		{
			TextConfig source = sender as TextConfig;
			if (source == null)
			{
				throw new InvalidCastException();
			}

			BeginUpdate();	// Update Begin

			base.Copy(source);

			this.TextStyle = source.TextStyle;
			this.NormalShape = source.NormalShape;
			this.AutoReduce = source.AutoReduce;
			this.FontSizeUnit = source.FontSizeUnit;
			this.FontWidth = source.FontWidth;
			this.FontHeight = source.FontHeight;
			this.FontSizeMode = source.FontSizeMode;
			this.FrameSizeToCharaSize = source.FrameSizeToCharaSize;
			this.FontType = source.FontType;

			EndUpdate( false );	// Update End
		}

		#endregion Clone & Copy

		#region Serialize

		#region Version
        /// <summary>
        /// 現在のオブジェクトのクラスバージョンを取得します。
        /// </summary>
        /// <returns> クラスバージョン </returns>
		public Version CurrentVersion
		{
			get { return new Version(1,1); }
		}
		#endregion Version

		#region ISerializable メンバ
        /// <summary>
        /// Binary Formatter で逆シリアル化する場合に使用するコンストラクタ
        /// </summary>
        /// <param name="info">
        /// メソッドの呼び出しに必要な、オブジェクトのシリアル化またはデシリアル化に必要なデータをすべて格納している 
        /// System.Runtime.Serialization.SerializationInfo。
        /// </param>
        /// <param name="context">
        ///  シリアル化ストリームのソースと送信先に関する 
        /// System.Runtime.Serialization.StreamingContext。
        /// </param>
		protected TextConfig(SerializationInfo info, StreamingContext context)
		{
			Version tmp = (Version)info.GetValue("TextConfig_Version", typeof(Version));
			if (tmp >= new Version(1, 0))
			{
				// -- TextConfigの読み込み --
				this.TextStyle =	(TextStyle)			info.GetValue("TextStyle", typeof(TextStyle));
				this.NormalShape =	(NormalShape)		info.GetValue("NormalShape", typeof(NormalShape));
				this.AutoReduce =	(AutoReduce)		info.GetValue("AutoReduce", typeof(AutoReduce));
				this.FontSizeUnit = ( UnitType )info.GetValue( "FontSizeUnit", typeof( UnitType ) );
				this.FontWidth =	(Double)			info.GetValue("FontWidth", typeof(Double));
				this.FontHeight =	(Double)			info.GetValue("FontHeight", typeof(Double));
				this.FontSizeMode = ( FontSizeMode ) info.GetValue( "FontSizeMode", typeof( FontSizeMode ) );
				// The empty catch means a stream lacking this key leaves the flag false instead of
				// failing the whole read.
				try
				{
					this.FrameSizeToCharaSize = ( Boolean ) info.GetValue( "FrameSizeToCharaSize", typeof( Boolean ) );
				}
				catch { }
				// FontType is present only from version 1.1; older streams keep 0.
				if ( tmp >= new Version( 1, 1))
				{
					this.FontType = (Int32) info.GetValue("FontType", typeof(Int32));
				}
			}
		}
        /// <summary>
        /// 指定された SerializationInfo を使用して、必要とされる追加データを取得します。
        /// </summary>
        /// <param name="info">
        /// 必要なデータを保持している object。 
        /// </param>
        /// <param name="context">
        /// serialization ストリームの Source に関する情報と、serialization ストリームが想定する送信先 に対する情報。 
        /// </param>
		[SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
		public override void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			// -- TextConfigの書き込み --
			info.AddValue("TextConfig_Version", CurrentVersion);

			info.AddValue( "TextStyle", this.TextStyle );
			info.AddValue( "NormalShape", this.NormalShape );
			info.AddValue( "AutoReduce", this.AutoReduce );
			info.AddValue( "FontSizeUnit", FontSizeUnit );
			info.AddValue( "FontWidth", FontWidth );
			info.AddValue( "FontHeight", FontHeight );
			info.AddValue( "FontSizeMode", this.FontSizeMode );
			info.AddValue( "FrameSizeToCharaSize", FrameSizeToCharaSize  );
			info.AddValue( "FontType", FontType );
		}

		#endregion ISerializable メンバ

		#endregion Serialize

		#region Public Method

		#region TextConfig

		// FontWidth, FontHeightのゲッターセッター
		public Double GetFontWidth( UnitType unit )
		{
			// Converts the stored width from FontSizeUnit into the requested unit; ToValue takes
			// the target unit, then the source unit, then the value.
			return UnitTypeConverter.ToValue(unit, FontSizeUnit, FontWidth);
		}

		// FontWidthは、TextConfigで保持している現在単位で設定する必要ある
		// 単位が違うと、設定に失敗する場合がある
		public void SetFontWidth( UnitType unit, Double width )
		{
			// The reverse of GetFontWidth: width arrives in unit and is stored in FontSizeUnit,
			// and the FontWidth setter then opens its update bracket.
			this.FontWidth = UnitTypeConverter.ToValue( FontSizeUnit, unit, width );
		}

		public Double GetFontHeight( UnitType unit )
		{
			return UnitTypeConverter.ToValue( unit, FontSizeUnit, FontHeight );
		}

		// FontHeightは、TextConfigで保持している現在単位で設定する必要ある
		// 単位が違うと、設定に失敗する場合がある
		public void SetFontHeight( UnitType unit, Double height )
		{
			this.FontHeight = UnitTypeConverter.ToValue( FontSizeUnit, unit, height );
		}

		#endregion TextConfig

		#endregion Public Method
	}

	#endregion TextConfig class
}
