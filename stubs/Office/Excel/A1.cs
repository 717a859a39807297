// Stand-in for Excel's A1 references (part of the in-memory Excel behind Microsoft.Office.Interop.Excel): reading and
// writing addresses such as A1, $B$2:C5, 3:5, A:B and Sheet1!A1, and moving the references inside formula text.
using System;
using System.Globalization;
using System.Text;
using System.Text.RegularExpressions;

namespace Microsoft.Office.Interop.Excel
{
    /// <summary>
    /// Rect is a block of cells whose corners are reordered so that R1 ≤ R2 and C1 ≤ C2, and A1
    /// converts between Rects and A1 text such as A1, $B$2:C5, 3:5 or A:B. MoveReferences rewrites
    /// each cell reference in formula text through a mover the caller supplies, and MoveRows gives
    /// that mover the shift for inserted or deleted rows.
    /// </summary>
    internal struct Rect
    {
        public int R1, C1, R2, C2;

        public Rect(int r1, int c1, int r2, int c2)
        {
            R1 = Math.Min(r1, r2);
            C1 = Math.Min(c1, c2);
            R2 = Math.Max(r1, r2);
            C2 = Math.Max(c1, c2);
        }

        public int Rows { get { return R2 - R1 + 1; } }

        public int Columns { get { return C2 - C1 + 1; } }

        public bool Contains(int r, int c)
        {
            return r >= R1 && r <= R2 && c >= C1 && c <= C2;
        }

        public bool IsValid
        {
            get { return R1 >= 1 && C1 >= 1 && R2 <= A1.MaxRow && C2 <= A1.MaxColumn; }
        }

        public static Rect Union(Rect a, Rect b)
        {
            return new Rect(Math.Min(a.R1, b.R1), Math.Min(a.C1, b.C1), Math.Max(a.R2, b.R2), Math.Max(a.C2, b.C2));
        }
    }

    internal static class A1
    {
        public const int MaxRow = 1048576;
        public const int MaxColumn = 16384;

        private static readonly Regex CellRx = new Regex(@"^\$?([A-Za-z]{1,3})\$?([0-9]+)$");
        private static readonly Regex RowsRx = new Regex(@"^\$?([0-9]+)$");
        private static readonly Regex ColumnsRx = new Regex(@"^\$?([A-Za-z]{1,3})$");

        // A reference inside formula text: [sheet!]cell[:cell], not part of a longer name, not a function name.
        private static readonly Regex ReferenceRx = new Regex(
            @"(?<![A-Za-z0-9_.$])((?:'(?:[^']|'')+'|[A-Za-z_][A-Za-z0-9_.]*)!)?(\$?)([A-Za-z]{1,3})(\$?)([0-9]+)(?::(\$?)([A-Za-z]{1,3})(\$?)([0-9]+))?(?![A-Za-z0-9_.(!])");

        public static string ColumnName(int column)
        {
            var name = new StringBuilder();
            for (int c = column; c > 0; c = (c - 1) / 26)
            {
                name.Insert(0, (char)('A' + (c - 1) % 26));
            }
            return name.ToString();
        }

        public static int ColumnNumber(string letters)
        {
            int column = 0;
            foreach (char ch in letters.ToUpperInvariant())
            {
                column = column * 26 + (ch - 'A' + 1);
            }
            return column;
        }

        public static string Format(Rect r, bool rowAbsolute, bool columnAbsolute)
        {
            string rd = rowAbsolute ? "$" : "", cd = columnAbsolute ? "$" : "";
            if (r.C1 == 1 && r.C2 == MaxColumn)
            {
                return rd + r.R1 + ":" + rd + r.R2;
            }
            if (r.R1 == 1 && r.R2 == MaxRow)
            {
                return cd + ColumnName(r.C1) + ":" + cd + ColumnName(r.C2);
            }
            string first = cd + ColumnName(r.C1) + rd + r.R1;
            if (r.R1 == r.R2 && r.C1 == r.C2)
            {
                return first;
            }
            return first + ":" + cd + ColumnName(r.C2) + rd + r.R2;
        }

        /// <summary>Splits "Sheet1!A1" or "'My sheet'!A1" into its sheet name (null when there is none) and address.</summary>
        public static void SplitSheet(string text, out string sheet, out string address)
        {
            sheet = null;
            address = text.Trim();
            int bang = address.LastIndexOf('!');
            if (bang > 0)
            {
                sheet = address.Substring(0, bang);
                address = address.Substring(bang + 1);
                if (sheet.StartsWith("'") && sheet.EndsWith("'") && sheet.Length >= 2)
                {
                    sheet = sheet.Substring(1, sheet.Length - 2).Replace("''", "'");
                }
            }
        }

