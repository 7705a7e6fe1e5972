using System;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using EvvoDex.Library.Controls;
using EvvoDex.Template;
using EvvoDex.Template.EnvironmentSettings;
using EvvoDex.Template.FileConverters;
using Xunit;

namespace EvvoDex.Tests
{
    /// <summary>
    /// Settings menu: the environment dialog's OK path writes UserSettings and saves them, and they load
    /// again; Cancel leaves them alone; a palette colour edited and saved is loaded back. No dialog is
    /// shown modally: the dialogs are constructed and their handlers invoked. The configuration folder is
    /// a temporary XDG_CONFIG_HOME (Folder.UserAppDataPath reads it on each call). In the sequential
    /// collection, because UserSettings.Current and ColorPalette.Current are shared.
    /// </summary>
    [Collection("License")]
    public class SettingsTests
    {
        /// <summary>
        /// Private designer fields and click handlers of the dialogs are reached through
        /// reflection, so non-public and static members must be searched too.
        /// </summary>
        private const BindingFlags Any = BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic;

        private static T Field<T>(object target, string name)
        {
            // GetField returns null for a name it cannot find, so a renamed control fails here
            // with a NullReferenceException rather than a failed assertion.
            return (T)target.GetType().GetField(name, Any).GetValue(target);
        }

        private static void Invoke(object target, string method)
        {
            // The handler is called as the form would call it, with the form as sender, so it must
            // take (object, EventArgs).
            target.GetType().GetMethod(method, Any).Invoke(target, new object[] { target, EventArgs.Empty });
        }

