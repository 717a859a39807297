// Stand-in for Excel's Range, Font, Borders, Border and Validation (Microsoft.Office.Interop.Excel): a rectangle of
// cells of an in-memory sheet, read and written as Excel does (a string starting with = is a formula, ' makes text,
// a numeric string a number; one cell's Value2 is its value, a range's a 1-based object[,]).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;

namespace Microsoft.Office.Interop.Excel
{
    public class ExcelRange : Range
    {
        /// <summary>The HRESULT of Excel's errors on a range (0x800A03EC).</summary>
        internal const int ExcelError = unchecked((int)0x800A03EC);

        internal enum Kind { Cells, Rows, Columns }

        internal readonly ExcelWorksheet Sheet;
        internal readonly Rect Area;
        private readonly Kind _kind;

        internal ExcelRange(ExcelWorksheet sheet, Rect area, Kind kind = Kind.Cells)
        {
            if (!area.IsValid) throw new COMException("The range is outside the sheet.", ExcelError);
            Sheet = sheet;
            Area = area;
            _kind = kind;
        }

        internal static bool IsMissing(object value)
        {
            return value == null || value == Type.Missing;
        }

        private ExcelApplication App
        {
            get { return Sheet.Book.Application; }
        }

        // ---- position and shape ---------------------------------------------------------------------------------------

        public object Parent
        {
            get { return Sheet; }
        }

        public Worksheet Worksheet
        {
            get { return Sheet; }
        }

        public int Row
        {
            get { return Area.R1; }
        }

        public int Column
        {
            get { return Area.C1; }
        }

        public int Count
        {
            get { return _kind == Kind.Rows ? Area.Rows : _kind == Kind.Columns ? Area.Columns : (int)((long)Area.Rows * Area.Columns); }
        }

        public Range Rows
        {
            get { return new ExcelRange(Sheet, Area, Kind.Rows); }
        }

        public Range Columns
        {
            get { return new ExcelRange(Sheet, Area, Kind.Columns); }
        }

        public Range Cells
        {
            get { return new ExcelRange(Sheet, Area); }
        }

        /// <summary>
        /// Item: [row, column] is a cell counted from the range's top left; [n] is the n-th cell (the n-th row of Rows, the
        /// n-th column of Columns); ["3:5"] rows of Rows; [Missing, Missing] the range itself.
        /// </summary>
        public dynamic this[object RowIndex, [Optional] object ColumnIndex]
        {
            get
            {
                if (IsMissing(RowIndex) && IsMissing(ColumnIndex)) return this;
                if (RowIndex is string && IsMissing(ColumnIndex))
                {
                    string text = (string)RowIndex;
                    Rect part;
                    if (!A1.TryParse(_kind == Kind.Rows && !text.Contains(":") ? text + ":" + text : text, out part)) throw new COMException("Exception from HRESULT: 0x800A03EC", ExcelError);
                    if (_kind == Kind.Rows) return new ExcelRange(Sheet, new Rect(Area.R1 + part.R1 - 1, Area.C1, Area.R1 + part.R2 - 1, Area.C2), Kind.Rows);
                    if (_kind == Kind.Columns) return new ExcelRange(Sheet, new Rect(Area.R1, Area.C1 + part.C1 - 1, Area.R2, Area.C1 + part.C2 - 1), Kind.Columns);
                    return new ExcelRange(Sheet, new Rect(Area.R1 + part.R1 - 1, Area.C1 + part.C1 - 1, Area.R1 + part.R2 - 1, Area.C1 + part.C2 - 1));
                }
                int index = Convert.ToInt32(RowIndex, CultureInfo.InvariantCulture);
                if (!IsMissing(ColumnIndex))
                {
                    int column = Convert.ToInt32(ColumnIndex, CultureInfo.InvariantCulture);
                    return Cell(Area.R1 + index - 1, Area.C1 + column - 1);
                }
                if (_kind == Kind.Rows) return new ExcelRange(Sheet, new Rect(Area.R1 + index - 1, Area.C1, Area.R1 + index - 1, Area.C2));
                if (_kind == Kind.Columns) return new ExcelRange(Sheet, new Rect(Area.R1, Area.C1 + index - 1, Area.R2, Area.C1 + index - 1));
                int width = Area.Columns;
                return Cell(Area.R1 + (index - 1) / width, Area.C1 + (index - 1) % width);
            }
        }

