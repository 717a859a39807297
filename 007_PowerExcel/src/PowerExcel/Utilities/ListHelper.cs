/*
 * Shared ListView helpers: a wrap-around search that selects the next item whose text begins with
 * the keyword, and column auto-sizing.
 */
using LorlaTra.Models;
using System;
using System.Windows.Forms;
using PowerExcel.Dialogs.Slice;

namespace PowerExcel.Utilities
{
    public static class ListHelper
    {
        public static void searchListViewItems(ListView listview, string searchKeyword)
        {
            if (!string.IsNullOrEmpty(searchKeyword))
            {
                int searchIndex = -1;
                if (listview.SelectedIndices != null && listview.SelectedIndices.Count >= 1)
                {
                    searchIndex = listview.SelectedIndices[0];
                }
                // The search starts one past the first selected item and wraps to 0. With 5 items,
                // a selection at index 2 starts at 3, a selection at index 4 starts at 0, and no
                // selection gives -1 + 1 = 0.
                searchIndex = (searchIndex != listview.Items.Count - 1) ? searchIndex + 1 : 0;
                // Only the item text is searched, since subitems are excluded.
                var foundItem = listview.FindItemWithText(searchKeyword, false, searchIndex);
                if (foundItem != null)
                {
                    listview.Items[foundItem.Index].EnsureVisible();
                    // Clearing first leaves the found item as the only selection.
                    listview.SelectedIndices.Clear();
                    listview.Items[foundItem.Index].Selected = true;
                }
            }
        }
        public static void ResetListContentView(ListView listview)
        {
            if (listview.VirtualMode && Type.GetType("Mono.Runtime") != null) return; // Mono sizes a column from Items, which a virtual list cannot enumerate
            listview.AutoResizeColumns(ColumnHeaderAutoResizeStyle.ColumnContent);
            listview.AutoResizeColumns(ColumnHeaderAutoResizeStyle.HeaderSize);
        }
    }
}
