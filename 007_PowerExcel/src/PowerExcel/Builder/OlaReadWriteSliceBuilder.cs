/*
 * Writes a read-write data table into the active sheet for a cube slice. It works out which header
 * cell holds each column and row dimension by matching header text against the cube's member
 * lists. It then writes one OLAReadWrite formula at the data start cell and autofills it down and
 * across the full member grid. Finally it stores the table layout in the add-in's input cache and
 * recalculates the sheet. BuildContent relies on the header addresses recorded in
 * _dimensionMemberAddresses, so the dimension headers must already exist when it runs.
 */
using Microsoft.Office.Interop.Excel;
using LorlaTra.Models;
using PowerExcel.Model;
using PowerExcel.Utilities;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;


namespace PowerExcel.Builder
{
    public class OlaReadWriteSliceBuilder : CommonSliceBuilder
    {
        #region SliceBuilder Implentation

        public override void BuildContent()
        {
            Globals.ThisAddIn.GetValue(Connection?.Name);

            // A Cube value that is a cell reference is resolved to that cell's text; otherwise it
            // is taken as the cube name itself.
            var cubename = Utils.IsValidCellReference(Cube) ? Globals.ThisAddIn.GetValue(Cube) : Cube;

            // The database formula sits one cell right of the active cell and the cube formula
            // directly below it, the same layout BuildDatabase and BuildCube write.
            string dbAddress = _sheet.get_Range(_activeCellAddress).Offset[0, 1].get_Address();
            string cubeAddress = _sheet.get_Range(dbAddress).Offset[1, 0].get_Address();

            // When the cube comes from a cell reference, the formula refers to that cell instead
            // of the generated cube cell.
            if (Utils.IsValidCellReference(Cube))
            {
                cubeAddress = Cube;
            }

            if (Connection != null)
            {

                #region Determine axis dimension member reference.
                // Maps each cube dimension name to its member names. The key order fixes the
                // argument order of the formula.
                var dimensionMemberRowAddress = getDimensionMembers(Connection, cubename);

                // Column header references keep their row fixed and row header references keep
                // their column fixed, so the copies made by autofill follow their own header line.
                var columnDimensionsMemberAddress = getDimensionMemberReference(ColumnDimensions, true, dimensionMemberRowAddress);
                var rowDimensionsMemberAddress = getDimensionMemberReference(RowDimensions, false, dimensionMemberRowAddress);


                var dimensionSubsets = new Dictionary<string, string>();
                foreach (EdgeDimension filter in FilterDimensions)
                {
                    // Each header range spans four cells, for example "$B$4:$E$4". The part after
                    // ':' is the last cell, "$E$4", which the filter argument refers to.
                    var range = _dimensionMemberAddresses[filter.Name].Split(':')[1];
                    dimensionSubsets.Add(filter.Name, range);
                }

                #endregion

                _sheet.get_Range(_startDataAddress).Formula = createOlaReadWriteFunction(dbAddress, cubeAddress,
                    dimensionMemberRowAddress.Keys.ToList(),
                    dimensionSubsets, columnDimensionsMemberAddress, rowDimensionsMemberAddress);


                #region Fill ReadWrite tables based on the calculated columns/rows of the dimensions.
                // The row count is the product of the row dimensions' member counts. For example,
                // dimensions with 3 and 4 members give 12 rows, and an empty row edge gives 1.
                var totalRowCount = getTotalMemberCount(RowDimensions); 
                var lastRowAddr = _sheet.get_Range(_startDataAddress).Offset[totalRowCount - 1, 0].get_Address();
                var rngAutoFillSource = _sheet.get_Range(_startDataAddress, lastRowAddr);
                // With a single row, the source range is just the start cell, so no fill is done.
                if (totalRowCount > 1)
                {
                    _sheet.get_Range(_startDataAddress).AutoFill(rngAutoFillSource, XlAutoFillType.xlFillCopy);
                }

                var totalColCount = getTotalMemberCount(ColumnDimensions);
                // The last column of the first row. Combined with the filled first column, it
                // gives the full rows-by-columns rectangle in rngTable.
                var colAddressIndex = _sheet.get_Range(_startDataAddress).Offset[0, totalColCount - 1].get_Address();

                var lastRowAddrIndex = _sheet.get_Range(colAddressIndex).Offset[totalRowCount - 1, 0].get_Address();
                var rngLastColumn = _sheet.get_Range(colAddressIndex, lastRowAddrIndex);
                var rngTable = _sheet.get_Range(rngAutoFillSource, rngLastColumn);
                if (totalColCount > 1)
                {
                    // The filled first column is extended across to the last column. Its relative
                    // references shift so that each column reads its own column header.
                    _sheet.get_Range(rngAutoFillSource.get_Address()).AutoFill(rngTable, XlAutoFillType.xlFillDefault);
                }
                #endregion


                #region Save state of OlaReadWriteFunction
                // The cached entry records the whole table rectangle and is keyed by workbook,
                // sheet and data start cell, so the table can be found again later.
                var tableCache = createTableAddress(dbAddress, cubeAddress);
                tableCache.TableRangeAddress = rngTable.get_Address();
                tableCache.TableType = TABLETYPE.READWRITE;



                Workbook workbook = _sheet.Parent;
                Globals.ThisAddIn.GetInputCache().SetTableAddressCache(workbook.Name, _sheet.Name, _startDataAddress, tableCache);
                #endregion

                // The sheet is recalculated explicitly because InitializeConfiguration switches
                // the application to manual calculation.
                _sheet.Calculate();

                // After this release, the _sheet reference on this instance should not be used
                // again.
                if (Marshal.IsComObject(_sheet)) Marshal.ReleaseComObject(_sheet);
            }
        }

