/*
 * Decides from version numbers whether a document read from an older save needs a compatibility
 * step, and then either trims trailing line breaks from its text fields or tells the caller to
 * stop reading. CompatibilityCheck walks the caller's CompatibilityManager entries in order and
 * asks IsNeedAdjust about each item. IsNeedAdjust looks the item up in the static
 * compatibilityDic, turns the item's verification version, the document's ReadingVersion and a
 * fixed module version into plain integers, and applies the subject's Condition through one of two
 * CompareVersion overloads. For TextNewLine, RemoveNewLine walks every page, layout and part,
 * recursing into groups down to FieldText parts held by DataFrames; other items can only block
 * reading. The dictionary is the only shared state, and the shown code only reads it after its
 * initializer.
 */
using System;

using EvvoDex.Template.Documents;
using System.Collections.Generic;
using EvvoDex.Core.Parts;
using EvvoDex.Core.Parts.Group;
using EvvoDex.Core.Parts.Frames;
using EvvoDex.Template.Parts;
using EvvoDex.Template.ProgramControl;
using EvvoDex.Template.Common;
using Microsoft.Win32;

namespace EvvoDex.Template.Common
{
    /// <summary>
    /// Checks documents saved by older versions against per-item compatibility rules, either
    /// repairing them in place or refusing to open them.
    /// </summary>
    public static class ManagingVersion
    {
        #region カタログ互換性チェック
        //カタログ版互換確認
        private static Dictionary<CompatibilityItem, SubjectInfo> compatibilityDic = new Dictionary<CompatibilityItem, SubjectInfo>() { { CompatibilityItem.TextNewLine, new TextNewLineSubject() }, { CompatibilityItem.TableQuery, new TableQuerySubject() } };

        /// <summary>
        /// Result rules: TextNewLine sets the result, Return is sent back at once when a refused
        /// item needs adjusting, and otherwise the result stays Error if the manager holds no
        /// TextNewLine entry.
        /// </summary>
        public static CompatibilityResult CompatibilityCheck(Document inputDoc, CompatibilityManager manager)
        {
            // An empty manager, or one without a TextNewLine entry, leaves this as Error.
            CompatibilityResult isExec = CompatibilityResult.Error;
            // Entries are handled in the manager's own order, so both the returned value and which
            // entries run at all depend on that order.
            for (int i = 0; i < manager.Count; i++)
            {
                // An exception on one entry is swallowed so the remaining entries are still
                // checked; isExec keeps its earlier value.
                try
                {
                    // TextNewLine is the only item repaired in place; the others can only allow or
                    // block reading.
                    if (manager[i].Item == CompatibilityItem.TextNewLine)
                    {
                        // Each TextNewLine entry overwrites isExec, so with more than one such
                        // entry only the last result counts. CheckTextNewLine only yields Continue
                        // or Error, which means Return can come only from the blocking branch
                        // below.
                        isExec = CheckTextNewLine(inputDoc);
                    }
                    else
                    {   //他の確認は基本このブロック内
                        // The entry's ReadPermission decides whether reading may go on, but the
                        // version rule comes from compatibilityDic for the same item.
                        CompatibilitySubject cSbjct = manager[i];
                        // IsNeedAdjust answers from compatibilityDic, not from the manager entry.
                        // An item the dictionary does not hold therefore never counts as needing
                        // adjustment, and it cannot block, whatever its ReadPermission says.
                        if (IsNeedAdjust(inputDoc, manager[i].Item))
                        {
                            // When adjustment is needed but ReadPermission is true, nothing is
                            // done for this item and isExec keeps its value, so a permitted item
                            // never changes the outcome.
                            if (cSbjct.ReadPermission == false)
                            {
                                // Stops at the first blocking item, so later entries, including a
                                // TextNewLine repair, never run.
                                return CompatibilityResult.Return;
                            }
                        }
                    }
                }
#pragma warning disable 0168
                catch
                {
                }
#pragma warning restore 0168
            }
            // Example: entries [TableQuery with ReadPermission true, TextNewLine], where the
            // document needs the newline repair and it succeeds. TableQuery leaves isExec
            // untouched, TextNewLine sets Continue, and Continue is returned.
            return isExec;
        }
        #endregion