        /// <summary>Range(Cell1, Cell2) of a range: addresses are read from the range's top left cell, as in Excel.</summary>
        public Range Range(object Cell1, [Optional] object Cell2)
        {
            Rect first = Relative(Cell1);
            return new ExcelRange(Sheet, IsMissing(Cell2) ? first : Rect.Union(first, Relative(Cell2)));
        }

        private Rect Relative(object cell)
        {
            if (cell is ExcelRange) return ((ExcelRange)cell).Area;
            Rect part;
            if (!(cell is string) || !A1.TryParse((string)cell, out part)) throw new COMException("Exception from HRESULT: 0x800A03EC", ExcelError);
            return new Rect(Area.R1 + part.R1 - 1, Area.C1 + part.C1 - 1, Area.R1 + part.R2 - 1, Area.C1 + part.C2 - 1);
        }

        public RangeAccessor Offset
        {
            get { return new RangeAccessor(get_Offset); }
        }

        public Range get_Offset([Optional] object RowOffset, [Optional] object ColumnOffset)
        {
            int rows = IsMissing(RowOffset) ? 0 : Convert.ToInt32(RowOffset, CultureInfo.InvariantCulture);
            int columns = IsMissing(ColumnOffset) ? 0 : Convert.ToInt32(ColumnOffset, CultureInfo.InvariantCulture);
            return new ExcelRange(Sheet, new Rect(Area.R1 + rows, Area.C1 + columns, Area.R2 + rows, Area.C2 + columns));
        }

        public RangeAccessor Resize
        {
            get { return new RangeAccessor(get_Resize); }
        }

        private Range get_Resize([Optional] object RowSize, [Optional] object ColumnSize)
        {
            int rows = IsMissing(RowSize) ? Area.Rows : Convert.ToInt32(RowSize, CultureInfo.InvariantCulture);
            int columns = IsMissing(ColumnSize) ? Area.Columns : Convert.ToInt32(ColumnSize, CultureInfo.InvariantCulture);
            if (rows < 1 || columns < 1) throw new COMException("Exception from HRESULT: 0x800A03EC", ExcelError);
            return new ExcelRange(Sheet, new Rect(Area.R1, Area.C1, Area.R1 + rows - 1, Area.C1 + columns - 1));
        }

        public AddressAccessor Address
        {
            get { return new AddressAccessor(this); }
        }

        public AddressAccessor AddressLocal
        {
            // AddressLocal returns the same text as Address in this stub, whereas Excel formats
            // AddressLocal in the user's language settings.
            get { return new AddressAccessor(this); }
        }

        /// <summary>The A1 address; absolute ($A$1) unless RowAbsolute/ColumnAbsolute say otherwise.</summary>
        public string get_Address([Optional] object RowAbsolute, [Optional] object ColumnAbsolute, [Optional] XlReferenceStyle ReferenceStyle,
            [Optional] object External, [Optional] object RelativeTo)
        {
            bool rowAbsolute = IsMissing(RowAbsolute) || Convert.ToBoolean(RowAbsolute, CultureInfo.InvariantCulture);
            bool columnAbsolute = IsMissing(ColumnAbsolute) || Convert.ToBoolean(ColumnAbsolute, CultureInfo.InvariantCulture);
            // ReferenceStyle, External and RelativeTo are ignored here, so the result is always an
            // A1 address without a book or sheet prefix; Excel gives R1C1 addresses and external
            // references when asked.
            return A1.Format(Area, rowAbsolute, columnAbsolute);
        }

        public IEnumerator GetEnumerator()
        {
            if (_kind == Kind.Rows)
            {
                for (int r = Area.R1; r <= Area.R2; r++) yield return new ExcelRange(Sheet, new Rect(r, Area.C1, r, Area.C2));
            }
            else if (_kind == Kind.Columns)
            {
                for (int c = Area.C1; c <= Area.C2; c++) yield return new ExcelRange(Sheet, new Rect(Area.R1, c, Area.R2, c));
            }
            else
            {
                for (int r = Area.R1; r <= Area.R2; r++)
                    for (int c = Area.C1; c <= Area.C2; c++) yield return Cell(r, c);
            }
        }

