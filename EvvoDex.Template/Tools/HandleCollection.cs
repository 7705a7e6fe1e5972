/*
 * Builds and manages the editing handles for a selected part. AddHandle chooses the handle set by
 * part kind: resize handles on the bounds, points for lines and polylines, anchors and control
 * points for Béziers, a radius handle for rectangles and arc end points, and four rotate handles
 * outside the bounds for everything except Line. HitTest and GetCursor search the handles from
 * newest to oldest. Render first moves the rotate handles to the part's current bounds at the
 * current zoom, then draws every handle with the collection's PluralSelect and Focus flags.
 */
using System;
using Drawing=EvvoDex.Core.Common.Drawing;
using EvvoDex.Core.Parts;
using EvvoDex.Core.Parts.Frames;
using EvvoDex.Core.Parts.Figures;
using EvvoDex.Core.Common;

namespace EvvoDex.Template.Tools{
	/// <summary>
	/// Handle(ハンドル)のコレクションクラス
	/// </summary>
	public class HandleCollection : CollectionBase<Handle>{


		private bool pluralSelect=false;

		/// <summary>
		/// This flag is passed unchanged to every handle's Render, together with Focus.
		/// </summary>
		public bool PluralSelect{
			get{return pluralSelect;}
			set{pluralSelect=value;}
		}
		
		private bool focus=false;
		
		public bool Focus{
			get{return focus;}
			set{focus=value;}
		}
		
		#region コンストラクタ

		public HandleCollection(){
		}

		#endregion

		#region メソッド

