/*
 * Caches the state of worksheet functions between calculations: read/write cells grouped by sheet
 * and by database and cube, table values, table formatting, table address records, and which
 * read/write formula is active. The four dictionaries live in MemoryCache.Default under fixed
 * string keys, so every InputCache in the process sees the same data. Each Set method creates its
 * dictionary on first use and then edits it in place. The active formula and IsCalculating are
 * plain instance state instead. Clear drops the MemoryCache entries.
 */
using Newtonsoft.Json;
using LorlaTra.Models;
using PowerExcel.Model;
using PowerExcel.Properties;
using PowerExcel.Utilities;
using System;
using System.Collections.Generic;
using System.Runtime.Caching;
using System.Runtime.InteropServices;

namespace PowerExcel.Cache
{
    /// <summary>
    /// Exposed to COM under a fixed GUID, so COM callers can create it and reach its public
    /// members.
    /// </summary>
    [ComVisible(true)]
    [Guid("9067DA09-A690-4f02-8567-8D6EA56B6644")]
    public sealed class InputCache : IInputCache
    {
        /// <summary>
        /// MemoryCache.Default is one process-wide instance; the instance itself holds no cache
        /// data except the active formula and IsCalculating.
        /// </summary>
        private MemoryCache _cache = MemoryCache.Default;

        #region General Cache Setup
        /// <summary>
        /// Number of hours the dictionaries live, kept in the cache with an expiry of that same
        /// length. Once it expires, the getter returns null and getCacheItemPolicy reloads it from
        /// configuration. The setter reads value.Value, so assigning null throws.
        /// </summary>
        private int? _cacheExpiry
        {
            get { return _cache.Contains("_cacheExpiry") ? _cache["_cacheExpiry"] as int? : null; }
            set { _cache.Set("_cacheExpiry", value, DateTime.UtcNow.AddHours(value.Value)); }
        }

        /// <summary>
        /// Builds a fresh absolute-expiry policy each time a dictionary is stored. For example,
        /// with an expiry of 8, a dictionary stored now is evicted 8 hours from now.
        /// </summary>
        private CacheItemPolicy getCacheItemPolicy()
        {
            // ensure we have a expiry in cache
            if (_cacheExpiry == null)
                _cacheExpiry = new ConfigurationSettings().Configuration.CacheExpiry;

            var policy = new CacheItemPolicy();
            policy.AbsoluteExpiration = DateTime.UtcNow.AddHours(_cacheExpiry.Value);
            return policy;
        }
        #endregion General Cache Setup

        #region Read Write Cell Cache Functionality
        /// <summary>
        /// Sheet key, then database/cube key, then a ReadWriteSheetCache of cells. The setter runs
        /// only when the outer dictionary is first created. Later additions mutate it in place and
        /// do not extend its expiry.
        /// </summary>
        private Dictionary<string, Dictionary<string, ReadWriteSheetCache>> _readWriteCellCacheDictionary
        {
            get
            {
                if (!_cache.Contains("_readWriteCellCacheDictionary"))
                    return null;
                return _cache["_readWriteCellCacheDictionary"] as Dictionary<string, Dictionary<string, ReadWriteSheetCache>>;
            }
            set { _cache.Set("_readWriteCellCacheDictionary", value, getCacheItemPolicy()); }
        }

