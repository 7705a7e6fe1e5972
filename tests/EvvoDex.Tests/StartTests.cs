using System;
using System.Diagnostics;
using System.IO;
using System.Runtime.InteropServices;
using System.Threading;
using EvvoDex.Template.Documents;
using Xunit;

namespace EvvoDex.Tests
{
    /// <summary>
    /// Starts the program the way a user does (mono EvvoDex.Template.exe, no arguments) on the test's
    /// display, waits for the main window with its new untitled card document, asks it to close the way a
    /// window manager does (WM_DELETE_WINDOW), and checks the clean exit and the saved settings.
    /// Needs xdotool to find the window. In the sequential collection, because the program uses the
    /// same temporary folders as the tests that save documents.
    /// </summary>
    [Collection("License")]
    public class StartTests
    {
        [DllImport("libX11.so.6")] private static extern IntPtr XOpenDisplay(IntPtr name);
        [DllImport("libX11.so.6")] private static extern IntPtr XInternAtom(IntPtr display, string name, bool onlyIfExists);
        [DllImport("libX11.so.6")] private static extern int XSendEvent(IntPtr display, IntPtr window, bool propagate, IntPtr mask, ref XClientMessageEvent e);
        [DllImport("libX11.so.6")] private static extern int XFlush(IntPtr display);
        [DllImport("libX11.so.6")] private static extern int XCloseDisplay(IntPtr display);

