// Stand-in for Excel's Worksheet, ListObjects, ListObject and QueryTable (Microsoft.Office.Interop.Excel): an in-memory
// sheet holding its cells (values, formulas, array formulas, fonts, number formats, validations, borders), its
// selection and active cell, and its tables (a table's query is kept; there is no query engine, so it fetches nothing).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;

namespace Microsoft.Office.Interop.Excel
{
    /// <summary>One cell's content and format.</summary>
    internal sealed class Cell
    {
        public ExcelWorksheet Sheet;
        public int Row, Column;
        public object Value;          // double, string, bool, an error code (int), or null
        public bool IsDate;           // a date, kept as its serial number
        public string Formula;        // "=..." or null
        public ArrayFormula Array;    // the array formula the cell is part of, or null
        public object FontColor;
        public object NumberFormat;
        public ValidationRule Validation;

        public void ClearContents()
        {
            Value = null;
            IsDate = false;
            Formula = null;
            Array = null;
        }
    }

    internal sealed class ArrayFormula
    {
        public Rect Area;
        public string Formula;
    }

    internal sealed class ValidationRule
    {
        public object Formula1;
        public string InputTitle, InputMessage, ErrorTitle, ErrorMessage;
        public bool ShowError = true;
    }

    public class ExcelWorksheet : Worksheet
    {
        private Dictionary<long, Cell> _cells = new Dictionary<long, Cell>();
        private Rect _selection = new Rect(1, 1, 1, 1);
        private int _activeRow = 1, _activeColumn = 1;
        internal readonly Dictionary<string, object> BorderSettings = new Dictionary<string, object>();

        internal ExcelWorksheet(ExcelWorkbook book, string name)
        {
            Book = book;
            Name = name;
            ListObjects = new ExcelListObjects(this);
        }

        internal ExcelWorkbook Book { get; private set; }

        public string Name { get; set; }

        public dynamic Parent
        {
            get { return Book; }
        }

        object _Worksheet.Parent
        {
            get { return Book; }
        }

        public Range Cells
        {
            get { return new ExcelRange(this, new Rect(1, 1, A1.MaxRow, A1.MaxColumn)); }
        }

        public Range Rows
        {
            get { return new ExcelRange(this, new Rect(1, 1, A1.MaxRow, A1.MaxColumn), ExcelRange.Kind.Rows); }
        }

        public RangeAccessor Range
        {
            get { return new RangeAccessor(ResolveRange); }
        }

        Range _Worksheet.this[object Cell1, object Cell2]
        {
            get { return ResolveRange(Cell1, Cell2); }
        }

        public Range get_Range(object Cell1, [Optional] object Cell2)
        {
            return ResolveRange(Cell1, Cell2);
        }

        /// <summary>The smallest range holding every cell with content (A1 on an empty sheet).</summary>
        public Range UsedRange
        {
            get
            {
                var used = _cells.Values.Where(c => c.Value != null || c.Formula != null).ToList();
                if (used.Count == 0) return new ExcelRange(this, new Rect(1, 1, 1, 1));
                return new ExcelRange(this, new Rect(used.Min(c => c.Row), used.Min(c => c.Column), used.Max(c => c.Row), used.Max(c => c.Column)));
            }
        }

        public ExcelListObjects ListObjects { get; private set; }

        /// <summary>Calculates the formulas of this sheet, then raises SheetCalculate.</summary>
        public void Calculate()
        {
            Book.Application.CalculateSheets(new List<ExcelWorksheet> { this });
        }

        /// <summary>Makes this the active sheet of its workbook, and its workbook the active one (the user switches to it).</summary>
        public void Activate()
        {
            Book.ActiveWorksheet = this;
            if (Book.Application.ActiveBook != Book) Book.Activate();
        }

        // ---- selection ------------------------------------------------------------------------------------------------

        internal ExcelRange ActiveCellRange
        {
            get { return new ExcelRange(this, new Rect(_activeRow, _activeColumn, _activeRow, _activeColumn)); }
        }

        internal ExcelRange SelectionRange
        {
            get { return new ExcelRange(this, _selection); }
        }

