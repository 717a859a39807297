/*
 * Exercises the OLAPivotTable worksheet function end to end in the Excel host. A pivot built
 * through the sidebar's builder first shows the licence-limit message. The test then fills the
 * add-in's input cache with the slice, colours and table address the function would have cached,
 * and a recalculation paints the server's values onto the sheet in their colours. Dispose removes
 * those three cache entries, keyed by the workbook, the sheet and the function cell $B$8, before
 * the base class clears the sheet.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using global::Licensing;
using LorlaTra.Models;
using Microsoft.Office.Interop.Excel;
using PowerExcel.Builder;
using PowerExcel.Cache;
using PowerExcel.Model;
using Xunit;

namespace PowerExcel.Tests.Functions
{
    /// <summary>
    /// A pivot table built by the sidebar's pivot builder (through SliceProducer) in the Excel host, against the
    /// Torvevex server stand-in. Values: see TorvevexServerFixture.
    /// </summary>
    [Collection("Environment")]
    public sealed class PivotTableTests : HostSheetTest
    {
        public PivotTableTests()
        {
            // The connection is saved before any test body reads Demo, because Demo rereads the
            // configuration on every access.
            SaveDemoConnection(true);
        }

        public override void Dispose()
        {
            // The three cached entries for $B$8 go before base.Dispose, so the table cached here
            // does not carry over into another test in the same host.
            IInputCache cache = host.AddIn.GetInputCache();
            cache.RemoveTableValue(Book, sheet.Name, "$B$8");
            cache.RemoveTableFormatting(Book, sheet.Name, "$B$8");
            cache.RemoveTableAddressCache(Book, sheet.Name, "$B$8");
            base.Dispose();
        }

        /// <summary>
        /// The name of the workbook that holds the sheet; every input-cache key combines it with
        /// the sheet name and a function address.
        /// </summary>
        string Book { get { return (string)((dynamic)sheet.Parent).Name; } }

        /// <summary>What OLAPivotTable does past its licence check (no licence here): the slice read from the server, its
        /// values (row labels as text, unnamed zeros blank) and colours cached for onSheetCalculate under the function's cell.</summary>
        void CachePastTheLicenceCheck(string function, string start, Edge filters, Edge columns, Edge rows)
        {
            var request = new SliceRequest
            {
                DatabaseName = "Demo", CubeName = "Sales", FullyNestedRows = true, FullyNestedColumns = true,
                Pages = new SliceDimension { Dimensions = filters }, Columns = new SliceDimension { Dimensions = columns }, Rows = new SliceDimension { Dimensions = rows }
            };
            List<Row> slice = host.AddIn.GetOlationServiceURL(server.Url).GetSlice(request).Rows;
            var values = new object[slice.Count, slice[0].Count];
            var formats = new object[slice.Count, slice[0].Count];
            SliceOptions colours = new ConfigurationSettings().Configuration.SliceOptions;
            for (int r = 0; r < slice.Count; r++)
                for (int f = 0; f < slice[r].Count; f++)
                {
                    Field field = slice[r][f];
                    // The first rows.Count fields are row labels and get a leading apostrophe so
                    // Excel keeps them as text. A value field with no name whose value is 0
                    // becomes null, so its cell stays blank.
                    values[r, f] = f < rows.Count ? "'" + field.Value : string.IsNullOrEmpty(field.Name) && (double)field.Value == 0 ? null : field.Value;
                    // Aggregate fields take the configured aggregate colour and every other field
                    // takes the detail colour; the assertions later compare fonts against these
                    // same settings.
                    formats[r, f] = Color.FromArgb(field.Type == Field.FIELDTYPE.AGGREGATE ? colours.AggregateColor : colours.DetailColor);
                }
            // The table starts rows.Count columns left of the start cell, so the label column
            // lines up with it. With start $C$10 and one row dimension, the range begins at B10
            // and is sized by the slice's row count and its first row's field count.
            Range table = sheet.Range[start].Offset[0, -rows.Count].Resize[slice.Count, slice[0].Count];
            IInputCache cache = host.AddIn.GetInputCache();
            cache.SetTableValues(Book, sheet.Name, function, values);
            cache.SetTableFormatting(Book, sheet.Name, function, formats);
            cache.SetTableAddressCache(Book, sheet.Name, function, new TableAddressCache
            {
                FunctionAddress = function, StartCellAddress = start, TableRangeAddress = table.get_Address(),
                Parameters = new TableParameters(Demo, "Sales", filters, columns, rows, new TableParameters.TableOptions(false, false, false, false, true))
            });
        }

        /// <summary>The sidebar's pivot builder: Profit on the filter, 2016 and 2017 on the columns, North and South on the rows, from B2.</summary>
        OlaPivotTableSliceBuilder BuildPivot()
        {
            sheet.Range["B2"].Select();
            var builder = new OlaPivotTableSliceBuilder { FormatCells = true };
            builder.Connection = Demo;
            builder.WindowsAuthentication = true;
            builder.Cube = "Sales";
            builder.FilterDimensions = new Edge { Dimension("Measures", "Profit") };
            builder.ColumnDimensions = new Edge { Dimension("Time", "2016", "2017") };
            builder.RowDimensions = new Edge { Dimension("Region", "North", "South") };
            builder.InitializeConfiguration();
            new SliceProducer().Render(builder);
            return builder;
        }

        [Fact]
        public void PivotTableIsHeldToTheLicenceAndPastItRendersTheServersValuesInTheirColours()
        {
            OlaPivotTableSliceBuilder builder = BuildPivot();
            host.Application.Calculate();
            // The builder places the function in B8, its parameter headers in C2:F6 and the table
            // start at C10. The trailing False, False, False, False, True match the TableOptions
            // cached below.
            Assert.Equal("=OLAPivotTable($C$2,$C$3,$C$6:$F$6,$C$5:$F$5,$C$4:$F$4,$C$10,False,False,False,False,True)", sheet.Range["B8"].Formula);
            Assert.Equal("Request exceeds license limits", Shown("B8"));
            // Before the cache is filled, only the headers are drawn: a blank corner, the two
            // column members and the first row label, with empty value cells beside it.
            Assert.Equal("|2016|2017|North||", Shown("B9:D9") + "|" + Shown("B10:D10"));

            // The builder's own edges are passed, so the cached parameters match what the function
            // cell was built from.
            CachePastTheLicenceCheck("$B$8", "$C$10", builder.FilterDimensions, builder.ColumnDimensions, builder.RowDimensions);
            host.Application.Calculate();

            // After recalculation the cached values appear: for 2016 and 2017 under the Profit
            // filter, North shows 40 and 50 and South shows 30 and 35.
            Assert.Equal("|2016|2017|North|40|50|South|30|35", Shown("B9:D9") + "|" + Shown("B10:D10") + "|" + Shown("B11:D11"));
            SliceOptions colours = new ConfigurationSettings().Configuration.SliceOptions;
            // Excel returns a font colour as an OLE colour in a double, hence the conversion. B10
            // is a row label in the detail colour; the test expects the value in C10 in the
            // aggregate colour.
            Assert.Equal((double)ColorTranslator.ToOle(Color.FromArgb(colours.DetailColor)), sheet.Range["B10"].Font.Color);
            Assert.Equal((double)ColorTranslator.ToOle(Color.FromArgb(colours.AggregateColor)), sheet.Range["C10"].Font.Color);
        }

        [Fact]
        public void APivotTableWithoutItsHeadersIsAValueError()
        {
            sheet.Range["C2"].Value2 = "Demo";
            // Only the connection and the cube are given, with no header ranges for the function
            // to parse its edges from.
            host.Application.TypeIn(sheet.Range["B8"], "=OLAPivotTable(C2,\"Sales\")");

            Assert.Equal("#VALUE!", Shown("B8"));
        }

    }
}