        /// <summary>
        /// Walks both dictionary levels and then scans the sheet cache in order for an exact,
        /// case-sensitive address match. It returns null if any level or the cell is missing.
        /// </summary>
        public IReadWriteCell GetReadWriteValue(string workbook, string worksheet, string database, string cube, string cell)
        {
            var keySheet = Utils.GenerateSheetReferenceKey(workbook, worksheet);

            if (_readWriteCellCacheDictionary != null && _readWriteCellCacheDictionary.ContainsKey(keySheet))
            {
                var sheetInnerDictionary = _readWriteCellCacheDictionary[keySheet];
                var keyDatabaseCube = Utils.GenerateDatabaseCubeReferenceKey(database, cube);
                if (sheetInnerDictionary != null && sheetInnerDictionary.ContainsKey(keyDatabaseCube))
                {
                    var sheetCache = sheetInnerDictionary[keyDatabaseCube];
                    if (sheetCache != null)
                    {
                        foreach (var rwCell in sheetCache)
                        {
                            if (cell == rwCell.CellAddress)
                            {
                                // Returns the cached object itself, so changes made by the caller
                                // show up in later lookups.
                                return rwCell;
                            }
                        }
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Appends without checking for an existing entry at the same address. If one exists,
        /// GetReadWriteValue keeps returning the earlier one.
        /// </summary>
        public void SetReadWriteCell(string workbook, string worksheet, string database, string cube, IReadWriteCell ireadWriteCell)
        {
            // Only CellAddress and Point are taken from the argument. Any other state on the
            // caller's object is not cached.
            var readWriteCell = new ReadWriteCell
            {
                CellAddress = ireadWriteCell.CellAddress,
                Point = ireadWriteCell.Point
            };

            // Assigning through the property stores the new dictionary in MemoryCache with the
            // expiry policy. The additions below then modify that stored instance.
            if (_readWriteCellCacheDictionary == null)
            {
                _readWriteCellCacheDictionary = new Dictionary<string, Dictionary<string, ReadWriteSheetCache>>();
            }

            // set the sheet dictionary
            Dictionary<string, ReadWriteSheetCache> sheetInnerDictionary = null;
            var keySheet = Utils.GenerateSheetReferenceKey(workbook, worksheet);
            if(_readWriteCellCacheDictionary.ContainsKey(keySheet))
            {
                sheetInnerDictionary = _readWriteCellCacheDictionary[keySheet];
            }
            else
            {
                sheetInnerDictionary = new Dictionary<string, ReadWriteSheetCache>();
                _readWriteCellCacheDictionary.Add(keySheet, sheetInnerDictionary);
            }

            var keyDatabaseCube = Utils.GenerateDatabaseCubeReferenceKey(database, cube);
            // set the database&cube dictionary
            if (sheetInnerDictionary.ContainsKey(keyDatabaseCube))
            {
                sheetInnerDictionary[keyDatabaseCube].Add(readWriteCell);
            }
            else
            {
                // A new database/cube group starts with Calculated false. Its Database and Cube
                // keep the raw arguments alongside the generated key.
                var sheetCache = new ReadWriteSheetCache
                {
                    Database = database,
                    Cube = cube,
                    Calculated = false
                };
                sheetCache.Add(readWriteCell);
                sheetInnerDictionary.Add(keyDatabaseCube, sheetCache);
            }
        }

        /// <summary>
        /// Returns the live inner dictionary for the sheet rather than a copy, or null when the
        /// sheet has no entries.
        /// </summary>
        public Dictionary<string,ReadWriteSheetCache> GetReadWriteSheetCaches(string workbook, string worksheet)
        {
            var keySheet = Utils.GenerateSheetReferenceKey(workbook, worksheet);

            if (_readWriteCellCacheDictionary == null || !_readWriteCellCacheDictionary.ContainsKey(keySheet))
                return null;
            
            var sheetInnerDictionary = _readWriteCellCacheDictionary[keySheet];
            return sheetInnerDictionary;
        }

        /// <summary>
        /// Removes every database/cube group for the sheet at once. Nothing happens if the sheet is
        /// not cached.
        /// </summary>
        public void DeleteReadWriteSheetCache(string workbook, string worksheet)
        {
            var keySheet = Utils.GenerateSheetReferenceKey(workbook, worksheet);

            if (_readWriteCellCacheDictionary != null && _readWriteCellCacheDictionary.ContainsKey(keySheet))
            {
                // set the sheet dictionary
                _readWriteCellCacheDictionary.Remove(keySheet);
            }
        }
        #endregion Read Write Cell Cache Functionality

        #region Table Cache Functionality
        /// <summary>
        /// Table values keyed by workbook, sheet and function cell. The expiry is set only when the
        /// dictionary is first created.
        /// </summary>
        private Dictionary<string, object[,]> _tableCacheDictionary
        {
            get
            {
                if (!_cache.Contains("_tableCacheDictionary"))
                    return null;
                return _cache["_tableCacheDictionary"] as Dictionary<string, object[,]>;
            }
            set { _cache.Set("_tableCacheDictionary", value, getCacheItemPolicy()); }
        }

        /// <summary>
        /// Returns the stored array reference, or null when there is no entry or the dictionary has
        /// expired.
        /// </summary>
        public object[,] GetTableValues(string workbook, string worksheet, string cell)
        {
            var key = Utils.GenerateFunctionReferenceKey(workbook, worksheet, cell);

            if (_tableCacheDictionary != null && _tableCacheDictionary.ContainsKey(key))
                return _tableCacheDictionary[key];
            return null;
        }

        /// <summary>
        /// The first call creates the dictionary with this entry. Later calls overwrite any value
        /// under the same key, so the last write wins.
        /// </summary>
        public void SetTableValues(string workbook, string worksheet, string cell, object[,] tableCache)
        {
            var key = Utils.GenerateFunctionReferenceKey(workbook, worksheet, cell);

            if (_tableCacheDictionary == null)
            {
                _tableCacheDictionary = new Dictionary<string, object[,]>();
                _tableCacheDictionary.Add(key, tableCache);
            }
            else
            {
                _tableCacheDictionary[key] = tableCache;
            }
        }

        public void RemoveTableValue(string workbook, string worksheet, string cell)
        {
            var key = Utils.GenerateFunctionReferenceKey(workbook, worksheet, cell);

            if (_tableCacheDictionary != null && _tableCacheDictionary.ContainsKey(key))
                _tableCacheDictionary.Remove(key);
        }
        #endregion Table Cache Functionality

        #region Table Formatting Functionality
        /// <summary>
        /// Same layout and lifetime as the table values dictionary, but holds formatting arrays for
        /// the same function keys.
        /// </summary>
        private Dictionary<string, object[,]> _tableFormattingDictionary
        {
            get
            {
                if (!_cache.Contains("_tableFormattingDictionary"))
                    return null;
                return _cache["_tableFormattingDictionary"] as Dictionary<string, object[,]>;
            }
            set { _cache.Set("_tableFormattingDictionary", value, getCacheItemPolicy()); }
        }

        public object[,] GetTableFormatting(string workbook, string worksheet, string cell)
        {
            var key = Utils.GenerateFunctionReferenceKey(workbook, worksheet, cell);

            if (_tableFormattingDictionary != null && _tableFormattingDictionary.ContainsKey(key))
                return _tableFormattingDictionary[key];
            return null;
        }

        /// <summary>
        /// Overwrites any earlier formatting for the same function cell. The first call creates and
        /// stores the dictionary.
        /// </summary>
        public void SetTableFormatting(string workbook, string worksheet, string cell, object[,] tableCache)
        {
            var key = Utils.GenerateFunctionReferenceKey(workbook, worksheet, cell);

            if (_tableFormattingDictionary == null)
            {
                _tableFormattingDictionary = new Dictionary<string, object[,]>();
                _tableFormattingDictionary.Add(key, tableCache);
            }
            else
            {
                _tableFormattingDictionary[key] = tableCache;
            }
        }

        public void RemoveTableFormatting(string workbook, string worksheet, string cell)
        {
            var key = Utils.GenerateFunctionReferenceKey(workbook, worksheet, cell);

            if (_tableFormattingDictionary != null && _tableFormattingDictionary.ContainsKey(key))
                _tableFormattingDictionary.Remove(key);
        }
        #endregion Table Formatting Functionality

        #region Table Address Cache Functionality
        /// <summary>
        /// Table address records keyed by workbook, sheet and function cell. GetTableCacheForSheet
        /// parses these keys back into their parts.
        /// </summary>
        private Dictionary<string, ITableAddressCache> _tableAddressDictionary
        {
            get
            {
                if (!_cache.Contains("_tableAddressDictionary"))
                    return null;
                return _cache["_tableAddressDictionary"] as Dictionary<string, ITableAddressCache>;
            }
            set { _cache.Set("_tableAddressDictionary", value, getCacheItemPolicy()); }
        }

        /// <summary>
        /// Returns the live dictionary, not a copy, or null if none exists.
        /// </summary>
        public Dictionary<string, ITableAddressCache> GetAllTableAddressCache()
        {
            if (_tableAddressDictionary == null)
                return null;
            return _tableAddressDictionary;
        }

        /// <summary>
        /// Decodes each key back into workbook, sheet and cell, and skips keys that fail to decode.
        /// It keeps only exact case-sensitive matches and sorts them bottom row first. It returns
        /// an empty list, never null, when nothing matches.
        /// </summary>
        public List<ITableAddressCache> GetTableCacheForSheet(string bookName, string sheetName)
        {
            var sheetTableCache = new List<ITableAddressCache>();
            if (_tableAddressDictionary != null)
            {
                foreach (var item in _tableAddressDictionary)
                {
                    string readWorkbook = null;
                    string readSheet = null;
                    string readCell = null;
                    if (Utils.RetrieveFunctionReference(item.Key, ref readWorkbook, ref readSheet, ref readCell))
                    {
                        if (readSheet == sheetName && readWorkbook == bookName)
                        {
                            sheetTableCache.Add(item.Value);
                        }
                    }
                }

                sheetTableCache.Sort(new TableCacheSorter());
            }
            return sheetTableCache;
        }

        /// <summary>
        /// Returns only the stored TableRangeAddress, or null when the key is absent.
        /// </summary>
        public string GetAddressCacheTableRange(string workbook, string worksheet, string cell)
        {
            var key = Utils.GenerateFunctionReferenceKey(workbook, worksheet, cell);

            if (_tableAddressDictionary != null && _tableAddressDictionary.ContainsKey(key))
                return _tableAddressDictionary[key].TableRangeAddress;
            return null;
        }

        public void SetTableAddressCache(string workbook, string worksheet, string cell, ITableAddressCache tableAddressCache)
        {

            // Stores a separate TableAddressCache built from the argument's properties. Later
            // property assignments on the caller's object do not change the stored record.
            var tableCache = new TableAddressCache
            {
                TableType = tableAddressCache.TableType,
                FunctionAddress = tableAddressCache.FunctionAddress,
                StartCellAddress = tableAddressCache.StartCellAddress,
                TableRangeAddress = tableAddressCache.TableRangeAddress,
                OldTableRangeAddress = tableAddressCache.OldTableRangeAddress,
                DatabaseAddress = tableAddressCache.DatabaseAddress,
                CubeAddress = tableAddressCache.CubeAddress,
                DimensionHeaderAddresses = tableAddressCache.DimensionHeaderAddresses,
                Parameters = tableAddressCache.Parameters,
                Rendered = tableAddressCache.Rendered
            };

            var key = Utils.GenerateFunctionReferenceKey(workbook, worksheet, cell);

            if (_tableAddressDictionary == null)
            {
                _tableAddressDictionary = new Dictionary<string, ITableAddressCache>();
                _tableAddressDictionary.Add(key, tableCache);
            }
            else
            {
                // An existing record for the same function cell is replaced as a whole.
                _tableAddressDictionary[key] = tableCache;
            }
        }

        public void RemoveTableAddressCache(string workbook, string worksheet, string cell)
        {
            var key = Utils.GenerateFunctionReferenceKey(workbook, worksheet, cell);

            if (_tableAddressDictionary != null && _tableAddressDictionary.ContainsKey(key))
                _tableAddressDictionary.Remove(key);
        }

        /// <summary>
        /// Orders tables by the row of their function cell, descending. Compare with x at row 3 and
        /// y at row 10 gives 7, which places x after y, so the order is 10 then 3.
        /// </summary>
        private class TableCacheSorter : IComparer<ITableAddressCache>
        {
            public int Compare(ITableAddressCache x, ITableAddressCache y)
            {
                var xRow = Utils.RowFromExcel(x.FunctionAddress);
                var yRow = Utils.RowFromExcel(y.FunctionAddress);
                return yRow - xRow;
            }
        }

        #endregion Table Address Cache Functionality

        #region Is Calculating Context

        /// <summary>
        /// An instance auto-property, not stored in MemoryCache. Clear does not reset it.
        /// </summary>
        public bool IsCalculating { get; set; }

        #endregion Is Calculating Context

        #region ActiveReadWrite Context
        /// <summary>
        /// Holds one active read/write formula at a time. Each SetActiveReadWrite replaces the
        /// previous record.
        /// </summary>
        private ReadWriteFormula readWriteFormula;

        public void SetActiveReadWrite(string workbook, string worksheet, string cell, string formula)
        {
            readWriteFormula = new ReadWriteFormula
            {
                Workbook = workbook,
                Worksheet = worksheet,
                Cell = cell,
                Formula = formula
            };
        }

        /// <summary>
        /// Returns the formula only when workbook, sheet and cell all match exactly. Otherwise it
        /// returns null, so a different cell never sees another cell's formula.
        /// </summary>
        public string GetActiveReadWrite(string workbook, string worksheet, string cell)
        {
            if (readWriteFormula != null &&
                readWriteFormula.Workbook == workbook &&
                readWriteFormula.Worksheet == worksheet &&
                readWriteFormula.Cell == cell)
            {
                return readWriteFormula.Formula;
            }
           return null;
        }

        /// <summary>
        /// Sets the flag on the current record only. It does nothing when no record exists, and a
        /// later SetActiveReadWrite or ClearActiveReadWrite discards it.
        /// </summary>
        public void SetActiveReadWriteIsResetting()
        {
            if (readWriteFormula != null)
                readWriteFormula.ResettingCell = true;
        }

        /// <summary>
        /// Returns false when no record is active.
        /// </summary>
        public bool GetActiveReadWriteIsResetting()
        {
            return readWriteFormula != null ? readWriteFormula.ResettingCell : false;
        }

        public void ClearActiveReadWrite()
        {
            readWriteFormula = null;
        }

        #endregion ActiveReadWrite Context

        /// <summary>
        /// Removes the listed keys from the shared MemoryCache, which affects every instance in the
        /// process. Removing _cacheExpiry makes the next store reread configuration. The active
        /// formula and IsCalculating are left unchanged.
        /// </summary>
        public void Clear()
        {
            var keys = new List<string>();
            keys.Add("_tokenDictionary");
            keys.Add("_cacheExpiry");
            keys.Add("_readWriteCellCacheDictionary");
            keys.Add("_tableCacheDictionary");
            keys.Add("_tableFormattingDictionary");
            keys.Add("_tableAddressDictionary");
            keys.Add("_isCalculating");

            foreach (var key in keys)
            {
                if (_cache.Contains(key))
                    _cache.Remove(key);
            }
        }

    }
}