        /// <summary>
        /// Runs body with a temporary configuration folder and restores the shared settings afterwards.
        /// </summary>
        private static void WithTempConfig(Action<string> body)
        {
            // UserSettings.LoadSettings and ColorPalette.Load replace these static fields, so the
            // originals are kept and put back for the other tests in the collection.
            FieldInfo settingsField = typeof(UserSettings).GetField("_current", Any);
            FieldInfo paletteField = typeof(ColorPalette).GetField("_current", Any);
            object savedSettings = settingsField.GetValue(null);
            object savedPalette = paletteField.GetValue(null);
            // The tests set ImageQuality directly, so it is saved apart from the object and
            // written back onto the restored Current.
            ThumbnailQuality savedQuality = UserSettings.Current.ImageQuality;
            // This may be null; writing null back in the finally block removes the variable again.
            string savedXdg = Environment.GetEnvironmentVariable("XDG_CONFIG_HOME");
            // A new folder on each run, so files left by an earlier run can never be found by the
            // single-file and no-file assertions.
            string dir = Path.Combine(Path.GetTempPath(), "evvodex-settings-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            try
            {
                Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", dir);
                // Checked before body runs, so a redirect that did not take effect fails here
                // instead of writing into the real user configuration.
                Assert.StartsWith(dir, Folder.UserAppDataPath);
                body(dir);
            }
            finally
            {
                // The variable is restored first, so the restored settings never point at the
                // temporary folder.
                Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", savedXdg);
                settingsField.SetValue(null, savedSettings);
                paletteField.SetValue(null, savedPalette);
                UserSettings.Current.ImageQuality = savedQuality;
                // A folder that cannot be deleted is left behind, so cleanup never hides an
                // assertion failure raised in body.
                try
                {
                    Directory.Delete(dir, true);
                }
                catch (IOException)
                {
                }
            }
        }

        [Fact]
        public void EnvironmentDialogOkSavesTheSettingsAndTheyLoadAgain()
        {
            WithTempConfig(dir =>
            {
                // The folder is empty, so this loads defaults; the default for ReferenceDBSetting
                // is false.
                UserSettings.LoadSettings();
                UserSettings settings = UserSettings.Current;
                Assert.False(settings.ReferenceDBSetting);
                int referenceChanged = 0;
                // Counted to prove that OK raises referenceChanged exactly once.
                settings.referenceChanged += (s, e) => referenceChanged++;

                using (EnvironmentSettingsDialog dialog = new EnvironmentSettingsDialog())
                {
                    Assert.True(Field<RadioButton>(dialog, "radioOuterDB").Checked);
                    Field<RadioButton>(dialog, "radioInnerDB").Checked = true;
                    Field<CheckBox>(dialog, "checkViewFrameOnly").Checked = true;
                    // Toggled from the current value, so this is a change whatever the default is.
                    Field<CheckBox>(dialog, "checkMarginArea").Checked = !settings.MarginAreaVisible;
                    // Index 1 is expected to become ThumbnailQuality.Low.
                    Field<ComboBox>(dialog, "comboImageQuality").SelectedIndex = 1;
                    Field<CheckBox>(dialog, "checkLandscapeCCW").Checked = true;
                    // The limits are entered in KB and stored in bytes: 5000 becomes 5,120,000 and
                    // 400 becomes 409,600.
                    Field<NumericUpDown>(dialog, "numericUpperLimite").Value = 5000;
                    Field<NumericUpDown>(dialog, "numericLowerLimite").Value = 400;
                    Field<NumericUpDown>(dialog, "numericThumbnailRatio").Value = 2.5m;
                    // This box is inverted: unchecked is expected to give
                    // ShowExPrintMessageSetting true.
                    Field<CheckBox>(dialog, "checkExPrintMessage").Checked = false;
                    bool margin = !settings.MarginAreaVisible;

                    Invoke(dialog, "buttonOK_Click");

                    Assert.Equal(DialogResult.OK, dialog.DialogResult);
                    // OK edits the existing Current in place and does not replace it.
                    Assert.Same(settings, UserSettings.Current);
                    Assert.Equal(1, referenceChanged);
                    // One set of checks, used on the edited object and again on the object loaded
                    // from the file.
                    Action<UserSettings> assertEdited = edited =>
                    {
                        Assert.True(edited.ReferenceDBSetting);
                        Assert.True(edited.ViewFrameOnly);
                        Assert.Equal(margin, edited.MarginAreaVisible);
                        Assert.Equal(ThumbnailQuality.Low, edited.ImageQuality);
                        Assert.True(edited.LandscapeCCW);
                        Assert.Equal(5000 * 1024, edited.UpperLimite);
                        Assert.Equal(400 * 1024, edited.LowerLimite);
                        Assert.Equal(2.5, edited.ThumbnailRatio);
                        Assert.True(edited.ShowExPrintMessageSetting);
                    };
                    assertEdited(settings);

                    // OK saved the file; loading it gives a new Current with the same values.
                    Assert.Single(Directory.GetFiles(dir, "UserSettings.xml", SearchOption.AllDirectories));
                    // Reset first, so the Low checked on the reloaded settings can only have come
                    // from the file.
                    settings.ImageQuality = ThumbnailQuality.Default;
                    UserSettings.LoadSettings();
                    UserSettings loaded = UserSettings.Current;
                    Assert.NotSame(settings, loaded);
                    assertEdited(loaded);
                    // The start applies the loaded settings (UserSettingRefrect): the margin choice stays.
                    DocumentTests.WithCard(FileFormatType.Binary, () =>
                    {
                        using (MainForm form = new MainForm())
                        {
                            DocumentTests.Call(form, "UserSettingRefrect");
                            Assert.Equal(margin, form.MarginAreaVisible);
                        }
                    });
                }
            });
        }

        [Fact]
        public void EnvironmentDialogCancelChangesNothingAndOkKeepsUntouchedByteSizes()
        {
            WithTempConfig(dir =>
            {
                UserSettings.LoadSettings();
                UserSettings settings = UserSettings.Current;
                // Neither value is a multiple of 1024, so rounding them to the KB shown in the
                // dialog and back would change them.
                settings.UpperLimite = 1000;
                settings.LowerLimite = 700;

                // Cancel: the controls change but the dialog closes without OK.
                using (EnvironmentSettingsDialog dialog = new EnvironmentSettingsDialog())
                {
                    Field<CheckBox>(dialog, "checkViewFrameOnly").Checked = true;
                    Field<RadioButton>(dialog, "radioInnerDB").Checked = true;
                    Field<NumericUpDown>(dialog, "numericThumbnailRatio").Value = 9m;
                }
                Assert.False(settings.ViewFrameOnly);
                Assert.False(settings.ReferenceDBSetting);
                // 4.0 is the default ratio; the 9 typed into the control must not reach the
                // settings.
                Assert.Equal(4.0, settings.ThumbnailRatio);
                // Neither closing without OK nor setting properties writes the file.
                Assert.Empty(Directory.GetFiles(dir, "UserSettings.xml", SearchOption.AllDirectories));

                // OK without touching the sizes keeps them to the byte although they are shown in KB.
                using (EnvironmentSettingsDialog dialog = new EnvironmentSettingsDialog())
                {
                    Invoke(dialog, "buttonOK_Click");
                }
                Assert.Equal(1000, settings.UpperLimite);
                Assert.Equal(700, settings.LowerLimite);
                // Reloading proves that the file holds the exact byte values as well.
                UserSettings.LoadSettings();
                Assert.Equal(1000, UserSettings.Current.UpperLimite);
                Assert.Equal(700, UserSettings.Current.LowerLimite);
            });
        }

        [Fact]
        public void APaletteColourAddedInThePaletteDialogIsSavedAndLoadedBack()
        {
            WithTempConfig(dir =>
            {
                ColorPalette.Load();
                // Taken as a copy, because saving may replace the colours held by Current.
                Color[] before = (Color[])ColorPalette.Current.Colors.Clone();
                Color added = Color.FromArgb(255, 12, 34, 56);
                int changed = 0;
                EventHandler count = (s, e) => changed++;
                // PaletteChanged is static, so the handler is removed in finally and no count
                // leaks into later tests.
                ColorPalette.PaletteChanged += count;
                try
                {
                    using (PaletteEditDialog dialog = new PaletteEditDialog(ColorPalette.Current.Colors, added,
                        ColorPalette.Current.DisplaySize, ColorPalette.DefaultPathName, ColorPalette.UserPathName))
                    {
                        Invoke(dialog, "buttonOK_Click");
                        Assert.Equal(DialogResult.OK, dialog.DialogResult);
                        // _index is the slot where the dialog placed the added colour.
                        int index = dialog._index;
                        Assert.InRange(index, 0, before.Length - 1);
                        // The dialog edits a copy; the current palette changes only when saved.
                        Assert.Equal(before[index].ToArgb(), ColorPalette.Current.Colors[index].ToArgb());

                        // One save is expected to raise PaletteChanged once and to update Current.
                        Assert.True(ColorPalette.SaveUserPalette(dialog.Colors));
                        Assert.True(File.Exists(ColorPalette.UserPathName));
                        Assert.StartsWith(dir, ColorPalette.UserPathName);
                        Assert.Equal(1, changed);
                        Assert.Equal(added.ToArgb(), ColorPalette.Current.Colors[index].ToArgb());

                        // Loading again (as at start-up) reads the user's file.
                        ColorPalette.Load();
                        Color[] loaded = ColorPalette.Current.Colors;
                        Assert.Equal(before.Length, loaded.Length);
                        // Only the edited slot differs; every other colour must load back
                        // unchanged.
                        for (int i = 0; i < loaded.Length; i++)
                        {
                            Assert.Equal(i == index ? added.ToArgb() : before[i].ToArgb(), loaded[i].ToArgb());
                        }
                    }
                }
                finally
                {
                    ColorPalette.PaletteChanged -= count;
                }
            });
        }

        [Fact]
        public void APaletteSavedByAColourButtonReachesThePalette()
        {
            WithTempConfig(dir =>
            {
                ColorPalette.Load();
                Color[] colors = (Color[])ColorPalette.Current.Colors.Clone();
                colors[0] = Color.FromArgb(255, 1, 2, 3);
                // SaveFile only writes the file; Current changes only once the event below is
                // raised.
                Assert.True(ColorTableSelectControl.SaveFile(ColorPalette.UserPathName, colors));

                // What ColorTableSelectControl.EditColor raises after saving a colour edited with OK.
                FieldInfo field = typeof(ColorTableSelectControl).GetField("PaletteFileSaved", Any);
                // Reading the static field gives the event's delegate; null would mean nothing
                // listens, so the palette would never see the saved file.
                EventHandler saved = (EventHandler)field.GetValue(null);
                Assert.NotNull(saved);
                // The sender is the path of the saved file.
                saved(ColorPalette.UserPathName, EventArgs.Empty);

                Assert.Equal(colors[0].ToArgb(), ColorPalette.Current.Colors[0].ToArgb());
            });
        }

        [Fact]
        public void HelpTopicsLooksForTheProductHelpFileNextToTheProgram()
        {
            string path = HelpTopics.HelpFilePath;
            Assert.Equal(Application.StartupPath, Path.GetDirectoryName(path));
            Assert.EndsWith(".chm", path);
            // The test holds whether or not the help file is installed: IsInstalled must simply
            // agree with the file on disk.
            Assert.Equal(File.Exists(path), HelpTopics.IsInstalled);
        }
    }
}
