// Stand-in for the Excel primary interop assembly (Microsoft.Office.Interop.Excel): the interfaces the add-in names
// beside those of Microsoft.Office.Interop.Excel.cs, with only the members it calls, in the forms its call sites use.
// A parameterised property (Range[..], Offset[..], Resize[..], Address[..]) is a property returning an accessor object
// with an indexer; the accessor-method forms (get_Range, get_Address, get_Offset, get_Caller) are plain methods beside
// them. Members the add-in uses as dynamic are declared dynamic. The in-memory Excel behind them is ExcelApplication.
using System;
using System.Collections;
using System.Runtime.InteropServices;

namespace Microsoft.Office.Interop.Excel
{
    /// <summary>
    /// Declares the delegates and the event interface that carry the application's events, the
    /// Excel interfaces the in-memory workbook and its sheets, names, ranges, fonts, borders,
    /// tables and query tables implement, and two accessor classes that turn indexing into calls.
    /// RangeAccessor hands both indexes to the function it was built with, and AddressAccessor
    /// hands its arguments to its range's get_Address.
    /// </summary>
    public delegate void AppEvents_WorkbookActivateEventHandler(Workbook Wb);

    public delegate void AppEvents_SheetSelectionChangeEventHandler(object Sh, Range Target);

    public delegate void AppEvents_SheetBeforeDoubleClickEventHandler(object Sh, Range Target, ref bool Cancel);

    public delegate void AppEvents_SheetBeforeRightClickEventHandler(object Sh, Range Target, ref bool Cancel);

    public delegate void AppEvents_SheetCalculateEventHandler(object Sh);

    public delegate void AppEvents_SheetChangeEventHandler(object Sh, Range Target);

    public interface AppEvents_Event
    {
        event AppEvents_WorkbookActivateEventHandler WorkbookActivate;
        event AppEvents_SheetSelectionChangeEventHandler SheetSelectionChange;
        event AppEvents_SheetBeforeDoubleClickEventHandler SheetBeforeDoubleClick;
        event AppEvents_SheetBeforeRightClickEventHandler SheetBeforeRightClick;
        event AppEvents_SheetCalculateEventHandler SheetCalculate;
        event AppEvents_SheetChangeEventHandler SheetChange;
    }

    public interface Application : _Application, AppEvents_Event
    {
        new RangeAccessor Range { get; }

        new dynamic get_Caller([Optional] object Index);
    }

    public interface Worksheet : _Worksheet
    {
        new dynamic Parent { get; }

        new RangeAccessor Range { get; }

        Range get_Range(object Cell1, [Optional] object Cell2);
    }

    public interface Workbook
    {
        string Name { get; }

        string FullName { get; }

        dynamic ActiveSheet { get; }

        Sheets Sheets { get; }

        Names Names { get; }

        void RefreshAll();
    }

    public interface Sheets : IEnumerable
    {
        object Add([Optional] object Before, [Optional] object After, [Optional] object Count, [Optional] object Type);
    }

    public interface Names
    {
        object Add([Optional] object Name, [Optional] object RefersTo, [Optional] object Visible, [Optional] object MacroType,
            [Optional] object ShortcutKey, [Optional] object Category, [Optional] object NameLocal, [Optional] object RefersToLocal,
            [Optional] object CategoryLocal, [Optional] object RefersToR1C1, [Optional] object RefersToR1C1Local);
    }

    public interface Range : IEnumerable
    {
        dynamic this[object RowIndex, [Optional] object ColumnIndex] { get; }

        object Parent { get; }

        Worksheet Worksheet { get; }

        AddressAccessor Address { get; }

        AddressAccessor AddressLocal { get; }

        string get_Address([Optional] object RowAbsolute, [Optional] object ColumnAbsolute, [Optional] XlReferenceStyle ReferenceStyle,
            [Optional] object External, [Optional] object RelativeTo);

        RangeAccessor Offset { get; }

        Range get_Offset([Optional] object RowOffset, [Optional] object ColumnOffset);

        RangeAccessor Resize { get; }

        dynamic Value2 { get; set; }

        dynamic Value { get; }

        dynamic Text { get; }

        dynamic Formula { get; set; }

        dynamic FormulaLocal { get; }

        dynamic FormulaArray { get; set; }

        dynamic HasFormula { get; }

        dynamic NumberFormat { get; set; }

        int Row { get; }

        int Column { get; }

        Range Rows { get; }

        Range Columns { get; }

        Range Cells { get; }

        int Count { get; }

        Validation Validation { get; }

        Font Font { get; }

        Borders Borders { get; }

        object ClearContents();

        object Select();

        object Activate();

        object Delete([Optional] object Shift);

        object Insert([Optional] object Shift, [Optional] object CopyOrigin);

        Range Find(object What, [Optional] object After, [Optional] object LookIn, [Optional] object LookAt, [Optional] object SearchOrder,
            [Optional] XlSearchDirection SearchDirection, [Optional] object MatchCase, [Optional] object MatchByte,
            [Optional] object SearchFormat);

        Range FindNext([Optional] object After);

        object AutoFill(Range Destination, XlAutoFillType Type = XlAutoFillType.xlFillDefault);
    }

    public interface Font
    {
        dynamic Color { get; set; }
    }

    public interface Borders
    {
        Border this[XlBordersIndex Index] { get; }
    }

    public interface Border
    {
        dynamic LineStyle { get; set; }

        dynamic ThemeColor { get; set; }

        dynamic TintAndShade { get; set; }

        dynamic Weight { get; set; }
    }

    public interface ListObject
    {
        string DisplayName { get; }

        QueryTable QueryTable { get; }

        void Refresh();
    }

    public interface QueryTable
    {
        XlCmdType CommandType { get; set; }

        dynamic CommandText { get; set; }

        bool RowNumbers { get; set; }

        bool PreserveFormatting { get; set; }

        bool RefreshOnFileOpen { get; set; }

        bool BackgroundQuery { get; set; }

        bool SaveData { get; set; }

        XlCellInsertionMode RefreshStyle { get; set; }

        int RefreshPeriod { get; set; }
    }

    /// <summary>The parameterised properties Range[..], Offset[..] and Resize[..]: indexing calls the accessor method.</summary>
    public sealed class RangeAccessor
    {
        private readonly Func<object, object, Range> _get;

        public RangeAccessor(Func<object, object, Range> get)
        {
            _get = get;
        }

        public Range this[object Index1, [Optional] object Index2]
        {
            get { return _get(Index1, Index2); }
        }
    }

    /// <summary>The parameterised properties Address[..] and AddressLocal[..]; read bare, it is the address with its defaults.</summary>
    public sealed class AddressAccessor
    {
        private readonly Range _range;

        public AddressAccessor(Range range)
        {
            _range = range;
        }

        public string this[[Optional] object RowAbsolute, [Optional] object ColumnAbsolute, [Optional] object ReferenceStyle,
            [Optional] object External, [Optional] object RelativeTo]
        {
            get
            {
                // A reference style passed as a plain number rather than as an XlReferenceStyle
                // value gives an A1 address in this stub, whereas Excel takes the number as the
                // style it stands for.
                XlReferenceStyle style = ReferenceStyle is XlReferenceStyle ? (XlReferenceStyle)ReferenceStyle : XlReferenceStyle.xlA1;
                return _range.get_Address(RowAbsolute, ColumnAbsolute, style, External, RelativeTo);
            }
        }

        public static implicit operator string(AddressAccessor address)
        {
            return address == null ? null : address[Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing];
        }

        public override string ToString()
        {
            return this;
        }
    }
}
