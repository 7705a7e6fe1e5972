using System;
using System.Runtime.Serialization;
using EvvoDex.Core.Common;

namespace EvvoDex.Core.Parts.Figures
{
	/// <summary>
	/// 図形の基底クラス。輪郭を Stroke で描き、閉じた図形（Closed が真）の内側を Fill で塗る。
	/// 線とブラシの変更はこの図形の変更として通知される。
	/// </summary>
	[Serializable]
	public abstract class Figure : PartsBase
	{
		private static readonly Version FigureVersion = new Version(1, 0);

		private Brush _fill;
		private Pen _stroke;
		private bool _closed;

		/// <summary>
		/// 黒い線と白い塗りの図形を作る。closed は閉じた図形として始めるなら真。
		/// </summary>
		protected Figure(bool closed)
		{
			_fill = Brushes.White;
			_stroke = new Pen(Colors.Black);
			_closed = closed;
			AttachChild(_fill);
			AttachChild(_stroke);
		}

		/// <summary>
		/// source の設定を写した図形を作る（Clone 用）。線とブラシは複製する。
		/// </summary>
		protected Figure(Figure source)
			: base(source)
		{
			_fill = source._fill.Clone();
			_stroke = source._stroke.Clone();
			_closed = source._closed;
			AttachChild(_fill);
			AttachChild(_stroke);
		}

		protected Figure(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
			Version version = (Version)info.GetValue("Figure_Version", typeof(Version));
			if (version >= new Version(1, 0))
			{
				_fill = (Brush)info.GetValue("Fill", typeof(Brush));
				_stroke = (Pen)info.GetValue("Stroke", typeof(Pen));
				_closed = info.GetBoolean("Closed");
			}
			else
			{
				_fill = Brushes.White;
				_stroke = new Pen(Colors.Black);
			}
			AttachChild(_fill);
			AttachChild(_stroke);
		}

		/// <summary>内側の塗り。Closed が真のときだけ描く。</summary>
		public virtual Brush Fill
		{
			get { return _fill; }
			set { SetChild(ref _fill, value); }
		}

		/// <summary>輪郭の線。</summary>
		public virtual Pen Stroke
		{
			get { return _stroke; }
			set { SetChild(ref _stroke, value); }
		}

		/// <summary>閉じた図形なら真。閉じた図形だけが塗られる。</summary>
		public virtual bool Closed
		{
			get { return _closed; }
			set { SetProperty(ref _closed, value); }
		}

		/// <summary>描画に使う塗り：閉じていれば Fill、開いていれば null（塗らない）。</summary>
		protected Brush RenderFill
		{
			get { return _closed ? _fill : null; }
		}

		public override void Copy(object sender)
		{
			Figure copy = sender as Figure;
			if (copy == null)
				throw new InvalidCastException();
			BeginUpdate();
			base.Copy(copy);
			Fill = copy.Fill.Clone();
			Stroke = copy.Stroke.Clone();
			// The flag is copied as it is. The Closed setter of a point figure would add or remove
			// the closing points, and the points are copied by the point figure itself.
			SetProperty(ref _closed, copy._closed);
			EndUpdate(true);
		}

		[System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityAction.LinkDemand, Flags = System.Security.Permissions.SecurityPermissionFlag.SerializationFormatter)]
		public override void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			base.GetObjectData(info, context);
			info.AddValue("Figure_Version", FigureVersion);
			info.AddValue("Fill", _fill);
			info.AddValue("Stroke", _stroke);
			info.AddValue("Closed", _closed);
		}
	}
}