        private ExcelRange Cell(int row, int column)
        {
            return new ExcelRange(Sheet, new Rect(row, column, row, column));
        }

        private bool IsOneCell
        {
            get { return Area.R1 == Area.R2 && Area.C1 == Area.C2; }
        }

        // ---- contents ------------------------------------------------------------------------------------------------

        public dynamic Value2
        {
            get { return Read(cell => cell == null ? null : cell.Value); }
            set { Write(value); }
        }

        /// <summary>Value2, but a date is a DateTime.</summary>
        public dynamic Value
        {
            // Value has only a getter in this stub, unlike Excel, where Value can be written just
            // as Value2 can.
            get { return Read(cell => cell == null ? null : cell.IsDate && cell.Value is double ? DateTime.FromOADate((double)cell.Value) : cell.Value); }
        }

        /// <summary>What the cell shows: numbers in General format, TRUE/FALSE, errors as #NAME? and so on; null when the cells differ.</summary>
        public dynamic Text
        {
            get
            {
                var texts = ReadAll(DisplayText).Cast<object>().Distinct().ToList();
                return texts.Count == 1 ? texts[0] : null;
            }
        }

        public dynamic Formula
        {
            get { return Read(FormulaText); }
            set { Write(value); }
        }

        public dynamic FormulaLocal
        {
            // FormulaLocal returns the same text as Formula and has no setter, whereas Excel
            // translates function names and separators into the user's language and lets
            // FormulaLocal be set.
            get { return Read(FormulaText); }
        }

        /// <summary>An array formula over the whole range: calculated once, its result fills the range's cells.</summary>
        public dynamic FormulaArray
        {
            get
            {
                Cell cell = Sheet.GetCell(Area.R1, Area.C1);
                return cell != null && cell.Array != null ? cell.Array.Formula : FormulaText(cell);
            }
            set
            {
                string formula = value as string;
                if (formula == null || !formula.StartsWith("=") || formula.Length < 2)
                {
                    Write(value);
                    return;
                }
                var array = new ArrayFormula { Area = Area, Formula = formula };
                foreach (ExcelRange one in this)
                {
                    Cell cell = Sheet.GetOrAddCell(one.Area.R1, one.Area.C1);
                    cell.ClearContents();
                    cell.Formula = formula;
                    cell.Array = array;
                }
                App.OnCellsChanged(Sheet, this, new List<Cell> { Sheet.GetCell(Area.R1, Area.C1) });
            }
        }

        /// <summary>True when every cell has a formula, false when none has, null when some have.</summary>
        public dynamic HasFormula
        {
            get
            {
                long withFormula = Sheet.CellsIn(Area).Count(c => c.Formula != null);
                if (withFormula == 0) return false;
                if (withFormula == (long)Area.Rows * Area.Columns) return true;
                return null;
            }
        }

        public dynamic NumberFormat
        {
            // Over more than one cell this stub returns an array of formats, whereas Excel returns
            // the one format all the cells share, or null when they differ.
            get { return Read(cell => cell == null || cell.NumberFormat == null ? "General" : cell.NumberFormat); }
            set { ForEachCell(cell => cell.NumberFormat = value); }
        }

        public object ClearContents()
        {
            foreach (Cell cell in Sheet.CellsIn(Area)) cell.ClearContents();
            App.OnCellsChanged(Sheet, this, new List<Cell>());
            return true;
        }

        private object Read(Func<Cell, object> read)
        {
            if (IsOneCell) return read(Sheet.GetCell(Area.R1, Area.C1));
            return ReadAll(read);
        }

        private Array ReadAll(Func<Cell, object> read)
        {
            Array values = System.Array.CreateInstance(typeof(object), new[] { Area.Rows, Area.Columns }, new[] { 1, 1 });
            for (int r = Area.R1; r <= Area.R2; r++)
                for (int c = Area.C1; c <= Area.C2; c++)
                    values.SetValue(read(Sheet.GetCell(r, c)), r - Area.R1 + 1, c - Area.C1 + 1);
            return values;
        }

        internal void ForEachCell(Action<Cell> action)
        {
            for (int r = Area.R1; r <= Area.R2; r++)
                for (int c = Area.C1; c <= Area.C2; c++)
                    action(Sheet.GetOrAddCell(r, c));
        }

