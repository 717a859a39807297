/*
 * Checks the hidden Push to DRDC handler. Outside a slice it only says where to click. Inside a
 * read-write slice, built as the sidebar builds it, its dialog is filled with an unreachable SQL
 * Server and the failure message is asserted. Table addresses that the slice put in the add-in's
 * input cache are removed afterwards.
 */
using System.Linq;
using LorlaTra.Models;
using Microsoft.Office.Interop.Excel;
using PowerExcel.Builder;
using PowerExcel.Dialogs.Slice;
using Xunit;

namespace PowerExcel.Tests.RibbonJobs
{
    /// <summary>Push to DRDC (hidden: the licence has no SliceToDRDC), its handler as the ribbon runs it.</summary>
    [Collection("Environment")]
    public sealed class PushToDRDCTests : RibbonTest
    {
        [Fact]
        public void PushOutsideASliceSaysWhereToClick()
        {
            using (var ui = new UiDriver())
            {
                // Z99 lies outside any slice on the fresh sheet.
                sheet.Range["Z99"].Select();
                Button("DRDC").PerformClick();

                Assert.False(Button("DRDC").Visible);
                Assert.Equal("Push to DRDC: You must click in a cell that is part of a slice for PowerExcel to know what to push.", ui.Messages.Single());
            }
        }

        /// <summary>A read-write slice built as the sidebar builds it: Region North on the filter, Time 2016 on the columns, Sales and Cost on the rows, from B2.</summary>
        void BuildReadWriteSlice()
        {
            sheet.Range["B2"].Select();
            var builder = new OlaReadWriteSliceBuilder();
            builder.Connection = Demo;
            builder.Cube = "Sales";
            builder.FilterDimensions = new Edge { Dimension("Region", "North") };
            builder.ColumnDimensions = new Edge { Dimension("Time", "2016") };
            builder.RowDimensions = new Edge { Dimension("Measures", "Sales", "Cost") };
            builder.InitializeConfiguration();
            new SliceProducer().Render(builder);
            // Without this, formulas written by later steps would not calculate.
            host.Application.Calculation = XlCalculation.xlCalculationAutomatic;  // the builder leaves it manual
        }

        [Fact]
        public void PushFromASliceRunsToTheSqlServerConnectionAndShowsWhatFailed()
        {
            BuildReadWriteSlice();
            // The workbook's name, used below to find the cache entries that belong to this book.
            string book = (string)((dynamic)sheet.Parent).Name;
            try
            {
                using (var ui = new UiDriver())
                {
                    ui.When<PushToDRDCForm>(f =>
                    {
                        // The comma form gives host and port, here port 1, so the write to SQL
                        // Server fails.
                        Enter(f, "serverTextBox", "127.0.0.1,1");  // no SQL Server here
                        Enter(f, "databaseTextBox", "DRDC");
                        Enter(f, "userNameTextBox", "sa");
                        Enter(f, "passwordTextBox", "secret");
                        Press(f);
                    });
                    // C10 lies within the slice rendered from B2, so the handler gets as far as
                    // its dialog.
                    sheet.Range["C10"].Select();
                    Button("DRDC").PerformClick();

                    Assert.StartsWith("Push to DRDC: The slice could not be written to SQL Server. ", ui.Messages.Single());
                }
            }
            finally
            {
                // The add-in and its input cache outlive the test, so entries keyed to this
                // workbook are removed. ToList copies the keys first, so removing entries does not
                // change the collection being enumerated.
                foreach (string key in host.AddIn.GetInputCache().GetAllTableAddressCache().Keys.ToList())
                {
                    string file = null, sheetName = null, cell = null;
                    if (Utilities.Utils.RetrieveFunctionReference(key, ref file, ref sheetName, ref cell) && file == book)
                        host.AddIn.GetInputCache().RemoveTableAddressCache(file, sheetName, cell);
                }
            }
        }
    }
}
