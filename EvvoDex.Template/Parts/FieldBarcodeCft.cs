/*
 * Holds a barcode part on a frame. Its code text comes from one of three sources chosen by
 * DataType: fixed text, the text answer of a macro expression, or variable text. Each source goes
 * through SetCode, which checks the text against the per-type rules in barCodeIputInfo, wraps Nw7
 * codes in start and stop letters, and then either fills Code and Code128Code or clears them and
 * raises IsCodeError. Bar widths are computed by BarcodePropertyAdjuster or copied from the manual
 * arrays, and either way they land in the base BarWidth values. GetObjectData writes a key set
 * that the serialization constructor reads back.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Runtime.Serialization;

using EvvoDex.Core.Common;
using EvvoDex.Core.Parts;
using EvvoDex.Core.Parts.Frames;
using EvvoDex.Core.Parts.CFTBarcode;
using EvvoDex.Template.Common;

using EvvoDex.Library.ExpressionParser;
using System.Drawing.Drawing2D;

namespace EvvoDex.Template.Parts
{
	#region FieldBarcodeCft : CFTBarcodeBase, IFrameInternalParts

	/// <summary>
	/// FieldBarcodeCft:
	/// </summary>
	[Serializable]
	public class FieldBarcodeCft : CFTBarcodeBase, EvvoDex.Core.Parts.Frames.IFrameInternalParts
	{
		#region enum NW7Char

		/// <summary>
		/// Start and stop characters for Nw7 codes. SetCode writes the member name itself, so A to
		/// D are the exact letters placed around the data.
		/// </summary>
		public enum NW7Char
		{
			A = 0,
			B,
			C,
			D,
		}
		#endregion

		/// <summary>
		/// Default narrow bar width in millimetres. SetTypeChecngeDefaultBarWidth converts it to
		/// dots: at 1200 dpi, 0.33 × 1200 / 25.4 ≈ 15.59, which is truncated to 15.
		/// </summary>
		public const decimal narow_mm = (decimal)0.33;
		
		// μ륵i̤8mmj
		public const decimal maxBarWidth_mm = (decimal)12.7;

		// ÂFieldBarcodeCft.FlameSize_mmmill
		// ĚXifbĚ݂move0_[Wsize_mmΐijTCYȉɎIɐߒ锻f郋\bhgpȂBĂ
		public RectD CenterPosition 
		{
			get { return centerPosition; }
			set { centerPosition = value; }
		}
		/// <summary>
		/// Reference rectangle for CenterAdjust. While its X or Y is zero, CenterAdjust does
		/// nothing.
		/// </summary>
		private RectD centerPosition;
		
		public const int defaultDpi = 1200;
		// ΏޒʂŔΏۂɂȂ镽ʊmFpbv
		public const int minBarWidth_dot = 1;

		/// <summary>
		/// Both start and stop letters default to A, the first enum member, until they are set,
		/// copied or deserialized.
		/// </summary>
		private NW7Char startCharType;
		private NW7Char endCharType;

		public NW7Char StartCharType
		{
			get { return startCharType; }
			// Only a real change rebuilds Code, through UpdateCode from whichever text DataType
			// selects. The letter only reaches Code when BarcodeType is Nw7.
			set 
			{			
				if ( startCharType != value )
				{
					startCharType = value;
					UpdateCode();
				}
			}
		}
		public NW7Char EndCharType
		{
			get { return endCharType; }
			set 
			{
				// Same rule as the start letter: an unchanged value does not trigger UpdateCode.
				if ( endCharType != value )
				{
					endCharType = value;
					UpdateCode();
				}
			}
		}

		// hHJECilΏۂ̏ꍇr[hƂ̍IɑςP1W
		// P1Wƌȉ̂h
		// 3of9’ȊO ...P1W12bit{}
		// SbgpS[o[Wbg ...P1W4bit{}
		// 3of9 ...P1W12bit{}
		// ITF ...PȂW
		// Code128 ...P1W11bit{}
		// QbJ ...P1W3bit{}
        private bool autoSetting = true;
        /// <summary>
        /// Each text source keeps its own field, so switching DataType does not lose the others'
        /// text. UpdateCode picks which one feeds SetCode.
        /// </summary>
        private string fixedText = string.Empty;
        private string macroAns = string.Empty;
        private string macroExpression = string.Empty;
        private string variableText = string.Empty;
        private string _columnname = string.Empty;
        private string inputData1 = string.Empty;
        /// <summary>
        /// New parts start with fixed text as their source.
        /// </summary>
        private DataTypes _dataType = DataTypes.Fix;
        private bool frameSizeToCharaSize;
        private EmptyModes _emptyMode = EmptyModes.Confirm;
        private EmptyModes _macroEmptyMode = EmptyModes.Confirm;
        /// <summary>
        /// Both lists stay null until set. MacroPreach passes them to the expression only when both
        /// are non-null.
        /// </summary>
        private ArrayList _fieldNames = null;
        private ArrayList _fieldDatas = null;

        /// <summary>
        /// Narrow black width in dots, handed to BarcodePropertyAdjuster as Black1.
        /// SetDefaultBarWidth seeds it and ChangeResulution rescales it.
        /// </summary>
        private int autoBarWidthBlack1;
        public int AutoBarWidthBlack1
        {
            get
            {
                return autoBarWidthBlack1;
            }
            set
            {
                autoBarWidthBlack1 = value;
            }
        }

		/// <summary>
		/// When true, Render resizes Bounds to DefaultSize before drawing. The setter only stores
		/// the flag.
		/// </summary>
		public bool FrameSizeToCharaSize
		{
			get { return frameSizeToCharaSize; }
			set 
			{ 
				if( frameSizeToCharaSize != value )
				{
					frameSizeToCharaSize = value;
				}
			}
		}

        /// <summary>
        /// Chooses, inside UpdateDrawParam, between adjuster-computed widths and the manual arrays.
        /// The setter only stores the flag, so the bar widths change at the next UpdateDrawParam.
        /// </summary>
        public bool AutoSetting
        {
            get
            {
                return autoSetting;
            }
            set
            {
                if (autoSetting != value)
                {
                    autoSetting = value;
                }
            }
        }

        /// <summary>
        /// ΏۂFrame̎QƂEB
        /// </summary>
        /// <important>
        /// p\bĥ݁A[VCȂEvvoDex.Core.Parts.Frames.IFrameInternalParts
        /// struCȂKvB</important>
        public FrameTypes FrameType
        {
            get { return FrameTypes.BarcodeCft; }
        }
        /// <summary>
        /// Œphf[^BDataTypeFixl
        /// </summary>
        public string FixedText
        {
            get
            {
                return fixedText;
            }
            // Calls SetCode whatever DataType is, so Code follows the most recently assigned text
            // until UpdateCode restores the active source. Clearing the text also puts EmptyMode
            // back to Confirm.
            set
            {
                BeginUpdate();
                this.fixedText = value;
                SetCode(value);
                EndUpdate(true);
                if (string.IsNullOrEmpty(fixedText))
                    EmptyMode = EmptyModes.Confirm;
            }
        }
        // DataControlForm𑜂H
        public string MacroAns
        {
            get
            {
                return macroAns;
            }
            // Stores the answer only. Code is not rebuilt from it until UpdateCode or MacroPreach
            // runs.
            set
            {
                macroAns = value;
            }
        }
        /// <summary>
        /// ÕVXeŒıXN[vێl
        /// DataTypeMacrol
        /// </summary>
        public string MacroExpression
        {
            get
            {
                return macroExpression;
            }
            // Re-evaluates at once through MacroPreach, which also pushes the answer into Code. An
            // empty expression resets MacroEmptyMode to Confirm.
            set
            {
                macroExpression = value;
                MacroPreach();
                if (string.IsNullOrEmpty(macroExpression))
                    MacroEmptyMode = EmptyModes.Confirm;

            }
        }
        /// <summary>
        /// ϐϐŎgp镪phB
        /// DataTypeVariablel
        /// </summary>
        public string VariableText
        {
            get
            {
                return variableText;
            }
            // Same bracketing as FixedText: the text reaches Code at once, regardless of DataType.
            set
            {
                BeginUpdate();
                variableText = value;
                SetCode(value);
                EndUpdate(true);
            }
        }
        /// <summary>
        /// łf[^́ADataTypeĂorݒ肷B
        /// </summary>
        /// <remarks>
        /// DataTypeFixl
        /// ɂ́ACALedit́hccƕύXAedit2FĂ͉Bĥ
        /// Macrol
        /// Ɵ͌`蕪언BĥDataType̕ύX́AݒɂĉAύXȂΉȂB
        /// ܂Vł́ADataTypeύXA݌edit2FpAvύXfB
        /// Variablel
        /// Ɗւ͂B
        /// Ĕ͈͂́A{{(Com_NumEntry.cs GetMaxCodeLength())
        /// l𗎂Ƃ΁ALʒm͂B
        /// </remarks>
        public string Data
        {
            set
            {
                // The Fix and Macro cases work from the stored text. Fix only returns EmptyMode to
                // Confirm when fixed text exists. Macro re-evaluates the expression, then does the
                // same for MacroEmptyMode. Variable stores the value and sends it to SetCode.
                switch( this.DataType )
                {
                    case DataTypes.Fix:
                        if( !this.IsDataEmpty() ) // The Fix data is exisitng?
                            this._emptyMode = EmptyModes.Confirm;
                        break;
                    case DataTypes.Macro:
                        MacroPreach();
						if( !this.IsDataEmpty() ) // The Macro data is exisitng?
                            this._macroEmptyMode = EmptyModes.Confirm;
                        break;
                    case DataTypes.Variable:
                        BeginUpdate();
                        variableText = value;
                        SetCode(value);
                        EndUpdate(true);
                        break;
                }
            }
        }
        public bool IsDraw
        {
            get { return true; }
        }
        public string ColumnTitle
        {
            set
            {
                _columnname = value;
            }
        }
        /// <summary>
        /// Tp[g֓n
        /// </summary>
        [Browsable(false)]
        public virtual System.Collections.ArrayList FieldNames
        {
            // Field names given to the macro expression. MacroPreach copies this list into a new
            // ArrayList for each evaluation, so the expression works on its own list.
            get
            {
                return this._fieldNames;
            }
            set
            {
                this._fieldNames = value;
            }
        }
        /// <summary>
        /// Tp[g֓n
        /// </summary>
        [Browsable(false)]
        public virtual System.Collections.ArrayList FieldDatas
        {
            // Field values paired with FieldNames for macro evaluation, copied the same way.
            get
            {
                return this._fieldDatas;
            }

            set
            {
                this._fieldDatas = value;
            }
        }
        /// <summary>
        /// }CNƉp̔P
        /// s̖dl 20080313
        /// </summary>
        public string InputData1
        {
            get
            {
                return inputData1;
            }
            set
            {
                inputData1 = value;
            }
        }
        #region I[gLbY

        /// <summary>
        /// f[^̎ނgp܂B
        /// </summary>
        [Browsable(false)]
        public virtual DataTypes DataType
        {
            get
            {
                return this._dataType;
            }
            set
            {
                // Only a change is bracketed by BeginUpdate and EndUpdate. Code keeps the previous
                // source's value until UpdateCode runs.
                if (value != this._dataType)
                {
                    this.BeginUpdate();
                    this._dataType = value;
                    this.EndUpdate(true);
                }
            }
        }
        /// <summary>
        /// DataType^Variablel̂Ƃɗp܂B
        /// łAferrue^„Afalsê^dl܂B
        /// łANT̐EŚãp܂B
        /// </summary>
        [Browsable(false)]
        public EmptyModes EmptyMode
        {
            get
            {
                return this._emptyMode;
            }
            set
            {
                this._emptyMode = value;
            }
        }
        /// <summary>
        /// DataType^Macrol̂Ƃɗp܂B
        /// łAferrue^„Afalsê^dl܂B
        /// łANT̐EŚãp܂B
        /// </summary>
        [Browsable(false)]
        public EmptyModes MacroEmptyMode
        {
            get
            {
                return this._macroEmptyMode;
            }
            set
            {
                this._macroEmptyMode = value;
            }
        }
        /// <summary>
        /// ITF\̂Ƃʂɗpɍ̂܂BĂ̕LɑΉĂ܂BB
        /// </summary>
        public double ItfFrameMarginRatio
        {
            get
            {
                // With no usable narrow black width, the ratio stays at 10.
                if (manualBarWidthBlack[0] < 1)
                {
                    return 10;
                }
                
                // The ratio comes from the first manual widths using integer arithmetic, then 1 is
                // added, with a floor of 10. Example: black 15, white 16 gives 10 × 31 = 310, /2 =
                // 155, /15 = 10 after truncation, +1 = 11. With white 0 the result is 6, which
                // rises to 10.
                double ret = 10 * ( manualBarWidthWhite[0] + manualBarWidthBlack[0] ) / 2 / manualBarWidthBlack[0];
                ret = ret + 1;
                if( ret < 10 )
                {
                    return 10;
                }
                return ret;
            }
            set
            {
                // Clamps to at least 10 and stores the value in the static _itfMarginRatio, shared
                // by every instance.
                if (value != _itfMarginRatio)
                {
                    if (value < 10)
                    {
                        _itfMarginRatio = 10;
                    }
                    else
                    {
                        _itfMarginRatio = value;
                    }
                }
            }
        }
        /// <summary>
        /// jAł͂܂B͂́ACALedit́hccƕύXA
        /// </summary>
        private int[] manualBarWidthBlack = new int[4];
        /// <summary>
        /// Four manual black widths in dots, index 0 being the narrow bar. The getter returns the
        /// live array, so element writes through it, as in AutoBarWidthSet, change this part
        /// directly. ManulalBarWidthSet reads indices 0 to 3, so a replacement array needs at least
        /// four entries.
        /// </summary>
        public int[] ManualBarWidthBlack
        {
            get
            {
                return manualBarWidthBlack;
            }
            set
            {
                manualBarWidthBlack = value;
            }
        }
        /// <summary>
        /// 򕝒ׁACALedit́hccƕύXAedit2FpɒǉfԂ͉Bĥ
        /// </summary>
        private int[] manualBarWidthWhite = new int[4];

        /// <summary>
        /// White counterpart of ManualBarWidthBlack, with the same live-array and four-entry rules.
        /// </summary>
        public int[] ManualBarWidthWhite
        {
            get
            {
                return manualBarWidthWhite;
            }
            set
            {
                manualBarWidthWhite = value;
            }
        }
        #endregion
		#region RivWPbgAfter1410>RivWPbgfq

		/// <summary>
		/// True for parts created in code, copied from the source on Clone, and set false by the
		/// serialization constructor.
		/// </summary>
		private bool firstArrange = true;
		public bool FirstArrange
		{
			get
			{
				return firstArrange;
			}
			set
			{
				firstArrange = value;
			}
		}
		#endregion
		// 󎚃v^̖OËpCVΎ֐X.
		public string PrinterName = string.Empty;

		/// <summary>
		/// Takes the application resolution, derives the default narrow width and the adjusted
		/// widths, then copies the manual arrays into the base BarWidth values so the first draw
		/// uses them.
		/// </summary>
		public FieldBarcodeCft()
		{
			this.TargetDpi = (int)Program.App_Resulution;
            // Must run before the copies below, because it fills the manual arrays that those
            // lines read.
            this.SetTypeChecngeDefaultBarWidth();
			// ŏ̃f^铮Ƀg[^̘AɍXVAsЂ̑΍.
            this.BarWidthBlack1 = manualBarWidthBlack[0];
            this.BarWidthBlack2 = manualBarWidthBlack[1];
            this.BarWidthBlack3 = manualBarWidthBlack[2];
            this.BarWidthBlack4 = manualBarWidthBlack[3];
            this.BarWidthWhite1 = manualBarWidthWhite[0];
            this.BarWidthWhite2 = manualBarWidthWhite[1];
            this.BarWidthWhite3 = manualBarWidthWhite[2];
            this.BarWidthWhite4 = manualBarWidthWhite[3];
			this.Font.Size = 10;
		}
		/// <summary>
		/// Copies the manual width arrays element by element into this instance's own four-element
		/// arrays, so later edits to the clone's widths leave the source untouched.
		/// </summary>
		protected FieldBarcodeCft(FieldBarcodeCft source) : base(source)
		{
			// hHĐΏۂ̏ꍇr[hƂ̍IɑςP1W
			// P1Wƌȉ̂h
			// 3of9’ȊO ...P1W12bit{}
			// SbgpS[o[Wbg ...P1W4bit{}
			// 3of9 ...P1W12bit{}
			// ITF ...PȂW
			// Code128 ...P1W11bit{}
			// QbJ ...P1W3bit{}

			this._dataType = source.DataType;
			this._emptyMode = source.EmptyMode;
			this._macroEmptyMode = source.MacroEmptyMode;
            this.fixedText = source.FixedText;
            this.macroAns = source.MacroAns;
            this.variableText = source.VariableText;
            this.macroExpression = source.MacroExpression;
			
			this.autoSetting = source.AutoSetting;

            this.autoBarWidthBlack1 = source.autoBarWidthBlack1;
            this.manualBarWidthBlack[0] = source.manualBarWidthBlack[0];
            this.manualBarWidthBlack[1] = source.manualBarWidthBlack[1];
            this.manualBarWidthBlack[2] = source.manualBarWidthBlack[2];
            this.manualBarWidthBlack[3] = source.manualBarWidthBlack[3];
            this.manualBarWidthWhite[0] = source.manualBarWidthWhite[0];
            this.manualBarWidthWhite[1] = source.manualBarWidthWhite[1];
            this.manualBarWidthWhite[2] = source.manualBarWidthWhite[2];
            this.manualBarWidthWhite[3] = source.manualBarWidthWhite[3];
            this.firstArrange = source.firstArrange;
            // The letters are set through their properties after the text fields are copied. A
            // letter that differs from the default A therefore rebuilds Code from the copied text
            // right away.
            this.StartCharType = source.StartCharType;
            this.EndCharType = source.EndCharType;

			this.FrameSizeToCharaSize = source.FrameSizeToCharaSize;
			this.CenterPosition  = source.CenterPosition ;  
		}
		/// <summary>
		/// NŜł
		/// </summary>
		/// <returns></returns>
        public override PartsBase Clone()
		{
			// Returns a new part built by the copy constructor above.
			return new FieldBarcodeCft(this);
		}
		/// <summary>
		/// Vł̃o[WԍԂ܂B
		/// </summary>
		public Version CurrentVersion
		{
			get
			{
				// Written under FieldBarcodeCft_Version. The serialization constructor reads its
				// block only when the stored version is at least 1.0.
				return new Version(1, 0);
			}
		}
		/// <summary>
		/// VAIXBVAC[WGg̎
		/// col * rowsets𓀂܂B
		/// </summary>
		protected FieldBarcodeCft(SerializationInfo info, StreamingContext context) : base(info, context)
		{
			// Below version 1.0 the whole block is skipped, and the fields keep their initializer
			// values.
			if( (Version)info.GetValue( "FieldBarcodeCft_Version" , typeof( Version ) ) >= new Version( 1 , 0 ) )
			{
				#region l
				// Falls back to the configured default font when the stored font name is not among
				// the names Drawing reports.
				bool isExist = false;
				foreach (string name in Drawing.Instance.GetFontNames())
				{
					if (base.Font.Name.Equals(name))
					{
						isExist = true;
						break;
					}
				}
				if( !isExist )
				{
				    // s吶掉
					base.Font.Name = EvvoDex.Core.Common.ConfigSettings.TextFont.DefaultName;
				}
				this._dataType = (DataTypes) info.GetValue( "DataType" , typeof( DataTypes ) );
				this._emptyMode = (EmptyModes) info.GetValue( "EmptyMode" , typeof( EmptyModes ) );
				// Streams without MacroEmptyMode fall back to Confirm instead of failing.
				try
				{
					this._macroEmptyMode = (EmptyModes)info.GetValue("MacroEmptyMode", typeof(EmptyModes));
				}
				catch
				{
					this._macroEmptyMode = EmptyModes.Confirm;
				}
				
				// These text fields are read before the start and stop letters, which depend on
				// them.
				this.macroExpression = (string)info.GetValue( "MacroExpression" , typeof( string ) );

                this.variableText = (string)info.GetValue("VariableText", typeof(string));

				this.macroAns = (string)info.GetValue( "MacroAns" , typeof( string ) );
				this.fixedText = (string)info.GetValue("FixedText", typeof(string));

				this.autoSetting = (bool)info.GetValue("AutoSetting", typeof(bool));

                // The key spelling must stay identical to the one written in GetObjectData.
                this.autoBarWidthBlack1 = (int)info.GetValue("AautoBarWidthBlack1", typeof(int));
                // The stored arrays replace the four-element initial arrays, so their length comes
                // from the stream.
                this.manualBarWidthBlack = (int[])info.GetValue("ManualBarWidthBlack", typeof(int[]));

                this.manualBarWidthWhite = (int[])info.GetValue("ManualBarWidthWhite", typeof(int[]));

				
				// Deserialized parts start with firstArrange false, unlike newly created ones.
				firstArrange = false;

                // VǉiUhXguŖ`oĂjyIzAc[[
                try
                {
                    // When the stored letter differs from A, the setter's UpdateCode rebuilds Code
                    // from the text already loaded. A missing entry leaves the default.
                    this.StartCharType = (NW7Char)info.GetValue("StartCharType", typeof(NW7Char));

                }
                catch
                {
                }
                try
                {
                    this.EndCharType = (NW7Char)info.GetValue("EndCharType", typeof(NW7Char));

                }
                catch
                {
                }

				try
				{
					// A missing entry leaves the flag false.
					this.FrameSizeToCharaSize = (bool)info.GetValue("FrameSizeToCharaSize", typeof(bool)); 
				}
				catch
				{
				}
				#endregion
    		}
		}

		/// <summary>
		/// VAIXBV܂B>
		/// </summary>
		/// <param name="info"></param>
		/// <param name="context"></param>
		[System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityAction.LinkDemand, Flags=System.Security.Permissions.SecurityPermissionFlag.SerializationFormatter)]
		public override void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			// Base data comes first, then the version marker, then this part's keys. Each key must
			// match a read in the serialization constructor.
			base.GetObjectData(info, context);
			info.AddValue( "FieldBarcodeCft_Version" , this.CurrentVersion );

			info.AddValue( "DataType" , this.DataType );
			info.AddValue( "EmptyMode" , this.EmptyMode );
			info.AddValue( "MacroEmptyMode" , this.MacroEmptyMode );
			info.AddValue( "MacroExpression" , MacroExpression );
			info.AddValue( "VariableText" , VariableText );
			info.AddValue( "MacroAns" , MacroAns );
			info.AddValue( "FixedText" , FixedText );
			
			info.AddValue( "AutoSetting" , AutoSetting );

			info.AddValue( "AautoBarWidthBlack1", autoBarWidthBlack1);
            info.AddValue("ManualBarWidthBlack", manualBarWidthBlack);
            info.AddValue("ManualBarWidthWhite", manualBarWidthWhite);
            info.AddValue("StartCharType", StartCharType);
            info.AddValue("EndCharType", EndCharType);
			
			info.AddValue("FrameSizeToCharaSize", FrameSizeToCharaSize);
		}
		/// <summary>
		/// f[^͋󂩂Ԃ܂B
		/// true:f[^ł
		/// </summary>
		/// <returns>true:ŁA</returns>
		public bool IsDataEmpty()
		{
			// A macro counts as empty by its expression, not its answer. Variable data is never
			// reported empty.
			bool ret = false;
			switch (this.DataType)
			{
				case DataTypes.Fix:
					ret = string.IsNullOrEmpty(this.fixedText);
					break;
				case DataTypes.Macro:
					ret = string.IsNullOrEmpty(this.macroExpression);
					break;
				case DataTypes.Variable:
					ret = false;
					break;
			}
			return ret;
		}
		/// <summary>
		/// Õ틋CΏے
		/// </summary>
		/// <remarks>
		/// DataTypegٗLl}N gĶL̏Ԑ𔻒f
		/// Jڂ肳B
		/// MarcoExpression̒Ӂi][RD
		/// </remarks>
		public void MacroPreach()
		{
			// Evaluates on a fresh Expression each call. Any evaluation failure makes the answer
			// "0", and an empty expression gives an empty answer. Either way the result goes
			// through SetCode inside one BeginUpdate and EndUpdate pair.
			BeginUpdate();
			if (!string.IsNullOrEmpty(this.MacroExpression))
			{
				EvvoDex.Template.Common.Expression exp = new EvvoDex.Template.Common.Expression();
				if (FieldNames != null && FieldDatas != null)
				{
					// Resolver xXNX̏[Xp
					exp.FieldNames = new ArrayList(FieldNames);
					exp.FieldDatas = new ArrayList(FieldDatas);
				}
				try
				{
					exp.Expression = this.MacroExpression;
					EasyVariant answer = exp.Answer;
					this.macroAns = answer.TextValue;
				}
				catch
				{
					this.macroAns = "0";
				}
			}
			else
			{
				this.macroAns = string.Empty;
			}

			// P̏ꍇOƂ܂B
			SetCode(this.macroAns);

			EndUpdate(true);
		}

		/// <summary>
		/// vpeB\[XɃZbg
		/// łAȉpeB
		/// fixedText
		/// macroAns
		/// variableText
		/// Ńpeȁ[kȂB
		/// </summary>
		/// <param name="strCode">Code̒lɂȂZbgi=QbJłꍇ́A[klΏۂɂȂANLłȂ񂪌Œ蕶ygtHɓ͂Ă邱dj</param>
		private void SetCode(string strCode)
		{
			// The raw text is validated before the Nw7 letters are added, so IsValidCode's letter
			// check never sees them. Example: start A, stop B and text 12345 give Code A12345B.
			if (this.IsValidCode(strCode))
			{
				// hHJECilΏۂ̏ꍇr[hƂ̍IɑςP1Wmy
				// hHJECilΏۂ̏ꍇr[hƂ̍IɑςP1W
				if( this.BarcodeType == BarcodeTypes.Nw7)
				{
                    strCode = StartCharType.ToString() + strCode + EndCharType.ToString();
				}
				// Code and Code128Code are replaced together and only on change. A valid text
				// leaves IsCodeError as it is.
				if (strCode != this.Code)
				{
					this.Code = strCode;
					this.Code128Code = BarcodeFunctions.TextToCode128Chara(strCode);
				}
			}
			else
			{
				// Invalid text clears both codes and raises IsCodeError.
				if (this.Code != string.Empty)
				{
					this.Code = string.Empty;
					this.Code128Code = BarcodeFunctions.TextToCode128Chara(string.Empty);
				}
				IsCodeError = true;
			}
		}
		public bool IsValidCode(string strCode)
		{
			// Checks run in order: the maximum length for Code128 and Ean128, then no letters for
			// Nw7, then the range check. The table is indexed by (int)BarcodeType, so entry order
			// follows the enum numbering.
			if (this.BarcodeType == BarcodeTypes.Code128 || this.BarcodeType == BarcodeTypes.Ean128)
			{
				if (strCode.Length > barCodeIputInfo[(int)BarcodeType].maxCodeLen)
					return false;
			}

			if ( this.BarcodeType == BarcodeTypes.Nw7)
			{
				foreach (char c in strCode)
				{
					if( char.IsLetter(c) )
					{
						return false; 
					}
				}
			}

			// SbgpS[o[sśꍇ͕sͲ邽߂Œ蕶Ɠɔ菈ݒ
			// F[U[dl
			// SbgpS[o[sśꍇ͕sɂȂͲC[W

			// F[U[

			// sšA܂͏ꍇ́AꋗgńnbVɓoĂ̂ł
			if (this.DataType != DataTypes.Fix || (int)this.BarcodeType >= barCodeIputInfo.Length)
			{
				return true;
			}

			// Ŵ
			int length = strCode.Length;
			// Example: with minCodeLen 12 and maxCodeLen 13, texts of 12 or 13 characters pass and
			// 11 characters fail.
			if (barCodeIputInfo[(int)this.BarcodeType].minCodeLen <= length &&
			   length <= barCodeIputInfo[(int)this.BarcodeType].maxCodeLen)
			{
				return true;
			}

			return false;
		}

		public void UpdateDrawParam()
		{
			
			// Builds the adjust parameters from the common settings only when the adjuster reports
			// each feature enabled, otherwise using 0 and false. EndUpdate repaints only when a
			// width changed.
			bool fRepaint = false;

			BeginUpdate();
            if (autoSetting)
            {
                BarcodePropertyAdjuster.AutoBarAdjustParam param;
                if (BarcodePropertyAdjuster.GetBarAdjustEnable())
                {
                    param.adjustValue = Program.ComSetting.BarcodeAdjust;
                }
                else
                {
                    param.adjustValue = 0;
                }

                if (BarcodePropertyAdjuster.GetUseHighQualityPaperEnable())
                {
                    param.useHighQualityPaper = Program.ComSetting.UseHighQualityPaper;
                }
                else
                {
                    param.useHighQualityPaper = false;
                }

                fRepaint = UpdateDrawParam(param);
            }
            else
            {
                fRepaint = ManulalBarWidthSet();
            }
            EndUpdate(fRepaint);
		}

		internal bool UpdateDrawParam( BarcodePropertyAdjuster.AutoBarAdjustParam autoBarAdjustParam )
		{
			bool fRepaint = false;

			// Branches on autoSetting again, so it can be called directly with prepared
			// parameters.
			if (autoSetting)
			{
				fRepaint = AutoBarWidthSet(autoBarAdjustParam);
			}
			else
			{
				fRepaint = ManulalBarWidthSet();
			}

			return fRepaint;
		}

		/// <summary>
		/// Asks a new BarcodePropertyAdjuster for four black and four white widths, based on bar
		/// type, TargetDpi and AutoBarWidthBlack1. The adjust value and paper flag are read from
		/// the common settings. Returns true when any width changed, or when the adjuster fails; in
		/// that case IsCodeError is set and the widths stay as they were.
		/// </summary>
		public bool AutoBarWidthSet(BarcodePropertyAdjuster.AutoBarAdjustParam autoBarAdjustParam)
		{
			int[] barWidwhBlack;
			int[] barWidwhWhite;
			BarcodePropertyAdjuster workAdj = null;
			bool ret = false;
			workAdj = new BarcodePropertyAdjuster();
			workAdj.BarTypeID = (uint)this.BarcodeType;
			workAdj.Resulution = (uint)this.TargetDpi;
			workAdj.Black1 = (uint)this.autoBarWidthBlack1 ;
            // v^ύXvAv^ݒfɂnrCAϑlɕς牺.
            // (v^[Xȉ̂͗pӂĂȂ蒠Œv$hD)
            if (PrinterName != string.Empty && BarcodePropertyAdjuster.PrinterName != PrinterName)
            {
                BarcodePropertyAdjuster.PrinterName = PrinterName;
            }

            if (BarcodePropertyAdjuster.GetBarAdjustEnable())
            {
                workAdj.AdjustValue = Program.ComSetting.BarcodeAdjust;
            }
            else
            {
                workAdj.AdjustValue = 0;
            }

            if (BarcodePropertyAdjuster.GetUseHighQualityPaperEnable())
            {
                workAdj.UseHighQualityPaper = Program.ComSetting.UseHighQualityPaper;
            }
            else
            {
                workAdj.UseHighQualityPaper = false;
            }

			if( false == workAdj.GetBarcodeWidth( out barWidwhBlack , out barWidwhWhite ) )
			{
				IsCodeError = true;
				ret = true;
			}
			else
			{
				if( base.BarWidthBlack1 != barWidwhBlack[ 0 ] )
				{
					base.BarWidthBlack1 = barWidwhBlack[ 0 ];
					ret = true;
				}
				// Only index 0 of each manual array mirrors the computed widths, so turning
				// AutoSetting off keeps the computed narrow bars.
				if( this.ManualBarWidthBlack[0] != barWidwhBlack[ 0 ])
				{
					this.ManualBarWidthBlack[0] = barWidwhBlack[ 0 ];
					ret = true;
				}
				if( base.BarWidthBlack2 != barWidwhBlack[ 1 ] )
				{
					base.BarWidthBlack2 = barWidwhBlack[ 1 ];
					ret = true;
				}
				if( base.BarWidthBlack3 != barWidwhBlack[ 2 ] )
				{
					base.BarWidthBlack3 = barWidwhBlack[ 2 ];
					ret = true;
				}
				if( base.BarWidthBlack4 != barWidwhBlack[ 3 ] )
				{
					base.BarWidthBlack4 = barWidwhBlack[ 3 ];
					ret = true;
				}
				if( base.BarWidthWhite1 != barWidwhWhite[ 0 ] )
				{
					base.BarWidthWhite1 = barWidwhWhite[ 0 ];
					ret = true;
				}
				if( this.ManualBarWidthWhite[0] != barWidwhWhite[ 0 ])
				{
					this.ManualBarWidthWhite[0] = barWidwhWhite[ 0 ];
					ret = true;
				}
				if( base.BarWidthWhite2 != barWidwhWhite[ 1 ] )
				{
					base.BarWidthWhite2 = barWidwhWhite[ 1 ];
					ret = true;
				}
				if( base.BarWidthWhite3 != barWidwhWhite[ 2 ] )
				{
					base.BarWidthWhite3 = barWidwhWhite[ 2 ];
					ret = true;
				}
				if( base.BarWidthWhite4 != barWidwhWhite[ 3 ] )
				{
					base.BarWidthWhite4 = barWidwhWhite[ 3 ];
					ret = true;
				}
			}
			return ret;
		}

		/// <summary>
		/// Copies the four manual black and four white widths to the base. Returns true if any of
		/// them differed.
		/// </summary>
		public bool ManulalBarWidthSet()
		{
			bool ret = false;

			if( base.BarWidthBlack1 != this.ManualBarWidthBlack[0])
			{
				base.BarWidthBlack1 = this.ManualBarWidthBlack[0];
				ret = true;
			}
			if( base.BarWidthBlack2 != this.ManualBarWidthBlack[1])
			{
				base.BarWidthBlack2 = this.ManualBarWidthBlack[1];
				ret = true;
			}
			if( base.BarWidthBlack3 != this.ManualBarWidthBlack[2])
			{
				base.BarWidthBlack3 = this.ManualBarWidthBlack[2];
				ret = true;
			}
			if( base.BarWidthBlack4 != this.ManualBarWidthBlack[3])
			{
				base.BarWidthBlack4 = this.ManualBarWidthBlack[3];
				ret = true;
			}
			if( base.BarWidthWhite1 != this.ManualBarWidthWhite[0])
			{
				base.BarWidthWhite1 = this.ManualBarWidthWhite[0];
				ret = true;
			}
			if( base.BarWidthWhite2 != this.ManualBarWidthWhite[1])
			{
				base.BarWidthWhite2 = this.ManualBarWidthWhite[1];
				ret = true;
			}
			if( base.BarWidthWhite3 != this.ManualBarWidthWhite[2])
			{
				base.BarWidthWhite3 = this.ManualBarWidthWhite[2];
				ret = true;
			}
			if( base.BarWidthWhite4 != this.ManualBarWidthWhite[3])
			{
				base.BarWidthWhite4 = this.ManualBarWidthWhite[3];
				ret = true;
			}
			return ret;
		}

		public bool isValidChar(char inputChar, int nowLength, int selectionLength)
		{
			// Filters one keystroke. Control characters always pass, and non-digits are refused
			// for digits-only types. Any other character is refused once nowLength reaches
			// maxCodeLen and nothing is selected to be replaced. Example: with maxCodeLen 13 and
			// 13 characters typed, a digit is refused unless selectionLength is above 0.
			bool ret = true;

			// Pɐ̂
			if (barCodeIputInfo[(int)BarcodeType].numericOnly &&		// ́isɂ̂݁I
				!char.IsDigit(inputChar) &&								// isȂicȂȂj
				!char.IsControl(inputChar))								// ȊOicȂȂj
			{
				ret = false;
			}


			// ڐł͏bȂ
			if (ret
				&& !char.IsControl(inputChar)							// ȊO
				&& nowLength >= barCodeIputInfo[(int)this.BarcodeType].maxCodeLen	// ͉
				&& selectionLength == 0)								// ㏑ĂȂ
			{
				ret = false;
			}

			return ret;
		}

		public void UpdateCode()
		{
			// Rebuilds Code from the text DataType selects. Macro uses the stored answer without
			// re-evaluating it.
			BeginUpdate();
			switch (this.DataType)
			{
				case DataTypes.Variable:
					this.SetCode(this.VariableText);
					break;
				case DataTypes.Fix:
					this.SetCode(this.FixedText);
					break;
				case DataTypes.Macro:
					this.SetCode(this.MacroAns);
					break;
				default:
					break;
			}
			EndUpdate(true);
		}

		public override void Render(object drawingObject)
		{
			// Before drawing, this pushes the ITF margin to the base and optionally snaps Bounds
			// to DefaultSize. It skips drawing for empty Macro or Variable data.
			if( this.BarcodeType == BarcodeTypes.Itf )
			{
                // isModifiedAvoidance is raised only around the margin assignment, then restored
                // to its previous value.
                bool old = AppShareCommand.isModifiedAvoidance;
                AppShareCommand.isModifiedAvoidance = true;
			    base.ItfMarginRatio = this.ItfFrameMarginRatio;
                AppShareCommand.isModifiedAvoidance = old;
			}
            if (this.FrameSizeToCharaSize)
            {
                // [U[: VAՁwڍׁE[U[}j
                // ʂ蓮ۂA[U[őSC[V[g𒆎~Ԃɂ邱gɂȂĂB
                // ICffBbgaݎ~Ԃł͍Ŋmۂ̂邽߂łB
                // ۂ[gɂĐQDOtHg𓮂Ƃ͖݂ĂȂ̂ł_̂݁B
                // 
                // (100709-2)
                // ၵ˂顫wXSETNAon
                // [U[FnbV啶񎞂FPɕFՁiOɕނĂ݂悤JjB
                // ڍׂ͋ɗpȃoO\ȂߏȗB
                //
                // 
                PropertyManager.UndoFontFlag = false;
                // Resizing happens only when both DefaultSize dimensions are non-zero and either
                // one differs from Bounds by at least 0.001. The X and Y of Bounds are kept.
                if (DefaultSize.Width != 0)
                {
                    if (DefaultSize.Height != 0)
                    {
                        bool oldMode = EvvoDex.Template.Common.AppShareCommand.isModifiedAvoidance;
                        // The finally block restores isModifiedAvoidance even if assigning Bounds
                        // throws.
                        try
                        {
                            EvvoDex.Template.Common.AppShareCommand.isModifiedAvoidance = true;
                            RectD rect = this.Bounds;
                            rect.Width = this.DefaultSize.Width;
                            rect.Height = this.DefaultSize.Height;
                            
                            if (Math.Abs(Bounds.Width - rect.Width) >= 0.001 ||
							   Math.Abs(Bounds.Height - rect.Height) >= 0.001 )
                            {  
                                Bounds = rect;
                            }
                        }
                        finally
                        {
                            EvvoDex.Template.Common.AppShareCommand.isModifiedAvoidance = oldMode;
                        }
                    }
                }
                
                // UndoFontFlag is set back to true, not to whatever value it had earlier.
                PropertyManager.UndoFontFlag = true;
            }
			if( this.Code128CodeEnabled )
			{
				// Empty fixed text still draws but is marked as an error. Empty macro or variable
				// data returns without drawing.
				if (DataTypes.Fix == this.DataType)
				{
					if (IsCodeError == false && string.Empty == this.fixedText)
					{
						IsCodeError = true;
					}
				}
				else if (DataTypes.Macro == this.DataType)
				{
					if (string.Empty == this.macroExpression ||
						string.Empty == this.macroAns)
					{
						return;
					}
				}
				else if (DataTypes.Variable == this.DataType)
				{
					if (string.Empty == this.variableText)
					{
						return;
					}
				}
			}
			base.Render (drawingObject);
		}

		// R}h XpbVł̉𑜓𕪊ɕύX{  
		internal bool ChangeResulution(double newResulution)
		{
			bool ret = false;

			// The ratio must be taken before TargetDpi is overwritten. Each width is rounded half
			// away from zero and kept at least 1. Example: 1200 to 300 dpi gives 0.25; 15 becomes
			// 4 (3.75), 2 becomes 1 (0.5 rounds up), and 1 becomes 1 after the floor.
			double reMat = newResulution / TargetDpi;
			// The cast drops any fractional part of the new resolution.
			this.TargetDpi = (int)newResulution;
			int workInt;
			workInt = System.Convert.ToInt32(Math.Round(this.AutoBarWidthBlack1 * reMat, 0, MidpointRounding.AwayFromZero));
			if (workInt < 1)
			{
				workInt = 1;
			}
			if (workInt != this.AutoBarWidthBlack1)
			{
				this.AutoBarWidthBlack1 = workInt;
				ret = true;
			}

			// Only the stored widths change here. The base BarWidth values follow at the next
			// ManulalBarWidthSet or AutoBarWidthSet.
			for (int i = 0; i < ManualBarWidthBlack.Length; i++)
			{
				workInt = System.Convert.ToInt32(Math.Round(ManualBarWidthBlack[i] * reMat, 0, MidpointRounding.AwayFromZero));
				if (workInt < 1)
				{
					workInt = 1;
				}
				if (workInt != this.ManualBarWidthBlack[i])
				{
					this.ManualBarWidthBlack[i] = workInt;
					ret = true;
				}
			}
			for (int i = 0; i < ManualBarWidthWhite.Length; i++)
			{
				workInt = System.Convert.ToInt32(Math.Round(ManualBarWidthWhite[i] * reMat, 0, MidpointRounding.AwayFromZero));
				if (workInt < 1)
				{
					workInt = 1;
				}
				if (workInt != this.ManualBarWidthWhite[i])
				{
					this.ManualBarWidthWhite[i] = workInt;
					ret = true;
				}
			}
			return ret;
		}

		// md[ύXiR}hXp^ʁjiRbZ[WHbgjύXiiغޗUc^ʁj 
		internal void SetDefaultBarWidth( int narrow )
		{
			// Clamps the width to 1 and seeds AutoBarWidthBlack1, then lets the adjuster compute
			// all widths. The resulting base widths are then copied into both manual arrays, so
			// manual mode starts from the same values.
			if( narrow < 1 )
			{
				narrow = 1;
			}
            autoBarWidthBlack1 = narrow;  
            BarcodePropertyAdjuster.AutoBarAdjustParam param;
            if (BarcodePropertyAdjuster.GetBarAdjustEnable())
            {
                param.adjustValue = Program.ComSetting.BarcodeAdjust;
            }
            else
            {
                param.adjustValue = 0;
            }

            if (BarcodePropertyAdjuster.GetUseHighQualityPaperEnable())
            {
                param.useHighQualityPaper = Program.ComSetting.UseHighQualityPaper;
            }
            else
            {
                param.useHighQualityPaper = false;
            }

            AutoBarWidthSet(param);

            this.manualBarWidthBlack[0] = this.BarWidthBlack1;
            this.manualBarWidthBlack[1] = this.BarWidthBlack2;
            this.manualBarWidthBlack[2] = this.BarWidthBlack3;
            this.manualBarWidthBlack[3] = this.BarWidthBlack4;
            this.manualBarWidthWhite[0] = this.BarWidthWhite1;
            this.manualBarWidthWhite[1] = this.BarWidthWhite2;
            this.manualBarWidthWhite[2] = this.BarWidthWhite3;
            this.manualBarWidthWhite[3] = this.BarWidthWhite4;
		}
		// opB ^[Ꭶ̎SWtHg̍Ĕ z.
        internal void SetTypeChecngeDefaultBarWidth()
        {
                // Resets TargetDpi to the application resolution and converts narow_mm to dots at
                // 25.4 mm per inch, truncating. At 600 dpi, 0.33 × 600 / 25.4 ≈ 7.8 gives 7.
                TargetDpi = ( int )Program.App_Resulution;
                int narrow;
                narrow = ( int )( narow_mm * TargetDpi / (decimal)25.4 );
                if( narrow < 1 )
                {
                    narrow = 1;
                }
                this.SetDefaultBarWidth( narrow );
        }

		public void UpdateData(string data)
		{

		}

		/// <summary>
		/// LED Editţ\FL2.̃ZeẴo̕C0.04mm̕ɂB
		/// Tn{QWĂ₵avC.
		/// </summary>
		internal void CenterAdjust()
		{
			// Runs only when CenterPosition has non-zero X and Y and its center differs from the
			// center of Bounds. With equal sizes it just records the current Bounds as the new
			// CenterPosition. With different sizes it first moves Bounds by the center offset,
			// then adds half the size differences.
			if( CenterPosition.X != 0 && CenterPosition.Y != 0 )
			{
				double widthDiff	= this.Bounds.Center.X - CenterPosition.Center.X;
				double heightDiff	= this.Bounds.Center.Y - CenterPosition.Center.Y;

				if( widthDiff != 0 || heightDiff != 0 )
				{
					RectD nowRt = this.Bounds;
					if( this.Bounds.Width != CenterPosition.Width
						|| this.Bounds.Height != CenterPosition.Height )
					{
						nowRt.X -= widthDiff;
						nowRt.Y -= heightDiff;

						nowRt.Y += ((this.Bounds.Width - CenterPosition.Width) / 2);
						nowRt.X += ((this.Bounds.Height - CenterPosition.Height) / 2);
						this.Bounds = nowRt;
					}
					else
					{
						this.CenterPosition = nowRt;
					}
				}
			}
		}

		// FLed3.7レGxgpɕύX̂ŁAڕW9mmɂ̂ŖÕIɏꏏ
		public static BarcodeIputInfo[] barCodeIputInfo =
		{
			new BarcodeIputInfo(7,  8, true),	//JAN8
			new BarcodeIputInfo(12, 13, true),	//JAN13
			new BarcodeIputInfo(11, 12, true),	//UPCA
			new BarcodeIputInfo( 6,  7, true),	//UPCE 
			new BarcodeIputInfo( 3, 32767, false),		//Codabar
			new BarcodeIputInfo( 1, 128, true),			//ITF
			new BarcodeIputInfo( 1, 32767, false),			//Code39
			new BarcodeIputInfo( 1, 128, false),			//Col4State
			new BarcodeIputInfo( 1, 128, false),			//RowMatrix
		};

		/// <summary>
		/// Static, so a value set through ItfFrameMarginRatio on one part is shared by all
		/// instances.
		/// </summary>
		private static double _itfMarginRatio = 10;

	}
	#endregion
}
