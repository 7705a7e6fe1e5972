/*
 * Represents one serializable horizontal or vertical guide line whose orientation is fixed when it
 * is constructed. ClientLocation is used by ClientRender to draw a dashed line straight onto a
 * control. Location is used by Render, which draws on a page Graphics in the output unit, and by
 * HitTest. The overGuide flag, set by the owning collection's hit test, makes Render use the
 * complementary colour from GetCmpColor. Serialization stores a version plus Orientation and
 * Location.
 */
using System;
using System.Runtime.Serialization;
using System.Security.Permissions;
using System.Windows.Forms;
using Drawing = EvvoDex.Core.Common.Drawing;
using UnitType = EvvoDex.Core.Common.UnitType;
using Color = EvvoDex.Core.Common.Color;
using ObjectBase = EvvoDex.Core.Common.ObjectBase;
using PointD = EvvoDex.Core.Common.PointD;
using RectD = EvvoDex.Core.Common.RectD;
using PointF = System.Drawing.PointF;
using Matrix = EvvoDex.Core.Common.Matrix;
using Pen = EvvoDex.Core.Common.Pen;

namespace EvvoDex.Template.Tools{
	/// <summary>
	/// ガイドバーのクラス
	/// </summary>
    [Serializable]
    public class GuideBar : ObjectBase{
		private System.Windows.Forms.Orientation _orientation;
		private System.Drawing.Point _clientLocation;
		private System.Drawing.PointF _location;
	    /// <summary>
	    /// GuideBarCollection.HitTest sets this on the guide under the point and clears it on all
	    /// the others.
	    /// </summary>
	    public bool overGuide=false;
		public virtual System.Windows.Forms.Orientation Orientation{			
			// Orientation has no setter, so it can only be set by the constructors.
			get{return _orientation;}//_orientationに値を格納し、OrientationはReadOnlyに。
		}

		public virtual System.Drawing.Point ClientLocation{			
			get{return _clientLocation;}
			set{_clientLocation=value;}
		}

		public virtual System.Drawing.PointF Location{			
			get{return _location;}
			set{_location=value;}
		}
		
		/// <summary>
		/// A horizontal guide moves up and down, so it gets SizeNS, and a vertical one gets SizeWE.
		/// Any other value falls back to Default.
		/// </summary>
		public virtual Cursor Cursor{
			get{
				Cursor cursor=Cursors.Default;
				switch(Orientation){
					case System.Windows.Forms.Orientation.Horizontal:cursor=System.Windows.Forms.Cursors.SizeNS;break;
					case System.Windows.Forms.Orientation.Vertical:cursor=System.Windows.Forms.Cursors.SizeWE;break;
				}
				return cursor;
			}
		}

		#region コンストラクタ
		
		/// <summary>
		/// コンストラクタ
		/// </summary>
		/// <param name="orientation">縦か横</param>
		public GuideBar(Orientation orientation){
			_orientation=orientation;
		}

		#endregion

		#region ICloneableの実装

		//クローン元メソッド
		//受け取ったオブジェクトの複製を返す。
		protected GuideBar(GuideBar source):base(source){
           	//自分の子クラスのデータを取得
			_orientation=source.Orientation;
            // Only orientation and Location are copied, so a clone starts with the default
            // ClientLocation and with overGuide false.
            _location=source.Location;
		}

		//クローンを作成するメソッド
        public GuideBar Clone(){
            return new GuideBar(this);
        }

		#endregion

		#region ISerializableの実装

		//基底クラスのCurrentVersionを上書き
		private System.Version CurrentVersion{
			get{return new System.Version(1,0);}
		}

		//Versionチェック
		protected GuideBar(SerializationInfo info,StreamingContext context){
			//前回のCurrentVersion
			System.Version svs=(System.Version)info.GetValue("GuideBar_Version",typeof(System.Version));

			// Fields are restored only when the stored version is 1.0 or later; otherwise the
			// guide keeps its default orientation and location. The key names must match the ones
			// written in GetObjectData.
			if(svs>=new System.Version(1,0)){
				//子クラスのSerializableなデータを復元
				_orientation=(System.Windows.Forms.Orientation)info.GetValue("Orientation",typeof(System.Windows.Forms.Orientation));
				_location=(PointF)info.GetValue("Location",typeof(PointF));
			}
		}

