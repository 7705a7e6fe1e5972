/*
 * Holds one serializable compatibility rule: the item being checked, a version string, a
 * comparison condition, the operation it applies to and a read permission flag. GetObjectData
 * writes the five values under fixed keys, and the deserializing constructor reads them back under
 * the same keys. Each read falls back to its own default on its own, so data that lacks a value
 * still loads.
 */
using System;
using System.Runtime.Serialization;

using EvvoDex.Core.Common;

namespace EvvoDex.Template.Common
{
	/// <summary>検証ターゲットと検証要素のセットを持たせたクラス</summary>
   [Serializable]
	public class CompatibilitySubject : ObjectBase
	{
		/// <summary>検証する種類を保持するフラグ</summary>
		private bool readPermission = true;
		public bool ReadPermission
		{
			get { return readPermission; }
			set { readPermission = value; }
		}

		/// <summary>検証ターゲット（検証種類がVersion系であるときの検証データ（バージョンだよ））を保持するプロパティ</summary>
		protected string verificationVersion = string.Empty;
		public string VertifiCationVersion
		{
			get { return verificationVersion; }
			set { verificationVersion = value; }
		}

		/// <summary>検証条件(等しい、特定箇所から古い、特定番号より古い、など)を保持するプロパティ</summary>
		protected Condition checkCondition = Condition.Equals;
		public Condition CheckCondition
		{
			get { return checkCondition; }
			set { checkCondition = value; }
		}

		/// <summary>検証対象が「Count」で無いときは、検証が失敗した時にブロックされる操作を保持する変数</summary>
		protected ExaminationTarget target;
		public ExaminationTarget Target
		{
			get { return target; }
			set { target = value; }
		}

		/// <summary>検証する項目（バージョンであるか？『Count』であるか？）を保持するプロパティ </summary>
		private CompatibilityItem item = CompatibilityItem.Count;
		public CompatibilityItem Item
		{
			get { return item; }
			set { item = value; }
		}

		#region デシリアライズ用コンストラクタ

		/// <summary>
		/// Each value sits in its own try block, so a missing or mistyped key resets only that
		/// property to its default and the rest still load.
		/// </summary>
		public CompatibilitySubject(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
			try
			{
				ReadPermission = (bool)info.GetValue("ReadPermission", typeof(bool));
			}
			catch
			{
				ReadPermission = true;
			}

			try
			{
				VertifiCationVersion = (string)info.GetValue("VertifiCationVersion", typeof(string));
			}
			catch
			{
				VertifiCationVersion = string.Empty;
			}

			try
			{
				CheckCondition = (Condition)info.GetValue("CheckCondition", typeof(Condition));
			}
			catch
			{
				CheckCondition = Condition.Equals;
			}

			try
			{
				Target = (ExaminationTarget)info.GetValue("Target", typeof(ExaminationTarget));
			}
			catch
			{
				Target = ExaminationTarget.DocVersion;
			}

			try
			{
				Item = (CompatibilityItem)info.GetValue("Item", typeof(CompatibilityItem));
			}
			catch
			{
				Item = CompatibilityItem.Count;
			}
		}

		#endregion

		/// <summary>デフォルトコンストラクタ</summary>
		public CompatibilitySubject()
		{
		}

		/// <summary>シリアライズ用関数</summary>
		/// <param name="info"></param>
		/// <param name="context"></param>
		public override void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			// The key strings must stay the same as those read in the deserializing constructor,
			// or saved values will load as defaults.
			info.AddValue("ReadPermission", ReadPermission);
			info.AddValue("VertifiCationVersion", VertifiCationVersion);
			info.AddValue("CheckCondition", CheckCondition);
			info.AddValue("Target", Target);
			info.AddValue("Item", Item);
		}
	}
}
