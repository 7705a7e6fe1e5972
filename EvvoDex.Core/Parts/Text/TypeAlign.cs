/*
 * Lays out a text string along a chosen path: an arc, a full circle, a straight or bent line, or a
 * cubic Bézier curve. It also keeps each character's position, angle and the shape's bounds in
 * step with that path. AlignData holds the path geometry for the current AlignStyle.
 * MakeAlignCurveData fills it with defaults sized from the text, MakeCharacterInfo spaces the
 * characters along it, and UpdatePartsBounds turns the rotated character boxes into the shape's
 * bounds and BasePoint offset. The resize handlers reshape AlignData from a dragged handle and
 * rerun that chain through UpdatePartsData. Characters are only laid out once MakeAlignCurveData
 * has set _isAlignCurve, so plain property setters never move them.
 */
using System;
using System.Security.Permissions;
using System.Runtime.Serialization;

using EvvoDex.Core.Common;
using EvvoDex.Core.Parts;

namespace EvvoDex.Core.Parts.Text {

	/// <summary>
	/// Text shape whose characters follow a path. All three constructors call checkProtectState
	/// first, so no instance can be created, copied or deserialized while the licence flag is off.
	/// </summary>
	[Serializable]
	public class TypeAlign : TypeAlignBase {
		#region Private Methods

		/// <summary>
		/// Throws NotSupportedException unless ProtectKeys.License.TypeAlign is true. Each
		/// constructor calls it before touching any state, so a disabled licence stops construction
		/// entirely instead of leaving a half-built object.
		/// </summary>
		private void checkProtectState() {
			if (!ProtectKeys.License.TypeAlign) {
				throw new System.NotSupportedException("This feature has not been released for protection.");
			}
		}
  #endregion


		#region Public Properties
		/// <summary>
		/// Starts true for a new instance. The deserialization constructor sets it false, and Copy
		/// and the copy constructor take the source's value.
		/// </summary>
		private bool			_empty = true;
		public bool				Empty {
			get { return _empty; }
			set { _empty = value; }
		}

		/// <summary>
		/// Gate for UpdateCharacterInfo. While false, character layout is skipped. Only
		/// MakeAlignCurveData sets it to true, after it has built the default path.
		/// </summary>
		private bool			_isAlignCurve = false;
		public bool				IsAlignCurve {
			get { return _isAlignCurve; }
			set { _isAlignCurve = value; }
		}

		/// <summary>
		/// Size paired with the current Bounds top-left to form InnerBounds.
		/// </summary>
		private SizeD			_innerSize = SizeD.Empty;
		/// <summary>
		/// Returns a rectangle at the shape's top-left corner with the stored inner size,
		/// independent of the outer Bounds size.
		/// </summary>
		public RectD			InnerBounds {
			get {
				return new RectD( Bounds.TopLeft, _innerSize );
			}
		}

	  /// <summary>
	  /// 矩形を取得/設定します。( 図形基底 )
	  /// </summary>
	  /// <value>図形の矩形</value>
	  public override RectD Bounds {
				// Passes straight through to the base bounds.
				get { return base.Bounds; }
				// A change is wrapped in BeginUpdate/EndUpdate so the base can batch
				// notifications. Assigning an equal rectangle does nothing, not even an update
				// cycle.
				set {
					if ( value != base.Bounds ) {
						base.BeginUpdate();
						base.Bounds = value;
						base.EndUpdate();
					}
				}
			}

		/// <summary>
		/// The string lives in the base TextText object. This property only forwards to it, with a
		/// null check and a change check.
		/// </summary>
		public override string Text {
			get { return TextText.Text; }
			set {
				// Null is rejected. Use an empty string to clear the text.
				if ( value == null ) { throw new ArgumentNullException(); }
				if ( value != TextText.Text ) {
					base.BeginUpdate();
					TextText.Text = value;
					base. EndUpdate();
				}
			}
		}

		/// <summary>
		/// The font owned by this shape. Its Changing, ChangingCancel and Changed events are wired
		/// to this shape's handlers, in the constructor and whenever the font is swapped.
		/// </summary>
		private TextFont _font = new TextFont();
		public override TextFont Font {
			get { return _font; }
			set {
				if ( value == null ) { throw new ArgumentNullException(); }
				// Comparison is by reference, so assigning the same font object again does nothing
				// even if its fields changed.
				if ( value != _font ) {
					base.BeginUpdate();
					// Detaches handlers from the outgoing font before replacing it, so that font
					// no longer notifies this shape.
					_font.Changing -= Changing_EventHandler;
					_font.ChangingCancel -= ChangingCancel_EventHandler;
					_font.Changed -= Changed_EventHandler;
					bool rebuild = false;
					// Size, name and style are compared before _font is overwritten. Only these
					// three trigger a relayout, because they change glyph metrics. A change
					// limited to other font settings keeps the current character positions.
					if ( _font.Size != value.Size ) { rebuild = true; }
					if ( _font.Name != value.Name ) { rebuild = true; }
					if ( _font.Style != value.Style ) { rebuild = true; }
					_font = value;
					_font.Changing += Changing_EventHandler;
					_font.ChangingCancel += ChangingCancel_EventHandler;
					_font.Changed += Changed_EventHandler;
					// A rebuild recomputes characters along the existing path, then recomputes
					// bounds and BasePoint. UpdateCharacterInfo does nothing until _isAlignCurve
					// is set.
					if ( rebuild ) {
						UpdateCharacterInfo();
						UpdatePartsBounds( _charDir );
					}
					base.EndUpdate();
				}
			}
		}

		/// <summary>
		/// Selects the path shape and decides which MakeAlignCurveData*, MakeCharacterInfo* and
		/// Resize* branch runs. Setting it does not rebuild AlignData; TypalStyleChanged(true, ...)
		/// or Reconstruct must follow for the new style to take effect.
		/// </summary>
		private AlignStyle		_alignStyle = AlignStyle.ArcDown;
		public AlignStyle		AlignStyle {
			get { return _alignStyle; }
			set {
				if ( value != _alignStyle ) {
					base.BeginUpdate();
					_alignStyle = value;
					base.EndUpdate();
				}
			}
		}

		/// <summary>
		/// When Up, each character keeps its path angle in the bounds calculation. Any other value
		/// treats characters as unrotated when measuring. Like the other setters, changing it does
		/// not relayout by itself.
		/// </summary>
		private TypeAlignCharacterDirection		_charDir = TypeAlignCharacterDirection.Up;
		public TypeAlignCharacterDirection		CharDir {
			get { return _charDir; }
			set {
				if ( value != _charDir ) {
					base.BeginUpdate();
					_charDir = value;
					base.EndUpdate();
				}
			}
		}

		/// <summary>
		/// Offset from the shape's top-left to the origin of AlignData's coordinate space.
		/// UpdatePartsBounds sets it to the negated top-left of the characters' union box, and the
		/// resize code adds it to Bounds.Location to turn AlignData into absolute points.
		/// </summary>
		private PointD			_basePoint = PointD.Empty;
		public PointD			BasePoint {
			get { return _basePoint; }
			set {
				if ( value != _basePoint ) {
					base.BeginUpdate();
					_basePoint = value;
					base.EndUpdate();
				}
			}
		}

		/// <summary>
		/// Always exactly four points. The array object is never replaced; the setter copies
		/// elements into it. For arcs and circles: [0] is the ellipse box's top-left, [1] its width
		/// and height, [2] the start (X) and end (Y) angles, and [3].X a direction flag. For lines:
		/// the path's points. For curves: the four Bézier points.
		/// </summary>
		private PointD[]		_alignData = new PointD[4] { PointD.Empty, PointD.Empty, PointD.Empty, PointD.Empty };
		public PointD[]			AlignData {
			get { return _alignData; }
			set {
				// The reference check only skips self-assignment. Any other array has its first
				// four elements copied in, so a caller's array is never stored and must have at
				// least four entries.
				if ( value != _alignData ) {
					base.BeginUpdate();
					_alignData[0] = value[0];
					_alignData[1] = value[1];
					_alignData[2] = value[2];
					_alignData[3] = value[3];
					base.EndUpdate();
				}
			}
		}

		/// <summary>
		/// One entry per laid-out character, holding its box and rotation angle. It is filled by
		/// UpdateCharacterInfo and read by bounds measurement and rendering.
		/// </summary>
		private CollectionBase<CharacterInfo> _characterInfos = new CollectionBase<CharacterInfo>();
		public CollectionBase<CharacterInfo> CharacterInfos {
			get { return _characterInfos; }
			set {
				if ( value == null) { throw new ArgumentNullException(); }
				base.BeginUpdate();
				// The outgoing collection is emptied before the new one is stored. Any other
				// reference a caller still holds to the old collection will see it cleared.
				if (_characterInfos != null) {
					_characterInfos.Clear();
				}
				_characterInfos = value;
				base.EndUpdate();
			}
		}

		/// <summary>
		/// Gives the shape's natural size. When characters are laid out, this is the union of their
		/// rotated boxes. Otherwise it is the base default, or a font-size-based estimate when that
		/// default has a zero dimension.
		/// </summary>
		public override SizeD DefaultSize {
			get {
				SizeD size = base.DefaultSize;
				// Fallback estimate: one font-size square per character. For example, "ABC" at
				// size 12 gives 36 by 12.
				if ( size.Width == 0 || size.Height == 0 ) {
					size.Height = Font.Size;
					size.Width = 0;
					int row = 0;
					while ( row < Text.Length ) {
						int step = 1;
						// A run of consecutive surrogate code units advances as one character, so
						// a pair counts once in the width.
						if ( char.IsSurrogate( Text, row ) ) {
							int next = row + 1;
							while ( next < Text.Length && char.IsSurrogate( Text, next ) ) {
								next++;
							}
							step = next - row;
						}
						size.Width += Font.Size;
						row += step;
					}
				}
				// Laid-out characters override any earlier estimate. The one-element array means
				// per-character boxes are stored only when there is a single character; for longer
				// text only the union size is used.
				if ( _characterInfos != null && _characterInfos.Count > 0 ) {
					RectD[] charBounds = new RectD[1];
					size = GetTypeAlignSize( _characterInfos, ref charBounds );
				}
				return size;
			}
		}
		#endregion

