/*
 * Holds the sheet's guide lines, deep-copies them through CloneCopy, and draws them one by one on
 * the same Graphics and page rectangle. HitTest finds the guide under a point and marks it through
 * overGuide, which the next Render uses to draw that guide in its highlight colour.
 */
using System;
using System.Runtime.Serialization;
using System.Security.Permissions;
using Drawing=EvvoDex.Core.Common.Drawing;

namespace EvvoDex.Template.Tools{
	/// <summary>
	/// GuideBar(ガイドバー)のコレクションクラス。
	/// </summary>
    [Serializable]
    public sealed class GuideBarCollection:EvvoDex.Core.Common.CollectionBase<GuideBar>{
		
		public GuideBarCollection(){
		}

		#region ISerializableの実装

		//逆シリアル化対応コンストラクタ
		public GuideBarCollection(SerializationInfo info,StreamingContext context):base(info,context){
		}
		#endregion

		#region ICloneableの実装
		public override void CloneCopy(EvvoDex.Core.Common.CollectionBase<GuideBar> source){
			//全クリアして
			this.Clear();

			//要素を順にCloneしてAddする
			foreach(GuideBar guideBar in source){
				// Each element is cloned, so changing the copied guides leaves the source guides
				// untouched.
				this.Add(guideBar.Clone());
			}
		}

		#endregion

		#region メソッド

		/// <summary>
		/// 各ガイドを描画してゆく
		/// </summary>
		/// <param name="drawingObject"></param>
		/// <param name="rect"></param>
        public void Render(object drawingObject, System.Drawing.RectangleF rect)
        {
            foreach (GuideBar guideBar in this)
            {
                guideBar.Render(drawingObject, rect);
            }
        }


		/// <summary>
		/// ヒットテスト
		/// </summary>
		/// <param name="point"></param>
		/// <returns></returns>
        public GuideBar HitTest(System.Drawing.PointF point){
            // Every guide's overGuide flag is cleared first. If several guides are hit, the last
            // one in the list wins and only that one is flagged.
            GuideBar hit = null;
			foreach(GuideBar guideBar in this){
                guideBar.overGuide = false;
                if(guideBar.HitTest(point))hit = guideBar;
			}
            if (hit != null) hit.overGuide = true;
            return hit;
		}

		#endregion
	}
}
