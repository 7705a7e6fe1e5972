/*
 * One search condition: the column name to test, a condition index and a kind index that QueryFunc
 * compares against the QueryDefine lists and enums, the search word, and case sensitivity held as
 * display text.
 */
using System;

namespace EvvoDex.Template.Database
{
    [Serializable]
    public class QueryCondition
    {
        private string targetColumns = string.Empty;
        public string TargetColumns
        {
            get
            {
                return targetColumns;
            }
            set
            {
                targetColumns = value;
            }
        }


        /// <summary>
        /// Position in QueryDefine.ConditionItem, read as a QueryDefine.Condition value; a value
        /// outside that enum matches no rows.
        /// </summary>
        private int conditionIndex;
        public int ConditionIndex
        {
            get
            {
                return conditionIndex;
            }
            set
            {
                conditionIndex = value;
            }
        }

        /// <summary>
        /// 0 means And; from the second condition on, it decides whether matching narrows the
        /// previous result.
        /// </summary>
        private int conditionKindIndex;
        public int ConditionKindIndex
        {
            get
            {
                return conditionKindIndex;
            }
            set
            {
                conditionKindIndex = value;
            }
        }


        private string word = string.Empty;
        public string Word
        {
            get
            {
                return word;
            }
            set
            {
                word = value;
            }
        }


        /// <summary>
        /// Matching is case-sensitive only when this equals QueryDefine.CaseSensitivityItem[1]; the
        /// empty default means case-insensitive.
        /// </summary>
        private string caseSensitivity = string.Empty;
        public string CaseSensitivity
        {
            get
            {
                return caseSensitivity;
            }
            set
            {
                caseSensitivity = value;
            }
        }

        /// <summary>
        /// A field-by-field copy is enough because every field is a string or an int.
        /// </summary>
        internal QueryCondition Clone()
        {
            return new QueryCondition()
            {
                CaseSensitivity = CaseSensitivity,
                ConditionIndex = ConditionIndex,
                ConditionKindIndex = ConditionKindIndex,
                TargetColumns = TargetColumns,
                Word = Word
            };
        }
    }
    
}
