/*
 * Stateless helpers that the print paths call to check and convert print-target settings.
 * RemakeSentence and SentenceToIndexList convert between integer lists and comma-separated range
 * text such as "1-3,5". The first writes each value unchanged, while the second subtracts one from
 * every value, so a round trip shifts the numbers by one unless the caller adjusts them.
 * IsExistNumberingObj and IsExistNotPrintableObjInGroup scan the pages of a Document. The first of
 * these also branches on the global Program.pType and on the custom settings. RejectColmunHeader
 * cuts a "prefix:name" column header down to the text after its first colon.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using EvvoDex.Template.Documents;
using EvvoDex.Template.Common;

namespace EvvoDex.Template.Printing
{
	/// <summary>
	/// 各印刷処理で必要となる　印刷可能などうかの判定を行います。
	/// </summary>
	static public class PrintCommonMethod
	{
		#region メソッド

		// リストからカンマ区切りの「数値」文字列を作成する
		public static string RemakeSentence(List<int> indexies)
		{
			// recordIndexは昇順になっている事が前提
			int recordIndax = 0;
			string retStr = string.Empty;
			// Traced for [1,2,3,5]: "1", then "1-" at 2, nothing added at 3, then at 5 the open
			// run is closed with the previous value and ",5" appended, giving "1-3,5". An empty
			// list returns an empty string.
			for(int i = 0; i < indexies.Count; i++)
			{
				if(i == 0)
				{
					retStr = indexies[i].ToString();
				}
				else if(recordIndax + 1 == indexies[i])
				{
					// 連続した値であることを確認
					if (retStr.Substring(retStr.Length - 1) != "-")
					{
						retStr += "-";
					}

					// 判断しているIndexは昇順のリストだが、最後のインデックス時に大きい値で
					// 正常にリストが作成されている事を判定
					if (i == (indexies.Count - 1))
					{
						// ハイフンが先頭に無く、最後のリスト値も同じで無ければ
						if (retStr != indexies[i].ToString())
						{
							// A run that reaches the end of the list is closed here, so [1,2] ends
							// as "1-2". Runs that stop earlier are closed in the else branch when
							// the gap appears.
							retStr += indexies[i].ToString();
						}
					}
				}
				else
				{
					// 前の項目の末尾チェック
					if (retStr.Substring(retStr.Length - 1) == "-")
					{
						// A pending "-" is finished with the previous value before the new comma
						// item starts.
						retStr += recordIndax.ToString();
					}

					// 値が増加しており、連続された値ではないケース
					// 先頭文字列で無ければ追加
					if(retStr != indexies[i].ToString())
						retStr = retStr + "," + indexies[i].ToString();
				}

				// recordIndax carries the previous element, so consecutiveness is judged against
				// it, not against the text built so far.
				recordIndax = indexies[i];
			}
			return retStr;
		}

		/// <summary>
		/// 印刷フォーム中に、Numbingオブジェクトがあるかチェック
		/// </summary>
		/// <param name="doc">ドキュメント</param>
		/// <param name="customSettingInfo">カスタマイズ設定情報</param>
		/// <returns>あればTrue</returns>
		public static bool IsExistNumberingObj(Document doc, CustomSettingInfo customSettingInfo)
		{
			// Zero-based indices of pages holding a numbering object. The product-specific checks
			// below only test membership in this list.
			List<int> exist = new List<int>();

			for (int i = 0; i < doc.Pages.Count; ++i)
			{
				if (doc.Pages[i].IsExistNumberingObj())
				{
					exist.Add(i);
				}
			}

			// 存在しなかった場合
			if (exist.Count == 0)
			{
				return false;
			}

			// Only the label products and CARD_SE are handled. Any other product type, or a label
			// FormSelect value not matched below, falls through to the final false.
			if (Program.pType == PRODUCT_TYPE.LABEL_CREATE ||
				Program.pType == PRODUCT_TYPE.LABEL_CREATE_LITE)
			{
				// ***ラベル***
				if (customSettingInfo.FormSelect == (int)FormSelect.PrintAllPages)
				{
					// 印刷形式が全フォーム印刷ならSome
					return true;
				}
				else if (customSettingInfo.FormSelect == (int)FormSelect.PrintOnlyCurrentPage)
				{
					// 印刷形式が個別印刷
					return (exist.Contains(customSettingInfo.CurrentIndex));
				}
				else if (customSettingInfo.FormSelect == (int)FormSelect.PrintSelectedPages)
				{
					for (int i = 0; i < customSettingInfo.SelectedForms.Count; ++i)
					{
						// 選択されたフォーム名が一つでも存在していればSome
						for (int j = 0; j < exist.Count; ++j)
						{
							// Selected forms are matched by page name, so a name shared by several
							// pages matches if any of those pages has a numbering object.
							if (doc.Pages[exist[j]].Name == customSettingInfo.SelectedForms[i])
							{
								return true;
							}
						}
					}
				}
			}
			else if (Program.pType == PRODUCT_TYPE.CARD_SE)
			{
				if (customSettingInfo.CardFormSelectEnum == CARD_FORM_SELECT.DUPLEX)
				{
					// 両面
					return true;
				}
				else
				{
					// ***カード***
					int index = 0;
					// Finds the page named as the surface or back form. If several pages match,
					// the last one wins; if none matches, index stays 0 and page 0 is tested.
					for (int i = 0; i < doc.Pages.Count; ++i)
					{
						if (customSettingInfo.CardFormSelectEnum == CARD_FORM_SELECT.SURFACE)
						{
							// 表面
							if (doc.Pages[i].Name == Properties.Resources.SurfaceFormName)
							{
								// 見つかった
								index = i;
							}
						}
						else if (customSettingInfo.CardFormSelectEnum == CARD_FORM_SELECT.BACK)
						{
							// 裏面
							if (doc.Pages[i].Name == Properties.Resources.BackFormName)
							{
								// 見つかった
								index = i;
							}
						}
					}

					return exist.Contains(index);
				}
			}
			
			return false;
		}


		/// <summary>
		/// 指定データからインデックスを抽出し、指定するリストにセットする
		/// </summary>
		/// <param name="indexRange">範囲指定文字列</param>
		/// <param name="indexList">インデックスを格納するリスト</param>
		/// <returns>変換成功ならTrue</returns>
		public static bool SentenceToIndexList(string indexRange, List<int> indexList)
		{
			// A parse error, an overflow or a null indexRange throws inside the try and is turned
			// into false.
			try
			{
				// The list is cleared first and filled in place, so after a false return it may
				// still hold the indices parsed before the failure.
				indexList.Clear();

				char[] separetor = new char[] { ',' };
				string[] stn = indexRange.Split(separetor);
				int index = 0;

				foreach (string tmpStr in stn)
				{
					// Empty items from doubled or trailing commas, as in "1,,3,", are skipped.
					if (string.IsNullOrEmpty(tmpStr))
						continue;

					// '-'検索
					int pos = tmpStr.IndexOf("-");
					if (pos == -1)
					{
						// Input is one-based: "3" becomes index 2, while "0" gives -1 and fails.
						index = int.Parse(tmpStr) - 1;
						// マイナスがあったら不正値
						if (index < 0)
						{
							return false;
						}
						// Duplicates are dropped and insertion order is kept, so the list is not
						// sorted: "5,1-2" gives 4,0,1.
						if (!indexList.Contains(index))
						{
							indexList.Add(index);
						}
					}
					else
					{
						// 使用区域を'-'で切る
						int indexStart = int.Parse(tmpStr.Substring(0, pos)) - 1;												
						// Text after the first '-' is the end value. An item such as "-1" leaves
						// an empty start, which int.Parse rejects, and the catch then returns
						// false.
						int indexEnd = int.Parse(tmpStr.Substring(pos + 1, tmpStr.Length - (pos + 1))) - 1; 
						// マイナスがあったら不正値
						if (indexStart < 0 || indexEnd < 0)
						{
							return false;
						}

						// 範囲が大小反転してるかチェック
						if ((indexEnd - indexStart) < 0)
						{
							// A reversed range such as "5-3" is swapped and yields 2,3,4, the same
							// as "3-5".
							int tmp = indexStart;
							indexStart = indexEnd;
							indexEnd = tmp;
						}

						// 指定の範囲内のindexを印刷制御管理情報に登録する
						for (int i = indexStart; i <= indexEnd; i++)
						{
							if (!indexList.Contains(i))
							{
								indexList.Add(i);
							}
						}
					}
				}
			}
			catch (Exception)
			{
				// 変換失敗
				return false;
			}
			return true;
		}


		/// <summary>
		/// 印刷対象フォーム中に、印刷不可のOLEオブジェクトがあるかどうかチェック
		/// </summary>
		/// <param name="doc">ドキュメント</param>
		/// <returns>チェック結果(印刷不可オブジェクト:True/OK:False)</returns>
		internal static bool IsExistNotPrintableObjInGroup(Document doc)
		{
			bool result = false;

			// Stops at the first page that reports a non-printable object. A document with no
			// pages returns false.
			for (int i = 0; i < doc.Pages.Count; ++i)
			{
				// 印刷不可オブジェクトの有無をチェックする
				result = doc.Pages[i].IsExistNotPrintableObj();
				if (result)
				{
					break;
				}
			}

			return result;
		}

        /// <summary>
        /// 列名文字列をキレイにする
        /// </summary>
        /// <description>
        /// バーコードＤＢ印刷では使用しないが編集上の実装都合上、 
        /// 設定ファイルから列名称を読み込む必要があるため、
        /// なので、先頭文字列検索の為に　“ 対象文字列:列名 ” となっている所を 対象文字列 
        /// だけにする
        /// </description>
        /// <param name="target">列名文字列</param>
        /// <returns>整形後の列名文字列</returns>
        public static string RejectColmunHeader(string target)
        {
            string separete = ":";

            char[] sep = separete.ToCharArray();

            string retStr = string.Empty;
            string[] header = target.Split(sep);
            // Two or more parts means the text has at least one colon, so everything after the
            // first colon is kept and trimmed: " Code : Name " gives "Name" and "a:b:c" gives
            // "b:c". Without a colon the whole string is trimmed.
            if (header.Length >= 2)
            {
                int cur = target.IndexOf(separete); ;
                if (cur >= 0)
                {
                    int length = target.Length - (cur + 1);

                    retStr = target.Substring(cur + 1, length).Trim();
                }
            }
            else
            {
                retStr = header[0].Trim();
            }

            return retStr;
        }

		#endregion //メソッド
	}
}
