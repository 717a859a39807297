namespace Microsoft.Office.Interop.Excel
{
    using System;
    using System.Collections;
    using System.Reflection;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, Guid("0002442F-0000-0000-C000-000000000046"), CompilerGenerated, TypeIdentifier]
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

    [ComImport, Guid("000208DB-0000-0000-C000-000000000046"), CompilerGenerated, TypeIdentifier]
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

    [TypeIdentifier("00020813-0000-0000-c000-000000000046", "Microsoft.Office.Interop.Excel.XlAutoFillType")]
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

    [TypeIdentifier("00020813-0000-0000-c000-000000000046", "Microsoft.Office.Interop.Excel.XlBorderWeight")]
    public enum XlBorderWeight
    {
        xlHairline = 1,
        xlMedium = -4138,
        xlThick = 4,
        xlThin = 2
    }

    [TypeIdentifier("00020813-0000-0000-c000-000000000046", "Microsoft.Office.Interop.Excel.XlBordersIndex")]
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

    [TypeIdentifier("00020813-0000-0000-c000-000000000046", "Microsoft.Office.Interop.Excel.XlCalculation")]
    public enum XlCalculation
    {
        xlCalculationAutomatic = -4105,
        xlCalculationManual = -4135,
        xlCalculationSemiautomatic = 2
    }

    [TypeIdentifier("00020813-0000-0000-c000-000000000046", "Microsoft.Office.Interop.Excel.XlCellInsertionMode")]
    public enum XlCellInsertionMode
    {
        xlInsertDeleteCells = 1,
        xlInsertEntireRows = 2,
        xlOverwriteCells = 0
    }

    [TypeIdentifier("00020813-0000-0000-c000-000000000046", "Microsoft.Office.Interop.Excel.XlCmdType")]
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

    [TypeIdentifier("00020813-0000-0000-c000-000000000046", "Microsoft.Office.Interop.Excel.XlDVAlertStyle")]
    public enum XlDVAlertStyle
    {
        xlValidAlertInformation = 3,
        xlValidAlertStop = 1,
        xlValidAlertWarning = 2
    }

    [TypeIdentifier("00020813-0000-0000-c000-000000000046", "Microsoft.Office.Interop.Excel.XlDVType")]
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

    [TypeIdentifier("00020813-0000-0000-c000-000000000046", "Microsoft.Office.Interop.Excel.XlDeleteShiftDirection")]
    public enum XlDeleteShiftDirection
    {
        xlShiftToLeft = -4159,
        xlShiftUp = -4162
    }

    [TypeIdentifier("00020813-0000-0000-c000-000000000046", "Microsoft.Office.Interop.Excel.XlFindLookIn")]
    public enum XlFindLookIn
    {
        xlComments = -4144,
        xlFormulas = -4123,
        xlValues = -4163
    }

    [TypeIdentifier("00020813-0000-0000-c000-000000000046", "Microsoft.Office.Interop.Excel.XlLineStyle")]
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

    [TypeIdentifier("00020813-0000-0000-c000-000000000046", "Microsoft.Office.Interop.Excel.XlListObjectSourceType")]
    public enum XlListObjectSourceType
    {
        xlSrcExternal = 0,
        xlSrcModel = 4,
        xlSrcQuery = 3,
        xlSrcRange = 1,
        xlSrcXml = 2
    }

    [TypeIdentifier("00020813-0000-0000-c000-000000000046", "Microsoft.Office.Interop.Excel.XlLookAt")]
    public enum XlLookAt
    {
        xlPart = 2,
        xlWhole = 1
    }

    [TypeIdentifier("00020813-0000-0000-c000-000000000046", "Microsoft.Office.Interop.Excel.XlReferenceStyle")]
    public enum XlReferenceStyle
    {
        xlA1 = 1,
        xlR1C1 = -4150
    }

    [TypeIdentifier("00020813-0000-0000-c000-000000000046", "Microsoft.Office.Interop.Excel.XlSearchDirection")]
    public enum XlSearchDirection
    {
        xlNext = 1,
        xlPrevious = 2
    }

    [TypeIdentifier("00020813-0000-0000-c000-000000000046", "Microsoft.Office.Interop.Excel.XlSearchOrder")]
    public enum XlSearchOrder
    {
        xlByColumns = 2,
        xlByRows = 1
    }

    [ComImport, Guid("000208D5-0000-0000-C000-000000000046"), CompilerGenerated, TypeIdentifier]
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

    [ComImport, Guid("000208D8-0000-0000-C000-000000000046"), TypeIdentifier, CompilerGenerated]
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

