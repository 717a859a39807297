/*
 * Types the OLA worksheet functions into cells of the Excel host and checks the text each cell
 * shows after a full recalculation against the test server. Most tests first put OLAConnection in
 * A1 with a fourth argument TRUE and pass A1 to the later functions. The login test leaves that
 * argument out and answers the login dialog through UiDriver. Errors are checked as Excel's own
 * #NAME? and #VALUE! texts. The data-table tests build their table through the sidebar's builder
 * and SliceProducer, then inspect the Power Query and list object it leaves on the sheet.
 */
using System.Linq;
using LorlaTra.Models;
using LorlaTra.Services;
using Microsoft.Office.Interop.Excel;
using PowerExcel.Builder;
using Xunit;

namespace PowerExcel.Tests.Functions
{
    /// <summary>
    /// The OLA... worksheet functions typed into the Excel host, calculated (F9) against the Torvevex server stand-in;
    /// the connection is made by OLAConnection in A1, as a user makes it. Values: see TorvevexServerFixture.
    /// </summary>
    [Collection("Environment")]
    public sealed class WorksheetFunctionTests : HostSheetTest
    {
        void Put(string cell, string text) { host.Application.TypeIn(sheet.Range[cell], text); }

        /// <summary>
        /// An array formula spreads one function's results across the given cells; the header
        /// functions fill four cells this way.
        /// </summary>
        void PutArray(string cells, string formula) { sheet.Range[cells].FormulaArray = formula; }

        /// <summary>
        /// Calculate recalculates every open workbook; the cells' displayed text is read
        /// afterwards.
        /// </summary>
        string F9(string cells) { host.Application.Calculate(); return Shown(cells); }

        /// <summary>
        /// With TRUE as the fourth argument, the tests expect OLACurrentUser to return alice,
        /// whereas the login test without it logs in as bob.
        /// </summary>
        void Connect() { Put("A1", "=OLAConnection(\"Demo\",\"" + server.Url + "\",\"Demo\",TRUE)"); }

        [Fact]
        public void OLAConnectionSavesTheConnectionAndLogsInThroughTheLoginDialog()
        {
            using (var ui = new UiDriver())
            {
                // Answers the login form with bob's name and password whenever it opens during the
                // calculation below.
                ui.When<LoginForm>(f => UiDriver.LogIn(f, "bob", "bob123"));
                Put("A1", "=OLAConnection(\"Demo\",\"" + server.Url + "\",\"Demo\")");
                Put("A2", "=OLADatabase(A1)");
                Put("A3", "=OLACurrentUser(A1)");

                Assert.Equal("Demo|Demo|bob", F9("A1:A3"));
                // OLAConnection also saved the connection, so the configuration's Demo now points
                // at this server.
                Assert.Equal(server.Url, Demo.Url);
            }
        }

        [Fact]
        public void AnUnknownConnectionIsANameError()
        {
            Connect();
            Put("A2", "=OLADatabase(\"Nowhere\")");

            // A1 still calculates; only the function that names an unknown connection fails.
            Assert.Equal("Demo|#NAME?", F9("A1:A2"));
        }

        [Fact]
        public void MetadataFunctionsShowTheServersNames()
        {
            Connect();
            // The names are given in lower case, and the expected text shows the server's own
            // casing, e.g. "sales" shows as Sales and "north" as North.
            Put("A2", "=OLACube(A1,\"sales\")");
            Put("A3", "=OLACubeDimension(A1,A2,\"time\")");
            Put("A4", "=OLADimension(A1,\"region\")");
            Put("A5", "=OLACubeMember(A1,A2,\"Region\",\"north\")");
            Put("A6", "=OLAMember(A1,\"Measures\",\"profit\")");
            Put("A7", "=OLACurrentUser(A1)");

            Assert.Equal("Demo|Sales|Time|Region|North|Profit|alice", F9("A1:A7"));
        }

        [Fact]
        public void AnUnknownCubeOrMemberIsANameError()
        {
            Connect();
            Put("A2", "=OLACube(A1,\"Nothing\")");
            Put("A3", "=OLAMember(A1,\"Region\",\"West\")");

            Assert.Equal("#NAME?|#NAME?", F9("A2:A3"));
        }

