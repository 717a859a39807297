/*
 * Splits a formula string into tokens in one left-to-right pass and appends them to the list it
 * is. Plain characters gather in a StringBuilder until a delimiter, whitespace or operator makes
 * Flush turn them into a logical, number or range operand. A stack of open Start tokens pairs each
 * closing bracket with its opener, so a Stop token takes the opener's type and a comma inside a
 * function becomes an Argument rather than a union operator. IsExponent and IsOperandExpected look
 * at the pending text or the last added token to decide how a + or - is read.
 */
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;

namespace ExcelFormulaParser
{
    ///////////////////////////////////////////////////////////
    // The tokens of a spreadsheet formula ("=NAME(arg, ...)"), in order and without whitespace:
    // a function is its Start token (Value = name), its operands and "," Argument tokens, and its Stop token.
    // Text operands come without their quotes; a reference or name is an operand of subtype Range.

    public class ExcelFormula : List<ExcelFormulaToken>
    {
        /// <summary>
        /// Matched case-insensitively at a '#' that starts a token; the first entry whose whole
        /// text matches there wins, and the token takes the entry's text, not the formula's.
        /// </summary>
        private static readonly string[] Errors = { "#NULL!", "#DIV/0!", "#VALUE!", "#REF!", "#NAME?", "#NUM!", "#N/A", "#GETTING_DATA" };

        public ExcelFormula(string formula)
        {
            // Null, empty, a lone '=' or text not starting with '=' leaves the list empty.
            if (string.IsNullOrEmpty(formula) || formula.Length < 2 || formula[0] != '=')
            {
                return;
            }

            // Start tokens of functions, arrays and parentheses not yet closed, innermost on top.
            Stack<ExcelFormulaToken> open = new Stack<ExcelFormulaToken>();
            StringBuilder token = new StringBuilder();
            // Index 1 skips the leading '='.
            int index = 1;

            while (index < formula.Length)
            {
                char c = formula[index];

                if (c == '"')
                {
                    // text: up to the closing quote, a doubled quote is one quote
                    Flush(token);
                    StringBuilder text = new StringBuilder();
                    index++;
                    // Stops at a quote not followed by another quote; a doubled quote appends one
                    // quote and skips two, so "a""b" gives a"b, and with no closing quote the text
                    // runs to the end.
                    while (index < formula.Length && !(formula[index] == '"' && (index + 1 >= formula.Length || formula[index + 1] != '"')))
                    {
                        text.Append(formula[index]);
                        index += (formula[index] == '"') ? 2 : 1;
                    }
                    Add(new ExcelFormulaToken(text.ToString(), ExcelFormulaTokenType.Operand, ExcelFormulaTokenSubtype.Text));
                    // Steps past the closing quote.
                    index++;
                }
                else if (c == '\'' || c == '[')
                {
                    // quoted sheet name or bracketed part of a reference: kept whole in the reference
                    char close = (c == '\'') ? '\'' : ']';
                    int end = formula.IndexOf(close, index + 1);
                    // A doubled apostrophe inside a quoted sheet name does not end it, so the
                    // search resumes after the pair.
                    while (close == '\'' && end >= 0 && end + 1 < formula.Length && formula[end + 1] == '\'')
                    {
                        end = formula.IndexOf(close, end + 2);
                    }
                    // An unclosed quote or bracket takes the rest of the formula.
                    end = (end < 0) ? formula.Length - 1 : end;
                    // The delimiters are kept, so 'My Sheet'!A1 stays one pending text and becomes
                    // a single Range operand when Flush runs.
                    token.Append(formula, index, end - index + 1);
                    index = end + 1;
                }
                else if (c == '#' && token.Length == 0)
                {
                    // With no list match a bare '#' is emitted and the index moves on by one.
                    string error = Errors.FirstOrDefault(e => string.Compare(formula, index, e, 0, e.Length, true, CultureInfo.InvariantCulture) == 0) ?? "#";
                    Add(new ExcelFormulaToken(error, ExcelFormulaTokenType.Operand, ExcelFormulaTokenSubtype.Error));
                    index += error.Length;
                }
                else if ((c == '+' || c == '-') && IsExponent(token))
                {
                    token.Append(c);
                    index++;
                }
                else if (char.IsWhiteSpace(c))
                {
                    Flush(token);
                    index++;
                }
                else if (c == '(' || c == '{')
                {
                    // '{' opens an ARRAY function; '(' after pending text makes that text the
                    // function name, e.g. SUM( gives Start "SUM", and a bare '(' opens a
                    // subexpression with an empty value.
                    ExcelFormulaToken start = (c == '{')
                        ? new ExcelFormulaToken("ARRAY", ExcelFormulaTokenType.Function, ExcelFormulaTokenSubtype.Start)
                        : (token.Length > 0)
                            ? new ExcelFormulaToken(token.ToString(), ExcelFormulaTokenType.Function, ExcelFormulaTokenSubtype.Start)
                            : new ExcelFormulaToken("", ExcelFormulaTokenType.Subexpression, ExcelFormulaTokenSubtype.Start);
                    token.Clear();
                    Add(start);
                    open.Push(start);
                    index++;
                }
                else if (c == ')' || c == '}')
                {
                    Flush(token);
                    // The Stop token copies the type of its opener, so the ')' of SUM( is a
                    // Function Stop; a closer with nothing open gets type Unknown.
                    ExcelFormulaTokenType type = (open.Count > 0) ? open.Pop().Type : ExcelFormulaTokenType.Unknown;
                    Add(new ExcelFormulaToken("", type, ExcelFormulaTokenSubtype.Stop));
                    index++;
                }
                else if (c == ',' || c == ';')
                {
                    Flush(token);
                    // Only directly inside a function is ',' or ';' an argument separator; at top
                    // level or inside a subexpression it is a union operator.
                    if (open.Count > 0 && open.Peek().Type == ExcelFormulaTokenType.Function)
                    {
                        Add(new ExcelFormulaToken(c.ToString(), ExcelFormulaTokenType.Argument));
                    }
                    else
                    {
                        Add(new ExcelFormulaToken(c.ToString(), ExcelFormulaTokenType.OperatorInfix, ExcelFormulaTokenSubtype.Union));
                    }
                    index++;
                }
                else if ("+-*/^&=<>%".IndexOf(c) >= 0)
                {
                    Flush(token);
                    string op = c.ToString();
                    // Reads <=, >= and <> as one operator.
                    if (index + 1 < formula.Length && (c == '<' || c == '>') && (formula[index + 1] == '=' || (c == '<' && formula[index + 1] == '>')))
                    {
                        op += formula[index + 1];
                    }

                    if (c == '%')
                    {
                        Add(new ExcelFormulaToken(op, ExcelFormulaTokenType.OperatorPostfix));
                    }
                    else if ((c == '+' || c == '-') && (Count == 0 || IsOperandExpected(this[Count - 1])))
                    {
                        Add(new ExcelFormulaToken(op, ExcelFormulaTokenType.OperatorPrefix));
                    }
                    else
                    {
                        // & concatenates, + - * / ^ are math, and = < > with their pairs are
                        // logical.
                        ExcelFormulaTokenSubtype subtype = (c == '&') ? ExcelFormulaTokenSubtype.Concatenation
                            : ("+-*/^".IndexOf(c) >= 0) ? ExcelFormulaTokenSubtype.Math : ExcelFormulaTokenSubtype.Logical;
                        Add(new ExcelFormulaToken(op, ExcelFormulaTokenType.OperatorInfix, subtype));
                    }
                    // Advances past both characters of a two-character operator.
                    index += op.Length;
                }
                else
                {
                    token.Append(c);
                    index++;
                }
            }

            // Text still pending at the end becomes the last operand.
            Flush(token);
        }

