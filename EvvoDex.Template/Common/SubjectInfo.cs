/*
 * Describes how a catalog item is checked for compatibility: which item, which version to compare
 * against, which condition, which target, and whether the catalog may be read. SubjectInfo holds
 * the values and their defaults. Each subclass constructor fills them in according to
 * Program.pType at the time of construction. Product types that no branch handles keep the base
 * defaults.
 */
namespace EvvoDex.Template.Common
{
    /// <summary>
    /// The defaults are CompatibilityItem.Count, read permission true, an empty version,
    /// Condition.Equals, and the enum's default value for the target.
    /// </summary>
    public class SubjectInfo
    {
        /// <summary>
        /// 対象項目
        /// </summary>
        private CompatibilityItem item = CompatibilityItem.Count;

        /// <summary>
        /// カタログ読込可否
        /// </summary>
        protected bool readPermission = true;

        /// <summary>
        /// カタログ確認バージョン
        /// </summary>
        protected string verificationVersion = string.Empty;

        /// <summary>
        /// 比較条件
        /// </summary>
        protected Condition checkCondition = Condition.Equals;

        /// <summary>
        /// 比較検証対象
        /// </summary>
        protected ExaminationTarget target;


        #region Getter,Setter
        /// <summary>
        /// カタログ読込可否
        /// </summary>
        public bool ReadPermission
        {
            get { return readPermission; }
            set { readPermission = value; }
        }

        /// <summary>
        /// カタログ確認バージョン
        /// </summary>
        public string VertifiCationVersion
        {
            get { return verificationVersion; }
            set { verificationVersion = value; }
        }

        /// <summary>
        /// 比較条件
        /// </summary>
        public Condition CheckCondition
        {
            get { return checkCondition; }
            set { checkCondition = value; }
        }

        /// <summary>
        /// 比較検証対象
        /// </summary>
        public ExaminationTarget Target
        {
            get { return target; }
            set { target = value; }
        }

        /// <summary>
        /// 対象項目
        /// </summary>
        public CompatibilityItem Item
        {
            // The item field is private, so subclasses set it through this property rather than
            // directly.
            get { return item; }
            set { item = value; }
        }
        #endregion
        /// <summary>
        /// The defaults come from the field initializers, so this constructor sets nothing.
        /// </summary>
        public SubjectInfo()
        { }
    }//EbdOf SubjectInfo

    public class TextNewLineSubject : SubjectInfo
    {
        /// <summary>
        /// Construcrta
        /// </summary>
        public TextNewLineSubject()
        {
            // Program.pType is read once here, so a later change to it does not affect an object
            // already built.
            if (Program.pType == PRODUCT_TYPE.CARD_SE)
            {
                verificationVersion = "1.2.0.0";

                checkCondition = Condition.Under;

                target = ExaminationTarget.DocVersion;

                this.Item = CompatibilityItem.TextNewLine;

                // This matches the base default, so reading stays allowed for this item.
                readPermission = true;

            }
            else if (Program.pType == PRODUCT_TYPE.LABEL_CREATE)
            {
                verificationVersion = "1.2.0.0";

                checkCondition = Condition.Under;

                target = ExaminationTarget.DocVersion;

                this.Item = CompatibilityItem.TextNewLine;

                readPermission = true;
            }
            else if (Program.pType == PRODUCT_TYPE.LABEL_CREATE_LITE)
            {
                verificationVersion = "1.2.0.0";

                checkCondition = Condition.Under;

                target = ExaminationTarget.DocVersion;

                this.Item = CompatibilityItem.TextNewLine;

                readPermission = true;
            }
        }
    }//EndOf TextNewLineSubject

    public class TableQuerySubject : SubjectInfo
    {
        /// <summary>
        /// Construcrta
        /// </summary>
        public TableQuerySubject()
        {
            if (Program.pType == PRODUCT_TYPE.CARD_SE)
            {
                verificationVersion = "1.3.0.0";

                checkCondition = Condition.MoVaD;

                target = ExaminationTarget.BothVersion;

                this.Item = CompatibilityItem.TableQuery;

                // Overrides the base default of true, so reading is refused whenever this subject
                // applies.
                readPermission = false;
            }
            else if (Program.pType == PRODUCT_TYPE.LABEL_CREATE)
            {
                verificationVersion = "1.3.0.0";

                checkCondition = Condition.MoVaD;

                target = ExaminationTarget.BothVersion;

                this.Item = CompatibilityItem.TableQuery;

                readPermission = false;
            }
            else if (Program.pType == PRODUCT_TYPE.LABEL_CREATE_LITE)
            {
                verificationVersion = "1.3.0.0";

                checkCondition = Condition.MoVaD;

                target = ExaminationTarget.BothVersion;

                this.Item = CompatibilityItem.TableQuery;

                readPermission = false;
            }

        }
    }//EndOf TableQuerySubject
}
