/*
 * Draws the sheet's background grid onto a GDI+ Graphics using the user's grid settings. The paper
 * size is converted into the drawing output unit and the page unit is switched to match. Lines,
 * small crosses or small squares are then placed at every multiple of the grid interval inside the
 * sheet. The Graphics state is saved first and restored in a finally block, so the page unit
 * change does not carry over to the caller's later drawing.
 */
using EvvoDex.Core.Common;
using System.Drawing;
using System.Collections.Generic;

namespace EvvoDex.Template.Tools{
	public static class Grid{
		public static void Render(object drawingObject,UnitType paperUnit,SizeD paperSize){
			bool snap=UserSettings.Current.GridSnap;
			EvvoDex.Library.Controls.GridStyles style=UserSettings.Current.GridStyle;
			EvvoDex.Core.Common.Color color=UserSettings.Current.GridColor;
			double interval=UserSettings.Current.GridInterval;

			UnitType outputUnit=Drawing.Instance.OutputUnit;
			SizeD sheetSize=EvvoDex.Core.Common.UnitTypeConverter.ToSize(outputUnit,paperUnit,paperSize);
			RectD canvasRect=new RectD(sheetSize);
			float grid=(float)interval;
			
			// drawingObject must be a System.Drawing.Graphics, and Save runs before any try block.
			Graphics g=drawingObject as Graphics;
			System.Drawing.Drawing2D.GraphicsState gstate=g.Save();

			try{
				#region PAGEUNITの変換処理

				System.Drawing.GraphicsUnit sunit=GraphicsUnit.World;

				switch(outputUnit){
					case UnitType.Millimeter:sunit=GraphicsUnit.Millimeter;break;
					case UnitType.Inch:sunit=GraphicsUnit.Inch;break;
					case UnitType.Pixel:sunit=GraphicsUnit.Pixel;break;
					case UnitType.Point:sunit=GraphicsUnit.Point;break;
					case UnitType.Document:sunit=GraphicsUnit.Document;break;
				}

				g.PageUnit=sunit;

				#endregion

				PointF ptuple, ptlwer;
				float wx, wy;
				float grid1 = 2;
				float grid2 = 1;
				// Element 0 of the transform is the horizontal scale. Dividing the DPI-converted
				// mark sizes by it keeps dots and squares the same size on screen at any zoom; for
				// example, zoom 2 halves them in page units.
				float zoom = g.Transform.Elements[0];
				System.Drawing.Pen pen = new System.Drawing.Pen(System.Drawing.Color.FromArgb(color.ToArgb()), 0.01f);
				try{
					if(zoom<=0) return;

					grid1 = (float)UnitTypeConverter.ToValue(outputUnit, g.DpiX, grid1);
					grid1 /= zoom;

					grid2 = (float)UnitTypeConverter.ToValue(outputUnit, g.DpiX, grid2);
					grid2 /= zoom;


					switch(style){
						case EvvoDex.Library.Controls.GridStyles.Line:
							#region 線状
							ptuple=new PointF(0,(float)canvasRect.Top);
							ptlwer=new PointF(0,(float)canvasRect.Bottom);
							
							// Marks start at one interval rather than zero, so nothing is drawn on
							// the left or top edge. With an interval of 10 on a sheet 35 wide,
							// lines fall at x = 10, 20 and 30.
							for(wx=0+grid; wx<canvasRect.Right; wx+=grid){
								ptuple.X = ptlwer.X = wx;
								g.DrawLine(pen, ptuple, ptlwer);
							}
							
							ptuple=new PointF((float)canvasRect.Left, 0);
							ptlwer=new PointF((float)canvasRect.Right, 0);
							
							for(wy=0+grid; wy<canvasRect.Bottom; wy+=grid){
								ptuple.Y=ptlwer.Y=wy;
								g.DrawLine(pen, ptuple, ptlwer);
							}
							break;
							#endregion
						case EvvoDex.Library.Controls.GridStyles.Dot:
							#region 点状
							for(wy=0+grid; wy<canvasRect.Bottom; wy+=grid){
								for(wx=0+grid; wx<canvasRect.Right; wx+=grid){
									// Each dot is a small cross whose arms reach grid1 (two output
									// units, scaled by DPI and zoom) on either side of the
									// intersection.
									ptuple=new PointF(wx, wy - grid1);
									ptlwer=new PointF(wx, wy + grid1);
									g.DrawLine(pen, ptuple, ptlwer);

									ptuple=new PointF(wx - grid1, wy);
									ptlwer=new PointF(wx + grid1, wy);
									g.DrawLine(pen, ptuple, ptlwer);
								}
							}
							break;
							#endregion
						case EvvoDex.Library.Controls.GridStyles.Mesh:
							#region メッシュ
							List<RectangleF> rects = new List<RectangleF>();
						
							for(wy=0+grid; wy<canvasRect.Bottom; wy+=grid){
								for(wx=0+grid; wx<canvasRect.Right; wx+=grid){
									// Each square is 2*grid2 wide and centred on its intersection,
									// and all of them are collected so they can be filled in a
									// single call.
									rects.Add(new RectangleF((float)(wx - grid2), (float)(wy - grid2), (float)(grid2 * 2), (float)(grid2 * 2)));
								}
							}

							// The fill is skipped when no intersection lies inside the sheet.
							if(rects.Count>0){
								g.FillRectangles(pen.Brush,rects.ToArray());
							}
							break;
							#endregion
					}

				}catch{
				}finally{
					pen.Dispose();
				}
			
			}catch{
			}finally{
				//状態を戻す
				g.Restore(gstate);
			}	
		}
	}
}