		#region New and Disable
		/// <summary>
		/// Sets the default style (ArcDown, not yet curved, empty) and subscribes to the initial
		/// font's events.
		/// </summary>
		public TypeAlign() {
			checkProtectState();
			_empty = true;
			_isAlignCurve = false;
			_innerSize = SizeD.Empty;
			_alignStyle = AlignStyle.ArcDown;
			_font.Changing += Changing_EventHandler;
			_font.ChangingCancel += ChangingCancel_EventHandler;
			_font.Changed += Changed_EventHandler;
		}
		#endregion

		#region Copy Constructor
		/// <summary>
		/// Builds a deep copy for Clone. Font settings are copied field by field into this
		/// instance's own font object instead of sharing the source's, and stroke, fill, frame and
		/// shadow are taken through Clone().
		/// </summary>
		protected TypeAlign( TypeAlign source ) : base( source ) {
			checkProtectState();
			AttachChild(_font);
			Empty = source.Empty;
			IsAlignCurve = source.IsAlignCurve;
			// Copy Text
			Text = source.Text;
			// Copy Font
			Font.Name = source.Font.Name;
			Font.Unit = source.Font.Unit;
			Font.Size = source.Font.Size;
			Font.Style = source.Font.Style;
			Font.StretchX = source.Font.StretchX;
			Font.StretchY = source.Font.StretchY;
			Font.Stroke = source.Font.Stroke.Clone();
			Font.Fill = source.Font.Fill.Clone();
			// Copy TextText
			TextText.Text = source.TextText.Text;// フォント書式(ItemStyle)も合わせてコピー
			
			// Copy Frame
			Frame = source.Frame.Clone();
			
			// Copy Shadow
			Shadow = source.Shadow.Clone();
			
			// Bounds are assigned after text, font and frame so the final rectangle is the
			// source's own, not one derived from the copied content.
			Bounds = source.Bounds;
			
			AlignStyle = source.AlignStyle;
			CharDir = source.CharDir;
			BasePoint = source.BasePoint;
			// The setter copies four empty points into the existing array, then Array.Copy
			// overwrites them through the getter with the source values, so this instance keeps
			// its own array.
			AlignData = new PointD[source.AlignData.Length];
			Array.Copy( source.AlignData, AlignData, source.AlignData.Length );
			// Copies the source's character layout as is, so the clone renders identically without
			// recomputing positions.
			CharacterInfos.Copy( source.CharacterInfos );
		}
		#endregion

		#region Public Methods
		public override PartsBase Clone() {
			return new TypeAlign( this );
		}

		/// <summary>
		/// Copies the TypeAlign state of another instance into this one inside a single update
		/// batch. Any other type raises InvalidCastException.
		/// </summary>
		public override void Copy( object sender ) {
			TypeAlign source = sender as TypeAlign;
			if ( source == null ) { throw new InvalidCastException(); }
			base.BeginUpdate();
			// The base part is copied first. The TypeAlign-specific values below then overwrite
			// anything it set.
			base.Copy( source );
			// Copy Text
			Empty = source.Empty;
			IsAlignCurve = source.IsAlignCurve;
			Text = source.Text;
			Bounds = source.Bounds;
			AlignStyle = source.AlignStyle;
			CharDir = source.CharDir;
			BasePoint = source.BasePoint;
			AlignData = new PointD[source.AlignData.Length];
			Array.Copy( source.AlignData, AlignData, source.AlignData.Length );
			CharacterInfos.Copy( source.CharacterInfos );
			// Character layout is copied, not recomputed, so AlignData and CharacterInfos stay
			// exactly as in the source.
			base.EndUpdate( false );
		}


		/// <summary>
		/// 現在のバージョンを取得します。
		/// </summary>
		/// <value>
		/// 現在の図形バージョンを<see cref="System.Version"/>で返します。
		/// </value>
		public Version CurrentVersion {
			// Written as TypeAlign_Version by GetObjectData. The deserialization constructor reads
			// fields only when the stored version is at least 1.0.
			get {
				return new Version( 1, 0 );
			}
		}

		#endregion

		#region Serialization

		//-------------------------------------------------------------------------
		/// <summary>
		///	逆シリアル化用 Constructor
		/// </summary>
		/// <param name="info"></param>
		/// <param name="context"></param>
		//-------------------------------------------------------------------------
		protected TypeAlign( SerializationInfo info, StreamingContext context ) : base( info, context ) {
			// Values are read under the same keys GetObjectData writes. Characters are read from
			// CharacterInfos_Item-1 up to the stored count, since the item keys are 1-based.
			checkProtectState();
			try {
				Version version = (Version)info.GetValue( "TypeAlign_Version", typeof( Version ) );
				if (version >= new Version(1, 0)) {
					// Empty is not stored in the stream. Any deserialized shape is treated as
					// non-empty.
					Empty = false;
					IsAlignCurve = (bool)info.GetValue( "IsAlignCurve", typeof( bool ) );

					// Bounds are stored under the key TypalBounds, not the base name, so they do
					// not clash with the base class's own entries.
					Bounds = (RectD)info.GetValue( "TypalBounds", typeof( RectD ) );

					AlignStyle = (AlignStyle)info.GetValue( "AlignStyle", typeof( AlignStyle ) );
					CharDir = (TypeAlignCharacterDirection)info.GetValue( "CharDir", typeof( TypeAlignCharacterDirection ) );
					BasePoint = (PointD)info.GetValue( "BasePoint", typeof( PointD ) );
					// Assigned element by element through the getter, filling the existing
					// four-point array in place.
					AlignData[0] = (PointD)info.GetValue( "AlignData_0", typeof( PointD ) );
					AlignData[1] = (PointD)info.GetValue( "AlignData_1", typeof( PointD ) );
					AlignData[2] = (PointD)info.GetValue( "AlignData_2", typeof( PointD ) );
					AlignData[3] = (PointD)info.GetValue( "AlignData_3", typeof( PointD ) );

					int count = (int)info.GetValue( "CharacterInfos_Count", typeof( int ) );
					// Item
					for (int i = 0;i < count;i++) {
						CharacterInfos.Add( (CharacterInfo)info.GetValue( string.Format( "CharacterInfos_Item-{0}", i + 1 ), typeof( CharacterInfo ) ) );
					}
				}
			}
			catch (SerializationException e) {
				// Logs the reason and rethrows, so the caller still sees the deserialization
				// failure.
				Console.WriteLine( "Failed to serialize. Reason: " + e.Message );
				throw;
			}
		}

		[SecurityPermission( SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter )]
		public override void GetObjectData( SerializationInfo info, StreamingContext context ) {
			// The base writes its entries first. The keys below then add the TypeAlign state, and
			// each key must match what the deserialization constructor reads.
			base.GetObjectData( info, context );
			try {
				info.AddValue( "TypeAlign_Version", CurrentVersion );
				info.AddValue( "IsAlignCurve", IsAlignCurve );
				info.AddValue( "TypalBounds", Bounds );
				info.AddValue( "AlignStyle", AlignStyle );
				info.AddValue( "CharDir", CharDir );
				info.AddValue( "BasePoint", BasePoint );
				info.AddValue( "AlignData_0", AlignData[0] );
				info.AddValue( "AlignData_1", AlignData[1] );
				info.AddValue( "AlignData_2", AlignData[2] );
				info.AddValue( "AlignData_3", AlignData[3] );

				// Collection<CharacterInfo> CharacterInfos
				int count = CharacterInfos.Count;
				// The count is stored ahead of the items so the reader knows how many
				// CharacterInfos_Item-N keys to fetch.
				info.AddValue( "CharacterInfos_Count", count );
				// Item
				for (int i = 0;i < count;i++) {
					info.AddValue( string.Format( "CharacterInfos_Item-{0}", i + 1 ), CharacterInfos[i] );
				}
			}
			catch (SerializationException e) {
				// Logs and rethrows the serialization error unchanged.
				Console.WriteLine( "Failed to serialize. Reason: " + e.Message );
				throw;
			}
		}
		#endregion

		#region ArtText Public Methods
		/// <summary>
		/// Central rebuild step. It optionally regenerates the default path for the current style
		/// (with makeDefault choosing font-based or DefaultSize-based sizing), then relays
		/// characters and recomputes bounds and BasePoint, all inside one update batch. Characters
		/// are laid out only if the path is already marked as built.
		/// </summary>
		public void TypalStyleChanged( bool makeAlignCurve, bool makeDefault ) {
			base.BeginUpdate();
			if ( makeAlignCurve ) {
				MakeAlignCurveData( makeDefault );
			}
			UpdateCharacterInfo();
			UpdatePartsBounds( _charDir );
			base.EndUpdate();
		}

		#endregion

		/// <summary>
		/// Draws through the shared Drawing instance. BeginDraw must precede DrawTypeAlign and
		/// EndDraw must follow, and the path, characters and base point are passed as currently
		/// stored without being recomputed.
		/// </summary>
		public override void Render( object drawingObject ) {
			Drawing drawing = Drawing.Instance;
			drawing.BeginDraw( drawingObject, Unit, RenderMatrix, Opacity );
			drawing.DrawTypeAlign( Unit, Bounds, Frame, Font, Shadow, AlignStyle, CharDir, BasePoint, AlignData, CharacterInfos );
			drawing.EndDraw();
		}


		#region MakeAlignCurveData
		/// <summary>
		/// Sets the shape's size first, because every MakeAlignCurveData* routine reads Size to
		/// scale its points. DefaultSize is read before the characters are cleared because it
		/// measures existing characters when there are any. _isAlignCurve is set only after the
		/// points exist, so UpdateCharacterInfo never lays out against an unbuilt path.
		/// </summary>
		private void MakeAlignCurveData( bool makeDefault ) {
			base.BeginUpdate();
			if ( makeDefault ) {
				Size = GetDefaultBounds( Font, false, false ).Size;
			}
			else {
				Size = DefaultSize;
			}
			if ( _characterInfos != null ) {
				_characterInfos.Clear();
			}
			// A style outside these ten cases leaves AlignData unchanged but still marks the path
			// as built.
			switch ( _alignStyle ) {
				case AlignStyle.ArcDown: MakeAlignCurveDataArc01(); break;
				case AlignStyle.ArcUp: MakeAlignCurveDataArc02(); break;
				case AlignStyle.CircleOut: MakeAlignCurveDataCircle01(); break;
				case AlignStyle.CircleIn: MakeAlignCurveDataCircle02(); break;
				case AlignStyle.LineRight: MakeAlignCurveDataLine01(); break;
				case AlignStyle.LineCenter: MakeAlignCurveDataLine02(); break;
				case AlignStyle.LineLeft: MakeAlignCurveDataLine03(); break;
				case AlignStyle.Curve1: MakeAlignCurveDataCurve01(); break;
				case AlignStyle.Curve2: MakeAlignCurveDataCurve02(); break;
				case AlignStyle.Curve3: MakeAlignCurveDataCurve03(); break;
			}
			base.EndUpdate( false );
			_isAlignCurve = true;
		}

