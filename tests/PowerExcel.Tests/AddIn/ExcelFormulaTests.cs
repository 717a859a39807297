/*
 * Checks how ExcelFormula splits a header formula into tokens: the function start, a quoted-sheet
 * range, argument separators, text and number operands, doubled quotes collapsed, and a closing
 * stop token. It also checks that text without a leading equals sign yields no tokens at all.
 */
using ExcelFormulaParser;
using Xunit;

namespace PowerExcel.Tests.AddIn
{
    public class ExcelFormulaTests
    {
        [Fact]
        public void AHeaderFormulaSplitsIntoTheTokensItsCallersIndex()
        {
            // Traced layout: 0 is the function start, 1 the range, 2/4/6/8/10 the separators,
            // 3/5/7/9/11 the operands, and 12 the function stop, which makes 13 tokens.
            var formula = new ExcelFormula("=OLATableMember('My Sheet'!$B$2,\"Sales\",\"Row\",1,\"Region\",\"North \"\"East\"\"\")");

            Assert.Equal(ExcelFormulaTokenType.Function, formula[0].Type);
            Assert.Equal("OLATableMember", formula[0].Value);
            Assert.Equal(ExcelFormulaTokenSubtype.Range, formula[1].Subtype);
            Assert.Equal("'My Sheet'!$B$2", formula[1].Value);
            // i takes 2, 4, 6, 8 and 10, the five commas between the six arguments.
            for (int i = 2; i <= 10; i += 2)
                Assert.Equal(ExcelFormulaTokenType.Argument, formula[i].Type);
            Assert.Equal(ExcelFormulaTokenSubtype.Text, formula[3].Subtype);
            Assert.Equal("Sales", formula[3].Value);
            Assert.Equal("Row", formula[5].Value);
            Assert.Equal(ExcelFormulaTokenSubtype.Number, formula[7].Subtype);
            Assert.Equal("1", formula[7].Value);
            Assert.Equal("Region", formula[9].Value);
            // The doubled quotes inside the literal come back as single quote characters in the
            // token value.
            Assert.Equal("North \"East\"", formula[11].Value);
            Assert.Equal(ExcelFormulaTokenSubtype.Stop, formula[12].Subtype);
            Assert.Equal(13, formula.Count);
        }

        [Fact]
        public void AValueThatIsNotAFormulaHasNoTokens()
        {
            // With no leading '=' the value is not treated as a formula, so the token collection
            // is empty.
            Assert.Empty(new ExcelFormula("OLAPivotTable"));
        }
    }
}