namespace PowerExcel
{
    using System.Runtime.InteropServices;

    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IExcelFunctions
    {

        object OLACube(string connection, object cube);
        object OLACubeDimension(string connection, string cube, object dimension);
        object OLACubeMember(string connection, string cube, string dimension, object member);
        object OLACurrentUser(string connection);
        object OLACalculation(string connection, string dimension, object members);
        object OLADatabase(string connection);
        object OLADimension(string connection, object dimension);
        object OLAMember(string connection, string dimension, object member);
        object OLAPowerQuery(object connection, object cube, object k1, [Optional] object k2, [Optional] object k3, [Optional] object k4, [Optional] object k5, [Optional] object k6, [Optional] object k7, [Optional] object k8, [Optional] object k9, [Optional] object k10, [Optional] object k11, [Optional] object k12, [Optional] object k13, [Optional] object k14, [Optional] object k15, [Optional] object k16, [Optional] object k17, [Optional] object k18, [Optional] object k19, [Optional] object k20);
        object[] OLAQueryMember(string connection, string cube, string axis, int index, string dimension, object member);
        object[] OLAQuerySubsets(string connection, string cube, string axis, int index, string dimension, object subsets);
        object OLARead(string connection, string cube, object member1, [Optional] object member2, [Optional] object member3, [Optional] object member4, [Optional] object member5, [Optional] object member6, [Optional] object member7, [Optional] object member8, [Optional] object member9, [Optional] object member10, [Optional] object member11, [Optional] object member12, [Optional] object member13, [Optional] object member14, [Optional] object member15, [Optional] object member16, [Optional] object member17, [Optional] object member18, [Optional] object member19, [Optional] object member20);
        object OLAReadWrite(string connection, string cube, object member1, [Optional] object member2, [Optional] object member3, [Optional] object member4, [Optional] object member5, [Optional] object member6, [Optional] object member7, [Optional] object member8, [Optional] object member9, [Optional] object member10, [Optional] object member11, [Optional] object member12, [Optional] object member13, [Optional] object member14, [Optional] object member15, [Optional] object member16, [Optional] object member17, [Optional] object member18, [Optional] object member19, [Optional] object member20);
        object[] OLATableMember(string connection, string cube, string axis, int index, string dimension, string member);
        object[] OLATableMembers(string connection, string cube, string axis, int index, string dimension, object members);
        object[] OLATableRange(string connection, string cube, string axis, int index, string dimension, object range);
        object[] OLATableSubset(string connection, string cube, string axis, int index, string dimension, object subset);
        object[] OLATableSubsets(string connection, string cube, string axis, int index, string dimension, object subsets);
        object OLAWrite(string connection, string cube, object value1, [Optional] object value2, [Optional] object value3, [Optional] object value4, [Optional] object value5, [Optional] object value6, [Optional] object value7, [Optional] object value8, [Optional] object value9, [Optional] object value10, [Optional] object value11, [Optional] object value12, [Optional] object value13, [Optional] object value14, [Optional] object value15, [Optional] object value16, [Optional] object value17, [Optional] object value18, [Optional] object value19, [Optional] object value20);
        object OLAConnection(string name, string url, string database, [Optional] bool windowsAuthentication);
        object OLAPivotTable(object connection, object cube, object k1, [Optional] object k2, [Optional] object k3, [Optional] object k4, [Optional] object k5, [Optional] object k6, [Optional] object k7, [Optional] object k8, [Optional] object k9, [Optional] object k10, [Optional] object k11, [Optional] object k12, [Optional] object k13, [Optional] object k14, [Optional] object k15, [Optional] object k16, [Optional] object k17, [Optional] object k18, [Optional] object k19, [Optional] object k20);
    }
}

namespace PowerExcel.Builder
{
    using Microsoft.Office.Interop.Excel;
    using PowerExcel;
    using System;
    using System.Collections.Generic;

    public interface ISliceBuilder
    {
        void BuildCube();
        void BuildContent();
        void BuildDatabase();
        void BuildDimensionMembers();
        void BuildRowsAndColumns();
    }
}
