/*
 * Holds the shared state and sheet-writing steps for building an OLA slice in the active workbook.
 * The constructor captures the active workbook and sheet, and InitializeConfiguration captures the
 * active cell and switches calculation to manual. The active cell anchors the whole layout.
 * BuildDatabase puts the database formula to its right, BuildCube puts the cube formula one row
 * below, and BuildDimensionMembers writes one four-cell header per filter, column and row
 * dimension below that. BuildDimensionMembers records each header's address and defined name, and
 * createTableAddress packages these with the input settings for caching. Subclasses supply the
 * row/column and content steps.
 */
using Microsoft.Office.Interop.Excel;
using LorlaTra.Models;
using PowerExcel.Utilities;
using System;
using System.Collections.Generic;
using System.Linq;


namespace PowerExcel.Builder
{
    public abstract class SliceBuilder : ISliceBuilder
    {


        protected Workbook _workbook;
        protected Worksheet _sheet;

        /// <summary>
        /// Set by InitializeConfiguration. BuildDatabase, BuildCube and BuildDimensionMembers all
        /// use it as their anchor, so it must be called first.
        /// </summary>
        protected string _activeCellAddress;
        /// <summary>
        /// Top-left cell of the first dimension header, set by BuildDimensionMembers.
        /// CreateOLAFunction and InsertDimensionHeader offset from it.
        /// </summary>
        protected string _startDimensionMemberAddress;
        protected string _startColumnAddress;
        protected string _startRowAddress;
        /// <summary>
        /// The cell that receives the data function, returned by StartDataAddress and stored as the
        /// cache's FunctionAddress.
        /// </summary>
        protected string _startDataAddress;

        /// <summary>
        /// When true, headers are laid side by side four columns apart; otherwise they are stacked
        /// one row apart.
        /// </summary>
        protected bool _renderDimensionsHorizontally;
        /// <summary>
        /// Dimension name to the address of its four-cell header range. The indexer is used, so a
        /// repeated name overwrites the earlier entry.
        /// </summary>
        protected Dictionary<string, string> _dimensionMemberAddresses;
        /// <summary>
        /// Dimension name to the workbook name created for its header. Add is used, so a repeated
        /// dimension throws.
        /// </summary>
        protected Dictionary<string, string> _dimensionMemberRanges;

        #region SliceBuilder Interface Methods

        public abstract void BuildRowsAndColumns();
        public abstract void BuildContent();

        #endregion

        #region Input Configuration Settings

        public Connection Connection { get; set; }
        public bool WindowsAuthentication { get; set; }

        public string Cube { get; set; }
        public Edge FilterDimensions { get; set; }
        public Edge ColumnDimensions { get; set; }
        public Edge RowDimensions { get; set; }

        public bool ConstrainRows { get; set; }
        public bool DeleteRemovedRows { get; set; }
        public bool DynamicRowLabels { get; set; }

        public string FunctionAddress { get; set; }
        public string StartCellAddress { get; set; }

        #endregion

        #region Static Enums

        public enum SLICETYPE
        {
            PIVOTTABLE,
            READWRITE,
            DATATABLE
        }

        public enum AXIS
        {
            FILTERS,
            COLUMNS,
            ROWS
        }

        /// <summary>
        /// Describes where a slice goes: a new workbook, a new worksheet or the current sheet, plus
        /// an optional cell that defaults to "".
        /// </summary>
        public class SliceLocation
        {
            public enum SHEET
            {
                NEWWORKBOOK,
                NEWWORKSHEET,
                CURRENTSHEET
            }

            public SliceLocation(SHEET sheet, string cell = "")
            {
                Location = sheet;
                Cell = cell;
            }

            public SHEET Location { get; set; }
            public string Cell { get; set; }
        }
        #endregion

        public string StartDataAddress()
        {
            return _startDataAddress;
        }

        #region Shared Methods
        /// <summary>
        /// Writes the label in the active cell and the OLADatabase formula, with the connection
        /// name quoted, in the cell to its right.
        /// </summary>
        public void BuildDatabase()
        {

            var dbStr = String.Format("=OLADatabase(\"{0}\")", Connection.Name);

            _sheet.get_Range(_activeCellAddress).Value2 = "Database:";
            _sheet.get_Range(_activeCellAddress).Offset[0, 1].Value2 = dbStr;
        }