		public virtual void AddHandle(EvvoDex.Core.Parts.PartsBase parts){
			//引数が正常かどうかチェック
			if(parts==null)throw new System.ArgumentNullException();
			
			//Bounds(枠全体)の矩形を取得
			RectD bounds=parts.Bounds;
			PointD center=bounds.Center;
			//ハンドルのサイズを取得
			SizeD handleSize=Handle.DefaultSize(parts);

			// Figures other than Line get eight resize handles on the corners and edge midpoints.
			// A Line gets neither these nor rotate handles, only handles on its points.
			if(parts is Figure){
				bool isLine=(parts is Line)?true:false;
				if(isLine==false){
					//Figureに対する矩形サイズハンドルの構成処理
					this.Add(new Handle(parts,HandleTypes.BoundsTopLeft,bounds.TopLeft));
					this.Add(new Handle(parts,HandleTypes.BoundsTopRight,bounds.TopRight));
					this.Add(new Handle(parts,HandleTypes.BoundsBottomLeft,bounds.BottomLeft));
					this.Add(new Handle(parts,HandleTypes.BoundsBottomRight,bounds.BottomRight));
					this.Add(new Handle(parts,HandleTypes.BoundsLeft,new PointD(bounds.Left,center.Y)));
					this.Add(new Handle(parts,HandleTypes.BoundsTop,new PointD(center.X,bounds.Top)));
					this.Add(new Handle(parts,HandleTypes.BoundsRight,new PointD(bounds.Right,center.Y)));
					this.Add(new Handle(parts,HandleTypes.BoundsBottom,new PointD(center.X,bounds.Bottom)));
				}

				//ハンドル自体のサイズをハーフサイズにしている
				SizeD outerSize=handleSize;
				// outerSize keeps the full size for offsetting the rotate handles, while every
				// figure handle added after this point is half size.
				handleSize.Width/=2;
				handleSize.Height/=2;
				
				if(parts is Rectangle){

					Rectangle rt=parts as Rectangle;
					PointD pt=bounds.TopLeft;

					// NaN radius components are replaced by 0 and written back to the Rectangle,
					// so this call changes the part itself. The Radius handle sits at TopLeft plus
					// the radius; for example, top-left (10,10) with radius (3,2) gives (13,12).
					if(double.IsNaN(rt.RadiusSize.Width)){
						SizeD r=rt.RadiusSize;
						r.Width=0;
						rt.RadiusSize=r;
					}

					if(double.IsNaN(rt.RadiusSize.Height)){
						SizeD r=rt.RadiusSize;
						r.Height=0;
						rt.RadiusSize=r;
					}


					pt+=rt.RadiusSize;
					this.Add(new Handle(parts,HandleTypes.Radius,pt,handleSize));

				}else if(parts is Arc){

					Arc arc=parts as Arc;
					//角度はポイント数しか扱えないので、円弧としてアークを描いているのを見やすくするために、自分で追加する形をとってみた。
					this.Add(new Handle(parts,HandleTypes.ArcPoint,arc.StartPoint,handleSize));
					this.Add(new Handle(parts,HandleTypes.ArcPoint,arc.EndPoint,handleSize));

				}else if((parts is EvvoDex.Core.Parts.Figures.Line) || 
				         (parts is PolyLine)){
					HandleTypes type=(isLine)?HandleTypes.LinePoint:HandleTypes.PolyLinePoint;
					
					PointBase po=parts as PointBase;
					int count=po.Points.Count;
					// For a closed shape, the last point gets no handle.
					if(po.Closed)count--;
					
					for(int i=0;i<count;i++){						
						PointD pt=po.Points[i];
						this.Add(new Handle(parts,type,pt,handleSize));
					}
				}else if(parts is PolyBezier){
					//ベジエ曲線の構成処理
					PointBase po=parts as PointBase;
					int count=po.Points.Count;
					if(po.Closed)count--;
					
					for(int i=0;i<count;i++){
						PointD pt=po.Points[i];
						
						// Points are read in groups of three starting with an anchor. Index 1 is
						// linked to the anchor before it and index 2 to the anchor after it, so A0
						// C1 C2 A3 links C1 to A0 and C2 to A3. A point must therefore follow
						// every index where i%3 is 2.
						switch(i%3){
							case 0:
								//アンカー
								this.Add(new Handle(parts,HandleTypes.BezierAnchor,pt,handleSize));
								break;
							case 1:
								//コントロールポイント１
								this.Add(new Handle(parts,HandleTypes.BezierControl1,pt,handleSize,po.Points[i-1]));
								break;
							case 2:
								//コントロールポイント２
								this.Add(new Handle(parts,HandleTypes.BezierControl2,pt,handleSize,po.Points[i+1]));
								break;
						}
					}
				}
				
				//回転トラック用のハンドルを作る。
				bounds.Inflate(outerSize);

				// The bounds were inflated by the full handle size, so the half-size rotate
				// handles sit outside the resize handles.
				if(isLine==false){
					//回転用ハンドルを作る。
					this.Add(new Handle(parts,HandleTypes.RotateTopLeft,bounds.TopLeft,handleSize));
					this.Add(new Handle(parts,HandleTypes.RotateBottomRight,bounds.BottomRight,handleSize));
					this.Add(new Handle(parts,HandleTypes.RotateTopRight,bounds.TopRight,handleSize));
					this.Add(new Handle(parts,HandleTypes.RotateBottomLeft,bounds.BottomLeft,handleSize));
				}

			}else{
				//Figure以外のハンドルの構成処理
				this.Add(new Handle(parts,HandleTypes.BoundsTopLeft,bounds.TopLeft));
				this.Add(new Handle(parts,HandleTypes.BoundsTopRight,bounds.TopRight));
				this.Add(new Handle(parts,HandleTypes.BoundsBottomLeft,bounds.BottomLeft));
				this.Add(new Handle(parts,HandleTypes.BoundsBottomRight,bounds.BottomRight));

				// Edge handles are chosen as follows: none when CheckImagFrameMode is false; only
				// top and bottom when IsNoResize is true for the width; only left and right when
				// it is true for the height; and all four otherwise.
				if(CheckImagFrameMode(parts)){
					if(BlockPanel.IsNoResize(parts,parts.Bounds.Width)){
						this.Add(new Handle(parts,HandleTypes.BoundsTop,new PointD(center.X,bounds.Top)));
						this.Add(new Handle(parts,HandleTypes.BoundsBottom,new PointD(center.X,bounds.Bottom)));
					}else if(BlockPanel.IsNoResize(parts,parts.Bounds.Height)){
						this.Add(new Handle(parts,HandleTypes.BoundsLeft,new PointD(bounds.Left,center.Y)));
						this.Add(new Handle(parts,HandleTypes.BoundsRight,new PointD(bounds.Right,center.Y)));
					}else{
						this.Add(new Handle(parts,HandleTypes.BoundsLeft,new PointD(bounds.Left,center.Y)));
						this.Add(new Handle(parts,HandleTypes.BoundsTop,new PointD(center.X,bounds.Top)));
						this.Add(new Handle(parts,HandleTypes.BoundsRight,new PointD(bounds.Right,center.Y)));
						this.Add(new Handle(parts,HandleTypes.BoundsBottom,new PointD(center.X,bounds.Bottom)));
					}
				}

				//回転トラック用のハンドルを作る
				bounds.Inflate(handleSize);
				// For non-figures, rotate handles are offset by the full handle size and then
				// drawn at half size.
				handleSize.Width/=2;
				handleSize.Height/=2;
				this.Add(new Handle(parts,HandleTypes.RotateTopLeft,bounds.TopLeft,handleSize));
				this.Add(new Handle(parts,HandleTypes.RotateBottomRight,bounds.BottomRight,handleSize));
				this.Add(new Handle(parts,HandleTypes.RotateTopRight,bounds.TopRight,handleSize));
				this.Add(new Handle(parts,HandleTypes.RotateBottomLeft,bounds.BottomLeft,handleSize));
			}
		}

