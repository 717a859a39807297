/*
 * Fills and selects sheet ranges, clicks the cube, dimension and member buttons of the ribbon and
 * answers their dialogs through UiDriver. It then checks the formula, displayed text or data
 * validation left in the cell and, for New Cube, what the server holds. Connect must run first in
 * the insert and selector tests, because the OLA functions find their connection from the
 * OLADatabase cell. Messages are compared after their title, split off at the first ": ".
 */
using System.IO;
using System.Linq;
using LorlaTra.Services;
using Microsoft.Office.Interop.Excel;
using PowerExcel.Dialogs.Cube;
using PowerExcel.Dialogs.Dimension;
using PowerExcel.Dialogs.MemberDlgs;
using Xunit;

namespace PowerExcel.Tests.RibbonJobs
{
    /// <summary>New Cube and the (hidden) Insert and Selector buttons of the groups Cube, Dimension and Member.</summary>
    [Collection("Environment")]
    public sealed class CubeJobsTests : RibbonTest
    {
        void Fill(string topLeft, params object[][] rows)
        {
            // Element r, c goes to the cell r rows down and c columns right of topLeft, so
            // Fill("B3", …) with three values per row fills columns B to D from row 3.
            for (int r = 0; r < rows.Length; r++)
                for (int c = 0; c < rows[r].Length; c++)
                    sheet.Range[topLeft].Offset[r, c].Value2 = rows[r][c];
        }

        /// <summary>The sheet's connection cell: the OLA functions find their connection once an OLADatabase has calculated.</summary>
        void Connect() { host.Application.TypeIn(sheet.Range["C1"], "=OLADatabase(\"Demo\")"); }

        string Validation(string cell)
        {
            var validation = (ExcelValidation)sheet.Range[cell].Validation;
            // Joins the validation's input title and first formula, e.g. "Cube: Sales", so a
            // selector is checked in one assertion.
            return validation.InputTitle + ": " + validation.Formula1;
        }

        [Fact]
        public void NewCubeCreatesTheSelectedTableOnTheServer()
        {
            // the measure Units before the dimensions Store and Product
            Fill("B3", new object[] { "Units", "Store", "Product" }, new object[] { 10, "Oslo", "Apples" },
                new object[] { 20, "Bergen", "Pears" }, new object[] { 30, "Oslo", "Pears" }, new object[] { 40, "Bergen", "Apples" });
            // A header row plus four data rows; each row gives one Units value, so the server
            // reports 4 values added.
            sheet.Range["B3:D7"].Select();
            // The new cube takes the workbook's name without its extension.
            string name = Path.GetFileNameWithoutExtension(host.Application.ActiveWorkbook.Name);
            using (var ui = new UiDriver())
            {
                ui.When<NewCubeForm>(f => Press(f));
                Assert.False(Button("NewCube").Visible);   // the licence has no CreateCube: its handler, past the check
                Button("NewCube").PerformClick();

                // Splitting with a limit of 2 drops only the message box title and keeps any later
                // ": " in the text.
                Assert.Equal("Successfully created cube " + name + " and added 4 values.", ui.Messages.Single().Split(new[] { ": " }, 2, System.StringSplitOptions.None)[1]);
            }
            ITorvevexServices services = host.AddIn.GetOlationServiceURL(server.Url);
            Assert.Contains(name, services.GetCubes("Demo").Select(c => c.Name));
            // Members come out in the order they first appear in the rows: Oslo before Bergen,
            // Apples before Pears.
            Assert.Equal(new[] { "Oslo", "Bergen" }, services.GetMembers("Demo", "Store").Select(m => m.Name));
            Assert.Equal(new[] { "Apples", "Pears" }, services.GetMembers("Demo", "Product").Select(m => m.Name));
        }