        /// <summary>
        /// When Cube is a cell reference, no cube cell is written, because later formulas point to
        /// that reference instead.
        /// </summary>
        public void BuildCube()
        {
            if (!Utils.IsValidCellReference(Cube))
            {
                string dbAddress = _sheet.get_Range(_activeCellAddress).Offset[0, 1].get_Address();
                string cubeAddress = _sheet.get_Range(dbAddress).Offset[1, 0].get_Address();

                var csqlStr = String.Format("=OLACube({0},\"{1}\")", dbAddress, Cube);

                // The label goes one column left of the cube formula, which places it directly
                // under the "Database:" label.
                _sheet.get_Range(cubeAddress).Offset[0, -1].Value2 = "Cube:";
                _sheet.get_Range(cubeAddress).Value2 = csqlStr;
            }


        }

        /// <summary>
        /// Lays out the dimension headers in the order filters, columns, rows. The shared counters
        /// advance after each header, so every header gets its own block.
        /// </summary>
        public void BuildDimensionMembers()
        {
            int increment = 0;
            int offsetCol = 0;

            var dbAddress = _sheet.get_Range(_activeCellAddress).Offset[0, 1].get_Address();
            var cubeAddress = _sheet.get_Range(dbAddress).Offset[1, 0].get_Address();

            if (Utils.IsValidCellReference(Cube))
            {
                cubeAddress = Cube;
            }


            // With a referenced cube there is no cube row, so headers start to the right of the
            // active cell; otherwise they start one row below the cube cell.
            if (Utils.IsValidCellReference(Cube))
            {
                _sheet.get_Range(_activeCellAddress).Value2 = "Dimensions:";
                _startDimensionMemberAddress = _sheet.get_Range(_activeCellAddress).Offset[0, 1].get_Address();
            }
            else
            {
                _sheet.get_Range(cubeAddress).Offset[1, -1].Value2 = "Dimensions:";
                _startDimensionMemberAddress = _sheet.get_Range(cubeAddress).Offset[1, 0].get_Address();
            }

            foreach (var filter in FilterDimensions)
            {
                string formula = CreateOLAFunction(dbAddress, cubeAddress, filter, increment, offsetCol, AXIS.FILTERS);
                InsertDimensionHeader(filter, ref increment, ref offsetCol, formula);
            }

            // Axis indexes start at 1 and count up when an axis has several dimensions; a single
            // dimension gets index 0. For example, three column dimensions get 1, 2 and 3.
            int columnIndex = ColumnDimensions.Count > 1 ? 1 : 0;
            foreach (var column in ColumnDimensions)
            {
                string formula = CreateOLAFunction(dbAddress, cubeAddress, column, increment, offsetCol, AXIS.COLUMNS,
                    columnIndex++);
                InsertDimensionHeader(column, ref increment, ref offsetCol, formula);
            }

            int rowIndex = RowDimensions.Count > 1 ? 1 : 0;
            foreach (var row in RowDimensions)
            {
                string formula = CreateOLAFunction(dbAddress, cubeAddress, row, increment, offsetCol, AXIS.ROWS,
                    rowIndex++);
                InsertDimensionHeader(row, ref increment, ref offsetCol, formula);
            }

            // Places the column start below the headers, shifted right by one cell less than the
            // number of row dimensions. For example, stacked headers for 1 filter, 1 column and 2
            // row dimensions leave increment at 4, giving 6 rows down and 1 column right.
            // Side-by-side headers leave increment at 0, giving 3 rows down.
            var dbStrOffsetRow = _renderDimensionsHorizontally ? increment + 3 : increment + 2;
            _startColumnAddress = _sheet.get_Range(_startDimensionMemberAddress)
                .Offset[dbStrOffsetRow, RowDimensions.Count - 1].get_Address();


        }

        /// <summary>
        /// The active cell read here becomes the anchor for all later layout, so the selection must
        /// not change between this call and the build steps.
        /// </summary>
        public void InitializeConfiguration()
        {
            //cache active cell
            _activeCellAddress = Globals.ThisAddIn.Application.ActiveCell.get_Address();

            //set calculation to manual
            Globals.ThisAddIn.Application.Calculation = XlCalculation.xlCalculationManual;
        }