		/// <summary>
		/// Arc below the text. The radius is chosen so that 120 degrees of arc (from 210 to 330)
		/// measures the text width. For width 90: radius = 270 / 2π ≈ 42.97, and a third of the
		/// circumference, 2π·42.97/3, is about 90.
		/// </summary>
		private void MakeAlignCurveDataArc01() {
			double width;
			double height; 

			width = Size.Width;
			height = Size.Height;
			// In the Right2Left direction, width and height swap roles. The radius comes from the
			// height, and the circle sits at negative X, to the left of the origin.
			if ( Frame.Direction != TextDirection.Right2Left ) {
				double radius = width * 3 / ( System.Math.PI * 2.0 );
				AlignData[0] = new PointD( width / 2 - radius, height );
				AlignData[1] = new PointD( radius * 2, radius * 2 );
				AlignData[2].X = 210;
				AlignData[2].Y = 330;
				// [3].X is the direction flag that MakeCharacterInfoArc passes to MathLib; this
				// style uses 1.
				AlignData[3].X = 1; AlignData[3].Y = 0;
			}
			else {
				double radius = height * 3 / ( System.Math.PI * 2.0 );
				AlignData[0] = new PointD( -width - radius * 2, height / 2 - radius );
				AlignData[1] = new PointD( radius * 2, radius * 2 );
				AlignData[2].X = 300;
				AlignData[2].Y = 60;
				AlignData[3].X = 1; AlignData[3].Y = 0;
			}
		}

		/// <summary>
		/// Arc above the text. Points at 30 and 150 degrees lie ±r·cos30° apart horizontally, so r
		/// = (width / 2) / cos30° makes that chord equal the width. For width 100: r ≈ 57.74.
		/// </summary>
		private void MakeAlignCurveDataArc02() {
			double width;
			double height; 

			width = Size.Width;
			height = Size.Height;
			if ( Frame.Direction != TextDirection.Right2Left ) {
				double radius = width / 2 / Math.Cos( Math.PI / 6.0 );
				// The ellipse box is raised by its full diameter less the height, so the circle's
				// bottom part sits near the text baseline.
				AlignData[0] = new PointD( width / 2 - radius, -radius * 2 + height );
				AlignData[1] = new PointD( radius * 2, radius * 2 );
				AlignData[2].X = 150;
				AlignData[2].Y = 30;
				AlignData[3].X = 0; AlignData[3].Y = 0;
			}
			else {
				double radius = height / 2 / Math.Cos( Math.PI / 6.0 );
				AlignData[0] = new PointD( radius * 2 - width, height / 2 - radius );
				AlignData[1] = new PointD( radius * 2, radius * 2 );
				AlignData[2].X = 240;
				AlignData[2].Y = 120;
				AlignData[3].X = 0; AlignData[3].Y = 0;
			}
		}

		/// <summary>
		/// Whole circle. r = width / 2π makes the circumference equal the text width. Start and end
		/// angles are both 90, and the direction flag is 1.
		/// </summary>
		private void MakeAlignCurveDataCircle01() {
			double width;
			double height; 

			width = Size.Width;
			height = Size.Height;
			if ( Frame.Direction != TextDirection.Right2Left ) {
				double radius = width / ( System.Math.PI * 2.0 );
				AlignData[0] = new PointD( width / 2 - radius, height );
				AlignData[1] = new PointD( radius * 2, radius * 2 );
				AlignData[2].X = 90;
				AlignData[2].Y = 90;
				AlignData[3].X = 1; AlignData[3].Y = 0;
			}
			else {
				double radius = height / ( System.Math.PI * 2.0 );
				AlignData[0] = new PointD( -radius * 2 - width, height / 2 - radius );
				AlignData[1] = new PointD( radius * 2, radius * 2 );
				AlignData[2].X = 180;
				AlignData[2].Y = 180;
				AlignData[3].X = 1; AlignData[3].Y = 0;
			}
		}

		/// <summary>
		/// Whole circle with radius (width + height) / π, so the circumference is 2·(width +
		/// height). Start and end angles are both 270, or both 0 in the Right2Left direction, and
		/// the direction flag is 0.
		/// </summary>
		private void MakeAlignCurveDataCircle02() {
			double width;
			double height; 

			width = Size.Width;
			height = Size.Height;
			if ( Frame.Direction != TextDirection.Right2Left ) {
				double radius = ( width + height ) / System.Math.PI;
				AlignData[0] = new PointD( width / 2 - radius, radius );
				AlignData[1] = new PointD( radius * 2, radius * 2 );
				AlignData[2].X = 270;
				AlignData[2].Y = 270;
				AlignData[3].X = 0; AlignData[3].Y = 0;
			}
			else {
				double radius = ( width + height ) / System.Math.PI;
				AlignData[0] = new PointD( -radius, height / 2 - radius );
				AlignData[1] = new PointD( radius * 2, radius * 2 );
				AlignData[2].X = 0;
				AlignData[2].Y = 0;
				AlignData[3].X = 0; AlignData[3].Y = 0;
			}
		}

		/// <summary>
		/// V shape: two segments of half the width each, meeting at the midpoint [1] and rising 30
		/// degrees to either end, so the total path length equals the width. [3] is unused and left
		/// empty.
		/// </summary>
		private void MakeAlignCurveDataLine01() {
			double width;
			double height; 

			width = Size.Width;
			height = Size.Height;
			if ( Frame.Direction != TextDirection.Right2Left ) {
				double x = width / 2 * Math.Cos( Math.PI / 6.0 );
				double y = width / 2 * Math.Sin( Math.PI / 6.0 );
				AlignData[0] = new PointD( width / 2 - x, height + y );
				AlignData[1] = new PointD( width / 2, height );
				AlignData[2] = new PointD( width / 2 + x, height + y );
				AlignData[3] = PointD.Empty;
			}
			else {
				// Right2Left mirrors the V sideways: sin and cos swap so the segments open along
				// the height, to the left of the origin.
				double x = height / 2 * Math.Sin( Math.PI / 6.0 );
				double y = height / 2 * Math.Cos( Math.PI / 6.0 );
				AlignData[0] = new PointD( -width - x, height / 2 - y );
				AlignData[1] = new PointD( -width, height / 2 );
				AlignData[2] = new PointD( -width - x, height / 2 + y );
				AlignData[3] = PointD.Empty;
			}
		}

		/// <summary>
		/// One straight segment of the text width, tilted 23 degrees so [0] is lower-left and [1]
		/// upper-right. [2] and [3] stay empty.
		/// </summary>
		private void MakeAlignCurveDataLine02() {
			double width;
			double height; 

			width = Size.Width;
			height = Size.Height;
			if ( Frame.Direction != TextDirection.Right2Left ) {
				double swing = 23;
				double x = width / 2 * Math.Cos( Angles.DegreeToRadian( swing ) );
				double y = width / 2 * Math.Sin( Angles.DegreeToRadian( swing ) );
				AlignData[0] = new PointD( width / 2 - x, height + y );
				AlignData[1] = new PointD( width / 2 + x, height - y );
				AlignData[2] = PointD.Empty;
				AlignData[3] = PointD.Empty;
			}
			else {
				double swing = 23;
				double x = height / 2 * Math.Sin( Angles.DegreeToRadian( swing ) );
				double y = height / 2 * Math.Cos( Angles.DegreeToRadian( swing ) );
				AlignData[0] = new PointD( -width - x, height / 2 - y );
				AlignData[1] = new PointD( -width + x, height / 2 + y );
				AlignData[2] = PointD.Empty;
				AlignData[3] = PointD.Empty;
			}
		}

		/// <summary>
		/// Same 23-degree segment as LineCenter but tilted the other way: [0] is upper-left and [1]
		/// lower-right.
		/// </summary>
		private void MakeAlignCurveDataLine03() {
			double width;
			double height; 

			width = Size.Width;
			height = Size.Height;
			if ( Frame.Direction != TextDirection.Right2Left ) {
				double swing = 23;
				double x = width / 2 * Math.Cos( Angles.DegreeToRadian( swing ) );
				double y = width / 2 * Math.Sin( Angles.DegreeToRadian( swing ) );
				AlignData[0] = new PointD( width / 2 - x, height - y );
				AlignData[1] = new PointD( width / 2 + x, height + y );
				AlignData[2] = PointD.Empty;
				AlignData[3] = PointD.Empty;
			}
			else {
				double swing = 23;
				double x = height / 2 * Math.Sin( Angles.DegreeToRadian( swing ) );
				double y = height / 2 * Math.Cos( Angles.DegreeToRadian( swing ) );
				AlignData[0] = new PointD( -width + x, height / 2 - y );
				AlignData[1] = new PointD( -width - x, height / 2 + y );
				AlignData[2] = PointD.Empty;
				AlignData[3] = PointD.Empty;
			}
		}

		/// <summary>
		/// Cubic Bézier whose two control points coincide at mid-width, one tenth of the width
		/// above the baseline. The ends dip a fifth of the width below it.
		/// </summary>
		private void MakeAlignCurveDataCurve01() {
			double width;
			double height; 

			width = Size.Width;
			height = Size.Height;
			if ( Frame.Direction != TextDirection.Right2Left ) {
				AlignData[0] = new PointD( 0, height + width / 5 );
				AlignData[1] = new PointD( width / 2, height - width / 10 );
				AlignData[2] = new PointD( width / 2, height - width / 10 );
				AlignData[3] = new PointD( width, height + width / 5 );
			}
			else {
				AlignData[0] = new PointD( -width - width / 5, 0 );
				AlignData[1] = new PointD( -width + width / 10, height / 2 );
				AlignData[2] = new PointD( -width + width / 10, height / 2 );
				AlignData[3] = new PointD( -width - width / 5, height );
			}
		}