        /// <summary>Reads an A1 address without a sheet: A1, $A$1:B2, 3:5, A:B.</summary>
        public static bool TryParse(string address, out Rect rect)
        {
            rect = default(Rect);
            string[] parts = address.Trim().Split(':');
            if (parts.Length == 1)
            {
                int r, c;
                if (!TryCell(parts[0], out r, out c)) return false;
                rect = new Rect(r, c, r, c);
            }
            else if (parts.Length == 2)
            {
                int r1, c1, r2, c2;
                Match m1, m2;
                if (TryCell(parts[0], out r1, out c1) && TryCell(parts[1], out r2, out c2))
                {
                    rect = new Rect(r1, c1, r2, c2);
                }
                else if ((m1 = RowsRx.Match(parts[0].Trim())).Success && (m2 = RowsRx.Match(parts[1].Trim())).Success)
                {
                    rect = new Rect(int.Parse(m1.Groups[1].Value), 1, int.Parse(m2.Groups[1].Value), MaxColumn);
                }
                else if ((m1 = ColumnsRx.Match(parts[0].Trim())).Success && (m2 = ColumnsRx.Match(parts[1].Trim())).Success)
                {
                    rect = new Rect(1, ColumnNumber(m1.Groups[1].Value), MaxRow, ColumnNumber(m2.Groups[1].Value));
                }
                else
                {
                    return false;
                }
            }
            else
            {
                return false;
            }
            return rect.IsValid;
        }

        private static bool TryCell(string text, out int row, out int column)
        {
            row = column = 0;
            Match m = CellRx.Match(text.Trim());
            if (!m.Success) return false;
            column = ColumnNumber(m.Groups[1].Value);
            return int.TryParse(m.Groups[2].Value, NumberStyles.None, CultureInfo.InvariantCulture, out row) && row >= 1 && row <= MaxRow && column <= MaxColumn;
        }

        /// <summary>
        /// Rewrites every cell reference of a formula (outside its string literals). The mover gets the sheet name the
        /// reference names (null when unqualified) and the two corners, and moves them in place; false makes it #REF!.
        /// </summary>
        public delegate bool ReferenceMover(string sheet, ref int r1, ref int c1, bool r1Absolute, bool c1Absolute, ref int r2, ref int c2, bool r2Absolute, bool c2Absolute);

        /// <summary>
        /// Only cell references (A1 or A1:B2, with or without a sheet) are matched and moved here.
        /// Whole-row references (3:5) and whole-column references (A:B) inside a formula stay as
        /// they are, unlike Excel, which also moves them when rows or columns are inserted or
        /// deleted.
        /// </summary>
        public static string MoveReferences(string formula, ReferenceMover mover)
        {
            // hide the string literals, so that nothing inside them is taken for a reference
            char[] masked = formula.ToCharArray();
            bool inString = false;
            for (int i = 0; i < masked.Length; i++)
            {
                if (masked[i] == '"') inString = !inString;
                else if (inString) masked[i] = '\u0001';
            }

            var result = new StringBuilder();
            int last = 0;
            foreach (Match m in ReferenceRx.Matches(new string(masked)))
            {
                int c1 = ColumnNumber(m.Groups[3].Value), r1 = int.Parse(m.Groups[5].Value);
                bool isRange = m.Groups[9].Success;
                int c2 = isRange ? ColumnNumber(m.Groups[7].Value) : c1, r2 = isRange ? int.Parse(m.Groups[9].Value) : r1;
                if (c1 > MaxColumn || c2 > MaxColumn || r1 > MaxRow || r2 > MaxRow) continue;

                string sheetPrefix = m.Groups[1].Value;
                string sheet = null;
                if (sheetPrefix.Length > 0)
                {
                    string ignored;
                    SplitSheet(sheetPrefix + "A1", out sheet, out ignored);
                }

                bool r1Abs = m.Groups[4].Value == "$", c1Abs = m.Groups[2].Value == "$";
                bool r2Abs = isRange ? m.Groups[8].Value == "$" : r1Abs, c2Abs = isRange ? m.Groups[6].Value == "$" : c1Abs;
                result.Append(formula, last, m.Index - last);
                if (mover(sheet, ref r1, ref c1, r1Abs, c1Abs, ref r2, ref c2, r2Abs, c2Abs) &&
                    r1 >= 1 && c1 >= 1 && r2 >= 1 && c2 >= 1 && r1 <= MaxRow && r2 <= MaxRow && c1 <= MaxColumn && c2 <= MaxColumn)
                {
                    result.Append(sheetPrefix)
                        .Append(c1Abs ? "$" : "").Append(ColumnName(c1)).Append(r1Abs ? "$" : "").Append(r1);
                    if (isRange)
                    {
                        result.Append(':').Append(c2Abs ? "$" : "").Append(ColumnName(c2)).Append(r2Abs ? "$" : "").Append(r2);
                    }
                }
                else
                {
                    result.Append(sheetPrefix).Append("#REF!");
                }
                last = m.Index + m.Length;
            }
            result.Append(formula, last, formula.Length - last);
            return result.ToString();
        }

        /// <summary>Moves rows r1..r2 for rows inserted (count &gt; 0) or deleted (count &lt; 0) at row start; false when all are deleted.</summary>
        public static bool MoveRows(ref int r1, ref int r2, int start, int count)
        {
            if (count > 0)
            {
                if (r1 >= start) r1 += count;
                if (r2 >= start) r2 += count;
                return true;
            }
            int n = -count, end = start + n - 1;
            int newR1 = r1 < start ? r1 : (r1 > end ? r1 - n : start);
            int newR2 = r2 < start ? r2 : (r2 > end ? r2 - n : start - 1);
            r1 = newR1;
            r2 = newR2;
            return newR2 >= newR1;
        }
    }
}
