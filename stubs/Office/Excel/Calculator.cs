// Stand-in for Excel's calculation of automation add-in functions (part of the in-memory Excel behind
// Microsoft.Office.Interop.Excel): a formula =NAME(args) calls the public method NAME of a connected automation add-in,
// as Excel does for PowerExcel's ExcelFunctions. Arguments: string, number and boolean literals, calls of the same kind,
// and references (A1, $A$1:B2, Sheet1!A1, defined names, table names), passed as a Range to object parameters and as the
// cell's value otherwise; an omitted optional argument is Type.Missing. Any other formula is left uncalculated.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;

namespace Microsoft.Office.Interop.Excel
{
    /// <summary>
    /// Evaluate runs one formula, or all the cells of an array formula together, with that range as
    /// Application.Caller, and writes the result into each cell. Call finds the add-in method and
    /// binds its arguments, Argument reads literals, nested calls and references, and Coerce and
    /// ResultValue convert values on the way in and out. With a pass, a formula cell is removed
    /// from it before its call, and referenced formula cells still in it are calculated first.
    /// </summary>
    internal static class Calculator
    {
        private static readonly Regex CallRx = new Regex(@"^\s*([A-Za-z_][A-Za-z0-9_.]*)\s*\((.*)\)\s*$", RegexOptions.Singleline);

        private static readonly object NotCalculated = new object();
        private static readonly object Omitted = new object();

        /// <summary>
        /// Calculates a formula cell (an array formula's cells together) and stores its result. With a pass, only cells
        /// still in the pass are calculated, and the formula cells an argument refers to are calculated first.
        /// </summary>
        public static void Evaluate(ExcelApplication app, Cell cell, HashSet<Cell> pass)
        {
            if (cell.Formula == null || (pass != null && !pass.Contains(cell))) return;
            ExcelWorksheet sheet = cell.Sheet;
            ArrayFormula array = cell.Array;
            Rect area = array != null ? array.Area : new Rect(cell.Row, cell.Column, cell.Row, cell.Column);
            List<Cell> cells = array != null ? sheet.CellsIn(area).Where(c => c.Array == array).ToList() : new List<Cell> { cell };
            // The cells leave the pass before the call, so a formula that refers back to itself
            // reads the cell's current value here, whereas Excel reports a circular reference.
            if (pass != null) pass.ExceptWith(cells);

            string formula = cell.Formula;
            object result = app.CallAsCaller(new ExcelRange(sheet, area), () =>
            {
                Match call = CallRx.Match(formula.Substring(1));
                return call.Success ? Call(app, sheet, call.Groups[1].Value, call.Groups[2].Value, pass) : NotCalculated;
            });
            if (result == NotCalculated) return;

            foreach (Cell one in cells)
            {
                object value = result is Array ? ExcelRange.Element((Array)result, one.Row - area.R1, one.Column - area.C1) : result;
                one.Value = ResultValue(value, out one.IsDate);
            }
        }

        private static object Call(ExcelApplication app, ExcelWorksheet sheet, string name, string argumentText, HashSet<Cell> pass)
        {
            object addIn;
            MethodInfo method = app.FindFunction(name, out addIn);
            if (method == null) return ExcelRange.ErrorValue(ExcelRange.XlErrName);

            List<string> arguments = SplitArguments(argumentText);
            ParameterInfo[] parameters = method.GetParameters();
            if (arguments.Count > parameters.Length) return ExcelRange.ErrorValue(ExcelRange.XlErrValue);

            var values = new object[parameters.Length];
            for (int i = 0; i < parameters.Length; i++)
            {
                Type type = parameters[i].ParameterType;
                object argument = i < arguments.Count ? Argument(app, sheet, arguments[i], pass) : Omitted;
                if (argument is ExcelRange.ErrorValueCode) return argument;
                if (argument == Omitted)
                {
                    object standard = parameters[i].HasDefaultValue ? parameters[i].DefaultValue : null;
                    values[i] = type == typeof(object) ? Type.Missing
                        : standard != null && !(standard is DBNull) && standard != Type.Missing ? standard
                        : type.IsValueType ? Activator.CreateInstance(type) : null;
                }
                else if (argument is ExcelRange && type == typeof(object))
                {
                    values[i] = argument;
                }
                else if (!Coerce(argument is ExcelRange ? RangeValue((ExcelRange)argument) : argument, type, out values[i]))
                {
                    return ExcelRange.ErrorValue(ExcelRange.XlErrValue);
                }
            }

            try
            {
                return method.Invoke(addIn, values);
            }
            catch (Exception e) when (e is TargetInvocationException || e is ArgumentException)  // ArgumentException: a required argument left out
            {
                return ExcelRange.ErrorValue(ExcelRange.XlErrValue);
            }
        }

