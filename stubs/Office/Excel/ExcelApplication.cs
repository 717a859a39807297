// Stand-in for Excel's Application (Microsoft.Office.Interop.Excel.Application): the in-memory Excel that the add-in
// runs in, with its workbooks, its calculation of the automation add-ins' worksheet functions and its events.
//
// How the host and the tests use it:
//   var excel = new ExcelApplication();              // Excel, no workbook open yet
//   excel.Workbooks.Add(Type.Missing);               // Book1 with Sheet1, active (raises WorkbookActivate)
//   excel.AutomationAddIns.Add(functions);           // connects an automation add-in (PowerExcel's ExcelFunctions):
//                                                    // Calculate evaluates =NAME(args) by calling its public method NAME
//   ((ComAddInList)excel.COMAddIns).Add("PowerExcel").Object = automationService;   // a COM add-in's published object
// What a user does (each raises the events Excel raises):
//   range.Select() / range.Activate()                // selects cells, moves the active cell (SheetSelectionChange)
//   excel.TypeIn(cell, "=OLADatabase(\"x\")")         // types a value or a formula into a cell (calculates, SheetChange)
//   excel.DoubleClick(cell) / excel.RightClick(cell)  // SheetBeforeDoubleClick / SheetBeforeRightClick; true when cancelled
//   excel.Calculate()                                // F9 (SheetCalculate for each sheet with formulas)
//   workbook.Activate() / worksheet.Activate()       // switches to another open workbook (WorkbookActivate) or sheet
// Reading what Excel shows: ((ExcelWorksheet)sheet).UsedRange, range.Text (values as Excel shows them, errors as #NAME? ...).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using Microsoft.Office.Core;

namespace Microsoft.Office.Interop.Excel
{
    public class ExcelApplication : Application
    {
        private readonly ExcelWorkbooks _workbooks;
        private readonly Stack<ExcelRange> _callers = new Stack<ExcelRange>();
        private int _calculating;
        internal ExcelWorkbook ActiveBook;
        internal object[] LastFind;

        public ExcelApplication()
        {
            _workbooks = new ExcelWorkbooks(this);
            Calculation = XlCalculation.xlCalculationAutomatic;
            EnableEvents = true;
            COMAddIns = new ComAddInList();
        }

        /// <summary>
        /// The automation add-ins connected to this Excel (Excel's Automation add-ins, such as PowerExcel.ExcelFunctions).
        /// A formula =NAME(args) calls the public method NAME of the first of them that has one.
        /// </summary>
        public List<object> AutomationAddIns { get; } = new List<object>();

        public event AppEvents_WorkbookActivateEventHandler WorkbookActivate;
        public event AppEvents_SheetSelectionChangeEventHandler SheetSelectionChange;
        public event AppEvents_SheetBeforeDoubleClickEventHandler SheetBeforeDoubleClick;
        public event AppEvents_SheetBeforeRightClickEventHandler SheetBeforeRightClick;
        public event AppEvents_SheetCalculateEventHandler SheetCalculate;
        public event AppEvents_SheetChangeEventHandler SheetChange;

        public Workbooks Workbooks
        {
            get { return _workbooks; }
        }

        internal List<ExcelWorkbook> Books
        {
            get { return _workbooks.Books; }
        }

        public Workbook ActiveWorkbook
        {
            get { return ActiveBook; }
        }

        public object ActiveSheet
        {
            get { return ActiveBook == null ? null : ActiveBook.ActiveWorksheet; }
        }

        public Range ActiveCell
        {
            get { return ActiveBook == null ? null : ActiveBook.ActiveWorksheet.ActiveCellRange; }
        }

        public object Selection
        {
            get { return ActiveBook == null ? null : ActiveBook.ActiveWorksheet.SelectionRange; }
        }

        public RangeAccessor Range
        {
            get
            {
                return new RangeAccessor((cell1, cell2) =>
                {
                    if (ActiveBook == null) throw new COMException("No workbook is open.", ExcelRange.ExcelError);
                    return ActiveBook.ActiveWorksheet.ResolveRange(cell1, cell2);
                });
            }
        }

        Range _Application.this[object Cell1, object Cell2]
        {
            get { return Range[Cell1, Cell2]; }
        }

        public XlCalculation Calculation { get; set; }

        public bool EnableEvents { get; set; }

        public COMAddIns COMAddIns { get; private set; }

        public CommandBars CommandBars
        {
            get { return null; }
        }

        public string _Default
        {
            get { return "Microsoft Excel"; }
        }

        /// <summary>The range whose formula is being calculated (an array formula's whole range); null outside a calculation.</summary>
        public dynamic get_Caller([Optional] object Index)
        {
            return _callers.Count > 0 ? _callers.Peek() : null;
        }

        object _Application.get_Caller(object Index)
        {
            return get_Caller(Index);
        }

        /// <summary>Marks the calling function volatile. Every calculation here recalculates all formulas, so there is nothing to keep.</summary>
        public void Volatile([Optional] object Volatile)
        {
        }

        /// <summary>F9: calculates every formula of every open workbook.</summary>
        public void Calculate()
        {
            CalculateSheets(Books.SelectMany(b => b.Worksheets).ToList());
        }

