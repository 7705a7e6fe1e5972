/*
 * Walks every page, layout and part of a PageCollection, descending into groups, and re-tunes each
 * CFT or AD barcode frame for a new print resolution. BarValueChange drives the walk,
 * BarValueAdjustInGroup handles nested groups recursively, and BarValueAdjust picks the barcode
 * kind from the frame type. CFT barcodes first have their manual black and white width arrays
 * rebuilt, then both kinds get the resolution change inside a BeginUpdate/EndUpdate bracket. The
 * static PrinterName is shared state read only for CFT barcodes, so it should be set before
 * BarValueChange runs.
 */
using System;
using System.Windows.Forms;
using System.Xml.Serialization;
using EvvoDex;
using EvvoDex.Template;
using EvvoDex.Template.Common;
using EvvoDex.Library.Barcode;
using EvvoDex.Template.Parts;
using EvvoDex.Core.Parts.Frames;
using EvvoDex.Core.Parts;
using EvvoDex.Template.Documents;
using EvvoDex.Core.Parts.Tables;
using EvvoDex.Core.Parts.Group;

namespace EvvoDex.Template.Printing
{
    //バーコード生成時に自動調整が必要である。

    /// <summary>
    /// バーコードオートプロパティ調整クラス
    /// </summary>
    public static class BarcodeValue
    {
        /// <summary>
        /// プリンタ名
        /// </summary>
        static string printerName = String.Empty;
        /// <summary>
        /// プリンタ名のゲッターセッター
        /// </summary>
        public static string PrinterName { get { return printerName; } set { printerName = value; } }
        /// <summary>
        /// バーコードの調整を解像度から判断
        /// </summary>
        /// <param name="newResulution">変更先の解像度</param>
        /// <param name="autoBarAdjustParam">オートパラメータ調整準使用の場合利用するパラメータ</param>
        /// <param name="pages">ページリスト</param>
        /// <returns>解像度変更に成功したか</returns>
        internal static bool BarValueChange(double newResulution, BarcodePropertyAdjuster.AutoBarAdjustParam autoBarAdjustParam, PageCollection pages)
        {
            //返り値
            bool resChange = false;
            //すべてのレイアウト内のパーツに対して
            for (int pagesCnt = 0; pagesCnt < pages.Count; pagesCnt++)
            {
                //以下のループのときに使用するページ
                Page nowPage = pages[pagesCnt];
                // Each page can hold several layouts, and every one of them is scanned.
                for (int lyCnt = 0; lyCnt < nowPage.LayoutList.Count; lyCnt++)
                {
                    //以下ループのときに使用する一枚のレイアウトの全パーツ
                    Layout layout = nowPage.LayoutList[lyCnt];
                    PartsCollection parMng = layout.PartsList;
                    // Only the layout's top-level parts are listed here; parts inside groups are
                    // reached through BarValueAdjustInGroup.
                    for (int pCnt = 0; pCnt < parMng.Count; pCnt++)
                    {
                        PartsBase parts = parMng[pCnt];

                        //バー用バーコードCFTフレーム
                        DataFrame frameParts = null;

                        //バー用バーコードCFTフレーム取得――取得できなかった場合nullで返ってくる
                        if (parts is DataFrame)
                        {
                            // The cast follows the type check, so the null test below passes
                            // whenever this branch is taken.
                            frameParts = parts as DataFrame;
                            if (frameParts != null)
                            {
                                // resChange goes by ref so that any adjusted frame, at any depth,
                                // turns the shared flag true; nothing sets it back to false.
                                BarValueAdjust(newResulution, ref autoBarAdjustParam, ref resChange, frameParts);
                            }
                        }
                        else if (parts is GroupBase)
                        {
                            // parMng[pCnt] is the same object as parts, so the group is handed
                            // over as a PartsBase and cast again inside.
                            BarValueAdjustInGroup(parMng[pCnt], newResulution, ref autoBarAdjustParam, ref resChange);
                        }
                    }
                }
            }
            // Stays false when there are no pages, no CFT or AD barcode frames, or when a frame's
            // InternalParts is not the expected barcode type.
            return resChange;
        }
        /// <summary>
        /// グループパーツの中のバーパーツを調整する
        /// </summary>
        /// <param name="partsBase"></param>
        /// <param name="newResulution"></param>
        private static void BarValueAdjustInGroup(PartsBase partsBase, double newResulution, ref BarcodePropertyAdjuster.AutoBarAdjustParam autoBarAdjustParam, ref bool resChange)
        {
            GroupBase group = partsBase as GroupBase;
            // A part that is not a GroupBase is ignored here.
            if (group != null)
            {
                // Groups nested in groups are followed to any depth; parts other than groups and
                // DataFrames are skipped.
                foreach (PartsBase inGroupParts in group.PartsList)
                {
                    //グループなら再起関数で
                    if (inGroupParts is GroupBase)
                    {
                        BarValueAdjustInGroup(inGroupParts, newResulution, ref autoBarAdjustParam, ref resChange);
                    }
                    else if (inGroupParts is DataFrame)
                    {
                        DataFrame frameParts = inGroupParts as DataFrame;
                        if (frameParts != null)
                        {
                            // Same per-frame handling as top-level frames, so grouped barcodes
                            // adjust exactly like ungrouped ones.
                            BarValueAdjust(newResulution, ref autoBarAdjustParam, ref resChange, frameParts);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// バーデータを調整して、解像度を変更する
        /// </summary>
        /// <param name="newResulution"></param>
        /// <param name="autoBarAdjustParam"></param>
        /// <param name="resChange"></param>
        /// <param name="frameParts"></param>
        private static void BarValueAdjust(double newResulution, ref BarcodePropertyAdjuster.AutoBarAdjustParam autoBarAdjustParam, ref bool resChange, DataFrame frameParts)
        {
            // Frame types other than CftBarcode and AdBarcode match no case and leave the frame
            // and resChange untouched.
            FrameTypes fType = frameParts.FrameType;
            FieldBarcodeCft cft;
            FieldBarcodeAd barAd;
            switch (fType)
            {
                //CFT
                case FrameTypes.CftBarcode:
                    // If InternalParts is not a FieldBarcodeCft, the cast yields null and this
                    // frame is silently skipped.
                    cft = frameParts.InternalParts as FieldBarcodeCft;
                    if (cft != null)
                    {
                        //過去の印刷が残ってると白黒の数がちがうことが起きる
                        RemakeManualBlackandWhite(cft);
                        // The width arrays are rebuilt before the resolution change, so the
                        // adjustment works on fresh four-element arrays.
                        AdjustCFTBarValue(newResulution, autoBarAdjustParam, cft);
                        resChange = true;
                    }
                    break;

                //AD
                case FrameTypes.AdBarcode:
                    barAd = frameParts.InternalParts as FieldBarcodeAd;
                    if (barAd != null)
                    {
                        AdjustBarAdValue(newResulution, autoBarAdjustParam, barAd);
                        resChange = true;
                    }
                    break;
            }
        }

        /// <summary>
        /// 黒白設定が異なるケースを強引に直す
        /// </summary>
        /// <param name="cft"></param>
        static void RemakeManualBlackandWhite(FieldBarcodeCft cft)
        {
            // Copies the first four entries of each width array into a new array of length four,
            // e.g. a six-entry black array keeps only its first four values. A null or shorter
            // array throws, the empty catch swallows it, and any array already replaced stays
            // replaced.
            try
            {
                int one = cft.ManualBarWidthBlack[0];
                int two = cft.ManualBarWidthBlack[1];
                int three = cft.ManualBarWidthBlack[2];
                int four = cft.ManualBarWidthBlack[3];
                cft.ManualBarWidthBlack = new int[4];
                cft.ManualBarWidthBlack[0] = one;
                cft.ManualBarWidthBlack[1] = two;
                cft.ManualBarWidthBlack[2] = three;
                cft.ManualBarWidthBlack[3] = four;

                // Only reached if the black array was rebuilt without error.
                one = cft.ManualBarWidthWhite[0];
                two = cft.ManualBarWidthWhite[1];
                three = cft.ManualBarWidthWhite[2];
                four = cft.ManualBarWidthWhite[3];

                cft.ManualBarWidthWhite = new int[4];
                cft.ManualBarWidthWhite[0] = one;
                cft.ManualBarWidthWhite[1] = two;
                cft.ManualBarWidthWhite[2] = three;
                cft.ManualBarWidthWhite[3] = four;
            }
            catch
            {

            }
        }

        /// <summary>
        /// CFTバーコードの値
        /// </summary>
        /// <param name="newResulution">変更先の解像度</param>
        /// <param name="autoBarAdjustParam">調整準使用の場合利用するパラメータ</param>
        /// <param name="barcodeCft">CFTパーツの参照</param>
        private static void AdjustCFTBarValue(double newResulution, BarcodePropertyAdjuster.AutoBarAdjustParam autoBarAdjustParam, FieldBarcodeCft barcodeCft)
        {
            //オブジェクトの再構築フラグ
            bool redraw = false;
            //開始を教える
            barcodeCft.BeginUpdate();
            // Resolution and printer name are set inside the update bracket, before
            // UpdateDrawParam computes the new drawing values.
            barcodeCft.ChangeResulution(newResulution);
            // Only CFT barcodes take the printer name; the AD path does not set one.
            barcodeCft.PrinterName = PrinterName;
            // The returned flag decides whether EndUpdate rebuilds the barcode object.
            redraw = barcodeCft.UpdateDrawParam(autoBarAdjustParam);
            //オブジェクト再構築
            barcodeCft.EndUpdate(redraw);

        }
        /// <summary>
        /// ADバーコードの値を調整する
        /// </summary>
        /// <param name="newResulution">変更先の解像度</param>
        /// <param name="autoBarAdjustParam">調整準使用の場合利用するパラメータ</param>
        /// <param name="barcodeAd">ADパーツ</param>
        private static void AdjustBarAdValue(double newResulution, BarcodePropertyAdjuster.AutoBarAdjustParam autoBarAdjustParam, FieldBarcodeAd barcodeAd)
        {
            //オブジェクトの再構築フラグ
            bool redraw = false;
            //アップデートの開始を教える
            barcodeAd.BeginUpdate();
            // Same sequence as the CFT path, but without rebuilding the width arrays or setting a
            // printer name.
            barcodeAd.ChangeResulution(newResulution);

            // As with CFT, EndUpdate rebuilds the object only when this returns true.
            redraw = barcodeAd.UpdateDrawParam(autoBarAdjustParam);
            //オブジェクトを再構築する。
            barcodeAd.EndUpdate(redraw);
        }
    }
}