		/// <summary>
		/// S-shaped Bézier: control points at one and two thirds of the width, offset by ±0.192 ×
		/// width on opposite sides of the baseline, with the ends on the baseline.
		/// </summary>
		private void MakeAlignCurveDataCurve02() {
			double width;
			double height; 

			width = Size.Width;
			height = Size.Height;
			if ( Frame.Direction != TextDirection.Right2Left ) {
				AlignData[0] = new PointD( 0, height );
				AlignData[1] = new PointD( width / 3, height - ( width ) * 0.192 );
				AlignData[2] = new PointD( width * 2 / 3, height + ( width ) * 0.192 );
				AlignData[3] = new PointD( width, height );
			}
			else {
				AlignData[0] = new PointD( -width, 0 );
				AlignData[1] = new PointD( -width + ( height ) * 0.192, height / 3 );
				AlignData[2] = new PointD( -width - ( height ) * 0.192, height * 2 / 3 );
				AlignData[3] = new PointD( -width, height );
			}
		}

		/// <summary>
		/// Mirror of Curve2: the two control-point offsets swap sides.
		/// </summary>
		private void MakeAlignCurveDataCurve03() {
			double width;
			double height; 

			width = Size.Width;
			height = Size.Height;
			if ( Frame.Direction != TextDirection.Right2Left ) {
				AlignData[0] = new PointD( 0, height );
				AlignData[1] = new PointD( width / 3, height + ( width ) * 0.192 );
				AlignData[2] = new PointD( width * 2 / 3, height - ( width ) * 0.192 );
				AlignData[3] = new PointD( width, height );
			}
			else {
				AlignData[0] = new PointD( -width, 0 );
				AlignData[1] = new PointD( -width - ( height ) * 0.192, height / 3 );
				AlignData[2] = new PointD( -width + ( height ) * 0.192, height * 2 / 3 );
				AlignData[3] = new PointD( -width, height );
			}
		}
		#endregion

		#region MakeCharacterInfo

		/// <summary>
		/// Builds a new collection rather than editing CharacterInfos. MakeCharacterInfoPre first
		/// fills it with each character's base box, then the style-specific routine moves and
		/// rotates those entries in place along alignData. A style outside these cases, or text
		/// shorter than two characters, keeps the base boxes.
		/// </summary>
		public CollectionBase<CharacterInfo> MakeCharacterInfo( string text, TextFrame frame, TextFont font, AlignStyle alignStyle, PointD[] alignData ) {
			CollectionBase<CharacterInfo> ret = new CollectionBase<CharacterInfo>();
			Drawing drawing = Drawing.Instance;

			// 文字情報の基底座標計算
			drawing.MakeCharacterInfoPre( ref ret, text, frame, font, Unit );

			// それぞれの文字情報を生成
			switch ( alignStyle ) {
				case AlignStyle.ArcDown: MakeCharacterInfoArc01( ref ret, frame, font, alignData ); break;
				case AlignStyle.ArcUp: MakeCharacterInfoArc02( ref ret, frame, font, alignData ); break;
				case AlignStyle.CircleOut: MakeCharacterInfoCircle01( ref ret, frame, font, alignData ); break;
				case AlignStyle.CircleIn: MakeCharacterInfoCircle02( ref ret, frame, font, alignData ); break;
				case AlignStyle.LineRight: MakeCharacterInfoLine01( ref ret, frame, font, alignData ); break;
				case AlignStyle.LineCenter: MakeCharacterInfoLine02( ref ret, frame, font, alignData ); break;
				case AlignStyle.LineLeft: MakeCharacterInfoLine03( ref ret, frame, font, alignData ); break;
				case AlignStyle.Curve1: MakeCharacterInfoCurve01( ref ret, frame, font, alignData ); break;
				case AlignStyle.Curve2: MakeCharacterInfoCurve02( ref ret, frame, font, alignData ); break;
				case AlignStyle.Curve3: MakeCharacterInfoCurve03( ref ret, frame, font, alignData ); break;
			}
			return ret;
		}

		/// <summary>
		/// ArcDown and ArcUp share one layout. Only their AlignData differs.
		/// </summary>
		private void MakeCharacterInfoArc01( ref CollectionBase<CharacterInfo> characterInfos, TextFrame frame, TextFont font, PointD[] alignData ) {
			MakeCharacterInfoArc( ref characterInfos, frame, font, alignData );
		}
		private void MakeCharacterInfoArc02( ref CollectionBase<CharacterInfo> characterInfos, TextFrame frame, TextFont font, PointD[] alignData ) {
			MakeCharacterInfoArc( ref characterInfos, frame, font, alignData );
		}

		/// <summary>
		/// Spaces characters along the elliptical arc so the first starts at the arc's start and
		/// the last ends at its end, with equal gaps in between. With arc length 100 and three
		/// characters 10 wide: increment = (100 − 30) / 2 = 35, centres fall at 5, 50 and 95, and
		/// positions become 0.05, 0.5 and 0.95.
		/// </summary>
		private void MakeCharacterInfoArc( ref CollectionBase<CharacterInfo> characterInfos, TextFrame frame, TextFont font, PointD[] alignData ) {
			// With fewer than two characters the gap divisor (count − 1) would be zero, so the
			// base positions are kept.
			if ( characterInfos.Count < 2 ) { return; }

			RectD ellips = new RectD( alignData[0], new SizeD( alignData[1].X, alignData[1].Y ) );
			double start_arg = alignData[2].X;
			double end_arg = alignData[2].Y;
			int direction = (int)alignData[3].X;
			double arcLength = MathLib.CalcArcLength( ellips, start_arg, end_arg, direction );

			double all_char_width = 0;
			foreach (CharacterInfo info in characterInfos) {
				// Extent along the path is the box width for horizontal text and the box height
				// for Right2Left text.
				all_char_width += frame.Direction != TextDirection.Right2Left ? info.Bounds.Width : info.Bounds.Height;
			}

			double increment = ( arcLength - all_char_width ) / ( characterInfos.Count - 1 );
			double[] positions = new double[characterInfos.Count];
			double accuLength = 0;
			double charYSize;
			double charWidth;
			int idx = 0;
			foreach (CharacterInfo info in characterInfos) {
				charYSize = frame.Direction == TextDirection.Right2Left ? info.Bounds.Height : info.Bounds.Width;
				accuLength += charYSize / 2;
				// When text is longer than the path, the increment is negative. Centres are
				// clamped at 0 so no position falls before the start of the path.
				charWidth = accuLength >= 0 ? accuLength : 0;
				positions[idx++] = charWidth / arcLength;
				accuLength += charYSize / 2 + increment;
			}

			PointD[] charPos = new PointD[characterInfos.Count];	// 文字の位置
			double[] charTangent = new double[characterInfos.Count];// 文字の引いた線の傾き
			for ( int i = 0;i < characterInfos.Count;i++ ) {
				// Each fraction of arc length becomes a point on the ellipse. MathLib also returns
				// the tangent angle used to rotate that character.
				charTangent[i] = MathLib.CalcPositionOnArc( ellips, start_arg, end_arg, direction, arcLength, positions[i], ref charPos[i] );
			}
			// 文字情報に座標、角度を設定
			MakeupCharacterInfo( ref characterInfos, charPos, charTangent );
		}
		
		/// <summary>
		/// CircleOut and CircleIn share one layout. Only their AlignData differs.
		/// </summary>
		private void MakeCharacterInfoCircle01( ref CollectionBase<CharacterInfo> characterInfos, TextFrame frame, TextFont font, PointD[] alignData ) {
			MakeCharacterInfoCircle( ref characterInfos, frame, font, alignData );
		}
		private void MakeCharacterInfoCircle02( ref CollectionBase<CharacterInfo> characterInfos, TextFrame frame, TextFont font, PointD[] alignData ) {
			MakeCharacterInfoCircle( ref characterInfos, frame, font, alignData );
		}

		/// <summary>
		/// Like the arc layout, but for a closed path: the leftover length is split into count
		/// gaps, not count − 1, and half a gap is placed before the first character so spacing also
		/// matches across the join. Circle length 120 with three characters 10 wide: increment 30,
		/// centres at 20, 60 and 100.
		/// </summary>
		private void MakeCharacterInfoCircle( ref CollectionBase<CharacterInfo> characterInfos, TextFrame frame, TextFont font, PointD[] alignData ) {
			if ( characterInfos.Count < 2 ) { return; }

			RectD ellips = new RectD( alignData[0], new SizeD( alignData[1].X, alignData[1].Y ) );
			double start_arg = alignData[2].X;
			double end_arg = alignData[2].Y;
			int direction = (int)alignData[3].X;
			double arcLength = MathLib.CalcArcLength( ellips, start_arg, end_arg, direction );

			double all_char_width = 0;
			foreach ( CharacterInfo info in characterInfos ) {
				all_char_width += frame.Direction != TextDirection.Right2Left ? info.Bounds.Width : info.Bounds.Height;
			}

			double increment = ( arcLength - all_char_width ) / ( characterInfos.Count );
			double[] positions = new double[characterInfos.Count];
			double accuLength = increment > 0 ? increment / 2 : 0;
			double charYSize;
			double charWidth;
			int idx = 0;
			foreach ( CharacterInfo info in characterInfos ) {
				charYSize = frame.Direction == TextDirection.Right2Left ? info.Bounds.Height : info.Bounds.Width;
				accuLength += charYSize / 2;
				charWidth = accuLength >= 0 ? accuLength : 0;
				positions[idx++] = charWidth / arcLength;
				accuLength += charYSize / 2 + increment;
			}

			PointD[] charPos = new PointD[characterInfos.Count];	// 文字の位置
			double[] charTangent = new double[characterInfos.Count];// 文字の引いた線の傾き
			for ( int i = 0;i < characterInfos.Count;i++ ) {
				charTangent[i] = MathLib.CalcPositionOnArc( ellips, start_arg, end_arg, direction, arcLength, positions[i], ref charPos[i] );
			}
			// 文字情報に座標、角度を設定
			MakeupCharacterInfo( ref characterInfos, charPos, charTangent );
		}

