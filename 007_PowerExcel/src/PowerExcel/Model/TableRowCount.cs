/*
 * Carries row-count data for one table as a COM-visible object that Json.NET can serialize. It
 * holds old and new row counts, the counts of row dimensions and column members, the starting
 * cell, the row-member range addresses and two row-handling flags.
 */
using System;
using System.Collections.Generic;
using LorlaTra.Models;
using Newtonsoft.Json;

namespace PowerExcel.Model
{
    [System.Runtime.InteropServices.ComVisible(true)]
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
    public class TableRowCount : MarshalByRefObject, ITableRowCount
    {
        [JsonProperty] public bool ConstrainRows { get; set; }
        [JsonProperty] public bool DeleteRemovedRows { get; set; }
        [JsonProperty] public int OldTableRowCount { get; set; }
        [JsonProperty] public int NewTableRowCount { get; set; }
        [JsonProperty] public int RowDimensionsCount { get; set; }
        [JsonProperty] public int ColumnMembersCount { get; set; }
        [JsonProperty] public string StartCellAddress { get; set; }
        /// <summary>
        /// Stays null unless assigned, since no constructor creates the list.
        /// </summary>
        [JsonProperty] public List<string> RowMemberRangeAddresses { get; set; }
    }
}