        /// <summary>
        /// Each listed character becomes '_', then "OLA_" and a 32-hex-digit GUID suffix are added.
        /// For example, "Sales Region" becomes "OLA_Sales_Region_" followed by the hex digits.
        /// Characters not in the list, such as '.', are kept.
        /// </summary>
        protected string UniqueRangeName(string dimension)
        {
            string disAllowedChars = " -!#$%^&*()=+{}[]:;<>?/";
            string name = dimension;
            foreach (char c in disAllowedChars)
                name = name.Replace(c, '_');

            name = "OLA_" + name;

            // Remove the open and close curly braces. They are left 
            // out on purpose. 
            name = name + "_" + Guid.NewGuid().ToString("N");

            return name;
        }

        /// <summary>
        /// Chooses the formula form from the dimension's subsets. The row and column arguments are
        /// the current header offsets; any list too long to inline is written to the cell just past
        /// the four-cell header, at column + 4, and referenced from there.
        /// </summary>
        protected virtual string CreateOLAFunction(string databaseReference, string cubeReference,
            EdgeDimension dimension, int row, int column, AXIS axis, int index = 0)
        {
            string olaFunction = "";
            string axisName = Utils.AxisTypeToName(axis);

            if (dimension.Subsets.Count == 1)
            {
                var subset = dimension.Subsets[0];
                if (subset.Type == Subset.SUBSETTYPE.UNIQUE)
                {
                    // A single member is passed inline as a quoted string.
                    if (subset.Members.Count == 1)
                    {
                        olaFunction = string.Format("=OLATableMember({0},{1},\"{2}\",{3},\"{4}\",\"{5}\")",
                            databaseReference, cubeReference, axisName, index,
                            dimension.Name, subset.ToMemberString(false, true));
                    }
                    else
                    {
                        Range rngFormula =
                            _sheet.get_Range(_startDimensionMemberAddress, Type.Missing).Offset[row, column + 4];
                        // The leading apostrophe makes Excel store the member list as text rather
                        // than parse it.
                        rngFormula.Value2 = string.Format("'{0}", subset.ToMemberString(true, false));

                        olaFunction = string.Format("=OLATableMembers({0},{1},\"{2}\",{3},\"{4}\",{5})", databaseReference,
                            cubeReference, axisName, index, dimension.Name,
                            rngFormula.get_Address());
                    }
                }
                else if (!string.IsNullOrEmpty(subset.Name))
                {
                    // A named subset is passed by its name, whatever its type.
                    olaFunction = string.Format(
                        "=OLATableSubset({0},{1},\"{2}\",{3},\"{4}\",\"{5}\")", databaseReference,
                        cubeReference, axisName, index, dimension.Name, subset.Name);
                }
                else if (subset.Type == Subset.SUBSETTYPE.EXPRESSION)
                {
                    // An unnamed expression subset is written to the side cell and passed by
                    // reference rather than inline.
                    Range rngFormula = _sheet.get_Range(_startDimensionMemberAddress, Type.Missing).Offset[row, column + 4];
                    rngFormula.Value2 = dimension.Subsets.ToSubsetsString();

                    olaFunction = string.Format("=OLATableSubset({0},{1},\"{2}\",{3},\"{4}\",{5})", databaseReference,
                        cubeReference, axisName, index, dimension.Name,
                        rngFormula.get_Address());
                }
                else
                {
                    //a subset list had been added.  Need to create a string of set+set+set...
                    olaFunction = string.Format("=OLATableSubset({0},{1},\"{2}\",{3},\"{4}\",\"{5}\")",
                        databaseReference, cubeReference, axisName, index, dimension.Name, subset.ToSubsetString());
                }
            }
            else
            {
                // Any subset count other than one, including zero, ends here and is passed through
                // the side cell to OLATableSubsets.
                Range rngFormula = _sheet.get_Range(_startDimensionMemberAddress, Type.Missing).Offset[row, column + 4];
                rngFormula.Value2 = dimension.Subsets.ToSubsetsString();

                olaFunction = string.Format("=OLATableSubsets({0},{1},\"{2}\",{3},\"{4}\",{5})", databaseReference,
                    cubeReference, axisName, index, dimension.Name,
                    rngFormula.get_Address());
            }

            return olaFunction;
        }

