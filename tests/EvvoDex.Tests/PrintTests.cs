/*
 * Exercises MainForm's print, preview and print history paths on a card whose text frame is bound
 * to a CSV column, built by BoundCard. WithDialogs swaps CardPrintManager's private static
 * DialogRunner by reflection, so every print manager dialog goes to a callback that returns its
 * result, and puts the old runner back in a finally block. Print installs a BitmapPrintController
 * so printed pages collect as bitmaps, which DarkPixels and Same inspect by sampling every second
 * pixel. WithSavedHistory snapshots the user's history file and restores or deletes it afterwards,
 * and SavedHistory reads entries back from that file.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using EvvoDex.Core.Parts.Frames;
using EvvoDex.Template;
using EvvoDex.Template.Common;
using EvvoDex.Template.Database;
using EvvoDex.Template.Documents;
using EvvoDex.Template.Parts;
using EvvoDex.Template.Printing;
using EvvoDex.Template.Tools;
using Xunit;

namespace EvvoDex.Tests
{
    /// <summary>
    /// Print preview and print of a card whose text is bound to a CSV
    /// column, run through MainForm's print paths with the dialogs answered in code (never shown) and
    /// the pages drawn onto bitmaps instead of a printer; the print history's record fields, export and
    /// clear, with their dialogs answered while shown.
    /// </summary>
    [Collection("License")]
    public class PrintTests
    {
        /// <summary>The CSV loaded into the data window, and a text frame bound to its first column.</summary>
        internal static DataFrame BoundCard(MainForm form, ViewHost host, params string[] lines)
        {
            // The first line passed in is the CSV header; the data window's table is what the
            // bound frame later reads from.
            ImageFrameWindow window = DataWindowTests.OpenData(form, DataWindowTests.WriteCsv(lines));

            ViewTests.Click(form, "menuImportText");
            ViewTests.Drag(host.ViewControl, new PointF(5, 5), new PointF(80, 40));
            ToolManager manager = DocumentTests.Field<ToolManager>(form, "_toolManager");
            // The text tool must have inserted exactly one DataFrame, the one that is then bound.
            DataFrame frame = Assert.IsType<DataFrame>(Assert.Single(manager.PartsList));
            // 文字の挿入は固定の文字（空）で作られます。プロパティの「差し込み」と同じく列のデータを表示させます。
            ((FieldText)frame.InternalParts).DataType = DataTypes.Variable;
            // The frame is given the window table's Clone() result, and ColumnName must match a
            // header caption, here 氏名.
            frame.FrameTable = window.Table.Clone();
            frame.ColumnName = "氏名";
            TextPartsTests.Pump();
            return frame;
        }

        /// <summary>Runs the action with the print manager's dialogs answered by the given function.</summary>
        private static void WithDialogs(Func<Form, DialogResult> runner, Action action)
        {
            // DialogRunner is static, so the swap reaches every print manager until restored; the
            // finally block restores it even when action throws, so later tests do not get this
            // runner.
            FieldInfo field = typeof(CardPrintManager).GetField("DialogRunner", BindingFlags.Static | BindingFlags.NonPublic);
            object old = field.GetValue(null);
            field.SetValue(null, runner);
            try
            {
                action();
            }
            finally
            {
                field.SetValue(null, old);
            }
        }

        /// <summary>
        /// Counts sampled pixels whose R+G+B is under 300 (of 765), checking every second row and
        /// column, so a count of N stands for roughly 4N dark pixels; alpha is ignored, so a
        /// transparent pixel with zero colour channels counts as dark.
        /// </summary>
        private static int DarkPixels(Bitmap bitmap)
        {
            int count = 0;
            for (int y = 0; y < bitmap.Height; y += 2)
                for (int x = 0; x < bitmap.Width; x += 2)
                {
                    Color c = bitmap.GetPixel(x, y);
                    if (c.R + c.G + c.B < 300)
                        count++;
                }
            return count;
        }

        /// <summary>
        /// Different sizes return false before any pixel is read; otherwise only pixels at even x
        /// and even y are compared, and the first difference returns false.
        /// </summary>
        private static bool Same(Bitmap a, Bitmap b)
        {
            if (a.Size != b.Size)
                return false;
            for (int y = 0; y < a.Height; y += 2)
                for (int x = 0; x < a.Width; x += 2)
                    if (a.GetPixel(x, y) != b.GetPixel(x, y))
                        return false;
            return true;
        }

        [Fact]
        public void ARoundedLabelClipsWhatIsPrintedOnItToItsRoundedShape()
        {
            RealRenderer.Use(() =>
            {
                Page page = new Page();
                SheetLabel label = new SheetLabel();
                label.Style = (int)FormStyle.RoundRect;
                label.Width = 40;
                label.Length = 20;
                label.Radius = 5;
                using (Bitmap bitmap = new Bitmap(100, 100))
                using (Graphics g = Graphics.FromImage(bitmap))
                {
                    // ClipLabelArea is private and called by reflection with the label's origin at
                    // (10,10), so the 40x20 label spans (10,10) to (50,30) with 5-unit corner
                    // arcs.
                    DocumentTests.Call(page, "ClipLabelArea", g, label, new EvvoDex.Core.Common.PointD(10, 10));
                    Assert.True(g.IsVisible(30, 20));
                    Assert.True(g.IsVisible(30, 10.5f));
                    // (30,20) is the centre and (30,10.5) lies on the straight top edge, both
                    // inside; (10.5,10.5) is about 6.4 units from the corner arc's centre (15,15),
                    // beyond its radius 5, so it is clipped away.
                    Assert.False(g.IsVisible(10.5f, 10.5f));
                }
            });
        }

        [Fact]
        public void PrintFromTheDataWindowTakesACopyCountTypedJustBefore()
        {
            ViewTests.OnNewCard((form, host) =>
            {
                BoundCard(form, host, "氏名,会社", "山田 太郎,ABC商事", "鈴木 花子,XYZ工業");
                ImageFrameWindow window = DocumentTests.Field<ImageFrameWindow>(form, "_dataWindow");
                DataGridView grid = window.GridView;
                grid.CreateControl();
                // The copies column is used only with this box checked; column 0 of the first row
                // is then set true.
                DocumentTests.Field<CheckBox>(window, "setCopiesCheckBox").Checked = true;
                grid[0, 0].Value = true;
                // The first record's copy count typed, still in its edit when 印刷 is chosen.
                grid.CurrentCell = grid[2, 0];
                grid.BeginEdit(true);
                grid.EditingControl.Text = "2";
                // NotifyCurrentCellDirty marks the cell as changed while its edit stays open and
                // uncommitted, the state the print click has to cope with.
                grid.NotifyCurrentCellDirty(true);
                bool dialogShown = false;
                // The runner records that a print manager dialog was reached and cancels it;
                // message boxes are answered OK, so the assertion holds only if printing got as
                // far as that dialog.
                WithDialogs(dialog => { dialogShown = true; return DialogResult.Cancel; },
                    () => DataWindowTests.AnswerMessages(DialogResult.OK, () => DocumentTests.Call(window, "printToolStripMenuItem_Click", window, EventArgs.Empty)));
                Assert.True(dialogShown);
            });
        }

        [Fact]
        public void PreviewFromThePrintDialogDrawsOnePagePerRecordWithItsValue()
        {
            ViewTests.OnNewCard((form, host) =>
            {
                DataFrame frame = BoundCard(form, host, "氏名,会社", "山田 太郎,ABC商事", "鈴木 花子,XYZ工業");
                LabelPrintManager manager = DocumentTests.Field<LabelPrintManager>(form, "_printManager");
                List<Bitmap> pages = new List<Bitmap>();
                List<int> records = new List<int>();
                // File > Print, and the print dialog's プレビュー button.
                WithDialogs(dialog =>
                {
                    PrintDialogEX print = dialog as PrintDialogEX;
                    if (print != null)
                    {
                        DocumentTests.Call(print, "previewButton_Click", print, EventArgs.Empty);
                        return print.DialogResult;
                    }
                    PrintPreviewDialogEX preview = Assert.IsType<PrintPreviewDialogEX>(dialog);
                    foreach (Bitmap page in preview.Pages)
                        pages.Add(new Bitmap(page));
                    foreach (CardPrintManager.JobPage job in manager.JobPages)
                        records.Add(job.RecordIndex);
                    return DialogResult.Cancel;
                }, () => DocumentTests.Call(form, "OnFilePrint", new PrintMaterial()));

                // Two data records give two pages, with record indexes 0 and 1 in order.
                Assert.Equal(2, pages.Count);
                Assert.Equal(new[] { 0, 1 }, records);
                Assert.True(DarkPixels(pages[0]) > 20, "the first record's text is drawn");
                Assert.True(DarkPixels(pages[1]) > 20, "the second record's text is drawn");
                Assert.False(Same(pages[0], pages[1]), "each page shows its own record");

                // A record's page from the main window's preview is the same picture as that record's
                // page in the dialog's preview.
                Bitmap single = null;
                WithDialogs(dialog =>
                {
                    single = new Bitmap(Assert.Single(((PrintPreviewDialogEX)dialog).Pages));
                    return DialogResult.Cancel;
                }, () =>
                {
                    ToolStripNumericUpDown numeric = DocumentTests.Field<ToolStripNumericUpDown>(form, "toolStripNumeric");
                    // The spinner is one-based: 2 picks the second record, so its single preview
                    // page must equal pages[1] from the dialog's preview.
                    numeric.Value = 2;
                    PrintMaterial material = new PrintMaterial();
                    // SetPreviewMaterial fills the material before OnFilePrintPreview uses it.
                    DocumentTests.Call(form, "SetPreviewMaterial", material);
                    DocumentTests.Call(form, "OnFilePrintPreview", material);
                });
                Assert.True(Same(single, pages[1]));
                // After the preview the page shows the record of the spinner again.
                TextPartsTests.Paint(host.ViewControl);
                Assert.Equal("鈴木 花子", frame.Text);
            });
        }

        /// <summary>
        /// OnFilePrint (or the given job that prints) with the print dialog filled in as given and the
        /// pages drawn onto bitmaps.
        /// </summary>
        internal static int Print(MainForm form, int copies, bool collate, string range, Action print = null)
        {
            // Collects printed pages as bitmaps and returns their count. An empty range still
            // overwrites the dialog's record range box, while null leaves the box as it was; when
            // any page prints, the first must show dark text pixels.
            LabelPrintManager manager = DocumentTests.Field<LabelPrintManager>(form, "_printManager");
            CardPrintManager.BitmapPrintController controller = new CardPrintManager.BitmapPrintController();
            manager.PrintController = controller;
            WithDialogs(dialog =>
            {
                PrintDialogEX print = Assert.IsType<PrintDialogEX>(dialog);
                DocumentTests.Field<NumericUpDown>(print, "copiesNumericUpDown").Value = copies;
                DocumentTests.Field<CheckBox>(print, "collateCheckBox").Checked = collate;
                if (range != null)
                    DocumentTests.Field<TextBox>(print, "recordRangeTextBox").Text = range;
                DocumentTests.Call(print, "printButton_Click", print, EventArgs.Empty);
                return print.DialogResult;
            }, print ?? (() => DocumentTests.Call(form, "OnFilePrint", new PrintMaterial())));
            Assert.True(controller.Pages.Count == 0 || DarkPixels(controller.Pages[0]) > 20, "the record's text is printed");
            return controller.Pages.Count;
        }

        /// <summary>Runs the action and puts the user's print history file back as it was after it.</summary>
        private static void WithSavedHistory(MainForm form, Action<string> action)
        {
            string path = DocumentTests.Field<CommonSetting>(form, "commonSetting").HistoryFilePath;
            // saved is null when there was no history file; then any file the action creates is
            // deleted afterwards.
            byte[] saved = File.Exists(path) ? File.ReadAllBytes(path) : null;
            try
            {
                action(path);
            }
            finally
            {
                if (saved != null)
                    File.WriteAllBytes(path, saved);
                else if (File.Exists(path))
                    File.Delete(path);
            }
        }

        /// <summary>The entries that the history file holds now.</summary>
        private static List<HistoryParts> SavedHistory(MainForm form)
        {
            // Reads the history back from the file named by the form's settings, not from the
            // form's history in memory, so the entries seen are the ones written.
            PrintHistoryIO io = new PrintHistoryIO();
            io.Setting = DocumentTests.Field<CommonSetting>(form, "commonSetting");
            return io.Deserialize(string.Empty).HistoryViewCollection;
        }

        [Fact]
        public void RecordFieldsChosenForTheHistoryAreLoggedWithEachPrintedRecord()
        {
            ViewTests.OnNewCard((form, host) => WithSavedHistory(form, path =>
            {
                BoundCard(form, host, "氏名,会社,電話", "山田 太郎,ABC商事,03-1111", "鈴木 花子,XYZ工業,06-2222");
                // Print history > record information: 会社 and 氏名 are checked (the list keeps the database order).
                DataWindowTests.Answer<HistoryRecordColumn>(dialog =>
                {
                    CheckedListBox list = DocumentTests.Field<CheckedListBox>(dialog, "columnCheckedListBox");
                    list.SetItemChecked(list.Items.IndexOf("会社"), true);
                    list.SetItemChecked(list.Items.IndexOf("氏名"), true);
                    DocumentTests.Call(dialog, "okButton_Click", dialog, EventArgs.Empty);
                }, () => DocumentTests.Call(form, "recordInfoToolStripMenuItem_Click", form, EventArgs.Empty));
                Document document = DocumentTests.Field<Document>(form, "_document");
                // Although 会社 was checked before 氏名, the stored order follows the CSV columns.
                Assert.Equal(new[] { "氏名", "会社" }, document.RecordInfoArray);
                // Choosing history fields marks the document as modified.
                Assert.True(document.IsModified);

                // An empty range prints every record, one page each: two pages for two records.
                Assert.Equal(2, Print(form, 1, true, string.Empty));
                List<HistoryParts> history = SavedHistory(form);
                // Only the last two entries belong to this print, since the history file may
                // already hold older ones; RecordNo is one-based, so 1 and 2.
                HistoryParts first = history[history.Count - 2], second = history[history.Count - 1];
                Assert.Equal(new[] { 1, 2 }, new[] { first.RecordNo, second.RecordNo });
                // RecordInfo follows RecordInfoArray, so index 0 holds the 氏名 value and index 1
                // the 会社 value.
                Assert.Equal(new[] { "山田 太郎", "ABC商事" }, new[] { first.RecordInfo[0], first.RecordInfo[1] });
                Assert.Equal(new[] { "鈴木 花子", "XYZ工業" }, new[] { second.RecordInfo[0], second.RecordInfo[1] });
            }));
        }

        [Fact]
        public void PrintHistoryIsExportedToTheChosenCsvAndThenCleared()
        {
            ViewTests.OnNewCard((form, host) => WithSavedHistory(form, path =>
            {
                BoundCard(form, host, "氏名,会社", "山田 太郎,ABC商事", "鈴木 花子,XYZ工業");
                // Range "2" prints only the second record, so one page.
                Assert.Equal(1, Print(form, 1, true, "2"));
                List<HistoryParts> saved = SavedHistory(form);
                HistoryParts printed = saved[saved.Count - 1];
                Assert.Equal(DocumentTests.Field<Document>(form, "_document").FrameDataFullPath, printed.DbPath);
                Assert.EndsWith("data.csv", printed.DbPath);

                // Print history > export: the file name is typed into Mono's save dialog (a DialogForm) and saved.
                string csv = Path.Combine(Path.GetTempPath(), "evvodex-history-" + Guid.NewGuid().ToString("N") + ".csv");
                DataWindowTests.Answer(dialog => dialog.GetType().Name == "DialogForm", dialog =>
                {
                    // The save dialog's form leads back to its FileDialog through the private
                    // owner field; the path is typed into its private fileNameComboBox and
                    // OnClickOpenSaveButton is invoked, as pressing Save does.
                    FileDialog save = (FileDialog)dialog.GetType().GetField("owner", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(dialog);
                    ((ComboBox)typeof(FileDialog).GetField("fileNameComboBox", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(save)).Text = csv;
                    typeof(FileDialog).GetMethod("OnClickOpenSaveButton", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(save, new object[] { save, EventArgs.Empty });
                }, () => DocumentTests.Call(form, "outputHistoryToolStripMenuItem_Click", form, EventArgs.Empty));
                // The CSV is written on a thread-pool thread; SaveEnd turns true when it is done.
                PrintHistoryIO io = DocumentTests.Field<PrintHistoryIO>(form, "historyIO");
                // Polls at most 200 times with 50 ms sleeps, about 10 seconds, until the file
                // exists and SaveEnd is true; if time runs out, the read below fails the test.
                for (int i = 0; i < 200 && !(File.Exists(csv) && io.SaveEnd); i++)
                    System.Threading.Thread.Sleep(50);
                // The export is read with code page 932.
                string text = File.ReadAllText(csv, Encoding.GetEncoding(932));
                File.Delete(csv);
                Assert.StartsWith("印刷開始時間, ドキュメント名", text);
                // The expected row is built from the saved entry's own values with the literal
                // fields "1" and "2" between them, so it matches whatever time the print started.
                Assert.Contains(string.Format("\"{0}\",\"{1}\",\"{2}\",\"{3}\",\"1\",\"{4}\",\"2\",", printed.StartTime, printed.DocName,
                    printed.PrinterName, printed.FormName, printed.DbPath), text);

                // Print history > clear, answered OK: the history file and the history in memory are gone.
                DataWindowTests.AnswerMessages(DialogResult.OK, () => DocumentTests.Call(form, "clearHistoryToolStripMenuItem_Click", form, EventArgs.Empty));
                // Clearing, answered OK, must delete the history file and empty both in-memory
                // collections.
                Assert.False(File.Exists(path));
                PrintHistory history = DocumentTests.Field<PrintHistory>(form, "history");
                Assert.Empty(history.HistoryAdderCollection);
                Assert.Empty(history.HistoryViewCollection);
            }));
        }

        [Fact]
        public void CopiesAndTheRecordRangeOfThePrintDialogGiveThePageCountAndEachPageAddsHistory()
        {
            ViewTests.OnNewCard((form, host) =>
            {
                BoundCard(form, host, "氏名,会社", "山田 太郎,ABC商事", "鈴木 花子,XYZ工業", "佐藤 一郎,DEF産業");
                LabelPrintManager manager = DocumentTests.Field<LabelPrintManager>(form, "_printManager");
                // No range: 3 records, 3 pages. "1,3": 2 pages. Range "2-3" with 3 copies: 2 × 3 =
                // 6 pages. Range "1-3" with 2 uncollated copies: 3 × 2 = 6 pages.
                Assert.Equal(3, Print(form, 1, true, string.Empty));
                Assert.Equal(2, Print(form, 1, true, "1,3"));
                Assert.Equal(6, Print(form, 3, true, "2-3"));
                Assert.Equal(6, Print(form, 2, false, "1-3"));

                // Record order of an uncollated print: every page is repeated before the next one.
                int[] order = new int[manager.JobPages.Count];
                for (int i = 0; i < order.Length; i++)
                    order[i] = manager.JobPages[i].RecordIndex;
                Assert.Equal(new[] { 0, 0, 1, 1, 2, 2 }, order);

                // Printed pages reached the print history file, one entry per page with the record number.
                PrintHistoryIO io = new PrintHistoryIO();
                io.Setting = DocumentTests.Field<CommonSetting>(form, "commonSetting");
                PrintHistory saved = io.Deserialize(string.Empty);
                Assert.NotNull(saved);
                // This test's four prints add 3 + 2 + 6 + 6 = 17 pages, and the file may already
                // hold older entries, hence a lower bound.
                Assert.True(saved.HistoryViewCollection.Count >= 17);
                HistoryParts last = saved.HistoryViewCollection[saved.HistoryViewCollection.Count - 1];
                // The last page of the uncollated print is record index 2, logged as record number
                // 3.
                Assert.Equal(3, last.RecordNo);
            });
        }
    }
}
