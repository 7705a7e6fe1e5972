using System;
using System.Runtime.Serialization;
using EvvoDex.Core.Common;

namespace EvvoDex.Core.Parts.Group
{
	/// <summary>
	/// 部品のグループ。グループにした部品（PartsList）はそれぞれページ上の位置・大きさ・回転を持ったまま、
	/// グループを通してだけ描かれる。グループの Bounds、回転、傾き、反転を変えると、その変形の差を
	/// すぐに中の部品に移す（中心と大きさ、回転、反転を合わせる。部品の向きに斜めにかかる伸縮や傾きは
	/// 部品の形では表せないので近似になる）。部品の変更はグループの変更として通知される。
	/// </summary>
	[Serializable]
	public class GroupBase : PartsBase, IDeserializationCallback
	{
		/// <summary>
		/// Written with every group. The loading constructor reads the members only when the stored
		/// version is 1.0 or later.
		/// </summary>
		private static readonly Version GroupBaseVersion = new Version(1, 0);

		private PartsCollection _partsList = new PartsCollection();

		// The group geometry that the members were last brought into line with.
		[NonSerialized]
		private RectD _appliedBounds;
		/// <summary>
		/// This is the unit _appliedBounds was recorded in. ApplyGeometry converts the old bounds
		/// into the current unit first, so a change of Unit alone moves no member.
		/// </summary>
		[NonSerialized]
		private UnitType _appliedUnit;
		[NonSerialized]
		private double _appliedRotationAngle;
		[NonSerialized]
		private double _appliedSkewAngleX;
		[NonSerialized]
		private double _appliedSkewAngleY;
		[NonSerialized]
		private FlipType _appliedFlipType;
		/// <summary>真の間は中の部品の変更を受けず、グループの変形も部品に移さない。</summary>
		[NonSerialized]
		private bool _applying;
		/// <summary>
		/// Keeps Release from unsubscribing a second time when it is called again.
		/// </summary>
		[NonSerialized]
		private bool _released;
		/// <summary>読み込んだ部品。読み込みがすべて終わってから PartsList に入れる。</summary>
		[NonSerialized]
		private PartsBase[] _loadedParts;

		/// <summary>
		/// These must be set in CreateEventHandler before AttachPartsList runs. The same three
		/// handlers serve both the collection events and the member events.
		/// </summary>
		[NonSerialized]
		private EventHandler _partsListChangingHandler;
		[NonSerialized]
		private EventHandler _partsListChangingCancelHandler;
		[NonSerialized]
		private EventHandler _partsListChangedHandler;

		public GroupBase()
		{
			AttachPartsList();
			// The starting geometry is taken as already applied, so the first OnChanged moves
			// members only by changes made after this point.
			KeepAppliedGeometry();
		}

		/// <summary>
		/// source の設定を写したグループを作る（Clone 用）。中の部品は複製する。
		/// </summary>
		protected GroupBase(GroupBase source)
			: base(source)
		{
			// Copied before the handlers are attached, so filling the list is not reported as a
			// change of this group.
			_partsList.CloneCopy(source._partsList);
			AttachPartsList();
			KeepAppliedGeometry();
		}

		protected GroupBase(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
			Version version = (Version)info.GetValue("GroupBase_Version", typeof(Version));
			if (version >= new Version(1, 0))
			{
				// The members may not be made yet while this constructor runs (the formatter fills
				// the array afterwards), so they join the list in OnDeserialization.
				_loadedParts = (PartsBase[])info.GetValue("PartsList", typeof(PartsBase[]));
			}
			AttachPartsList();
			KeepAppliedGeometry();
		}

		/// <summary>読み込みがすべて終わったら、読み込んだ部品を PartsList に入れる。</summary>
		void IDeserializationCallback.OnDeserialization(object sender)
		{
			if (_loadedParts != null)
			{
				PartsBase[] parts = _loadedParts;
				// Cleared before AddRange, so a second callback cannot add the members twice.
				_loadedParts = null;
				_partsList.AddRange(parts);
				// Recorded again after the members join, so their arrival is not taken as a
				// transform to apply.
				KeepAppliedGeometry();
			}
		}

