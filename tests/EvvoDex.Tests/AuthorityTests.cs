using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using EvvoDex.Template;
using EvvoDex.Template.Authority;
using EvvoDex.Template.Database;
using EvvoDex.Template.Documents;
using EvvoDex.Template.Printing;
using EvvoDex.Template.Representation;
using Xunit;

namespace EvvoDex.Tests
{
    /// <summary>
    /// Authority (management mode): the setting form's OK, the administrator and limited
    /// user logins, the limited user's editable fields, the card tool's password table and the
    /// representative's print selection, run without their modal dialogs; the client's representative
    /// setting, with its form answered while shown.
    /// </summary>
    [Collection("License")]
    public class AuthorityTests
    {
        /// <summary>A control of a form, by its field name.</summary>
        private static T Control<T>(object form, string name)
        {
            return DocumentTests.Field<T>(form, name);
        }

        /// <summary>
        /// MainForm.AuthoritySetting without its ShowDialog: the form gets the data window's columns,
        /// the authority gets the table (SetDBToAuthority), the form loads, the controls are set and
        /// OK is clicked.
        /// </summary>
        private static AuthorityManagement SetAuthority(MainForm form, ImageFrameWindow window, string idColumn, string passColumn,
            string adminPass, string[] visible, string[] editable)
        {
            // The steps follow the menu command's order: the form gets the columns and the merged
            // table, the authority gets the table, then Load runs, so Load sees both.
            Document document = DocumentTests.Field<Document>(form, "_document");
            using (AuthoritySettingForm settingForm = new AuthoritySettingForm(document.Authority))
            {
                settingForm.DbColumns = window.ColmunsName;
                settingForm.Table = (DataTable)DocumentTests.Call(window, "MargeQueryTable", true);
                DocumentTests.Call(form, "SetDBToAuthority");
                DocumentTests.Call(settingForm, "AuthoritySettingForm_Load", settingForm, EventArgs.Empty);

                Control<CheckBox>(settingForm, "managementCheckBox").Checked = true;
                Control<ComboBox>(settingForm, "idComboBox").SelectedItem = idColumn;
                Control<ComboBox>(settingForm, "passComboBox").SelectedItem = passColumn;
                Control<TextBox>(settingForm, "adminPassTextBox").Text = adminPass;
                DataGridView grid = Control<DataGridView>(settingForm, "columnsDataGridView");
                // Column 0 holds the database column name, column 1 the visible flag and column 2
                // the editable flag.
                foreach (DataGridViewRow row in grid.Rows)
                {
                    string name = Convert.ToString(row.Cells[0].Value);
                    row.Cells[1].Value = Array.IndexOf(visible, name) >= 0;
                    row.Cells[2].Value = Array.IndexOf(editable, name) >= 0;
                }
                DocumentTests.Call(settingForm, "okButton_Click", settingForm, EventArgs.Empty);
                // OK must close with OK and mark the form modified. The document then takes the
                // form's AManage.
                Assert.Equal(DialogResult.OK, settingForm.DialogResult);
                Assert.True(settingForm.IsModified);
                document.Authority = settingForm.AManage;
            }
            return document.Authority;
        }

        private static bool Certificate(AuthorityManagement authority, string id, string pass)
        {
            return (bool)DocumentTests.Call(authority, "Certificate", id, pass);
        }

        private static bool Login(AuthorityManagement authority, string id, string pass)
        {
            using (LoginForm login = new LoginForm(authority))
            {
                login.UserID = id;
                login.Password = pass;
                // TryLogin runs the check that the login button uses, without showing the form.
                return (bool)DocumentTests.Call(login, "TryLogin");
            }
        }

