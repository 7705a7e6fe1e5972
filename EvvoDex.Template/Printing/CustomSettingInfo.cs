/*
 * Holds one document's print settings: the printer and its DEVMODE bytes, copy counts and print
 * order, which records and forms to print, label cut choices, and extraction conditions. Each
 * property is an auto-property whose initializer sets its starting value, so a new instance starts
 * with empty strings and lists, Collate true, DBPrintCIndex -1, cut intervals of 1 and a nine-slot
 * BCutPositionList. Clone builds a separate copy: MemberwiseClone copies the value fields and
 * string references, then each array, list and query collection is replaced with a copy of its
 * own. OldQueryCol keeps the conditions from before the extraction screen opened, so a cancel can
 * put them back into QueryCol.
 */
using System;
using System.Collections.Generic;
using EvvoDex.Template.Common;
using EvvoDex.Template.Database;

namespace EvvoDex.Template.Printing
{
    /// <summary>
    /// 文書ごとの印刷設定です（プリンター、部数、カット、印刷するレコードと帳票、抽出条件）。
    /// </summary>
    [Serializable]
    public class CustomSettingInfo : ICloneable
    {
        #region プリンター

        /// <summary>
        /// プリンター名。空のときは既定のプリンター
        /// </summary>
        public string PrinterName { get; set; } = string.Empty;

        /// <summary>
        /// 印刷設定で保存した DEVMODE
        /// </summary>
        public byte[] Dev { get; set; }

        /// <summary>
        /// プリンターのプロパティ画面で設定した DEVMODE
        /// </summary>
        public byte[] pDevPropatySet { get; set; }

        /// <summary>
        /// pDevPropatySet のバイト数
        /// </summary>
        public uint DevPropatySize { get; set; }

        /// <summary>
        /// pDevPropatySet を設定したプリンター名
        /// </summary>
        public string PropatyDeviceName { get; set; } = string.Empty;

        #endregion

        #region 部数・順番

        /// <summary>
        /// 部単位で印刷する
        /// </summary>
        public bool Collate { get; set; } = true;

        /// <summary>
        /// 印刷の順番 0:帳票ごと 1:レコードごと
        /// </summary>
        public int PrintPerFormat { get; set; }

        /// <summary>
        /// 部数をデータベースの列から取る
        /// </summary>
        public bool CopiesFromDBNum { get; set; }

        /// <summary>
        /// 部数をレコードごとに指定する
        /// </summary>
        public bool CopiesFromRecordNum { get; set; }

        /// <summary>
        /// レコードごとの部数（行の順）
        /// </summary>
        public List<int> CopiesTemp { get; set; } = new List<int>();

        /// <summary>
        /// 部数をコピーで印刷する
        /// </summary>
        public bool CopyModePrint { get; set; }

        /// <summary>
        /// 部数をデータベースかレコード指定でコピー印刷する
        /// </summary>
        public bool CopyModePrintByDBorRecord { get; set; }

        /// <summary>
        /// 部数を取る列名
        /// </summary>
        public string DbPrintTargetColmun { get; set; } = string.Empty;

        /// <summary>
        /// 部数を取る列の位置。数値でないときは -1
        /// </summary>
        public int DBPrintCIndex { get; set; } = -1;

        /// <summary>
        /// 帳票ごとの印刷ページ数
        /// </summary>
        public List<int> PerFormPages { get; set; } = new List<int>();

        /// <summary>
        /// 固定オブジェクトだけの帳票もレコードの数だけ印刷する
        /// </summary>
        public bool FixObjRecordPrint { get; set; }

        #endregion

        #region 印刷するレコード・帳票

        /// <summary>
        /// 印刷するレコードの指定（"1,3-5" の形）
        /// </summary>
        public string RecordRangeWord { get; set; } = string.Empty;

        /// <summary>
        /// レコード指定のチェック状態
        /// </summary>
        public bool RecordSelectCheckState { get; set; }

        /// <summary>
        /// 帳票の選び方（FormSelect の値）
        /// </summary>
        public int FormSelect { get; set; }

        /// <summary>
        /// 編集中の帳票の位置
        /// </summary>
        public int CurrentIndex { get; set; }

        /// <summary>
        /// 選んだ帳票の名前
        /// </summary>
        public List<string> SelectedForms { get; set; } = new List<string>();