		/// <summary>
		/// Bent-line layout for LineRight. It measures both segments of the V, spaces character
		/// centres over the total length as in the arc layout, and lets MathLib place each point
		/// and angle on the two-segment polyline. The character's size is passed too.
		/// </summary>
		private void MakeCharacterInfoLine01( ref CollectionBase<CharacterInfo> characterInfos, TextFrame frame, TextFont font, PointD[] alignData ) {
			if ( characterInfos.Count < 2 ) { return; }

			PointD start = alignData[0];
			PointD middle = alignData[1];
			PointD end = alignData[2];
			double start_lineLength = Math.Sqrt( ( middle.X - start.X ) * ( middle.X - start.X ) + ( middle.Y - start.Y ) * ( middle.Y - start.Y ) );
			double end_lineLength = Math.Sqrt( ( end.X - middle.X ) * ( end.X - middle.X ) + ( end.Y - middle.Y ) * ( end.Y - middle.Y ) );
			double lineLength = start_lineLength + end_lineLength;

			double all_char_width = 0;
			foreach (CharacterInfo info in characterInfos) {
				all_char_width += frame.Direction != TextDirection.Right2Left ? info.Bounds.Width : info.Bounds.Height;
			}

			// Even spacing with the ends flush. Fewer than two characters never reach this line,
			// so the divisor is at least 1.
			double increment = ( lineLength - all_char_width ) / ( characterInfos.Count - 1 );
			double[] positions = new double[characterInfos.Count];
			double accuLength = 0;
			double charYSize;
			double charWidth;
			int idx = 0;
			foreach (CharacterInfo info in characterInfos) {
				charYSize = frame.Direction == TextDirection.Right2Left ? info.Bounds.Height : info.Bounds.Width;
				accuLength += charYSize / 2;
				charWidth = accuLength >= 0 ? accuLength : 0;
				positions[idx++] = charWidth / lineLength;
				accuLength += charYSize / 2 + increment;
			}

			PointD[] charPos = new PointD[characterInfos.Count];	// 文字の位置
			double[] charTangent = new double[characterInfos.Count];// 文字の引いた線の傾き
			for ( int i = 0;i < characterInfos.Count;i++ ) {
				double charSize = frame.Direction == TextDirection.Right2Left ? characterInfos[i].Bounds.Height : characterInfos[i].Bounds.Width;
				charTangent[i] = MathLib.CalcPositionOnPolyLine( start, middle, end, positions[i], charSize, ref charPos[i] );
			}
			// 文字情報に座標、角度を設定
			MakeupCharacterInfo( ref characterInfos, charPos, charTangent );

		}
		
		/// <summary>
		/// LineCenter and LineLeft share one straight-segment layout. Only their AlignData differs.
		/// </summary>
		private void MakeCharacterInfoLine02( ref CollectionBase<CharacterInfo> characterInfos, TextFrame frame, TextFont font, PointD[] alignData ) {
			MakeCharacterInfoLine( ref characterInfos, frame, font, alignData );
		}
		private void MakeCharacterInfoLine03( ref CollectionBase<CharacterInfo> characterInfos, TextFrame frame, TextFont font, PointD[] alignData ) {
			MakeCharacterInfoLine( ref characterInfos, frame, font, alignData );
		}

		/// <summary>
		/// Spaces character centres evenly along the segment from [0] to [1], as fractions of its
		/// length. MathLib returns each point and the line's angle.
		/// </summary>
		private void MakeCharacterInfoLine( ref CollectionBase<CharacterInfo> characterInfos, TextFrame frame, TextFont font, PointD[] alignData ) {
			if ( characterInfos.Count < 2 ) { return; }

			PointD start = alignData[0];
			PointD end = alignData[1];
			double lineLength = Math.Sqrt( ( end.X - start.X ) * ( end.X - start.X ) + ( end.Y - start.Y ) * ( end.Y - start.Y ) );

			double all_char_width = 0;
			foreach (CharacterInfo info in characterInfos) {
				all_char_width += frame.Direction != TextDirection.Right2Left ? info.Bounds.Width : info.Bounds.Height;
			}

			double increment = ( lineLength - all_char_width ) / ( characterInfos.Count - 1 );
			double[] positions = new double[characterInfos.Count];
			double accuLength = 0;
			double charYSize;
			double charWidth;
			int idx = 0;
			foreach (CharacterInfo info in characterInfos) {
				charYSize = frame.Direction == TextDirection.Right2Left ? info.Bounds.Height : info.Bounds.Width;
				accuLength += charYSize / 2;
				charWidth = accuLength >= 0 ? accuLength : 0;
				positions[idx++] = charWidth / lineLength;
				accuLength += charYSize / 2 + increment;
			}

			PointD[] charPos = new PointD[characterInfos.Count];	// 文字の位置
			double[] charTangent = new double[characterInfos.Count];// 文字の引いた線の傾き
			for ( int i = 0;i < characterInfos.Count;i++ ) {
				charTangent[i] = MathLib.CalcPositionOnLine( start, end, positions[i], ref charPos[i] );
			}
			// 文字情報に座標、角度を設定
			MakeupCharacterInfo( ref characterInfos, charPos, charTangent );
		}

		private void MakeCharacterInfoCurve01( ref CollectionBase<CharacterInfo> characterInfos, TextFrame frame, TextFont font, PointD[] alignData ) {
			MakeCharacterInfoCurve( ref characterInfos, frame, font, alignData );
		}
		private void MakeCharacterInfoCurve02( ref CollectionBase<CharacterInfo> characterInfos, TextFrame frame, TextFont font, PointD[] alignData ) {
			MakeCharacterInfoCurve( ref characterInfos, frame, font, alignData );
		}
		private void MakeCharacterInfoCurve03( ref CollectionBase<CharacterInfo> characterInfos, TextFrame frame, TextFont font, PointD[] alignData ) {
			MakeCharacterInfoCurve( ref characterInfos, frame, font, alignData );
		}

		/// <summary>
		/// Bézier layout. Unlike the other layouts, positions are absolute distances along the
		/// curve, not fractions of its length, before being passed to CalcPositionOnBezier. The
		/// tangent is then taken at the found point.
		/// </summary>
		private void MakeCharacterInfoCurve( ref CollectionBase<CharacterInfo> characterInfos, TextFrame frame, TextFont font, PointD[] alignData ) {
			if ( characterInfos.Count < 2 ) { return; }

			double curveLength = MathLib.CalcBezierLength( alignData );

			double all_char_width = 0;
			foreach (CharacterInfo info in characterInfos) {
				all_char_width += frame.Direction != TextDirection.Right2Left ? info.Bounds.Width : info.Bounds.Height;
			}

			double increment = ( curveLength - all_char_width ) / ( characterInfos.Count - 1 );
			double[] positions = new double[characterInfos.Count];
			double accuLength = 0;
			double charYSize;
			double charWidth;
			int idx = 0;
			foreach (CharacterInfo info in characterInfos) {
				charYSize = frame.Direction == TextDirection.Right2Left ? info.Bounds.Height : info.Bounds.Width;
				accuLength += charYSize / 2;
				charWidth = accuLength >= 0 ? accuLength : 0;
				positions[idx++] = charWidth;
				accuLength += charYSize / 2 + increment;
			}

			PointD[] charPos = new PointD[characterInfos.Count];	// 文字の位置
			double[] charTangent = new double[characterInfos.Count];// 文字の引いた線の傾き
			for ( int i = 0;i < characterInfos.Count;i++ ) {
				charPos[i] = MathLib.CalcPositionOnBezier( alignData, positions[i] );
				charTangent[i] = MathLib.CalcTangentOnBezier( alignData, charPos[i] );
			}
			// 文字情報に座標、角度を設定
			MakeupCharacterInfo( ref characterInfos, charPos, charTangent );
		}

		/// <summary>
		/// Anchors each box so the computed path point sits at the middle of its bottom edge, and
		/// sets the rotation angle. charPos and charTangent must have one entry per character, in
		/// collection order.
		/// </summary>
		private void MakeupCharacterInfo( ref CollectionBase<CharacterInfo> characterInfos, PointD[] charPos, double[] charTangent ) {
			// 文字情報に座標、角度を設定
			int index = 0;
			foreach ( CharacterInfo info in characterInfos ) {
				RectD bounds = info.Bounds;
				bounds.Location = new PointD( charPos[index].X - bounds.Width / 2, charPos[index].Y - bounds.Height );
				info.Bounds = bounds;
				info.Angle = charTangent[index];
				index++;
			}
		}

		#endregion

		/// <summary>
		/// Replaces the characters in place. The collection object is kept and refilled from a
		/// freshly built layout of the current text, frame, font, style and AlignData. It does
		/// nothing until the path has been built.
		/// </summary>
		private void UpdateCharacterInfo() {
			if ( !_isAlignCurve ) { return; }
			if ( _characterInfos != null ) {
				_characterInfos.Clear();
			}
			CharacterInfos.Copy( MakeCharacterInfo( Text, Frame, Font, AlignStyle, AlignData ) );
		}
		/// <summary>
		/// Measures the characters' union box (rotated or not, depending on dir). BasePoint is set
		/// to minus that box's top-left so path coordinates map into the shape. The shape keeps its
		/// current location and takes the new size. base.Bounds is used to skip the override's
		/// extra change check.
		/// </summary>
		private void UpdatePartsBounds( TypeAlignCharacterDirection dir ) {
			RectD orgBounds = Bounds;
			RectD newBounds = GetPartsBounds( dir );
			base.BeginUpdate();
			BasePoint = new PointD( -newBounds.X, -newBounds.Y );
			newBounds.Location = orgBounds.Location;
			base.Bounds = newBounds;
			base.EndUpdate();
		}

		/// <summary>
		/// Regenerates the default path from the font and lays everything out again, as one update
		/// batch.
		/// </summary>
		public void Reconstruct() {
			base.BeginUpdate();
			TypalStyleChanged( true, true );
			base.EndUpdate();
		}

		#region Resize

		/// <summary>
		/// Union of every character's box after rotation. Each top-left is first turned about the
		/// box's bottom-centre by the character's angle (the anchor MakeupCharacterInfo uses), then
		/// the box is rotated about that point and its axis-aligned bounds taken. With no
		/// characters it returns RectD.Empty.
		/// </summary>
		private RectD GetPartsBounds( TypeAlignCharacterDirection dir ) {
			RectD ret = RectD.Empty;
			foreach (CharacterInfo info in CharacterInfos) {
				RectD rect = info.Bounds;
				PointD pos = rect.TopLeft;
				double angle = dir == TypeAlignCharacterDirection.Up ? info.Angle : 0;// 同じ大きさの文字列を水平表示の場合、全体の大きさは変わらない
				if (angle != 0) {
					PointD bp = new PointD(rect.Center.X, rect.Bottom);
					pos = MathLib.RotatePointBase( pos, bp, angle );
				}
				rect.Location = new PointD( pos.X, pos.Y );
				rect = MathLib.GetBounds( MathLib.RotateRect( rect, rect.Location, angle ) );

				if (ret.IsEmpty) {
					ret = rect;
				}
				else {
					ret.Union( rect );
				}
			}
			return ret;
		}

