using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Xml;

using EvvoDex.Library.Controls;
using EvvoDex.Template.Tools;

namespace EvvoDex.Template
{
    /// <summary>
    /// ユーザーごとの設定です。起動時に LoadSettings で読み込み、終了時に Current.Save で保存します。
    /// 保存先はユーザーのアプリケーションデータフォルダー（Folder.UserAppDataPath）の XML ファイルです。
    /// </summary>
    public class UserSettings
    {
        #region 定数

        /// <summary>
        /// 設定ファイル名
        /// </summary>
        private const string FileName = "UserSettings.xml";

        /// <summary>
        /// XML のルート要素名
        /// </summary>
        private const string RootName = "UserSettings";

        /// <summary>
        /// 貼り付けるたびにずらす量（表示単位）
        /// </summary>
        public const double PasteOffset = 3.0;

        /// <summary>
        /// 「最近使ったファイル」に表示する最大数
        /// </summary>
        public const int RecentFilesMaximum = 8;

        #endregion

        #region 現在の設定

        private static UserSettings _current;

        /// <summary>
        /// 現在の設定です。LoadSettings の前に読まれたときは既定値の設定を返します。
        /// </summary>
        public static UserSettings Current
        {
            get
            {
                // Until LoadSettings runs, Current is a default instance. LoadSettings then
                // replaces it, so references and referenceChanged handlers held on the earlier
                // object stay with that object.
                if (_current == null)
                {
                    _current = new UserSettings();
                }
                return _current;
            }
        }

        /// <summary>
        /// 設定ファイルを読み込んで Current にします。ファイルがないか読めないときは既定値です。
        /// </summary>
        public static void LoadSettings()
        {
            // Reading goes into a fresh object, so Current is never left half-loaded.
            UserSettings settings = new UserSettings();
            try
            {
                string path = GetFilePath();
                if (File.Exists(path))
                {
                    // A missing file is not an error, and the defaults stay as they are.
                    settings.Read(path);
                }
            }
            catch (Exception e)
            {
                // 壊れたファイルは無視して既定値で始めます。
                CreateDebug.WriteLine(System.Diagnostics.TraceLevel.Warning, "UserSettings.LoadSettings() {0}", e.Message);
                // Load errors outside the per-element parsing, such as malformed XML or a missing
                // folder, discard everything read so far and fall back to all defaults.
                settings = new UserSettings();
            }
            // Handlers attached to the previous instance do not follow this new one.
            _current = settings;
        }

        /// <summary>
        /// 設定ファイルのパスを返します。
        /// </summary>
        private static string GetFilePath()
        {
            return Path.Combine(Folder.UserAppDataPath, FileName);
        }

        #endregion

        #region イベント

        /// <summary>
        /// ReferenceDBSetting が変わったときに発生します。
        /// </summary>
        public event EventHandler referenceChanged;

        #endregion

        #region 設定値（既定値つき）

        private bool _referenceDBSetting = false;

        /// <summary>
        /// データベースを参照（インポート）するなら true
        /// </summary>
        public bool ReferenceDBSetting
        {
            get { return _referenceDBSetting; }
            set
            {
                // The event fires only on a real change, so setting the same value is silent.
                if (_referenceDBSetting != value)
                {
                    _referenceDBSetting = value;
                    if (referenceChanged != null)
                    {
                        referenceChanged(this, EventArgs.Empty);
                    }
                }
            }
        }

        /// <summary>
        /// 枠だけを表示するなら true
        /// </summary>
        public bool ViewFrameOnly { get; set; }

        /// <summary>
        /// グリッドを表示するなら true
        /// </summary>
        public bool GridVisible { get; set; }

        /// <summary>
        /// グリッドに合わせるなら true
        /// </summary>
        public bool GridSnap { get; set; }

        /// <summary>
        /// グリッドの間隔（mm）
        /// </summary>
        public double GridInterval { get; set; }

        /// <summary>
        /// グリッドの色
        /// </summary>
        public EvvoDex.Core.Common.Color GridColor { get; set; }

        /// <summary>
        /// グリッドの種類
        /// </summary>
        public GridStyles GridStyle { get; set; }

        /// <summary>
        /// ガイドを表示するなら true
        /// </summary>
        public bool GuideVisible { get; set; }

