/*
 * Static helpers for an Excel add-in that turn worksheet cells and formula arguments into query
 * objects and show them in list views. Raw Interop values are normalised by GetValue and
 * GetValueFromRefence, and comma lists are split by ParseSeparatedString. Member names are
 * resolved through ITorvevexServices into Member, Subsets and EdgeDimension objects.
 * TableFunctionToEdgeDimension chains these steps: it reads an axis label, a dimension name, a
 * function name and an expression from a group of cells, then builds the members and subsets.
 * Other helpers recognise OLA* sheet functions by the first token of a cell's formula, build and
 * split pipe-joined workbook|sheet|cell keys, and fill WinForms ListViews. The only shared state
 * is the four public static error values.
 */
using Microsoft.Office.Interop.Excel;
using LorlaTra.Models;
using LorlaTra.Services;
using PowerExcel.Builder;
using PowerExcel.Model;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Principal;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Newtonsoft.Json;
using Excel = Microsoft.Office.Interop.Excel;
using ExcelFormulaParser;

namespace PowerExcel.Utilities
{
    /// <summary>
    /// Has no instance state; every helper depends only on its arguments and on the error values
    /// below.
    /// </summary>
    public static class Utils
    {
        /// <summary>
        /// Integer values that IsError treats as errors; IsNullOrError, GetValue and the cell loops
        /// in TableFunctionToEdgeDimension all depend on them.
        /// </summary>
        public static int _errName = -2146826259;
        public static int _errNull = -2146826288;
        public static int _errRef = -2146826265;
        public static int _errValue = -2146826273;

        /// <summary>
        /// Only a boxed Int32 can match. A double, or any integer other than these four fields,
        /// returns false, so an ordinary numeric cell value is never counted as an error.
        /// </summary>
        public static bool IsError(object value)
        {
            if (value is Int32)
            {
                int i = (Int32)value;
                if (i == _errName || i == _errNull || i == _errRef || i == _errValue)
                    return true;
            }

            return false;
        }

        public static bool IsNullOrError(object value)
        {
            return (value == null || IsError(value));
        }

        /// <summary>
        /// Normalises a formula argument. Null or error gives null, a string is trimmed, and an int
        /// or double becomes a double, so 5 and 5.0 come back alike. Anything else, usually an
        /// Excel.Range, is read through GetValueFromRefence.
        /// </summary>
        public static object GetValue(object value)
        {
            if (IsNullOrError(value))
            {
                return null;
            }
            else if (value is string)
            {
                return ((string)value).Trim();
            }
            else if (value is double || value is int)
            {
                return Convert.ToDouble(value);
            }
            return GetValueFromRefence(value);
        }

        /// <summary>
        /// Tries Value2, then Value, then Text, and keeps the first one that is not null. A string
        /// result is trimmed. Anything that is not an Excel.Range, or a range where all three are
        /// null, gives null.
        /// </summary>
        public static object GetValueFromRefence(object reference)
        {
            object value = null;
            Excel.Range rangeReference = reference as Excel.Range;
            if (rangeReference != null)
            {
                if (rangeReference.Value2 != null)
                {
                    value = rangeReference.Value2;
                }
                else if (rangeReference.Value != null)
                {
                    value = rangeReference.Value;
                }
                else if (rangeReference.Text != null)
                {
                    value = rangeReference.Text;
                }
            }