		/// <summary>グループにした部品（先頭が奥）。</summary>
		public PartsCollection PartsList
		{
			get { return _partsList; }
		}

		/// <summary>
		/// 中の部品の変形した後の境界をすべて囲む矩形をグループの Bounds にし、グループの回転・傾き・反転をなくす
		/// （中の部品は動かさない）。部品がなければ Bounds は空になる。
		/// </summary>
		public void CalculateBounds()
		{
			RectD bounds = RectD.Empty;
			// The first rectangle is taken as it is rather than unioned with RectD.Empty. With no
			// members, Bounds becomes RectD.Empty.
			bool first = true;
			foreach (PartsBase parts in _partsList)
			{
				RectD partsBounds = UnitTypeConverter.ToRect(Unit, parts.Unit, parts.RenderBounds);
				bounds = first ? partsBounds : RectD.Union(bounds, partsBounds);
				first = false;
			}
			// Set so OnChanged does not carry this change into the members. The group is fitted
			// around them and they stay where they are.
			_applying = true;
			try
			{
				BeginUpdate();
				Bounds = bounds;
				RotationAngle = 0.0;
				SkewAngleX = 0.0;
				SkewAngleY = 0.0;
				FlipType = FlipType.None;
				EndUpdate(true);
			}
			finally
			{
				_applying = false;
			}
			KeepAppliedGeometry();
		}

		/// <summary>
		/// グループを解く前に呼ぶ：中の部品をグループの今の変形に合わせ、以後は中の部品の変更を
		/// グループの変更として受けない。部品は PartsList に残る。
		/// </summary>
		public void Release()
		{
			// Members are brought into line before unhooking, so they keep the place they had
			// inside the group.
			ApplyGeometry();
			if (!_released)
			{
				_partsList.CollectionChanging -= _partsListChangingHandler;
				_partsList.CollectionChangingCancel -= _partsListChangingCancelHandler;
				_partsList.CollectionChanged -= _partsListChangedHandler;
				_partsList.PartsChanging -= _partsListChangingHandler;
				_partsList.PartsChangingCancel -= _partsListChangingCancelHandler;
				_partsList.PartsChanged -= _partsListChangedHandler;
				_released = true;
			}
		}

		protected override void CreateEventHandler()
		{
			base.CreateEventHandler();
			_partsListChangingHandler = new EventHandler(PartsList_Changing);
			_partsListChangingCancelHandler = new EventHandler(PartsList_ChangingCancel);
			_partsListChangedHandler = new EventHandler(PartsList_Changed);
		}

		private void AttachPartsList()
		{
			_partsList.CollectionChanging += _partsListChangingHandler;
			_partsList.CollectionChangingCancel += _partsListChangingCancelHandler;
			_partsList.CollectionChanged += _partsListChangedHandler;
			_partsList.PartsChanging += _partsListChangingHandler;
			_partsList.PartsChangingCancel += _partsListChangingCancelHandler;
			_partsList.PartsChanged += _partsListChangedHandler;
		}

		private void PartsList_Changing(object sender, EventArgs e)
		{
			// While the group is moving its own members, their notifications are swallowed. The
			// group reports once, through its own update.
			if (!_applying)
			{
				ObjectBase_Changing(sender, e);
			}
		}

		private void PartsList_ChangingCancel(object sender, EventArgs e)
		{
			if (!_applying)
			{
				ObjectBase_ChangingCancel(sender, e);
			}
		}

		private void PartsList_Changed(object sender, EventArgs e)
		{
			if (!_applying)
			{
				ObjectBase_Changed(sender, e);
			}
		}

		/// <summary>変更の終わりに、グループの変形が変わっていれば中の部品に移してから知らせる。</summary>
		protected override void OnChanged(EventArgs e)
		{
			if (!_applying)
			{
				// Done before base.OnChanged, so listeners already see the members in their new
				// place.
				ApplyGeometry();
			}
			base.OnChanged(e);
		}

		private void KeepAppliedGeometry()
		{
			_appliedBounds = Bounds;
			_appliedUnit = Unit;
			_appliedRotationAngle = RotationAngle;
			_appliedSkewAngleX = SkewAngleX;
			_appliedSkewAngleY = SkewAngleY;
			_appliedFlipType = FlipType;
		}