        /// <summary>Writes a value, or an array of values laid over the range, into the cells, as a user typing them.</summary>
        private void Write(object value)
        {
            var formulas = new List<Cell>();
            if (value == null)
            {
                foreach (Cell cell in Sheet.CellsIn(Area)) cell.ClearContents();
            }
            else
            {
                Array array = value as Array;
                for (int r = Area.R1; r <= Area.R2; r++)
                    for (int c = Area.C1; c <= Area.C2; c++)
                    {
                        Cell cell = Sheet.GetOrAddCell(r, c);
                        SetContent(cell, array == null ? value : Element(array, r - Area.R1, c - Area.C1));
                        if (cell.Formula != null) formulas.Add(cell);
                    }
            }
            App.OnCellsChanged(Sheet, this, formulas);
        }

        /// <summary>The element of an array laid over a range at (row, column) from its top left: one row or column repeats, outside is #N/A.</summary>
        internal static object Element(Array array, int row, int column)
        {
            if (array.Rank == 1)
            {
                int length = array.GetLength(0);
                return column < length ? array.GetValue(array.GetLowerBound(0) + column) : ErrorValue(XlErrNA);
            }
            int rows = array.GetLength(0), columns = array.GetLength(1);
            if (rows == 1) row = 0;
            if (columns == 1) column = 0;
            return row < rows && column < columns ? array.GetValue(array.GetLowerBound(0) + row, array.GetLowerBound(1) + column) : ErrorValue(XlErrNA);
        }

        internal static void SetContent(Cell cell, object value)
        {
            cell.ClearContents();
            string text = value as string;
            if (text != null)
            {
                double number;
                bool flag;
                if (text.Length == 0) return;
                if (text.StartsWith("'")) cell.Value = text.Substring(1);
                else if (text.StartsWith("=") && text.Length > 1) cell.Formula = text;
                else if (double.TryParse(text, NumberStyles.Float, CultureInfo.CurrentCulture, out number)) cell.Value = number;
                else if (bool.TryParse(text, out flag)) cell.Value = flag;
                else cell.Value = text;
            }
            else
            {
                cell.Value = ToCellValue(value, out cell.IsDate);
            }
        }

        /// <summary>A .NET value as Excel keeps it: numbers as double, dates as serial numbers, ErrorWrapper as its error code.</summary>
        internal static object ToCellValue(object value, out bool isDate)
        {
            isDate = false;
            if (value is DateTime)
            {
                isDate = true;
                return ((DateTime)value).ToOADate();
            }
            if (value is ErrorWrapper) return ((ErrorWrapper)value).ErrorCode;
            if (value is ErrorValueCode) return ((ErrorValueCode)value).Code;
            if (value is string || value is bool || value == null) return value;
            if (value is byte || value is sbyte || value is short || value is ushort || value is int || value is uint || value is long ||
                value is ulong || value is float || value is double || value is decimal)
            {
                return Convert.ToDouble(value, CultureInfo.InvariantCulture);
            }
            return value;
        }

        // ---- errors --------------------------------------------------------------------------------------------------

        internal const int XlErrDiv0 = -2146826281, XlErrNA = -2146826246, XlErrName = -2146826259, XlErrNull = -2146826288,
            XlErrNum = -2146826252, XlErrRef = -2146826265, XlErrValue = -2146826273;

        /// <summary>An error value placed in an array of values (an int of an array would be taken for a number).</summary>
        internal sealed class ErrorValueCode
        {
            public int Code;
        }

        internal static object ErrorValue(int code)
        {
            return new ErrorValueCode { Code = code };
        }

        internal static string ErrorText(int code)
        {
            switch (code)
            {
                case XlErrDiv0: return "#DIV/0!";
                case XlErrNA: return "#N/A";
                case XlErrName: return "#NAME?";
                case XlErrNull: return "#NULL!";
                case XlErrNum: return "#NUM!";
                case XlErrRef: return "#REF!";
                case XlErrValue: return "#VALUE!";
                default: return "#VALUE!";
            }
        }