        #region 各カタログ処理
        /// <summary>
        /// Continue when no repair is needed or the repair succeeded; Error only when RemoveNewLine
        /// failed.
        /// </summary>
        private static CompatibilityResult CheckTextNewLine(Document doc)
        {

            // The decision rests only on the version rule, not on the text, so a document whose
            // version does not call for it is never scanned, even if its fields end in line
            // breaks.
            if (IsNeedAdjust(doc, CompatibilityItem.TextNewLine))
            {
                // RemoveNewLine(Document) reports failure only through its catch, so false here
                // means an exception was thrown somewhere in the walk.
                if (RemoveNewLine(doc))
                {
                    // Continue after a repair tells the caller reading can go on with the already
                    // modified document.
                    return CompatibilityResult.Continue;
                }
                else
                {
                    // Parts visited before the failure stay trimmed, so the document may be partly
                    // changed when Error is returned.
                    return CompatibilityResult.Error;
                }
            }
            else
            {
                // No repair is needed, so the document is returned unchanged and still reported as
                // Continue.
                return CompatibilityResult.Continue;
            }
        }
        #endregion

        #region CompatibilityヘルパーメソッッドTextNewLine
        /// <summary>
        /// Walks every part on every layout of every page. Any exception stops the walk and reports
        /// failure, so parts visited before it stay modified.
        /// </summary>
        private static bool RemoveNewLine(Document doc)
        {
            // The single try covers the whole walk, including the recursion in GroupRemoveNewLine,
            // so an exception at any depth lands in the one catch below.
            try
            {
                // Pages, layouts and parts are visited in the order their lists hold them; the
                // walk changes only FixText values and never adds or removes items from these
                // lists.
                foreach (Page page in doc.Pages)
                {
                    foreach (Layout lay in page.LayoutList)
                    {
                        foreach (PartsBase parts in lay.PartsList)
                        {

                            // Groups can nest, so they go through the recursive path.
                            if (parts is GroupBase)
                            {
                                // Top-level groups go through the recursive walk; everything else
                                // goes straight to the DataFrame check.
                                GroupRemoveNewLine(parts);
                            }
                            else
                            {
                                UnGroupRemoveNewLine(parts);
                            }

                        }
                    }
                }
            }
#pragma warning disable 0168
            catch
            {
                // This false becomes Error in CheckTextNewLine and then the result of
                // CompatibilityCheck, unless a later TextNewLine entry overwrites it.
                return false;
            }
#pragma warning restore 0168

            return true;

        }

