using System;
using System.Runtime.Serialization;
using EvvoDex.Core.Common;

namespace EvvoDex.Core.Parts
{
	/// <summary>
	/// 部品の基底クラス。位置と大きさ（Bounds）は Unit の単位で持ち、回転・傾き・反転は Bounds の中心を軸にかかる。
	/// 変更は ObjectBase の通知（Changing, Changed, ChangingCancel）で知らせる。選択の変更は変更ではなく SelectedChanged で知らせる。
	/// </summary>
	[Serializable]
	public abstract class PartsBase : ObjectBase, IDisposable
	{
		private RectD _bounds;
		/// <summary>
		/// Default unit for a new part. Bounds are read in this unit.
		/// </summary>
		private UnitType _unit = UnitType.Millimeter;
		private double _rotationAngle;
		private double _skewAngleX;
		private double _skewAngleY;
		private FlipType _flipType = FlipType.None;
		private double _opacity = 1.0;
		private bool _visible = true;
		private bool _editable = true;
		private int _editables = 1;
		private bool _printable = true;
		private string _name = string.Empty;
		private uint _reGroupID;
		private bool _isPropertyLink;
		/// <summary>
		/// Selection and the dragging flag are screen state. They are not saved and not copied by
		/// CopyFields.
		/// </summary>
		[NonSerialized]
		private bool _selected;
		[NonSerialized]
		private bool _temporary;

		/// <summary>選択状態が変わった。</summary>
		[field: NonSerialized]
		public event EventHandler SelectedChanged;

		protected PartsBase()
		{
		}

		/// <summary>
		/// source の設定を写した部品を作る（Clone 用）。
		/// </summary>
		protected PartsBase(PartsBase source)
		{
			CopyFields(source);
		}

		/// <summary>
		/// Every key is read without a version check, so the names must match GetObjectData
		/// exactly.
		/// </summary>
		protected PartsBase(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
			_bounds = (RectD)info.GetValue("Bounds", typeof(RectD));
			_unit = (UnitType)info.GetValue("Unit", typeof(UnitType));
			_rotationAngle = info.GetDouble("RotationAngle");
			_skewAngleX = info.GetDouble("SkewAngleX");
			_skewAngleY = info.GetDouble("SkewAngleY");
			_flipType = (FlipType)info.GetValue("FlipType", typeof(FlipType));
			_opacity = info.GetDouble("Opacity");
			_visible = info.GetBoolean("Visible");
			_editable = info.GetBoolean("Editable");
			_editables = info.GetInt32("Editables");
			_printable = info.GetBoolean("Printable");
			_name = info.GetString("Name");
			_reGroupID = info.GetUInt32("ReGroupID");
			_isPropertyLink = info.GetBoolean("IsPropertyLink");
		}

		/// <summary>
		/// Copies stored settings only. Event handlers, Selected and Temporary stay as they are on
		/// this part.
		/// </summary>
		private void CopyFields(PartsBase source)
		{
			_bounds = source._bounds;
			_unit = source._unit;
			_rotationAngle = source._rotationAngle;
			_skewAngleX = source._skewAngleX;
			_skewAngleY = source._skewAngleY;
			_flipType = source._flipType;
			_opacity = source._opacity;
			_visible = source._visible;
			_editable = source._editable;
			_editables = source._editables;
			_printable = source._printable;
			_name = source._name;
			_reGroupID = source._reGroupID;
			_isPropertyLink = source._isPropertyLink;
		}

		#region 位置と大きさ

		/// <summary>境界の矩形（Unit の単位）。</summary>
		public virtual RectD Bounds
		{
			get { return _bounds; }
			set { SetProperty(ref _bounds, value); }
		}

		/// <summary>位置と大きさの単位。変えると Bounds は同じ位置と大きさになるよう換算される。</summary>
		public virtual UnitType Unit
		{
			get { return _unit; }
			set
			{
				if (value != _unit)
				{
					BeginUpdate();
					// Converted before _unit is replaced, since the conversion reads from the old
					// unit.
					_bounds = UnitTypeConverter.ToRect(value, _unit, _bounds);
					_unit = value;
					EndUpdate(true);
				}
			}
		}

		public PointD Location
		{
			get { return _bounds.Location; }
			// Goes through Bounds so the change is reported.
			set { Bounds = new RectD(value, Bounds.Size); }
		}

		public SizeD Size
		{
			get { return _bounds.Size; }
			set { Bounds = new RectD(Bounds.Location, value); }
		}

		/// <summary>新しく置くときの大きさ（Unit の単位）。決まっていなければ SizeD.Empty。</summary>
		public virtual SizeD DefaultSize
		{
			get { return SizeD.Empty; }
		}

		/// <summary>unit の単位での境界の矩形。</summary>
		public virtual RectD GetPartsBounds(UnitType unit)
		{
			return UnitTypeConverter.ToRect(unit, Unit, Bounds);
		}

		/// <summary>unit の単位で境界の矩形を設定する。</summary>
		public virtual void SetPartsBounds(UnitType unit, RectD bounds)
		{
			Bounds = UnitTypeConverter.ToRect(Unit, unit, bounds);
		}

		#endregion

		#region 変形

		/// <summary>回転の角度（度、時計回り）。</summary>
		public double RotationAngle { get { return _rotationAngle; } set { SetProperty(ref _rotationAngle, value); } }

		/// <summary>横方向の傾き（度）。</summary>
		public double SkewAngleX { get { return _skewAngleX; } set { SetProperty(ref _skewAngleX, value); } }

