/*
 * Holds the settings passed through a print or preview run: which records and forms to print, the
 * application mode, print versus preview, the card side and turn order, and the state of back-side
 * and partial printing. Every member is a plain get/set pair with no validation and no link to any
 * other member, so the code that fills it must keep the values consistent. The two lists start
 * empty rather than null, EndFormPosition starts at -1, and every other member starts at its type
 * default.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using EvvoDex.Template.Printing;
using EvvoDex.Template.Common;
using EvvoDex.Template.Documents;

namespace EvvoDex.Template.Printing
{
	/// <summary>
	/// 印刷に必要な基礎素材
	/// </summary>
	public class PrintMaterial
	{
		#region プロパティ

		/// <summary>
		/// DBレコードの最大数
		/// </summary>
		private int dbRecordMax;
		public int DbRecordMax
		{
			get { return dbRecordMax; }
			set { dbRecordMax = value; }
		}
		
		/// <summary>
		/// アプリケーションモード（個別/一斉）
		/// </summary>
		private AppMode mode;
		public AppMode Mode {
			get { return mode; }
			set { mode = value; }
		}

		/// <summary>
		/// プレビューフォーム終了時の条件
		/// </summary>
		private PreviewEnd endType;
		public PreviewEnd EndType {
			get
			{
				return endType;
			}
			set
			{
				endType = value;
			}
		}

		/// <summary>
		/// カード券面選択タイプ
		/// </summary>
		private CARD_FORM_SELECT cardSelect;
		public CARD_FORM_SELECT CardSelect {
			get { return cardSelect; }
			set { cardSelect = value; }
		}

		/// <summary>
		/// 処理の種類（印刷/プレビュー）
		/// </summary>
		private PrintType type;
		public PrintType Type {
			get { return type; }
			set { type = value; }
		}

		/// <summary>
		/// 表裏印刷時の設定（表面印刷を書いてからの裏面印刷/裏面を塗ってからの裏面の印刷）
		/// </summary>
		private Documents.Document.PRINT_TURN_TYPE printTurn;
		public Documents.Document.PRINT_TURN_TYPE PrintTurn
		{
			get { return printTurn; }
			set { printTurn = value; }
		}
	
		/// <summary>
		/// プレビュー動作要求元タイプ
		/// </summary>
		private PreviewFrom from;
		public PreviewFrom From
		{
			get
			{
				return from;
			}
			set
			{
				from = value;
			}
		}

		/// <summary>
		/// 印刷対象レコードのインデックス
		/// </summary>
		private List<int> recordIndex = new List<int>();
		/// <summary>
		/// The getter hands out the stored list itself, so callers that add to or clear it change
		/// this object. The setter accepts any list, null included.
		/// </summary>
		public List<int> RecordIndex
		{
			get { return recordIndex; }
			set { recordIndex = value; }
		}

		/// <summary>
		/// 印刷対象フォームのインデックス
		/// </summary>
		private List<int> targetPages = new List<int>();
		/// <summary>
		/// Shared in the same way as RecordIndex. SentenceToIndexList can fill either list in place
		/// because it clears and appends to the list it receives.
		/// </summary>
		public List<int> TargetPages
		{
			get { return targetPages; }
			set { targetPages = value; }
		}

		/// <summary>
		/// 裏面印刷可否
		/// </summary>
		private bool backPreview;
		public bool BackPreview
		{
			get
			{
				return backPreview;
			}
			set
			{
				backPreview = value;
			}
		}

		/// <summary>
		/// ２次印刷用のページインデックス
		/// </summary>
		private int backPreviewIndex;
		/// <summary>
		/// Defaults to 0, which is a valid index, so an unset value cannot be told apart from the
		/// first page.
		/// </summary>
		public int BackPreviewIndex
		{
			get
			{
				return backPreviewIndex;
			}
			set
			{
				backPreviewIndex = value;
			}
		}

		/// <summary>
		/// ２次印刷用フォームのインデックス
		/// </summary>
		private int backPreviewFormIndex;
		/// <summary>
		/// Like BackPreviewIndex, the 0 default matches the first form.
		/// </summary>
		public int BackPreviewFormIndex
		{
			get
			{
				return backPreviewFormIndex;
			}
			set
			{
				backPreviewFormIndex = value;
			}
		}

		/// <summary>
		/// 裏面印刷プレビュー用の情報
		/// </summary>
		private StrBackPreview backPreviewStr;
		public StrBackPreview BackPreviewStr
		{
			get { return backPreviewStr; }
			set { backPreviewStr = value; }
		}

		/// <summary>
		/// 塗りつぶし効果
		/// </summary>
		private bool effect;
		public bool Effect
		{
			get
			{
				return effect;
			}
			set
			{
				effect = value;
			}
		}

		/// <summary>
		/// 裏面印刷の場合に反転するかどうかのフラグ
		/// </summary>
		private bool formReverse;
		public bool FormReverse
		{
			get
			{
				return formReverse;
			}
			set
			{
				formReverse = value;
			}
		}

		/// <summary>
		/// フォーム印字終了かどうかのフラグ
		/// </summary>
		private bool formEnd;
		public bool FormEnd
		{
			get
			{
				return formEnd;
			}
			set
			{
				formEnd = value;
			}
		}

		/// <summary>
		/// 部分印刷のフォーム終了の座標
		/// </summary>
		private int endFormPosition = -1;
		/// <summary>
		/// -1 is the value before any assignment, distinct from a real position 0.
		/// </summary>
		public int EndFormPosition
		{
			get
			{
				return endFormPosition;
			}
			set
			{
				endFormPosition = value;
			}
		}

		/// <summary>
		/// 先頭ぺージプレビューファンクション用の変数（詳しくは呼び出し元のメソッドのコメントを参照の事）
		/// </summary>
		private bool currentFirstPreview;
		public bool CurrentFirstPreview
		{
			get
			{
				return currentFirstPreview;
			}
			set
			{
				currentFirstPreview = value;
			}
		}

		#endregion //プロパティ		
	}
}
