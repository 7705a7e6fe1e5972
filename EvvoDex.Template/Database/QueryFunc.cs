/*
 * Filters the rows of a DataTable by the conditions of a Query and returns the matches sorted on
 * "Column2". Three copies of the source are kept: MakeDataTable is the pool of rows still to test,
 * ReturnDataTable collects matches, and SortDataTable receives the sorted result. A matching row
 * is moved from the pool into the result, and for an And condition after the first, the previous
 * result becomes the new pool and the result starts empty. Each And therefore narrows what came
 * before, while an Or adds matches from rows still in the pool. QueryColumCount must be set before
 * QueryStart because it bounds the column scan.
 */
using System;
using System.Linq;
using System.Data;
using System.Globalization;
using EvvoDex.Template.Printing;

namespace EvvoDex.Template.Database
{
    public class QueryFunc
    {
        protected Query query;
        private DataTable dataTable;
        private DataTable _ReturnDataTable;
        private DataTable _MakeDataTable;
        private DataTable _SortDataTable;
        public int _queryColumCount;
        public DataTable ReturnDataTable
        {
            get
            {
                return _ReturnDataTable;
            }
            set
            {
                _ReturnDataTable = value;
            }
        }
        public DataTable MakeDataTable
        {
            get
            {
                return _MakeDataTable;
            }
            set
            {
                _MakeDataTable = value;
            }
        }
        public DataTable SortDataTable
        {
            get
            {
                return _SortDataTable;
            }
            set
            {
                _SortDataTable = value;
            }
        }
        /// <summary>
        /// Left at 0, no column is scanned and the query returns no rows. A value above the table's
        /// column count makes the scan throw when it reaches a column that does not exist.
        /// </summary>
        public int QueryColumCount
        {
            get
            {
                return _queryColumCount;
            }
            set
            {
                _queryColumCount = value;
            }
        }


        /// <summary>
        /// Leaves the query and the tables null, so QueryStart needs an instance from the
        /// two-argument constructor.
        /// </summary>
        public QueryFunc()
        { 

        }

        public QueryFunc(Query _query, DataTable _dataTable)
        {
            query = _query;
            dataTable = _dataTable;
            ReturnDataTable = new DataTable();
            MakeDataTable = new DataTable();

            // Copy takes both the schema and the rows. Clearing Return and Sort leaves them with
            // the schema only, while Make keeps every row as the starting pool.
            ReturnDataTable = dataTable.Copy();
            MakeDataTable = dataTable.Copy();
            SortDataTable = dataTable.Copy();
            ReturnDataTable.Rows.Clear();
            SortDataTable.Rows.Clear();
        }

        internal DataTable QueryStart()
        {

            // The first condition's kind is ignored, and it tests the full pool. For example, with
            // rows 1 to 5, if the first condition matches 1, 3 and 4, the result holds {1,3,4} and
            // the pool {2,5}. A second And condition matching only 3 then makes the pool {1,3,4},
            // clears the result and ends with {3}.
            for (int i = 0; i < query.Condition.Count; i++)
            {
                // 比較項目
                string column = query.Condition[i].TargetColumns;

                // 検索値
                string KeyWord = string.Empty;

                // 取得値
                string DBData = string.Empty;

                // Count determines whether the number of collations is increased
                if (i != 0)
                {
                    // The number of comparisons is two or more
                    // Search condition is "AND"
                    if (query.Condition[i].ConditionKindIndex == 0)
                    {
                        // Copy dataTable of previous condition
                        MakeDataTable = ReturnDataTable.Copy();
                        //Clear the return dataTable
                        ReturnDataTable.Rows.Clear();
                    }
                }
                
                bool bBaseCheck = false;


                // Any value other than CaseSensitivityItem[1], including the empty default, makes
                // both the word and each cell uppercase before comparing.
                if (query.Condition[i].CaseSensitivity != QueryDefine.CaseSensitivityItem[1])
                {
                    bBaseCheck = false;
                }
                else
                {
                    bBaseCheck = true;
                }
                // The word is converted once per condition, and each cell is converted the same
                // way inside the row loop.
                KeyWord = CovertDataString(query.Condition[i].Word, bBaseCheck);
                // Only the first QueryColumCount columns are searched, and the first whose
                // caption, after RejectColmunHeader and Trim, equals the target column is used. If
                // none matches, this condition adds nothing, and under And the result is left
                // empty.
                for (int j = 0; j < this.QueryColumCount; j++)
                {
                    if (PrintCommonMethod.RejectColmunHeader(MakeDataTable.Columns[j].Caption).Trim() == column)
                    {
                        // Columns[j].Table is MakeDataTable itself, and Rows.Count is read on
                        // every pass because matched rows leave the pool. After a match
                        // DoDataQuery returns k minus one, so the loop's increment lands on the
                        // same index, which now holds the next row.
                        for (int k = 0; k < MakeDataTable.Columns[j].Table.Rows.Count; k++)
                        {
                            // 該当Row
                            DBData = CovertDataString(MakeDataTable.Rows[k][j].ToString(), bBaseCheck);
                            // 行インデックスを返す
                            k = DoDataQuery(k, i, DBData, KeyWord);
                        }
                        break;
                    }

                }
            }
            // Column2の昇順にソート
            DataBaseSort();
            // With zero conditions the result is an empty table with the source schema.
            return SortDataTable;
                
        }

