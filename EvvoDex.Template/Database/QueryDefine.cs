/*
 * Display lists and enums shared by the query code, where each list's order lines up with the enum
 * or index that the code compares it to.
 */
using System.Collections.Generic;

namespace EvvoDex.Template.Database
{
    public static class QueryDefine
    {
        public enum QueryCollectionError          // エラーメッセージ
        {
            None,
            Duplex,
            Not_Exist, // 存在しない
            Exist,	// 存在する
        }

        /// <summary>
        /// Entries follow the order of the Condition enum, so an IndexOf result from
        /// GetConditionIndex can be stored as ConditionIndex and compared with that enum.
        /// </summary>
        public static List<string> ConditionItem = new List<string> { { "一致" },
        { "～を含む" }, { "～を含まない" }, { "指定値より大きい(>)" }, { "指定値以上(≧)" }, { "指定値以下(≦)" }, { "指定値未満(<)"} };

        /// <summary>
        /// Index 0 is And, which is the value QueryFunc checks to narrow results.
        /// </summary>
        public static List<string> ConditionKind = new List<string> { { "And" }, { "Or" } };
        
       
        /// <summary>
        /// Only index 1 turns on case-sensitive matching in QueryFunc.
        /// </summary>
        public static List<string> CaseSensitivityItem = new List<string> { { "区別しない" }, { "区別する" } };

        public enum QueryData   // コンボボックスから取得するデータの種類
        {
            Column = 0,
            Kind ,
            Condition,
            Value,
            Check , // 確定ボタン
            COUNT   //データの要素数
        }


        public enum Condition
        {
            Equal ,
            Conteine,
            Not_Conteine,
            Over,
            Above,
            Following,
            Under,
        
        }

        public enum Kind
        {
            And,
            Or

        }
    }
}