        [StructLayout(LayoutKind.Sequential)]
        private struct XClientMessageEvent
        {
            public int type;
            public IntPtr serial;
            public int send_event;
            public IntPtr display;
            public IntPtr window;
            public IntPtr message_type;
            public int format;
            public IntPtr l0, l1, l2, l3, l4;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 12)]
            public IntPtr[] pad;
        }

        private static string Run(string file, string arguments)
        {
            var info = new ProcessStartInfo(file, arguments) { UseShellExecute = false, RedirectStandardOutput = true };
            using (var process = Process.Start(info))
            {
                string output = process.StandardOutput.ReadToEnd();
                process.WaitForExit();
                return output;
            }
        }

        private static long FindWindow(string titlePart)
        {
            foreach (string id in Run("xdotool", "search --onlyvisible --name \"\"").Split(new[] { '\n' }, StringSplitOptions.RemoveEmptyEntries))
            {
                if (Run("xdotool", "getwindowname " + id).Contains(titlePart))
                {
                    return long.Parse(id.Trim());
                }
            }
            return 0;
        }

        private static void RequestClose(long window)
        {
            IntPtr display = XOpenDisplay(IntPtr.Zero);
            var e = new XClientMessageEvent
            {
                type = 33, // ClientMessage
                window = new IntPtr(window),
                message_type = XInternAtom(display, "WM_PROTOCOLS", false),
                format = 32,
                l0 = XInternAtom(display, "WM_DELETE_WINDOW", false),
                pad = new IntPtr[12],
            };
            XSendEvent(display, new IntPtr(window), false, IntPtr.Zero, ref e);
            XFlush(display);
            XCloseDisplay(display);
        }

        /// <summary>
        /// Starts the program with the given HOME, runs whileOpen on its main window, closes it as the
        /// window manager does and checks that it ended cleanly.
        /// </summary>
        private static void RunProgram(string home, Action<long> whileOpen, string arguments = "")
        {
            var info = new ProcessStartInfo("mono", ("EvvoDex.Template.exe " + arguments).Trim())
            {
                UseShellExecute = false,
                WorkingDirectory = AppDomain.CurrentDomain.BaseDirectory,
            };
            info.EnvironmentVariables["HOME"] = home;
            info.EnvironmentVariables["MONO_IOMAP"] = "all";
            using (Process program = Process.Start(info))
            {
                try
                {
                    long window = 0;
                    for (int i = 0; i < 120 && window == 0 && !program.HasExited; i++)
                    {
                        Thread.Sleep(500);
                        window = FindWindow(" - カード作成");
                    }
                    Assert.NotEqual(0, window);
                    whileOpen(window);

                    RequestClose(window);
                    Assert.True(program.WaitForExit(30000), "the program did not close");
                    Assert.Equal(0, program.ExitCode);
                }
                finally
                {
                    if (!program.HasExited)
                    {
                        program.Kill();
                    }
                }
            }
        }

        private static string NewHome()
        {
            string home = Path.Combine(Path.GetTempPath(), "evvodex-start-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(home);
            return home;
        }

        [Fact]
        public void ProgramStartsIntoAnUntitledCardDocumentAndClosesCleanly()
        {
            string home = NewHome();
            RunProgram(home, window => Assert.Contains("無題 - カード作成", Run("xdotool", "getwindowname " + window)));
            Assert.Single(Directory.GetFiles(home, "UserSettings.xml", SearchOption.AllDirectories));
            Directory.Delete(home, true);
        }

        /// <summary>
        /// A document named on the command line is opened into the program at its start.
        /// </summary>
        [Fact]
        public void TheDocumentNamedOnTheCommandLineIsOpenedAtStart()
        {
            string home = NewHome();
            string path = Path.Combine(home, "start card" + ".icd");
            // Saved as the card edition saves it (its product code is checked on open).
            DocumentTests.WithCard(EvvoDex.Template.FileConverters.FileFormatType.Binary, () =>
            {
                Document document = new Document();
                Page page = new Page();
                page.Name = "表面";
                page.Id = "0";
                document.Pages.Add(page);
                Assert.True(Files.SaveDocumentFile(path, document));
            });
            RunProgram(home, window =>
            {
                for (int i = 0; i < 40 && !Run("xdotool", "getwindowname " + window).Contains("start card.icd"); i++)
                    Thread.Sleep(250);
                Assert.Contains("start card.icd", Run("xdotool", "getwindowname " + window));
            }, "\"" + path + "\"");
            Directory.Delete(home, true);
        }

        /// <summary>
        /// Without the protect key, Insert > Text shows the protect-key message; once it is closed the
        /// program goes on and closes cleanly.
        /// </summary>
        [Fact]
        public void InsertTextWithoutTheProtectKeyShowsTheMessage()
        {
            string home = NewHome();
            RunProgram(home, window =>
            {
                Run("xdotool", "windowfocus --sync " + window);
                foreach (string key in new[] { "alt+i", "t" })
                {
                    Run("xdotool", "key " + key);
                    Thread.Sleep(500);
                }
                long message = 0;
                for (int i = 0; i < 20 && message == 0; i++)
                {
                    Thread.Sleep(250);
                    message = FindWindow("EvvoDex.Template");
                }
                Assert.NotEqual(0, message);
                Run("xdotool", "windowfocus --sync " + message);
                Run("xdotool", "key Return");
                for (int i = 0; i < 20 && FindWindow("EvvoDex.Template") != 0; i++)
                    Thread.Sleep(250);
                Assert.Equal(0, FindWindow("EvvoDex.Template"));
            });
            Directory.Delete(home, true);
        }

        /// <summary>
        /// View > Toolbar > Insert hides the insert toolbar; the next start shows it hidden, and closing
        /// that start keeps it so.
        /// </summary>
        [Fact]
        public void AToolbarHiddenFromTheViewMenuStaysHiddenAfterARestart()
        {
            string home = NewHome();
            RunProgram(home, window =>
            {
                Run("xdotool", "windowfocus --sync " + window);
                foreach (string key in new[] { "alt+v", "t", "i" })
                {
                    Run("xdotool", "key " + key);
                    Thread.Sleep(800);
                }
            });
            string file = Directory.GetFiles(home, "UserSettings.xml", SearchOption.AllDirectories)[0];
            Assert.Contains("<ToolbarImportVisible>False</ToolbarImportVisible>", File.ReadAllText(file));
            RunProgram(home, window => { });
            Assert.Contains("<ToolbarImportVisible>False</ToolbarImportVisible>", File.ReadAllText(file));
            Assert.Contains("<ToolbarLayoutVisible>True</ToolbarLayoutVisible>", File.ReadAllText(file));
            Directory.Delete(home, true);
        }
    }
}
