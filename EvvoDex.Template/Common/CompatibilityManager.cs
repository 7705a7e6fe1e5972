using System;
using System.Runtime.Serialization;

using EvvoDex.Core.Common;

namespace EvvoDex.Template.Common
{
    /// <summary>
    /// ドキュメントが保持する互換性の確認項目（CompatibilitySubject）の一覧です。
    /// </summary>
    [Serializable]
    public class CompatibilityManager : CollectionBase<CompatibilitySubject>
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public CompatibilityManager()
            : base()
        {
        }

        /// <summary>
        /// 逆シリアル化コンストラクタ
        /// </summary>
        protected CompatibilityManager(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }

        /// <summary>
        /// 確認規則から確認項目を作って追加します。
        /// </summary>
        /// <param name="subject">確認規則</param>
        public void AddSubject(SubjectInfo subject)
        {
            CompatibilitySubject item = new CompatibilitySubject();
            item.ReadPermission = subject.ReadPermission;
            item.VertifiCationVersion = subject.VertifiCationVersion;
            item.CheckCondition = subject.CheckCondition;
            item.Target = subject.Target;
            item.Item = subject.Item;
            this.Add(item);
        }
    }
}
