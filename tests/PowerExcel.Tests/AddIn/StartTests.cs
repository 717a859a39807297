/*
 * Checks the add-in as the Excel host starts it. The started host comes from StartedHost and is
 * not built per test, while each test instance gets its own TempHome, disposed afterwards. The
 * tests cover the add-in's global registration and its ribbon, including which groups show after
 * the licence is refused. They also cover the per-workbook task panes and how selecting an
 * ordinary cell hides the sidebar. The Environment collection keeps these tests from running in
 * parallel with others in that collection.
 */
using System;
using System.Linq;
using ExcelHost;
using global::Licensing;
using Microsoft.Office.Core;
using Microsoft.Office.Interop.Excel;
using PowerExcel.Tests.Licensing;
using Xunit;

namespace PowerExcel.Tests.AddIn
{
    /// <summary>PowerExcel started by the Excel host as Excel starts it (once per process: the licence is refused, registration cancelled).</summary>
    [Collection("Environment")]
    public class StartTests : IDisposable
    {
        /// <summary>
        /// xUnit creates a new instance for each test and calls Dispose after it, so every test
        /// gets a fresh temporary home.
        /// </summary>
        readonly TempHome home = new TempHome();
        /// <summary>
        /// The start messages checked in the ribbon test come from StartedHost's static
        /// StartMessages, not from this instance.
        /// </summary>
        readonly Host host = StartedHost.Get();

        public void Dispose()
        {
            home.Dispose();
        }

        [Fact]
        public void TheAddInStartsWithItsRibbonAndItsServiceForTheWorksheetFunctions()
        {
            Assert.Same(host.AddIn, Globals.ThisAddIn);
            Assert.Same(host.Application, host.AddIn.Application);
            Assert.NotNull(host.AddIn.DialogCache);
            Assert.IsAssignableFrom<PowerExcel.Model.IComAddInContainer>(host.Application.COMAddIns.Item("PowerExcel").Object);
            // The worksheet-function service must be registered as an automation add-in of the
            // same Application the add-in holds.
            Assert.Contains(host.Functions, host.Application.AutomationAddIns);

            var ribbon = Assert.IsType<global::PowerExcel.Ribbon>(Assert.Single(host.Ribbons));
            Assert.Same(ribbon, Globals.Ribbons.Ribbon);
            Assert.Equal("PowerExcel", ribbon.Tabs.Single().Label);
            // the licence check ran against the licensing stand-in, was refused and said so; the licensed groups stay hidden
            Assert.Contains(StartedHost.StartMessages, m => m.Contains("GetLicense refused"));
            Assert.False(ribbon.group3.Visible);
            Assert.False(ribbon.group4.Visible);
            Assert.True(ribbon.group2.Visible);
        }

        [Fact]
        public void EachWorkbookGetsItsOwnSidebarWhenItIsActivated()
        {
            var first = (ExcelWorkbook)host.Application.Workbooks.Add(Type.Missing);
            var firstPane = host.AddIn.OlationTaskPane;
            var second = host.Application.Workbooks.Add(Type.Missing);
            var secondPane = host.AddIn.OlationTaskPane;
            // Reactivating the first workbook should bring back its own pane, not reuse the one
            // made for the second.
            first.Activate();

            Assert.Same(first, firstPane.Window);
            Assert.Same(second, secondPane.Window);
            // OlationTaskPane follows the active workbook: after first.Activate it returns the
            // pane made for the first workbook again.
            Assert.Same(firstPane, host.AddIn.OlationTaskPane);
            // New panes dock on the right at width 370 and start hidden until something shows
            // them.
            Assert.Equal(MsoCTPDockPosition.msoCTPDockPositionRight, firstPane.DockPosition);
            Assert.Equal(370, firstPane.Width);
            Assert.False(firstPane.Visible);
        }

        [Fact]
        public void SelectingACellOutsideASliceHidesTheSidebar()
        {
            host.Application.Workbooks.Add(Type.Missing);
            // NewTaskPane shows the pane, which is checked next so that the later hide is a real
            // change of state.
            host.AddIn.NewTaskPane();
            Assert.True(host.AddIn.OlationTaskPane.Visible);

            ((Worksheet)host.Application.ActiveSheet).Range["C3"].Select();

            // C3 on a new sheet lies outside any slice, so the selection change hides the pane.
            Assert.False(host.AddIn.OlationTaskPane.Visible);
        }
    }
}