		/// <summary>
		/// 前に部品を合わせたときからのグループの変形の差（グループの単位での変換）を中の部品にかける。
		/// </summary>
		private void ApplyGeometry()
		{
			UnitType unit = Unit;
			// Converting the recorded bounds makes a pure unit change compare equal.
			RectD oldBounds = UnitTypeConverter.ToRect(unit, _appliedUnit, _appliedBounds);
			RectD newBounds = Bounds;
			if (oldBounds == newBounds && _appliedRotationAngle == RotationAngle && _appliedSkewAngleX == SkewAngleX
				&& _appliedSkewAngleY == SkewAngleY && _appliedFlipType == FlipType)
			{
				// Recorded even when nothing moved, so _appliedUnit follows the current unit.
				KeepAppliedGeometry();
				return;
			}

			// Page -> the old group frame -> stretched from the old bounds to the new -> page with
			// the new group transform.
			Matrix delta = GetRenderMatrix(oldBounds, _appliedRotationAngle, _appliedSkewAngleX, _appliedSkewAngleY, _appliedFlipType);
			// Recorded before the early return, so a transform that cannot be inverted is not
			// tried again on the next change.
			KeepAppliedGeometry();
			// The old shape is singular when its skews collapse the axes. For example, skew X and
			// Y both at 45° give 1 - tan45·tan45 = 0. Members are then left where they are.
			if (delta.Determinant == 0.0)
			{
				return;
			}
			delta.Invert();
			delta.Translate(-oldBounds.X, -oldBounds.Y);
			// A zero old width or height leaves that axis unscaled. Otherwise, a width going from
			// 10 to 20 scales by 2.
			delta.Scale(oldBounds.Width != 0.0 ? newBounds.Width / oldBounds.Width : 1.0, oldBounds.Height != 0.0 ? newBounds.Height / oldBounds.Height : 1.0);
			delta.Translate(newBounds.X, newBounds.Y);
			delta.Append(GetRenderMatrix(newBounds, RotationAngle, SkewAngleX, SkewAngleY, FlipType));

			_applying = true;
			try
			{
				foreach (PartsBase parts in _partsList)
				{
					// The same change in the member's own unit: the linear part is the same, the
					// offset is scaled.
					double ratio = UnitTypeConverter.ToValue(parts.Unit, unit, 1.0);
					// ratio is one group unit expressed in the member's unit. The linear part has
					// no unit, so only the offset needs it.
					TransformParts(parts, new Matrix(delta.M11, delta.M12, delta.M21, delta.M22, delta.OffsetX * ratio, delta.OffsetY * ratio));
				}
			}
			finally
			{
				_applying = false;
			}
		}

		/// <summary>
		/// 部品に、ページ上での変換 delta（部品の単位）をかける。中心は delta で移し、大きさ、回転、反転は
		/// delta をかけた後の部品の軸に合わせる。
		/// </summary>
		private static void TransformParts(PartsBase parts, Matrix delta)
		{
			RectD bounds = parts.Bounds;
			// The centre is moved by the full transform. Size, angle and flip come from the linear
			// part alone.
			PointD center = delta.Transform(bounds.Center);
			Matrix linearDelta = new Matrix(delta.M11, delta.M12, delta.M21, delta.M22, 0.0, 0.0);

			FlipType flipType = parts.FlipType;
			Matrix shape = GetShapeMatrix(flipType, parts.SkewAngleX, parts.SkewAngleY);
			// Row-vector order: the member's own flip and skew come first, then its rotation, then
			// the group's change.
			Matrix result = shape * GetRotationMatrix(parts.RotationAngle) * linearDelta;
			// A mirroring change turns the member over: it is flipped horizontally, and its angle is
			// taken against the flipped axes.
			if (Math.Sign(result.Determinant) != Math.Sign(shape.Determinant))
			{
				// Only X is toggled. The angle computed below supplies the rest of the turn, and
				// the member's skew is kept.
				flipType ^= FlipType.FlipX;
				shape = GetShapeMatrix(flipType, parts.SkewAngleX, parts.SkewAngleY);
			}
			// result = scale(kx, ky) * shape * rotation: the rows of result are the rows of shape,
			// stretched by kx and ky and turned by the new angle.
			double scaleX = Length(result.M11, result.M12) / Length(shape.M11, shape.M12);
			double scaleY = Length(result.M21, result.M22) / Length(shape.M21, shape.M22);
			double angle = Angles.RadianToDegree(Math.Atan2(result.M12, result.M11) - Math.Atan2(shape.M12, shape.M11));
			// Rounding drops float noise such as 89.9999999999. A result of 360 is folded back to
			// 0.
			angle = Angles.NormalizeDegree(Math.Round(angle, 9));
			if (angle >= 360.0)
			{
				angle = 0.0;
			}

			double width = bounds.Width * scaleX;
			double height = bounds.Height * scaleY;
			// One update per member. Its notification is held back by _applying.
			parts.BeginUpdate();
			parts.FlipType = flipType;
			parts.RotationAngle = angle;
			parts.Bounds = new RectD(center.X - width / 2.0, center.Y - height / 2.0, width, height);
			parts.EndUpdate(true);
		}

