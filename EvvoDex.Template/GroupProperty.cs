/*
 * Hosts a BlockPanel inside a single tab and hands it the group part to edit. Setting Parts
 * accepts only GroupBase instances, stores them and calls InitializeProperty, which passes the
 * current TManager and DeskBounds to the panel, so both need to be assigned before Parts is set.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

using EvvoDex.Core.Common;
using EvvoDex.Core.Parts;
using EvvoDex.Core.Parts.Group;
using EvvoDex.Template.Common;
using EvvoDex.Template.Tools;

namespace EvvoDex.Template {
    /// <summary>
    /// グループパーツのプロパティです。
    /// </summary>
	public partial class GroupProperty : UserControl {
		private GroupBase _parts;
		private BlockPanel _blockPanel;

        /// <summary>
        /// ツールマネージャー
        /// </summary>
		public ToolManager TManager;

        /// <summary>
        /// 指定されたパーツがプロパティウィンドウでサポートされているかどうかを取得します。
        /// </summary>
        /// <param name="parts">テストするパーツ。</param>
        /// <returns>サポートされている場合は true。</returns>
        public bool IsSupportedParts(PartsBase parts) {
            // A null part is rejected with ArgumentNullException, so assigning null to Parts
            // throws rather than clearing the editor.
            if (parts == null) {
				throw new ArgumentNullException();
			}

			return parts is GroupBase;
		}

        /// <summary>
        /// 編集対象のパーツです。
        /// </summary>
		public PartsBase Parts {
			get {
				return _parts;
			}
			set {
				// A part of any other type is silently ignored, leaving the previously edited
				// group and the panel contents in place.
				if (IsSupportedParts(value)) {
					_parts = value as GroupBase;
					InitializeProperty();
				}
			}
		}

        /// <summary>
        /// デスクトップの寸法を取得または設定します。
        /// </summary>
        /// <remarks>
        /// プロパティページでは値の参照のみを行います。
        /// </remarks>
		public RectD DeskBounds = new RectD(0, 0, 100, 100);

        /// <summary>
        /// GroupPropertyクラスのインスタンスを初期化します。
        /// </summary>
        public GroupProperty() {
			InitializeComponent();

			System.Drawing.Color[] colors = PropertyManager.System_Drawing_Color_Array;

			_blockPanel = new BlockPanel();
			this.blockPage.Controls.Add(_blockPanel);
			_blockPanel.Dock = DockStyle.Fill;
			_blockPanel.BackColor = System.Drawing.Color.Transparent;
		}

        /// <summary>
        /// プロパティを初期化します。
        /// </summary>
        public void InitializeProperty() {
			// Does nothing until a group has been assigned, so calling it before Parts is set has
			// no effect.
			if (_parts != null) {
				_blockPanel.TManager = TManager;
				_blockPanel.Initialize(_parts, DeskBounds);
            }
        }

        /// <summary>
        /// Passes the flag straight to the block panel's TagretGroupEnable.
        /// </summary>
        internal void TargetGroupEnable(bool state) {
            _blockPanel.TagretGroupEnable(state);
        }
    }
}
