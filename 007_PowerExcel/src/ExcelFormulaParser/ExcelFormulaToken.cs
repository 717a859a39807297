/*
 * An immutable record of one token's text, type and subtype; the subtype defaults to Nothing,
 * which is what argument separators and prefix and postfix operators carry.
 */
namespace ExcelFormulaParser
{
    ///////////////////////////////////////////////////////////
    // One token of a spreadsheet formula

    public class ExcelFormulaToken
    {
        public ExcelFormulaToken(string value, ExcelFormulaTokenType type, ExcelFormulaTokenSubtype subtype = ExcelFormulaTokenSubtype.Nothing)
        {
            Value = value;
            Type = type;
            Subtype = subtype;
        }

        public string Value { get; private set; }
        public ExcelFormulaTokenType Type { get; private set; }
        public ExcelFormulaTokenSubtype Subtype { get; private set; }
    }
}
