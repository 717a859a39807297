// Stand-in for the Excel primary interop assembly (Microsoft.Office.Interop.Excel 15.0): the interfaces and enums
// of the first commit's packages/Microsoft.Office.Interop.Excel.15.0.4795.1000 source, moved here unchanged but for
// the attributes that only a real interop assembly can satisfy. The rest of the surface is in the files beside it.
namespace Microsoft.Office.Interop.Excel
{
    using System;
    using System.Collections;
    using System.Reflection;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Declares COM import interfaces for part of the Excel object model: data validation, the
    /// workbook collection, the application and a worksheet. Each member is tied to a DispId and
    /// carries marshaling attributes for its arguments and results. Enums of Excel constants supply
    /// the argument and property types. Each interface here declares only a few of the members that
    /// the public interop interface has, so code built against this stub can reach no others.
    /// </summary>
    [ComImport, Guid("0002442F-0000-0000-C000-000000000046")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface Validation
    {

        [MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig), DispId(0xb5)]
        void Add([In] Microsoft.Office.Interop.Excel.XlDVType Type, [Optional, In, MarshalAs(UnmanagedType.Struct)] object AlertStyle, [Optional, In, MarshalAs(UnmanagedType.Struct)] object Operator, [Optional, In, MarshalAs(UnmanagedType.Struct)] object Formula1, [Optional, In, MarshalAs(UnmanagedType.Struct)] object Formula2);
        [MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig), DispId(0x75)]
        void Delete();

