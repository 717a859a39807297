/*
 * Lays out a slice on an Excel worksheet. Every combination of column-dimension members is written
 * across stacked header rows, and, unless row labels are dynamic or constrained, every combination
 * of row-dimension members is written down label columns. Each dimension's block of cells is given
 * a workbook name, and the address of the top-left data cell is stored. BuildRowsAndColumns looks
 * up each dimension in _dimensionRangeAddresses, so CreateOLAFunction must first have added a name
 * for every dimension it uses. Those names are the same ones CreateOLAFunction places in its
 * OLATableRange formulas.
 */
using LorlaTra.Models;
using PowerExcel.Utilities;
using System;
using System.Collections.Generic;
using Excel = Microsoft.Office.Interop.Excel;

namespace PowerExcel.Builder
{
    public class CommonSliceBuilder : SliceBuilder
    {
        /// OVERRIDDEN FROM SLICEBUILDER
        public override void BuildRowsAndColumns()
        {
            // Fetch column members.
            List<string>[] columnMembers = new List<string>[ColumnDimensions.Count];

            // i keeps columnMembers in the same order as ColumnDimensions, so recursion depth k
            // matches header row k.
            int i = 0;
            foreach (EdgeDimension dim in ColumnDimensions)
            {
                columnMembers[i++] = Utils.SubsetsToMemberNames(Globals.ThisAddIn.GetOlationServiceURL(Connection.Url),
                    Connection.Database, dim.Name, dim.Subsets);
            }

            // Get origin
            int row = _sheet.Range[_startColumnAddress].Row;
            int col = _sheet.Range[_startColumnAddress].Column;
            // StartCellAddress marks the data corner, so the header rows sit above it, one per
            // column dimension. A start at row 10 with two column dimensions puts the headers in
            // rows 8 and 9.
            if (StartCellAddress != null)
            {
                row = _sheet.Range[StartCellAddress].Row - ColumnDimensions.Count;
                col = _sheet.Range[StartCellAddress].Column;
            }

            int originCol = col;
            int originRow = row;

            // Insert column members.
            string[] columnStack = new string[columnMembers.Length];
            // col is passed by ref and comes back one past the last header column written, which
            // is why the named range below ends at col - 1.
            InsertColumnMembers(columnMembers, 0, columnStack, row, ref col);

            // 1:1 mapping between OLA functions and column dimensions.
            foreach (EdgeDimension dim in ColumnDimensions)
            {
                // The indexer throws KeyNotFoundException if CreateOLAFunction has not yet added a
                // name for this dimension.
                string colRangeAddress = _dimensionRangeAddresses[dim.Name];
                _workbook.Names.Add(
                    colRangeAddress,
                    _sheet.Range[_sheet.Cells[row, originCol], _sheet.Cells[row, col - 1]]);
                // Each column dimension owns one header row, matching its slot in the member
                // stack.
                row++;
            }

            // Row origin
            row = originRow + ColumnDimensions.Count;
            originRow = row;
            // Row labels sit to the left of the data origin, one column per row dimension. With
            // originCol 5 and two row dimensions, the labels go in columns 3 and 4.
            col = originCol - RowDimensions.Count;
            originCol = col;

            // This uses the same condition under which CreateOLAFunction emits OLATableRange for
            // rows, so names exist for exactly the dimensions looked up here.
            if (!DynamicRowLabels && !ConstrainRows)
            {
                List<string>[] rowMembers = new List<string>[RowDimensions.Count];
                i = 0;
                foreach (EdgeDimension dim in RowDimensions)
                {
                    rowMembers[i++] = Utils.SubsetsToMemberNames(Globals.ThisAddIn.GetOlationServiceURL(Connection.Url), Connection.Database, dim.Name, dim.Subsets);
                }

                // Insert row members.
                string[] rowStack = new string[rowMembers.Length];
                // row comes back one past the last label row, giving the bottom of each named
                // range.
                InsertRowMembers(rowMembers, 0, rowStack, ref row, col);

                foreach (EdgeDimension dim in RowDimensions)
                {
                    string rowRangeAddress = _dimensionRangeAddresses[dim.Name];
                    _workbook.Names.Add(
                        rowRangeAddress,
                        _sheet.Range[_sheet.Cells[originRow, col], _sheet.Cells[row - 1, col]]);
                    col++;
                }
            }

            // Data origin
            originCol += RowDimensions.Count;

            // The data origin is below the header rows and right of the label columns, whether or
            // not labels were written.
            Excel.Range startDataRange = _sheet.Cells[originRow, originCol];
            _startDataAddress = startDataRange.get_Address();
        }

