/*
 * Declares the value sets and delegate types nested inside MainForm, with no logic of its own.
 * Most enums number their members implicitly from zero, and separator members take up positions so
 * that later values keep counting past them. The delegates describe the signatures for creating a
 * DB, opening a document file, permitting column edits and history auto-save.
 */
using System;
using System.Windows.Forms;
using EvvoDex.Core.Common;
using EvvoDex.Core;
using CMN = EvvoDex.Core.Common;
using EvvoDex.Library.Controls;
using EvvoDex.Core.Drawing;
using EvvoDex.Core.Parts.Barcode;
using EvvoDex.Core.Parts;
using System.Diagnostics.CodeAnalysis;
using EvvoDex.Core.Parts.Frames;
using EvvoDex.Core.Parts.CFTBarcode;
using EvvoDex.Core.Parts.Tables;
using EvvoDex.Library.Barcode;
using Version = EvvoDex.Template.Common.VersionInfo;
using EvvoDex.Library.Barcode.Fx20;
using EvvoDex.Library.ExpressionParser;
using EvvoDex.Template;
using EvvoDex.Template.Common;
using EvvoDex.Library.CFTBarcode.Fx20;
using QRMAKERADLib;
using System.Runtime.Remoting.Lifetime;
using Microsoft.VisualBasic.FileIO;
using System.Net.Mail;
using System.Runtime.Serialization.Formatters.Soap;

namespace EvvoDex.Template
{
    public partial class MainForm : Form
    {
        /// <summary>
        /// Holds a single name string, so a default DEVNAME has devName set to null.
        /// </summary>
        public struct DEVNAME
        {
            public string devName;
        }

        #region 列挙体
        /// <summary>
        /// 覧体メニュー項目
        /// </summary>
        private enum MENU_ITEM
        {
            /// <summary>
            /// The values are set explicitly as 0 through 8, which matches what implicit numbering
            /// would give, so reordering these lines does not change any value.
            /// </summary>
            FILE = 0,
            EDIT = 1,
            VIEW = 2,
            INSERT = 3,
            LAYOUT = 4,
            TOOL = 5,
            DATABASE = 6,
            SETTING = 7,
            HELP = 8
        }

        /// <summary>
        /// ファイルメニュー項目
        /// </summary>
        private enum FILE_MENU_ITEM
        {
            /// <summary>
            /// With implicit numbering, SEPARATOR1 takes 2, so SAVE is 3 and SAVE_AS is 4.
            /// </summary>
            NEW,
            OPEN,
            SEPARATOR1,
            SAVE,
            SAVE_AS,
        }

        /// <summary>
        /// 表示メニュー項目
        /// </summary>
        private enum MENU_VIEW_ITEM
        {
            /// <summary>
            /// Each separator shifts the later members by one, giving ZOOM 9, SHEET 11 and UPDATE
            /// 13, so inserting or removing a member renumbers everything after it.
            /// </summary>
            DATAVIEW,
            SEPARATOR1,
            TOOLBAR,
            STATASBAR,
            SEPARATOR2,
            ROOLER,
            GUIDEBAR,
            GRID,
            SEPARATOR3,
            ZOOM,
            SEPARATOR4,
            SHEET,
            SEPARATOR5,
            UPDATE,
        }

        /// <summary>
        /// ツールバーメニュー項目
        /// </summary>
        private enum TOOLICON_MENU
        {
            /// <summary>
            /// Four separators interleave the entries, so PRINT is 4, CUT is 10 and REDUCT, the
            /// last member, is 17.
            /// </summary>
            NEW,
            OPEN,
            SAVE,
            SEPARATOR1,
            PRINT,
            PREVIEW,
            SEPARATOR2,
            BACK,
            FORE,
            SEPARATOR3,
            CUT,
            COPY,
            PASTE,
            SEPARATOR4,
            SHEET,
            ALL,
            EXPAND,
            REDUCT,
        }