        protected void InsertDimensionHeader(EdgeDimension edge, ref int row, ref int column, string olaFunction)
        {
            var dimPlaceholder = UniqueRangeName(edge.Name);

            // The position is taken before the ref counters advance, so this header uses the
            // current slot and the caller's next header uses the following one.
            var rowAdj = _renderDimensionsHorizontally ? 0 : row;
            var colAdj = _renderDimensionsHorizontally ? column : 0;

            if (_renderDimensionsHorizontally)
            {
                column = column + 4;
            }
            else
            {
                row = row + 1;
            }

            Range rng = _sheet.get_Range(_startDimensionMemberAddress).Offset[rowAdj, colAdj].Resize[1, 4];
            // One array formula fills the 1x4 header block.
            rng.FormulaArray = olaFunction;
            _dimensionMemberAddresses[edge.Name] = rng.get_Address();

            var dimDefinitionCell = String.Format("{0}.type", dimPlaceholder);
            // Two defined names are created. "<placeholder>.type" points at the header's third
            // cell and the placeholder name at its fourth; the GUID suffix keeps them distinct
            // across headers.
            _workbook.Names.Add(dimDefinitionCell,
                _sheet.get_Range(_startDimensionMemberAddress).Offset[rowAdj, colAdj + 2]);
            _workbook.Names.Add(dimPlaceholder, _sheet.get_Range(_startDimensionMemberAddress).Offset[rowAdj, colAdj + 3]);

            _dimensionMemberRanges.Add(edge.Name, dimPlaceholder);

            //remove cell borders and add line style similar to the column headers
            rng.Borders[XlBordersIndex.xlDiagonalDown].LineStyle = XlLineStyle.xlLineStyleNone;
            rng.Borders[XlBordersIndex.xlDiagonalUp].LineStyle = XlLineStyle.xlLineStyleNone;
            rng.Borders[XlBordersIndex.xlEdgeLeft].LineStyle = XlLineStyle.xlLineStyleNone;
            rng.Borders[XlBordersIndex.xlEdgeTop].LineStyle = XlLineStyle.xlLineStyleNone;
            rng.Borders[XlBordersIndex.xlEdgeBottom].LineStyle = XlLineStyle.xlLineStyleNone;
            rng.Borders[XlBordersIndex.xlEdgeRight].LineStyle = XlLineStyle.xlLineStyleNone;

            // Only thin vertical lines between the four header cells remain, drawn in theme colour
            // 1.
            rng.Borders[XlBordersIndex.xlInsideVertical].LineStyle = XlLineStyle.xlContinuous;
            rng.Borders[XlBordersIndex.xlInsideVertical].ThemeColor = 1;
            rng.Borders[XlBordersIndex.xlInsideVertical].TintAndShade = 0;
            rng.Borders[XlBordersIndex.xlInsideVertical].Weight = XlBorderWeight.xlThin;

            rng.Borders[XlBordersIndex.xlInsideHorizontal].LineStyle = XlLineStyle.xlLineStyleNone;
        }

        /// <summary>
        /// Resolves the cube name the same way BuildContent does and bundles the input settings
        /// with the addresses written so far. The header addresses come from
        /// _dimensionMemberAddresses, so dimension headers must already be built.
        /// </summary>
        protected Model.TableAddressCache createTableAddress(string databaseRef, string cubeRef)
        {
            var cubename = Utils.IsValidCellReference(Cube) ? Globals.ThisAddIn.GetValue(Cube) : Cube;

            var tableOptions = new Model.TableParameters.TableOptions(ConstrainRows, DeleteRemovedRows,
                DynamicRowLabels, false, false);

            var tableParameters = new Model.TableParameters(Connection, cubename, FilterDimensions,
                ColumnDimensions, RowDimensions, tableOptions);

            var returnVal = new Model.TableAddressCache
            {
                DatabaseAddress = databaseRef,
                CubeAddress = cubeRef,
                DimensionHeaderAddresses = _dimensionMemberAddresses.Values.ToList(),
                FunctionAddress = _startDataAddress,
                Parameters = tableParameters
            };
            return returnVal;
        }

        #endregion

        /// <summary>
        /// The workbook and sheet are captured at construction time, so a builder targets whichever
        /// sheet was active when it was created.
        /// </summary>
        protected SliceBuilder()
        {
            _workbook = Globals.ThisAddIn.Application.ActiveWorkbook;
            _sheet = Globals.ThisAddIn.Application.ActiveWorkbook.ActiveSheet;
            _dimensionMemberAddresses = new Dictionary<string, string>();
            _dimensionMemberRanges = new Dictionary<string, string>();
        }
    }
}