        /// <summary>
        /// Matches strings made only of characters in the Katakana Unicode block; the * also lets
        /// an empty string match.
        /// </summary>
        private static bool IsKatakana(string str)
        {
            return System.Text.RegularExpressions.Regex.IsMatch(
                str, @"^\p{IsKatakana}*$");
        }

        /// <summary>
        /// Reads a whole number, with or without thousands separators ("1,000" or "1000").
        /// </summary>
        private static bool TryParseAmount(string text, out long value)
        {
            // Accepts a sign and the current culture's group separators, so "1,000" reads as 1000
            // where the comma groups digits. Decimals such as "1.5" and values beyond the long
            // range fail, which sends the comparison to the date branch.
            return long.TryParse(text, NumberStyles.Integer | NumberStyles.AllowThousands, CultureInfo.CurrentCulture, out value);
        }



        /// <summary>
        /// Uppercasing uses the current culture; with distingush true the text comes back
        /// unchanged.
        /// </summary>
        protected string CovertDataString(string data, bool distingush)
        {
            string ret = data;
            if (distingush == false)
            {
                ret = data.ToUpper();
            }
            return ret;
        }

        /// <summary>
        /// 引数が指定された条件に適応していれば、クエリのDBへ追加
        /// </summary>
        /// <param name="RowCont"></param>
        /// <param name="queryCount"></param>
        /// <param name="DBData"></param>
        /// <param name="KeyWord"></param>
        /// <returns>row index</returns>
        public int DoDataQuery(int RowCont, int queryCount, string DBData, string KeyWord)
        {
             // Hold the parsed numbers for the four ordering comparisons.
             long test1 = 0;
             long test2 = 0;
            // ConditionIndex is tested against each Condition value in turn. A value outside the
            // enum, such as -1, adds no row and returns RowCont unchanged.
            if (query.Condition[queryCount].ConditionIndex == (int)QueryDefine.Condition.Equal)           // Equal  :  A == B
            {
                if (DBData == KeyWord)
                {
                RowCont = DataBaseAdd(RowCont);
                }
                
            }
            else if (query.Condition[queryCount].ConditionIndex == (int)QueryDefine.Condition.Conteine)	//: Conteine A @@ B
            {
                // String.Contains is ordinal, so an empty word matches every row.
                if ( DBData.Contains(KeyWord) )
                {
                    RowCont = DataBaseAdd(RowCont);
                }
                
                
            }
            else if (query.Condition[queryCount].ConditionIndex == (int)QueryDefine.Condition.Not_Conteine)	//: Not Conteine A @@ B
            {
                //0の場合検索がヒットしない...
                    if (DBData != string.Empty)
                    {
                        // Empty cells are skipped, so they never count as not containing the word.
                        if (!DBData.Contains(KeyWord))
                        {
                            RowCont = DataBaseAdd(RowCont);
                        }
                    }

            }
            else if (query.Condition[queryCount].ConditionIndex == (int)QueryDefine.Condition.Over)	    //: Over    A > B
            {
                //行数、金額を表す値[1,000]、[1000]等の数値
                if (TryParseAmount(DBData, out test1) && TryParseAmount(KeyWord, out test2))
                {
                    // Numbers are compared only when both the cell and the word parse. For
                    // example, cell "1,500" and word "1,000" give 1500 > 1000, so the row is
                    // added.
                    if (test1 > test2)
                    {
                        RowCont = DataBaseAdd(RowCont);
                    }
                 
                }
                //日付データ型
                else
                {
                    // If either text is not a date, the exception is written to the console and
                    // passed to Trace.Template.TraceData, and the row stays in the pool.
                    try
                    {
                        DateTime dtime = DateTime.Parse(DBData);
                        DateTime keyTime = DateTime.Parse(KeyWord);
                        if(dtime.CompareTo(keyTime)>0)
                        {
                             RowCont = DataBaseAdd(RowCont);
                        }

                    }catch(Exception ex)
                    {
                        Console.WriteLine("ERROR_QueryF DateTime.Parse [>]");
                        Trace.Template.TraceData(System.Diagnostics.TraceEventType.Warning,0, ex);
                       
                        Console.WriteLine(ex.Message);
                    }
                }


            }
            else if (query.Condition[queryCount].ConditionIndex == (int)QueryDefine.Condition.Above)    	//: Above   A >= B
            {

                 // Same numeric-then-date order as the > case, with the row added on equality as
                 // well.
                 if (TryParseAmount(DBData, out test1) && TryParseAmount(KeyWord, out test2))
                {
                    if (test1 >= test2)
                    {
                        RowCont = DataBaseAdd(RowCont);
                    }
                 
                }
                //日付データ型
                else
                {
                    try
                    {
                        DateTime dtime = DateTime.Parse(DBData);
                        DateTime keyTime = DateTime.Parse(KeyWord);
                        if (dtime.CompareTo(keyTime) >= 0)
                        {
                            RowCont = DataBaseAdd(RowCont);
                        }

                    }
                    catch (Exception ex)
                    {
                        Console.WriteLine("ERROR_QueryF DateTime.Parse [>=]");
                        Trace.Template.TraceData(System.Diagnostics.TraceEventType.Warning, 0, ex);
                        Console.WriteLine(ex.Message);
                    }
                }
            }
            else if (query.Condition[queryCount].ConditionIndex == (int)QueryDefine.Condition.Following)	//: Following    A <= B
            {

                 // Same numeric-then-date order, adding the row when the cell is less than or
                 // equal to the word.
                 if (TryParseAmount(DBData, out test1) && TryParseAmount(KeyWord, out test2))
                 {
                     if (test1 <= test2)
                     {
                         RowCont = DataBaseAdd(RowCont);
                     }
                 
                 }
                //日付データ型
                 else
                 {
                     try
                     {
                         DateTime dtime = DateTime.Parse(DBData);
                         DateTime keyTime = DateTime.Parse(KeyWord);
                         if (dtime.CompareTo(keyTime) <= 0)
                         {
                             RowCont = DataBaseAdd(RowCont);
                         }

                     }
                     catch (Exception ex)
                     {
                         Console.WriteLine("ERROR_QueryF DateTime.Parse [<=]");
                         Trace.Template.TraceData(System.Diagnostics.TraceEventType.Warning, 0, ex);
                         Console.WriteLine(ex.Message);
                     }
                 }
            }
            else if (query.Condition[queryCount].ConditionIndex == (int)QueryDefine.Condition.Under)	     //: Under   A < B
            {

                 // Same numeric-then-date order, adding the row only when the cell is strictly
                 // less than the word.
                 if (TryParseAmount(DBData, out test1) && TryParseAmount(KeyWord, out test2))
                 {
                     if (test1 < test2)
                     {
                         RowCont = DataBaseAdd(RowCont);
                     }
           
                 }
                // 日付データ型
                 else
                 {
                     try
                     {
                         DateTime dtime = DateTime.Parse(DBData);
                         DateTime keyTime = DateTime.Parse(KeyWord);
                         if (dtime.CompareTo(keyTime) < 0)
                         {
                             RowCont = DataBaseAdd(RowCont);
                         }

                     }
                     catch (Exception ex)
                     {
                         Console.WriteLine("ERROR_QueryF DateTime.Parse [<]");
                         
                         Trace.Template.TraceData(System.Diagnostics.TraceEventType.Warning,0, ex);

                         Console.WriteLine(ex.Message);
                     }
                 }
            }
            // Equals the input index when nothing matched, or is one less after a row was moved.
            return RowCont;
        }