		/// <summary>
		/// Same measurement as GetPartsBounds using _charDir, returning only the size. Each
		/// character's measured box is written to characterBounds only when the array has a slot
		/// for every character.
		/// </summary>
		private SizeD GetTypeAlignSize( CollectionBase<CharacterInfo> characterInfos, ref RectD[] characterBounds ) {
			int i = 0;
			bool storeCharacterBounds = characterBounds.Length >= characterInfos.Count;
			RectD ret = RectD.Empty;
			foreach (CharacterInfo info in characterInfos) {
				RectD rect = info.Bounds;
				PointD pos = rect.TopLeft;
				double angle = _charDir == TypeAlignCharacterDirection.Up ? info.Angle : 0;// 同じ大きさの文字列を水平表示の場合、全体の大きさは変わらない
				if (angle != 0) {
					PointD bp = new PointD(rect.Center.X, rect.Bottom);
					pos = MathLib.RotatePointBase( pos, bp, angle );
				}
				rect.Location = new PointD( pos.X, pos.Y );
				rect = MathLib.GetBounds( MathLib.RotateRect( rect, rect.Location, angle ) );
				if ( storeCharacterBounds ) {
					characterBounds[i] = rect;
				}

				if (ret.IsEmpty) {
					ret = rect;
				}
				else {
					ret.Union( rect );
				}
				i++;
			}
			return ret.Size;
		}

		// 図形のリサイズ処理

		private double margin_size = 0.0;
		/// <summary>
		/// Reshapes AlignData so the text follows a dragged handle, then relays and repositions the
		/// shape. The returned rectangle is the requested bounds unchanged; the shape's real bounds
		/// are set inside UpdatePartsData. Text shorter than three characters is not reshaped at
		/// all.
		/// </summary>
		public override RectD Resize( uint type, PartsBase baseParts, RectD bounds, int keys ) {
			HandleTypes		handleType = (HandleTypes)type;
			RectD			newBounds = bounds;

			margin_size = Unit == UnitType.Millimeter ? 0.1 : 0.004;

			if ( Text.Length < 3 ) { return newBounds; }

			switch (_alignStyle) {
				case AlignStyle.ArcDown: ResizeArc01( handleType, baseParts, keys, ref newBounds ); break;
				case AlignStyle.ArcUp: ResizeArc02( handleType, baseParts, keys, ref newBounds ); break;
				case AlignStyle.CircleOut: ResizeCircle01( handleType, baseParts, keys, ref newBounds ); break;
				case AlignStyle.CircleIn: ResizeCircle02( handleType, baseParts, keys, ref newBounds ); break;
				case AlignStyle.LineRight: ResizeLine01( handleType, baseParts, keys, ref newBounds ); break;
				case AlignStyle.LineCenter: ResizeLine02( handleType, baseParts, keys, ref newBounds ); break;
				case AlignStyle.LineLeft: ResizeLine03( handleType, baseParts, keys, ref newBounds ); break;
				case AlignStyle.Curve1: ResizeCurve01( handleType, baseParts, keys, ref newBounds ); break;
				case AlignStyle.Curve2: ResizeCurve0X( 0, handleType, baseParts, keys, ref newBounds ); break;
				case AlignStyle.Curve3: ResizeCurve0X( 1, handleType, baseParts, keys, ref newBounds ); break;
			}
			return newBounds;
		}

		private void ResizeArc01( HandleTypes handleType, PartsBase baseParts, int keys, ref RectD newBounds ) {
			ResizeArc( handleType, baseParts, keys, ref newBounds );
		}
		private void ResizeArc02( HandleTypes handleType, PartsBase baseParts, int keys, ref RectD newBounds ) {
			ResizeArc( handleType, baseParts, keys, ref newBounds );
		}
		private void ResizeCircle01( HandleTypes handleType, PartsBase baseParts, int keys, ref RectD newBounds ) {
			ResizeArc( handleType, baseParts, keys, ref newBounds );
		}
		private void ResizeCircle02( HandleTypes handleType, PartsBase baseParts, int keys, ref RectD newBounds ) {
			ResizeArc( handleType, baseParts, keys, ref newBounds );
		}

		/// <summary>
		/// Arcs and circles resize by scaling the ellipse size AlignData[1] by the width and height
		/// ratios of new to old bounds. Its position and angles are left alone.
		/// </summary>
		private void ResizeArc( HandleTypes handleType, PartsBase baseParts, int keys, ref RectD newBounds ) {
			RectD orgBounds = this.Bounds;

			double rateWidth = newBounds.Width / orgBounds.Width;
			double rateHeight = newBounds.Height / orgBounds.Height;

			// ±完全座標参照用座標系
			PointD lb = orgBounds.Location;
			// Adding BasePoint to the shape's location gives the absolute origin of AlignData's
			// coordinates.
			lb.Offset( BasePoint );

			PointD pos = AlignData[0];
			pos.Offset( lb );
			RectD basicRect = new RectD( pos, new SizeD( AlignData[1] ) );

			double resW = basicRect.Width * rateWidth;
			// Each axis is held at margin_size or more, so a drag past the opposite edge cannot
			// collapse or invert the ellipse.
			if ( resW < margin_size ) {
				resW = margin_size;
			}
			double resH = basicRect.Height * rateHeight;
			if ( resH < margin_size ) {
				resH = margin_size;
			}
			// The ellipse's aspect is capped at 20:1. For example, resW 10 and resH 300 gives resH
			// = 200.
			if ( resW <= resH ) {
				if ( resW * 20 < resH ) {
					resH = resW * 20;
				}
			}
			else {
				if ( resW > resH * 20 ) {
					resW = resH * 20;
				}
			}
			AlignData[1].X = resW;
			AlignData[1].Y = resH;

			UpdatePartsData( orgBounds, newBounds, handleType );
		}

		/// <summary>
		/// Resizes the V path. Width handles move the listed points by their distance from the left
		/// edge times (ratio − 1); a point exactly on the edge moves by the full width change.
		/// Height handles scale vertical offsets in the same way.
		/// </summary>
		private void ResizeLine01( HandleTypes handleType, PartsBase baseParts, int keys, ref RectD newBounds ) {
			RectD orgBounds = this.Bounds;

			double rateWidth = newBounds.Width / orgBounds.Width;
			double rateHeight = newBounds.Height / orgBounds.Height;

			// ±完全座標参照用座標系
			PointD lb = orgBounds.Location;
			lb.Offset( BasePoint );

			// Absolute copies of the three points. Distances are measured from these originals
			// while AlignData itself is modified.
			PointD[] ap = new PointD[3];
			Array.Copy( AlignData, ap, 3 );
			ap[0].Offset( lb );
			ap[1].Offset( lb );
			ap[2].Offset( lb );

			int[] wPointIndex = null;
			int[] hPointIndexF = null;
			switch (handleType) {
				// A top-edge drag is the single-entry case. It scales only the middle point's
				// height above the first end.
				case HandleTypes.BoundsTop: hPointIndexF = new int[] { -1 }; break;
				case HandleTypes.BoundsBottom: hPointIndexF = new int[] { 0, 2 }; break;
				case HandleTypes.BoundsLeft: wPointIndex = new int[] { 0, 1, 2 }; break;
				case HandleTypes.BoundsRight: wPointIndex = new int[] { 0, 1, 2 }; break;
				case HandleTypes.BoundsTopLeft: wPointIndex = new int[] { 1, 2 }; hPointIndexF = new int[] { 2, 0 }; break;
				case HandleTypes.BoundsTopRight: wPointIndex = new int[] { 1, 2 }; hPointIndexF = new int[] { 2, 0 }; break;
				case HandleTypes.BoundsBottomLeft: wPointIndex = new int[] { 1, 2 }; hPointIndexF = new int[] { 2, 0 }; break;
				case HandleTypes.BoundsBottomRight: wPointIndex = new int[] { 1, 2 }; hPointIndexF = new int[] { 2, 0 }; break;
			}

			double result = 0.0;
			if ( wPointIndex != null && wPointIndex.Length > 0 ) {
				for ( int i = 0;i < wPointIndex.Length;i++ ) {
						result = ap[wPointIndex[i]].X - orgBounds.Left;
						if ( result != 0 ) {
							result *= rateWidth - 1;
						}
						else {
							result = newBounds.Width - orgBounds.Width;
						}
					
					AlignData[(wPointIndex[i])].X += result;
					
				}
				// 位置1と位置2の幅がゼロになったら、位置2の幅を調整する
				AlignData[2].X = 2 * AlignData[1].X - AlignData[0].X;
				if (result<0 && AlignData[1].X < AlignData[0].X + margin_size) {
					AlignData[1].X = AlignData[0].X + margin_size;
					AlignData[2].X = AlignData[1].X + margin_size;
				}
			}
			if ( hPointIndexF != null && hPointIndexF.Length > 0 ) {
				if ( hPointIndexF.Length == 1 ) {
					result = ( ap[1].Y - ap[0].Y ) * ( rateHeight - 1 );
					AlignData[1].Y += result;
				}
				else {
					for ( int i = 0;i < hPointIndexF.Length;i++ ) {
						int dir = hPointIndexF[i] >= 0 ? 1 : -1;
						int idx = hPointIndexF[i] * dir;
						idx = idx == 999 ? 0 : idx;
						result = ( ap[idx].Y - orgBounds.Top ) * dir;
						if ( result != 0 ) {
							result *= rateHeight - 1;
						}
						else {
							result = newBounds.Height - orgBounds.Height;
						}
						AlignData[idx].Y += result;
					}
				}
				// 位置2の移動でベジエ制御点この座標より上に行く場合、ベジエ制御点この座標を調整する
				if (rateHeight - 1 < 0 && AlignData[1].Y >= AlignData[0].Y ) {
					AlignData[1].Y = AlignData[0].Y - margin_size;
				}
			}
			RectD newBounds2 = MathLib.GetBounds(AlignData);
			// Caps the path's bounding box at 10000 units in each axis. The ends are pulled back
			// and the middle recentred horizontally.
			if (newBounds2.Width > 10000) {
				AlignData[2].X = AlignData[0].X + 10000;
				AlignData[1].X = (AlignData[0].X + AlignData[2].X) / 2;
			}
			if (newBounds2.Height > 10000) {
				AlignData[0].Y = AlignData[1].Y + 10000;
				AlignData[2].Y = AlignData[0].Y;
			}
			UpdatePartsData( orgBounds, newBounds, handleType );
		}