            if (value != null)
            {
                if (value is string)
                {
                    return ((string)value).Trim();
                }
                else
                {
                    return value;
                }
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Plain string parameters are kept as given, even when empty. Other parameters are read as
        /// cell references, and only non-empty string results are added, so numeric or blank cells
        /// are dropped from the returned list.
        /// </summary>
        public static List<string> ConvertToStringValues(List<object> parameters)
        {
            List<string> memberExpressions = new List<string>();
            foreach (object parameter in parameters)
            {
                if (parameter is string)
                {
                    memberExpressions.Add((string)parameter);
                }
                else
                {
                    // Retrieve value from excel reference
                    object value = GetValueFromRefence(parameter);
                    // Add if the value is a string
                    if (value is string && !String.IsNullOrEmpty((string)value))
                    {
                        memberExpressions.Add((string)value);
                    }
                }
            }

            return memberExpressions;
        }

        /// <summary>
        /// Wraps the text in double quotes when it contains a comma, plus, minus or space. For
        /// example, North America becomes "North America", while Sales is returned unchanged.
        /// </summary>
        public static string QuoteStringIfNecessary(string source)
        {
            if (source.IndexOfAny(",+- ".ToCharArray()) != -1)
            {
                source = "\"" + source + "\"";
            }

            return source;
        }

        /// <summary>
        /// Each regex match becomes one trimmed item with all double quotes removed. Because
        /// matches never span an empty gap, "a,,b" yields only two items.
        /// </summary>
        public static List<string> ParseSeparatedString(string value, Char separator) {
            List<string> items = new List<string>();
            // The first alternative keeps a quoted segment, with its surrounding whitespace, as
            // one token even if it contains commas; otherwise a run of non-comma characters is
            // taken. For example, a, "b,c" ,d gives a, b,c and d.
            Regex rx = new Regex("[\\s]*\"[^\"]*\"[\\s]*|[^,]+", RegexOptions.Compiled);
            foreach (Match item in rx.Matches(value)) {
                string check = item.Value.Trim();
                check = check.Replace("\"", "");
                items.Add(check);
            }

            return items;
        }

        /// <summary>
        /// A string starting with "Row" or "Column" selects that axis, and anything else, including
        /// non-strings, gives FILTERS. In the FILTERS case index is left untouched.
        /// </summary>
        public static SliceBuilder.AXIS AxisNameToType(object axis, ref int index)
        {
            string axisName = axis as string;
            if (!String.IsNullOrEmpty(axisName) && axisName.StartsWith("Row"))
            {
                // Only the last character is parsed, so "Row2" sets index to 2. A name such as
                // "Rows" makes TryParse fail, which sets index to 0.
                Int32.TryParse(axisName[axisName.Length - 1].ToString(), out index);
                return SliceBuilder.AXIS.ROWS;
            }
            else if (!String.IsNullOrEmpty(axisName) && axisName.StartsWith("Column"))
            {
                Int32.TryParse(axisName[axisName.Length - 1].ToString(), out index);
                return SliceBuilder.AXIS.COLUMNS;
            }
            else
            {
                return SliceBuilder.AXIS.FILTERS;
            }
        }

        /// <summary>
        /// Gives the bare names "Row", "Column" or "Filter". Passing one of these back to
        /// AxisNameToType sets the index to 0, because the last letter is not a digit.
        /// </summary>
        public static string AxisTypeToName(SliceBuilder.AXIS axis)
        {
            if (axis == SliceBuilder.AXIS.COLUMNS)
            {
                return "Column";
            }
            else if (axis == SliceBuilder.AXIS.ROWS)
            {
                return "Row";
            }
            else
            {
                return "Filter";
            }
        }

        /// <summary>
        /// Splits the comma list with ParseSeparatedString and resolves each entry in order, so the
        /// result keeps the position and count of the entries.
        /// </summary>
        public static Members StringToMembers(ITorvevexServices torvevexServices, string database, string dimension, string values)
        {
            Members members = new Members();
            {
                foreach (string value in ParseSeparatedString(values, ','))
                {
                    string member = value.Trim();
                    if (String.IsNullOrEmpty(member))
                    {
                        // An entry that is empty after trimming, such as the space in "a, ,b" or a
                        // quoted "", is kept as a BLANK placeholder with id -1 rather than
                        // dropped.
                        members.Add(new Member(-1, "BLANK", Member.MEMBERTYPE.BLANK));
                    }
                    else
                    {
                        members.Add(getDimensionMember(torvevexServices, database, dimension, member));
                    }
                }
            }

            return members;
        }

        public static Member StringToMember(ITorvevexServices torvevexServices, string database, string dimension, string values)
        {
            return getDimensionMember(torvevexServices, database, dimension, values);
        }

        /// <summary>
        /// Returns the members as one string. Raw text is returned as is, and any other non-Range
        /// argument gives null.
        /// </summary>
        public static string MembersFromParameter(ITorvevexServices torvevexServices, string database, string dimension, object members)
        {
            string values = null;
            if (members is Excel.Range)
            {
                Excel.Range membersRange = (Excel.Range)members;
                // Value2 is a string only for a single text cell. That text is resolved against
                // the dimension and re-serialised through Members.ToString(true, true).
                if (membersRange.Value2 is string)
                {
                    values = Utils.StringToMembers(torvevexServices, database, dimension, membersRange.Value2).ToString(true, true);
                }
                else
                {
                    // Multi-cell ranges and single non-text cells take this branch. Each cell's
                    // Value2 is appended with " , " between entries, so cells holding 1 and 2 give
                    // "1 , 2".
                    foreach (Excel.Range cell in membersRange)
                    {
                        if (values != null)
                        {
                            values += " , ";
                        }

                        values += cell.Value2;
                    }
                }
            }
            else if (members is string)
            {
                values = (string)members;
            }

            return values;
        }

        /// <summary>
        /// Never returns null. Blank input gives a BLANK member, and a name the service does not
        /// find still gives a DETAIL member with id -1 that carries the typed name.
        /// </summary>
        static private Member getDimensionMember(ITorvevexServices torvevexServices, string database, string dimension, string member)
        {
            if (string.IsNullOrEmpty(member))
            {
                return new Member(
                        -1,
                        "BLANK",
                        Member.MEMBERTYPE.BLANK
                    );
            }

            Member m = torvevexServices.GetDimensionMember(database, dimension, member);
            if (m == null)
            {
                return new Member(
                        -1,
                        member,
                        Member.MEMBERTYPE.DETAIL
                    );
            }
            else
            {
                // A found member is returned as a new Member constructed from the service result.
                return new Member(m);
            }
        }

        /// <summary>
        /// A dimension unknown to the service is treated as STANDARD rather than failing.
        /// </summary>
        static public EdgeDimension.DIMENSIONTYPE getDimensionType(ITorvevexServices torvevexServices, string database, string dimensionName)
        {
            LorlaTra.Models.Dimension dimension = torvevexServices.GetDimension(database, dimensionName);
            if (dimension != null)
            {
                return EdgeDimension.ToType(dimension.Type);
            }
            else
            {
                return EdgeDimension.DIMENSIONTYPE.STANDARD;
            }
        }

        /// <summary>
        /// The cells of range are read positionally in enumeration order: 0 is the axis label, 1
        /// the dimension name, 2 the function name and 3 the expression. The axis is returned
        /// through the ref parameter, and the parsed axis index, plus any header offset, becomes
        /// the EdgeDimension's value count.
        /// </summary>
        static public EdgeDimension TableFunctionToEdgeDimension(ITorvevexServices torvevexServices, string database, Excel.Range range, bool isDataTable, Excel.Range tableRange, ref SliceBuilder.AXIS axis)
        {
            string dimensionName = null;
            string functionName = null;
            string functionExpression = null;
            Int32 numberOfValues = 0;
            int count = 0;
            foreach (Excel.Range cell in range)
            {
                // Every cell is checked, including any beyond the fourth, so a single null or
                // error anywhere in range aborts with null.
                if (Utils.IsNullOrError(cell.Value2))
                {
                    // #REF - Means One of the cells has been removed
                    return null;
                }

                // Cell 0 sets both the axis and numberOfValues, for example "Column3" gives
                // COLUMNS and 3. Cells 1 to 3 keep their text only when it is a string.
                if (count == 0)
                {
                    axis = cell.Value2 != null ? (SliceBuilder.AXIS)Utils.AxisNameToType(cell.Value2, ref numberOfValues) : SliceBuilder.AXIS.FILTERS;
                }
                else if (count == 2)
                {
                    functionName = cell.Value2 is string ? (string)Utils.GetValue(cell.Value2) : null;
                }
                else if (count == 1)
                {
                    dimensionName = cell.Value2 is string ? (string)Utils.GetValue(cell.Value2) : null;
                }
                else if (count == 3)
                {
                    functionExpression = cell.Value2 is string ? (string)Utils.GetValue(cell.Value2) : null;
                }
                count++;
            }

            // Build subsets
            Members members = null;
            // For "Range", the expression is a cell address on the same worksheet, and members are
            // read from those cells rather than parsed from text.
            if (functionName == "Range")
            {
                members = new Members();

                // Count headers, in formula range
                Excel.Range tableRangeHeaderFirstColumns = tableRange.Cells[1].Range("A1", tableRange.Cells[tableRange.Rows.Count, 1]);
                // Counts non-empty header cells down the first column and across the first row of
                // tableRange. Cells holding an OLAPivotTable formula are excluded, so the table's
                // own anchor cell is not counted.
                int rowHeaderCount = 0;
                foreach (Excel.Range rowheader in tableRangeHeaderFirstColumns)
                {
                    if (!Utils.IsNullOrError(rowheader.Value2) && !IsInPivotFunction(rowheader))
                    {
                        rowHeaderCount++;
                    }
                }
                Excel.Range tableRangeHeaderFirstRows = tableRange.Cells[1].Range("A1", tableRange.Cells[1, tableRange.Columns.Count]);
                int columnHeaderCount = 0;
                foreach (Excel.Range columnheader in tableRangeHeaderFirstRows)
                {
                    if (!Utils.IsNullOrError(columnheader.Value2) && !IsInPivotFunction(columnheader))
                    {
                        columnHeaderCount++;
                    }
                }

                // Get column and row header count
                int headerCount = axis == SliceBuilder.AXIS.ROWS ? rowHeaderCount : columnHeaderCount;
                // A single-row tableRange gets no header offset. Otherwise the offset is at least
                // 1; for example, a ROWS axis with two counted cells in the first column gives 2.
                int headerskip = Utils.HasMultipleCellsInRange(tableRangeHeaderFirstColumns) ? Math.Max(1, headerCount) : 0;

                // Shift the range
                Excel.Range rangeMembersReference = range.Worksheet.Range[functionExpression];
                int column;
                int row;
                if (axis == SliceBuilder.AXIS.ROWS)
                {
                    rangeMembersReference = range.Worksheet.Range[functionExpression];
                    if (IsCellWithinRange(range, tableRange) == false)
                    {
                        column = rangeMembersReference.Column - tableRange.Column;
                        // numberOfValues becomes the axis index plus the header offset; for
                        // example, "Row1" with an offset of 2 gives 3, which the returned
                        // EdgeDimension receives. On the FILTERS axis neither branch runs and the
                        // value stays 0.
                        numberOfValues += headerskip;
                        row = rangeMembersReference.Row + (isDataTable ? column : 0) + numberOfValues;
                    }
                    else
                    {

                        column = range.Column - rangeMembersReference.Column;
                        numberOfValues += headerskip;
                        row = rangeMembersReference.Row + (isDataTable ? column : 0) + numberOfValues;
                    }
                }
                else if (axis == SliceBuilder.AXIS.COLUMNS)
                {
                    rangeMembersReference = range.Worksheet.Range[functionExpression];
                    column = range.Column - rangeMembersReference.Column;
                    numberOfValues += headerskip;
                    row = rangeMembersReference.Row + (isDataTable ? 0 : column) + numberOfValues;
                }

                // Each cell of the referenced range yields one member. Text is used as is, a
                // number is converted with ToString, and anything else becomes "", which
                // getDimensionMember turns into a BLANK member.
                foreach (Range cell in rangeMembersReference[Type.Missing, Type.Missing])
                {
                    string value = cell.Value2 is String ? cell.Value2 : cell.Value2 is Double ? cell.Value2.ToString() : "";
                    members.Add(getDimensionMember(torvevexServices, database, dimensionName, value));
                }
            }
            else if (!String.IsNullOrEmpty(functionExpression))
            {
                // For other function names, the expression text is treated as a comma list and
                // resolved member by member.
                members = Utils.StringToMembers(torvevexServices, database, dimensionName, functionExpression);
            }

            // Build subset
            Subsets subsets = new Subsets();
            // An unrecognised function name, or a null one from a non-text cell, leaves Subsets
            // empty while still returning an EdgeDimension.
            switch (functionName)
            {
                case "Members":
                case "Range":
                    subsets.Add(new Subset(dimensionName, members));
                    break;
                case "Subset":
                case "Subsets":
                    // Subset expressions are parsed against the dimension's full member list,
                    // which is fetched from the service on every call.
                    subsets.ParseStringIntoSubsets(dimensionName, functionExpression, torvevexServices.GetMembers(database, dimensionName));
                    break;
            }

            return
                new EdgeDimension(
                    dimensionName,
                    Utils.getDimensionType(torvevexServices, database, dimensionName),
                    numberOfValues,
                    subsets
                );
        }

        /// <summary>
        /// Fills in subsets that have no members and then returns Subsets.MemberNames. The Subset
        /// objects passed in are changed in place, so callers see the loaded members afterwards.
        /// </summary>
        static public List<string> SubsetsToMemberNames(ITorvevexServices torvevexServices, string database, string dimension, Subsets subsets)
        {
            foreach (Subset subset in subsets)
            {
                if (subset.Members == null ||
                   subset.Members.Count() == 0)
                {
                    // A calculation subset is not looked up; it gets one CALCULATION member whose
                    // name is the subset's expression text.
                    if (subset.Type == Subset.SUBSETTYPE.CALCULATION)
                    {
                        subset.Members = new Members();
                        subset.Members.Add(new Member(-1, subset.Expression, Member.MEMBERTYPE.CALCULATION));
                    }
                    else
                    {
                        subset.Members = torvevexServices.GetDimensionSubsetMembers(database, dimension, subset);
                    }
                }
            }

            return subsets.MemberNames;
        }

        /// <summary>
        /// Returns the locale-specific formula text of a single cell. Multi-cell ranges, null, or
        /// cells without a formula give "".
        /// </summary>
        static public string getFormula(Range range)
        {
            if (range != null &&
                range.Columns.Count == 1 &&
                range.Rows.Count == 1)
            {
                if (range.HasFormula == true &&
                    range.FormulaLocal != null &&
                    range.FormulaLocal is string)
                {
                    return (string)(range.FormulaLocal);
                }
            }

            return "";
        }

        /// <summary>
        /// True only when the workbook and sheet names match the given sheet and the cell lies
        /// inside the range's bounding box. Position is compared by row and column numbers only.
        /// </summary>
        static public bool IsCellWithinRange(string workbookName, string worksheetName, Worksheet sheet, Range cell, Range range)
        {
            if (String.Equals(workbookName, sheet.Parent.Name) && String.Equals(worksheetName, sheet.Name))
            {
                int top = range.Row;
                int left = range.Column;
                // Bottom and right are inclusive. For example, B2:D4 gives rows 2 to 4 and columns
                // 2 to 4, so C3 is inside and E3 is not.
                int bottom = range.Row + range.Rows.Count - 1;
                int right = range.Column + range.Columns.Count - 1;
                if (cell.Row >= top && cell.Row <= bottom &&
                    cell.Column >= left && cell.Column <= right)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Same bounding-box test as the overload above, with no workbook or sheet comparison.
        /// </summary>
        static public bool IsCellWithinRange(Range cell, Range range)
        {
            int top = range.Row;
            int left = range.Column;
            int bottom = range.Row + range.Rows.Count - 1;
            int right = range.Column + range.Columns.Count - 1;
            if (cell.Row >= top && cell.Row <= bottom &&
                cell.Column >= left && cell.Column <= right)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Tokenises the cell's formula text and checks only the first token, so a formula
        /// mentioning OLAPivotTable later in the expression is not recognised.
        /// </summary>
        static public bool IsInPivotFunction(Range range)
        {
            ExcelFormulaParser.ExcelFormula refFormula = new ExcelFormulaParser.ExcelFormula((string)range.FormulaLocal);
            if (refFormula.Count > 0)
            {
                return refFormula[0].Value == "OLAPivotTable";
            }

            return false;
        }

        /// <summary>
        /// Single cells whose formula starts with one of the seven header and query function names
        /// listed below count as header functions.
        /// </summary>
        static public bool IsInHeaderFunctionToShowSidebar(Range range)
        {
            if (range.Count == 1 &&
                range.FormulaLocal is string)
            {
                ExcelFormulaParser.ExcelFormula refFormula = new ExcelFormulaParser.ExcelFormula((string)range.FormulaLocal);
                if (refFormula.Count > 0)
                {
                    return
                        refFormula[0].Value == "OLATableMember" ||
                        refFormula[0].Value == "OLATableMembers" ||
                        refFormula[0].Value == "OLATableSubset" ||
                        refFormula[0].Value == "OLATableRange" ||
                        refFormula[0].Value == "OLAQueryMember" ||
                        refFormula[0].Value == "OLATableSubsets" ||
                        refFormula[0].Value == "OLAQuerySubsets";
                }
            }

            return false;
        }


        /// <summary>
        /// Matches the formula's first token against the function that belongs to tableType:
        /// OLAPowerQuery for DATATABLE, OLAPivotTable for PIVOT and OLAReadWrite for READWRITE. Any
        /// other pairing gives false.
        /// </summary>
        static public bool CellContainsFunction(Range range, TABLETYPE tableType)
        {
            if (range.Count == 1)
            {
                ExcelFormulaParser.ExcelFormula refFormula = new ExcelFormulaParser.ExcelFormula((string)range.FormulaLocal);
                if (refFormula.Count > 0)
                {
                    return (refFormula[0].Value == "OLAPowerQuery" && tableType == TABLETYPE.DATATABLE) ||
                           (refFormula[0].Value == "OLAPivotTable" && tableType == TABLETYPE.PIVOT) ||
                           (refFormula[0].Value == "OLAReadWrite" && tableType == TABLETYPE.READWRITE);
                }
            }

            return false;
        }

        /// <summary>
        /// True only for a single column of two or more cells. For example, A1:A5 gives true, while
        /// A1:C1 and A1 give false.
        /// </summary>
        static public bool IsRowRange(Range range)
        {
            string address = range.Address[Type.Missing, Type.Missing, Excel.XlReferenceStyle.xlA1];
            if (address.Contains(":"))
            {
                int columnCount = range.Columns.Count;
                int rowCount = range.Rows.Count;
                if (columnCount == 1 && rowCount > 1)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Keeps only Range parameters that pass IsRowRange, in their original order; strings and
        /// other values are skipped.
        /// </summary>
        static public List<Excel.Range> GetRowRanges(List<object> parameters)
        {
            List<Excel.Range> ranges = new List<Excel.Range>();
            foreach (object parameter in parameters)
            {
                if (parameter is Excel.Range)
                {
                    Excel.Range range = (Excel.Range)parameter;
                    if (IsRowRange(range))
                    {
                        ranges.Add(range);
                    }
                }
            }

            return ranges;
        }

        /// <summary>
        /// True for any range wider or taller than one cell.
        /// </summary>
        static public bool HasMultipleCellsInRange(Range range)
        {
            return (range.Columns.Count > 1 || range.Rows.Count > 1);
        }

        /// <summary>
        /// Gives the Windows account name of the running process, as reported by WindowsIdentity.
        /// </summary>
        static public string GetCurrentUser()
        {
            return WindowsIdentity.GetCurrent().Name;
        }

        /// <summary>
        /// Accepts uppercase A1-style references with optional $ markers and optional :ranges,
        /// joined by commas. For example, "$A$1:B2, C3" passes, while "a1" and "Sheet1!A1" fail.
        /// </summary>
        static public bool IsValidCellReference(string cellReference)
        {
            var match = Regex.Match(cellReference, @"^\$?[A-Z]+\$?\d+(?::\$?[A-Z]+\$?\d+)?(?:,\s*(?:\$?[A-Z]+\$?\d+(?::\$?[A-Z]+\$?\d+)?))*$");
            return match.Success && match.Length == cellReference.Length;
        }

        /// <summary>
        /// Only a bool or an Int32 equal to 1 yields true. A double 1.0, a string or null gives
        /// false.
        /// </summary>
        static public bool ToBool(object param)
        {
            if (param is bool)
            {
                return (bool)param;
            }
            else if (param != null && param is Int32)
            {
                if ((int)param == 1)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Keys join their parts with '|'; RetrieveFunctionReference splits them again on that
        /// character.
        /// </summary>
        static public string GenerateSheetReferenceKey(string workbook, string worksheet)
        {
            return String.Format("{0}|{1}", workbook, worksheet);
        }

        static public string GenerateDatabaseCubeReferenceKey(string database, string cube)
        {
            return String.Format("{0}|{1}", database, cube);
        }

        static public string GenerateFunctionReferenceKey(string workbook, string worksheet, string cellRefence)
        {
            return String.Format("{0}|{1}|{2}", workbook, worksheet, cellRefence);
        }

        /// <summary>
        /// Sets the three ref outputs only when the key has exactly three parts; for example,
        /// "Book1.xlsx|Sheet1|A1" gives Book1.xlsx, Sheet1 and A1. If any part itself contains '|',
        /// the count differs, and the method returns false with the outputs unchanged.
        /// </summary>
        static public bool RetrieveFunctionReference(string cellReferenceKey, ref string wb, ref string ws, ref string cell)
        {
            string[] split = cellReferenceKey.Split('|');
            if (split.Count() == 3)
            {
                wb = split[0];
                ws = split[1];
                cell = split[2];

                return true;
            }

            return false;
        }

        /// <summary>
        /// Parses everything from the first digit onward. "B12" and "$B$12" both give 12. A range
        /// such as "B12:C3" gives 0 because TryParse fails on "12:C3", and text with no digit
        /// throws from Substring.
        /// </summary>
        static public int RowFromExcel(string cellReference)
        {
            int offset = 0;
            string letter = cellReference.Substring(0, cellReference.IndexOfAny("0123456789".ToCharArray()));
            String row = cellReference.Substring(cellReference.IndexOfAny("0123456789".ToCharArray()));
            Int32.TryParse(row, out offset);

            return offset;
        }

        /// <summary>
        /// Equal when rank and every dimension length match and the elements, compared with
        /// object.Equals in enumeration order, are all equal.
        /// </summary>
        static public bool AreDynamicArraysEqual(object[,] firstArray, object[,] secondArray)
        {
            return firstArray.Rank == secondArray.Rank &&
                   Enumerable.Range(0, firstArray.Rank).All(x => firstArray.GetLength(x) == secondArray.GetLength(x)) &&
                   firstArray.Cast<object>().SequenceEqual(secondArray.Cast<object>());
        }

        static public void AsssignMemberListviewItem(System.Windows.Forms.ListView listView, System.Windows.Forms.ListViewItem listViewItem, Member member, int insertAt = -1)
        {
            listViewItem.Tag = member; 
            // The image index is the numeric value of the member type, so the list view's image
            // list must follow MEMBERTYPE's order.
            listViewItem.ImageIndex = (int)member.Type;
            if (insertAt == -1)
            {
                listView.Items.Add(listViewItem);
            }
            else
            {
                listView.Items.Insert(insertAt, listViewItem);
            }
            // Columns are resized after each added row, so adding many rows repeats the resize
            // every time.
            listView.AutoResizeColumns(ColumnHeaderAutoResizeStyle.ColumnContent);
        }

        static public void AsssignMemberListviewItem(System.Windows.Forms.ListView listView, System.Windows.Forms.ListViewItem listViewItem, Subset subset, int insertAt = -1)
        {
            listViewItem.Tag = subset;
            // Calculation subsets use CALCULATION's numeric value, and other subsets use the
            // ListItemType value for custom or plain subsets. Both enums therefore index the same
            // image list.
            listViewItem.ImageIndex = subset.Type == Subset.SUBSETTYPE.CALCULATION ? (int)Subset.SUBSETTYPE.CALCULATION : subset.IsCustom ? (int)ListItemType.CustomSubset : (int)ListItemType.Subset;
            if (insertAt == -1)
            {
                listView.Items.Add(listViewItem);
            }
            else
            {
                listView.Items.Insert(insertAt, listViewItem);
            }
            listView.AutoResizeColumns(ColumnHeaderAutoResizeStyle.ColumnContent);
        }

        /// <summary>
        /// Rebuilds the list from scratch. UNIQUE subsets are expanded into one row per member, and
        /// every other subset becomes a single row showing its display name.
        /// </summary>
        static public void AsssignMemberListviewItems(System.Windows.Forms.ListView listView, EdgeDimension edge)
        {
            listView.Items.Clear();
            foreach (Subset subset in edge.Subsets)
            {
                if (subset.Type == Subset.SUBSETTYPE.UNIQUE)
                {
                    foreach (Member item in subset.Members)
                    {
                        System.Windows.Forms.ListViewItem listViewItem = new System.Windows.Forms.ListViewItem(item.Name);
                        Utils.AsssignMemberListviewItem(listView, listViewItem, item);
                    }
                }
                else 
                {
                    System.Windows.Forms.ListViewItem listViewItem = new System.Windows.Forms.ListViewItem(subset.ToDisplayName(false, false));
                    Utils.AsssignMemberListviewItem(listView, listViewItem, subset);
                }
            }
        }

        /// <summary>
        /// Any dimension type other than MEASURE, DATE or STANDARD leaves the item's previous image
        /// index in place.
        /// </summary>
        static public void StyleDimensionListviewItem(System.Windows.Forms.ListViewItem listViewItem, EdgeDimension item)
        {
            listViewItem.Tag = item;
            if (item.Type == EdgeDimension.DIMENSIONTYPE.MEASURE)
            {
                listViewItem.ImageIndex = 0;
            }
            else if (item.Type == EdgeDimension.DIMENSIONTYPE.DATE)
            {
                listViewItem.ImageIndex = 1;
            }
            else if (item.Type == EdgeDimension.DIMENSIONTYPE.STANDARD)
            {
                listViewItem.ImageIndex = 2;
            }

            string displayText = item.ToDisplayName(false, false);
            // Reuses the second column when it exists, so restyling an item updates its text
            // instead of adding another column.
            if (listViewItem.SubItems.Count > 1)
            {
                listViewItem.SubItems[1].Text = displayText;
            }
            else
            {
                listViewItem.SubItems.Add(displayText);
            }
            string wrappedVal = item.Subsets.Label();
            listViewItem.UseItemStyleForSubItems = false;
            // The tooltip is the subsets' label followed directly by the display text, with no
            // separator added.
            listViewItem.ToolTipText = wrappedVal + displayText;
        }

        static public void AssignDimensionListviewItem(System.Windows.Forms.ListView listView, System.Windows.Forms.ListViewItem listViewItem, EdgeDimension edgeDim, int insertAt = -1) 
        {
            StyleDimensionListviewItem(listViewItem, edgeDim);
            // An out-of-range insert position appends instead of throwing, as -1 does.
            if (insertAt == -1 || insertAt > listView.Items.Count)
            {
                listView.Items.Add(listViewItem);
            }
            else
            {
                listView.Items.Insert(insertAt, listViewItem);
            }
        }

        /// <summary>
        /// Clears the list, calls Simplify on the edge, then adds one row per dimension labelled
        /// with its name and a colon. Columns are resized once at the end.
        /// </summary>
        static public void AsssignDimensionListviewItems(System.Windows.Forms.ListView listView, LorlaTra.Models.Edge items)
        {
            listView.Items.Clear();
            items.Simplify();
            foreach (EdgeDimension item in items)
            {
                // add at end
                System.Windows.Forms.ListViewItem listViewItem = new System.Windows.Forms.ListViewItem(item.Name + ":");
                AssignDimensionListviewItem(listView, listViewItem, item);
            }
            listView.AutoResizeColumns(ColumnHeaderAutoResizeStyle.ColumnContent);
        }
    }
}