        #endregion

        #region Function Helper Methods

        /// <summary>
        /// Builds the formula text. Each cube dimension is looked up first among the filters, then
        /// the columns, then the rows, and dimensions found in none of them are skipped. For
        /// example, the order [Year, Region, Product] with Year filtered at $E$4, Region on rows at
        /// $C10 and Product on columns at F$8 gives "=OLAReadWrite(db,cube,$E$4,$C10,F$8)".
        /// </summary>
        private string createOlaReadWriteFunction(string database, string cube, List<string> sortedDimensions,
                Dictionary<string, string> filters, Dictionary<string, string> columns,
                Dictionary<string, string> rows)
        {
            StringBuilder sbFunc = new StringBuilder();
            sbFunc.AppendFormat("=OLAReadWrite({0},{1}", database, cube);
            foreach (var dim in sortedDimensions)
            {
                if (filters.ContainsKey(dim))
                {
                    sbFunc.AppendFormat(",{0}", filters[dim]);
                }
                else if (columns.ContainsKey(dim))
                {
                    sbFunc.AppendFormat(",{0}", columns[dim]);
                }
                else if (rows.ContainsKey(dim))
                {
                    sbFunc.AppendFormat(",{0}", rows[dim]);
                }
            }
            sbFunc.Append(")");

            return sbFunc.ToString();
        }
        /// <summary>
        /// Queries the cube's dimensions and then each dimension's members, keeping only the member
        /// names. A repeated dimension name would make Add throw.
        /// </summary>
        private Dictionary<string, List<string>> getDimensionMembers(Connection connection, string cube)
        {
            Dictionary<string, List<string>> ret = new Dictionary<string, List<string>>();
            foreach (Dimension cubeDimension in Globals.ThisAddIn.GetOlationServiceURL(connection.Url).GetCubeDimensions(connection.Database, cube).ToList())
            {
                string dimensionName = cubeDimension.Name;
                List<string> members =
                    Globals.ThisAddIn.GetOlationServiceURL(connection.Url).GetCubeMembers(connection.Database, cube, dimensionName).Select(x => x.Name)
                        .ToList();
                ret.Add(dimensionName, members);
            }

            return ret;
        }

        /// <summary>
        /// Returns dimension name to header cell address for one axis. Only the dimensions in
        /// dimensionList that exist in the cube are considered, kept in cube order.
        /// </summary>
        private Dictionary<string, string> getDimensionMemberReference(Edge dimensionList, bool isColumnDimensions, Dictionary<string, List<string>> dimensionMembers)
        {
            Dictionary<string, string> ret = new Dictionary<string, string>();
            Edge ed = new Edge();

            foreach (var memberName in dimensionMembers.Keys.ToList())
            {
                // Scanning stops once every requested dimension has been matched.
                if (ed.Count == dimensionList.Count)
                {
                    break;
                }
                foreach (var dim in dimensionList)
                {
                    if (memberName == dim.Name)
                    {
                        ed.Add(dim);
                    }
                }
            }

            // Header line cl lies cl rows above the data start for columns, or cl columns to its
            // left for rows.
            for (var cl = 1; cl <= dimensionList.Count; cl++)
            {
                var addr = isColumnDimensions
                    ? _sheet.get_Range(_startDataAddress).get_Offset(cl * -1, 0)
                        .get_Address(true, false)
                    : _sheet.get_Range(_startDataAddress).get_Offset(0, cl * -1)
                        .get_Address(false, true);

                // Value2 of a header cell is assigned to a string. Its text is then used to
                // identify which dimension owns that header line.
                string val = _sheet.get_Range(addr).Value2;

                foreach (var edg in ed)
                {
                    // The first dimension whose member list contains the header text, and that is
                    // not yet mapped, claims the address. A header text that matches no member
                    // leaves that line unmapped, and its dimension is then left out of the
                    // formula.
                    if (dimensionMembers[edg.Name].Contains(val) && !ret.ContainsKey(edg.Name))
                    {
                        ret.Add(edg.Name, addr);
                        break;
                    }
                }
            }

            return ret;
        }

        /// <summary>
        /// The product of member counts across the edge's dimensions, with 1 for an empty edge. One
        /// subset member count is read per dimension.
        /// </summary>
        private int getTotalMemberCount(Edge dimensionList)
        {
            int retVal = 1;

            foreach (var dim in dimensionList)
            {
                retVal = retVal * dim.Subsets.MemberCount;
            }

            return retVal;
        }
        #endregion
    }


}
