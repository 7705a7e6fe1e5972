/*
 * Tests for the document file code and MainForm's form and document handling. A sample card
 * document is saved through Files and loaded back in the binary and the SOAP formats. Files that
 * hold no document, or that were saved by another edition, must be refused with a message.
 * MainForm's private tab, menu and document-list handlers are reached through Call and Field.
 * WithCard sets the edition field and the file-format setting for one action and puts both back
 * afterwards. Every test runs inside WithCard or ViewTests.OnNewCard, and tests that write files
 * delete their own temporary directory in a finally block.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using EvvoDex.Core.Common;
using EvvoDex.Core.Parts;
using EvvoDex.Core.Parts.Text;
using EvvoDex.Template;
using EvvoDex.Template.Documents;
using EvvoDex.Template.FileConverters;
using Xunit;
using Binder = EvvoDex.Template.Documents.Binder;
using Rectangle = EvvoDex.Core.Parts.Figures.Rectangle;

namespace EvvoDex.Tests
{
    /// <summary>
    /// Documents saved and opened through Files (the calls OnFileSave/OpenDocumentFile make), in
    /// the binary and the SOAP format that Settings.Document_FileFormat chooses; a file that is
    /// not a document; and the form (tab) jobs of MainForm.
    /// </summary>
    [Collection("License")]
    public class DocumentTests
    {
        /// <summary>
        /// The settings class of the template assembly is found by its full name and its static
        /// Default property is read. This lets the Document_FileFormat setting be read and written
        /// by key without naming that type.
        /// </summary>
        private static ApplicationSettingsBase AppSettings
        {
            get
            {
                Type type = typeof(Files).Assembly.GetType("EvvoDex.Template.Properties.Settings");
                return (ApplicationSettingsBase)type.GetProperty("Default", BindingFlags.Public | BindingFlags.Static).GetValue(null, null);
            }
        }

        /// <summary>Program.pType (internal): the edition SetProduct chooses.</summary>
        internal static PRODUCT_TYPE ProductType
        {
            // pType is a static field, so GetValue and SetValue take null as their target. The
            // boxed value is cast to and from PRODUCT_TYPE.
            get { return (PRODUCT_TYPE)ProgramType.GetField("pType").GetValue(null); }
            set { ProgramType.GetField("pType").SetValue(null, value); }
        }

        private static Type ProgramType
        {
            get { return typeof(Files).Assembly.GetType("EvvoDex.Template.Program"); }
        }

        /// <summary>Runs action as the card edition with the real renderer and the part licences on.</summary>
        internal static void WithCard(FileFormatType format, Action action)
        {
            // Both values are saved before anything is changed. The finally block then restores
            // them even when the action throws, so later tests do not inherit the card edition or
            // the chosen format.
            PRODUCT_TYPE savedType = ProductType;
            object savedFormat = AppSettings["Document_FileFormat"];
            ProductType = PRODUCT_TYPE.CARD_SE;
            AppSettings["Document_FileFormat"] = format;
            try
            {
                // By the time RealRenderer.Use runs the action, the card edition and the requested
                // format are already in place. Files therefore saves and loads with them.
                RealRenderer.Use(action);
            }
            finally
            {
                // The values are restored in the reverse order of setting them.
                AppSettings["Document_FileFormat"] = savedFormat;
                ProductType = savedType;
            }
        }

        private static string TempPath()
        {
            // A GUID in the "N" format (32 hex digits with no hyphens) gives every call its own
            // directory, so tests cannot overwrite each other's files. Callers delete the whole
            // directory afterwards.
            string dir = Path.Combine(Path.GetTempPath(), "evvodex-doc-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            // The file is always named card plus the document extension in lower case. The
            // document-list tests below expect the opened document to be named card.lcd.
            return Path.Combine(dir, "card" + Files.GetDocExtension().ToLowerInvariant());
        }

        /// <summary>
        /// Builds the smallest document that AssertSameForms can check after a round trip. It has
        /// one named page, one label sheet with two locations, and a text and a rectangle with
        /// known bounds.
        /// </summary>
        private static Document MakeDocument()
        {
            Document document = new Document();
            document.Name = "card";
            Page page = new Page();
            page.Name = "表面";
            page.Id = "0";
            document.Pages.Add(page);
            // A sheet of two labels: the labels must come back from the file.
            SheetLabel label = new SheetLabel();
            label.Width = Paper.CardWidth;
            label.Length = Paper.CardLength;
            label.Locations.Add(new PointD(10, 10));
            label.Locations.Add(new PointD(10, 70));
            // The value is kept exactly as the test sets it.
            page.Paper.SurfacesType = 1;
            page.Paper.LabelList = new List<SheetLabel> { label };

            TextBase text = new TextBase();
            text.Text = "山田 太郎";
            text.Bounds = new RectD(10, 12, 40, 8);
            Rectangle rect = new Rectangle();
            rect.Bounds = new RectD(5, 6, 70, 30);
            // The parts go into the first layout, which is the only one AssertSameForms and the
            // later tests read.
            page.LayoutList[0].PartsList.Add(text);
            page.LayoutList[0].PartsList.Add(rect);
            return document;
        }

        /// <summary>
        /// Compares page by page: the name, the layout count, the paper size and the label count,
        /// and that no label came back null. Only the first layout's parts are compared, by type,
        /// bounds and text. Label sizes and locations are not compared.
        /// </summary>
        private static void AssertSameForms(Document expected, Document actual)
        {
            Assert.Equal(expected.Pages.Count, actual.Pages.Count);
            for (int p = 0; p < expected.Pages.Count; p++)
            {
                Assert.Equal(expected.Pages[p].Name, actual.Pages[p].Name);
                Assert.Equal(expected.Pages[p].LayoutList.Count, actual.Pages[p].LayoutList.Count);
                // The precision argument rounds both doubles to 6 decimal places before comparing
                // them. Tiny differences from the stored number format therefore do not fail the
                // test.
                Assert.Equal(expected.Pages[p].Paper.Width, actual.Pages[p].Paper.Width, 6);
                Assert.Equal(expected.Pages[p].Paper.Length, actual.Pages[p].Paper.Length, 6);
                Assert.Equal(expected.Pages[p].Paper.LabelList.Count, actual.Pages[p].Paper.LabelList.Count);
                Assert.DoesNotContain(null, actual.Pages[p].Paper.LabelList);
                PartsCollection want = expected.Pages[p].LayoutList[0].PartsList;
                PartsCollection got = actual.Pages[p].LayoutList[0].PartsList;
                Assert.Equal(want.Count, got.Count);
                for (int i = 0; i < want.Count; i++)
                {
                    // Parts are compared by index, so loading must keep their order as well as
                    // their count.
                    Assert.Equal(want[i].GetType(), got[i].GetType());
                    Assert.Equal(want[i].Bounds.X, got[i].Bounds.X, 6);
                    Assert.Equal(want[i].Bounds.Y, got[i].Bounds.Y, 6);
                    Assert.Equal(want[i].Bounds.Width, got[i].Bounds.Width, 6);
                    Assert.Equal(want[i].Bounds.Height, got[i].Bounds.Height, 6);
                    // Only text parts have their string compared; a rectangle is checked by type
                    // and bounds only.
                    if (want[i] is TextBase)
                    {
                        Assert.Equal(((TextBase)want[i]).Text, ((TextBase)got[i]).Text);
                    }
                }
            }
        }

        /// <summary>
        /// The round trip shared by the binary and the SOAP test. The document is saved, opened
        /// with an empty message, and compared with the one it was made from. The opened document
        /// must carry the file path and start unmodified.
        /// </summary>
        private static void SaveAndOpen(FileFormatType format)
        {
            WithCard(format, () =>
            {
                string path = TempPath();
                try
                {
                    Document document = MakeDocument();
                    Assert.True(Files.SaveDocumentFile(path, document));

                    string message = string.Empty;
                    Document opened = Files.LoadDocumentFile(path, ref message, null);
                    // The message is passed as the failure text, so a refused load shows why it
                    // was refused.
                    Assert.True(opened != null, message);
                    Assert.Equal(string.Empty, message);
                    AssertSameForms(document, opened);
                    Assert.Equal(path, opened.PathName);
                    Assert.False(opened.IsModified);

                    // the parts of the opened document still report their changes to the document
                    opened.Pages[0].LayoutList[0].PartsList.RemoveAt(0);
                    // Removing a part from the opened document must set IsModified. Without this,
                    // edits to a loaded file would not be noticed.
                    Assert.True(opened.IsModified);
                }
                finally
                {
                    // The delete is recursive because TempPath made a directory just for this
                    // file.
                    Directory.Delete(Path.GetDirectoryName(path), true);
                }
            });
        }

        [Fact]
        public void SavedDocumentOpensWithTheSameFormsInBinary()
        {
            SaveAndOpen(FileFormatType.Binary);
        }

        [Fact]
        public void SavedDocumentOpensWithTheSameFormsInSoap()
        {
            // FileFormatType.Text is the SOAP format here.
            SaveAndOpen(FileFormatType.Text);
        }

        [Fact]
        public void BinaryAndSoapFilesDiffer()
        {
            // Only the SOAP file is checked. After any leading whitespace, its text must start
            // with the SOAP envelope element.
            WithCard(FileFormatType.Text, () =>
            {
                string path = TempPath();
                try
                {
                    Assert.True(Files.SaveDocumentFile(path, MakeDocument()));
                    string head = File.ReadAllText(path).TrimStart();
                    Assert.StartsWith("<SOAP-ENV:Envelope", head);
                }
                finally
                {
                    Directory.Delete(Path.GetDirectoryName(path), true);
                }
            });
        }

        /// <summary>
        /// A serializable type that no design contains. Its deserialization constructor sets a
        /// static flag, which lets the test tell whether loading a file created an instance of it.
        /// </summary>
        [Serializable]
        private sealed class NotADesignPart : System.Runtime.Serialization.ISerializable
        {
            /// <summary>
            /// Static so the test can read it after the loader has built and dropped any instance.
            /// The test resets it before each load.
            /// </summary>
            internal static bool Restored;

            public NotADesignPart() { }

            private NotADesignPart(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
            {
                Restored = true;
            }

            public void GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) { }
        }

        [Fact]
        public void FileThatIsNoDocumentIsReportedAndNotOpened()
        {
            WithCard(FileFormatType.Binary, () =>
            {
                string path = TempPath();
                try
                {
                    // Plain text is written under the document extension, so only the content can
                    // show that this is not a document.
                    File.WriteAllText(path, "this is not a card design");
                    string message = string.Empty;
                    Document opened = Files.LoadDocumentFile(path, ref message, null);
                    Assert.Null(opened);
                    // Only the start of the message is fixed; anything may follow it.
                    Assert.StartsWith("このファイルを認識できません。", message);

                    // A file holding an object of a type that no design stores: the type is not restored.
                    using (FileStream stream = File.Create(path))
                    {
                        // A stream that BinaryFormatter itself wrote, so it has a valid binary
                        // header but holds a type no design uses.
                        new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter().Serialize(stream, new NotADesignPart());
                    }
                    NotADesignPart.Restored = false;
                    Assert.Null(Files.LoadDocumentFile(path, ref message, null));
                    Assert.StartsWith("このファイルを認識できません。", message);
                    // The flag staying false shows the private constructor never ran during the
                    // load.
                    Assert.False(NotADesignPart.Restored);
                }
                finally
                {
                    Directory.Delete(Path.GetDirectoryName(path), true);
                }
            });
        }

        /// <summary>
        /// The compatibility check that opening runs: a design saved with the two-part version 1.2 is
        /// as new as 1.2.0.0, so its texts keep their last line break.
        /// </summary>
        [Fact]
        public void ADesignOfATwoPartVersionKeepsItsTextsLastLineBreak()
        {
            ViewTests.OnNewCard((form, host) =>
            {
                // The import-text menu followed by a drag draws one data frame. The next lines
                // take it as the first part of the first layout, with a FieldText inside.
                ViewTests.Click(form, "menuImportText");
                ViewTests.Drag(host.ViewControl, new System.Drawing.PointF(10, 10), new System.Drawing.PointF(40, 20));
                Document document = Field<Document>(form, "_document");
                EvvoDex.Core.Parts.Frames.DataFrame frame = (EvvoDex.Core.Parts.Frames.DataFrame)document.Pages[0].LayoutList[0].PartsList[0];
                EvvoDex.Template.Parts.FieldText text = (EvvoDex.Template.Parts.FieldText)frame.InternalParts;
                text.FixText = "山田" + Environment.NewLine;
                document.ReadingVersion = new Version(1, 2);
                // The line-break subject is added to the document's CManager, and the check is
                // given that same manager.
                document.CManager.AddSubject(new EvvoDex.Template.Common.TextNewLineSubject());
                EvvoDex.Template.Common.ManagingVersion.CompatibilityCheck(document, document.CManager);
                Assert.Equal("山田" + Environment.NewLine, text.FixText);
            });
        }

        [Fact]
        public void DocumentOfAnotherProductIsRefusedByItsHeader()
        {
            string path = null;
            WithCard(FileFormatType.Binary, () =>
            {
                path = TempPath();
                // The file is saved while the edition is LABEL_CREATE_SE, then the edition goes
                // back to CARD_SE before loading. This way the file's header names an edition
                // other than the one loading it. WithCard restores the original edition in any
                // case.
                ProductType = PRODUCT_TYPE.LABEL_CREATE_SE;
                Assert.True(Files.SaveDocumentFile(path, MakeDocument()));
                ProductType = PRODUCT_TYPE.CARD_SE;
                try
                {
                    string message = string.Empty;
                    Assert.Null(Files.LoadDocumentFile(path, ref message, null));
                    // Any non-empty message is accepted; the test fixes only that a reason is
                    // given.
                    Assert.NotEqual(string.Empty, message);
                }
                finally
                {
                    Directory.Delete(Path.GetDirectoryName(path), true);
                }
            });
        }

        /// <summary>
        /// Finds an instance method, public or not, whose parameter types equal the runtime types
        /// of the arguments. Because GetType is called on each argument, none may be null. The
        /// return value is whatever Invoke returns, null for a void method.
        /// </summary>
        internal static object Call(object target, string name, params object[] args)
        {
            MethodInfo method = target.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public, null,
                Array.ConvertAll(args, a => a.GetType()), null);
            return method.Invoke(target, args);
        }

        internal static T Field<T>(object target, string name)
        {
            // Only instance non-public fields declared on the runtime type itself are searched. A
            // private field of a base class is not found by this call.
            return (T)target.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(target);
        }

        /// <summary>
        /// Reads the tab captions in display order, so Assert.Equal can check that the tab list
        /// matches PageNames of the same document item by item.
        /// </summary>
        private static string[] TabTexts(TabControl tabControl)
        {
            string[] texts = new string[tabControl.TabPages.Count];
            for (int i = 0; i < texts.Length; i++)
            {
                texts[i] = tabControl.TabPages[i].Text;
            }
            return texts;
        }

        private static string[] PageNames(Document document)
        {
            string[] names = new string[document.Pages.Count];
            for (int i = 0; i < names.Length; i++)
            {
                names[i] = document.Pages[i].Name;
            }
            return names;
        }

        /// <summary>
        /// File > New, then the form menu: insert, copy (each after the selected tab, selecting the
        /// new one) and delete (the steps FormTabDelete takes after its Yes), with the tab list
        /// following the document's forms. MainForm is not shown (its Shown handler would open the
        /// test host's arguments as files).
        /// </summary>
        [Fact]
        public void InsertCopyAndDeleteFormChangeTheTabList()
        {
            WithCard(FileFormatType.Binary, () =>
            {
                using (MainForm form = new MainForm())
                {
                    TabControl tabControl = Field<TabControl>(form, "tabControl");
                    // OnFileNew starts from a one-form document, so each later count follows from
                    // the step before it: 1, then 2 after inserting, 3 after copying, 2 after
                    // deleting.
                    Call(form, "OnFileNew");
                    Document document = Field<Document>(form, "_document");
                    Assert.Equal(new[] { "表面" }, TabTexts(tabControl));
                    Assert.Equal(TabTexts(tabControl), PageNames(document));

                    Call(form, "FormTabInsert");
                    // The document field is read again after the insert, so the assertions use the
                    // document the form now shows.
                    document = Field<Document>(form, "_document");
                    Assert.Equal(2, tabControl.TabCount);
                    Assert.Equal(1, tabControl.SelectedIndex);
                    Assert.Equal(TabTexts(tabControl), PageNames(document));
                    // An inserted form must get an Id different from the existing one, not a
                    // repeat of it.
                    Assert.NotEqual(document.Pages[0].Id, document.Pages[1].Id);

                    tabControl.SelectedIndex = 0;
                    // With tab 0 selected, the copy lands at index 1 and is selected. The form
                    // inserted earlier moves to index 2.
                    Call(form, "FormTabCopy");
                    Assert.Equal(3, tabControl.TabCount);
                    Assert.Equal(1, tabControl.SelectedIndex);
                    Assert.Equal(TabTexts(tabControl), PageNames(document));
                    // Three names in the set means no two forms share a name after the copy.
                    Assert.Equal(3, new System.Collections.Generic.HashSet<string>(PageNames(document)).Count);
                    // The copy's form reports an edit as a change.
                    int changes = 0;
                    // The handler is added to the copy's first layout only, so exactly one call
                    // proves an edit of the copy is reported.
                    document.Pages[1].LayoutList[0].Changed += (sender, e) => changes++;
                    document.Pages[1].LayoutList[0].PartsList.Add(new EvvoDex.Core.Parts.Figures.Rectangle());
                    Assert.Equal(1, changes);

                    // File > Form > Delete, answered Yes: the selected copy and its form go, and the first
                    // form is selected and shown as 表面.
                    Page copied = document.Pages[1];
                    // AnswerMessages answers the confirmation with Yes while FormTabDelete runs,
                    // so the delete goes ahead.
                    DataWindowTests.AnswerMessages(DialogResult.Yes, () => Call(form, "FormTabDelete"));
                    Assert.Equal(2, tabControl.TabCount);
                    Assert.DoesNotContain(copied, document.Pages);
                    Assert.Equal(0, tabControl.SelectedIndex);
                    Assert.Equal("表面", TabTexts(tabControl)[0]);
                    Assert.NotEqual("表面", TabTexts(tabControl)[1]);
                    Assert.Equal(TabTexts(tabControl), PageNames(document));
                    // After the delete, the tool manager must work on the same view host that is
                    // shown as active.
                    Assert.Same(ViewTests.ActiveViewHost(form), Field<EvvoDex.Template.Tools.ToolManager>(form, "_toolManager").ViewHost);
                }
            });
        }

        private static string[] ComboTexts(ToolStripComboBox combo)
        {
            // Item texts come from ToString in list order, which is the order of the documents in
            // the toolbar list.
            return combo.Items.Cast<object>().Select(item => item.ToString()).ToArray();
        }

        /// <summary>
        /// Two documents in MainForm: a card file (表面 with a text, and 裏面) opened over the new
        /// card, which it replaces as that is untouched, then File > New (無題, current). The binder
        /// of open documents is process-wide, so it is emptied before and after.
        /// </summary>
        private static void WithTwoDocuments(Action<MainForm, ToolStripComboBox, TabControl> action)
        {
            // The binder is a single shared instance, so its list and active path are emptied
            // before the test. Documents from other tests would otherwise appear in the combo.
            Binder binder = Binder.GetInstance();
            binder.DocCollection.Clear();
            binder.ActivePath = string.Empty;
            string path = TempPath();
            // The current directory is saved here and restored in the finally block.
            string directory = Environment.CurrentDirectory;
            try
            {
                ViewTests.OnNewCard((form, host) =>
                {
                    Document card = MakeDocument();
                    // A second page is added before saving, so the opened card has two forms and
                    // can be told apart from the one-form new document.
                    card.Pages.Add(new Page { Name = "裏面", Id = "1" });
                    Assert.True(Files.SaveDocumentFile(path, card));
                    // Opening replaces the untouched new card. File > New then makes the second
                    // document, which becomes current at index 1.
                    Assert.Equal(DocOpenResult.OPENED, Call(form, "OpenDocumentFile", path));
                    Call(form, "OnFileNew");
                    action(form, Field<ToolStripComboBox>(form, "docSelectToolStripComboBox"), Field<TabControl>(form, "tabControl"));
                });
            }
            finally
            {
                binder.DocCollection.Clear();
                binder.ActivePath = string.Empty;
                Environment.CurrentDirectory = directory;
                // The saved path is taken out of the recent-files list, so the test leaves no
                // entry pointing at a deleted file.
                UserSettings.Current.RecentFiles.Remove(path);
                // The open file is made read-only by the program while it is open.
                File.SetAttributes(path, FileAttributes.Normal);
                Directory.Delete(Path.GetDirectoryName(path), true);
            }
        }

        /// <summary>
        /// File > Close on the unmodified new document: no question is asked, the document before
        /// it becomes current and leaves the list; closing the last one makes a new document.
        /// </summary>
        [Fact]
        public void ClosingTheCurrentDocumentShowsTheOtherOneAndTheLastOneIsReplacedByANewDocument()
        {
            WithTwoDocuments((form, combo, tabControl) =>
            {
                Assert.Equal(new[] { "card.lcd", "無題" }, ComboTexts(combo));
                int questions = 0;
                // The close action answers any open window whose type name is MessageBoxForm with
                // Cancel and counts it. A count of zero at the end shows no question was asked.
                Action close = () => DataWindowTests.Answer(open => open.GetType().Name == "MessageBoxForm",
                    open => { questions++; open.DialogResult = DialogResult.Cancel; },
                    () => Call(form, "closeDocumentToolStripMenuItem_Click", form, EventArgs.Empty), true);

                close();
                Assert.Equal(new[] { "card.lcd" }, ComboTexts(combo));
                Assert.Equal(0, combo.SelectedIndex);
                // After the first close, the card document at index 0 is current and its two forms
                // are shown.
                Assert.Equal("card.lcd", Field<Document>(form, "_document").Name);
                Assert.Equal(new[] { "表面", "裏面" }, TabTexts(tabControl));

                close();
                Assert.Equal(new[] { "無題" }, ComboTexts(combo));
                Assert.Equal(new[] { "表面" }, TabTexts(tabControl));
                Assert.Equal(0, questions);
            });
        }

        /// <summary>
        /// Choosing a document in the toolbar's document list (its SelectedIndexChanged handler)
        /// shows that document's forms; the one left keeps its edits and its selected form.
        /// </summary>
        [Fact]
        public void ChoosingADocumentInTheListShowsItsFormsAndKeepsTheOtherOnesEdits()
        {
            WithTwoDocuments((form, combo, tabControl) =>
            {
                Assert.Equal(new[] { "表面" }, TabTexts(tabControl));
                // Index 0 is the card and index 1 the new document, matching the combo order
                // checked in the close test.
                combo.SelectedIndex = 0;
                Document card = Field<Document>(form, "_document");
                Assert.Equal("card.lcd", card.Name);
                Assert.Equal(new[] { "表面", "裏面" }, TabTexts(tabControl));
                Assert.Equal("山田 太郎", ((TextBase)ViewTests.ActiveViewHost(form).Page.LayoutList[0].PartsList[0]).Text);

                // A form inserted after 裏面 (and selected) is still there after a round trip.
                tabControl.SelectedIndex = 1;
                Call(form, "FormTabInsert");
                combo.SelectedIndex = 1;
                Assert.Equal("無題", Field<Document>(form, "_document").Name);
                Assert.Equal(new[] { "表面" }, TabTexts(tabControl));
                combo.SelectedIndex = 0;
                Assert.Equal(3, tabControl.TabCount);
                Assert.Equal(2, tabControl.SelectedIndex);
                Assert.Equal(TabTexts(tabControl), PageNames(Field<Document>(form, "_document")));
            });
        }

        /// <summary>
        /// The tab menu's move/copy on the card's 表面, answered with 無題, at the end, no copy: the
        /// form leaves the card (whose remaining form becomes 表面) and 無題 is shown with it as 裏面.
        /// </summary>
        [Fact]
        public void MovingAFormToAnotherDocumentTakesItOutOfTheFirstAndShowsItInTheOther()
        {
            WithTwoDocuments((form, combo, tabControl) =>
            {
                combo.SelectedIndex = 0;
                tabControl.SelectedIndex = 0;
                DataWindowTests.Answer<FormCopyAndMove>(dialog =>
                {
                    // Index 1 in the dialog's document list is the new document, and the chosen
                    // list entry puts the form at the end. With the copy box cleared, the form is
                    // moved rather than copied.
                    Field<ComboBox>(dialog, "docComboBox").SelectedIndex = 1;
                    Field<ListBox>(dialog, "formListBox").SelectedItem = "(末尾へ移動)";
                    Field<CheckBox>(dialog, "copyCheckBox").Checked = false;
                    Call(dialog, "okButton_Click", dialog, EventArgs.Empty);
                }, () => Call(form, "copyMoveToolStripMenuItem_Click", form, EventArgs.Empty));

                Document untitled = Field<Document>(form, "_document");
                Assert.Equal("無題", untitled.Name);
                Assert.Equal(1, combo.SelectedIndex);
                Assert.Equal(new[] { "表面", "裏面" }, TabTexts(tabControl));
                Assert.Equal(TabTexts(tabControl), PageNames(untitled));
                Assert.Equal("山田 太郎", ((TextBase)untitled.Pages[1].LayoutList[0].PartsList[0]).Text);
                // The card is still the first document in the binder. Only 裏面, which had no parts,
                // remains in it, now named 表面.
                Document card = Binder.GetInstance().DocCollection[0];
                Assert.Equal(new[] { "表面" }, PageNames(card));
                Assert.Empty(card.Pages[0].LayoutList[0].PartsList);
            });
        }

        /// <summary>
        /// A left drag from the first tab onto the second: the first form goes second, and the tabs
        /// and forms are named 表面 and 裏面 by position again.
        /// </summary>
        [Fact]
        public void DraggingTheFirstTabOntoTheSecondPutsItsFormSecond()
        {
            ViewTests.OnNewCard((form, host) =>
            {
                TabControl tabControl = Field<TabControl>(form, "tabControl");
                Call(form, "FormTabInsert");
                Document document = Field<Document>(form, "_document");
                // The two pages are kept by reference, so the assertions can check that the same
                // objects swapped places.
                Page surface = document.Pages[0], back = document.Pages[1];
                // The tabs get their rectangles with the control's window; the press selects tab 0.
                Assert.NotEqual(IntPtr.Zero, tabControl.Handle);
                tabControl.SelectedIndex = 0;
                Func<int, MouseEventArgs> onTab = index =>
                {
                    System.Drawing.Rectangle rect = tabControl.GetTabRect(index);
                    // Clicks the centre of the tab rectangle, using integer division. For X 2 and
                    // Width 60 the press lands at x 32.
                    return new MouseEventArgs(MouseButtons.Left, 1, rect.X + rect.Width / 2, rect.Y + rect.Height / 2, 0);
                };
                // A press on tab 0 and a release on tab 1, with the left button, is the drag that
                // moves the first form after the second.
                Call(form, "tabControl_MouseDown", tabControl, onTab(0));
                Call(form, "tabControl_MouseUp", tabControl, onTab(1));

                // The pages swap places while the names follow position: the page now first is
                // named 表面 and the moved one 裏面.
                Assert.Same(back, document.Pages[0]);
                Assert.Same(surface, document.Pages[1]);
                Assert.Equal(new[] { "表面", "裏面" }, PageNames(document));
                Assert.Equal(new[] { "表面", "裏面" }, TabTexts(tabControl));
                Assert.Equal(1, tabControl.SelectedIndex);
                // The moved form stays selected at index 1 and is the page the active view shows.
                Assert.Same(surface, ViewTests.ActiveViewHost(form).Page);
            });
        }
    }
}