        /// <summary>
        /// ガイドに合わせるなら true
        /// </summary>
        public bool GuideSnap { get; set; }

        /// <summary>
        /// ガイドの線種
        /// </summary>
        public EvvoDex.Core.Common.DashStyle GuideStyle { get; set; }

        /// <summary>
        /// ガイドの色
        /// </summary>
        public EvvoDex.Core.Common.Color GuideColor { get; set; }

        /// <summary>
        /// Write and Read never touch this collection.
        /// </summary>
        private GuideBarCollection _guideBars = new GuideBarCollection();

        /// <summary>
        /// ガイドバー（ドキュメントごとに保存され、この設定ファイルには保存しません）
        /// </summary>
        public GuideBarCollection GuideBars
        {
            get { return _guideBars; }
        }

        /// <summary>
        /// 横向きの用紙を左に回転するなら true
        /// </summary>
        public bool LandscapeCCW { get; set; }

        /// <summary>
        /// 表示用画像の品質
        /// </summary>
        public ThumbnailQuality ImageQuality
        {
            // The value lives in a static field, so every instance shares it. Each new
            // UserSettings, including the lazy default, resets it to ThumbnailQuality.Default.
            get { return ImageSourceOperator.imageQuality; }
            set { ImageSourceOperator.imageQuality = value; }
        }

        /// <summary>
        /// 画像の印刷用データを縮小し始める大きさ（バイト）
        /// </summary>
        public int UpperLimite { get; set; }

        /// <summary>
        /// 画像の表示用データ（サムネイル）を作り始める大きさ（バイト）
        /// </summary>
        public int LowerLimite { get; set; }

        /// <summary>
        /// サムネイルの縮小率（1 より大きいと縮小）
        /// </summary>
        public double ThumbnailRatio { get; set; }

        /// <summary>
        /// 拡張印刷設定の確認メッセージを表示しないなら true
        /// </summary>
        public bool ShowExPrintMessageSetting { get; set; }

        /// <summary>
        /// メインウィンドウの位置と大きさ（空なら既定の位置）
        /// </summary>
        public Rectangle WindowBounds { get; set; }

        /// <summary>
        /// メインウィンドウの状態
        /// </summary>
        public FormWindowState WindowState { get; set; }

        /// <summary>
        /// メインウィンドウの分割位置
        /// </summary>
        public int SplitterDistance { get; set; }

        /// <summary>
        /// メインツールバーを表示するなら true
        /// </summary>
        public bool ToolbarMainVisible { get; set; }

        /// <summary>
        /// レイアウトツールバーを表示するなら true
        /// </summary>
        public bool ToolbarLayoutVisible { get; set; }

        /// <summary>
        /// 挿入ツールバーを表示するなら true
        /// </summary>
        public bool ToolbarImportVisible { get; set; }

        /// <summary>
        /// ステータスバーを表示するなら true
        /// </summary>
        public bool StatusBarVisible { get; set; }

        /// <summary>
        /// ルーラーを表示するなら true
        /// </summary>
        public bool RulerVisible { get; set; }

        /// <summary>
        /// 印刷範囲を表示するなら true
        /// </summary>
        public bool PrintAreaVisible { get; set; }

        /// <summary>
        /// 余白を表示するなら true
        /// </summary>
        public bool MarginAreaVisible { get; set; }

        /// <summary>
        /// ファイルを開く・保存するときの最初のフォルダー
        /// </summary>
        public string InitialDirectory { get; set; }

        private List<string> _recentFiles = new List<string>();

        /// <summary>
        /// 最近使ったファイル（新しい順）
        /// </summary>
        public List<string> RecentFiles
        {
            get { return _recentFiles; }
        }

        private List<string> _searchDlgSearchWords = new List<string>();

        /// <summary>
        /// 検索ダイアログで検索した文字列
        /// </summary>
        public List<string> SearchDlgSearchWords
        {
            get { return _searchDlgSearchWords; }
        }

        private List<string> _replaceDlgSearchWords = new List<string>();

        /// <summary>
        /// 置換ダイアログで検索した文字列
        /// </summary>
        public List<string> ReplaceDlgSearchWords
        {
            get { return _replaceDlgSearchWords; }
        }