        /// <summary>
        /// TRUE or FALSE in any case is Logical, text that parses by invariant-culture float rules,
        /// such as 1.5E+3 or .5, is Number, and anything else, such as A1:B2 or a name, is Range;
        /// empty text adds nothing.
        /// </summary>
        private void Flush(StringBuilder token)
        {
            if (token.Length == 0)
            {
                return;
            }

            string value = token.ToString();
            double number;
            ExcelFormulaTokenSubtype subtype = (value.ToUpperInvariant() == "TRUE" || value.ToUpperInvariant() == "FALSE") ? ExcelFormulaTokenSubtype.Logical
                : double.TryParse(value, NumberStyles.Float, CultureInfo.InvariantCulture, out number) ? ExcelFormulaTokenSubtype.Number
                : ExcelFormulaTokenSubtype.Range;
            Add(new ExcelFormulaToken(value, ExcelFormulaTokenType.Operand, subtype));
            token.Clear();
        }

        /// <summary>
        /// True only for a parsable number followed by E or e, so "1E" qualifies but "A1E" does not
        /// because "A1" fails to parse; a lone "E" fails the length check.
        /// </summary>
        private static bool IsExponent(StringBuilder token)
        {
            // "1.5E" of "1.5E+3"
            string value = token.ToString();
            double number;
            return value.Length > 1 && (value[value.Length - 1] == 'E' || value[value.Length - 1] == 'e')
                && double.TryParse(value.Substring(0, value.Length - 1), NumberStyles.Float, CultureInfo.InvariantCulture, out number);
        }

        /// <summary>
        /// True after anything that leaves an operand still to come: a Start token of any type, an
        /// argument separator, or an infix or prefix operator, the union comma included.
        /// </summary>
        private static bool IsOperandExpected(ExcelFormulaToken previous)
        {
            return previous.Subtype == ExcelFormulaTokenSubtype.Start || previous.Type == ExcelFormulaTokenType.Argument
                || previous.Type == ExcelFormulaTokenType.OperatorInfix || previous.Type == ExcelFormulaTokenType.OperatorPrefix;
        }
    }
}
