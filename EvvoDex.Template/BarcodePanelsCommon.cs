using System;
using System.Windows.Forms;

using EvvoDex.Core.Parts.Frames;

namespace EvvoDex.Template
{
    /// <summary>
    /// バーコードのプロパティ パネルが共通で使う小さな処理です。
    /// </summary>
    internal static class BarcodePanelsCommon
    {
        /// <summary>
        /// パネルを載せたデータフレームのプロパティを作り直します（バーコードの種類を変えたときの設定ページのため）。
        /// </summary>
        internal static void ShowPagesAgain(Control panel)
        {
            Control parent = panel.Parent;
            // The walk goes up the parent chain to the first DataFrameProperty. If the panel is
            // not hosted under one, nothing is rebuilt.
            while (parent != null && !(parent is DataFrameProperty))
            {
                parent = parent.Parent;
            }
            if (parent != null)
            {
                ((DataFrameProperty)parent).InitializeProperty();
            }
        }

        /// <summary>
        /// 差し込み項目の一覧を設定します。項目が変わっていないときは作り直さない。
        /// </summary>
        internal static void SetColumnNames(ListBox listBox, string[] columnNames)
        {
            // A null list always counts as changed, so the box is emptied. Otherwise the list is
            // rebuilt only when the count or any item at the same position differs.
            bool changed = (columnNames == null || listBox.Items.Count != columnNames.Length);
            if (!changed)
            {
                for (int i = 0; i < columnNames.Length; i++)
                {
                    // The cast holds because this method only ever adds string items.
                    if ((string)listBox.Items[i] != columnNames[i])
                    {
                        changed = true;
                        break;
                    }
                }
            }

            if (changed)
            {
                listBox.BeginUpdate();
                listBox.Items.Clear();
                if (columnNames != null)
                {
                    listBox.Items.AddRange(columnNames);
                }
                listBox.EndUpdate();
            }
        }

        /// <summary>
        /// 枠の差し込み列に当たる一覧の位置を返します。該当なしは -1。
        /// </summary>
        internal static int GetColumnListIndex(DataFrame parts, string[] columnNames)
        {
            if (columnNames == null)
            {
                return -1;
            }

            int columnIndex = -1;
            try
            {
                // For example, ColumnIndex 5 with a DataColumnFirstIndex of 3 gives list index 2.
                // If this throws, it is treated as no match.
                columnIndex = parts.ColumnIndex - ConfigSettings.FrameTable.DataColumnFirstIndex;
            }
            catch (Exception ex)
            {
                Console.WriteLine("BarcodePanelsCommon.GetColumnListIndex() Error {0} ", ex.Message);
            }

            // The value -1 tells ListBox.SelectedIndex to select nothing.
            if (columnIndex < 0 || columnIndex >= columnNames.Length)
            {
                columnIndex = -1;
            }
            return columnIndex;
        }

        /// <summary>
        /// 一覧の項目 "2: 単価" から列名 "単価" を取り出します。": " がなければそのまま返す。
        /// </summary>
        internal static string GetColumnName(string item)
        {
            // Only the first ": " is split on, so "2: a: b" gives "a: b".
            int index = item.IndexOf(": ");
            if (index < 0)
            {
                return item;
            }
            return item.Substring(index + 2);
        }

        /// <summary>
        /// コンボ ボックスの項目を列挙値そのもので埋めます。
        /// </summary>
        internal static void SetEnumItems(ComboBox comboBox, Type enumType)
        {
            Array array = Enum.GetValues(enumType);
            // The values are copied into object[] so that the items are boxed enum values.
            // SelectedItem then passes an "is BarcodeTypes" test and casts straight back.
            object[] items = new object[array.Length];
            Array.Copy(array, items, array.Length);
            comboBox.BeginUpdate();
            comboBox.Items.Clear();
            comboBox.Items.AddRange(items);
            comboBox.EndUpdate();
        }

        /// <summary>
        /// 値を Minimum～Maximum に収めて設定します（範囲外の値で例外にしないため）。
        /// </summary>
        internal static void SetValue(NumericUpDown control, decimal value)
        {
            if (value < control.Minimum)
            {
                value = control.Minimum;
            }
            else if (value > control.Maximum)
            {
                value = control.Maximum;
            }
            control.Value = value;
        }

        /// <summary>
        /// double を decimal に変換して、範囲に収めて設定します。
        /// </summary>
        internal static void SetValue(NumericUpDown control, double value)
        {
            decimal d;
            // NaN cannot be converted, so it maps to Minimum.
            if (double.IsNaN(value))
            {
                d = control.Minimum;
            }
            else if (value >= (double)decimal.MaxValue)
            {
                d = control.Maximum;
            }
            else if (value <= (double)decimal.MinValue)
            {
                d = control.Minimum;
            }
            else
            {
                // Math.Round rounds to even by default, so 0.125 with two decimal places gives
                // 0.12.
                d = Math.Round(Convert.ToDecimal(value), control.DecimalPlaces);
            }
            SetValue(control, d);
        }
    }
}