		/// <summary>
		/// Returns false only for a DataFrame holding a FieldImage whose DataType is Fix, whose
		/// source has nonzero width and height, and whose FitFrame is not Fit. Every other part,
		/// including anything that is not a DataFrame, gives true.
		/// </summary>
		private bool CheckImagFrameMode(PartsBase parts){
			bool ret=true;
			if(parts is DataFrame){
				DataFrame df=parts as DataFrame;
				if(df.InternalParts is EvvoDex.Template.Parts.FieldImage){
					EvvoDex.Template.Parts.FieldImage fi=df.InternalParts as EvvoDex.Template.Parts.FieldImage;
					if(fi.DataType==EvvoDex.Template.Common.DataTypes.Fix &&
					   fi.Source.Width!=0 &&
					   fi.Source.Height!=0 &&
					   (int)fi.FitFrame!=(int)EvvoDex.Template.Common.CFxPARTSfitPicture.Fit){				
						ret=false;
					}
				}
			}
			return ret;
		}

		/// <summary>
		/// 点(point)に接するハンドルのカーソルを取得する
		/// </summary>
		/// <param name="parts"></param>
		/// <param name="point"></param>
		/// <returns></returns>
		public virtual System.Windows.Forms.Cursor GetCursor(PartsBase parts,PointD point){
			
			//点(point)に接するハンドルを決める
			Handle handle=HitTest(parts,point);
			
			// Returns null when no handle lies under the point.
			if(handle!=null)
				return handle.Cursor;
			return null;
		}
		
		/// <summary>
		/// 点(point)に接するハンドルを決定する為の判定処理
		/// </summary>
		/// <param name="parts"></param>
		/// <param name="point"></param>
		/// <returns></returns>
		public virtual Handle HitTest(PartsBase parts, PointD point){

			// The search runs from last to first, so later-added handles, such as the rotate
			// handles, win where they overlap earlier ones.
			for(int i=Count-1;i>=0;i--){
				Handle handle=this[i];

				if(handle.HitTest(parts,point)){
					return handle;
				}
			}
			return null;
		}
		
		/// <summary>
		/// 作られたハンドルに対しての描画処理
		/// </summary>
		/// <param name="drawingObject"></param>
		public virtual void Render(object drawingObject){

			foreach(Handle handle in this){
				if(handle.Parts is Line==false){
			
					System.Drawing.Graphics g=drawingObject as System.Drawing.Graphics;
					double hsize=7;
					if((handle.Type & HandleTypes.Bounds)==0){
						hsize=7;
					}
					
					// Seven units are converted into the part's unit at the Graphics DPI and
					// divided by the horizontal zoom. The part's current bounds are then inflated
					// by that amount, so the rotate handles follow the part and stay a fixed
					// distance from it on screen.
					double grid=(double)Core.Common.UnitTypeConverter.ToValue(handle.Parts.Unit,g.DpiX,hsize);//ハンドルの太さを物理座標単位に値単位変換
					System.Drawing.Drawing2D.Matrix m=g.Transform;
					grid/=m.Elements[0];
					
					// A non-positive offset ends Render before any handle is drawn.
					if(grid<=0){
						return;
					}
					
					RectD bounds=handle.Parts.Bounds;
					bounds.Inflate(grid,grid);

					UpdateHandlePoint(handle,HandleTypes.RotateTopLeft,bounds.TopLeft);
					UpdateHandlePoint(handle,HandleTypes.RotateBottomRight,bounds.BottomRight);
					UpdateHandlePoint(handle,HandleTypes.RotateTopRight,bounds.TopRight);
					UpdateHandlePoint(handle,HandleTypes.RotateBottomLeft,bounds.BottomLeft);
				}
			}
			// The second pass draws every handle, including those of Lines, after all rotate
			// handles have been repositioned.
			foreach(Handle handle in this){
				
				handle.Render(drawingObject,PluralSelect,Focus);
			}
		}
		
		/// <summary>
		/// Each handle is offered all four corner positions, but only the one matching its own type
		/// moves it, so non-rotate handles keep their points.
		/// </summary>
		private void UpdateHandlePoint(Handle handle,HandleTypes type,PointD point){
			if(handle.Type==type){
				handle.UpdatePoint(point);
			}
	}
		#endregion
	}
}