        /// <summary>
        /// Moves the row: its values are appended to ReturnDataTable, it is deleted from the pool,
        /// and the index drops by one so the caller's increment revisits the same position. This
        /// relies on Delete taking the row out of Rows, as it does for rows in the Added state.
        /// </summary>
        public int DataBaseAdd(int rowCount)
        {
            ReturnDataTable.Rows.Add(MakeDataTable.Rows[rowCount].ItemArray);
            MakeDataTable.Rows[rowCount].Delete();
            rowCount--;
            return rowCount;
        }


        public void DataBaseSort()
        {
            try
            {
                // An empty filter selects all current rows, and the sort names a column "Column2".
                // If this throws, the message is passed to CreateDebug.WriteLine and SortDataTable
                // stays empty.
                DataRow[] dr = ReturnDataTable.Select("", "Column2" + " ASC");
                foreach (DataRow drInsert in dr)
                {
                    // Rows are appended and SortDataTable is not cleared here, so a second
                    // QueryStart on the same instance adds to the earlier result.
                    SortDataTable.Rows.Add(drInsert.ItemArray);
                }
            }
            catch (Exception ex)
            {
                CreateDebug.WriteLine(System.Diagnostics.TraceLevel.Error,"QueryFunc DataBaseSort() Error {0}",new string[]{ex.Message});
            }
        }
    }
}