        private List<string> _replaceDlgReplaceWords = new List<string>();

        /// <summary>
        /// 置換ダイアログで置換した文字列
        /// </summary>
        public List<string> ReplaceDlgReplaceWords
        {
            get { return _replaceDlgReplaceWords; }
        }

        #endregion

        #region 初期化

        /// <summary>
        /// 既定値で初期化します。
        /// </summary>
        public UserSettings()
        {
            // Only the guide values come from Properties.Settings.Default, and the other defaults
            // are fixed here.
            Properties.Settings defaults = Properties.Settings.Default;
            this.ViewFrameOnly = false;
            this.GridVisible = false;
            this.GridSnap = false;
            this.GridInterval = 5.0;
            this.GridColor = EvvoDex.Core.Common.Color.FromArgb(255, 192, 192, 192);
            this.GridStyle = GridStyles.Dot;
            this.GuideVisible = defaults.GuideVisible;
            this.GuideSnap = defaults.GuideSnap;
            this.GuideStyle = defaults.GuideStyle;
            this.GuideColor = defaults.GuideColor;
            this.LandscapeCCW = false;
            this.ImageQuality = ThumbnailQuality.Default;
            // This is 3 * 1024 * 1024 = 3,145,728 bytes, and the lower limit is 300 * 1024 =
            // 307,200 bytes.
            this.UpperLimite = 3 * 1024 * 1024;
            this.LowerLimite = 300 * 1024;
            this.ThumbnailRatio = 4.0;
            this.ShowExPrintMessageSetting = false;
            // Rectangle.Empty means the window uses its default position.
            this.WindowBounds = Rectangle.Empty;
            this.WindowState = FormWindowState.Normal;
            this.SplitterDistance = 0;
            this.ToolbarMainVisible = true;
            this.ToolbarLayoutVisible = true;
            this.ToolbarImportVisible = true;
            this.StatusBarVisible = true;
            this.RulerVisible = true;
            this.PrintAreaVisible = true;
            this.MarginAreaVisible = true;
            // This default is the user's documents folder, and it is used when the file has no
            // InitialDirectory element.
            this.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
        }

        #endregion

        #region 保存と読み込み

        /// <summary>
        /// 設定をファイルに保存します。保存できなかったときは何もしません。
        /// </summary>
        public void Save()
        {
            try
            {
                this.Write(GetFilePath());
            }
            catch (Exception e)
            {
                CreateDebug.WriteLine(System.Diagnostics.TraceLevel.Warning, "UserSettings.Save() {0}", e.Message);
            }
        }

