/*
 * Keeps a page index and raises PageIndexChanged, with this object as sender, whenever the index
 * changes. The index starts at -1, and the default constructor resets it to 0. Copying, cloning
 * and serialization carry the index over, and serialization writes a version key with it.
 */
using System;
using EvvoDex.Core.Common;

namespace EvvoDex.Core.Parts.Frames
{
    /// <summary>
    /// PageIndexプロパティの値を取得または設定して、
    /// 外部から指定したページ番号のコントロールに授受したデータを表示する機能を提供します。
    /// </summary>
    [Serializable()]
    public class FramePages : Core.Common.ObjectBase
    {
		public virtual int PageIndex
		{
            get
            {
                return this._pageIndex;
            }
            set
            {
				// Only a different value is stored, and the event fires before EndUpdate closes
				// the batch.
				if (value != this._pageIndex)
				{
					base.BeginUpdate();
					this._pageIndex = value;

					OnPageIndexChanged(EventArgs.Empty);

					base.EndUpdate(true);
				}
            }
        }
        /// <summary>
        /// Starts at -1 so that the constructor's Reset to 0 counts as a change.
        /// </summary>
        private int _pageIndex = -1;      

		/// <summary>
		/// PageIndexプロパティを初期化して、FramePagesクラスの新しいインスタンスを作成します。
		/// </summary>
		public FramePages()
		{
			Reset();
		}

		/// <summary>
		/// 指定された値に基づいて、FramePagesクラスの新しいインスタンスを初期化します。
		/// </summary>
		protected FramePages(Core.Parts.Frames.FramePages source)
			: base(source)
        {
			// Set through the property, so the event fires when the source index differs from the
			// initial -1; Reset does not run on this path.
			PageIndex = source.PageIndex;
        }
        /// <summary>
        /// コピーされたこのインスタンスのコピーを返します。PageIndexプロパティの値は、そのまま反映されます。
        /// </summary>
        public Core.Parts.Frames.FramePages Clone()
        {
			return new Core.Parts.Frames.FramePages(this);
        }

        /// <summary>
		/// 指定された値に基づいて、FramePagesのインスタンスの値を更新します。
        /// PageIndexプロパティの値は、そのまま反映されます。
        /// </summary>
        public override void Copy(object sender)
        {
			Core.Parts.Frames.FramePages source = sender as Core.Parts.Frames.FramePages;
            if (source == null)
            {
                throw new System.InvalidCastException();
            }

            base.BeginUpdate();
            base.Copy(source);
			PageIndex = source.PageIndex;
            base.EndUpdate(false);
        }

		/// <summary>
		///  このクラスの取得可能な最新バージョンを取得します。
		/// </summary>
        public System.Version CurrentVersion
        {
            get
            {
                return new Version(1, 0);
            }
        }

        /// <summary>
        /// 指定の情報が復元するFramePagesクラスのインスタンスを初期化します。
        /// </summary>
        protected FramePages(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
        {
            // Base data is neither read here nor written by GetObjectData. Data below version 1.0
            // leaves PageIndex at -1, because Reset does not run on this path.
            if ((Version)info.GetValue("FramePages_Version", typeof(Version)) >= new Version(1, 0))
            {
				PageIndex = (int)info.GetValue("PageIndex", typeof(int));
            }
        }

        [System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityAction.LinkDemand, Flags = System.Security.Permissions.SecurityPermissionFlag.SerializationFormatter)]
        public override void GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
        {
            info.AddValue("FramePages_Version", CurrentVersion);
			info.AddValue("PageIndex", PageIndex);
        }

		/// <summary>
		/// PageIndexプロパティの値を初期化します。
		/// </summary>
		public virtual void Reset()
		{
			// Raises PageIndexChanged only when the index was not already 0.
			this.PageIndex = 0;
		}
		
		public event System.EventHandler PageIndexChanged;
		protected virtual void OnPageIndexChanged(System.EventArgs e)
		{
			// The sender is this instance, so a handler can check which object's page changed, as
			// DataFrame does with its bound table.
			if (PageIndexChanged != null)
			{
				PageIndexChanged.Invoke(this, e);
			}
		}
	}
}