		/// <summary>縦方向の傾き（度）。</summary>
		public double SkewAngleY { get { return _skewAngleY; } set { SetProperty(ref _skewAngleY, value); } }

		public FlipType FlipType { get { return _flipType; } set { SetProperty(ref _flipType, value); } }

		/// <summary>
		/// 描画の変換：Bounds の中心を軸に、反転、傾き、回転の順にかける。
		/// </summary>
		public Matrix RenderMatrix
		{
			get
			{
				// Same order as GroupBase.GetRenderMatrix, so change both together.
				PointD center = Bounds.Center;
				Matrix matrix = Matrix.Identity;
				matrix.Translate(-center.X, -center.Y);
				matrix.Scale((_flipType & FlipType.FlipX) != 0 ? -1.0 : 1.0, (_flipType & FlipType.FlipY) != 0 ? -1.0 : 1.0);
				// Row-vector order: with SkewAngleX at 45, a point at (0, 1) from the centre goes
				// to (1, 1).
				matrix.Append(new Matrix(1.0, Math.Tan(Angles.DegreeToRadian(_skewAngleY)), Math.Tan(Angles.DegreeToRadian(_skewAngleX)), 1.0, 0.0, 0.0));
				double radian = Angles.DegreeToRadian(_rotationAngle);
				double cos = Math.Cos(radian);
				double sin = Math.Sin(radian);
				matrix.Append(new Matrix(cos, sin, -sin, cos, 0.0, 0.0));
				matrix.Translate(center.X, center.Y);
				return matrix;
			}
		}

		/// <summary>変換した後の境界の矩形（Unit の単位）。</summary>
		public RectD RenderBounds
		{
			get { return RenderMatrix.Transform(Bounds); }
		}

		#endregion

		#region 状態

		/// <summary>選択されていれば真。変わると SelectedChanged を通知する（変更の通知はしない）。</summary>
		public bool Selected
		{
			get { return _selected; }
			set
			{
				// Fires only on an actual change, and never goes through Changing or Changed.
				if (value != _selected)
				{
					_selected = value;
					// Copied to a local, so a handler removed between the check and the call
					// cannot leave it null.
					EventHandler handler = SelectedChanged;
					if (handler != null)
					{
						handler(this, EventArgs.Empty);
					}
				}
			}
		}

		/// <summary>ドラッグ中の仮の部品なら真。仮の部品は RenderTemporary で描く。</summary>
		public bool Temporary { get { return _temporary; } set { _temporary = value; } }

		public bool Visible { get { return _visible; } set { SetProperty(ref _visible, value); } }
		public bool Editable { get { return _editable; } set { SetProperty(ref _editable, value); } }

		/// <summary>編集の許可：1 編集できる、0 ロック、-1 位置だけロック。</summary>
		public int Editables { get { return _editables; } set { SetProperty(ref _editables, value); } }

		public bool Printable { get { return _printable; } set { SetProperty(ref _printable, value); } }

		/// <summary>不透明度（0～1）。</summary>
		public double Opacity { get { return _opacity; } set { SetProperty(ref _opacity, value); } }

		public string Name { get { return _name; } set { SetProperty(ref _name, value); } }

		/// <summary>グループ解除の前に属していたグループの番号（0 はなし）。</summary>
		public uint ReGroupID { get { return _reGroupID; } set { SetProperty(ref _reGroupID, value); } }

		/// <summary>プロパティを他の部品と連動させるなら真。画面の状態なので、変えても変更として通知しない。</summary>
		public bool IsPropertyLink { get { return _isPropertyLink; } set { _isPropertyLink = value; } }

		#endregion

		public abstract PartsBase Clone();

		public override void Copy(object sender)
		{
			PartsBase copy = sender as PartsBase;
			if (copy == null)
				throw new InvalidCastException();
			// One update, so the whole copy is reported once.
			BeginUpdate();
			base.Copy(copy);
			CopyFields(copy);
			EndUpdate(true);
		}

		/// <summary>drawingObject（Graphics）に描く。</summary>
		public virtual void Render(object drawingObject)
		{
		}

		/// <summary>ドラッグ中の仮の姿として、変換した境界を点線で描く。</summary>
		public virtual void RenderTemporary(object drawingObject)
		{
			Drawing drawing = Drawing.Instance;
			Pen pen = new Pen(Colors.Black);
			pen.Unit = UnitType.Point;
			pen.Width = 0.0;
			pen.DashStyle = DashStyle.Dot;
			// Drawn at full opacity, whatever Opacity is.
			drawing.BeginDraw(drawingObject, Unit, RenderMatrix, 1.0);
			drawing.DrawRectangle(Brushes.Transparent, pen, Bounds);
			drawing.EndDraw();
		}

		public virtual void Dispose()
		{
		}

		public override void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			base.GetObjectData(info, context);
			info.AddValue("Bounds", _bounds);
			info.AddValue("Unit", _unit);
			info.AddValue("RotationAngle", _rotationAngle);
			info.AddValue("SkewAngleX", _skewAngleX);
			info.AddValue("SkewAngleY", _skewAngleY);
			info.AddValue("FlipType", _flipType);
			info.AddValue("Opacity", _opacity);
			info.AddValue("Visible", _visible);
			info.AddValue("Editable", _editable);
			info.AddValue("Editables", _editables);
			info.AddValue("Printable", _printable);
			info.AddValue("Name", _name);
			info.AddValue("ReGroupID", _reGroupID);
			info.AddValue("IsPropertyLink", _isPropertyLink);
		}
	}
}