        /// <summary>
        /// 設定を XML ファイルに書き込みます。
        /// </summary>
        private void Write(string path)
        {
            XmlWriterSettings ws = new XmlWriterSettings();
            ws.Indent = true;
            // The file is UTF-8 without a byte order mark.
            ws.Encoding = new UTF8Encoding(false);
            // The file is written in full to a .tmp file before it replaces the real file, so an
            // exception while writing leaves the previous settings file in place.
            string temp = path + ".tmp";
            using (XmlWriter w = XmlWriter.Create(temp, ws))
            {
                w.WriteStartDocument();
                w.WriteStartElement(RootName);
                WriteValue(w, "ReferenceDBSetting", this.ReferenceDBSetting);
                WriteValue(w, "ViewFrameOnly", this.ViewFrameOnly);
                WriteValue(w, "GridVisible", this.GridVisible);
                WriteValue(w, "GridSnap", this.GridSnap);
                WriteValue(w, "GridInterval", this.GridInterval);
                // Colors are stored as the int from ToArgb and read back through FromArgb(int).
                WriteValue(w, "GridColor", this.GridColor.ToArgb());
                // Enums are written by name. Enum.Parse reads them back, and renaming an enum
                // member drops that saved value.
                WriteValue(w, "GridStyle", this.GridStyle);
                WriteValue(w, "GuideVisible", this.GuideVisible);
                WriteValue(w, "GuideSnap", this.GuideSnap);
                WriteValue(w, "GuideStyle", this.GuideStyle);
                WriteValue(w, "GuideColor", this.GuideColor.ToArgb());
                WriteValue(w, "LandscapeCCW", this.LandscapeCCW);
                WriteValue(w, "ImageQuality", this.ImageQuality);
                WriteValue(w, "UpperLimite", this.UpperLimite);
                WriteValue(w, "LowerLimite", this.LowerLimite);
                WriteValue(w, "ThumbnailRatio", this.ThumbnailRatio);
                WriteValue(w, "ShowExPrintMessageSetting", this.ShowExPrintMessageSetting);
                // Bounds are written as "X,Y,Width,Height", for example "-8,-8,1296,1000".
                // ReadValue accepts only exactly four parts.
                WriteValue(w, "WindowBounds", string.Format(CultureInfo.InvariantCulture, "{0},{1},{2},{3}",
                    this.WindowBounds.X, this.WindowBounds.Y, this.WindowBounds.Width, this.WindowBounds.Height));
                WriteValue(w, "WindowState", this.WindowState);
                WriteValue(w, "SplitterDistance", this.SplitterDistance);
                WriteValue(w, "ToolbarMainVisible", this.ToolbarMainVisible);
                WriteValue(w, "ToolbarLayoutVisible", this.ToolbarLayoutVisible);
                WriteValue(w, "ToolbarImportVisible", this.ToolbarImportVisible);
                WriteValue(w, "StatusBarVisible", this.StatusBarVisible);
                WriteValue(w, "RulerVisible", this.RulerVisible);
                WriteValue(w, "PrintAreaVisible", this.PrintAreaVisible);
                WriteValue(w, "MarginAreaVisible", this.MarginAreaVisible);
                // A null directory is written as an empty string, which reads back as "" and not
                // as the default folder.
                WriteValue(w, "InitialDirectory", this.InitialDirectory ?? string.Empty);
                WriteList(w, "RecentFiles", this.RecentFiles);
                WriteList(w, "SearchDlgSearchWords", this.SearchDlgSearchWords);
                WriteList(w, "ReplaceDlgSearchWords", this.ReplaceDlgSearchWords);
                WriteList(w, "ReplaceDlgReplaceWords", this.ReplaceDlgReplaceWords);
                w.WriteEndElement();
                w.WriteEndDocument();
            }
            // File.Move throws if the target already exists, so the old file is deleted first.
            if (File.Exists(path))
            {
                File.Delete(path);
            }
            File.Move(temp, path);
        }

        private static void WriteValue(XmlWriter w, string name, object value)
        {
            // The invariant culture keeps the "." decimal separator and the "True"/"False" text
            // that double.Parse(s, ci) and bool.Parse expect.
            w.WriteElementString(name, Convert.ToString(value, CultureInfo.InvariantCulture));
        }

        private static void WriteList(XmlWriter w, string name, List<string> list)
        {
            w.WriteStartElement(name);
            foreach (string item in list)
            {
                // Null items are saved as empty strings and come back as "".
                w.WriteElementString("Item", item ?? string.Empty);
            }
            w.WriteEndElement();
        }

        /// <summary>
        /// XML ファイルから設定を読み込みます。ない要素や読めない要素は既定値のままです。
        /// </summary>
        private void Read(string path)
        {
            XmlDocument doc = new XmlDocument();
            doc.Load(path);
            XmlElement root = doc.DocumentElement;
            // A file with a different root element is ignored as a whole, and all values stay at
            // their defaults.
            if (root == null || root.Name != RootName)
            {
                return;
            }
            // Element order does not matter. If a scalar element appears twice, the last one wins.
            foreach (XmlNode node in root.ChildNodes)
            {
                XmlElement e = node as XmlElement;
                if (e == null)
                {
                    continue;
                }
                // A bad value skips only that element, such as an unknown enum name
                // (ArgumentException) or an int out of range (OverflowException). Any other
                // exception type reaches LoadSettings, which discards the whole object.
                try
                {
                    this.ReadValue(e);
                }
                catch (FormatException)
                {
                }
                catch (OverflowException)
                {
                }
                catch (ArgumentException)
                {
                }
            }
        }

