// Stand-in for Excel's Workbook, Sheets, Names and Workbook.Queries (Microsoft.Office.Interop.Excel): an in-memory
// workbook with its sheets, its defined names and its Power Query queries (their text is kept; there is no Power
// Query engine, so refreshing fetches nothing).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;

namespace Microsoft.Office.Interop.Excel
{
    public class ExcelWorkbook : Workbook
    {
        private readonly ExcelSheets _sheets;
        private readonly ExcelNames _names;
        internal ExcelWorksheet ActiveWorksheet;
        internal int TablesCreated;

        internal ExcelWorkbook(ExcelApplication application, string name)
        {
            Application = application;
            Name = name;
            _sheets = new ExcelSheets(this);
            _names = new ExcelNames(this);
            Queries = new ExcelQueries();
            ActiveWorksheet = _sheets.Create(0);
        }

        internal ExcelApplication Application { get; private set; }

        internal List<ExcelWorksheet> Worksheets
        {
            get { return _sheets.List; }
        }

        public string Name { get; private set; }

        /// <summary>A workbook never saved has its name as full name, as in Excel.</summary>
        public string FullName
        {
            get { return Name; }
        }

        public dynamic ActiveSheet
        {
            get { return ActiveWorksheet; }
        }

        public Sheets Sheets
        {
            get { return _sheets; }
        }

        public Names Names
        {
            get { return _names; }
        }

        /// <summary>Workbook.Queries (Excel 2016): the workbook's Power Query queries.</summary>
        public ExcelQueries Queries { get; private set; }

        /// <summary>Refreshes the external data of the workbook: its tables' queries, which fetch nothing here.</summary>
        public void RefreshAll()
        {
            foreach (ExcelWorksheet sheet in Worksheets)
            {
                foreach (ExcelListObject table in sheet.ListObjects)
                {
                    table.Refresh();
                }
            }
        }

        /// <summary>Makes this the active workbook (the user switches to it); raises WorkbookActivate.</summary>
        public void Activate()
        {
            Application.ActiveBook = this;
            Application.OnWorkbookActivate(this);
        }

        internal ExcelWorksheet FindSheet(string name)
        {
            return Worksheets.FirstOrDefault(s => string.Equals(s.Name, name, StringComparison.OrdinalIgnoreCase));
        }

        internal ExcelRange FindName(string name)
        {
            ExcelRange named;
            if (_names.Ranges.TryGetValue(name, out named)) return named;
            foreach (ExcelWorksheet sheet in Worksheets)
            {
                ExcelListObject table = sheet.ListObjects.Tables.FirstOrDefault(t => string.Equals(t.DisplayName, name, StringComparison.OrdinalIgnoreCase));
                if (table != null) return table.Range;
            }
            return null;
        }

        internal void MoveNamedRows(ExcelWorksheet sheet, int start, int count)
        {
            _names.MoveRows(sheet, start, count);
        }
    }

    public class ExcelSheets : Sheets
    {
        private readonly ExcelWorkbook _book;
        private int _created;
        internal readonly List<ExcelWorksheet> List = new List<ExcelWorksheet>();

        internal ExcelSheets(ExcelWorkbook book)
        {
            _book = book;
        }

        /// <summary>A new sheet, before the active sheet unless Before or After says where; it becomes the active sheet.</summary>
        public object Add([Optional] object Before, [Optional] object After, [Optional] object Count, [Optional] object Type)
        {
            int index = List.IndexOf(_book.ActiveWorksheet);
            if (Before is ExcelWorksheet) index = List.IndexOf((ExcelWorksheet)Before);
            else if (After is ExcelWorksheet) index = List.IndexOf((ExcelWorksheet)After) + 1;
            ExcelWorksheet sheet = Create(Math.Max(index, 0));
            sheet.Activate();
            return sheet;
        }

        internal ExcelWorksheet Create(int index)
        {
            var sheet = new ExcelWorksheet(_book, "Sheet" + (++_created));
            List.Insert(index, sheet);
            return sheet;
        }

        public IEnumerator GetEnumerator()
        {
            return List.ToList().GetEnumerator();
        }
    }

    public class ExcelNames : Names
    {
        private readonly ExcelWorkbook _book;
        internal readonly Dictionary<string, ExcelRange> Ranges = new Dictionary<string, ExcelRange>(StringComparer.OrdinalIgnoreCase);

        internal ExcelNames(ExcelWorkbook book)
        {
            _book = book;
        }

        /// <summary>Defines (or redefines) a workbook name referring to a range, given as a Range or as "=Sheet1!$A$1".</summary>
        public object Add([Optional] object Name, [Optional] object RefersTo, [Optional] object Visible, [Optional] object MacroType,
            [Optional] object ShortcutKey, [Optional] object Category, [Optional] object NameLocal, [Optional] object RefersToLocal,
            [Optional] object CategoryLocal, [Optional] object RefersToR1C1, [Optional] object RefersToR1C1Local)
        {
            ExcelRange range = RefersTo as ExcelRange;
            if (range == null && RefersTo is string)
            {
                range = _book.ActiveWorksheet.ResolveRange(((string)RefersTo).TrimStart('='), Type.Missing);
            }
            if (range == null || !(Name is string)) throw new COMException("The name or the reference is not valid.", ExcelRange.ExcelError);
            Ranges[(string)Name] = range;
            return range;
        }

        internal void MoveRows(ExcelWorksheet sheet, int start, int count)
        {
            foreach (string name in Ranges.Keys.ToList())
            {
                ExcelRange range = Ranges[name];
                if (range.Sheet != sheet) continue;
                int r1 = range.Area.R1, r2 = range.Area.R2;
                if (A1.MoveRows(ref r1, ref r2, start, count))
                {
                    Ranges[name] = new ExcelRange(sheet, new Rect(r1, range.Area.C1, r2, range.Area.C2));
                }
                else
                {
                    Ranges.Remove(name);
                }
            }
        }
    }

    /// <summary>Workbook.Queries: the Power Query queries of a workbook, by name.</summary>
    public class ExcelQueries
    {
        private readonly List<ExcelQuery> _queries = new List<ExcelQuery>();

        public bool FastCombine { get; set; }

        public ExcelQuery Add(string Name, string Formula, [Optional] object Description)
        {
            if (_queries.Any(q => string.Equals(q.Name, Name, StringComparison.OrdinalIgnoreCase)))
            {
                throw new COMException("A query with the name '" + Name + "' already exists.", ExcelRange.ExcelError);
            }
            var query = new ExcelQuery { Name = Name, Formula = Formula };
            _queries.Add(query);
            return query;
        }

        /// <summary>The query with this name, or at this 1-based position; a query that is not there is an error, as in Excel.</summary>
        public ExcelQuery Item(object Index)
        {
            ExcelQuery query = Index is string
                ? _queries.FirstOrDefault(q => string.Equals(q.Name, (string)Index, StringComparison.OrdinalIgnoreCase))
                : _queries.ElementAtOrDefault(Convert.ToInt32(Index) - 1);
            if (query == null) throw new COMException("There is no query " + Index + ".", ExcelRange.ExcelError);
            return query;
        }
    }

    public class ExcelQuery
    {
        public string Name { get; set; }

        public string Formula { get; set; }
    }
}