        /// <summary>
        /// Only a DataFrame whose inner part is a FieldText is trimmed; every other part is left
        /// alone.
        /// </summary>
        private static void UnGroupRemoveNewLine(PartsBase parts)
        {
            // Parts that are not DataFrames, including plain FieldText parts placed directly on a
            // layout, are not touched.
            if (parts is DataFrame)
            {
                // The is test above guarantees the as cast yields a non-null DataFrame.
                DataFrame dframe = parts as DataFrame;
                // A null InternalParts fails this is test, so an empty frame is skipped without an
                // exception.
                if (dframe.InternalParts is FieldText)
                {
                    // The argument's static type is FieldText, so this calls the FieldText
                    // overload of RemoveNewLine rather than the Document one.
                    RemoveNewLine(dframe.InternalParts as FieldText);
                }
            }
        }
        /// <summary>
        /// グループ処理の最後の改行削除
        /// </summary>
        /// <param name="parts"></param>
        private static void GroupRemoveNewLine(PartsBase parts)
        {
            // Recurses through nested groups; the depth is bounded only by how deep the groups are
            // nested.
            GroupBase content;
            // parts is always a GroupBase here because both callers test for GroupBase before
            // calling, so the as cast does not yield null.
            content = (parts as GroupBase);
            // Members are handled depth first in list order: an inner group is fully walked before
            // the next sibling is visited.
            foreach (PartsBase p in content.PartsList)
            {
                if (p is GroupBase)
                {
                    GroupRemoveNewLine(p);
                }
                else
                {
                    UnGroupRemoveNewLine(p);
                }
            }
        }
        /// <summary>
        /// Removes every trailing Environment.NewLine, not only the last one. Example: "AB\r\n\r\n"
        /// becomes "AB". Line breaks in the middle of the text are kept.
        /// </summary>
        private static void RemoveNewLine(FieldText fText)
        {
            // Environment.NewLine depends on the platform: it is "\r\n" on Windows and "\n" on
            // Unix. On Windows, therefore, a text ending in a bare "\n" does not match and keeps
            // that ending.
            string lineFeed = Environment.NewLine;
            string fix = string.Empty;
            // The text is read once into tmp and written back only after all trimming, so FixText
            // is assigned once per call.
            string tmp = fText.FixText;
            // Null or empty text is left unchanged.
            if (tmp == null || tmp == string.Empty)
            {
                return;
            }
            // Each pass drops lineFeed.Length characters from the end, so the loop ends once the
            // text no longer ends with a line break.
            while (tmp.EndsWith(lineFeed))
            {
                // Each pass copies all but the last lineFeed.Length characters, which gives the
                // same result as Substring(0, Length - lineFeed.Length).
                char[] btChar = tmp.ToCharArray();
                List<char> keptChars = new List<char>();
                // With "X\r\n" (length 3) and a two-character line feed, the bound is 1, so only
                // index 0 is kept and tmp becomes "X".
                for (int i = 0; i < btChar.Length - lineFeed.Length; i++)
                {
                    keptChars.Add(btChar[i]);
                }
                // Text made only of line breaks, such as "\r\n", keeps zero characters and becomes
                // the empty string; EndsWith on the empty string is false for a non-empty
                // lineFeed, so the loop then stops.
                tmp = new string(keptChars.ToArray());

            }
            // Reached only for non-empty text, and the value is written back even when no break
            // was removed.
            fText.FixText = tmp;
        }

        #endregion

        #region 最終保存バージョンチェック IsNeedAdjust中身

        /// <summary>
        /// 訂正の必要がるとTrue
        /// </summary>
        private static bool IsNeedAdjust(Document doc, CompatibilityItem compatibilityItem)
        {
            // An item without an entry in compatibilityDic never needs adjusting.
            SubjectInfo checkSubject = null;
            // When the key is missing, TryGetValue sets the out value to null, which the check
            // below turns into false.
            compatibilityDic.TryGetValue(compatibilityItem, out checkSubject);
            if (checkSubject == null)
            {
                return false;
            }
            string vWork = checkSubject.VertifiCationVersion.Replace(".", string.Empty);
            // int.TryParse also sets the out value to 0 on failure, so a bad verification string
            // compares as version 0.
            int verificationVersion = 0;//対象項目の確認バージョン
            // A string that cannot be parsed leaves the value at 0.
            int.TryParse(vWork, out verificationVersion);
            int checkVersion = 0;//比較バージョン
            string read = string.Empty;//比較バージョン取得用
            bool isNeedAdjust = false;
            // Target selects which version the item is measured against: the document's, the
            // module's, or both together through the three-value overload.
            if (checkSubject.Target != ExaminationTarget.BothVersion)
            {
                if (checkSubject.Target == ExaminationTarget.DocVersion)
                {
                    // Build and Revision are -1 when the Version was built with fewer parts; they
                    // count as 0, so "1.2" reads as "1200", as "1.2.0.0" does.
                    read = string.Format("{0}{1}{2}{3}", doc.ReadingVersion.Major, doc.ReadingVersion.Minor, Math.Max(0, doc.ReadingVersion.Build), Math.Max(0, doc.ReadingVersion.Revision));
                }
                else if (checkSubject.Target == ExaminationTarget.ModuleVersion)
                {
                    // The module version is this fixed literal. Because all four parts are given,
                    // Build and Revision are 0 and need no Math.Max, and the digits come out as
                    // "1400".
                    Version v = new Version("1.4.0.0");
                    read = string.Format("{0}{1}{2}{3}", v.Major, v.Minor, v.Build, v.Revision);
                }
                // A Target that is neither DocVersion nor ModuleVersion leaves read empty, so
                // parsing fails and checkVersion stays 0.
                int.TryParse(read, out checkVersion);


                // In this path the first argument is the item's version and the second is the
                // document or module version.
                isNeedAdjust = CompareVersion(verificationVersion, checkVersion, checkSubject);
            }
            else
            {//両方比較の場合
                // Same digit layout as the DocVersion path. Example: a ReadingVersion of 1.3 with
                // Build and Revision unset reads as "1300".
                read = string.Format("{0}{1}{2}{3}", doc.ReadingVersion.Major, doc.ReadingVersion.Minor, Math.Max(0, doc.ReadingVersion.Build), Math.Max(0, doc.ReadingVersion.Revision));
                int.TryParse(read, out checkVersion);

                // moduleVersion is computed the same way as in the ModuleVersion path, which gives
                // 1400.
                int moduleVersion = 0;
                Version v = new Version("1.4.0.0");
                read = string.Format("{0}{1}{2}{3}", v.Major, v.Minor, v.Build, v.Revision);
                int.TryParse(read, out moduleVersion);

                // Rule example for TableQuery (MoVaD, 1300): it needs adjusting when the module
                // version is below 1300 and 1300 is at or below the document version. With the
                // module fixed at 1400, the first test always fails, so this returns false.
                isNeedAdjust = CompareVersion(verificationVersion, checkVersion, moduleVersion, checkSubject);
            }

            // The result feeds both callers: CheckTextNewLine uses it to decide on a repair, and
            // CompatibilityCheck uses it to decide whether to block.
            return isNeedAdjust;

        }