        private static object Argument(ExcelApplication app, ExcelWorksheet sheet, string text, HashSet<Cell> pass)
        {
            text = text.Trim();
            double number;
            if (text.Length == 0) return Omitted;
            if (text.Length >= 2 && text.StartsWith("\"") && text.EndsWith("\"")) return text.Substring(1, text.Length - 2).Replace("\"\"", "\"");
            if (string.Equals(text, "TRUE", StringComparison.OrdinalIgnoreCase)) return true;
            if (string.Equals(text, "FALSE", StringComparison.OrdinalIgnoreCase)) return false;
            if (double.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out number)) return number;

            Match call = CallRx.Match(text);
            if (call.Success)
            {
                object result = Call(app, sheet, call.Groups[1].Value, call.Groups[2].Value, pass);
                // Only the top-left element of a nested call's array result is passed on, unlike
                // Excel, which passes the whole array to the outer function.
                if (result is Array) result = ExcelRange.Element((Array)result, 0, 0);
                bool isDate;
                object value = ResultValue(result, out isDate);
                return value is int ? ExcelRange.ErrorValue((int)value) : value;
            }

            ExcelRange range = sheet.FindRange(text);
            if (range == null) return ExcelRange.ErrorValue(ExcelRange.XlErrName);
            if (pass != null)
            {
                foreach (Cell cell in range.Sheet.CellsIn(range.Area).Where(c => c.Formula != null && pass.Contains(c)))
                {
                    Evaluate(app, cell, pass);
                }
            }
            return range;
        }

        /// <summary>The value of a one-cell reference; a larger range has no single value (#VALUE!).</summary>
        private static object RangeValue(ExcelRange range)
        {
            // Excel would instead take the cell the range shares with the formula's row or column
            // (implicit intersection); here any range larger than one cell gives #VALUE!.
            if (range.Area.Rows != 1 || range.Area.Columns != 1) return ExcelRange.ErrorValue(ExcelRange.XlErrValue);
            Cell cell = range.TopLeft;
            return cell == null ? null : cell.Value;
        }

        /// <summary>A value converted to a parameter's type as COM does for Excel; false when it cannot be.</summary>
        private static bool Coerce(object value, Type type, out object result)
        {
            result = null;
            if (value is ExcelRange.ErrorValueCode || value is int) return false;
            try
            {
                if (type == typeof(object))
                {
                    result = value;
                }
                else if (type == typeof(string))
                {
                    result = value == null ? "" : value is bool ? ((bool)value ? "TRUE" : "FALSE") : Convert.ToString(value, CultureInfo.CurrentCulture);
                }
                else if (value == null)
                {
                    result = type.IsValueType ? Activator.CreateInstance(type) : null;
                }
                else if (value is string)
                {
                    double number;
                    bool flag;
                    if (type == typeof(bool) && bool.TryParse((string)value, out flag)) result = flag;
                    else if (double.TryParse((string)value, NumberStyles.Float, CultureInfo.CurrentCulture, out number)) result = type == typeof(bool) ? number != 0 : Convert.ChangeType(number, type, CultureInfo.InvariantCulture);
                    else return false;
                }
                else
                {
                    result = Convert.ChangeType(value, type, CultureInfo.InvariantCulture);
                }
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>A function's result as a cell keeps it: nothing shows as 0, an ErrorWrapper as its error, an object Excel cannot show as #VALUE!.</summary>
        private static object ResultValue(object result, out bool isDate)
        {
            isDate = false;
            if (result == null || result is DBNull) return 0.0;
            if (result is ExcelRange) result = RangeValue((ExcelRange)result);
            object value = ExcelRange.ToCellValue(result, out isDate);
            if (value == null) return 0.0;
            return value is string || value is bool || value is double || value is int ? value : ExcelRange.XlErrValue;
        }

        private static List<string> SplitArguments(string text)
        {
            var arguments = new List<string>();
            if (text.Trim().Length == 0) return arguments;
            var current = new StringBuilder();
            int depth = 0;
            bool inString = false, inSheetName = false;
            foreach (char ch in text)
            {
                if (inString)
                {
                    if (ch == '"') inString = false;
                }
                else if (ch == '"') inString = true;
                else if (ch == '\'') inSheetName = !inSheetName;
                else if (!inSheetName && ch == '(') depth++;
                else if (!inSheetName && ch == ')') depth--;
                else if (!inSheetName && ch == ',' && depth == 0)
                {
                    arguments.Add(current.ToString());
                    current.Clear();
                    continue;
                }
                current.Append(ch);
            }
            arguments.Add(current.ToString());
            return arguments;
        }
    }
}