        /// <summary>
        /// 設定メニュー項目
        /// </summary>
        private enum SettingITEMEnum
        {
            /// <summary>
            /// The separators here are named SEPARATOR, SEPARATOR2, SEPARATOR3 and SEPARATOR4, and
            /// they push EDITRECORD to 11.
            /// </summary>
            ENVIRONMENT,      // 環境設定
            PALETTE,          // パレット
            HISTORY,          // 履歴設定
            SEPARATOR,
            BARCOD_ADJUST,    // バーコード印刷調整 
            SEPARATOR2,
            AUTHORITY,        // セキュリティ
            SEPARATOR3,
            REPSETTING,       // 帳票ダイレクト印刷設定
            REPINFO,          // 帳票拡張印刷情報
            SEPARATOR4,
            EDITRECORD,
        }

        /// <summary>
        /// メニューファイルメニュー項目
        /// </summary>
        private enum MENU_FILE_ITEM
        {
            /// <summary>
            /// These members share their first five positions with FILE_MENU_ITEM (SAVE is 3 in
            /// both), but the two are distinct types, so converting between them needs a cast.
            /// </summary>
            NEW,
            OPEN,
            SEPARATOR1,
            SAVE,
            SAVEAS,
            SEPARATOR2,
            FORM,
            SEPARATOR3,
            PRINT,
            PREVIEW,
            SEPARATOR4,
            USED_FILE,
            SEPARATOR5,
            END
        };

        /// <summary>
        /// DataBaseメニュー項目
        /// </summary>
        private enum DataBaseItemMenu
        {
            /// <summary>
            /// The separators give UPDATEDB the value 10 and TOINNERDB the value 8.
            /// </summary>
            DBVIEW,           // DB表示
            SEPARATOR,
            DB_IMPORT,        // インポート
            DB_EXPORT,        // エキスポート
            SEPARATOR1,
            LITE_EDIT,        // レコード編集
            COLOR,            // 色
            SEPARATOR2,
            TOINNERDB,        // 内部データー変換
            SEPARATOR5,
            UPDATEDB,         // 内部データー更新指示
        };

        /// <summary>
        /// フォームコンテキストメニュー項目
        /// </summary>
        private enum FORM_CONTEXT
        {
            /// <summary>
            /// Unlike the menu enums, this set has no separators, so its values run contiguously
            /// from 0 to 4.
            /// </summary>
            INCERT,
            NAME_CHANGE,
            DELETE,
            COPY,
            MOVE
        }

        /// <summary>
        /// ファイルの末尾につける番号のタイプ
        /// </summary>
        private enum SUFFIX_TYPE
        {
            /// <summary>
            /// COUNT comes last and equals 3, the number of members before it.
            /// </summary>
            NEW,
            RENAME,
            COPY,
            COUNT,
        };

        /// <summary>
        /// ドキュメントタイプ
        /// </summary>
        protected enum DOC_TYPE
        {
            /// <summary>
            /// Because this enum is protected rather than private, types derived from MainForm can
            /// use it, and COUNT equals 3.
            /// </summary>
            SE,
            LITE,
            COPY_SE,
            COUNT,
        };

        /// <summary>
        /// Because Up is the first member, default(SpinPosition) is Up, not Neutral.
        /// </summary>
        private enum SpinPosition
        {
            Up,
            Down,
            Neutral,
        }
        #endregion


        #region デリゲート

        /// <summary>
        /// DB作成用
        /// </summary>
        private delegate void MKDB();

        /// <summary>
        /// ファイルを開きます。
        /// </summary>
        /// <param name="path">開くファイルへのパス</param>
        /// <returns>ファイルを開くのに成功したらDocOpenResult.OPENED、失敗したらDocOpenResult.NOT_OPENED。</returns>
        private delegate DocOpenResult OpenDocFile(string path);

        /// <summary>
        /// 列の編集を許可するメソッドを指定する場合に使用します。
        /// </summary>
        public delegate void DelegatePermitColumnEdit();

        #endregion


        #region 履歴

        /// <summary>履歴のオートセーブ処理を行うためのデリゲートです。</summary>
        private delegate void HistoryAutoSave(DateTime time);

        #endregion


    }
}
