using System;
using System.Drawing;
using System.Windows.Forms;
using EvvoDex.Template.Tools;

namespace EvvoDex.Template
{
    /// <summary>
    /// ガイドの詳細設定ダイアログです。ガイドの一覧の位置（ミリメートル）の変更・削除と、表示・拘束を設定します。
    /// 編集は控えに行い、OK のときだけ元のガイドの一覧に反映します。
    /// </summary>
    public partial class GuideDetailSettingForm : Form
    {
        /// <summary>
        /// Owns nothing shown here; only its view and UpdateGuideBarPos are used, and only on OK.
        /// </summary>
        private ToolManager _manager;
        private GuideBarCollection _source;
        private GuideBarCollection _edited = new GuideBarCollection();
        /// <summary>
        /// True while the list or the position box is changed from code, so their change handlers
        /// do not act on those changes.
        /// </summary>
        private bool _updatingList;

        public GuideDetailSettingForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 編集の ToolManager を取得、設定します。
        /// </summary>
        public ToolManager Manager
        {
            get { return _manager; }
            set { _manager = value; }
        }

        /// <summary>
        /// ガイドの一覧を取得、設定します。OK で閉じたあとは編集の結果を反映した一覧です。
        /// </summary>
        public GuideBarCollection GBarCollection
        {
            get { return _source; }
            set
            {
                _source = value;
                // Edits go to a separate clone, so the caller's list is untouched until OK. A null
                // list leaves an empty editable list.
                _edited = new GuideBarCollection();
                if (value != null)
                {
                    _edited.CloneCopy(value);
                }
            }
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            this.checkVisible.Checked = UserSettings.Current.GuideVisible;
            this.checkSnap.Checked = UserSettings.Current.GuideSnap;
            this.RefreshList(0);
        }

        private static string GetCaption(GuideBar guideBar)
        {
            bool horizontal = guideBar.Orientation == Orientation.Horizontal;
            float value = horizontal ? guideBar.Location.Y : guideBar.Location.X;
            return string.Format("{0}  {1:0.0} mm", horizontal ? "水平" : "垂直", value);
        }

        private void RefreshList(int selectIndex)
        {
            // Set before clearing and reselecting, so SelectedIndexChanged does not run
            // UpdateSelection mid-rebuild. It runs once at the end instead.
            _updatingList = true;
            try
            {
                this.listGuides.BeginUpdate();
                this.listGuides.Items.Clear();
                foreach (GuideBar guideBar in _edited)
                {
                    this.listGuides.Items.Add(GetCaption(guideBar));
                }
                this.listGuides.EndUpdate();
                if (this.listGuides.Items.Count > 0)
                {
                    // Clamped into range. Deleting the last of three guides calls RefreshList(2)
                    // with two items left, which selects index 1.
                    this.listGuides.SelectedIndex = Math.Max(0, Math.Min(selectIndex, this.listGuides.Items.Count - 1));
                }
            }
            finally
            {
                _updatingList = false;
            }
            // Also runs when the list is empty, so the position box and delete buttons are
            // disabled.
            this.UpdateSelection();
        }

        private GuideBar SelectedGuide
        {
            get
            {
                int index = this.listGuides.SelectedIndex;
                return (index >= 0 && index < _edited.Count) ? _edited[index] : null;
            }
        }

        private void UpdateSelection()
        {
            GuideBar guideBar = this.SelectedGuide;
            bool selected = guideBar != null;
            this.numericPosition.Enabled = selected;
            this.buttonDelete.Enabled = selected;
            this.buttonDeleteAll.Enabled = _edited.Count > 0;
            if (selected)
            {
                // Setting Value raises ValueChanged. The flag stops the rounded or clamped value
                // from being written back into the guide.
                _updatingList = true;
                try
                {
                    bool horizontal = guideBar.Orientation == Orientation.Horizontal;
                    // Rounded to one decimal to match the caption's "0.0" format, so 12.25 shows
                    // as 12.3.
                    decimal value = Math.Round((decimal)(horizontal ? guideBar.Location.Y : guideBar.Location.X), 1, MidpointRounding.AwayFromZero);
                    // NumericUpDown.Value throws outside Minimum..Maximum. An out-of-range guide
                    // is shown at the limit but is not moved.
                    this.numericPosition.Value = Math.Max(this.numericPosition.Minimum, Math.Min(this.numericPosition.Maximum, value));
                }
                finally
                {
                    _updatingList = false;
                }
            }
        }

        private void listGuides_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!_updatingList)
            {
                this.UpdateSelection();
            }
        }

        private void numericPosition_ValueChanged(object sender, EventArgs e)
        {
            GuideBar guideBar = this.SelectedGuide;
            if (_updatingList || guideBar == null)
            {
                return;
            }
            float value = (float)this.numericPosition.Value;
            PointF location = guideBar.Location;
            if (guideBar.Orientation == Orientation.Horizontal)
            {
                location.Y = value;
            }
            else
            {
                location.X = value;
            }
            guideBar.Location = location;
            // Guards the item replacement against selection events, which would reload the box
            // from the guide.
            _updatingList = true;
            try
            {
                this.listGuides.Items[this.listGuides.SelectedIndex] = GetCaption(guideBar);
            }
            finally
            {
                _updatingList = false;
            }
        }

        private void buttonDelete_Click(object sender, EventArgs e)
        {
            int index = this.listGuides.SelectedIndex;
            if (index >= 0 && index < _edited.Count)
            {
                _edited.RemoveAt(index);
                // Keeps the same index selected, so the next guide, or the new last one, is
                // selected after a delete.
                this.RefreshList(index);
            }
        }

        private void buttonDeleteAll_Click(object sender, EventArgs e)
        {
            _edited.Clear();
            this.RefreshList(0);
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            if (_source == null)
            {
                _source = new GuideBarCollection();
            }
            // Copies into the existing collection, so a caller holding _source sees the result. If
            // _source was null, the getter returns the new collection.
            _source.CloneCopy(_edited);
            // 画面上の位置（ClientLocation）を新しい位置に合わせる。
            if (_manager != null && _manager.ViewControl != null)
            {
                // Screen positions are recomputed, and the document marked modified, only when a
                // view exists.
                foreach (GuideBar guideBar in _source)
                {
                    _manager.UpdateGuideBarPos(null, guideBar);
                }
                _manager.IsModified = true;
            }
            // Display and snap settings are saved only on OK; Cancel discards them.
            UserSettings.Current.GuideVisible = this.checkVisible.Checked;
            UserSettings.Current.GuideSnap = this.checkSnap.Checked;
            this.DialogResult = DialogResult.OK;
            this.Close();
        }
    }
}