        internal void Select(Rect area, int activeRow, int activeColumn, bool raise)
        {
            Activate();
            _selection = area;
            _activeRow = activeRow;
            _activeColumn = activeColumn;
            if (raise) Book.Application.OnSelectionChange(this, SelectionRange);
        }

        // ---- ranges by address ------------------------------------------------------------------------------------

        /// <summary>Range["A1"], Range["A1:B2"], Range["Sheet2!A1"], Range[name], Range[cell1, cell2]: an error when it names no range.</summary>
        internal ExcelRange ResolveRange(object cell1, object cell2)
        {
            ExcelRange first = ToRange(cell1);
            if (ExcelRange.IsMissing(cell2)) return first;
            ExcelRange second = ToRange(cell2);
            return new ExcelRange(first.Sheet, Rect.Union(first.Area, second.Area));
        }

        private ExcelRange ToRange(object cell)
        {
            if (cell is ExcelRange) return (ExcelRange)cell;
            string text = cell as string;
            ExcelRange range = text == null ? null : FindRange(text);
            if (range == null) throw new COMException("Exception from HRESULT: 0x800A03EC", ExcelRange.ExcelError);
            return range;
        }

        /// <summary>The range an address or a name refers to, seen from this sheet; null when there is none.</summary>
        internal ExcelRange FindRange(string text)
        {
            string sheetName, address;
            A1.SplitSheet(text, out sheetName, out address);
            ExcelWorksheet sheet = sheetName == null ? this : Book.FindSheet(sheetName);
            if (sheet == null) return null;
            Rect area;
            if (A1.TryParse(address, out area)) return new ExcelRange(sheet, area);
            return sheetName == null ? Book.FindName(address) : null;
        }

        // ---- cells ----------------------------------------------------------------------------------------------------

        private static long Key(int row, int column)
        {
            return ((long)row << 16) | (uint)column;
        }

        internal Cell GetCell(int row, int column)
        {
            Cell cell;
            _cells.TryGetValue(Key(row, column), out cell);
            return cell;
        }

        internal Cell GetOrAddCell(int row, int column)
        {
            long key = Key(row, column);
            Cell cell;
            if (!_cells.TryGetValue(key, out cell))
            {
                cell = new Cell { Sheet = this, Row = row, Column = column };
                _cells.Add(key, cell);
            }
            return cell;
        }

        /// <summary>The stored cells inside an area, by rows.</summary>
        internal List<Cell> CellsIn(Rect area)
        {
            IEnumerable<Cell> cells;
            if ((long)area.Rows * area.Columns <= _cells.Count)
            {
                var found = new List<Cell>();
                for (int r = area.R1; r <= area.R2; r++)
                    for (int c = area.C1; c <= area.C2; c++)
                    {
                        Cell cell = GetCell(r, c);
                        if (cell != null) found.Add(cell);
                    }
                cells = found;
            }
            else
            {
                cells = _cells.Values.Where(c => area.Contains(c.Row, c.Column));
            }
            return cells.OrderBy(c => c.Row).ThenBy(c => c.Column).ToList();
        }

        internal IEnumerable<Cell> FormulaCells()
        {
            return _cells.Values.Where(c => c.Formula != null).OrderBy(c => c.Row).ThenBy(c => c.Column);
        }

        // ---- rows inserted and deleted --------------------------------------------------------------------------------

        /// <summary>Inserts (count &gt; 0) or deletes (count &lt; 0) whole rows at row start, moving the cells below and every reference to them.</summary>
        internal void MoveRows(int start, int count)
        {
            var moved = new Dictionary<long, Cell>();
            var arrays = new HashSet<ArrayFormula>();
            foreach (Cell cell in _cells.Values)
            {
                int r1 = cell.Row, r2 = cell.Row;
                if (!A1.MoveRows(ref r1, ref r2, start, count)) continue;
                cell.Row = r1;
                moved[Key(cell.Row, cell.Column)] = cell;
                if (cell.Array != null) arrays.Add(cell.Array);
            }
            _cells = moved;
            foreach (ArrayFormula array in arrays)
            {
                int r1 = array.Area.R1, r2 = array.Area.R2;
                A1.MoveRows(ref r1, ref r2, start, count);
                array.Area = new Rect(r1, array.Area.C1, r2, array.Area.C2);
            }

            // the references to this sheet, in every formula of the workbook and in its names and tables
            foreach (ExcelWorksheet sheet in Book.Worksheets)
            {
                ExcelWorksheet formulaSheet = sheet;
                A1.ReferenceMover mover = (string sheetName, ref int r1, ref int c1, bool r1Abs, bool c1Abs, ref int r2, ref int c2, bool r2Abs, bool c2Abs) =>
                {
                    ExcelWorksheet target = sheetName == null ? formulaSheet : Book.FindSheet(sheetName);
                    return target != this || A1.MoveRows(ref r1, ref r2, start, count);
                };
                foreach (Cell cell in sheet.FormulaCells().ToList())
                {
                    cell.Formula = A1.MoveReferences(cell.Formula, mover);
                    if (cell.Array != null && cell.Array.Formula != cell.Formula) cell.Array.Formula = cell.Formula;
                }
            }
            Book.MoveNamedRows(this, start, count);
            ListObjects.MoveRows(start, count);
        }

