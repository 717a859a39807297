/*
 * Defines two enums for classifying spreadsheet formula tokens: a coarse kind (operand, function,
 * subexpression, argument, prefix/infix/postfix operator, whitespace) and a finer subtype (start
 * and stop markers, literal types, range, and operator families).
 */
namespace ExcelFormulaParser
{

    ///////////////////////////////////////////////////////////
    // Kinds of tokens found in a spreadsheet formula

    public enum ExcelFormulaTokenType
    {
        /// <summary>
        /// Both enums use zero for their empty value (Noop, Nothing), which is also what an
        /// uninitialized field of either type holds.
        /// </summary>
        Noop = 0,
        Operand = 1,
        Function = 2,
        Subexpression = 3,
        Argument = 4,
        OperatorPrefix = 5,
        OperatorInfix = 6,
        OperatorPostfix = 7,
        Whitespace = 8,
        Unknown = 9
    }

    ///////////////////////////////////////////////////////////
    // Finer grained kinds of formula tokens

    public enum ExcelFormulaTokenSubtype
    {
        Nothing = 0,
        Start = 1,
        Stop = 2,
        Text = 3,
        Number = 4,
        Logical = 5,
        Error = 6,
        Range = 7,
        Math = 8,
        Concatenation = 9,
        Intersection = 10,
        Union = 11
    }
}
