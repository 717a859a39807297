/*
 * Carries row-count data for a table: old and new row counts, row dimension and column member
 * counts, the start cell, row member range addresses, and flags for constraining rows and deleting
 * removed rows.
 */
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace PowerExcel.Model
{
    [ComVisible(true)]
    public interface ITableRowCount
    {
        bool ConstrainRows { get; set; }
        bool DeleteRemovedRows { get; set; }

        int OldTableRowCount { get; set; }
        int NewTableRowCount { get; set; }
        int RowDimensionsCount { get; set; }
        int ColumnMembersCount { get; set; }
        string StartCellAddress { get; set; }

        List<string> RowMemberRangeAddresses { get; set; }
    }
}
