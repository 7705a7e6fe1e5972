using System;

namespace EvvoDex.Template.Tools
{
	/// <summary>
	/// 部品のハンドルの種類を表します。
	/// 枠のハンドルの値は EvvoDex.Core.Parts.Text.HandleTypes と同じです（TypeAlign.Resize に uint で渡されます）。
	/// 上位のビット（Bounds、RotateHandle、AnyPoint）で種類のまとまりを判定します。
	/// </summary>
	[Flags]
	public enum HandleTypes
	{
		/// <summary>
		/// 枠のハンドル（サイズ変更）のまとまり
		/// </summary>
		Bounds = 0x10000,
		/// <summary>
		/// 左辺
		/// </summary>
		BoundsLeft = Bounds | 0x01,
		/// <summary>
		/// 上辺
		/// </summary>
		BoundsTop = Bounds | 0x02,
		/// <summary>
		/// 右辺
		/// </summary>
		BoundsRight = Bounds | 0x04,
		/// <summary>
		/// 下辺
		/// </summary>
		BoundsBottom = Bounds | 0x08,
		/// <summary>
		/// 左上
		/// </summary>
		BoundsTopLeft = Bounds | 0x10,
		/// <summary>
		/// 右上
		/// </summary>
		BoundsTopRight = Bounds | 0x20,
		/// <summary>
		/// 左下
		/// </summary>
		BoundsBottomLeft = Bounds | 0x40,
		/// <summary>
		/// 右下
		/// </summary>
		BoundsBottomRight = Bounds | 0x80,
		/// <summary>
		/// サイズ変更するハンドルのどれか
		/// </summary>
		ResizeAnyHandle = Bounds,

		/// <summary>
		/// 回転のハンドルのまとまり
		/// </summary>
		RotateHandle = 0x20000,
		/// <summary>
		/// 左上の回転
		/// </summary>
		RotateTopLeft = RotateHandle | 0x10,
		/// <summary>
		/// 右上の回転
		/// </summary>
		RotateTopRight = RotateHandle | 0x20,
		/// <summary>
		/// 左下の回転
		/// </summary>
		RotateBottomLeft = RotateHandle | 0x40,
		/// <summary>
		/// 右下の回転
		/// </summary>
		RotateBottomRight = RotateHandle | 0x80,

		/// <summary>
		/// 頂点・半径などの点のハンドルのまとまり
		/// </summary>
		AnyPoint = 0x40000,
		/// <summary>
		/// 直線の端点
		/// </summary>
		LinePoint = AnyPoint | 0x01,
		/// <summary>
		/// 折れ線の頂点
		/// </summary>
		PolylinePoint = AnyPoint | 0x02,
		/// <summary>
		/// 折れ線の頂点（PolylinePoint の別名）
		/// </summary>
		PolyLinePoint = PolylinePoint,
		/// <summary>
		/// ベジェ曲線のアンカー
		/// </summary>
		BezierAnchor = AnyPoint | 0x04,
		/// <summary>
		/// ベジェ曲線の前のアンカーに付く制御点
		/// </summary>
		BezierControl1 = AnyPoint | 0x08,
		/// <summary>
		/// ベジェ曲線の次のアンカーに付く制御点
		/// </summary>
		BezierControl2 = AnyPoint | 0x10,
		/// <summary>
		/// 角丸四角形の半径
		/// </summary>
		Radius = AnyPoint | 0x20,
		/// <summary>
		/// 円弧の端点
		/// </summary>
		ArcPoint = AnyPoint | 0x40,
	}
}