		[SecurityPermissionAttribute(SecurityAction.LinkDemand,Flags=SecurityPermissionFlag.SerializationFormatter)]
		public override void GetObjectData(SerializationInfo info,StreamingContext context){

			//自分のバージョンを保存
			info.AddValue("GuideBar_Version",CurrentVersion);

			//GuideBarのデータを保存
			info.AddValue("Orientation",Orientation);
            // Only the version, Orientation and Location are written; ClientLocation and overGuide
            // are not stored.
            info.AddValue("Location",Location);
		}

		#endregion
		
		#region メソッド

		/// <summary>
		/// コントロール上で描画処理
		/// </summary>
		/// <param name="control"></param>
		public virtual void ClientRender(System.Windows.Forms.Control control){
			//グラフィックオブジェクトを生成
			System.Drawing.Graphics g=control.CreateGraphics();
			//ペンを生成
			System.Drawing.Pen p=new System.Drawing.Pen(System.Drawing.Color.Black);
			// The dashed line spans the whole client rectangle at ClientLocation. It is drawn
			// through CreateGraphics, outside the control's own Paint handling.
			p.DashStyle=System.Drawing.Drawing2D.DashStyle.Dash;

			//ガイドバーの描画位置取得
			System.Drawing.Point location=ClientLocation;

			//コントロールの領域を取得
			System.Drawing.Rectangle rect=control.ClientRectangle;

			//座標軸を考慮して、描画処理を行う
			switch(Orientation){
				case System.Windows.Forms.Orientation.Horizontal:g.DrawLine(p,rect.Left,location.Y,rect.Right,location.Y);break;
				case System.Windows.Forms.Orientation.Vertical:g.DrawLine(p,location.X,rect.Top,location.X,rect.Bottom);break;
			}
			
			//後始末
			p.Dispose();g.Dispose();
		}