		/// <summary>PartsBase.RenderMatrix と同じ変換を、与えた境界と変形で作る。</summary>
		private static Matrix GetRenderMatrix(RectD bounds, double rotationAngle, double skewAngleX, double skewAngleY, FlipType flipType)
		{
			// Must keep the same order as PartsBase.RenderMatrix, or members drift whenever the
			// group changes.
			PointD center = bounds.Center;
			Matrix matrix = Matrix.Identity;
			matrix.Translate(-center.X, -center.Y);
			matrix.Append(GetShapeMatrix(flipType, skewAngleX, skewAngleY));
			matrix.Append(GetRotationMatrix(rotationAngle));
			matrix.Translate(center.X, center.Y);
			return matrix;
		}

		/// <summary>反転の後に傾き（PartsBase.RenderMatrix の回転の前の部分）。</summary>
		private static Matrix GetShapeMatrix(FlipType flipType, double skewAngleX, double skewAngleY)
		{
			Matrix matrix = Matrix.Identity;
			matrix.Scale((flipType & FlipType.FlipX) != 0 ? -1.0 : 1.0, (flipType & FlipType.FlipY) != 0 ? -1.0 : 1.0);
			matrix.Append(new Matrix(1.0, Math.Tan(Angles.DegreeToRadian(skewAngleY)), Math.Tan(Angles.DegreeToRadian(skewAngleX)), 1.0, 0.0, 0.0));
			return matrix;
		}

		private static Matrix GetRotationMatrix(double rotationAngle)
		{
			double radian = Angles.DegreeToRadian(rotationAngle);
			double cos = Math.Cos(radian);
			double sin = Math.Sin(radian);
			return new Matrix(cos, sin, -sin, cos, 0.0, 0.0);
		}

		private static double Length(double x, double y)
		{
			return Math.Sqrt(x * x + y * y);
		}

		public override PartsBase Clone()
		{
			return new GroupBase(this);
		}

		public override void Copy(object sender)
		{
			GroupBase copy = sender as GroupBase;
			if (copy == null)
				throw new InvalidCastException();
			BeginUpdate();
			base.Copy(copy);
			_partsList.CloneCopy(copy._partsList);
			// The copied members already stand where the copied geometry puts them.
			KeepAppliedGeometry();
			EndUpdate(true);
		}

		/// <summary>中の部品を奥から順に描く（部品の Visible と Printable は見ない）。</summary>
		public override void Render(object drawingObject)
		{
			foreach (PartsBase parts in _partsList)
			{
				parts.Render(drawingObject);
			}
		}

		/// <summary>中の部品も破棄する。</summary>
		public override void Dispose()
		{
			foreach (PartsBase parts in _partsList)
			{
				parts.Dispose();
			}
			base.Dispose();
		}

		[System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityAction.LinkDemand, Flags = System.Security.Permissions.SecurityPermissionFlag.SerializationFormatter)]
		public override void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			base.GetObjectData(info, context);
			info.AddValue("GroupBase_Version", GroupBaseVersion);
			// Stored as an array and read back in OnDeserialization, after the formatter has built
			// the members.
			info.AddValue("PartsList", _partsList.ToArray());
		}
	}
}