        /// <summary>
        /// With V as the verification version and C as the compared version, the conditions read
        /// as: Over means C is above V (V &lt; C), Above means V &lt;= C, Equals means V == C,
        /// Following means V &gt;= C, and Under means C is below V (V &gt; C). Example: V = 1300
        /// and C = 1400 give true for Over and Above and false for the other three.
        /// </summary>
        private static bool CompareVersion(int vertificationVersion, int checkVersion, SubjectInfo checkSubject)
        {
            // Only the first matching condition is tested, and a met test returns at once; a
            // failed test falls through to the final return false.
            if (checkSubject.CheckCondition == Condition.Over)
            {
                if (vertificationVersion < checkVersion)
                {
                    return true;
                }
            }
            else if (checkSubject.CheckCondition == Condition.Above)
            {
                if (vertificationVersion <= checkVersion)
                {
                    return true;
                }
            }
            else if (checkSubject.CheckCondition == Condition.Equals)
            {
                if (vertificationVersion == checkVersion)
                {
                    return true;
                }
            }
            else if (checkSubject.CheckCondition == Condition.Following)
            {
                if (vertificationVersion >= checkVersion)
                {
                    return true;
                }
            }
            else if (checkSubject.CheckCondition == Condition.Under)
            {
                if (vertificationVersion > checkVersion)
                {
                    return true;
                }
            }
            // Any condition outside these five, including every three-version name, ends here as
            // false, so a single-target subject given a three-way condition never needs adjusting.
            return false;
        }
        /// <summary>
        /// Each condition name reads left to right through three versions, D (document), M (module)
        /// and V (verification), joined by a, e or o: a is &lt;=, e is ==, o is &lt;. Example:
        /// MoVaD means M &lt; V &amp;&amp; V &lt;= D.
        /// </summary>
        private static bool CompareVersion(int VertifVersion, int DocumeVersion, int ModuleVersion, SubjectInfo checkSubject)
        {
            // Only one branch can match, because each condition name is tested once. The pair
            // joined by a, e or o is compared first, then the second pair.
            if (checkSubject.CheckCondition == Condition.DaMaV)
            {
                if ((DocumeVersion <= ModuleVersion) && (ModuleVersion <= VertifVersion))
                {
                    return true;
                }
            }
            else if (checkSubject.CheckCondition == Condition.DaMeV)
            {
                // The six names built only from e joins (DeMeV, DeVeM, MeDeV, MeVeD, VeDeM, VeMeD)
                // all reduce to D == M == V, so any of them gives the same result.
                if ((DocumeVersion <= ModuleVersion) && (ModuleVersion == VertifVersion))
                {
                    return true;
                }
            }
            else if (checkSubject.CheckCondition == Condition.DaMoV)
            {
                if ((DocumeVersion <= ModuleVersion) && (ModuleVersion < VertifVersion))
                {
                    return true;
                }
            }
            else if (checkSubject.CheckCondition == Condition.DaVaM)
            {
                if ((DocumeVersion <= VertifVersion) && (VertifVersion <= ModuleVersion))
                {
                    return true;
                }
            }
            else if (checkSubject.CheckCondition == Condition.DaVeM)
            {
                if ((DocumeVersion <= VertifVersion) && (VertifVersion == ModuleVersion))
                {
                    return true;
                }
            }
            else if (checkSubject.CheckCondition == Condition.DaVoM)
            {
                if ((DocumeVersion <= VertifVersion) && (VertifVersion < ModuleVersion))
                {
                    return true;
                }
            }
            else if (checkSubject.CheckCondition == Condition.DeMaV)
            {
                // Swapping the two versions around an e gives the same test, so DeMaV here and
                // MeDaV further down both check D == M && M <= V.
                if ((DocumeVersion == ModuleVersion) && (ModuleVersion <= VertifVersion))
                {
                    return true;
                }
            }
            else if (checkSubject.CheckCondition == Condition.DeMeV)
            {
                if ((DocumeVersion == ModuleVersion) && (ModuleVersion == VertifVersion))
                {
                    return true;
                }
            }
            else if (checkSubject.CheckCondition == Condition.DeMoV)
            {
                if ((DocumeVersion == ModuleVersion) && (ModuleVersion < VertifVersion))
                {
                    return true;
                }
            }
            else if (checkSubject.CheckCondition == Condition.DeVaM)
            {
                if ((DocumeVersion == VertifVersion) && (VertifVersion <= ModuleVersion))
                {
                    return true;
                }
            }
            else if (checkSubject.CheckCondition == Condition.DeVeM)
            {
                if ((DocumeVersion == VertifVersion) && (VertifVersion == ModuleVersion))
                {
                    return true;
                }
            }
            else if (checkSubject.CheckCondition == Condition.DeVoM)
            {
                if ((DocumeVersion == VertifVersion) && (VertifVersion < ModuleVersion))
                {
                    return true;
                }
            }
            else if (checkSubject.CheckCondition == Condition.DoMaV)
            {
                // Example: D = 1200, M = 1400 and V = 1400 give 1200 < 1400 and 1400 <= 1400, so
                // DoMaV returns true; with V = 1300 the second test fails.
                if ((DocumeVersion < ModuleVersion) && (ModuleVersion <= VertifVersion))
                {
                    return true;
                }
            }
            else if (checkSubject.CheckCondition == Condition.DoMeV)
            {
                if ((DocumeVersion < ModuleVersion) && (ModuleVersion == VertifVersion))
                {
                    return true;
                }
            }
            else if (checkSubject.CheckCondition == Condition.DoMoV)
            {
                if ((DocumeVersion < ModuleVersion) && (ModuleVersion < VertifVersion))
                {
                    return true;
                }
            }
            else if (checkSubject.CheckCondition == Condition.DoVaM)
            {
                if ((DocumeVersion < VertifVersion) && (VertifVersion <= ModuleVersion))
                {
                    return true;
                }
            }
            else if (checkSubject.CheckCondition == Condition.DoVeM)
            {
                if ((DocumeVersion < VertifVersion) && (VertifVersion == ModuleVersion))
                {
                    return true;
                }
            }
            else if (checkSubject.CheckCondition == Condition.DoVoM)
            {
                if ((DocumeVersion < VertifVersion) && (VertifVersion < ModuleVersion))
                {
                    return true;
                }
            }
            else if (checkSubject.CheckCondition == Condition.MaDaV)
            {
                // From here the module version leads. Example for MaDaV: M = 1400, D = 1300 and
                // any V fail the first test, so the result is false.
                if ((ModuleVersion <= DocumeVersion) && (DocumeVersion <= VertifVersion))
                {
                    return true;
                }
            }
            else if (checkSubject.CheckCondition == Condition.MaDeV)
            {
                if ((ModuleVersion <= DocumeVersion) && (DocumeVersion == VertifVersion))
                {
                    return true;
                }
            }
            else if (checkSubject.CheckCondition == Condition.MaDoV)
            {
                if ((ModuleVersion <= DocumeVersion) && (DocumeVersion < VertifVersion))
                {
                    return true;
                }
            }
            else if (checkSubject.CheckCondition == Condition.MaVaD)
            {
                if ((ModuleVersion <= VertifVersion) && (VertifVersion <= DocumeVersion))
                {
                    return true;
                }
            }
            else if (checkSubject.CheckCondition == Condition.MaVeD)
            {
                if ((ModuleVersion <= VertifVersion) && (VertifVersion == DocumeVersion))
                {
                    return true;
                }
            }
            else if (checkSubject.CheckCondition == Condition.MaVoD)
            {
                if ((ModuleVersion <= VertifVersion) && (VertifVersion < DocumeVersion))
                {
                    return true;
                }
            }
            else if (checkSubject.CheckCondition == Condition.MeDaV)
            {
                if ((ModuleVersion == DocumeVersion) && (DocumeVersion <= VertifVersion))
                {
                    return true;
                }
            }
            else if (checkSubject.CheckCondition == Condition.MeDeV)
            {
                if ((ModuleVersion == DocumeVersion) && (DocumeVersion == VertifVersion))
                {
                    return true;
                }
            }
            else if (checkSubject.CheckCondition == Condition.MeDoV)
            {
                if ((ModuleVersion == DocumeVersion) && (DocumeVersion < VertifVersion))
                {
                    return true;
                }
            }
            else if (checkSubject.CheckCondition == Condition.MeVaD)
            {
                if ((ModuleVersion == VertifVersion) && (VertifVersion <= DocumeVersion))
                {
                    return true;
                }
            }
            else if (checkSubject.CheckCondition == Condition.MeVeD)
            {
                if ((ModuleVersion == VertifVersion) && (VertifVersion == DocumeVersion))
                {
                    return true;
                }
            }
            else if (checkSubject.CheckCondition == Condition.MeVoD)
            {
                if ((ModuleVersion == VertifVersion) && (VertifVersion < DocumeVersion))
                {
                    return true;
                }
            }
            else if (checkSubject.CheckCondition == Condition.MoDaV)
            {
                if ((ModuleVersion < DocumeVersion) && (DocumeVersion <= VertifVersion))
                {
                    return true;
                }
            }
            else if (checkSubject.CheckCondition == Condition.MoDeV)
            {
                if ((ModuleVersion < DocumeVersion) && (DocumeVersion == VertifVersion))
                {
                    return true;
                }
            }
            else if (checkSubject.CheckCondition == Condition.MoDoV)
            {
                if ((ModuleVersion < DocumeVersion) && (DocumeVersion < VertifVersion))
                {
                    return true;
                }
            }
            else if (checkSubject.CheckCondition == Condition.MoVaD)
            {
                // Example for MoVaD: M = 1200, V = 1300 and D = 1300 give true; D = 1200 fails V
                // <= D and gives false.
                if ((ModuleVersion < VertifVersion) && (VertifVersion <= DocumeVersion))
                {
                    return true;
                }
            }
            else if (checkSubject.CheckCondition == Condition.MoVeD)
            {
                if ((ModuleVersion < VertifVersion) && (VertifVersion == DocumeVersion))
                {
                    return true;
                }
            }
            else if (checkSubject.CheckCondition == Condition.MoVoD)
            {
                if ((ModuleVersion < VertifVersion) && (VertifVersion < DocumeVersion))
                {
                    return true;
                }
            }
            else if (checkSubject.CheckCondition == Condition.VaDaM)
            {
                // From here the verification version leads. Example for VaDaM: V = 1300, D = 1300
                // and M = 1400 satisfy both tests and give true.
                if ((VertifVersion <= DocumeVersion) && (DocumeVersion <= ModuleVersion))
                {
                    return true;
                }
            }
            else if (checkSubject.CheckCondition == Condition.VaDeM)
            {
                if ((VertifVersion <= DocumeVersion) && (DocumeVersion == ModuleVersion))
                {
                    return true;
                }
            }
            else if (checkSubject.CheckCondition == Condition.VaDoM)
            {
                if ((VertifVersion <= DocumeVersion) && (DocumeVersion < ModuleVersion))
                {
                    return true;
                }
            }
            else if (checkSubject.CheckCondition == Condition.VaMaD)
            {
                if ((VertifVersion <= ModuleVersion) && (ModuleVersion <= DocumeVersion))
                {
                    return true;
                }
            }
            else if (checkSubject.CheckCondition == Condition.VaMeD)
            {
                if ((VertifVersion <= ModuleVersion) && (ModuleVersion == DocumeVersion))
                {
                    return true;
                }
            }
            else if (checkSubject.CheckCondition == Condition.VaMoD)
            {
                if ((VertifVersion <= ModuleVersion) && (ModuleVersion < DocumeVersion))
                {
                    return true;
                }
            }
            else if (checkSubject.CheckCondition == Condition.VeDaM)
            {
                if ((VertifVersion == DocumeVersion) && (DocumeVersion <= ModuleVersion))
                {
                    return true;
                }
            }
            else if (checkSubject.CheckCondition == Condition.VeDeM)
            {
                if ((VertifVersion == DocumeVersion) && (DocumeVersion == ModuleVersion))
                {
                    return true;
                }
            }
            else if (checkSubject.CheckCondition == Condition.VeDoM)
            {
                if ((VertifVersion == DocumeVersion) && (DocumeVersion < ModuleVersion))
                {
                    return true;
                }
            }
            else if (checkSubject.CheckCondition == Condition.VeMaD)
            {
                if ((VertifVersion == ModuleVersion) && (ModuleVersion <= DocumeVersion))
                {
                    return true;
                }
            }
            else if (checkSubject.CheckCondition == Condition.VeMeD)
            {
                if ((VertifVersion == ModuleVersion) && (ModuleVersion == DocumeVersion))
                {
                    return true;
                }
            }
            else if (checkSubject.CheckCondition == Condition.VeMoD)
            {
                if ((VertifVersion == ModuleVersion) && (ModuleVersion < DocumeVersion))
                {
                    return true;
                }
            }
            else if (checkSubject.CheckCondition == Condition.VoDaM)
            {
                // Example for VoDaM: V = 1300, D = 1300 and M = 1400 fail V < D, so the result is
                // false even though D <= M holds.
                if ((VertifVersion < DocumeVersion) && (DocumeVersion <= ModuleVersion))
                {
                    return true;
                }
            }
            else if (checkSubject.CheckCondition == Condition.VoDeM)
            {
                if ((VertifVersion < DocumeVersion) && (DocumeVersion == ModuleVersion))
                {
                    return true;
                }
            }
            else if (checkSubject.CheckCondition == Condition.VoDoM)
            {
                if ((VertifVersion < DocumeVersion) && (DocumeVersion < ModuleVersion))
                {
                    return true;
                }
            }
            else if (checkSubject.CheckCondition == Condition.VoMaD)
            {
                if ((VertifVersion < ModuleVersion) && (ModuleVersion <= DocumeVersion))
                {
                    return true;
                }
            }
            else if (checkSubject.CheckCondition == Condition.VoMeD)
            {
                if ((VertifVersion < ModuleVersion) && (ModuleVersion == DocumeVersion))
                {
                    return true;
                }
            }
            else if (checkSubject.CheckCondition == Condition.VoMoD)
            {
                if ((VertifVersion < ModuleVersion) && (ModuleVersion < DocumeVersion))
                {
                    return true;
                }
            }
            // The two-version conditions (Over, Above, Equals, Following, Under) have no branch in
            // this chain, so a BothVersion subject that uses one of them always ends here as
            // false.
            return false;
        }

        #endregion

    }
}
