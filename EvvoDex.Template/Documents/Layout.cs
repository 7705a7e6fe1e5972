/*
 * Holds a page layout made of an ordered parts collection and a background, and relays their
 * change notifications through the base object's change methods. It can be built three ways: by
 * the default constructor, by copying another layout through Clone, or by binary deserialization.
 * Each way ends up attaching the cached delegates made in CreateEventHandler to the current parts
 * collection and background via SetEventHandler. Deserialization runs in two steps: the
 * constructor keeps the stored parts aside, and OnDeserialization moves them into the live
 * collection. Dispose detaches these handlers and disposes every part.
 */
using EvvoDex.Core.Common;
using EvvoDex.Core.Parts;
using EvvoDex.Template.Parts;
using System;
using System.Diagnostics;
using System.Runtime.Serialization;
using System.Security.Permissions;
using System.Windows.Forms;

namespace EvvoDex.Template.Documents
{
    [Serializable]
    public class Layout : ObjectBase, IDisposable, IDeserializationCallback
    {
        /// <summary>
        /// These delegate fields are created once in CreateEventHandler and reused, so the same
        /// instances are attached in SetEventHandler or the BackGround setter and detached in the
        /// setter or Dispose.
        /// </summary>
        private EventHandler partsList_CollectionChanging_EventHandler;
        private EventHandler partsList_CollectionChangingCancel_EventHandler;
        private EventHandler partsList_CollectionChanged_EventHandler;
        private EventHandler partsList_PartsChanging_EventHandler;
        private EventHandler partsList_PartsChangingCancel_EventHandler;
        private EventHandler partsList_PartsChanged_EventHandler;
        private EventHandler backGroundChanging_EventHandler;
        private EventHandler backGroundChangingCancel_EventHandler;
        private EventHandler backGroundChanged_EventHandler;

        /// <summary>
        /// Created by the field initializer and never replaced, so subscriptions made on it stay
        /// valid; deserialization and cloning fill this instance rather than swapping it.
        /// </summary>
        private PartsCollection _partsList = new PartsCollection();
        /// <summary>
        /// 部品リスト
        /// </summary>
        public virtual PartsCollection PartsList
        {
            get { return _partsList; }
        }