		/// <summary>
		/// ガイドの描画メソッド
		/// </summary>
		/// <param name="drawingObject">描画対象のグラフィックオブジェクト</param>
		public virtual void Render(object drawingObject,System.Drawing.RectangleF rect){

			Drawing drawing=Drawing.Instance;
			UnitType outputUnit=drawing.OutputUnit;
			
			System.Drawing.Graphics g=drawingObject as System.Drawing.Graphics;
			System.Drawing.Drawing2D.GraphicsState gstate=g.Save();

			System.Drawing.GraphicsUnit sunit=System.Drawing.GraphicsUnit.World;

			switch(outputUnit){
				case UnitType.Millimeter:sunit=System.Drawing.GraphicsUnit.Millimeter;break;
				case UnitType.Inch:sunit=System.Drawing.GraphicsUnit.Inch;break;
				case UnitType.Pixel:sunit=System.Drawing.GraphicsUnit.Pixel;break;
				case UnitType.Point:sunit=System.Drawing.GraphicsUnit.Point;break;
				case UnitType.Document:sunit=System.Drawing.GraphicsUnit.Document;break;
			}
			
			g.PageUnit=sunit;
			g.SmoothingMode=System.Drawing.Drawing2D.SmoothingMode.None;
		
			#region ガイドバーの値を表示単位に合わせて描画する
			//ペンの太さ
			double a=1;
			//拡大率
			double zoom=g.Transform.Elements[0];
			
			//拡大率が0以下だったら...
			if(zoom<=0){
				return;
			}
			
			// The pen width is one unit converted into the output unit at the Graphics DPI and
			// then divided by the zoom, so the guide keeps the same thickness on screen at any
			// zoom.
			a=EvvoDex.Core.Common.UnitTypeConverter.ToValue(outputUnit, g.DpiX, a);//ペンの太さを物理座標単位に変換
			a/=zoom;
			#endregion
			//ガイドバーの状態を保存
			Matrix gstate2=Matrix.Identity;

			//アンチエイリアスの設定
			double antialias=100;
			
			RectD paperRect=new RectD((double)rect.X,(double)rect.Y,(double)rect.Width,(double)rect.Height);

			//ガイドの座標単位を反映
			PointD location=new PointD(this.Location.X,this.Location.Y);
			
			Pen pen;
			if(!overGuide){
				pen = new Pen(UserSettings.Current.GuideColor);
			}else{
				pen = new Pen(GetCmpColor(UserSettings.Current.GuideColor));
			}
			//値単位で表示されるようにプロパティに格納↓
			pen.Unit=outputUnit;
			
			// If the pen rejects the computed width, the guide is not drawn.
			try{
				pen.Width=a;
			}catch{
				return;
			}
			
            pen.DashStyle = UserSettings.Current.GuideStyle;
			//描画専用の関数に変換する
			drawing.BeginDraw(drawingObject,outputUnit,gstate2,antialias);
			
			//作られたペンを渡して、ガイド1本を描画
			switch(Orientation){
				// The page rectangle is collapsed to a line. A horizontal guide takes its Y from
				// Location with zero height, so TopLeft and BottomRight become the endpoints; for
				// example, rect (0,0,100,50) with Location.Y 20 gives a line from (0,20) to
				// (100,20).
				case System.Windows.Forms.Orientation.Horizontal:
					paperRect.Y=location.Y;
					paperRect.Height=0;
					break;
					
				case System.Windows.Forms.Orientation.Vertical:
					paperRect.X = location.X;
					paperRect.Width = 0;
					break;
				default:throw new NotSupportedException();
			}
			drawing.DrawLine(pen, paperRect,paperRect.TopLeft, paperRect.BottomRight);
			//描画処理を終了
			g.Restore(gstate);//←結局これも必要

			drawing.EndDraw();
		}
		private EvvoDex.Core.Common.Color GetCmpColor(EvvoDex.Core.Common.Color inputColor){
			EvvoDex.Core.Common.Color color ;
			color =new Color();
			color.A = inputColor.A;
			// Each channel becomes max+min minus itself. This swaps the strongest and weakest
			// channels and keeps every result between min and max, so the byte cast cannot
			// overflow. For example, (200,100,50) becomes (50,150,200). Greys have no such
			// complement, so they get pure blue with the original alpha.
			int max = System.Math.Max(System.Math.Max(inputColor.R,inputColor.G),inputColor.B);
			int min = System.Math.Min(System.Math.Min(inputColor.R,inputColor.G),inputColor.B);
			if(max==min){
					color.R = 0;
					color.G = 0;
					color.B = 255;
					return color ;
			}else{
				color.R=(byte)(max+min - inputColor.R);
				color.G=(byte)(max+min - inputColor.G);
				color.B=(byte)(max+min - inputColor.B);
				return color;
							}
		}
		/// <summary>
		/// ヒットテスト
		/// </summary>
		/// <param name="point"></param>
		/// <returns></returns>
		public virtual bool HitTest(System.Drawing.PointF point){
			System.Drawing.RectangleF mrect=new System.Drawing.RectangleF(point, System.Drawing.SizeF.Empty);

			// The zero-size rectangle at the point grows by 2 on each side. A horizontal guide is
			// hit when its Y is within 2 of point.Y, and a vertical guide when its X is within 2
			// of point.X. The other coordinate is ignored, so the guide counts as endless.
			mrect.Inflate(2, 2);

			//ガイドバーとポイントが直線的に重なっているかどうか
            bool flag = false;
			switch(Orientation){
				case System.Windows.Forms.Orientation.Horizontal:flag=((mrect.Top<=Location.Y && Location.Y<=mrect.Bottom));break;
				case System.Windows.Forms.Orientation.Vertical:flag=((mrect.Left<=Location.X && Location.X<=mrect.Right));break;
			}

			return flag;
		}

		#endregion
	}
}