		/// <summary>
		/// Resizes the rising LineCenter segment. Left-side handles move the lower-left end [0],
		/// right-side handles the upper-right end [1]. Top handles move [1]'s height, bottom
		/// handles [0]'s.
		/// </summary>
		private void ResizeLine02( HandleTypes handleType, PartsBase baseParts, int keys, ref RectD newBounds ) {
			RectD orgBounds = this.Bounds;

			double rateWidth = newBounds.Width / orgBounds.Width;
			double rateHeight = newBounds.Height / orgBounds.Height;

			// ±完全座標参照用座標系
			PointD lb = orgBounds.Location;
			lb.Offset(BasePoint);

			PointD[] ap = new PointD[2];
			Array.Copy( AlignData, ap, 2 );
			ap[0].Offset(lb);
			ap[1].Offset(lb);

			int[] wPointIndex = null;
			int[] hPointIndexF = null;
			switch (handleType) {
				case HandleTypes.BoundsTop: hPointIndexF = new int[] { 0 }; break;
				case HandleTypes.BoundsBottom: hPointIndexF = new int[] { 1 }; break;
				case HandleTypes.BoundsLeft: wPointIndex = new int[] { 0 }; break;
				case HandleTypes.BoundsRight: wPointIndex = new int[] { 1 }; break;
				case HandleTypes.BoundsTopLeft: wPointIndex = new int[] { 0 }; hPointIndexF = new int[] { 0 }; break;
				case HandleTypes.BoundsTopRight: wPointIndex = new int[] { 1 }; hPointIndexF = new int[] { 0 }; break;
				case HandleTypes.BoundsBottomLeft: wPointIndex = new int[] { 0 }; hPointIndexF = new int[] { 1 }; break;
				case HandleTypes.BoundsBottomRight: wPointIndex = new int[] { 1 }; hPointIndexF = new int[] { 1 }; break;
			}

			double result = 0.0;
			if ( wPointIndex != null && wPointIndex.Length > 0 ) {
				for ( int i = 0;i < wPointIndex.Length;i++ ) {
					if (wPointIndex[i] == 0) {
						// The left end is measured from the right edge and the right end from the
						// left edge, so each end moves by its distance from the fixed side times
						// (ratio − 1).
						result = ap[wPointIndex[i]].X - orgBounds.Right;
					}
					else {
						result = ap[wPointIndex[i]].X - orgBounds.Left;
					}
						if ( result != 0 ) {
							result *= rateWidth - 1;
						}
						else {
							result = newBounds.Width - orgBounds.Width;
						}
					
					AlignData[wPointIndex[i]].X += result;
					
				}
				// 位置2の幅がゼロになったら、位置1の幅を調整する
				if (wPointIndex[0] == 1) {
					if (AlignData[1].X <= AlignData[0].X) {
						double width = newBounds.Width - orgBounds.Width;
						if (width < margin_size) {
							width = margin_size;
						}
						AlignData[1].X = AlignData[0].X + width;
					}
				}
				else {
					// 位置1の幅がゼロになったら、位置2の幅を調整する
					if (AlignData[1].X <= AlignData[0].X + margin_size) {
						double width = margin_size;
						AlignData[1].X = AlignData[0].X + width;
					}
				}
			}
			if ( hPointIndexF != null && hPointIndexF.Length > 0 ) {
				for ( int i = 0;i < hPointIndexF.Length;i++ ) {
					if (hPointIndexF[0] == 0) {
						result = ap[1].Y - orgBounds.Bottom;
					}
					else {
						result = ap[0].Y - orgBounds.Top;
					}
						if ( result != 0 ) {
							result *= rateHeight - 1;
						}
						else {
							result = newBounds.Height - orgBounds.Height;
						}
					if (hPointIndexF[0] == 0) {
						AlignData[1].Y += result;
					}
					else {
						AlignData[0].Y += result;
					}
				}
				// 位置2の移動で位置1座標より上に行く場合、位置1座標を調整する
				if (result < 0 && AlignData[0].Y < AlignData[1].Y + margin_size) {
					AlignData[0].Y = AlignData[1].Y + margin_size;
				}
			}

			UpdatePartsData( orgBounds, newBounds, handleType );
		}
		
		/// <summary>
		/// Resizes the falling LineLeft segment. Here [0] is the upper-left end and [1] the
		/// lower-right end, so top handles move [0] and bottom handles move [1].
		/// </summary>
		private void ResizeLine03( HandleTypes handleType, PartsBase baseParts, int keys, ref RectD newBounds ) {
			RectD orgBounds = this.Bounds;

			double rateWidth = newBounds.Width / orgBounds.Width;
			double rateHeight = newBounds.Height / orgBounds.Height;

			// ±完全座標参照用座標系
			PointD lb = orgBounds.Location;
			lb.Offset(BasePoint);

			PointD[] ap = new PointD[2];
			Array.Copy( AlignData, ap, 2 );
			ap[0].Offset(lb);
			ap[1].Offset(lb);

			int[] wPointIndex = null;
			int[] hPointIndexF = null;
			switch (handleType) {
				case HandleTypes.BoundsTop: hPointIndexF = new int[] { 0 }; break;
				case HandleTypes.BoundsBottom: hPointIndexF = new int[] { 1 }; break;
				case HandleTypes.BoundsLeft: wPointIndex = new int[] { 0 }; break;
				case HandleTypes.BoundsRight: wPointIndex = new int[] { 1 }; break;
				case HandleTypes.BoundsTopLeft: wPointIndex = new int[] { 0 }; hPointIndexF = new int[] { 0 }; break;
				case HandleTypes.BoundsTopRight: wPointIndex = new int[] { 1 }; hPointIndexF = new int[] { 0 }; break;
				case HandleTypes.BoundsBottomLeft: wPointIndex = new int[] { 0 }; hPointIndexF = new int[] { 1 }; break;
				case HandleTypes.BoundsBottomRight: wPointIndex = new int[] { 1 }; hPointIndexF = new int[] { 1 }; break;
			}

			double result = 0.0;
			if ( wPointIndex != null && wPointIndex.Length > 0 ) {
				for ( int i = 0;i < wPointIndex.Length;i++ ) {
					if (wPointIndex[i] == 0) {
						result = ap[wPointIndex[i]].X - orgBounds.Right;
					}
					else {
						result = ap[wPointIndex[i]].X - orgBounds.Left;
					}
						if ( result != 0 ) {
							result *= rateWidth - 1;
						}
						else {
							result = newBounds.Width - orgBounds.Width;
						}
					
					AlignData[wPointIndex[i]].X += result;
					
				}
				// 位置2の幅がゼロになったら、位置1の幅を調整する
				if (wPointIndex[0] == 0) {
					if (AlignData[1].X <= AlignData[0].X) {
						double width = newBounds.Width - orgBounds.Width;
						if (width < margin_size) {
							width = margin_size;
						}
						AlignData[1].X = AlignData[0].X + width;
					}
				}
				else {
					// 位置1の幅がゼロになったら、位置2の幅を調整する
					if (AlignData[1].X <= AlignData[0].X + margin_size) {
						double width = newBounds.Width - orgBounds.Width;
						if (width < margin_size) {
							width = margin_size;
						}
						AlignData[1].X = AlignData[0].X + width;
						if (result < 0) {
							if (newBounds.Left >= baseParts.Bounds.Left && newBounds.Left - orgBounds.Left > 0) {
								AlignData[0].X -= newBounds.Left - orgBounds.Left;
							}
						}
					}
				}
			}
			if ( hPointIndexF != null && hPointIndexF.Length > 0 ) {
				for ( int i = 0;i < hPointIndexF.Length;i++ ) {
					if (hPointIndexF[0] == 0) {
						result = ap[hPointIndexF[0]].Y - orgBounds.Bottom;
					}
					else {
						result = ap[hPointIndexF[0]].Y - orgBounds.Top;
					}
						if ( result != 0 ) {
							result *= rateHeight - 1;
						}
						else {
							result = newBounds.Height - orgBounds.Height;
						}
					
					AlignData[hPointIndexF[0]].Y += result;
					
				}
				// 位置2の移動で位置1座標より上に行く場合、位置1座標を調整する
				if (result < 0 && AlignData[1].Y < AlignData[0].Y + margin_size) {
					AlignData[1].Y = AlignData[0].Y + margin_size;
				}
			}
			UpdatePartsData( orgBounds, newBounds, handleType );
		}