        private BackGround _backGround = new BackGround();
        /// <summary>
        /// 背景
        /// </summary>
        public virtual BackGround BackGround
        {
            get { return _backGround; }
            set
            {
                // Assigning the same reference does nothing, so no update cycle runs; null is
                // accepted, and then the new background simply gets no handlers.
                if (value != _backGround)
                {
                    // The handler swap happens between BeginUpdate and EndUpdate(true), so the old
                    // background is detached before the new one is attached.
                    BeginUpdate();
                    if (_backGround != null)
                    {
                        _backGround.Changing -= backGroundChanging_EventHandler;
                        _backGround.ChangingCancel -= backGroundChangingCancel_EventHandler;
                        _backGround.Changed -= backGroundChanged_EventHandler;
                    }
                    _backGround = value;
                    if (_backGround != null)
                    {
                        _backGround.Changing += backGroundChanging_EventHandler;
                        _backGround.ChangingCancel += backGroundChangingCancel_EventHandler;
                        _backGround.Changed += backGroundChanged_EventHandler;
                    }
                    EndUpdate(true);
                }
            }
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public Layout()
        {
            SetEventHandler();
        }

        /// <summary>
        /// コピーコンストラクタ
        /// </summary>
        /// <param name="source">コピー元</param>
        protected Layout(Layout source)
            : base(source)
        {
            try
            {
                this.PartsList.CloneCopy(source.PartsList);
                // The field is set directly rather than through the setter, so the cloned
                // background has no handlers yet; SetEventHandler below attaches them.
                this._backGround = (BackGround)source.BackGround.Clone();
            }
            catch (OutOfMemoryException ex)
            {
                // The flag limits the warning to the first out-of-memory failure: it is cleared
                // right after, so later failures only lower nothing further and just log.
                if (ImageSourceOperator.memErrorMsg == true)
                {
                    MessageBox.Show("メモリが不足のため、オブジェクトの描画が出来ません。\r\n「動作優先モード」に切り替えます。", "警告", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    // After the warning is shown, the image quality setting is switched to low.
                    UserSettings.Current.ImageQuality = ThumbnailQuality.Low;
                }
                ImageSourceOperator.memErrorMsg = false;

                CreateDebug.WriteLine(TraceLevel.Warning, "# ERROR # Layout Construct Error = {0}", ex.ToString());
            }
            catch (Exception ex)
            {
                CreateDebug.WriteLine(TraceLevel.Warning, "# ERROR # Layout Construct Error = {0}", ex.ToString());
            }
            // Runs even when copying failed, so a partly copied layout, for example one still
            // holding the default background, is still wired to relay changes.
            SetEventHandler();
        }

        /// <summary>
        /// クローン要求
        /// </summary>
        /// <returns>クローンオブジェクト</returns>
        public virtual Layout Clone()
        {
            return new Layout(this);
        }

        /// <summary>
        /// 現状のバージョン
        /// </summary>
        public Version CurrentVersion
        {
            get
            {
                // Written as Layout_Version by GetObjectData; the reading constructor loads the
                // background and parts only when the stored version is 1.0 or later.
                return new Version(1, 0);
            }
        }

        /// <summary>
        /// バイナリ読込みコンストラクタ
        /// </summary>
        protected Layout(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            // Handlers are attached to the default collection and background from the field
            // initializers first; the BackGround setter below then moves the background handlers
            // onto the loaded background.
            SetEventHandler();
            Version ver = (Version)info.GetValue("Layout_Version", typeof(Version));
            // For a stored version below 1.0, the layout keeps its empty default parts collection
            // and background.
            if (ver >= new Version(1, 0))
            {
                this.BackGround = (BackGround)info.GetValue("BackGround", typeof(BackGround));
                // 部品の並びは読み込みが終わってから OnDeserialization で移す。
                _loadedPartsList = (PartsCollection)info.GetValue("PartsList", typeof(PartsCollection));
            }
        }

        /// <summary>
        /// Not serialized; it only carries the stored parts between the reading constructor and
        /// OnDeserialization.
        /// </summary>
        [NonSerialized]
        private PartsCollection _loadedPartsList;

        /// <summary>
        /// 読み込みが終わったとき：読み込んだ部品の並びを自分の並びに移す。
        /// </summary>
        public virtual void OnDeserialization(object sender)
        {
            if (_loadedPartsList != null)
            {
                PartsCollection loaded = _loadedPartsList;
                // The field is cleared before the move, so a second OnDeserialization call finds
                // null and does nothing.
                _loadedPartsList = null;
                loaded.OnDeserialization(sender);
                // Copying into the existing collection instead of replacing it keeps the parts
                // handlers attached in the constructor; the temporary collection is then emptied.
                this.PartsList.Copy(loaded);
                loaded.Clear();
            }
        }

        /// <summary>
        /// バイナリ書き込み
        /// </summary>
        [SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // The key names must match the ones read in the reading constructor.
            info.AddValue("Layout_Version", CurrentVersion);
            info.AddValue("BackGround", this.BackGround);
            info.AddValue("PartsList", this.PartsList);
        }

        /// <summary>
        /// Detaches the relay handlers from the parts collection, disposes each part and empties
        /// the collection, then detaches the background handlers.
        /// </summary>
        public virtual void Dispose()
        {
            _partsList.CollectionChanging -= partsList_CollectionChanging_EventHandler;
            _partsList.CollectionChangingCancel -= partsList_CollectionChangingCancel_EventHandler;
            _partsList.CollectionChanged -= partsList_CollectionChanged_EventHandler;

            _partsList.PartsChanging -= partsList_PartsChanging_EventHandler;
            _partsList.PartsChangingCancel -= partsList_PartsChangingCancel_EventHandler;
            _partsList.PartsChanged -= partsList_PartsChanged_EventHandler;
            foreach (PartsBase parts in this._partsList)
            {
                parts.Dispose();
            }
            this._partsList.Clear();

            this._backGround.Changing -= backGroundChanging_EventHandler;
            this._backGround.ChangingCancel -= backGroundChangingCancel_EventHandler;
            this._backGround.Changed -= backGroundChanged_EventHandler;
        }

        /// <summary>
        /// 描画処理
        /// </summary>
        public virtual void Render(object drawingObject)
        {
            Drawing drawing = Drawing.Instance;
        }

        #region Events
        /// <summary>
        /// イベントハンドラの生成
        /// </summary>
        protected override void CreateEventHandler()
        {
            // Each delegate wraps one of the relay methods below; SetEventHandler relies on these
            // fields being set, since adding a null delegate subscribes nothing.
            base.CreateEventHandler();
            partsList_CollectionChanging_EventHandler = new EventHandler(PartsList_CollectionChanging);
            partsList_CollectionChangingCancel_EventHandler = new EventHandler(PartsList_CollectionChangingCancel);
            partsList_CollectionChanged_EventHandler = new EventHandler(PartsList_CollectionChanged);
            partsList_PartsChanging_EventHandler = new EventHandler(PartsList_PartsChanging);
            partsList_PartsChangingCancel_EventHandler = new EventHandler(PartsList_PartsChangingCancel);
            partsList_PartsChanged_EventHandler = new EventHandler(PartsList_PartsChanged);
            backGroundChanging_EventHandler = new EventHandler(BackGround_Changing);
            backGroundChangingCancel_EventHandler = new EventHandler(BackGround_ChangingCancel);
            backGroundChanged_EventHandler = new EventHandler(BackGround_Changed);
        }

        /// <summary>
        /// イベントのセット
        /// </summary>
        protected virtual void SetEventHandler()
        {
            // The parts collection raises collection-level events and part-level events, and both
            // kinds are wired to the same three base notifications.
            this._partsList.CollectionChanging += partsList_CollectionChanging_EventHandler;
            this._partsList.CollectionChangingCancel += partsList_CollectionChangingCancel_EventHandler;
            this._partsList.CollectionChanged += partsList_CollectionChanged_EventHandler;

            this._partsList.PartsChanging += partsList_PartsChanging_EventHandler;
            this._partsList.PartsChangingCancel += partsList_PartsChangingCancel_EventHandler;
            this._partsList.PartsChanged += partsList_PartsChanged_EventHandler;

            this._backGround.Changing += backGroundChanging_EventHandler;
            this._backGround.ChangingCancel += backGroundChangingCancel_EventHandler;
            this._backGround.Changed += backGroundChanged_EventHandler;
        }

        /// <summary>
        /// Each relay method passes the child's sender and arguments unchanged to the matching base
        /// method: Changing, ChangingCancel or Changed.
        /// </summary>
        protected virtual void PartsList_CollectionChanging(object sender, EventArgs e)
        {
            ObjectBase_Changing(sender, e);
        }

        protected virtual void PartsList_CollectionChangingCancel(object sender, EventArgs e)
        {
            ObjectBase_ChangingCancel(sender, e);
        }

        protected virtual void PartsList_CollectionChanged(object sender, EventArgs e)
        {
            ObjectBase_Changed(sender, e);
        }

        protected virtual void PartsList_PartsChanging(object sender, EventArgs e)
        {
            ObjectBase_Changing(sender, e);
        }

        protected virtual void PartsList_PartsChangingCancel(object sender, EventArgs e)
        {
            ObjectBase_ChangingCancel(sender, e);
        }

        protected virtual void PartsList_PartsChanged(object sender, EventArgs e)
        {
            ObjectBase_Changed(sender, e);
        }

        /// <summary>
        /// The background handlers follow the same pattern, so a change to the background is
        /// reported as a change to the layout.
        /// </summary>
        protected virtual void BackGround_Changing(object sender, EventArgs e)
        {
            ObjectBase_Changing(sender, e);
        }

        protected virtual void BackGround_ChangingCancel(object sender, EventArgs e)
        {
            ObjectBase_ChangingCancel(sender, e);
        }

        protected virtual void BackGround_Changed(object sender, EventArgs e)
        {
            ObjectBase_Changed(sender, e);
        }
        #endregion
    }
}