        [Fact]
        public void AdministratorPasswordSetInTheSettingFormIsTheOneCertified()
        {
            ViewTests.OnNewCard((form, host) =>
            {
                ImageFrameWindow window = DataWindowTests.OpenData(form, DataWindowTests.WriteCsv("ID,氏名,パスワード,会社", "u01,山田 太郎,p1,ABC商事", "u02,鈴木 花子,p2,XYZ工業"));
                AuthorityManagement authority = SetAuthority(form, window, "ID", "パスワード", "kanri-01",
                    new[] { "氏名", "会社" }, new[] { "氏名" });

                Assert.True(authority.ManagementMode);
                Assert.True(authority.UseDBPass);
                Assert.Equal("ID", (string)DocumentTests.Call(authority, "GetIdColumnName"));
                Assert.Equal("パスワード", (string)DocumentTests.Call(authority, "GetPassColumnName"));

                // The administrator's id only passes with the password typed into the setting
                // form. A wrong or empty password fails.
                Assert.False(Certificate(authority, "admin", "wrong"));
                Assert.False(Certificate(authority, "admin", string.Empty));
                Assert.True(Certificate(authority, "admin", "kanri-01"));
                Assert.True(authority.IsAuthorityManagement);
                // A successful certificate records the user and switches on administrator rights.
                Assert.Equal("admin", authority.LoginUser);

                // The login form asks the same check.
                Assert.False(Login(authority, "admin", "kanri-02"));
                Assert.True(Login(authority, "admin", "kanri-01"));

                // Opening the form again with the password box left empty keeps the password.
                using (AuthoritySettingForm again = new AuthoritySettingForm(authority))
                {
                    again.DbColumns = window.ColmunsName;
                    DocumentTests.Call(again, "AuthoritySettingForm_Load", again, EventArgs.Empty);
                    Assert.Equal("ID", Control<ComboBox>(again, "idComboBox").SelectedItem);
                    DocumentTests.Call(again, "okButton_Click", again, EventArgs.Empty);
                }
                Assert.True(Certificate(authority, "admin", "kanri-01"));
                // Only the column marked editable in the grid comes back.
                Assert.Equal(new List<string> { "氏名" }, authority.GetType().GetMethod("GetEditableColumns", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(authority, null));
            });
        }

        [Fact]
        public void LimitedUserLogsInWithTheDatabasePasswordAndEditsOnlyPermittedFields()
        {
            ViewTests.OnNewCard((form, host) =>
            {
                ImageFrameWindow window = DataWindowTests.OpenData(form, DataWindowTests.WriteCsv("ID,氏名,パスワード,会社", "u01,山田 太郎,p1,ABC商事", "u02,鈴木 花子,p2,XYZ工業", "u03,佐藤 一郎,,DEF産業"));
                AuthorityManagement authority = SetAuthority(form, window, "ID", "パスワード", "kanri-01",
                    new[] { "氏名", "会社" }, new[] { "氏名" });

                // The password must belong to the same row: u02 with u01's password fails, and an
                // id not in the table fails.
                Assert.False(Certificate(authority, "u02", "p1"));
                Assert.False(Certificate(authority, "u09", "p2"));
                Assert.True(Login(authority, "u02", "p2"));
                Assert.False(authority.IsAuthorityManagement);
                Assert.Equal("u02", authority.LoginUser);
                // An empty password in the database is the code's initial password.
                Assert.False(Certificate(authority, "u03", string.Empty));
                Assert.True(Certificate(authority, "u03", "00000"));
                Assert.True(Certificate(authority, "u02", "p2"));

                // The grid: only the visible columns show, only the editable one can be edited.
                window.SetLimitColmun(authority);
                DataGridView grid = window.GridView;
                // The data columns start after OffsetColumns, so CSV column i is grid column
                // offset + i.
                int offset = window.GridView.OffsetColumns;
                Assert.False(grid.Columns[offset].Visible);        // ID
                Assert.True(grid.Columns[offset + 1].Visible);     // 氏名
                Assert.False(grid.Columns[offset + 1].ReadOnly);
                Assert.False(grid.Columns[offset + 2].Visible);    // パスワード
                Assert.True(grid.Columns[offset + 3].Visible);     // 会社
                Assert.True(grid.Columns[offset + 3].ReadOnly);
                // The data window itself is read-only for a limited user; the own record is edited
                // through Settings > Permit record edit.
                window.IsModifyCheck();
                // The grid stays read-only for a limited user even though a column is editable.
                Assert.True(grid.ReadOnly);

                // Settings > Permit record edit (PermitColumnEdit without its dialog).
                List<string> columns = (List<string>)authority.GetType().GetMethod("GetEditableColumns", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(authority, null);
                int now = (int)DocumentTests.Call(authority, "GetLoginUserIndex");
                // u02 is the second CSV row, so its record index is 1.
                Assert.Equal(1, now);
                List<string> records = window.GetNowRecord(now, columns);
                Assert.Equal(new List<string> { "鈴木 花子" }, records);
                window.SetNowRecord(now, columns, new List<string> { "鈴木 花" });
                Assert.Equal("鈴木 花", Convert.ToString(window.GridView.Table.Rows[1][offset + 1]));
                // Only the editable column is written, and the ID cell keeps its value.
                Assert.Equal("u02", Convert.ToString(window.GridView.Table.Rows[1][offset]));
            });
        }

        [Fact]
        public void CardToolPasswordTableIsCombinedAndGivesTheAdministratorPassword()
        {
            ViewTests.OnNewCard((form, host) =>
            {
                ImageFrameWindow window = DataWindowTests.OpenData(form, DataWindowTests.WriteCsv("ID,氏名", "u01,山田 太郎", "u02,鈴木 花子"));
                Document document = DocumentTests.Field<Document>(form, "_document");
                // The admin row gives the administrator password. u02 also gets a password here,
                // and u01 gets none.
                DataTable passTable = new DataTable();
                passTable.Columns.Add("ID");
                passTable.Columns.Add("パスワード");
                passTable.Rows.Add("admin", "adm-9");
                passTable.Rows.Add("u02", "p2");
                document.Authority.SetPassTable(passTable);

                // CartdToolFileOpen after CardPassImport succeeded.
                window.AManage = document.Authority;
                window.ComibineDB((DataTable)DocumentTests.Call(document.Authority, "GetPassDBTable"));
                DocumentTests.Call(document.Authority, "SetCardToolSetting");
                DocumentTests.Call(form, "SetDBToAuthority");

                Assert.Contains("パスワード", window.ColmunsName);
                int offset = window.GridView.OffsetColumns;
                // The password column is added after ID and 氏名. A user missing from the password
                // table gets an empty cell.
                Assert.Equal(string.Empty, Convert.ToString(window.GridView.Table.Rows[0][offset + 2]));
                Assert.Equal("p2", Convert.ToString(window.GridView.Table.Rows[1][offset + 2]));
                Assert.True(window.DataIsModified);

                Assert.False(Certificate(document.Authority, "admin", "wrong"));
                Assert.True(Certificate(document.Authority, "admin", "adm-9"));
                Assert.True(Certificate(document.Authority, "u02", "p2"));
                // u01's empty password means the initial password "00000".
                Assert.True(Certificate(document.Authority, "u01", "00000"));
            });
        }

        [Fact]
        public void RepresentativeSetByTheLoggedInClientIsStoredAndWrittenToItsRecord()
        {
            ViewTests.OnNewCard((form, host) =>
            {
                // u01 names u02 as its first representative. No one else has one.
                ImageFrameWindow window = DataWindowTests.OpenData(form, DataWindowTests.WriteCsv("ID,氏名,パスワード,代表者1,代表者2",
                    "u01,山田 太郎,p1,u02,", "u02,鈴木 花子,p2,,", "u03,佐藤 一郎,p3,,"));
                AuthorityManagement authority = SetAuthority(form, window, "ID", "パスワード", "kanri-01",
                    new[] { "ID", "氏名" }, new string[0]);
                Document document = DocumentTests.Field<Document>(form, "_document");
                // After the setting form's OK in management mode, the representatives come from the database.
                DocumentTests.Call(form, "SetRepFromDB");
                Assert.True(Login(authority, "u01", "p1"));

                // Settings > 代行者の設定: u03 is chosen as the second representative.
                string shown = null;
                DataWindowTests.Answer<RepresentationForm>(rForm =>
                {
                    ComboBox second = Control<ComboBox>(rForm, "representer2ComboBox");
                    shown = Control<TextBox>(rForm, "clientTextBox").Text + ":" + Control<ComboBox>(rForm, "representer1ComboBox").Text
                        + ":" + string.Join(",", second.Items.Cast<string>());
                    second.Text = "u03";
                    DocumentTests.Call(rForm, "okButton_Click", rForm, EventArgs.Empty);
                }, () => DocumentTests.Call(form, "representationSettingToolStripMenuItem_Click", form, EventArgs.Empty));

                // The client, its current representative and the other users as candidates.
                Assert.Equal("u01:u02:,u02,u03", shown);
                Assert.Equal(new[] { "u02", "u03" }, document.RCollection.Find("u01").Representer);
                // Only u01 has representatives, so the collection holds one client.
                Assert.Equal(1, document.RCollection.Count);
                Assert.True(document.IsModified);
                // The data window's 代表者1/代表者2 cells of u01's record show the new representatives.
                int offset = window.GridView.OffsetColumns;
                Assert.Equal("u02", Convert.ToString(window.GridView.Rows[0].Cells[offset + 3].Value));
                Assert.Equal("u03", Convert.ToString(window.GridView.Rows[0].Cells[offset + 4].Value));
                // u02's record is not touched by u01's setting.
                Assert.Equal(string.Empty, Convert.ToString(window.GridView.Rows[1].Cells[offset + 4].Value));
            });
        }

        [Fact]
        public void RepresentativePrintsTheClientsRecordsWithTheirCopiesForThatPrintOnly()
        {
            ViewTests.OnNewCard((form, host) =>
            {
                // u01 is represented by u02, and u04 is represented by u03 and u02. u03 has no
                // representative.
                PrintTests.BoundCard(form, host, "ID,氏名,パスワード,代表者1,代表者2",
                    "u01,山田 太郎,p1,u02,", "u02,鈴木 花子,p2,,", "u03,佐藤 一郎,p3,,", "u04,田中 次郎,p4,u03,u02");
                ImageFrameWindow window = DocumentTests.Field<ImageFrameWindow>(form, "_dataWindow");
                AuthorityManagement authority = SetAuthority(form, window, "ID", "パスワード", "kanri-01",
                    new[] { "ID", "氏名" }, new string[0]);
                DocumentTests.Call(form, "SetRepFromDB");
                // u02 signs in as the representative for the print that follows.
                Assert.True(Certificate(authority, "u02", "p2"));
                LabelPrintManager manager = DocumentTests.Field<LabelPrintManager>(form, "_printManager");
                // This lists the record index of each printed page, in print order.
                Func<int[]> printedRecords = () => manager.JobPages.Select(job => job.RecordIndex).ToArray();

                // Settings > 代行印刷: the clients u02 stands for are listed; u04 gets 3 copies and u02's own record 2.
                List<string> clients = new List<string>();
                int pages = 0;
                DataWindowTests.Answer<ClientListForm>(listForm =>
                {
                    DataGridView clientGrid = Control<DataGridView>(listForm, "clientGridView");
                    foreach (DataGridViewRow row in clientGrid.Rows)
                        clients.Add(Convert.ToString(row.Cells[1].Value));
                    // Row 1 is u04, because the list holds u01 and then u04.
                    clientGrid.Rows[1].Cells[2].Value = 3;
                    Control<NumericUpDown>(listForm, "myCopiesNumericUpDown").Value = 2;
                    DocumentTests.Call(listForm, "okButton_Click", listForm, EventArgs.Empty);
                }, () => pages = PrintTests.Print(form, 1, true, null,
                    () => DocumentTests.Call(form, "checkRepresenterToolStripMenuItem_Click", form, EventArgs.Empty)));
                Assert.Equal(new List<string> { "u01,山田 太郎", "u04,田中 次郎" }, clients);
                // The pages are 1 for u01, 2 for u02's own record and 3 for u04, 6 in all. u03 is
                // left out because u02 does not stand for it.
                Assert.Equal(6, pages);
                Assert.Equal(new[] { 0, 1, 1, 3, 3, 3 }, printedRecords());

                // The clients' copies were for that print only: an ordinary print gives each record once.
                Assert.Equal(4, PrintTests.Print(form, 1, true, string.Empty));
                Assert.Equal(new[] { 0, 1, 2, 3 }, printedRecords());
            });
        }
    }
}