        public override void BuildContent()
        {
            /// NOT USED
        }

        /// OVERRIDDEN FROM SLICEBUILDER
        protected override string CreateOLAFunction(string databaseReference,
            string cubeReference, EdgeDimension edge, int row, int column,
            AXIS axis, int index = 0)
        {
            // Emit OLATableRange function to fetch members along axis.
            if (axis == AXIS.COLUMNS ||
                (axis == AXIS.ROWS && !DynamicRowLabels && !ConstrainRows))
            {
                String axisName = Utils.AxisTypeToName(axis);
                string rangeName = UniqueRangeName(edge.Name) + "_Members";
                // A repeated dimension name overwrites its entry, so only the most recent name is
                // used for the worksheet range.
                _dimensionRangeAddresses[edge.Name] = rangeName;

                // For example, a column edge at index 0 yields =OLATableRange(db,cube,"<axis
                // name>",0,"<edge>",<edge range>_Members).
                return string.Format("=OLATableRange({0},{1},\"{2}\",{3},\"{4}\",{5})",
                    databaseReference, cubeReference, axisName, index, edge.Name, rangeName);
            }

            // Emit OLAMembers functions.
            return base.CreateOLAFunction(databaseReference, cubeReference, edge, row, column, axis, index);
        }

        /// <summary>
        /// Each recursion level fixes one dimension's member in stack, and each leaf writes the
        /// whole stack down one column. The column count is therefore the product of the member
        /// counts, and an empty member list writes nothing.
        /// </summary>
        private void InsertColumnMembers(List<string>[] columnMembers, int dimIndex, string[] stack,
            int rowIndex, ref int colIndex)
        {
            // Populate columns from column member stack combinations.
            if (dimIndex >= columnMembers.Length)
            {
                int n = 0;
                foreach (string mbr in stack)
                {
                    // The leading apostrophe makes Excel keep the member name as text rather than
                    // converting numeric-looking names.
                    _sheet.Cells[rowIndex + n, colIndex].Value2 = "'" + mbr;
                    n++;
                }
                colIndex++;
            }
            else
            {
                foreach (string mbr in columnMembers[dimIndex])
                {
                    stack[dimIndex] = mbr;
                    InsertColumnMembers(columnMembers, dimIndex + 1, stack, rowIndex, ref colIndex);
                }
            }
        }

        /// <summary>
        /// Mirrors InsertColumnMembers, but each leaf writes one row across the label columns and
        /// advances rowIndex.
        /// </summary>
        private void InsertRowMembers(List<string>[] rowMembers, int dimIndex, string[] stack,
            ref int rowIndex, int colIndex)
        {
            // Populate rows from row member stack combinations.
            if (dimIndex >= rowMembers.Length)
            {
                int n = 0;
                foreach (string mbr in stack)
                {
                    _sheet.Cells[rowIndex, colIndex + n].Value2 = "'" + mbr;
                    n++;
                }
                rowIndex++;
            }
            else
            {
                foreach (string mbr in rowMembers[dimIndex])
                {
                    stack[dimIndex] = mbr;
                    InsertRowMembers(rowMembers, dimIndex + 1, stack, ref rowIndex, colIndex);
                }
            }
        }

        /// <summary>
        /// Maps a dimension name to its workbook range name; CreateOLAFunction fills it and
        /// BuildRowsAndColumns reads it.
        /// </summary>
        protected Dictionary<string, string> _dimensionRangeAddresses = new Dictionary<string, string>();
    }
}
