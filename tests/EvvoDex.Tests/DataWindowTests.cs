using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using EvvoDex.Core.Parts.Frames;
using EvvoDex.Template;
using EvvoDex.Template.Database;
using EvvoDex.Template.Documents;
using Xunit;

namespace EvvoDex.Tests
{
    /// <summary>
    /// The database jobs (the data window, import from CSV and Access, update, differential
    /// import, release and conversion, colours by value, extraction, find and copies), with their modal
    /// dialogs run in the test or answered while they are shown.
    /// </summary>
    [Collection("License")]
    public class DataWindowTests
    {
        /// <summary>A Shift_JIS CSV, as the Japanese files the program reads.</summary>
        internal static string WriteCsv(params string[] lines)
        {
            string dir = Path.Combine(Path.GetTempPath(), "evvodex-db-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            string path = Path.Combine(dir, "data.csv");
            File.WriteAllText(path, string.Join("\r\n", lines) + "\r\n", Encoding.GetEncoding(932));
            return path;
        }

        private static ExternalDatabase Csv(string path)
        {
            ExternalDatabase database = new ExternalDatabase();
            database.DbKind = ExternalDatabase.DbKinds.Csv;
            database.DatabaseName = path;
            return database;
        }

        /// <summary>
        /// The form's data window with the CSV loaded, as after the database dialog's OK
        /// (OnFileDBLink sets the document's database and calls toolFileOpen_Click(null, null)).
        /// </summary>
        internal static ImageFrameWindow OpenData(MainForm form, string path)
        {
            ImageFrameWindow window = DocumentTests.Field<ImageFrameWindow>(form, "_dataWindow");
            Document document = DocumentTests.Field<Document>(form, "_document");
            document.ExternalDatabase = Csv(path);
            document.FrameDataFullPath = path;
            window.AManage = document.Authority;
            window.ActiveDocument = document;
            window.toolFileOpen_Click(null, null);
            Assert.True(window.BDBOpen);
            return window;
        }

        private static string[] Column(DataTable table, int column)
        {
            string[] values = new string[table.Rows.Count];
            for (int i = 0; i < values.Length; i++)
            {
                values[i] = Convert.ToString(table.Rows[i][column]);
            }
            return values;
        }

        [Fact]
        public void DiffImportUpdatesMatchingRecordsAppendsNewOnesAndShowsThem()
        {
            ViewTests.OnNewCard((form, host) =>
            {
                // A text frame on the page shows the 電話 of the first record.
                DataFrame frame = PrintTests.BoundCard(form, host, "氏名,会社,電話", "山田 太郎,ABC商事,03-1234-5678", "鈴木 花子,XYZ工業,06-8765-4321", "佐藤 一郎,DEF産業,011-111-1111");
                frame.ColumnName = "電話";
                ImageFrameWindow window = DocumentTests.Field<ImageFrameWindow>(form, "_dataWindow");

                // diffImportMenu_Click: the window gets the form's state, then OpenDatabase reads the
                // file chosen in SelectExDBForm and the key is chosen in the window (both modal).
                using (DiffDataWindow diffWindow = new DiffDataWindow())
                {
                    DocumentTests.Call(form, "SetDiffWindowParam", diffWindow);
                    Assert.True((bool)DocumentTests.Call(diffWindow, "LoadDatabase",
                        Csv(WriteCsv("氏名,会社,電話", "山田 太郎,ABC商事,03-0000-0000", "田中 次郎,GHI物産,052-222-2222"))));
                    Assert.Null(DocumentTests.Call(diffWindow, "CheckColumns"));
                    // The first named column, 氏名 (after 印刷, No., 部数), is chosen at first.
                    Assert.Equal(3, diffWindow.KeyColumnIndex);
                    Assert.Equal("山田 太郎", Convert.ToString(DocumentTests.Field<FrameDataGridView>(diffWindow, "dataGridView1").Table.Rows[0][3]));

                    // diffMarge, then AfterMargeDB with its question answered No.
                    DBEditor editor = new DBEditor();
                    DataTable source = editor.GetTable(DocumentTests.Field<FrameDataGridView>(diffWindow, "dataGridView1"));
                    DataTable merged = window.GridView.Table.Copy();
                    Assert.True(editor.MargeTable(ref merged, source, diffWindow.KeyColumnIndex));
                    AnswerMessages(DialogResult.No, () => typeof(MainForm).GetMethod("AfterMargeDB", BindingFlags.Instance | BindingFlags.NonPublic)
                        .Invoke(form, new object[] { editor, merged, window.Owner }));
                    Assert.Equal(new[] { "山田 太郎", "鈴木 花子", "佐藤 一郎", "田中 次郎" }, Column(window.GridView.Table, 3));
                    Assert.Equal(new[] { "03-0000-0000", "06-8765-4321", "011-111-1111", "052-222-2222" }, Column(window.GridView.Table, 5));
                    Assert.Equal(new List<int> { 0, 3 }, editor.MargeIndexList);
                    // The page shows the merged value of the shown record.
                    TextPartsTests.Paint(host.ViewControl);
                    Assert.Equal("03-0000-0000", frame.Text);

                    window.PrintTargetCheck(editor.MargeIndexList, true);
                    window.DiffDataQuery(editor.MargeIndexList, merged.Copy());
                    Assert.Equal(new[] { "山田 太郎", "田中 次郎" }, Column(window.GridView.Table, 3));
                }
            });
        }

        [Fact]
        public void CopiesMenuSetsTheSelectedRecordsOrAllRecords()
        {
            ViewTests.OnNewCard((form, host) =>
            {
                ImageFrameWindow window = OpenData(form, WriteCsv("氏名,会社", "a,1", "b,2", "c,3"));
                window.GridView.CreateControl();
                DataTable table = window.GridView.Table;

                // 選択したレコードの部数を設定: the records with a selected cell, as the dialog's OK gives 5.
                window.GridView.ClearSelection();
                window.GridView.Rows[0].Cells[3].Selected = true;
                window.GridView.Rows[2].Cells[4].Selected = true;
                List<int> rows = (List<int>)DocumentTests.Call(window, "GetSelectedRecordIndexes");
                Assert.Equal(new List<int> { 0, 2 }, rows);
                DocumentTests.Call(window, "SetRecordCopies", rows, 5);
                Assert.Equal(new[] { "5", "", "5" }, Column(table, 2));

                // すべてのレコードの部数を設定, then the clear button.
                window.GetType().GetMethod("SetRecordCopies", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
                    .Invoke(window, new object[] { null, 2 });
                Assert.Equal(new[] { "2", "2", "2" }, Column(table, 2));
                DocumentTests.Call(window, "CopiesClearButton_Click", window, EventArgs.Empty);
                Assert.Equal(new[] { "", "", "" }, Column(table, 2));
            });
        }

        private static DataTable Table(params string[][] rows)
        {
            FrameTable frame = new FrameTable();
            frame.Reset();
            foreach (string[] values in rows)
            {
                string[] items = new string[64];
                for (int i = 0; i < items.Length; i++)
                {
                    items[i] = i < values.Length ? values[i] : string.Empty;
                }
                frame.AddRow(items);
            }
            return frame.DataTable;
        }

        [Fact]
        public void MergeUpdatesExistingKeysAppendsNewKeysAndListsTheirIndexes()
        {
            DataTable destination = Table(new[] { "1", "a" }, new[] { "2", "b" }, new[] { "3", "c" });
            destination.Rows[1][2] = "4";
            DataTable source = Table(new[] { "3", "c" }, new[] { "2", "B" }, new[] { "9", "z" }, new[] { "", "blank" });
            DBEditor editor = new DBEditor();

            Assert.True(editor.MargeTable(ref destination, source, 3));
            Assert.Equal(new[] { "1", "2", "3", "9", "" }, Column(destination, 3));
            Assert.Equal(new[] { "a", "B", "c", "z", "blank" }, Column(destination, 4));
            // The updated record keeps its copies; an unchanged record (key 3) is not listed.
            Assert.Equal("4", destination.Rows[1][2]);
            Assert.Equal(new List<int> { 1, 3, 4 }, editor.MargeIndexList);
            Assert.Equal(false, destination.Rows[3][0]);

            // The key must be a data column within both tables.
            Assert.False(editor.MargeTable(ref destination, source, 1));
            Assert.Empty(editor.MargeIndexList);
        }

        private const string Companies = "氏名,会社";

        [Fact]
        public void DataViewItemShowsTheRecordsAndHidesThemAgain()
        {
            ViewTests.OnNewCard((form, host) =>
            {
                ImageFrameWindow window = OpenData(form, WriteCsv(Companies, "山田 太郎,ABC商事", "鈴木 花子,XYZ工業"));
                ToolStripMenuItem item = DocumentTests.Field<ToolStripMenuItem>(form, "dataViewToolStripMenuItem");
                try
                {
                    DocumentTests.Call(form, "dataViewToolStripMenuItem_Click", form, EventArgs.Empty);
                    Assert.True(window.Visible);
                    Assert.True(item.Checked);
                    Assert.Equal("鈴木 花子", Convert.ToString(window.GridView.Rows[1].Cells[window.GridView.OffsetColumns].Value));

                    DocumentTests.Call(form, "dataViewToolStripMenuItem_Click", form, EventArgs.Empty);
                    Assert.False(window.Visible);
                    Assert.False(item.Checked);
                }
                finally
                {
                    window.Hide();
                }
            });
        }

        [Fact]
        public void QueryKeepsOnlyTheMatchingRecordsAndClearingItRestoresThem()
        {
            ViewTests.OnNewCard((form, host) =>
            {
                ImageFrameWindow window = OpenData(form, WriteCsv(Companies, "山田 太郎,ABC商事", "鈴木 花子,XYZ工業", "佐藤 一郎,abc建設"));
                DocumentTests.Call(window, "SetQueryColumns");
                DataGridView query = DocumentTests.Field<DataGridView>(window, "queryDataGridView");
                // 会社 contains "ABC", case-sensitive; the user answers OK to running it unsaved.
                query.Rows[0].Cells[0].Value = "会社";
                query.Rows[0].Cells[2].Value = "～を含む";
                query.Rows[0].Cells[3].Value = "ABC";
                query.Rows[0].Cells[4].Value = "区別する";
                typeof(ImageFrameWindow).GetField("SetChangeFlag", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(window, false);
                DocumentTests.Call(window, "queryStart_Click", window, EventArgs.Empty);

                int offset = window.GridView.OffsetColumns;
                Assert.True(window.QueryExecute);
                Assert.Equal(new[] { "山田 太郎" }, Column(window.GridView.Table, offset));

                // 抽出解除 brings the other records back.
                window.ReloadDB_Click(window, EventArgs.Empty);
                Assert.False(window.QueryExecute);
                Assert.Equal(new[] { "山田 太郎", "鈴木 花子", "佐藤 一郎" }, Column(window.GridView.Table, offset));
            });
        }

        [Fact]
        public void ChoosingASavedQueryInTheQueryFormKeepsItsName()
        {
            DataTable table = Table(new[] { "山田 太郎", "ABC商事" });
            table.Columns[3].Caption = "氏名";
            EvvoDex.Template.Printing.CustomSettingInfo info = new EvvoDex.Template.Printing.CustomSettingInfo();
            Query saved = new Query();
            saved.Name = "山田";
            saved.Condition.Add(new QueryCondition { TargetColumns = "氏名", ConditionIndex = 1, ConditionKindIndex = 1, Word = "山田", CaseSensitivity = "区別する" });
            info.QueryCol.QueryList.Add(saved);
            DataQueryForm form = new DataQueryForm(table, info);
            DocumentTests.Call(form, "DataQueryForm_Load", form, EventArgs.Empty);
            ComboBox names = DocumentTests.Field<ComboBox>(form, "queryNameComboBox");
            names.SelectedItem = "山田";
            Assert.Equal("山田", names.Text);
            Assert.Equal("山田", DocumentTests.Field<DataGridView>(form, "queryDataGridView")[3, 0].Value);
        }

        [Fact]
        public void FindFromTheRecordMenuMovesToTheNextCellHoldingTheWord()
        {
            ViewTests.OnNewCard((form, host) =>
            {
                ImageFrameWindow window = OpenData(form, WriteCsv(Companies, "山田 太郎,ABC商事", "鈴木 花子,XYZ工業", "佐藤 一郎,XYZ建設"));
                List<int> found = new List<int>();
                FrameDataFind shown = null;
                Answer<FrameDataFind>(find =>
                {
                    shown = find;
                    DocumentTests.Field<ComboBox>(find, "comboBoxFindText").Text = "XYZ";
                    DocumentTests.Call(find, "buttonToForward_Click", find, EventArgs.Empty);
                    found.Add(window.GridView.CurrentCell.RowIndex);
                    found.Add(window.GridView.CurrentCell.ColumnIndex);
                    DocumentTests.Call(find, "buttonToForward_Click", find, EventArgs.Empty);
                    found.Add(window.GridView.CurrentCell.RowIndex);
                    DocumentTests.Field<Button>(find, "buttonClose").PerformClick();
                }, () => DocumentTests.Call(window, "findToolStripMenuItem_Click", window, EventArgs.Empty));
                Assert.Equal(new List<int> { 1, window.GridView.OffsetColumns + 1, 2 }, found);
                // 閉じる closed the dialog and the menu item returned.
                Assert.False(shown.Visible);
            });
        }

        [Fact]
        public void UpdatingALinkRereadsItsChangedFileAndReleasesItWhenTheFileIsGone()
        {
            bool reference = UserSettings.Current.ReferenceDBSetting;
            try
            {
                ViewTests.OnNewCard((form, host) =>
                {
                    DataFrame frame = PrintTests.BoundCard(form, host, Companies, "山田 太郎,ABC商事", "鈴木 花子,XYZ工業");
                    ImageFrameWindow window = DocumentTests.Field<ImageFrameWindow>(form, "_dataWindow");
                    Document document = DocumentTests.Field<Document>(form, "_document");
                    string path = document.FrameDataFullPath;
                    // An external link (外部参照); the file is changed and a record added outside the program.
                    UserSettings.Current.ReferenceDBSetting = false;
                    File.WriteAllText(path, string.Join("\r\n", Companies, "山田 一郎,ABC商事", "鈴木 花子,XYZ工業", "佐藤 次郎,DEF産業") + "\r\n", Encoding.GetEncoding(932));
                    DocumentTests.Call(form, "updateDBToolStripMenuItem_Click", form, EventArgs.Empty);
                    Assert.Equal(new[] { "山田 一郎", "鈴木 花子", "佐藤 次郎" }, Column(window.GridView.Table, window.GridView.OffsetColumns));
                    Assert.Equal(path, document.FrameDataFullPath);
                    TextPartsTests.Paint(host.ViewControl);
                    Assert.Equal("山田 一郎", frame.Text);

                    File.Delete(path);
                    DocumentTests.Call(form, "updateDBToolStripMenuItem_Click", form, EventArgs.Empty);
                    Assert.Equal(0, window.GridView.Table.Rows.Count);
                    Assert.Equal(string.Empty, document.FrameDataFullPath);
                    Assert.Equal(ExternalDatabase.DbKinds.Nothing, document.ExternalDatabase.DbKind);
                });
            }
            finally
            {
                UserSettings.Current.ReferenceDBSetting = reference;
            }
        }

        /// <summary>
        /// Runs action; the first dialog of type T that it shows is answered by answer while its
        /// modal loop runs.
        /// </summary>
        internal static void Answer<T>(Action<T> answer, Action action) where T : Form
        {
            Answer(form => form is T, form => answer((T)form), action);
        }

        /// <summary>Runs action; each message box that it shows is answered with result.</summary>
        internal static void AnswerMessages(DialogResult result, Action action)
        {
            Answer(form => form.GetType().Name == "MessageBoxForm", form => form.DialogResult = result, action, true);
        }

        internal static void Answer(Func<Form, bool> match, Action<Form> answer, Action action, bool every = false)
        {
            using (Timer timer = new Timer { Interval = 50 })
            {
                timer.Tick += (sender, e) =>
                {
                    foreach (Form open in Application.OpenForms)
                    {
                        if (open.Visible && match(open))
                        {
                            timer.Enabled = every;
                            answer(open);
                            return;
                        }
                    }
                };
                timer.Start();
                action();
            }
        }

        [Fact]
        public void CsvImportFromTheDatabaseMenuAsksWhetherToShowTheDataWindow()
        {
            ViewTests.OnNewCard((form, host) =>
            {
                string path = WriteCsv(Companies, "山田 太郎,ABC商事", "鈴木 花子,XYZ工業");
                List<string> messages = new List<string>();
                // データベース > インポート: the CSV file given in the database dialog, then the messages that follow.
                Answer(open => open.GetType().Name == "MessageBoxForm", box =>
                {
                    messages.Add((string)box.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(box));
                    box.DialogResult = DialogResult.No;
                }, () =>
                {
                    Answer<SelectExDBForm>(dialog =>
                    {
                        DocumentTests.Field<TextBox>(dialog, "fileTextBox").Text = path;
                        DocumentTests.Call(dialog, "okButton_Click", dialog, EventArgs.Empty);
                    }, () => DocumentTests.Call(form, "registViewToolStripMenuItem_Click", form, EventArgs.Empty));
                    TextPartsTests.Pump();
                }, true);
                Assert.Equal(2, DocumentTests.Field<ImageFrameWindow>(form, "_dataWindow").GridView.Table.Rows.Count);
                Assert.Equal(new List<string> { "インポートが完了しました。\r\nデータベース画面を表示しますか？" }, messages);

                // Moving to another record of the imported table moves the view's label position.
                DocumentTests.Field<FrameTable>(form, "_frameTable").RowIndex = 1;
                Assert.Equal(1, DocumentTests.Field<EvvoDex.Template.Tools.ToolManager>(form, "_toolManager").SelectionLabelPos);
            });
        }

        [Fact]
        public void ColoursInsertedByValueGiveEachValueItsColour()
        {
            ViewTests.OnNewCard((form, host) =>
            {
                OpenData(form, WriteCsv(Companies, "山田 太郎,ABC商事", "鈴木 花子,XYZ工業"));
                // Database > 差込色の設定: table A takes 会社, "XYZ工業" is red and any other value blue.
                Answer<InsertionColorDialog>(dialog =>
                {
                    DocumentTests.Field<ComboBox>(dialog, "fieldComboBox").SelectedItem = "会社";
                    DataGridView grid = DocumentTests.Field<DataGridView>(dialog, "colorGrid");
                    grid.Rows[0].Cells[1].Value = "XYZ工業";
                    grid.Rows[0].Cells[2].Style.BackColor = System.Drawing.Color.Red;
                    DocumentTests.Field<Button>(dialog, "defaultColorButton").BackColor = System.Drawing.Color.Blue;
                    DocumentTests.Call(dialog, "okButton_Click", dialog, EventArgs.Empty);
                }, () => DocumentTests.Call(form, "insertColorToolStripMenuItem_Click", form, EventArgs.Empty));

                Document document = DocumentTests.Field<Document>(form, "_document");
                Assert.True(document.IsModified);
                Assert.Equal("会社", document.ColorTables.ColorTable[0].Field);

                // A text coloured from table A is drawn in the colour of the value it shows.
                EvvoDex.Template.CftDrawing.Fx20.Drawing drawing = (EvvoDex.Template.CftDrawing.Fx20.Drawing)EvvoDex.Core.Common.Drawing.Instance;
                Func<string, int> colour = text =>
                {
                    EvvoDex.Core.Common.Brush brush = new EvvoDex.Core.Common.SolidBrush { IsColorTable = true, ColorTableSet = 0 };
                    drawing.ColorTableInsert(ref brush, text);
                    return ((EvvoDex.Core.Common.SolidBrush)brush).Color.ToArgb();
                };
                Assert.Equal(System.Drawing.Color.Red.ToArgb(), colour("XYZ工業"));
                Assert.Equal(System.Drawing.Color.Blue.ToArgb(), colour("ABC商事"));
            });
        }

        [Fact]
        public void ConvertingALinkToInnerDataKeepsTheRecordsAndDeletingThemEmptiesTheWindow()
        {
            bool reference = UserSettings.Current.ReferenceDBSetting;
            try
            {
                ViewTests.OnNewCard((form, host) =>
                {
                    ImageFrameWindow window = OpenData(form, WriteCsv(Companies, "山田 太郎,ABC商事", "鈴木 花子,XYZ工業"));
                    Document document = DocumentTests.Field<Document>(form, "_document");
                    UserSettings.Current.ReferenceDBSetting = false;

                    // Database > 内部データベースに変換, confirmed.
                    AnswerMessages(DialogResult.OK, () => DocumentTests.Call(form, "toInnerDBToolStripMenuItem_Click", form, EventArgs.Empty));
                    Assert.True(UserSettings.Current.ReferenceDBSetting);
                    Assert.Equal(DBLink.INNER.ToString(), document.DbLinkType);
                    Assert.True(document.IsModified);
                    Assert.Equal(2, window.GridView.Table.Rows.Count);

                    // Database > データベース削除, confirmed.
                    AnswerMessages(DialogResult.OK, () => DocumentTests.Call(form, "registCancelToolStripMenuItem_Click", form, EventArgs.Empty));
                    Assert.Equal(0, window.GridView.Table.Rows.Count);
                    Assert.Empty(window.ColmunsName);
                    Assert.Equal(ExternalDatabase.DbKinds.Nothing, document.ExternalDatabase.DbKind);
                });
            }
            finally
            {
                UserSettings.Current.ReferenceDBSetting = reference;
            }
        }

        /// <summary>
        /// Database > Import of an Access file after the dialog's OK (OutDbConection): the table is read
        /// through ODBC (.ci/run registers odbc-mdbtools as the Access driver) into the data window.
        /// </summary>
        [Fact]
        public void AccessTableIsReadThroughOdbcIntoTheDataWindow()
        {
            ViewTests.OnNewCard((form, host) =>
            {
                ExternalDatabase database = new ExternalDatabase();
                database.DbKind = ExternalDatabase.DbKinds.Access;
                database.DatabaseName = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Data", "customers.mdb");
                database.TableName = "顧客";
                DocumentTests.Field<Document>(form, "_document").ExternalDatabase = database;

                DocumentTests.Call(form, "OutDbConection");
                // The message the worker would show afterwards; cleared so that no message box opens.
                string message = EvvoDex.Template.Common.AppShareCommand.thEndMessage;
                EvvoDex.Template.Common.AppShareCommand.thEndMessage = string.Empty;
                Assert.Equal(string.Empty, message);

                ImageFrameWindow window = DocumentTests.Field<ImageFrameWindow>(form, "_dataWindow");
                Assert.True(window.BDBOpen);
                DataTable table = window.GridView.Table;
                int offset = window.GridView.OffsetColumns;
                Assert.Equal(new[] { "u01", "u02", "u03" }, Column(table, offset));
                Assert.Equal(new[] { "山田 太郎", "鈴木 花子", "佐藤 一郎" }, Column(table, offset + 1));
                Assert.Equal(new[] { "ABC商事", "XYZ工業", "" }, Column(table, offset + 2));
                Assert.Equal(new[] { "41", "35", "28" }, Column(table, offset + 3));

                // Moving to another record of the imported table moves the view's label position.
                DocumentTests.Field<FrameTable>(form, "_frameTable").RowIndex = 2;
                Assert.Equal(2, DocumentTests.Field<EvvoDex.Template.Tools.ToolManager>(form, "_toolManager").SelectionLabelPos);
            });
        }
    }
}