        private static object DisplayText(Cell cell)
        {
            if (cell == null || cell.Value == null) return "";
            if (";;;".Equals(cell.NumberFormat)) return "";
            if (cell.Value is int) return ErrorText((int)cell.Value);
            if (cell.Value is bool) return (bool)cell.Value ? "TRUE" : "FALSE";
            if (cell.Value is double)
            {
                double number = (double)cell.Value;
                return cell.IsDate ? DateTime.FromOADate(number).ToString("d", CultureInfo.CurrentCulture) : number.ToString("G10", CultureInfo.CurrentCulture);
            }
            return Convert.ToString(cell.Value, CultureInfo.CurrentCulture);
        }

        private static object FormulaText(Cell cell)
        {
            if (cell == null) return "";
            if (cell.Formula != null) return cell.Formula;
            if (cell.Value is double) return ((double)cell.Value).ToString("R", CultureInfo.InvariantCulture);
            if (cell.Value is int) return ErrorText((int)cell.Value);
            if (cell.Value is bool) return (bool)cell.Value ? "TRUE" : "FALSE";
            return cell.Value == null ? "" : Convert.ToString(cell.Value, CultureInfo.InvariantCulture);
        }

        // ---- selection -----------------------------------------------------------------------------------------------

        /// <summary>Selects the range (its sheet becomes the active sheet), its top left cell becomes the active cell; raises SheetSelectionChange.</summary>
        public object Select()
        {
            // Excel throws when Select is called on a range whose sheet is not the active sheet;
            // this stub makes the sheet active instead.
            Sheet.Select(Area, Area.R1, Area.C1, true);
            return true;
        }

        /// <summary>Makes a cell of the selection the active cell; any other range is selected.</summary>
        public object Activate()
        {
            ExcelRange selection = Sheet.SelectionRange;
            if (IsOneCell && Sheet.Book.Application.ActiveSheet == Sheet && selection.Area.Contains(Area.R1, Area.C1))
            {
                Sheet.Select(selection.Area, Area.R1, Area.C1, false);
                return true;
            }
            return Select();
        }

        // ---- rows and cells inserted and deleted ---------------------------------------------------------------------

        private bool IsWholeRows
        {
            get { return Area.C1 == 1 && Area.C2 == A1.MaxColumn; }
        }

        /// <summary>Deletes the rows (whole rows), or the cells, moving the cells below up.</summary>
        public object Delete([Optional] object Shift)
        {
            // Shift is ignored, so a range that is not whole rows always has the cells below moved
            // up; Excel moves the cells on the right leftwards for xlShiftToLeft.
            if (IsWholeRows) Sheet.MoveRows(Area.R1, -Area.Rows);
            else Sheet.ShiftCellsDown(Area, -Area.Rows);
            App.OnCellsChanged(Sheet, this, new List<Cell>());
            return true;
        }

        /// <summary>Inserts as many rows (whole rows), or cells, as the range has, moving the cells from it down.</summary>
        public object Insert([Optional] object Shift, [Optional] object CopyOrigin)
        {
            // Shift and CopyOrigin are ignored, so cells are only ever moved down; Excel moves
            // them right for xlShiftToRight and takes formats from the neighbouring cells.
            if (IsWholeRows) Sheet.MoveRows(Area.R1, Area.Rows);
            else Sheet.ShiftCellsDown(Area, Area.Rows);
            App.OnCellsChanged(Sheet, this, new List<Cell>());
            return true;
        }

        // ---- find ----------------------------------------------------------------------------------------------------

        /// <summary>The first cell after After (by rows or columns, wrapping round) whose formula (LookIn xlFormulas) or text holds What; null when none.</summary>
        public Range Find(object What, [Optional] object After, [Optional] object LookIn, [Optional] object LookAt, [Optional] object SearchOrder,
            [Optional] XlSearchDirection SearchDirection, [Optional] object MatchCase, [Optional] object MatchByte,
            [Optional] object SearchFormat)
        {
            // MatchByte and SearchFormat are not stored, so they have no effect on this search,
            // unlike Excel.
            App.LastFind = new object[] { What, LookIn, LookAt, SearchOrder, SearchDirection, MatchCase };
            return Search(After);
        }

        /// <summary>Goes on with the last Find, after After.</summary>
        public Range FindNext([Optional] object After)
        {
            return App.LastFind == null ? null : Search(After);
        }