        [DispId(0x649)]
        string ErrorMessage
        {
            [MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig), DispId(0x649)][return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig), DispId(0x649)][param: In, MarshalAs(UnmanagedType.BStr)]
            set;
        }

        [DispId(0x64a)]
        string ErrorTitle
        {
            [MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig), DispId(0x64a)][return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig), DispId(0x64a)][param: In, MarshalAs(UnmanagedType.BStr)]
            set;
        }

        [DispId(0x64b)]
        string InputMessage
        {
            [MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig), DispId(0x64b)][return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig), DispId(0x64b)][param: In, MarshalAs(UnmanagedType.BStr)]
            set;
        }

        [DispId(0x64c)]
        string InputTitle
        {
            [MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig), DispId(0x64c)][return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig), DispId(0x64c)][param: In, MarshalAs(UnmanagedType.BStr)]
            set;
        }

        [DispId(0x64d)]
        bool ShowError
        {
            [MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig), DispId(0x64d)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig), DispId(0x64d)]
            set;
        }
    }

    /// <summary>
    /// Only Add and Count are declared here, while the public Workbooks interface also has members
    /// such as Open, Close and Item.
    /// </summary>
    [ComImport, Guid("000208DB-0000-0000-C000-000000000046")]
    [DefaultMember("_Default")]
    public interface Workbooks : IEnumerable
    {
        [MethodImpl(MethodImplOptions.InternalCall), LCIDConversion(1), DispId(0xb5)]
        [return: MarshalAs(UnmanagedType.Interface)]
        Microsoft.Office.Interop.Excel.Workbook Add([Optional, In, MarshalAs(UnmanagedType.Struct)] object Template);

        [DispId(0x76)]
        int Count
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(0x76)]
            get;
        }
    }

    public enum XlAutoFillType
    {
        xlFillCopy = 1,
        xlFillDays = 5,
        xlFillDefault = 0,
        xlFillFormats = 3,
        xlFillMonths = 7,
        xlFillSeries = 2,
        xlFillValues = 4,
        xlFillWeekdays = 6,
        xlFillYears = 8,
        xlFlashFill = 11,
        xlGrowthTrend = 10,
        xlLinearTrend = 9
    }

    public enum XlBorderWeight
    {
        xlHairline = 1,
        xlMedium = -4138,
        xlThick = 4,
        xlThin = 2
    }

    public enum XlBordersIndex
    {
        xlDiagonalDown = 5,
        xlDiagonalUp = 6,
        xlEdgeBottom = 9,
        xlEdgeLeft = 7,
        xlEdgeRight = 10,
        xlEdgeTop = 8,
        xlInsideHorizontal = 12,
        xlInsideVertical = 11
    }

    public enum XlCalculation
    {
        xlCalculationAutomatic = -4105,
        xlCalculationManual = -4135,
        xlCalculationSemiautomatic = 2
    }

    public enum XlCellInsertionMode
    {
        xlInsertDeleteCells = 1,
        xlInsertEntireRows = 2,
        xlOverwriteCells = 0
    }

    public enum XlCmdType
    {
        xlCmdCube = 1,
        xlCmdDAX = 8,
        xlCmdDefault = 4,
        xlCmdExcel = 7,
        xlCmdList = 5,
        xlCmdSql = 2,
        xlCmdTable = 3,
        xlCmdTableCollection = 6
    }

    public enum XlDVAlertStyle
    {
        xlValidAlertInformation = 3,
        xlValidAlertStop = 1,
        xlValidAlertWarning = 2
    }

    public enum XlDVType
    {
        xlValidateCustom = 7,
        xlValidateDate = 4,
        xlValidateDecimal = 2,
        xlValidateInputOnly = 0,
        xlValidateList = 3,
        xlValidateTextLength = 6,
        xlValidateTime = 5,
        xlValidateWholeNumber = 1
    }

    public enum XlDeleteShiftDirection
    {
        xlShiftToLeft = -4159,
        xlShiftUp = -4162
    }

    public enum XlFindLookIn
    {
        xlComments = -4144,
        xlFormulas = -4123,
        xlValues = -4163
    }

    public enum XlLineStyle
    {
        xlContinuous = 1,
        xlDash = -4115,
        xlDashDot = 4,
        xlDashDotDot = 5,
        xlDot = -4118,
        xlDouble = -4119,
        xlLineStyleNone = -4142,
        xlSlantDashDot = 13
    }

    public enum XlListObjectSourceType
    {
        xlSrcExternal = 0,
        xlSrcModel = 4,
        xlSrcQuery = 3,
        xlSrcRange = 1,
        xlSrcXml = 2
    }

    public enum XlLookAt
    {
        xlPart = 2,
        xlWhole = 1
    }

    public enum XlReferenceStyle
    {
        xlA1 = 1,
        xlR1C1 = -4150
    }

    public enum XlSearchDirection
    {
        xlNext = 1,
        xlPrevious = 2
    }

    public enum XlSearchOrder
    {
        xlByColumns = 2,
        xlByRows = 1
    }

    /// <summary>
    /// The public _Application interface has many more members, among them Quit, Visible and
    /// ScreenUpdating, which this stub leaves out.
    /// </summary>
    [ComImport, Guid("000208D5-0000-0000-C000-000000000046")]
    public interface _Application
    {

        [DispId(0x131)]
        Microsoft.Office.Interop.Excel.Range ActiveCell
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(0x131)][return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        [DispId(0x133)]
        object ActiveSheet
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(0x133)][return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }

        [DispId(0x134)]
        Microsoft.Office.Interop.Excel.Workbook ActiveWorkbook
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(0x134)][return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        [DispId(0x59f)]
        Microsoft.Office.Core.CommandBars CommandBars
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(0x59f)][return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        [IndexerName("Range"), DispId(0xc5)]
        Microsoft.Office.Interop.Excel.Range this[[In, MarshalAs(UnmanagedType.Struct)] object Cell1, [Optional, In, MarshalAs(UnmanagedType.Struct)] object Cell2]
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(0xc5)][return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        [DispId(0x93)]
        object Selection
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(0x93), LCIDConversion(0)][return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }

        [DispId(0x23c)]
        Microsoft.Office.Interop.Excel.Workbooks Workbooks
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(0x23c)][return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        [DispId(0x13c)]
        Microsoft.Office.Interop.Excel.XlCalculation Calculation
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(0x13c), LCIDConversion(0)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), LCIDConversion(0), DispId(0x13c)][param: In]
            set;
        }

        [DispId(0x13d)]
        [return: MarshalAs(UnmanagedType.Struct)]
        [MethodImpl(MethodImplOptions.InternalCall), LCIDConversion(1), SpecialName]
        object get_Caller([Optional, In, MarshalAs(UnmanagedType.Struct)] object Index);

        [DispId(0x117)]
        [MethodImpl(MethodImplOptions.InternalCall), LCIDConversion(0)]
        void Calculate();
        [DispId(0)]
        string _Default
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(0)][return: MarshalAs(UnmanagedType.BStr)]
            get;
        }

        [DispId(0x4bc)]
        bool EnableEvents
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(0x4bc)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(0x4bc)][param: In]
            set;
        }

        [DispId(0x704)]
        Microsoft.Office.Core.COMAddIns COMAddIns
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(0x704)][return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
        [MethodImpl(MethodImplOptions.InternalCall), LCIDConversion(1), DispId(0x314)]
        void Volatile([Optional, MarshalAs(UnmanagedType.Struct), In] object Volatile);
    }

    /// <summary>
    /// Columns, Activate and Delete are among the public _Worksheet members that this stub leaves
    /// out.
    /// </summary>
    [ComImport, Guid("000208D8-0000-0000-C000-000000000046")]
    public interface _Worksheet
    {

        [DispId(150)]
        object Parent
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(150)][return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }

        [DispId(110)]
        string Name
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(110)][return: MarshalAs(UnmanagedType.BStr)]
            get;
            [param: In, MarshalAs(UnmanagedType.BStr)][MethodImpl(MethodImplOptions.InternalCall), DispId(110)]
            set;
        }

        [DispId(0xee)]
        Microsoft.Office.Interop.Excel.Range Cells
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(0xee)][return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        [IndexerName("Range"), DispId(0xc5)]
        Microsoft.Office.Interop.Excel.Range this[[In, MarshalAs(UnmanagedType.Struct)] object Cell1, [Optional, In, MarshalAs(UnmanagedType.Struct)] object Cell2]
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(0xc5)][return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        [DispId(0x102)]
        Microsoft.Office.Interop.Excel.Range Rows
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(0x102)][return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
        [MethodImpl(MethodImplOptions.InternalCall), LCIDConversion(0), DispId(0x117)]
        void Calculate();
    }
}