		/// <summary>
		/// Resizes Curve1 (ends [0] and [3] with coincident controls [1] and [2]). Width drags move
		/// one end by the span change, keep the ends at least margin_size apart, and recentre the
		/// controls between them.
		/// </summary>
		private void ResizeCurve01( HandleTypes handleType, PartsBase baseParts, int keys, ref RectD newBounds ) {
			RectD orgBounds = this.Bounds;

			double rateWidth = newBounds.Width / orgBounds.Width;
			double rateHeight = newBounds.Height / orgBounds.Height;

			// ±完全座標参照用座標系
			PointD lb = orgBounds.Location;
			lb.Offset( BasePoint );

			PointD[] ap = new PointD[4];
			Array.Copy( AlignData, ap, 4 );
			for (int i = 0; i < ap.Length; i++) {
				ap[i].Offset( lb );
			}

			int[] wPointIndex = new[] { -1 };
			int[] hPointIndex = new[] { -1 };
			int[] hPointIndex2 = new[] { -1 };
			switch (handleType) {
				case HandleTypes.BoundsTop: hPointIndex = new[] { 0 }; hPointIndex2 = new[] { 3 };
					// For vertical drags the pair to move is chosen by shape. Normally the ends 0
					// and 3 move; if the first end lies above the control point, the controls 1
					// and 2 move instead.
					if ( ap[0].Y < ap[1].Y ) { hPointIndex = new[] { 1 }; hPointIndex2 = new[] { 2 }; }
					break;
				case HandleTypes.BoundsBottom: hPointIndex = new[] { 0 }; hPointIndex2 = new[] { 3 };
					if ( ap[0].Y < ap[1].Y ) { hPointIndex = new[] { 1 }; hPointIndex2 = new[] { 2 }; }
					break;
				case HandleTypes.BoundsLeft: wPointIndex = new[] { 0 }; hPointIndex = new[] { -1 }; break;
				case HandleTypes.BoundsRight: wPointIndex = new[] { 3 }; hPointIndex = new[] { -1 }; break;
				case HandleTypes.BoundsTopLeft: wPointIndex = new[] { 0 }; hPointIndex = new[] { 0 }; hPointIndex2 = new[] { 3 };
					if ( ap[0].Y < ap[1].Y ) { hPointIndex = new[] { 1 }; hPointIndex2 = new[] { 2 }; }
					break;
				case HandleTypes.BoundsTopRight: wPointIndex = new[] { 3 }; hPointIndex = new[] { 0 }; hPointIndex2 = new[] { 3 };
					if ( ap[0].Y < ap[1].Y ) { hPointIndex = new[] { 1 }; hPointIndex2 = new[] { 2 }; }
					break;
				case HandleTypes.BoundsBottomLeft: wPointIndex = new[] { 0 }; hPointIndex = new[] { 0 }; hPointIndex2 = new[] { 3 };
					if ( ap[0].Y < ap[1].Y ) { hPointIndex = new[] { 1 }; hPointIndex2 = new[] { 2 }; }
					break;
				case HandleTypes.BoundsBottomRight: wPointIndex = new[] { 3 }; hPointIndex = new[] { 0 }; hPointIndex2 = new[] { 3 };
					if ( ap[0].Y < ap[1].Y ) { hPointIndex = new[] { 1 }; hPointIndex2 = new[] { 2 }; }
					break;
			}

			double result = 0.0;
			if ( wPointIndex[0] != -1 ) {
				result = ap[3].X - ap[0].X;
				result *= rateWidth - 1;
				if ( wPointIndex[0] == 0 ) {
					AlignData[0].X -= result;
				}
				else {
					AlignData[3].X += result;
				}
				// 位置1の移動で位置2座標より左に行く場合、位置2座標を調整する
				if (AlignData[3].X < AlignData[0].X + margin_size) {
					AlignData[3].X = AlignData[0].X + margin_size;
				}
				AlignData[1].X = ( AlignData[0].X + AlignData[3].X ) / 2;
				AlignData[2].X = AlignData[1].X;
			}
			if ( hPointIndex[0] != -1 ) {
				result = ap[hPointIndex[0]].Y - orgBounds.Top;
				result *= rateHeight - 1;
				AlignData[hPointIndex[0]].Y += result;
				// 位置1,2の最上位置を変更した場合、位置3,4の最上位置も変更する
				if (newBounds.Top > orgBounds.Top) {
					AlignData[0].Y += result;
				}
				// 位置3,4を移動
				result = ap[hPointIndex2[0]].Y - orgBounds.Top;
				result *= rateHeight - 1;
				AlignData[hPointIndex2[0]].Y += result;
				// 位置1,2の最上位置を変更した場合、位置3,4の最上位置も変更する
				if (newBounds.Top > orgBounds.Top) {
					AlignData[3].Y += result;
				}
				// 位置1の移動で位置2座標より上に行く場合、位置2座標を調整する
				if (AlignData[0].Y <= AlignData[1].Y) {
					AlignData[0].Y = AlignData[1].Y + margin_size;
					AlignData[3].Y = AlignData[0].Y;
				}
			}

			UpdatePartsData( orgBounds, newBounds, handleType );
		}
		/// <summary>
		/// Resizes the S curves; shape 0 is Curve2 and shape 1 is Curve3. Control points keep their
		/// offset from the nearer end, scaled by the ratio. For a width-100 Curve2 at height ratio
		/// 2: the vertical offset −19.2 becomes −38.4, [1].Y = [0].Y − 38.4 and [2].Y = [0].Y +
		/// 38.4.
		/// </summary>
		private void ResizeCurve0X( int shape, HandleTypes handleType, PartsBase baseParts, int keys, ref RectD newBounds ) {
			RectD orgBounds = this.Bounds;

			double rateWidth = newBounds.Width / orgBounds.Width;
			double rateHeight = newBounds.Height / orgBounds.Height;

			// ±完全座標参照用座標系
			PointD lb = orgBounds.Location;
			lb.Offset( BasePoint );

			PointD[] ap = new PointD[4];
			Array.Copy( AlignData, ap, 4 );
			for (int i = 0; i < ap.Length; i++) {
				ap[i].Offset( lb );
			}
			
			int[] wPointIndex = new[] { -1 };
			int[] hPointIndex = new[] { -1 };
			switch (handleType) {
				case HandleTypes.BoundsTop: hPointIndex = new[] { 0 }; break;
				case HandleTypes.BoundsBottom: hPointIndex = new[] { 1 }; break;
				case HandleTypes.BoundsLeft: wPointIndex = new[] { 0 }; hPointIndex = new[] { -1 }; break;
				case HandleTypes.BoundsRight: wPointIndex = new[] { 1 }; hPointIndex = new[] { -1 }; break;
				case HandleTypes.BoundsTopLeft: wPointIndex = new[] { 0 }; hPointIndex = new[] { 0 }; break;
				case HandleTypes.BoundsTopRight: wPointIndex = new[] { 1 }; hPointIndex = new[] { 0 }; break;
				case HandleTypes.BoundsBottomLeft: wPointIndex = new[] { 0 }; hPointIndex = new[] { 1 }; break;
				case HandleTypes.BoundsBottomRight: wPointIndex = new[] { 1 }; hPointIndex = new[] { 1 }; break;
			}

			double result = 0.0;
			if (wPointIndex[0] != -1) {
				result = ap[3].X - ap[0].X;
				result *= rateWidth - 1;
				if ( wPointIndex[0] == 0 ) {
					// The end moves by the full span change: the left end moves left on a
					// left-side drag and the right end moves right otherwise.
					AlignData[0].X -= result;
				}
				else {
					AlignData[3].X += result;
				}
				result = ap[1].X - ap[0].X;
				result *= rateWidth;
				AlignData[1].X = AlignData[0].X + result;
				AlignData[2].X = AlignData[3].X - result;
			}
			if (hPointIndex[0] != -1) {
				// shape selects which control (1 for Curve2, 2 for Curve3) supplies the vertical
				// offset. The two controls are then set at equal and opposite offsets from the
				// start point.
				result = ap[shape+1].Y - ap[0].Y;
				result *= rateHeight;
				if (shape == 0) {
					AlignData[1].Y = AlignData[0].Y + result;
					AlignData[2].Y = AlignData[0].Y - result;
				}
				else {
					AlignData[1].Y = AlignData[0].Y - result;
					AlignData[2].Y = AlignData[0].Y + result;
				}
			}

			UpdatePartsData( orgBounds, newBounds, handleType );
		}

		/// <summary>
		/// Relays characters and recomputes bounds for the reshaped path. It then shifts the result
		/// so the dragged side follows the pointer. Side handles keep the old centre on the other
		/// axis; bottom handles adjust X only.
		/// </summary>
		private void UpdatePartsData( RectD oldBounds, RectD newBounds, HandleTypes handleType ) {
			UpdateCharacterInfo();
			UpdatePartsBounds( _charDir );
			RectD orgBounds = this.Bounds;

			PointD r = PointD.Empty;
			switch (handleType) {
				// For example, a top drag recentres horizontally on the old bounds and puts the
				// top edge where the pointer asked.
				case HandleTypes.BoundsTop: r.X = oldBounds.Center.X - orgBounds.Center.X;r.Y = newBounds.Top - orgBounds.Top; break;
				case HandleTypes.BoundsBottom: r.X = oldBounds.Center.X - orgBounds.Center.X; break;
				case HandleTypes.BoundsLeft: r.X = newBounds.Left - orgBounds.Left;r.Y = oldBounds.Center.Y - orgBounds.Center.Y; break;
				case HandleTypes.BoundsRight: r.X = newBounds.Right - orgBounds.Right;r.Y = oldBounds.Center.Y - orgBounds.Center.Y; break;
				case HandleTypes.BoundsTopLeft: r.X = newBounds.Left - orgBounds.Left;r.Y = newBounds.Top - orgBounds.Top; break;
				case HandleTypes.BoundsTopRight: r.X = newBounds.Right - orgBounds.Right;r.Y = newBounds.Top - orgBounds.Top; break;
				case HandleTypes.BoundsBottomLeft: r.X = newBounds.Left - orgBounds.Left; break;
				case HandleTypes.BoundsBottomRight: r.X = newBounds.Right - orgBounds.Right; break;
			}
			orgBounds.Offset( r );
			// Assigned through base.Bounds so the Bounds override's update batch is not nested
			// inside the resize.
			base.Bounds = orgBounds;
		}

		/// <summary>
		/// Takes over another instance's geometry (bounds, base point and path points, copied
		/// element-wise by the AlignData setter), then relays characters and recomputes bounds from
		/// that path.
		/// </summary>
		public void Resized( TypeAlign source ) {
			base.BeginUpdate();
			Bounds = source.Bounds;
			BasePoint = source.BasePoint;
			AlignData = source.AlignData;
			UpdateCharacterInfo();
			UpdatePartsBounds( _charDir );
			base.EndUpdate();
		}


		/// <summary>
		/// Rebuilds the default path and characters from the font and sets BasePoint. It returns
		/// their union box moved to the current top-left without assigning it to Bounds.
		/// </summary>
		public RectD GetDefaultBounds() {
			MakeAlignCurveData( true );
			UpdateCharacterInfo();
			RectD newBounds = GetPartsBounds( _charDir );
			BasePoint = new PointD( -newBounds.X, -newBounds.Y );
			SizeD	offsetPoint = Bounds.TopLeft - newBounds.TopLeft;
			newBounds.Offset( offsetPoint );
			return newBounds;
		}
		#endregion

	}// class TypeAlign
}// namespace EvvoDex.Core.Parts.Text