        [Fact]
        public void TableHeaderFunctionsFillTheirFourCells()
        {
            Connect();
            Put("G2", "north,south");
            // A JSON subset list of the shape ConvertToJson writes, here one unique subset that
            // holds Profit.
            Put("G3", "[{\"dimensionname\":\"Measures\",\"type\":\"UNIQUE\",\"members\":[{\"name\":\"Profit\"}]}]");
            Put("G4", "Sales,Cost");
            // Each header function fills four cells: the edge (with its position appended when
            // nonzero, as in Row1), the dimension, the subset kind, and the members or range.
            PutArray("B1:E1", "=OLATableMember(A1,\"Sales\",\"Row\",0,\"Region\",\"east\")");
            PutArray("B2:E2", "=OLATableMembers(A1,\"Sales\",\"Row\",1,\"Region\",G2)");
            PutArray("B3:E3", "=OLAQueryMember(A1,\"Sales\",\"Filter\",0,\"Measures\",G3)");
            PutArray("B4:E4", "=OLATableRange(A1,\"Sales\",\"Column\",0,\"Time\",H1:H2)");
            Put("A5", "=OLACalculation(A1,\"Measures\",G4)");
            // A named subset in JSON; for it the test expects Row and Region with an empty third
            // cell.
            Put("G5", "[{\"dimensionname\":\"Region\",\"type\":\"NAMED\",\"name\":\"Main Regions\"}]");
            PutArray("B5:E5", "=OLAQueryMember(A1,\"Sales\",\"Row\",0,\"Region\",G5)");
            // The empty entry between the commas does not appear in the result, which is expected
            // to equal A5.
            Put("G6", "Sales, , Cost");
            Put("A6", "=OLACalculation(A1,\"Measures\",G6)");

            host.Application.Calculate();
            Assert.Equal("Row|Region|Members|East", Shown("B1:E1"));
            // The members from G2 are joined with " , " and shown in the server's casing.
            Assert.Equal("Row1|Region|Members|North , South", Shown("B2:E2"));
            Assert.Equal("Filter|Measures|Profit", Shown("B3:D3"));
            Assert.Equal("Column|Time|Range|$H$1:$H$2", Shown("B4:E4"));
            // The measures listed in G4 become one calculation subset joined with a plus sign.
            Assert.Equal("Calculation(Sales+Cost)", Shown("A5"));
            Assert.Equal("Row|Region|", Shown("B5:D5"));
            Assert.Equal("Calculation(Sales+Cost)", Shown("A6"));
        }

        [Fact]
        public void AnUnknownHeaderMemberIsANameError()
        {
            Connect();
            PutArray("B1:E1", "=OLATableMember(A1,\"Sales\",\"Row\",0,\"Region\",\"West\")");

            // The edge, dimension and kind still show; only the members cell holds the error.
            Assert.Equal("Row|Region|Members|#NAME?", F9("B1:E1"));
        }

        [Fact]
        public void CellFunctionsReadWriteAndWriteBackTypedValues()
        {
            Connect();
            // OLAWrite writes 25 to East, 2017, Sales, and the test expects the Profit read in A3
            // to show 25 after the same calculation.
            Put("A2", "=OLAWrite(A1,\"Sales\",\"East\",\"2017\",\"Sales\",25)");
            Put("A3", "=OLARead(A1,\"Sales\",\"East\",\"2017\",\"Profit\")");
            Put("B1", "=OLAReadWrite(A1,\"Sales\",\"South\",\"2016\",\"Sales\")");
            Put("B2", "=OLAReadWrite(A1,\"Sales\",\"South\",\"2016\",\"Profit\")");
            Assert.Equal("25|25|80|30", F9("A2:A3") + "|" + Shown("B1:B2"));

            // The cell is selected before a value is typed over it, as a user would do.
            sheet.Range["B1"].Select();
            // Typing a number over an OLAReadWrite cell keeps its formula and writes the number
            // back: Sales for South in 2016 goes from 80 to 95, and the Profit beside it from 30
            // to 45.
            Put("B1", "95");

            Assert.Equal("=OLAReadWrite(A1,\"Sales\",\"South\",\"2016\",\"Sales\")", sheet.Range["B1"].Formula);
            Assert.Equal("95|45", F9("B1:B2"));
        }

        [Fact]
        public void AMemberWhoseNameHoldsACommaIsReadAndWrittenBackAsThatMember()
        {
            // A second client logs in as bob and renames East to "East, Coast" before the sheet
            // connects, so the member name holds a comma.
            var other = new TorvevexServices(server.Url);
            other.LoginOAuth("Acme", "Demo", "bob", "bob123", "password", "PowerExcel");
            other.UpdateMember("Demo", "Region", "East", "East, Coast", null, null);
            Connect();
            Put("A2", "=OLARead(A1,\"Sales\",\"East, Coast\",\"2016\",\"Sales\")");
            Put("B1", "=OLAReadWrite(A1,\"Sales\",\"East, Coast\",\"2016\",\"Cost\")");
            // The renamed member is read as a single member: 40 for Sales and 30 for Cost in 2016.
            Assert.Equal("40|30", F9("A2") + "|" + Shown("B1"));

            // a value typed over the read-write cell is written to that member
            sheet.Range["B1"].Select();
            Put("B1", "35");
            Assert.StartsWith("=OLAReadWrite(", (string)sheet.Range["B1"].Formula);
            // The value 35 typed over the cell is written to "East, Coast" and read back by the
            // same formula.
            Assert.Equal("35", F9("B1"));
        }

        [Fact]
        public void ReadingAnUnknownCubeIsAValueError()
        {
            Connect();
            Put("A2", "=OLARead(A1,\"Nothing\",\"East\",\"2017\",\"Profit\")");

            // An unknown cube in a read is #VALUE!, whereas an unknown cube in OLACube is #NAME?.
            Assert.Equal("#VALUE!", F9("A2"));
        }