        private Range Search(object after)
        {
            object[] find = App.LastFind;
            string what = Convert.ToString(find[0], CultureInfo.CurrentCulture);
            bool inValues = find[1] is XlFindLookIn && (XlFindLookIn)find[1] == XlFindLookIn.xlValues;
            bool whole = find[2] is XlLookAt && (XlLookAt)find[2] == XlLookAt.xlWhole;
            bool byColumns = find[3] is XlSearchOrder && (XlSearchOrder)find[3] == XlSearchOrder.xlByColumns;
            bool previous = (XlSearchDirection)find[4] == XlSearchDirection.xlPrevious;
            StringComparison comparison = !IsMissing(find[5]) && Convert.ToBoolean(find[5]) ? StringComparison.Ordinal : StringComparison.OrdinalIgnoreCase;

            Func<Cell, long> order = c => byColumns ? ((long)c.Column << 21) + c.Row : ((long)c.Row << 15) + c.Column;
            var matches = Sheet.CellsIn(Area).Where(c =>
            {
                string text = (string)(inValues ? DisplayText(c) : FormulaText(c));
                return whole ? string.Equals(text, what, comparison) : text.IndexOf(what, comparison) >= 0;
            }).OrderBy(order).ToList();
            if (matches.Count == 0) return null;

            ExcelRange start = after as ExcelRange ?? Cell(Area.R1, Area.C1);
            long from = order(new Cell { Row = start.Area.R1, Column = start.Area.C1 });
            Cell found = previous
                ? matches.LastOrDefault(c => order(c) < from) ?? matches.Last()
                : matches.FirstOrDefault(c => order(c) > from) ?? matches.First();
            return Cell(found.Row, found.Column);
        }

        // ---- autofill ------------------------------------------------------------------------------------------------

        /// <summary>Fills Destination (which starts with this range) by repeating this range's cells; formulas have their relative references moved.</summary>
        public object AutoFill(Range Destination, XlAutoFillType Type = XlAutoFillType.xlFillDefault)
        {
            // Type is ignored, so the source cells are always repeated; Excel's xlFillDefault
            // extends a series instead, for example 1 and 2 filled on as 3 and 4. Nothing here
            // checks that Destination contains this range, whereas Excel throws when it does not.
            var destination = (ExcelRange)Destination;
            var formulas = new List<Cell>();
            for (int r = destination.Area.R1; r <= destination.Area.R2; r++)
                for (int c = destination.Area.C1; c <= destination.Area.C2; c++)
                {
                    if (Area.Contains(r, c)) continue;
                    int sr = Area.R1 + ((r - Area.R1) % Area.Rows + Area.Rows) % Area.Rows;
                    int sc = Area.C1 + ((c - Area.C1) % Area.Columns + Area.Columns) % Area.Columns;
                    Cell source = Sheet.GetCell(sr, sc);
                    Cell cell = Sheet.GetOrAddCell(r, c);
                    cell.ClearContents();
                    if (source == null) continue;
                    int dr = r - sr, dc = c - sc;
                    if (source.Formula != null)
                    {
                        cell.Formula = A1.MoveReferences(source.Formula,
                            (string s, ref int r1, ref int c1, bool r1Abs, bool c1Abs, ref int r2, ref int c2, bool r2Abs, bool c2Abs) =>
                            {
                                if (!r1Abs) r1 += dr;
                                if (!c1Abs) c1 += dc;
                                if (!r2Abs) r2 += dr;
                                if (!c2Abs) c2 += dc;
                                return true;
                            });
                        formulas.Add(cell);
                    }
                    else
                    {
                        cell.Value = source.Value;
                        cell.IsDate = source.IsDate;
                    }
                    // Only font colour and number format are copied with the contents; Excel's
                    // fill carries over all of the source cells' formats.
                    cell.FontColor = source.FontColor;
                    cell.NumberFormat = source.NumberFormat;
                }
            App.OnCellsChanged(Sheet, destination, formulas);
            return true;
        }

        // ---- formats -------------------------------------------------------------------------------------------------

        public Validation Validation
        {
            get { return new ExcelValidation(this); }
        }

        public Font Font
        {
            get { return new ExcelFont(this); }
        }

        public Borders Borders
        {
            get { return new ExcelBorders(this); }
        }

        internal Cell TopLeft
        {
            get { return Sheet.GetCell(Area.R1, Area.C1); }
        }

        public override string ToString()
        {
            return get_Address();
        }
    }

    public class ExcelFont : Font
    {
        private readonly ExcelRange _range;

