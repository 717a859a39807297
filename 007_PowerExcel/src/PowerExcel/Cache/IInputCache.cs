/*
 * Declares a COM-visible cache of per-sheet state, with entries keyed by workbook and worksheet
 * names and often a cell address. It holds read-write cells grouped by database and cube, table
 * values and formatting as two-dimensional object arrays, table address records, and the currently
 * active read-write formula with its resetting flag.
 */
using PowerExcel.Model;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace PowerExcel.Cache
{
    /// <summary>
    /// A fixed GUID gives COM clients a stable interface identity.
    /// </summary>
    [Guid("9067DA09-A690-4f02-8567-8D6EA56B6655")]
    [ComVisible(true)]
    public interface IInputCache
    {
        IReadWriteCell GetReadWriteValue(string workbook, string worksheet, string database, string cube, string cell);
        /// <summary>
        /// The cell address travels inside the IReadWriteCell argument, not as a separate
        /// parameter.
        /// </summary>
        void SetReadWriteCell(string workbook, string worksheet, string database, string cube, IReadWriteCell readWriteCache);
        Dictionary<string, ReadWriteSheetCache> GetReadWriteSheetCaches(string workbook, string worksheet);
        void DeleteReadWriteSheetCache(string workbook, string worksheet);

        /// <summary>
        /// Values and formatting are stored separately but use the same workbook, worksheet and
        /// cell key shape.
        /// </summary>
        object[,] GetTableValues(string workbook, string worksheet, string cell);
        void SetTableValues(string workbook, string worksheet, string cell, object[,] tableCache);
        void RemoveTableValue(string workbook, string worksheet, string cell);

        object[,] GetTableFormatting(string workbook, string worksheet, string cell);
        void SetTableFormatting(string workbook, string worksheet, string cell, object[,] tableCache);
        void RemoveTableFormatting(string workbook, string worksheet, string cell);

        Dictionary<string, ITableAddressCache> GetAllTableAddressCache();
        List<ITableAddressCache> GetTableCacheForSheet(string bookName, string sheetName);

        bool IsCalculating { get; set; }
        string GetAddressCacheTableRange(string workbook, string worksheet, string cell);

        void SetTableAddressCache(string workbook, string worksheet, string cell, ITableAddressCache tableAddressCache);
        void RemoveTableAddressCache(string workbook, string worksheet, string cell);

        void SetActiveReadWrite(string workbook, string worksheet, string cell, string formula);
        string GetActiveReadWrite(string workbook, string worksheet, string cell);
        void SetActiveReadWriteIsResetting();
        bool GetActiveReadWriteIsResetting();
        void ClearActiveReadWrite();

        void Clear();
    }
}