        /// <summary>
        /// カードの印刷面
        /// </summary>
        public CARD_FORM_SELECT CardFormSelectEnum { get; set; } = CARD_FORM_SELECT.SURFACE;

        /// <summary>
        /// 両面印刷で裏面の前にメッセージを出す
        /// </summary>
        public bool BackPrintMsg { get; set; }

        /// <summary>
        /// 仮想両面（片面ずつ印刷する）
        /// </summary>
        public bool VirtualDuplicate { get; set; }

        /// <summary>
        /// オーバーレイ印刷をする
        /// </summary>
        public bool Overlay { get; set; }

        #endregion

        #region カット

        /// <summary>
        /// ラベルカットをする
        /// </summary>
        public bool LabelCut { get; set; }

        /// <summary>
        /// カットの位置（CUT_MODE の値の位置）
        /// </summary>
        public bool[] BCutPositionList { get; set; } = new bool[9];

        /// <summary>
        /// Cut choices are also held as separate flags next to BCutPositionList; being bools, they
        /// are copied by value in Clone through MemberwiseClone without any extra step.
        /// </summary>
        public bool BJobStart { get; set; }
        public bool BJobMiddle { get; set; }
        public bool BJobEnd { get; set; }
        public bool BPageUnit { get; set; }
        public bool BGroupUnit { get; set; }
        public bool BGroupEnable { get; set; }
        public bool BGroupInnerCut { get; set; }
        public bool BRecordUnitCut { get; set; }
        public bool BRecordInnerCut { get; set; }
        public bool BFormCut { get; set; }

        /// <summary>
        /// 何ページごとにカットするか
        /// </summary>
        public int CutNumPage { get; set; } = 1;

        /// <summary>
        /// 何レコードごとにカットするか
        /// </summary>
        public int CutNumRecord { get; set; } = 1;

        /// <summary>
        /// グループ内で何枚ごとにカットするか
        /// </summary>
        public int CutNumGroup { get; set; } = 1;

        #endregion

        #region 抽出条件

        /// <summary>
        /// 抽出条件
        /// </summary>
        public QueryCollection QueryCol { get; set; } = new QueryCollection();

        /// <summary>
        /// 抽出画面を開く前の抽出条件（キャンセルで戻す）
        /// </summary>
        public QueryCollection OldQueryCol { get; set; } = new QueryCollection();

        #endregion

        /// <summary>
        /// 複製を作ります。リスト、配列、抽出条件も複製します。
        /// </summary>
        public CustomSettingInfo Clone()
        {
            // MemberwiseClone copies every field shallowly, so value types are copied and strings
            // are shared, which is harmless because strings cannot change. Arrays, lists and query
            // collections would still be shared with the original, so the lines below replace each
            // of them.
            CustomSettingInfo info = (CustomSettingInfo)this.MemberwiseClone();
            // The null-conditional keeps a null DEVMODE as null instead of throwing. Array.Clone
            // makes a new byte array of the same length, and because bytes are values, the copy
            // fully separates the two arrays.
            info.Dev = (byte[])this.Dev?.Clone();
            info.pDevPropatySet = (byte[])this.pDevPropatySet?.Clone();
            // The list constructor copies the elements into a new list, so adding or removing copy
            // counts on the clone leaves the original unchanged. A null list stays null.
            info.CopiesTemp = this.CopiesTemp == null ? null : new List<int>(this.CopiesTemp);
            info.PerFormPages = this.PerFormPages == null ? null : new List<int>(this.PerFormPages);
            info.SelectedForms = this.SelectedForms == null ? null : new List<string>(this.SelectedForms);
            // The copy keeps the source array's length, which is nine for a default instance. Each
            // slot lines up with the CUT_MODE value of the same number, so setting a cut on the
            // clone does not flip the original's flag.
            info.BCutPositionList = (bool[])this.BCutPositionList?.Clone();
            // Both conditions are copied through QueryCollection.Clone, so how deep they are
            // copied is decided by that method. Copying OldQueryCol as well lets a cancel on the
            // clone restore from its own saved conditions.
            info.QueryCol = this.QueryCol?.Clone();
            info.OldQueryCol = this.OldQueryCol?.Clone();
            return info;
        }

        /// <summary>
        /// Explicit ICloneable implementation: callers that use the interface get an object back,
        /// while direct callers get the typed copy.
        /// </summary>
        object ICloneable.Clone()
        {
            // This forwards to the typed Clone, so both paths produce the same copy.
            return this.Clone();
        }
    }
}
