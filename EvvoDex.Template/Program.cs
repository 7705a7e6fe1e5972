/*
 * Coordinates several copies of the application. A named mutex makes launches take turns at
 * startup. Running copies that have a main window are counted, and the last command-line argument
 * decides whether this launch becomes a new instance or hands its argument to a running one. A new
 * instance registers an IPC server channel on the first free port name built from the assembly
 * name and publishes a ClassFileInfo object at "msg". A forwarding launch connects to those same
 * names and calls DataTrance, which raises OnTrance in the receiving process and passes the text
 * to its MainForm. Only a launch that keeps going sets up product type, keys, settings and drawing
 * designers, then runs the main form and saves user settings when it closes.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO;
using System.Diagnostics;
using System.Reflection;

using EvvoDex.Core.Common;
using EvvoDex.Library.Image;
using EvvoDex.Template.Common;
using System.Threading;      //マルチスレッドのために追加by監査ログ
using System.Runtime.InteropServices;
using System.Runtime.Remoting.Channels.Ipc;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting;
using System.Security.Principal;

namespace EvvoDex.Template
{
    static class Program
    {
        /// <summary>
        /// Named after AppName and held from the start of Main until MainForm exists. Concurrent
        /// launches therefore count processes and claim IPC names one at a time, and a forwarded
        /// message cannot arrive before mainf is set.
        /// </summary>
        private static Mutex mutexObject = null;  // 2008.01.28 追加
        /// <summary>
        /// In a server instance, the object published for other launches; in a forwarding launch,
        /// the proxy to the server that was tried last.
        /// </summary>
        private static ClassFileInfo m_msg = null;
        public static Process myProcess = null;
        private static bool limitUserLogin = false;
        public static bool LimitUserLogin { get { return limitUserLogin; } }
        public static void SetLimitUserStatus(bool status) { limitUserLogin = status; }
        private static double _app_Resulution = 0;

        public static double App_Resulution { get { return _app_Resulution; } }

        private static CommonSetting commonSetting = null;
        public static CommonSetting ComSetting { get { return commonSetting; } set { commonSetting = value; } }

        /// <summary>
        /// Starts as LABEL_CREATE_SE and is switched by SetProduct during startup.
        /// </summary>
        public static PRODUCT_TYPE pType = PRODUCT_TYPE.LABEL_CREATE_SE;

        public static void SetResulution(double res)
        {
            _app_Resulution = res;
        }
        private static MainForm mainf = null;   // 2016/10/08 ADD
        private static string url = string.Empty;

        /// <summary>
        /// A new value per process, set once in Main after the IPC decision.
        /// </summary>
        public static string guid = string.Empty;

        private static string AppName
        {
            get
            {
                object[] attributes = Assembly.GetExecutingAssembly().GetCustomAttributes(typeof(AssemblyTitleAttribute), false);
                if (attributes.Length > 0)
                {
                    AssemblyTitleAttribute titleAttribute = (AssemblyTitleAttribute)attributes[0];
                    if (titleAttribute.Title != string.Empty)
                    {
                        return titleAttribute.Title;
                    }
                }
                return Path.GetFileNameWithoutExtension(Assembly.GetExecutingAssembly().CodeBase);
            }
        }

        /// <summary>
        /// 再起動する時に必要です。
        /// </summary>
        [DllImport("user32.dll")]
        static extern bool SetForegroundWindow(IntPtr hWnd);

        [DllImport("user32.dll")]
        static extern bool ShowWindowAsync(IntPtr hWnd, int nCmdShow);

        [DllImport("user32.dll")]
        static extern bool IsIconic(IntPtr hWnd);

        /// <summary>
        /// Win32 ShowWindow command that restores a minimized window.
        /// </summary>
        private const int SW_RESTORE = 9;

        [STAThread]
        static void Main(string[] args) // 2008.01.28 Main End割り込み
        {
            string opt = string.Empty;

            mutexObject  = new Mutex(false, AppName);
            // Every return path below releases the mutex first, so a waiting launch is never left
            // blocked.
            mutexObject.WaitOne();

            myProcess = Process.GetCurrentProcess();
            // This process has created no window yet, so the count normally covers only the other
            // running instances.
            int otherProcessCnt = GetMyProcessCount();
            otherProcess = false;

            if(args.Length > 0)
            {
                // Only the last argument is examined. If it contains OtherProcessOption, the first
                // occurrence is cut out and the rest becomes opt; with an option text of "-n", the
                // argument "-na.lic" gives opt "a.lic" and marks a forced new instance.
                string chkStr = args[args.Length - 1];

                if (chkStr.Contains(Properties.Settings.Default.OtherProcessOption))
                {
                    int start = chkStr.IndexOf(Properties.Settings.Default.OtherProcessOption);
                    opt = chkStr.Remove(start, Properties.Settings.Default.OtherProcessOption.Length);
                    otherProcess = true;
                }
                else
                {
                    opt = chkStr;
                }

            }

            // The limit applies only to launches that will become a new instance; with
            // ProcessLimit 2 and two windows open, such a launch warns and exits.
            if (args.Length == 0 || otherProcess)
            {
                if (otherProcessCnt >= Properties.Settings.Default.ProcessLimit)
                {
                    MessageBox.Show(myProcess.ProcessName + "をこれ以上起動できません。", "注意",
                        MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    mutexObject.ReleaseMutex();
                    return;
                }
            }
            // With no other instance, become the server. With one, a plain or forced launch starts
            // its own server, while a launch with an argument brings the existing window forward
            // and forwards opt. With two or more, forward opt. If forwarding reaches no server,
            // startup continues as a full instance.
            if (otherProcessCnt == 0)
            {   //初回起動
                IpcCreateServer();
            }
            else if (otherProcessCnt == 1)
            {   //前ｲﾝｽﾀﾝｽがあるか？
                if (otherProcess || args.Length == 0)
                {   //ｻｰﾊﾞｰ開始
                    IpcCreateServer();
                }
                else
                {
                    Process wp = GetPreviousProcess();
                    if (wp != null && wp.MainWindowHandle != IntPtr.Zero)
                    {
                        WakeupWindow(wp.MainWindowHandle);
                    }
                    if (IpcCreateClient(opt))
                    {   //起動情報を送りました。(ﾗｲｾﾝｽﾌｧｲﾙ名を渡す)
                        mutexObject.ReleaseMutex();
                        return;
                    }
                }
            }
            else
            {
                if (IpcCreateClient(opt))
                {   //起動情報を送りました。(ﾗｲｾﾝｽﾌｧｲﾙ名を渡す)
                    mutexObject.ReleaseMutex();
                    return;
                }
            }


            // Runs only after the IPC decision, so forwarding launches exit without loading keys
            // or settings.
            SetProduct(); // 2008.01.24 追加

            EvvoDex.Core.Common.ProtectKeys.Load(); // 2008.01.23 ロード位置移動

            UserSettings.LoadSettings();    // 2020/09/18 ADD 設定ファイルをロード

            guid = System.Guid.NewGuid().ToString();   // 2016/10/08 ADD


            EvvoDex.Core.Drawing.Fx20.Drawing.Register(UnitType.Millimeter);

            //汎用ツールボックス用 Designer登録
            EvvoDex.Library.Barcode.Fx20.Drawing.Register();

            //CFTバーコードパーツ用Designer登録
            EvvoDex.Library.CFTBarcode.Fx20.Drawing.Register();

            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault( false );
            SplashForm.ShowSplash();

            mainf = new MainForm();

            // Released only once mainf exists, because m_msg_OnTrance dereferences mainf for any
            // message a later launch sends.
            mutexObject.ReleaseMutex(); // 2008.01.28 Mutex解除

            Application.Run(mainf);

            // 2020/09/18 ADD 設定ファイルをセーブ
            UserSettings.Current.Save();
        }

        /// <summary>
        /// IPC クライアントを設定します。
        /// </summary>
        private static bool IpcCreateClient(string path)
        {
            bool chked = false;
            for (int i = 0; i < Properties.Settings.Default.ProcessLimit; i++)
            {
                IpcClientChannel channel = new IpcClientChannel();
                // A fresh client channel is registered for each attempt. A failed attempt
                // unregisters it in the catch before the next pass, while a successful one leaves
                // it registered.
                ChannelServices.RegisterChannel(channel, true);
                string cnt = (i + 1).ToString();
                url = "ipc://" + AppName + cnt + "/msg";
                try
                {

                    // GetObject only builds a proxy. The connection happens in the DataTrance
                    // call, so a port with no server fails there and lands in the catch.
                    m_msg = (ClassFileInfo)Activator.GetObject(typeof(ClassFileInfo), url);

                    if (m_msg != null)
                    {
                        // Mode 1 and the argument text are raised as OnTrance in the server
                        // process.
                        m_msg.DataTrance(1, path);
                        chked = true;
                        break;
                    }
                }
                catch
                {

                    ChannelServices.UnregisterChannel(channel);
                }

            }
            return chked;
        }

        /// <summary>
        /// IPCのサーバーを設定及び追加します。
        /// </summary>
        private static bool IpcCreateServer()
        {
            string channelName = string.Empty;
            bool chked = false;

            // Takes the first port name, from AppName1 upward, whose registration succeeds. A name
            // already owned by a running instance throws, and the next number is tried; with
            // servers on 1 and 2, this gets 3.
            for (int i = 0; i < Properties.Settings.Default.ProcessLimit; i++)
            {
                channelName = AppName + (i + 1).ToString();

                try
                {
                    IDictionary props = new Hashtable();
                    props["portName"] = channelName;
                    // Only processes running under the same Windows account may connect to the
                    // channel.
                    props["authorizedGroup"] = WindowsIdentity.GetCurrent().Name;
                    ChannelServices.RegisterChannel(new IpcServerChannel(props, null), true);
                    chked = true;
                }
                catch
                {
                    continue;
                }
                break;
            }

            // If every name is taken, nothing is published and false is returned; Main does not
            // check this value.
            if(chked)
            {
                m_msg = new ClassFileInfo();
                m_msg.OnTrance += new ClassFileInfo.CallEventHandler(m_msg_OnTrance);
                // The object URI "msg" together with the port name forms the URL that
                // IpcCreateClient builds.
                System.Runtime.Remoting.RemotingServices.Marshal(m_msg, "msg", typeof(ClassFileInfo));
            }
            
            return chked;
        }

      
        public static void m_msg_OnTrance(ClassFileInfo.ClassFileInfoEventArg e)
        {
            // Called on a remoting thread when another launch forwards its argument; passes the
            // file name to the main form and ignores Mode.
            mainf.StartupNextInstance(e.FileName);
        }

        // 2016/10/08 ADD
        public static void WakeupWindow(IntPtr hWnd)
        {
            // A minimized window is restored first, because bringing it to the foreground alone
            // would leave it minimized.
            if (IsIconic(hWnd))
            {
                //アイコン化されている時は元に戻す
                ShowWindowAsync(hWnd, SW_RESTORE);
            }
            // ウィンドウを矢面に表示する
            SetForegroundWindow(hWnd);
        }

        /// <summary>
        /// 起動中の、自プロセスファイル名と一致のプロセス数を戻り値で返す
        /// </summary>
        public static int GetMyProcessCount()
        {
            //起動済みのインスタンスを数える
            int cnt = 0;

            // Only processes with a main window count, so launches still starting up are left out.
            foreach (Process p in Process.GetProcessesByName(myProcess.ProcessName))
            {
                //メインウインドウを持つプロセスのみが対象
                // A process that ends while the list is read has no window any more; it is not counted.
                IntPtr handle;
                try { handle = p.MainWindowHandle; } catch (InvalidOperationException) { continue; }
                if (!handle.Equals(IntPtr.Zero))
                {
                    cnt++;
                }
            }
            //一致プロセス数を返す
            return cnt;
        }

        /// <summary>
        /// 前ｲﾝｽﾀﾝｽを渡す
        /// </summary>
        public static Process GetPreviousProcess()
        {
            //Localのプロセスをすべて取得
            foreach (Process p in Process.GetProcessesByName(myProcess.ProcessName))
            {
                try
                {
                    // Sharing the name is not enough: the process must differ from this one and
                    // run from the same executable path, compared case-insensitively. The first
                    // match is returned without checking for a window.
                    if (p.Id != myProcess.Id && string.Compare(
                        p.MainModule.FileName, myProcess.MainModule.FileName, true) == 0)
                    {
                        return p;
                    }
                }
                catch (System.ComponentModel.Win32Exception)
                {
                    // A process whose module cannot be read is skipped.
                }
            }
            return null;
        }

        /// <summary>
        /// Set in Main when the last argument carries OtherProcessOption.
        /// </summary>
        private static bool otherProcess = false;


        #region ***** SetProduct *****
        private static void SetProduct()
        {
            // Runs before keys and settings are loaded in Main.
            pType = PRODUCT_TYPE.CARD_SE;
        }
        #endregion
    }

    /// <summary>
    /// Published by a server instance and called through a proxy by forwarding launches.
    /// </summary>
    public class ClassFileInfo : MarshalByRefObject
    {

        #region Custom EventArgs Class
        public class ClassFileInfoEventArg : EventArgs
        {
            private int m_mode = 0;
            public int Mode
            {
                get { return m_mode; }
                set { m_mode = value; }
            }

            public string FileName
            {
                get { return m_FileName; }
                set { m_FileName = value; }
            }
            private string m_FileName = "";

            public ClassFileInfoEventArg(int tmpMode, string tmpfName)
            {
                m_mode = tmpMode;
                m_FileName = tmpfName;
            }
        }
        #endregion


        public delegate void CallEventHandler(ClassFileInfoEventArg e);
        public event CallEventHandler OnTrance;

        public void DataTrance(int tmpmode , string tmpfname)
        {
            // With no handler attached the call does nothing, and the caller still sees success.
            if (OnTrance != null)
                OnTrance(new ClassFileInfoEventArg(tmpmode , tmpfname));
        }

        /// <summary>
        /// A null lease keeps the published object alive as long as the process, so the server
        /// stays reachable beyond the default remoting lease time.
        /// </summary>
        public override object InitializeLifetimeService()
        {
            return null;
        }
    }
}