        /// <summary>Builds a data table (Power Query) at C10 on a Windows login to Demo, filtered on Profit.</summary>
        void RenderDataTable(string cube, EdgeDimension column, EdgeDimension row)
        {
            // The selected cell is where the builder puts its output; the test below finds the
            // connection and cube in D10:D11, headers in D12:G14 and the function in C16.
            sheet.Range["C10"].Select();
            var builder = new OlaDataTableSliceBuilder();
            builder.Connection = Demo;
            builder.WindowsAuthentication = true;
            builder.Cube = cube;
            builder.FilterDimensions = new Edge { Dimension("Measures", "Profit") };
            builder.ColumnDimensions = new Edge { column };
            builder.RowDimensions = new Edge { row };
            builder.InitializeConfiguration();
            new SliceProducer().Render(builder);
        }

        [Fact]
        public void TablesPowerQueryAndPivotTable()
        {
            Connect();
            RenderDataTable("Sales", Dimension("Time", "2016", "2017"), Dimension("Region", "North", "South"));

            var query = ((dynamic)sheet.Parent).Queries.Item(1);
            // The query's M formula asks the server's slice endpoint for the Demo database and the
            // Sales cube.
            Assert.Contains(server.Url + "/databases/Demo/cubes/Sales/slice", (string)query.Formula);
            Assert.DoesNotContain("Authorization", (string)query.Formula);  // a Windows login's query holds no token
            ListObject table = ((System.Collections.IEnumerable)((dynamic)sheet).ListObjects).Cast<ListObject>().Single();
            // The list object reads every row of that query, referring to it by name.
            Assert.Equal("Select * from [" + query.Name + "]", (string)table.QueryTable.CommandText);
            // The row, column and filter header ranges are passed in that order (rows 14, 13 and
            // 12), with the list object's name as the last argument.
            Assert.Equal("=OLAPowerQuery($D$10,$D$11,$D$14:$G$14,$D$13:$G$13,$D$12:$G$12," + table.DisplayName + ")", sheet.Range["C16"].Formula);
            Assert.Equal("OLAPowerQuery", F9("C16"));
            Assert.Equal("Filter|Measures|Profit|Row|Region|Members(North;South)", Shown("D12:F12") + "|" + Shown("D14:F14"));

            // a pivot table parses its headers against the server, then its licence check (no licence here) stops it
            Put("J2", "North,South");
            PutArray("J3:M3", "=OLATableMember(D10,D11,\"Filter\",0,\"Measures\",\"Profit\")");
            PutArray("J4:M4", "=OLATableSubset(D10,D11,\"Column\",0,\"Time\",\"ALL\")");
            PutArray("J5:M5", "=OLATableMembers(D10,D11,\"Row\",0,\"Region\",J2)");
            Put("J7", "=OLAPivotTable(D10,D11,J5:M5,J4:M4,J3:M3,K9,FALSE,FALSE,FALSE)");
            // The message fills J7, and K9, the table's start cell, stays empty.
            Assert.Equal("Request exceeds license limits|", F9("J7") + "|" + Shown("K9"));
        }

        [Fact]
        public void APowerQueryOnACubeGivenByACellAsksForThatCellsCube()
        {
            Connect();
            Put("H1", "Sales");
            // Passing "$H$1" as the cube makes the query use the cube name written in that cell.
            RenderDataTable("$H$1", Dimension("Time", "2016"), Dimension("Region", "North"));

            Assert.Contains(server.Url + "/databases/Demo/cubes/Sales/slice", (string)((dynamic)sheet.Parent).Queries.Item(1).Formula);
        }

        [Fact]
        public void APowerQueryTakesAFilterFromARangeHeader()
        {
            Connect();
            Put("H1", "Profit");
            PutArray("B1:E1", "=OLATableMember(A1,\"Sales\",\"Row\",0,\"Region\",\"North\")");
            PutArray("B2:E2", "=OLATableMember(A1,\"Sales\",\"Column\",0,\"Time\",\"2016\")");
            // A range header that points at H1, whose text Profit becomes the filter's only
            // member.
            PutArray("B3:E3", "=OLATableRange(A1,\"Sales\",\"Filter\",0,\"Measures\",H1)");
            Put("A5", "=OLAPowerQuery(A1,\"Sales\",B1:E1,B2:E2,B3:E3,H10)");

            Assert.Equal("OLAPowerQuery", F9("A5"));
            // The cached table parameters are looked up by the key built from the workbook, the
            // sheet and the function's address.
            var table = host.AddIn.GetInputCache().GetAllTableAddressCache()[Utilities.Utils.GenerateFunctionReferenceKey((string)((dynamic)sheet.Parent).Name, sheet.Name, "$A$5")];
            Assert.Equal("Profit", table.Parameters.Filters.Single().Subsets.Single().Members.Single().Name);
        }

        [Fact]
        public void ATableOfAnUnknownConnectionIsAValueError()
        {
            Connect();
            // An unknown connection in a table function gives #VALUE!, where the metadata
            // functions give #NAME?.
            Put("A2", "=OLAPowerQuery(\"Nowhere\",\"Sales\",B1:E1,B2:E2,B3:E3,H1)");

            Assert.Equal("#VALUE!", F9("A2"));
        }
    }
}