        /// <summary>Removes the cells of an area and moves the cells below it up (count &lt; 0) or inserts empty cells, moving them down.</summary>
        internal void ShiftCellsDown(Rect area, int count)
        {
            var moved = new Dictionary<long, Cell>();
            foreach (Cell cell in _cells.Values)
            {
                if (cell.Column >= area.C1 && cell.Column <= area.C2 && cell.Row >= area.R1)
                {
                    if (count < 0 && cell.Row <= area.R2) continue;
                    cell.Row += count;
                }
                moved[Key(cell.Row, cell.Column)] = cell;
            }
            _cells = moved;
        }
    }

    /// <summary>Worksheet.ListObjects: the sheet's tables.</summary>
    public class ExcelListObjects : IEnumerable
    {
        private readonly ExcelWorksheet _sheet;
        internal readonly List<ExcelListObject> Tables = new List<ExcelListObject>();

        internal ExcelListObjects(ExcelWorksheet sheet)
        {
            _sheet = sheet;
        }

        /// <summary>A new table at Destination, named Table1, Table2, ... in its workbook.</summary>
        public ListObject Add([Optional] object SourceType, [Optional] object Source, [Optional] object LinkSource,
            [Optional] object XlListObjectHasHeaders, [Optional] object Destination, [Optional] object TableStyleName)
        {
            ExcelRange destination = Destination as ExcelRange ?? (Source as ExcelRange);
            if (destination == null) throw new COMException("The destination of the table is not valid.", ExcelRange.ExcelError);
            var table = new ExcelListObject("Table" + (++_sheet.Book.TablesCreated), destination);
            Tables.Add(table);
            return table;
        }

        internal void MoveRows(int start, int count)
        {
            foreach (ExcelListObject table in Tables.ToList())
            {
                int r1 = table.Range.Area.R1, r2 = table.Range.Area.R2;
                if (A1.MoveRows(ref r1, ref r2, start, count)) table.Range = new ExcelRange(_sheet, new Rect(r1, table.Range.Area.C1, r2, table.Range.Area.C2));
                else Tables.Remove(table);
            }
        }

        public IEnumerator GetEnumerator()
        {
            return Tables.ToList().GetEnumerator();
        }
    }

    public class ExcelListObject : ListObject
    {
        internal ExcelListObject(string displayName, ExcelRange range)
        {
            DisplayName = displayName;
            Range = range;
            QueryTable = new ExcelQueryTable();
        }

        public string DisplayName { get; private set; }

        /// <summary>The cells of the table; its name in a formula refers to them.</summary>
        public ExcelRange Range { get; internal set; }

        public QueryTable QueryTable { get; private set; }

        /// <summary>Refreshes the table from its query: there is no query engine here, so nothing is fetched.</summary>
        public void Refresh()
        {
        }
    }

    public class ExcelQueryTable : QueryTable
    {
        public XlCmdType CommandType { get; set; }

        public dynamic CommandText { get; set; }

        public bool RowNumbers { get; set; }

        public bool PreserveFormatting { get; set; }

        public bool RefreshOnFileOpen { get; set; }

        public bool BackgroundQuery { get; set; }

        public bool SaveData { get; set; }

        public XlCellInsertionMode RefreshStyle { get; set; }

        public int RefreshPeriod { get; set; }
    }
}