        [Fact]
        public void NewCubeNeedsFourRowsUnderAHeaderRow()
        {
            Fill("B3", new object[] { "Store", "Units" }, new object[] { "Oslo", 10 }, new object[] { "Bergen", 20 }, new object[] { "Oslo", 30 });
            using (var ui = new UiDriver())
            {
                // B3:C5 is the header and two data rows, three rows in all, so the first click is
                // refused for size.
                sheet.Range["B3:C5"].Select();
                Button("NewCube").PerformClick();
                // C4:C7 has four rows, but its top cell holds the number 10, so the second click
                // is refused because the header is not text.
                sheet.Range["C4:C7"].Select();
                Button("NewCube").PerformClick();

                Assert.Equal(new[] { "You need to select at least 4 rows to create a cube.", "Your range must include a header. Each column header needs to be a string" },
                    ui.Messages.Select(m => m.Split(new[] { ": " }, 2, System.StringSplitOptions.None)[1]));
            }
        }

        [Fact]
        public void InsertAndSelectorCube()
        {
            // Types the OLADatabase formula into C1 so the OLA functions in the cells below can
            // find their connection.
            Connect();
            using (var ui = new UiDriver())
            {
                sheet.Range["A1"].Select();
                // The first press comes with no cube selected and is refused with the message
                // asserted below. That leaves the form open for the second press, made after Sales
                // is picked.
                ui.When<InsertCubeForm>(f => f.BeginInvoke((System.Action)(() => { Press(f); f.cubeListBox.SelectedItem = "Sales"; Press(f); })));
                Button("btnInsertCube").PerformClick();
                sheet.Range["A2"].Select();
                ui.When<SelectorCubeForm>(f => { f.cubeListBox.SetItemChecked(0, true); Press(f); });
                Button("btnSelectorCube").PerformClick();

                Assert.Equal("Insert Cube: No cube has been selected.", ui.Messages.Single());
                Assert.Equal("=OLACube(\"Demo\",\"Sales\")", sheet.Range["A1"].Formula);
                Assert.Equal("Sales", sheet.Range["A1"].Text);
                // Checking the first listed cube, Sales, puts a validation list on A2 titled
                // "Cube".
                Assert.Equal("Cube: Sales", Validation("A2"));
            }
        }

        [Fact]
        public void InsertAndSelectorDimension()
        {
            Connect();
            using (var ui = new UiDriver())
            {
                sheet.Range["A1"].Select();
                ui.When<InsertDimensionForm>(f => { f.dimensionListBox.SelectedItem = "Time"; Press(f); });
                Button("btnInsertDimension").PerformClick();
                sheet.Range["A2"].Select();
                // Items 0 and 1 are Region and Time, as the validation formula "Region,Time"
                // shows.
                ui.When<SelectorDimensionForm>(f => { f.dimensionListBox.SetItemChecked(0, true); f.dimensionListBox.SetItemChecked(1, true); Press(f); });
                Button("btnSelectorDimension").PerformClick();

                Assert.Equal("=OLADimension(\"Demo\",\"Time\")", sheet.Range["A1"].Formula);
                Assert.Equal("Time", sheet.Range["A1"].Text);
                Assert.Equal("Dimensions: Region,Time", Validation("A2"));
            }
        }

        [Fact]
        public void InsertAndSelectorMember()
        {
            Connect();
            using (var ui = new UiDriver())
            {
                sheet.Range["A1"].Select();
                ui.When<InsertMemberForm>(f => { f.dimensionComboBox.SelectedItem = "Region"; f.memberListBox.SelectedItem = "North"; Press(f); });
                Button("btnInsertMembers").PerformClick();
                sheet.Range["A2"].Select();
                ui.When<SelectorMemberForm>(f =>
                {
                    f.dimensionComboBox.SelectedItem = "Time";
                    // Checking every Time member yields the list "2016,2017".
                    for (int i = 0; i < f.memberListBox.Items.Count; i++) f.memberListBox.SetItemChecked(i, true);
                    Press(f);
                });
                Button("btnSelectorMember").PerformClick();

                Assert.Equal("=OLAMember(\"Demo\",\"Region\",\"North\")", sheet.Range["A1"].Formula);
                Assert.Equal("North", sheet.Range["A1"].Text);
                Assert.Equal("Members: 2016,2017", Validation("A2"));
            }
        }
    }
}