        internal ExcelFont(ExcelRange range)
        {
            _range = range;
        }

        /// <summary>The font colour of the cells, an OLE colour number as Excel takes it (anything else is a type mismatch).</summary>
        public dynamic Color
        {
            // Only the top left cell is read. The result is null when that cell was never written,
            // whereas Excel gives 0 for the default font colour, and null only when the cells'
            // colours differ.
            get { return _range.TopLeft == null ? null : _range.TopLeft.FontColor; }
            set { object color = Convert.ToDouble((object)value); _range.ForEachCell(cell => cell.FontColor = color); }
        }
    }

    public class ExcelBorders : Borders
    {
        private readonly ExcelRange _range;

        internal ExcelBorders(ExcelRange range)
        {
            _range = range;
        }

        public Border this[XlBordersIndex Index]
        {
            get { return new ExcelBorder(_range, Index); }
        }
    }

    /// <summary>One border of a range; its settings are kept for the range's address.</summary>
    public class ExcelBorder : Border
    {
        private readonly ExcelRange _range;
        private readonly XlBordersIndex _index;

        internal ExcelBorder(ExcelRange range, XlBordersIndex index)
        {
            _range = range;
            _index = index;
        }

        private object Get(string property, object standard)
        {
            object value;
            // Settings are stored under the range's exact address, so borders set on A1:B2 do not
            // appear when A1 is read alone; in Excel, borders belong to the cells themselves.
            return _range.Sheet.BorderSettings.TryGetValue(_range.get_Address() + "|" + _index + "|" + property, out value) ? value : standard;
        }

        private void Set(string property, object value)
        {
            _range.Sheet.BorderSettings[_range.get_Address() + "|" + _index + "|" + property] = value;
        }

        public dynamic LineStyle
        {
            get { return Get("LineStyle", XlLineStyle.xlLineStyleNone); }
            set { Set("LineStyle", (object)value); }
        }

        public dynamic ThemeColor
        {
            get { return Get("ThemeColor", null); }
            set { Set("ThemeColor", (object)value); }
        }

        public dynamic TintAndShade
        {
            get { return Get("TintAndShade", 0.0); }
            set { Set("TintAndShade", (object)value); }
        }

        public dynamic Weight
        {
            get { return Get("Weight", XlBorderWeight.xlThin); }
            set { Set("Weight", (object)value); }
        }
    }

    /// <summary>The data validation of a range's cells (its rule is read from the top left cell).</summary>
    public class ExcelValidation : Validation
    {
        private readonly ExcelRange _range;

        internal ExcelValidation(ExcelRange range)
        {
            _range = range;
        }

        private ValidationRule Rule
        {
            get
            {
                ValidationRule rule = _range.TopLeft == null ? null : _range.TopLeft.Validation;
                if (rule == null) throw new COMException("The range has no validation.", ExcelRange.ExcelError);
                return rule;
            }
        }

        public void Add(XlDVType Type, [Optional] object AlertStyle, [Optional] object Operator, [Optional] object Formula1, [Optional] object Formula2)
        {
            // Only Formula1 is kept: Type, AlertStyle, Operator and Formula2 are ignored, and any
            // earlier rule is silently replaced. Excel stores all of these and throws when the
            // range already has validation.
            var rule = new ValidationRule { Formula1 = Formula1 };
            _range.ForEachCell(cell => cell.Validation = rule);
        }

        public void Delete()
        {
            _range.ForEachCell(cell => cell.Validation = null);
        }

        /// <summary>The rule's first formula (for a list, its values separated by commas).</summary>
        public string Formula1
        {
            get { return Convert.ToString(Rule.Formula1); }
        }

        public string ErrorMessage
        {
            get { return Rule.ErrorMessage; }
            set { Rule.ErrorMessage = value; }
        }

        public string ErrorTitle
        {
            get { return Rule.ErrorTitle; }
            set { Rule.ErrorTitle = value; }
        }

        public string InputMessage
        {
            get { return Rule.InputMessage; }
            set { Rule.InputMessage = value; }
        }

        public string InputTitle
        {
            get { return Rule.InputTitle; }
            set { Rule.InputTitle = value; }
        }

        public bool ShowError
        {
            get { return Rule.ShowError; }
            set { Rule.ShowError = value; }
        }
    }
}
