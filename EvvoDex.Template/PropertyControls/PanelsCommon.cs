/*
 * Puts a list of numeric values at the top of a combo box's choices. Font size combo boxes are
 * routed to AddFontSize, which edits their FontSizes array instead of the Items collection.
 */
namespace EvvoDex.Template.PropertyControls
{
    #region using 宣言
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Windows.Forms;

    using EvvoDex.Library.Controls;
    #endregion

    public static class PanelsCommon
    {
        internal static void AddComboListTop(List<double> addList, ComboBox addComboBox)
        {
            if (addComboBox is FontSizeComboBox)
            {
                AddFontSize(addList, (FontSizeComboBox)addComboBox);
                return;
            }
            // Each value is inserted at index 0, so the list ends up reversed: adding [8, 10]
            // leaves 10 above 8, both above the existing items.
            foreach (double i in addList)
            {
                addComboBox.Items.Insert(0, i);
            }
        }

        internal static void AddFontSize(List<double> addfontlist, FontSizeComboBox addComboBox)
        {
            foreach (double addfont in addfontlist)
            {
                try
                {
                    bool set = false;
                    // Matching uses exact double equality, so 10.5 and 10.50001 count as different
                    // sizes.
                    foreach (double f in addComboBox.FontSizes)
                    {
                        if (addfont.Equals(f))
                        {
                            set = true;
                        }
                    }

                    if (!set)
                    {
                        ArrayList set2 = new ArrayList();
                        set2.AddRange(addComboBox.FontSizes);
                        set2.Insert(0, addfont);
                        // The whole array is rebuilt and assigned back, with the new size first.
                        addComboBox.FontSizes = (double[])set2.ToArray(typeof(double));
                    }
                }
                catch
                {
                    // A failure resets the box to its default sizes, and the loop goes on with the
                    // next value.
                    addComboBox.SetDefaultItems();
                }
            }
        }
    }
}
