/*
 * A named query with an ordered list of conditions, where Clone makes a deep copy so edits to the
 * copy leave the source untouched.
 */
using System;
using System.Collections.Generic;

namespace EvvoDex.Template.Database
{
    [Serializable]
    public class Query
    {
        private string queryName = string.Empty;
        public string Name
        {
            get
            {
                return queryName;
            }
            set
            {
                queryName = value;
            }
        }

        private List<QueryCondition> condition = new List<QueryCondition>();
        public List<QueryCondition> Condition
        {
            get
            {
                return condition;

            }
            set
            {
                condition = value;
            }
        }

        /// <summary>
        /// Both the list and each condition are new objects; only the immutable name string is
        /// shared.
        /// </summary>
        internal Query Clone()
        {
            return new Query()
            {
                Name = Name,
                Condition = CloneCondition()
            };
        }

        /// <summary>
        /// Keeps the order of the conditions; an empty list gives a new empty list.
        /// </summary>
        private List<QueryCondition> CloneCondition()
        {
            List<QueryCondition> conditions = new List<QueryCondition>();
            foreach (QueryCondition card in Condition)
            {
                conditions.Add(card.Clone());
            }
            return conditions;
        }


    }
}