        private void ReadValue(XmlElement e)
        {
            string s = e.InnerText;
            CultureInfo ci = CultureInfo.InvariantCulture;
            // Unknown element names fall through the switch, so files with extra elements still
            // load.
            switch (e.Name)
            {
                // The field is set directly, so loading never raises referenceChanged.
                case "ReferenceDBSetting": this._referenceDBSetting = bool.Parse(s); break;
                case "ViewFrameOnly": this.ViewFrameOnly = bool.Parse(s); break;
                case "GridVisible": this.GridVisible = bool.Parse(s); break;
                case "GridSnap": this.GridSnap = bool.Parse(s); break;
                case "GridInterval": this.GridInterval = double.Parse(s, ci); break;
                case "GridColor": this.GridColor = EvvoDex.Core.Common.Color.FromArgb(int.Parse(s, ci)); break;
                case "GridStyle": this.GridStyle = (GridStyles)Enum.Parse(typeof(GridStyles), s); break;
                case "GuideVisible": this.GuideVisible = bool.Parse(s); break;
                case "GuideSnap": this.GuideSnap = bool.Parse(s); break;
                case "GuideStyle": this.GuideStyle = (EvvoDex.Core.Common.DashStyle)Enum.Parse(typeof(EvvoDex.Core.Common.DashStyle), s); break;
                case "GuideColor": this.GuideColor = EvvoDex.Core.Common.Color.FromArgb(int.Parse(s, ci)); break;
                case "LandscapeCCW": this.LandscapeCCW = bool.Parse(s); break;
                case "ImageQuality": this.ImageQuality = (ThumbnailQuality)Enum.Parse(typeof(ThumbnailQuality), s); break;
                case "UpperLimite": this.UpperLimite = int.Parse(s, ci); break;
                case "LowerLimite": this.LowerLimite = int.Parse(s, ci); break;
                case "ThumbnailRatio": this.ThumbnailRatio = double.Parse(s, ci); break;
                case "ShowExPrintMessageSetting": this.ShowExPrintMessageSetting = bool.Parse(s); break;
                case "WindowBounds":
                    {
                        string[] v = s.Split(',');
                        if (v.Length == 4)
                        {
                            // If one of the four numbers fails to parse, WindowBounds keeps its
                            // previous value.
                            this.WindowBounds = new Rectangle(int.Parse(v[0], ci), int.Parse(v[1], ci), int.Parse(v[2], ci), int.Parse(v[3], ci));
                        }
                        break;
                    }
                case "WindowState": this.WindowState = (FormWindowState)Enum.Parse(typeof(FormWindowState), s); break;
                case "SplitterDistance": this.SplitterDistance = int.Parse(s, ci); break;
                case "ToolbarMainVisible": this.ToolbarMainVisible = bool.Parse(s); break;
                case "ToolbarLayoutVisible": this.ToolbarLayoutVisible = bool.Parse(s); break;
                case "ToolbarImportVisible": this.ToolbarImportVisible = bool.Parse(s); break;
                case "StatusBarVisible": this.StatusBarVisible = bool.Parse(s); break;
                case "RulerVisible": this.RulerVisible = bool.Parse(s); break;
                case "PrintAreaVisible": this.PrintAreaVisible = bool.Parse(s); break;
                case "MarginAreaVisible": this.MarginAreaVisible = bool.Parse(s); break;
                // The path is taken as written, and the folder's existence is not checked here.
                case "InitialDirectory": this.InitialDirectory = s; break;
                case "RecentFiles": ReadList(e, this.RecentFiles); break;
                case "SearchDlgSearchWords": ReadList(e, this.SearchDlgSearchWords); break;
                case "ReplaceDlgSearchWords": ReadList(e, this.ReplaceDlgSearchWords); break;
                case "ReplaceDlgReplaceWords": ReadList(e, this.ReplaceDlgReplaceWords); break;
            }
        }

        private static void ReadList(XmlElement e, List<string> list)
        {
            // Clearing first means an empty list element yields an empty list. A missing element
            // keeps the current contents.
            list.Clear();
            foreach (XmlNode node in e.ChildNodes)
            {
                // Only Item children are read, and duplicates are kept. No limit such as
                // RecentFilesMaximum is applied here.
                if (node.NodeType == XmlNodeType.Element && node.Name == "Item")
                {
                    list.Add(node.InnerText);
                }
            }
        }

        #endregion
    }
}
