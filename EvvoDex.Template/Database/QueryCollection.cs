/*
 * Holds the saved queries and the name of the selected one, and offers lookup, rename, delete, add
 * and copy operations over them. Queries are found by name through a linear scan that returns the
 * first match, and the name-based lookup, existence check and delete all go through that scan.
 * RefreshQueryTarget keeps conditions pointing at a renamed column by rewriting their target names
 * across all queries.
 */
using System;
using System.Collections.Generic;

namespace EvvoDex.Template.Database
{
    [Serializable]
    public class QueryCollection
    {
        /// <summary>
        /// Stays null until set, and the copy constructor carries it over as is.
        /// </summary>
        private string _selectQueryName = null;

        private List<Query> queryList = new List<Query>();
        public List<Query> QueryList
        {
            get { return queryList; }
            set { queryList = value; }
        }

        public int QueryListCount
        {
            get { return QueryList.Count; }
        }
        public string SelectQueryName
        {
            get { return _selectQueryName; }
            set { _selectQueryName = value; }
        }

        public QueryCollection()
        {
            
        }

        /// <summary>
        /// Copies each query with Query.Clone, so the new collection shares no query or condition
        /// objects with the source.
        /// </summary>
        protected QueryCollection(QueryCollection source)
        {
            _selectQueryName = source._selectQueryName;
            foreach (Query _query in source.QueryList)
            {
                QueryList.Add(_query.Clone());
            }
        }

        public QueryCollection Clone()
        {
            return new QueryCollection(this);
        }

        /// <summary>
        /// 任意のクエリ名のクエリデータを取得
        /// </summary>
        /// <param name="queryName"></param>
        /// <returns></returns>
        internal Query GetQuery(string queryName)
        {
            
            // Returns the first query with an equal name, so with duplicate names the later ones
            // are never found; gives null when none match.
            for (int i = 0; i < queryList.Count; i++)
            {
                if (queryList[i].Name == queryName)
                {
                    return queryList[i];
                }
            }
            return null;
        }

        /// <summary>
        /// クエリ名が存在するか
        /// </summary>
        /// <param name="queryName"></param>
        /// <returns></returns>
        internal QueryDefine.QueryCollectionError IsExistQuery(string queryName)
        {
            // Only Exist or Not_Exist is returned here, never None or Duplex.
            if (GetQuery(queryName) == null)
            {
                return QueryDefine.QueryCollectionError.Not_Exist;

            }
            else
            {
                return QueryDefine.QueryCollectionError.Exist;
            }
            
        }

      
        /// <summary>
        /// クエリの名前を変更   
        /// </summary>
        internal void ChangeQueryName(int index)
        {
            // Appends "2" to the name, so "Sales" becomes "Sales2". The result is not checked
            // against existing names, and an index outside the list throws
            // ArgumentOutOfRangeException.
            QueryList[index].Name = QueryList[index].Name  + @"2";
        }


        /// <summary>
        /// 指定項目のindexを取得
        /// </summary>
        /// <param name="queryData"></param>
        /// <param name="obj"></param>
        /// <returns></returns>
        internal int GetConditionIndex(QueryDefine.QueryData queryData, object obj)
        {
            int index = 0;
            // Returns the position of the text in the matching list, so "Or" with Kind gives 1.
            // Text that is not in the list gives -1, and any other queryData gives 0.
            if (queryData == QueryDefine.QueryData.Condition)
            {
                index = QueryDefine.ConditionItem.IndexOf(obj.ToString());
            }
            else if (queryData == QueryDefine.QueryData.Kind)
            {
                index = QueryDefine.ConditionKind.IndexOf(obj.ToString());
            }
            return index;
        }
        /// <summary>
        /// 全てのクエリ名のリストを取得
        /// </summary>
        /// <returns></returns>
        internal List<string> GetQueryNames() 
        {
            List<String> queryNames = new List<String>();

            for (int i = 0; i < QueryList.Count; i++)
            {
                queryNames.Add(queryList[i].Name);
            }
            return queryNames;
        }

        /// <summary>
        /// クエリを削除
        /// </summary>
        /// <param name="DelQuery"></param>
        internal void DeleateQuery(string DelQuery)
        {
            // Removes only the first query with that name. If none exists, GetQuery returns null
            // and Remove finds nothing to remove, so the list is left as it was.
            Query delquery = GetQuery(DelQuery);
            QueryList.Remove(delquery);
        }

        /// <summary>
        /// クエリを追加
        /// </summary>
        /// <param name="addQuery"></param>
        internal void AddQuery(Query addQuery)
        {
            // No name check is made, so this can add a duplicate that GetQuery will never return.
            QueryList.Add(addQuery);
        }

        /// <summary>
        /// クエリの追加 or 削除に伴ってクエリの項目名を更新する
        /// </summary>
        /// <param name="oldName"></param>
        /// <param name="newName"></param>
        internal void RefreshQueryTarget(string oldName, string newName)
        {
            // An empty old or new name, or an unchanged name, leaves every condition as it is.
            if (oldName == "")
            {
                return ;
            }
            if(newName == "")
            {
                return ;
            }
            if (oldName == newName)
            {
                return ;
            }

            for (int i = 0; i < QueryList.Count; i++)
            {
                for (int j = 0; j < QueryList[i].Condition.Count; j++)
                {
                    // The match is on the whole name, so only conditions targeting exactly oldName
                    // are rewritten, in every query.
                    if (QueryList[i].Condition[j].TargetColumns == oldName)
                    {
                        QueryList[i].Condition[j].TargetColumns = newName;
                    }
                }

            }
        }
    }
}
