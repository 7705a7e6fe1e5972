/*
 * A find dialog that searches a FrameDataGridView for text, upward or downward, in one column or
 * in all, with optional case matching. Each search button takes one of two paths. When
 * Program.pType is CARD_SE, it builds a FindItem and hands it to a DBOperation. Otherwise it calls
 * dataGrid.SearchCellData and then copies the current cell onto the wrapper grid. The case flag is
 * shared through the static AppShareCommand.searchCase, and recent search words persist in
 * UserSettings.Current.SearchDlgSearchWords, which is read on Load and rewritten whenever a new
 * word is added.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using EvvoDex.Library.Controls;
using EvvoDex.Template.Database;
using EvvoDex.Template.Properties;
using EvvoDex.Template.Common;

namespace EvvoDex.Template
{
	// この基本クラスでは検索に必要なプロパティやメソッドだけを定義する
	public class FrameDataFindEventArgs : EventArgs
	{
		//************************************************
		//	定数・変数
		//************************************************

		// 検索列
		public int searchColumnIndex;
		// 検索文字列
		public string searchText;
		// 大文字小文字を区別して検索する場合はTrue
		public bool searchCase;
		// 検索方向
		public int searchDirection;
	}
	/// <summary>
	/// 文字を検索するダイアログクラス
	/// 配線一覧の表とデータベースの表で使用している。
	/// </summary>
	public class FrameDataFind : System.Windows.Forms.Form
	{
		//************************************************
		//	定数・変数
		//************************************************

		// 配線一覧の属性一覧コンボボックスで選択している項目を指しているインデックス
		public int selectedItemIndex=0;
		/// <summary>
		/// Caps the recent-words combo box. When it is full, the last entry is removed before the
		/// new word is inserted at the top, so the count stays at this value.
		/// </summary>
		private int MAX_SEARCH_COUNT = 10; // 검색 string의 항목은 20로 지정하는것을 10개로 약화 시킨다.

		/// <summary>
		/// The grid that is searched; its current cell is read again after each non-CARD_SE search.
		/// </summary>
		private FrameDataGridView dataGrid;
		/// <summary>
		/// Receives the same column/row selection as dataGrid in SynchroDataGrid, so both grids are
		/// assumed to share the same cell layout.
		/// </summary>
		private System.Windows.Forms.DataGridView wrapper;

		/// <summary>
		/// Created only by the two-argument constructor and used only on the CARD_SE search path.
		/// </summary>
		private DBOperation operation = null;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		//************************************************
		//	プロシージャ
		//************************************************

		/// <summary>
		/// 配線一覧データベース検索用
		/// </summary>
		/// <param name="dataGrid"></param>
		public FrameDataFind(FrameDataGridView dataGrid, DataGridView _wrapper)
		{
			InitializeComponent();
			this.dataGrid = dataGrid;
			this.wrapper = _wrapper;
			// Runs on every dialog construction, before any search is issued against the grid.
			dataGrid.InitializeSearch();
			UtilityResource.SetIcon(this); //アイコンを変更
			this.operation = new DBOperation(dataGrid, _wrapper);
		}

		/// <summary>
		/// This overload leaves wrapper and operation unassigned.
		/// </summary>
		public FrameDataFind(FrameDataGridView dataGrid)
		{
			InitializeComponent();
			this.dataGrid = dataGrid;
			dataGrid.InitializeSearch();
		}

		// Data Grid View Selection Cell Sync with Wrapper
		private void SynchroDataGrid()
		{
			// Any exception here, for example a null CurrentCell or a cell the wrapper does not
			// have, is swallowed, so a failed sync just leaves the wrapper selection unchanged.
			try
			{
				// Skips header positions (index -1) and the CARD_SE product, which does not use
				// this sync.
				if (this.dataGrid.CurrentCell.ColumnIndex != -1 && this.dataGrid.CurrentCell.RowIndex != -1
                    && Program.pType != PRODUCT_TYPE.CARD_SE)
				{
					this.wrapper[this.dataGrid.CurrentCell.ColumnIndex, this.dataGrid.CurrentCell.RowIndex].Selected = true;
				}
			}
			catch
			{
			}
		}

        /// <summary>
		/// フォーム読み込み
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void FrameDataFind_Load(object sender, System.EventArgs e)
		{
			// Index 0 is always the "all items" entry, so real columns start at combo index 1; the
			// search handlers rely on this.
			this.comboBoxFindItem.Items.Add(Resources.DatabaseAllItem);

			int nCount = this.dataGrid.OffsetColumns;
			// GetColumnHeaderText takes nCount by reference, and the loop ends only once that call
			// drives it below zero, starting from OffsetColumns.
			while (nCount >= 0)
			{
				this.comboBoxFindItem.Items.Add(this.dataGrid.GetColumnHeaderText(ref nCount));
			}
			//item에서 이전에 선택했던 정보 기억
			this.comboBoxFindItem.SelectedIndex = this.selectedItemIndex;

			//文字検索combobox에서 이전에 검색했던 문자 정보 가져오기
			if (UserSettings.Current.SearchDlgSearchWords != null)
			{
				// Words are loaded in stored order; because UpdateSearchStringInfo inserts at
				// index 0, the first entry is the most recent word.
				foreach (string strFindWord in UserSettings.Current.SearchDlgSearchWords)
				{
					this.comboBoxFindText.Items.Add(strFindWord);
				}
			}
			this.checkBoxCase.Checked = EvvoDex.Template.Common.AppShareCommand.searchCase;
		}

		/// <summary>
		/// ﾃﾞｰﾀの検索ﾎﾞﾀﾝ(↑)
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void buttonToBack_Click(object sender, System.EventArgs e)
		{
            if (Program.pType == PRODUCT_TYPE.CARD_SE)
            {
                if (!SearchDataCheck())
                {
                    return;
                }

                FindItem item = new FindItem();
                item.direction = EvvoDex.Template.Database.Direction.Up;
                item.distinguish = this.checkBoxCase.Checked;
                item.range = this.comboBoxFindItem.Text;
                item.searchWord = this.comboBoxFindText.Text;

                // The direction is stored on operation after the search call, so Search sees the
                // previous nowDirection while it runs.
                bool ret = this.operation.Search(item);
                this.operation.nowDirection = EvvoDex.Template.Database.Direction.Up;
                if (!ret)
                {
                    MessageBox.Show(Resources.DatabaseNotFound,
                        Resources.Message_Confirmation,
                        MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
                // The word is recorded in the history even when nothing was found.
                UpdateSearchStringInfo(item.searchWord);
                return;
            }

			//item정보 저장
			this.selectedItemIndex = this.comboBoxFindItem.SelectedIndex;
			// Written to the shared flag before searching, because the grid search below reads the
			// flag rather than the check box.
			EvvoDex.Template.Common.AppShareCommand.searchCase = this.checkBoxCase.Checked;

			string strSearchText = this.comboBoxFindText.Text; //검색문자 저장

			//검색문자가 없으면 검색하지 않는다.
			if (string.IsNullOrEmpty(strSearchText))
			{
				MessageBox.Show(Resources.DatabaseInputKeyword,
					Resources.Message_Warning,
					MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return;
			}

			//검색문자가 무엇이든 고정해서 저장한다.
			UpdateSearchStringInfo(strSearchText);

			try
			{
				// Maps the combo index to the grid column passed to SearchCellData. Index 0 ("all
				// items") stays 0 and is passed as -1. Index 2 with OffsetColumns 3 becomes 5 and
				// is passed as 4.
				int searchColumnIndex= this.selectedItemIndex;
				if (searchColumnIndex != 0)
					searchColumnIndex += this.dataGrid.OffsetColumns;
				if (!this.dataGrid.SearchCellData(searchColumnIndex-1,
                        strSearchText,
                        EvvoDex.Template.Common.AppShareCommand.searchCase,
                        SearchDirection.Up)
                    )
				{
					MessageBox.Show(Resources.DatabaseNotFound,
						Resources.Message_Confirmation,
						MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				}
				// Runs whether or not a match was found, so the wrapper always follows the grid's
				// current cell.
				this.SynchroDataGrid();
			}
			catch
			{
				// Any exception from the search is reported to the user as "not found".
				MessageBox.Show(Resources.DatabaseNotFound,
					Resources.Message_Confirmation,
					MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
			}
		}

	
		/// <summary>
		/// ﾃﾞｰﾀの検索ﾎﾞﾀﾝ(↓)
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void buttonToForward_Click(object sender, System.EventArgs e)
		{          
            // Same flow as buttonToBack_Click, differing only in the Down direction on both paths.
            if (Program.pType == PRODUCT_TYPE.CARD_SE)
            {
                if (!SearchDataCheck())
                {
                    return;
                }

                FindItem item = new FindItem();
                item.direction = EvvoDex.Template.Database.Direction.Down;
                item.distinguish = this.checkBoxCase.Checked;
                item.range = this.comboBoxFindItem.Text;
                item.searchWord = this.comboBoxFindText.Text;

                bool ret = this.operation.Search(item);
                this.operation.nowDirection = EvvoDex.Template.Database.Direction.Down;
                if (!ret)
                {
                    MessageBox.Show(Resources.DatabaseNotFound,
                        Resources.Message_Confirmation,
                        MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
                UpdateSearchStringInfo(item.searchWord);
                return;
            }

            //item정보 저장
            this.selectedItemIndex = this.comboBoxFindItem.SelectedIndex;
			EvvoDex.Template.Common.AppShareCommand.searchCase = this.checkBoxCase.Checked;
			string strSearchText = this.comboBoxFindText.Text; //검색문자 저장

			//검색문자가 없으면 검색하지 않는다.
			if (string.IsNullOrEmpty(strSearchText))
			{
				MessageBox.Show(Resources.DatabaseInputKeyword,
					Resources.Message_Warning,
					MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return;
			}
			//검색문자가 무엇이든 고정해서 저장한다.
			UpdateSearchStringInfo(strSearchText);

			try
			{
				// Same column mapping as the upward search: 0 is passed as -1, and any other index
				// k is passed as k + OffsetColumns - 1.
				int searchColumnIndex = this.selectedItemIndex;
				if (searchColumnIndex != 0)
					searchColumnIndex += this.dataGrid.OffsetColumns;
				
				if (!this.dataGrid.SearchCellData(searchColumnIndex - 1,
                        strSearchText,
                        EvvoDex.Template.Common.AppShareCommand.searchCase,
                        SearchDirection.Down)
                    )
				{
					MessageBox.Show(Resources.DatabaseNotFound,
						Resources.Message_Confirmation,
						MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				}
				this.SynchroDataGrid();
			}
			catch
			{
				MessageBox.Show(Resources.DatabaseNotFound,
					Resources.Message_Confirmation,
					MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
			}
		}

		/// <summary>
		/// 最近の検索文字列ｺﾝﾎﾞﾎﾞｯｸｽに入れる
		/// </summary>
		private void UpdateSearchStringInfo(string searchText)
		{
			//検索文字列がない場合はｺﾝｺﾎﾞﾎﾞｯｸｽに保存しない
			if (string.IsNullOrEmpty(searchText))
				return;

			// A word already in the list is neither duplicated nor moved to the top. For a new
			// word with 10 entries present, RemoveAt(9) drops the oldest, and Insert(0) brings the
			// count back to 10.
			if (this.comboBoxFindText.FindStringExact(searchText) == -1)  //すでに登録していなければｺﾝﾎﾞﾎﾞｯｸｽ情報を更新する
			{
				if (this.comboBoxFindText.Items.Count >= MAX_SEARCH_COUNT)
				{
					this.comboBoxFindText.Items.RemoveAt(MAX_SEARCH_COUNT - 1);
				}
				this.comboBoxFindText.Items.Insert(0, searchText);
				// The stored list is replaced only if it already exists; when it is null, the
				// history lives only in this combo box for the dialog's lifetime.
				if (UserSettings.Current.SearchDlgSearchWords != null)
				{
					UserSettings.Current.SearchDlgSearchWords.Clear();
					for (int i = 0; i < this.comboBoxFindText.Items.Count; ++i)
					{
						// The cast holds because the only items ever added are strings, from Load
						// and from this method.
						UserSettings.Current.SearchDlgSearchWords.Add((string)this.comboBoxFindText.Items[i]);
					}
				}
			}
		}

        /// <summary>
        /// Used only on the CARD_SE path; it shows the same empty-keyword warning as the inline
        /// check on the grid path.
        /// </summary>
        private bool SearchDataCheck()
        {
            if (string.IsNullOrEmpty(this.comboBoxFindText.Text))
            {
                MessageBox.Show(Resources.DatabaseInputKeyword,
                    Resources.Message_Warning,
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
            return true;
        }

        /// <summary>
		/// 대소문자를 구분 하는 경우 설정을 다시 저장 한다.
		/// </summary>
		private void FrameDataFind_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
		{
			// Saves the check box state on close even if no search was run, so the next dialog
			// starts with it in FrameDataFind_Load.
			EvvoDex.Template.Common.AppShareCommand.searchCase = this.checkBoxCase.Checked;
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// Owned components are released only on explicit disposal, not during finalization.
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.ComboBox comboBoxFindItem;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.ComboBox comboBoxFindText;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.CheckBox checkBoxCase;
		private System.Windows.Forms.Button buttonToBack;
		private System.Windows.Forms.Button buttonToForward;
        /// <summary>
        /// Has no Click handler; it closes the dialog through its OK DialogResult, and as the
        /// form's CancelButton it also responds to Esc.
        /// </summary>
        private System.Windows.Forms.Button buttonClose;

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.checkBoxCase = new System.Windows.Forms.CheckBox();
			this.comboBoxFindText = new System.Windows.Forms.ComboBox();
			this.label2 = new System.Windows.Forms.Label();
			this.comboBoxFindItem = new System.Windows.Forms.ComboBox();
			this.label1 = new System.Windows.Forms.Label();
			this.buttonToBack = new System.Windows.Forms.Button();
			this.buttonToForward = new System.Windows.Forms.Button();
            this.buttonClose = new System.Windows.Forms.Button();
			this.groupBox1.SuspendLayout();
			this.SuspendLayout();
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.checkBoxCase);
			this.groupBox1.Controls.Add(this.comboBoxFindText);
			this.groupBox1.Controls.Add(this.label2);
			this.groupBox1.Controls.Add(this.comboBoxFindItem);
			this.groupBox1.Controls.Add(this.label1);
			this.groupBox1.Location = new System.Drawing.Point(15, 14);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(276, 121);
			this.groupBox1.TabIndex = 0;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "検索条件";
			// 
			// checkBoxCase
			// 
			this.checkBoxCase.AutoSize = true;
			this.checkBoxCase.Location = new System.Drawing.Point(96, 92);
			this.checkBoxCase.Name = "checkBoxCase";
			this.checkBoxCase.Size = new System.Drawing.Size(175, 16);
			this.checkBoxCase.TabIndex = 4;
			this.checkBoxCase.Text = "大文字／小文字を区別する(&X)";
			this.checkBoxCase.UseVisualStyleBackColor = true;
			// 
			// comboBoxFindText
			// 
			this.comboBoxFindText.FormattingEnabled = true;
			this.comboBoxFindText.Location = new System.Drawing.Point(107, 57);
			this.comboBoxFindText.Name = "comboBoxFindText";
			this.comboBoxFindText.Size = new System.Drawing.Size(161, 20);
			this.comboBoxFindText.TabIndex = 3;
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(16, 60);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(81, 12);
			this.label2.TabIndex = 2;
			this.label2.Text = "検索文字列(&C)";
			// 
			// comboBoxFindItem
			// 
			this.comboBoxFindItem.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxFindItem.FormattingEnabled = true;
			this.comboBoxFindItem.Location = new System.Drawing.Point(107, 23);
			this.comboBoxFindItem.Name = "comboBoxFindItem";
			this.comboBoxFindItem.Size = new System.Drawing.Size(161, 20);
			this.comboBoxFindItem.TabIndex = 1;
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(16, 26);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(68, 12);
			this.label1.TabIndex = 0;
			this.label1.Text = "検索項目(&S)";
			// 
			// buttonToBack
			// 
			this.buttonToBack.Location = new System.Drawing.Point(309, 20);
			this.buttonToBack.Name = "buttonToBack";
			this.buttonToBack.Size = new System.Drawing.Size(103, 20);
			this.buttonToBack.TabIndex = 1;
			this.buttonToBack.Text = "検索↑(&U)";
			this.buttonToBack.UseVisualStyleBackColor = true;
			this.buttonToBack.Click += new System.EventHandler(this.buttonToBack_Click);
			// 
			// buttonToForward
			// 
			this.buttonToForward.Location = new System.Drawing.Point(309, 44);
			this.buttonToForward.Name = "buttonToForward";
			this.buttonToForward.Size = new System.Drawing.Size(103, 20);
			this.buttonToForward.TabIndex = 1;
			this.buttonToForward.Text = "検索↓(&D)";
			this.buttonToForward.UseVisualStyleBackColor = true;
			this.buttonToForward.Click += new System.EventHandler(this.buttonToForward_Click);
            // 
            // buttonClose
            //
            this.buttonClose.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonClose.Location = new System.Drawing.Point(309, 115);
            this.buttonClose.Name = "buttonClose";
            this.buttonClose.Size = new System.Drawing.Size(103, 20);
            this.buttonClose.TabIndex = 1;
            this.buttonClose.Text = "閉じる";
            this.buttonClose.UseVisualStyleBackColor = true;
			// 
			// FrameDataFind
			// 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.CancelButton = this.buttonClose;
			this.ClientSize = new System.Drawing.Size(425, 148);
            this.Controls.Add(this.buttonClose);
			this.Controls.Add(this.buttonToForward);
			this.Controls.Add(this.buttonToBack);
			this.Controls.Add(this.groupBox1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FrameDataFind";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "文字列の検索";
			this.Load += new System.EventHandler(this.FrameDataFind_Load);
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrameDataFind_FormClosing);
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			this.ResumeLayout(false);
		}
		#endregion
	}
}
