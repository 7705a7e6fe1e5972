/*
 * Startup and wiring for the main form: it builds the shared managers and the data window,
 * subscribes to their events, restores saved window, toolbar and splitter settings, loads common
 * settings and registry values, and trims menus to suit the product type. A numeric spinner in the
 * main toolbar picks the current merge record. Its ValueChanged handler keeps the spinner, the
 * data window's current row, AppShareCommand.realIndex and the tool manager in step. In restricted
 * card mode it limits the spinner to an allowed set of record indices. AtachEvent and the Load
 * handler use the objects MakeInstance creates, so MakeInstance has to run first; Load restores
 * the layout and opens a new file, and Shown handles common settings, print-history rollover and
 * the command line.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.IO;
using System.Runtime.Serialization.Formatters.Soap;
using System.Security;
using System.Windows.Forms;
using EvvoDex.Core.Parts;
using EvvoDex.Core.Common;
using EvvoDex.Core.Parts.Barcode;
using EvvoDex.Core.Parts.CFTBarcode;
using EvvoDex.Core.Parts.Frames;
using EvvoDex.Core.Parts.Tables;
using EvvoDex.Template.Common;
using EvvoDex.Template.Database;
using EvvoDex.Template.Documents;
using EvvoDex.Template.Printing;
using EvvoDex.Template.Tools;
using Microsoft.Win32;
using EvvoDex.Library.Barcode;
using EvvoDex.Library.Controls;
using EvvoDex.Library.CFTBarcode.Fx20;
using EvvoDex.Core.Drawing.Fx20;
using EvvoDex.Library.ExpressionParser;
using EvvoDex.Library.Barcode.Fx20;
using EvvoDex.Library.Image;
using EvvoDex.Template.Properties;
using Brush = System.Drawing.Brush;
using Brushes = System.Drawing.Brushes;
using FontStyle = System.Drawing.FontStyle;

namespace EvvoDex.Template
{
	/// <summary>
	/// ?臀礮唹瘄灿ㆆ▌?
	/// </summary>
	public partial class MainForm : Form
	{
        #region MainForm    唖?TEST徾?
        /// <summary>
        /// ?徾⑨★?徾ラ?
        /// </summary>
        private void SetToolStripNumeric()
        {
            // Creates the record spinner and binds it to the tool manager, adds a tooltip to its
            // inner control, and appends it as the last item of the main toolbar.
            toolStripNumeric = new ToolStripNumericUpDown();
            toolStripNumeric.TManager = _toolManager;
            toolStripNumeric.Padding = new Padding(7, 1, 1, 1);
            toolStripNumeric.Font = new Font(toolStripNumeric.Font.FontFamily, 14);
            ttStripNumericTip = new ToolTip();
            ttStripNumericTip.SetToolTip(toolStripNumeric.Control, "差し込みレコード番号");

            // The value is set before ValueChanged is subscribed, so this first assignment does
            // not trigger the record-switching logic.
            toolStripNumeric.Value = 1;

            toolStripNumeric.ValueChanged += new EventHandler(toolStripNumeric_ValueChanged);
            toolStripNumeric.Enter += new EventHandler(toolStripNumeric_Enter);
            // Minimum and Maximum both start at 1, so only record 1 can be chosen until a row
            // count raises Maximum (in the ValueChanged handler or in
            // _dataWindow_DataBaseSelectChanged).
            toolStripNumeric.NumericUpDown.Maximum = 1;
            toolStripNumeric.NumericUpDown.Minimum = 1;
            mainToolStrip.Items.Add(toolStripNumeric);
        }

        void toolStripNumeric_Enter(object sender, EventArgs e)
        {
            // Selects the whole number when the spinner gains focus, so typed digits replace the
            // current value instead of being appended to it.
            toolStripNumeric.NumericUpDown.Select(0, toolStripNumeric.Text.Length);
        }

        private int NextVisibleRow(int nowIndex, SpinPosition position)
        {
            // Finds the visible grid row nearest to nowIndex, searching first in the direction of
            // the spin and then the other way. An index outside the range checked here returns 0.
            // If no row in either scan is visible, nowIndex is returned unchanged, and so is any
            // Neutral position. Example: rows 1 and 2 hidden, nowIndex 2, Down: row 2 is skipped
            // and row 1 is hidden, so row 0 is returned.
            if (nowIndex < 0 || nowIndex > _dataWindow.Table.DataTable.Rows.Count)
            {
                //烂棛
                return 0;
            }
            if (position == SpinPosition.Down)
            {
                //僉?
                for (int i = nowIndex; i >= 0; i--)
                {
                    if (_dataWindow.GridView.Rows[i].Visible)
                    {
                        return i;
                    }
                }
                for (int i = nowIndex; i < _dataWindow.GetRowCount(); i++)
                {
                    if (_dataWindow.GridView.Rows[i].Visible)
                    {
                        return i;
                    }
                }
            }
            else if (position == SpinPosition.Up)
            {
                // The upward scan runs from nowIndex up to RowCount - 2. After that a backward
                // scan from nowIndex serves as the fallback.
                for (int i = nowIndex; i < _dataWindow.GridView.RowCount - 1; i++)
                {
                    if (_dataWindow.GridView.Rows[i].Visible)
                    {
                        return i;
                    }
                }
                for (int i = nowIndex; i >= 0; i--)
                {
                    if (_dataWindow.GridView.Rows[i].Visible)
                    {
                        return i;
                    }
                }
            }
            return nowIndex;
        }
        /// <summary>
        /// 徾遘唖?
        /// </summary>
        void toolStripNumeric_ValueChanged(object sender, EventArgs e)
        {
            // DoUndo is turned off while the record changes, so switching records is not recorded
            // as an undo step. The finally block restores the saved value even when an exception
            // occurs.
            bool tempDoUndo = _toolManager.DoUndo;
            try
            {
                _toolManager.DoUndo = false;
                // A value of 0 is forced back to 1 with a 1..1 range. Assigning Value raises
                // ValueChanged again, so the handler runs nested with 1 before this call goes on.
                if (toolStripNumeric.Value == 0)
                {
                    toolStripNumeric.NumericUpDown.Maximum = 1;
                    toolStripNumeric.NumericUpDown.Minimum = 1;
                    toolStripNumeric.Value = 1;
                }

                // The spinner is 1-based and realIndex is 0-based: a spinner value of 5 gives
                // realIndex 4.
                AppShareCommand.realIndex = (int)(toolStripNumeric.Value - 1);
                SpinPosition position = SpinPosition.Neutral;
                // The direction comes from comparing the new value with recordSpinValue, the value
                // seen on the previous call. Only LimitUserRecordUpDown uses it.
                if (toolStripNumeric.Value > recordSpinValue)
                {
                    position = SpinPosition.Up;
                }
                else if (toolStripNumeric.Value < recordSpinValue)
                {
                    position = SpinPosition.Down;
                }

                // In card mode with management mode on, a user without management authority goes
                // through the restricted navigation. Everyone else gets plain row syncing, but
                // only when the grid has at least one row.
                if (Program.pType == PRODUCT_TYPE.CARD_SE &&
                    _document.Authority.ManagementMode &&
                    !_document.Authority.IsAuthorityManagement)
                {
                    LimitUserRecordUpDown(position);
                }
                else if (_dataWindow.GridView.Rows.Count >= 1) //2012/09/01
                {
                    // Maximum follows the row count of the bound DataTable, with 1 as the floor
                    // for an empty table, so the spinner range becomes 1..rowCount.
                    int rowCount = _dataWindow.Table.DataTable.Rows.Count;
                    if (rowCount > 0)
                    {
                        toolStripNumeric.NumericUpDown.Maximum = rowCount;
                    }
                    else
                    {
                        toolStripNumeric.NumericUpDown.Maximum = 1;
                    }
                    int currentRow = (int)(toolStripNumeric.Value - 1);
                    _dataWindow.SetCurrentCell(currentRow);
                    AppShareCommand.realIndex = currentRow;

                    // FromMainAction marks this change as coming from the main form; a grid cell
                    // click clears it again in GridView_CellContentClick.
                    _toolManager.FromMainAction = true;
                    // bGCIFlag is set to true only while GridCurrentIndex is reset to 0, and its
                    // previous value is then restored.
                    bool temp = _toolManager.bGCIFlag;
                    _toolManager.bGCIFlag = true;
                    _toolManager.GridCurrentIndex = 0;                   
                    _toolManager.bGCIFlag = temp;
                }
                // Both branches end by copying realIndex into the tool manager's
                // SelectionLabelPos.
                _toolManager.SelectionLabelPos = AppShareCommand.realIndex;
            }
            catch (Exception)
            {
                // Any failure puts the spinner back on record 1; this assignment also raises
                // ValueChanged again.
                toolStripNumeric.Value = 1;
            }
            finally
            {
                // recordSpinValue is only recorded in card mode, the only mode in which the
                // computed direction is used.
                if (Program.pType == PRODUCT_TYPE.CARD_SE)
                {
                    recordSpinValue = toolStripNumeric.Value;
                }
                _toolManager.DoUndo = tempDoUndo;
            }
        }
        /// <summary>
        /// 嚞袙?塓?氼德ㄖ?入
        /// </summary>
        private void LimitUserRecordUpDown(SpinPosition position)
        {
            // Restricted users may only land on records in representationList plus their own login
            // record. The two are merged into a sorted list of 0-based indices, and the spinner is
            // snapped to an entry of it. Example: representationList {2,7} and login 4 give
            // {2,4,7}, so the allowed spinner values are 3, 5 and 8. Spinning up from 3 to 4 gives
            // nowValue 3, GetRepRecord returns 1, and UpRecord moves the spinner to 5. Nothing is
            // restricted while logingNow is set or the list is empty; the grid is still synced at
            // the end.
            if (representationList.Count > 0 && !logingNow)
            {
                try
                {
                    // Sorts the shared representationList in place, so the field itself stays
                    // sorted after this call.
                    representationList.Sort();

                    List<int> repIndex = new List<int>();
                    // GetRange returns a new list, so adding the login index below leaves
                    // representationList unchanged.
                    repIndex = representationList.GetRange(0,representationList.Count);
                    int loginIndex = _document.Authority.GetLoginUserIndex();
                    repIndex.Add(loginIndex);
                    repIndex.Sort();
                    int insertIndex = GetRepRecord(repIndex, (int)(toolStripNumeric.Value) - 1);
                    //?徾?LOGIN?烂唏?
                    toolStripNumeric.ValueChanged -= new EventHandler(toolStripNumeric_ValueChanged);
                    // ValueChanged was detached just before this, so the Value assignments below
                    // do not re-enter the handler. Removing a freshly built delegate works because
                    // delegates compare equal by target and method. The handler is reattached in
                    // the outer finally.
                    try
                    {
                        // An insertion position past the end means the requested record is above
                        // every allowed index, so the spinner is clamped to the highest allowed
                        // record.
                        if (insertIndex >= repIndex.Count)
                        {
                            //?明壳器
                            toolStripNumeric.Value = repIndex[repIndex.Count - 1] + 1;
                        }
                        else if (toolStripNumeric.Value == (repIndex[insertIndex] + 1))
                        {
                            // The requested record is already allowed; the value is kept.
                            toolStripNumeric.Value = repIndex[insertIndex] + 1;
                        }
                        else if (position == SpinPosition.Up)
                        {
                            UpRecord(repIndex, insertIndex);
                        }
                        else if (position == SpinPosition.Down)
                        {
                            DownRecord(repIndex, insertIndex);
                        }
                    }
                    catch
                    {
                        // If any step above fails, the spinner falls back to the login user's own
                        // record.
                        toolStripNumeric.Value = (decimal)(loginIndex + 1);
                    }
                }
                finally
                {
                    // realIndex is recalculated from whatever value the spinner ended on.
                    AppShareCommand.realIndex = (int)toolStripNumeric.Value - 1;
                    toolStripNumeric.ValueChanged += new EventHandler(toolStripNumeric_ValueChanged);
                }
            }
            // These steps run whether or not the restriction applied, so the tool manager and the
            // data window always follow the spinner.
            _toolManager.FromMainAction = true;
            //16.10.25 徾算壺接?圦?
            _toolManager.GridCurrentIndex = (int)toolStripNumeric.Value - 1;
            _dataWindow.SetCurrentCell((int)toolStripNumeric.Value - 1);
        }
        /// <summary>
        /// 僉?攸
        /// </summary>
        private void DownRecord(List<int> repIndex, int insertIndex)
        {
            // A value below the allowed record at insertIndex steps back to the previous allowed
            // record, or stays on the first one when there is none before it. Otherwise it snaps
            // to repIndex[insertIndex]. Example with {2,4,7}: spinning down from 5 to 4 gives
            // insertIndex 1; since 4 < 5, the spinner moves to repIndex[0] + 1 = 3.
            if (toolStripNumeric.Value < (repIndex[insertIndex] + 1))
            {
                if (insertIndex > 0)
                {
                    toolStripNumeric.Value = repIndex[insertIndex - 1] + 1;
                }
                else
                {
                    toolStripNumeric.Value = repIndex[insertIndex] + 1;
                }
            }
            else
            {
                toolStripNumeric.Value = repIndex[insertIndex] + 1;
            }
        }
        /// <summary>
        /// 攸
        /// </summary>
        private void UpRecord(List<int> repIndex, int insertIndex)
        {
            // A value above the allowed record at insertIndex moves to the next allowed record.
            // Otherwise it snaps to repIndex[insertIndex], which is the first allowed index at or
            // above the requested one.
            if (toolStripNumeric.Value > (repIndex[insertIndex] + 1))//泎?撓
            {
                if (repIndex.Count >= insertIndex)//吱嶇
                {
                    toolStripNumeric.Value = repIndex[insertIndex + 1] + 1;
                }
            }
            else
            {
                toolStripNumeric.Value = repIndex[insertIndex] + 1;
            }
        }
        private int GetRepRecord(List<int> repIndex, int nowValue)
        {
            // Returns where nowValue sits in a sorted copy of repIndex, inserting it first if
            // absent; this equals the number of allowed indices smaller than nowValue. Example:
            // {2,4,7} with 5 becomes {2,4,5,7} and gives 2. With 9 it gives 3, which equals Count
            // and triggers the clamp in LimitUserRecordUpDown.
            List<int> tmpRep = new List<int>();
            int index = 0;
            tmpRep = repIndex.GetRange(0, repIndex.Count);
            if (tmpRep.Contains(nowValue) == false)
            {
                tmpRep.Add(nowValue);
            }
            tmpRep.Sort();
            index = tmpRep.IndexOf(nowValue);
            return index;
        }
        /// <summary>
        /// LITE徾遵遘
        /// </summary>
        private void LiteViewSetting()
        {
            //idContextMenuStrip压
            ContextMenuStrip = null;
            // The Lite view removes the context menus from the form and the tab control, and drops
            // the page context menu reference.
            tabControl.ContextMenuStrip = null;
            pageContextMenuStrip = null;
        }

        /// <summary>
        /// 表示されたときの読み込み
        /// </summary>
        private void MainForm_Load(object sender, EventArgs e)
        {
            // Temporary files are cleared before anything else is loaded.
            ClearTemp();
            //AMD徾噶遘*徾遘瘄灿ㆆ歞
            if (Program.pType == PRODUCT_TYPE.CARD_SE)
            {
                // In card mode the GS1 barcode entries are removed or hidden, and the other 2D
                // barcode entries are relabelled as QR code.
                menuImport.DropDownItems.Remove(menuImportBarcodeGS1);//徾遘瘄灿ㆆ借KANA??
                toolBarcodeGS1.Visible = false;
                toolBarcodeAd.Text = "QRコード";//"遘?遘借2D歞岝壗壗"
                menuImportBarcodeAd.Text = "QRコード(&Q)";
                toolBarcodeAd.ToolTipText = "QRコードの挿入";
            }

            //徾遘ㄈ壻壗?潲?壺
            UserSettingRefrect();

            // SetValue adds the property panel, points the tool manager at the grid and loads the
            // name balance table before OnFileNew creates the starting document.
            SetValue();

            //岆恲喍唗婸嚹設KE??
            OnFileNew();

            //?徾ノ???壺緩?
            if (UserSettings.Current.WindowBounds.IsEmpty == false)
            {
                // The saved bounds and splitter distance are applied again after OnFileNew, using
                // the same checks as UserSettingRefrect. The splitter is only restored when the
                // saved distance exceeds Panel1MinSize and the form is wider than
                // MininumWidthSize.
                this.Bounds = UserSettings.Current.WindowBounds;
            }
            //?箣?CC?嚸?壻壗?恾?
            if (UserSettings.Current.SplitterDistance > this.splitContainer.Panel1MinSize)
            {
                if (this.Bounds.Width > MininumWidthSize)
                {
                    this.splitContainer.SplitterDistance = UserSettings.Current.SplitterDistance;
                }
            }

            ChangeCtrlEnableForDBType();

            #region 恾祲緩壺壺

            // Owner-draw mode hands all tab header painting to TabControl_DrawItem.
            tabControl.DrawMode = TabDrawMode.OwnerDrawFixed;
            this.tabControl.DrawItem += new DrawItemEventHandler(TabControl_DrawItem);

            #endregion
        }

        private void TabControl_DrawItem(object sender, DrawItemEventArgs e)
        {
            // Paints one tab header and ignores indexes past the last page. A selected tab gets
            // white bold italic text on a gray fill inset by 3 pixels on each side; other tabs get
            // gray text on white. The text is centred in the full item bounds rather than in the
            // inset fill.
            TabControl tab = (TabControl)sender;

            string txt = string.Empty;
            if (tab.TabPages.Count - 1 >= e.Index)
            {
                txt = tab.TabPages[e.Index].Text;
            }
            else
            {
                return;
            }

            Brush fontBrush, backBrush;
            // A copy of the event font is used, and it is replaced by a bold italic font for the
            // selected tab.
            Font txtFont = (Font)e.Font.Clone();
            Rectangle tabRectangle = e.Bounds;
            if ((e.State & DrawItemState.Selected) == DrawItemState.Selected)
            {
                fontBrush = Brushes.White;
                backBrush = Brushes.Gray;
                txtFont = new Font(e.Font, FontStyle.Bold | FontStyle.Italic);

                tabRectangle.X += 3;
                tabRectangle.Y += 3;
                tabRectangle.Width -= 6;
                tabRectangle.Height -= 6;
            }
            else
            {
                fontBrush = Brushes.Gray;
                backBrush = Brushes.White;
            }

            // Centring on both axes is also used when measuring, so the fit test in
            // TabStringAdjust matches the way the text is drawn.
            StringFormat stringFormat = new StringFormat();
            stringFormat.Alignment = StringAlignment.Center;
            stringFormat.LineAlignment = StringAlignment.Center;

            // 斾?恲娛坭卙徾ラ?
            string tabString = TabStringAdjust(e, txt, tab, txtFont, stringFormat);

            e.Graphics.FillRectangle(backBrush, tabRectangle);
            e.Graphics.DrawString(tabString, txtFont, fontBrush, e.Bounds, stringFormat);
        }

        private string TabStringAdjust(DrawItemEventArgs e, string txt, TabControl tab, Font font, StringFormat sf)
        {
            // Measures the text wrapped to the tab width. While its height reaches the tab's
            // ItemSize height, that is, while it wraps onto another line, it drops the last
            // character. Once the text fits, a shortened string loses two more characters and gets
            // "..." added. Example: if "Customer list" first fits as "Customer li", the result is
            // "Customer ...".
            bool stringCut = false;
            while (true)
            {
                SizeF textSize = e.Graphics.MeasureString(txt, font, e.Bounds.Width, sf);
                if (textSize.Height >= tab.ItemSize.Height)
                {
                    txt = txt.Remove(txt.Length - 1);
                    stringCut = true;
                }
                else
                {
                    if (stringCut)
                    {
                        txt = txt.Remove(txt.Length - 2, 2);
                        txt += "...";
                    }
                    break;
                }
            }

            return txt;
        }

        /// <summary>
        /// 表示された後の処理
        /// </summary>
        protected virtual void MainForm_Shown(object sender, EventArgs e)
        {
            //?1烂徾⑨悐鳰徾ラ?
            ReadWriteCommonFile();
            // Common settings are read and written first, so commonSetting is current before the
            // print-history check and the command-line handling that follow.
            UpadateCommonBarAdustParam(Program.App_Resulution);

            //2012/5/1 堂悽CFX?徾ラ緩???
            ChangeDBRefrectionMenu();
            //?箣唧壷徾?5/17
            CompareHistoryDay();
            //嚸?恾?豈壗恲
            CheckCommandLine();

            // Card mode sets up the card view; every other product type has its card-only menu
            // entries removed.
            if (Program.pType == PRODUCT_TYPE.CARD_SE)
            {
                CardViewSetting();
            }
            else
            {
                RemoveCardMenu();
            }

            // The Lite product also switches the property panel, menus, toolbars and context menus
            // to the reduced view.
            if (Program.pType == PRODUCT_TYPE.LABEL_CREATE_LITE)
            {
                _propertyManager.SetLiteView(false);
                LiteView(false);
                LiteViewSetting();
            }
        }

        /// <summary>
        /// CardSE噶遘DB徾箰6/20
        /// </summary>
        private void RemoveCardMenu()
        {
            // Removes the card database items and the card-related option items from the menus.
            RemoveCardDBMenu();
            RemoveCardOptionMenu();
        }

        /// <summary>
        /// 遘借汋嚹緩??唖?喹SESETTING??
        /// </summary>
        private void RemoveCardOptionMenu()
        {
            // Items are removed by position, 5 through 11, so seven entries go, and the menu order
            // must keep those items at those slots. Walking backwards keeps the lower positions
            // still to be visited from shifting.
            for (int i = menuSettings.DropDown.Items.Count - 1; i >= 0; i--)
            {
                if (i == 11 || i == 10 || i == 9
                    || i == 8 || i == 7 || i == 6 || i == 5)
                {
                    menuSettings.DropDown.Items.RemoveAt(i);
                }
            }
        }

        /// <summary>
        /// 遘幢B遘?8/6
        /// </summary>
        private void RemoveCardDBMenu()
        {
            // Items are removed by reference, so this does not depend on their position in the
            // menu.
            menuDataBase.DropDown.Items.Remove(cardImportToolStripMenuItem);
            menuDataBase.DropDown.Items.Remove(toolStripSeparator18);
            menuDataBase.DropDown.Items.Remove(toolStripSeparator19);

            menuDataBase.DropDown.Items.Remove(authoritySettingToolStripMenuItem);
            menuDataBase.DropDown.Items.Remove(diffImportToolStripMenuItem);
        }


        /// <summary>
        /// ??????悐鳰徾ラ?
        /// </summary>
        private void ReadWriteCommonFile()
        {
            //??
            CommonSettingIO _settingIO = new CommonSettingIO();
            // Makes sure commonSetting is never null. If the settings file exists, its
            // deserialized contents replace the object; a null result falls back to a fresh
            // instance. The result is published through Program.ComSetting, registry values are
            // merged in, and the settings are then written back on every start.
            if (commonSetting == null)
            {
                commonSetting = new CommonSetting();
            }
            _settingIO.Setting = commonSetting;//?恲#埠烏臀
            if (_settingIO.IsExistSettingFile() == true)
            {
                //?恲?喹XML?恲堋??LY徾
                commonSetting = _settingIO.Deserialize();
                if (commonSetting == null)
                {
                    commonSetting = new CommonSetting();
                    _settingIO.Setting = commonSetting;//?恲#埠烏臀
                }
            }
            //3埠徾蓇唍徾?坵atic堤
            Program.ComSetting = commonSetting;
            //?恲鳰徾ラ?
            SetRegKeyValue();

            // This write runs whether or not a file was found, so a missing settings file gets
            // created.
            _settingIO.Selealize();
        }

        private void SetRegKeyValue()
        {
            // Reads the product and version strings from a LocalMachine subkey. Any error,
            // including a value that is not a string, is swallowed and leaves the strings empty.
            // Only non-empty values are applied to commonSetting.
            RegistryKey software = Registry.LocalMachine;
            string regKey = UtilityResource.GetRegKey();
            string productValue = string.Empty;
            string versionValue = string.Empty;
            try
            {
                software = software.OpenSubKey(regKey);
                if (software != null)
                {
                    versionValue = (string)(software.GetValue(Resources.regValueVersion));
                    productValue = (string)(software.GetValue(Resources.regValueProduct));
                }
            }
            catch
            {
            }
            finally
            {
                // After a successful OpenSubKey, software refers to the opened subkey, and this
                // closes it. When the subkey does not exist, software is null and nothing is
                // closed.
                if (software != null)
                {
                    software.Close();
                }
            }

            if (!string.IsNullOrEmpty(productValue))
            {
                commonSetting.SetProKeys(productValue);
            }
            if (!string.IsNullOrEmpty(versionValue))
            {
                commonSetting.SetVersion(versionValue);
            }
        }

        /// <summary>
        /// 2012/5/17
        /// 岆恲上峭壷
        /// </summary>
        private void CompareHistoryDay()
        {
            // Loads the print history and asks it for its last day. An automatic save is only
            // considered when GetLastDay leaves the flag true and IsSaveHistory reports that a
            // month boundary has passed.
            ReadPrintHistory();
            if (history != null)
            {
                bool isNullMaxDate = true;
                DateTime maxDate = history.GetLastDay(ref isNullMaxDate);
                if (isNullMaxDate)
                {
                    if (IsSaveHistory(maxDate))
                    {
                        // Saving is posted to the UI thread through BeginInvoke so it runs after
                        // the Shown handler returns; no EndInvoke is called.
                        this.BeginInvoke(new HistoryAutoSave(PrintHistoryAutoSave), maxDate);
                    }
                }
            }
        }

        private void PrintHistoryAutoSave(DateTime logTime)
        {
            // One attempt is made. SelealizeCSV reports success once the CSV write has been
            // started on a pool thread, so the history is cleared then.
            historyIO.Setting = commonSetting;
            bool isSaved = historyIO.SelealizeCSV(history, string.Empty, logTime);
            if (isSaved)
            {
                // The in-memory history and the base history are only cleared when SelealizeCSV
                // reports success; otherwise both stay for a later attempt.
                history.ClearAllHistory();
                historyIO.RemoveBaseHistory();
            }
        }

        private bool IsSaveHistory(DateTime historyTime)
        {
            // True only when historyTime lies before now and either falls in another year or in an
            // earlier month of the same year. Example: last entry in month 2 and now in month 3
            // gives true; the same month gives false; a future time gives false.
            DateTime now = DateTime.Now;
            if (now.CompareTo(historyTime) > 0)
            {
                if (now.Year != historyTime.Year)
                {
                    return true;
                }
                else
                {
                    if(now.Month > historyTime.Month)
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        #endregion

        #region MainForm    唖?TEST壺#墁壺

        /// <summary>
        /// ???
        /// </summary>
        private void SetFormEvent()
        {
            // Hooks the form lifecycle events to their handlers, and the history save completion
            // to historyIO_HistorySaveEnd.
            this.Load += new System.EventHandler(this.MainForm_Load);
            this.Shown += new System.EventHandler(this.MainForm_Shown);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MainForm_FormClosing);

            this.Disposed += new EventHandler(MainForm_Disposed);

            historyIO.HistorySaveEnd += new EventHandler(historyIO_HistorySaveEnd);
        }

        void historyIO_HistorySaveEnd(object sender, EventArgs e)
        {
            // When the history save reports completion, any running progress thread is stopped
            // with Thread.Abort.
            if (progressThread != null)
            {
                progressThread.Abort();
            }
        }
        #endregion

        #region 崊喍壺瘖?

        /// <summary>
        /// 崊喍壺瘖剒堡
        /// </summary>
        private void SetStatusBar()
        {
            // Scales the status bar items by the display DPI over 96. At 144 DPI the rate is 1.5,
            // so a 100-pixel label becomes 150.
            double rate = GetDispDpi() / 96.0f;
            this.statusLabel.Width = (int)(this.statusLabel.Width * rate);
            this.cursorLabel.Width = (int)(this.cursorLabel.Width * rate);
            this.sizeLabel.Width = (int)(this.sizeLabel.Width * rate);
            this.locationLabel.Width = (int)(this.locationLabel.Width * rate);
            this.zoomDropDownButton.Width = (int)(this.zoomDropDownButton.Width * rate);

            this.cursorLabel.Text = string.Empty;
            this.locationLabel.Text = string.Empty;
            this.sizeLabel.Text = string.Empty;

            // The zoom drop-down mirrors menuViewZoom. Each menu item becomes an item titled with
            // its AccessibleDescription whose Tag holds the original menu item; anything else
            // becomes a separator.
            var zoomItems = new List<ToolStripItem>();
            foreach (ToolStripItem item in this.menuViewZoom.DropDownItems)
            {
                ToolStripItem newItem = new ToolStripSeparator();
                var menuItem = item as ToolStripMenuItem;
                if (menuItem != null)
                {
                    newItem = new ToolStripMenuItem(menuItem.AccessibleDescription.ToString());
                    newItem.Tag = menuItem;
                }
                else
                {
                    newItem = new ToolStripSeparator();
                }
                zoomItems.Add(newItem);
            }

            this.zoomDropDownButton.DropDownItems.AddRange(zoomItems.ToArray());
        }

        #endregion

        #region 徾遘妄?

        /// <summary>
        /// 堤殞6/26
        /// </summary>
        private void SetViewHostEvent(bool add)
        {
            // Only stores handler delegates in fields, and only when add is true; no subscription
            // happens here.
            if (add)
            {
                this.viewHost_ZoomRatioChanged_EventHandler = viewHost_ZoomRatioChanged;
                this.viewHost_MouseLocationChanged_EventHandler = viewHost_MouseLocationChanged;
                this.viewHost_ViewDragEnter_EventHandler = viewHost_ViewDragEnter;
                this.viewHost_ViewDragDrop_EventHandler = viewHost_ViewDragDrop;
                this.viewHost_MousePositionChanged_EventHandler = viewHost_MousePositionChanged;
                this.viewHost_ZoomShowUpdate_EventHandler = viewHost_ZoomShowUpdate;
                this.viewHost_ViewFocusedOn_EventHandler = viewHost_ViewFocusedOn;
                this.viewHost_ViewFocusedOff_EventHandler = viewHost_ViewFocusedOff;
            }
        }

        #endregion

        #region 嚸?壻壗

        /// <summary>
        /// 嚸?壻壗ㄈ壻壗
        /// </summary>
        private void SetValue()
        {
            // The property panel goes into the right-hand split panel, and the tool manager shares
            // the data window's grid.
            this.splitContainer.Panel2.Controls.Add(_propertyManager);
            //堰嚸?虮堫?徾揼刉DB斾嚸?

            _toolManager.GridView = this._dataWindow.GridView;//嚹恲恴恲嚹肂B箭弅?

            //壺堫壺
            SetNameBalance();

            // The sheet view button starts disabled.
            toolViewSheetView.Enabled = false;

            //堍徾?8/6
            TabPageMenuEnable();
        }

        #endregion

        #region 隃遘妄?壺#墁壺

        /// <summary>
        /// 徾遘妄?阴唅嚹緩
        /// </summary>
        private void AtachEvent()
        {
            // Subscribes every event group at once. The objects involved, such as _printManager,
            // _toolManager and _dataWindow, must already exist.
            SetFormEvent();
            SetViewHostEvent(true);
            SetToolManagerEvent(true);
            this.SetFrameDataWindowEvent(true);
            SetPrintEvent(true);
        }

        /// <summary>
        /// 徾遘嚸?恲婸暊徾緩5/31
        /// </summary>
        private void _dataWindow_DataBaseSelectChanged(object sender, EventArgs e)
        {
            // Expects DataGridViewCellEventArgs. If the selected row lies beyond the spinner's
            // range, Maximum is raised to the row count first. Setting Value then raises
            // ValueChanged, which syncs the rest. Example: RowIndex 9 with Maximum 5 raises
            // Maximum to the row count and sets the value to 10.
            DataGridViewCellEventArgs gridEvent = (DataGridViewCellEventArgs)e;
            if (gridEvent == null)
            {
                return;
            }
            int beforeGridRowIndex = gridEvent.RowIndex;
            if ((beforeGridRowIndex + 1) > toolStripNumeric.NumericUpDown.Maximum)
            {
                toolStripNumeric.NumericUpDown.Maximum = (decimal)_dataWindow.GetRowCount();
            }

            toolStripNumeric.Value = (decimal)beforeGridRowIndex + 1;
            UpdateProperty();
        }

        /// <summary>
        /// 徾緩DBVIEW虮?唖喍壽恲生岆恲喍唗壽唖虮?5/31
        /// </summary>
        void _dataWindow_PrintCallNewDBView(object sender, EventArgs e)
        {
            // A print request from the database view opens printing with a new PrintMaterial.
            this.OnFilePrint(new PrintMaterial());
        }

        /// <summary>
        /// ??唖?徾犙牒
        /// </summary>
        private void MakeInstance()
        {
            // Creates the shared managers and links them. The print manager gets the data window,
            // its table and the base print setting; the property manager gets the print manager, a
            // column-edit delegate and the font support object.
            binder = Binder.GetInstance();
            historyIO = new PrintHistoryIO();
            basePrintSetting = new CustomSettingInfo();
            _printManager = new LabelPrintManager();
            PrintSettingOrig = new CustomSettingInfo();
            _toolManager = new ToolManager();

            DelegatePermitColumnEdit f = new DelegatePermitColumnEdit(PermitColumnEdit);

            // Font information is refreshed before the font support object is handed to the
            // property manager and to the static drawing property.
            _otfSup.UpdateFontInfo();

            _propertyManager = new PropertyManager(_printManager, f, _otfSup);
            CftDrawing.Fx20.Drawing.OtfSup = _otfSup;

            _propertyManager.SetToolManager(_toolManager);

            _dataWindow = new ImageFrameWindow();
            _printManager.FdWindow = _dataWindow;
            _printManager.FrameTable = this._dataWindow.Table;
            _printManager.PrintCustomInfo = basePrintSetting;

            _dataWindow.TManager = this._toolManager;

            _nameBalanceTable = new NameBalanceTable();
            _fileAttribChanger = new FileSystemAttribChanger();

            //Setting?”?語(悘忑?9埠烏
            commonSetting = new CommonSetting();
            // A default commonSetting is published right away; ReadWriteCommonFile may replace it
            // later with the settings read from disk.
            Program.ComSetting = commonSetting;
        }

        /// <summary>
        /// 徾゚壺・E??嚞?B嚹肂
        /// </summary>
        private void SetNameBalance()
        {
            //user setting file path
            string filePath = Folder.UserAppDataPath;
            // The name balance file is looked up in the user app data folder first. If it is not
            // there, the copy beside the executable is used, and LoadFile is given that path even
            // if it does not exist either.
            filePath += System.IO.Path.DirectorySeparatorChar;
            filePath += EvvoDex.Template.Properties.Settings.Default.NameBalanceParameterFileName;
            if (!System.IO.File.Exists(filePath))
            {
                filePath = Application.StartupPath;
                filePath += System.IO.Path.DirectorySeparatorChar;
                filePath += EvvoDex.Template.Properties.Settings.Default.NameBalanceParameterFileName;
            }
            _nameBalanceTable.LoadFile(filePath);
        }

        #endregion

        #region 渃婸禯遘妄?壺#墁壺

        /// <summary>
        /// 渃婸禯遘妄?
        /// </summary>
        /// <param name="add"></param>
        private void SetPrintEvent(bool add)
        {
            // Subscribes the printer-settings, preview and preview-end handlers on the print
            // manager.
            this._printManager.PrinterSettingsChanged += new EventHandler(printManager_PrinterSettingsChanged);
            _printManager.DoPreview += new EventHandler(_printManager_DoPreview);
            _printManager.PreviewJogEnd += new EventHandler(_printManager_PreviewEnd);
        }

        /// <summary>
        /// JOG?忖壺遘陞?
        /// </summary> 
        void _printManager_PreviewEnd(object sender, EventArgs e)
        {
        }

        #endregion

        #region 徾遘ㄈ壻壗?潲?壺

        /// <summary>
        /// 徾遘ㄈ壻壗?潲?壺
        /// </summary>
        private void UserSettingRefrect()
        {
            //?徾ノ???壺緩?
            if (UserSettings.Current.WindowBounds.IsEmpty == false)
            {
                // Applies saved window bounds, splitter distance, print and margin area
                // visibility, toolbar and status bar visibility, window state, the reference DB
                // type and the image quality check. It then subscribes so that a reference change
                // refreshes the data window view.
                this.Bounds = UserSettings.Current.WindowBounds;
            }
            //?箣?CC?嚸?壻壗?恾?
            if (UserSettings.Current.SplitterDistance > this.splitContainer.Panel1MinSize)
            {
                if (this.Bounds.Width > MininumWidthSize)
                {
                    this.splitContainer.SplitterDistance = UserSettings.Current.SplitterDistance;
                }
            }

            //挗阴?唖喍壽恄唖喍?赦唖喍唎捞渉渉恲江
            PrintAreaVisible = Settings.Default.PrintAreaVisible;

            //?袙?唖喍嚸?
            MarginAreaVisible = Settings.Default.MarginAreaVisible;

            //堰壺壺
            mainToolStrip.Visible = UserSettings.Current.ToolbarMainVisible;
            layoutToolStrip.Visible = UserSettings.Current.ToolbarLayoutVisible;
            importToolStrip.Visible = UserSettings.Current.ToolbarImportVisible;
            statusStrip.Visible = UserSettings.Current.StatusBarVisible;

            this.WindowState = UserSettings.Current.WindowState;

            _dataWindow.SelectRefrectionDBType(UserSettings.Current.ReferenceDBSetting);

            // The quick menu item is checked only for Low thumbnail quality.
            if (UserSettings.Current.ImageQuality == ThumbnailQuality.Low)
            {
                quicklyMenuToolStripMenuItem.Checked = true;
            }
            else
            {
                quicklyMenuToolStripMenuItem.Checked = false;
            }

            UserSettings.Current.referenceChanged += new EventHandler(Current_referenceChanged);
        }

        void Current_referenceChanged(object sender, EventArgs e)
        {
            // Rebuilds the data window view whenever the user settings report a reference change.
            _dataWindow.ChangeView();
        }
        #endregion

        #region 徾遘妄?壺#墁壺

        /// <summary>
        /// 徾遘妄?
        /// </summary>
        private void SetFrameDataWindowEvent(bool add)
        {
            // The first events and the Table assignment are wired whatever add is. The table is
            // assigned before its PageIndexChanged is subscribed below.
            this._dataWindow.DataBaseSelectChanged += new EventHandler(_dataWindow_DataBaseSelectChanged);
            this._dataWindow.UpdateTable += new EventHandler(_dataWindow_UpdateTable);
            this._dataWindow.Owner = this.ParentForm;
            this._dataWindow.Table = this._frameTable;
            _dataWindow.queryExecuteEvent += new EventHandler(_dataWindow_queryExecuteEvent);

            if (add)
            {
                this._dataWindow.GridView.ColumnsChanged += new EventHandler(dataWindow_ColumnsChanged);
                this._dataWindow.FormClosing += new FormClosingEventHandler(dataWindow_FormClosing);
                this._dataWindow.Table.PageIndexChanged += new EventHandler(dataWindow_RowChanged);
                this._dataWindow.ResetFrameText += new EventHandler(dataWindow_ResetFrameText);
                this._dataWindow.NameIntervalConnect += new EventHandler(dataWindow_NameIntervalConnect);
                this._dataWindow.GridView.LostFocus += new EventHandler(GridView_LostFocus);
                this._dataWindow.GridView.CellContentClick += new DataGridViewCellEventHandler(GridView_CellContentClick);
                this._dataWindow.OpenDatabaseCall += new EventHandler(_dataWindow_OpenDatabaseCall);
                this._dataWindow.NumericMaxSetCall += new EventHandler(_dataWindow_NumericMaxSetCall);
                this._dataWindow.ClearDataBaseCall += new EventHandler(_dataWindow_ClearDataBaseCall);
                this._dataWindow.DBImportEnd += new EventHandler(_dataWindow_DBImportEnd);
                //2012/1/12
                if (Program.pType == PRODUCT_TYPE.CARD_SE)
                {
                    this._dataWindow.PrintDlgOpenCall += new EventHandler(_dataWindow_PrintDlgOpenCall);
                }

                // A temporary Graphics object reads the form's DPI and is disposed at once. Grid
                // column widths are then scaled by DPI over 96 when subscribing.
                System.Drawing.Graphics g = CreateGraphics();
                float dpi = g.DpiX;
                g.Dispose();
                double rate = dpi / 96.0f;
                foreach (DataGridViewColumn column in _dataWindow.GridView.Columns)
                {
                    column.Width = (int)(column.Width * rate);
                }
            }
            else
            {
                this._dataWindow.GridView.ColumnsChanged -= new EventHandler(dataWindow_ColumnsChanged);
                this._dataWindow.FormClosing -= new FormClosingEventHandler(dataWindow_FormClosing);
                this._dataWindow.Table.PageIndexChanged -= new EventHandler(dataWindow_RowChanged);
                this._dataWindow.ResetFrameText -= new EventHandler(dataWindow_ResetFrameText);
                //2012/1/12
                if (Program.pType == PRODUCT_TYPE.CARD_SE)
                {
                    this._dataWindow.PrintDlgOpenCall -= new EventHandler(_dataWindow_PrintDlgOpenCall);
                }
            }
        }

        void _dataWindow_queryExecuteEvent(object sender, EventArgs e)
        {
            // The query-off button is visible only while a query is applied.
            toolStripQueryOff.Visible = _dataWindow.QueryExecute;
        }

        /// <summary>
        /// DB如婗8/5
        /// </summary>
        private void _dataWindow_DBImportEnd(object sender, EventArgs e)
        {
            MessageShow();
        }
        /// <summary>
        /// TABLE雸渃恲虮?絡6/24
        /// </summary>
        private void _dataWindow_UpdateTable(object sender, EventArgs e)
        {
            if (_dataWindow != null)
            {
                // The record-change handler moves with the table to the one the window now shows.
                if (_frameTable != null)
                {
                    _frameTable.PageIndexChanged -= this.dataWindow_RowChanged;
                }
                // The document and the field both point at the window's current table, so they
                // stay in step with it.
                _document.FrameTable = _frameTable = _dataWindow.Table;
                _frameTable.PageIndexChanged += this.dataWindow_RowChanged;
            }
        }
        /// <summary>
        /// 崊喍壽唖虮懂恾?睬吔B6/20
        /// </summary>
        void _dataWindow_ClearDataBaseCall(object sender, EventArgs e)
        {
            // Clearing the database reuses the registration-cancel menu handler, called with null
            // arguments.
            registCancelToolStripMenuItem_Click(null, null);
        }

        /// <summary>
        /// 恲嚹肀8/5
        /// </summary>
        private void _dataWindow_NumericMaxSetCall(object sender, EventArgs e)
        {
            ChangeNumericMax();
        }

        /// <summary>
        /// 恲DBLink4/2堯讃
        /// </summary>
        private void _dataWindow_OpenDatabaseCall(object sender, EventArgs e)
        {
            OnFileDBLink(false, true);
        }

        /// <summary>
        /// 唖喍壺崊喍壺8/5 #1248嚯遘圦幢B
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void _dataWindow_PrintInfoSettingOrder(object sender, EventArgs e)
        {
            // The sender carries the CustomSettingInfo that becomes the print manager's custom
            // info.
            _printManager.PrintCustomInfo = (CustomSettingInfo)sender;
        }

        /// <summary>
        /// 徾遘噊?vNX渃婸禯湴2/11
        /// </summary> 
        void _dataWindow_PrintDlgOpenCall(object sender, EventArgs e)
        {
            this.OnFilePrint(new PrintMaterial());
        }

        /// <summary>
        /// changed
        /// </summary>
        private void _dataWindow_ModifiChanged(object sender, EventArgs e)
        {
            // The save commands are enabled only while the data window reports modified data.
            this.toolFileSave.Enabled = _dataWindow.DataIsModified;
            this.menuFileSave.Enabled = _dataWindow.DataIsModified;
            this.menuFileSaveAs.Enabled = _dataWindow.DataIsModified;
        }

        void GridView_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            // A grid click clears FromMainAction, so the next record change counts as coming from
            // the grid.
            _toolManager.FromMainAction = false;
        }


        void GridView_LostFocus(object sender, EventArgs e)
        {
            // Leaving the grid recomputes the spinner maximum and refreshes the column name list.
            ChangeNumericMax();
            _dataWindow.ColmunsNameList();
        }

        #endregion

        #region 徾遘妄?壺#墁壺

        /// <summary>
        /// 徾遘妄?
        /// </summary>
        private void SetToolManagerEvent(bool add)
        {
            if (add)
            {
                // Adding and removing are symmetric. Each removal builds a new delegate, which
                // matches the one added because delegates compare equal by target and method.
                this._toolManager.ToolEventChanged += new EventHandler(this.toolManager_ToolEventChanged);
                this._toolManager.SelectedPartsChanged += new EventHandler(this.toolManager_SelectedPartsChanged);
                this._toolManager.EditStateChanged += new EventHandler(this.toolManager_EditStateChanged);
                this._toolManager.TargetPageChanged += new EventHandler(this.toolManager_TargetPageChanged);
                this._toolManager.TargetLayoutChanged += new EventHandler(toolManager_TargetLayoutChanged);
                this._toolManager.SelectedLabelChanged += new EventHandler(toolManager_SelectedLabelChanged);	//DB徾嫚扮箰3/9
                this._toolManager.PaperChanged += new EventHandler(toolManager_PaperChanged);					//DB徾嫚扮箰9/8
                this._toolManager.ViewModeChanged += new EventHandler(toolManager_ViewModeChanged);				//DB徾嫚扮箰3/16
                this._toolManager.BackGroundSelected += new EventHandler(toolManager_BackGroundSelected);		//2012/7/6
                this._toolManager.RefreshDBField += new EventHandler(_toolManager_RefreshDBField);				//2013/3/7
            }
            else
            {
                this._toolManager.ToolEventChanged -= new EventHandler(this.toolManager_ToolEventChanged);
                this._toolManager.SelectedPartsChanged -= new EventHandler(this.toolManager_SelectedPartsChanged);
                this._toolManager.EditStateChanged -= new EventHandler(this.toolManager_EditStateChanged);
                this._toolManager.TargetPageChanged -= new EventHandler(this.toolManager_TargetPageChanged);
                this._toolManager.TargetLayoutChanged -= new EventHandler(toolManager_TargetLayoutChanged);
                this._toolManager.SelectedLabelChanged -= new EventHandler(toolManager_SelectedLabelChanged);	//DB徾嫚扮箰3/9
                this._toolManager.PaperChanged -= new EventHandler(toolManager_PaperChanged);					//DB徾嫚扮箰9/8
                this._toolManager.ViewModeChanged -= new EventHandler(toolManager_ViewModeChanged);				//DB徾嫚扮箰3/16
                this._toolManager.BackGroundSelected -= new EventHandler(toolManager_BackGroundSelected);		//2012/7/6
                this._toolManager.RefreshDBField -= new EventHandler(_toolManager_RefreshDBField);
            }
        }

        void _toolManager_RefreshDBField(object sender, EventArgs e)
        {
            // Publishes the grid's current table through AppShareCommand.dbTable.
            AppShareCommand.dbTable = _dataWindow.GridView.Table;
        }
        #endregion

        #region 徾遘喍壺#墁壺

        /// <summary>
        /// LITE徾遘喍壺
        /// </summary>
        /// <param name="state">痱弍/嚩廳</param>
        private void LiteView(bool state)
        {
            //堰喹遘喍壺LOCK
            MenuVisibleForLITE();
            //堰喹遘毿误LOCK
            StripVisibleForLITE(state);
            //堰喹ㄦ吧LOCK
            ToolVisibleForLITE();
        }

        /// <summary>
        /// ㄦ吧LITE徾遘
        /// </summary>
        private void ToolVisibleForLITE()
        {
            // Hides main toolbar items by position (0, 2 and 7 through 13), so the toolbar's item
            // order must keep the intended buttons at those slots.
            for (int i = 0; i < mainToolStrip.Items.Count; i++)
            {
                switch (i)
                {
                    case 0://?け?
                    case 2://渃婸禯膲?诳?
                    case 7://箙茿誇???
                    case 8://蟿憭?
                    case 9://1岾?
                    case 10:
                    case 11://暚漚器崒噶?
                    case 12://?挜谦imer?6/25
                    case 13://袙?
                        this.mainToolStrip.Items[i].Visible = false;
                        break;
                    default:
                        break;
                }
            }
        }
        #endregion
    }
}