        // ---- what a user does -------------------------------------------------------------------------------------

        /// <summary>The user types text into a cell (or the cells of a range), as into Excel's formula bar.</summary>
        public void TypeIn(Range target, string text)
        {
            target.Value2 = text;
        }

        /// <summary>The user double-clicks a cell: it is selected, then SheetBeforeDoubleClick. Returns whether a handler cancelled.</summary>
        public bool DoubleClick(Range target)
        {
            var range = (ExcelRange)target;
            SelectForClick(range);
            bool cancel = false;
            if (EnableEvents && SheetBeforeDoubleClick != null) SheetBeforeDoubleClick(range.Sheet, range, ref cancel);
            return cancel;
        }

        /// <summary>The user right-clicks a cell: it is selected unless it is in the selection, then SheetBeforeRightClick.</summary>
        public bool RightClick(Range target)
        {
            var range = (ExcelRange)target;
            SelectForClick(range);
            bool cancel = false;
            if (EnableEvents && SheetBeforeRightClick != null) SheetBeforeRightClick(range.Sheet, range, ref cancel);
            return cancel;
        }

        private void SelectForClick(ExcelRange range)
        {
            ExcelRange selection = range.Sheet.SelectionRange;
            if (range.Sheet != ActiveBook.ActiveWorksheet || !selection.Area.Contains(range.Area.R1, range.Area.C1) || !selection.Area.Contains(range.Area.R2, range.Area.C2))
            {
                range.Select();
            }
        }

        // ---- events and calculation, for the workbooks, sheets and ranges ---------------------------------------------

        internal bool IsCalculating
        {
            get { return _calculating > 0; }
        }

        internal void OnWorkbookActivate(ExcelWorkbook book)
        {
            if (EnableEvents && WorkbookActivate != null) WorkbookActivate(book);
        }

        internal void OnSelectionChange(ExcelWorksheet sheet, ExcelRange target)
        {
            if (EnableEvents && SheetSelectionChange != null) SheetSelectionChange(sheet, target);
        }

        /// <summary>
        /// After cells were changed: Excel calculates the formulas just entered (in automatic mode, all formulas, and
        /// then raises SheetCalculate), and then raises SheetChange.
        /// </summary>
        internal void OnCellsChanged(ExcelWorksheet sheet, ExcelRange target, List<Cell> enteredFormulas)
        {
            if (!IsCalculating && Calculation == XlCalculation.xlCalculationAutomatic)
            {
                Calculate();
            }
            else
            {
                var entered = new HashSet<Cell>(enteredFormulas);
                foreach (Cell cell in enteredFormulas)
                {
                    Calculator.Evaluate(this, cell, entered);
                }
            }
            if (EnableEvents && SheetChange != null) SheetChange(sheet, target);
        }

        internal void CalculateSheets(List<ExcelWorksheet> sheets)
        {
            _calculating++;
            try
            {
                var pass = new HashSet<Cell>(sheets.SelectMany(s => s.FormulaCells()));
                foreach (ExcelWorksheet sheet in sheets)
                {
                    foreach (Cell cell in sheet.FormulaCells().ToList())
                    {
                        Calculator.Evaluate(this, cell, pass);
                    }
                }
                foreach (ExcelWorksheet sheet in sheets.Where(s => s.FormulaCells().Any()).ToList())
                {
                    if (EnableEvents && SheetCalculate != null) SheetCalculate(sheet);
                }
            }
            finally
            {
                _calculating--;
            }
        }

        internal object CallAsCaller(ExcelRange caller, Func<object> call)
        {
            _callers.Push(caller);
            _calculating++;
            try
            {
                return call();
            }
            finally
            {
                _calculating--;
                _callers.Pop();
            }
        }

        internal MethodInfo FindFunction(string name, out object addIn)
        {
            foreach (object candidate in AutomationAddIns)
            {
                MethodInfo method = candidate.GetType().GetMethods(BindingFlags.Public | BindingFlags.Instance)
                    .FirstOrDefault(m => string.Equals(m.Name, name, StringComparison.OrdinalIgnoreCase) && m.DeclaringType != typeof(object) && !m.IsSpecialName);
                if (method != null)
                {
                    addIn = candidate;
                    return method;
                }
            }
            addIn = null;
            return null;
        }
    }

    public class ExcelWorkbooks : Workbooks
    {
        private readonly ExcelApplication _application;
        private int _created;
        internal readonly List<ExcelWorkbook> Books = new List<ExcelWorkbook>();

        internal ExcelWorkbooks(ExcelApplication application)
        {
            _application = application;
        }

        public int Count
        {
            get { return Books.Count; }
        }

        /// <summary>A new workbook Book1, Book2, ... with one sheet; it becomes the active workbook.</summary>
        public Workbook Add([Optional] object Template)
        {
            var book = new ExcelWorkbook(_application, "Book" + (++_created));
            Books.Add(book);
            book.Activate();
            return book;
        }

        public IEnumerator GetEnumerator()
        {
            return Books.ToList().GetEnumerator();
        }
    }
}
