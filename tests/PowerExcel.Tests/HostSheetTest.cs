using System;
using System.Linq;
using ExcelHost;
using LorlaTra.Models;
using Microsoft.Office.Interop.Excel;

namespace PowerExcel.Tests
{
    /// <summary>
    /// PowerExcel in the Excel host (started once, see StartedHost), a fresh workbook, the Torvevex server stand-in and
    /// a temporary home for the configuration. The sheet is emptied and calculation set back to automatic afterwards.
    /// </summary>
    public abstract class HostSheetTest : IDisposable
    {
        protected readonly TempHome home = new TempHome();
        protected readonly TorvevexServerFixture server = TorvevexServerFixture.Start();
        protected readonly Host host = StartedHost.Get();
        protected readonly Worksheet sheet;

        protected HostSheetTest()
        {
            // Adding a workbook makes it the active one, so ActiveSheet below is the new
            // workbook's sheet, not one left by an earlier test.
            host.Application.Workbooks.Add(Type.Missing);
            sheet = (Worksheet)host.Application.ActiveSheet;
        }

        /// <summary>Saves the configuration with one default connection "Demo" to the server's database Demo.</summary>
        protected Connection SaveDemoConnection(bool windowsAuthentication)
        {
            var settings = new ConfigurationSettings();
            Connection demo = settings.upsertUserConnection(new Connection("Acme", "Demo", server.Url, "Demo", windowsAuthentication) { Default = true });
            settings.SaveConfigurationSettings();
            return demo;
        }

        /// <summary>The connection "Demo" as the configuration holds it.</summary>
        protected Connection Demo { get { return new ConfigurationSettings().GetConnectionByName("Demo"); } }

        /// <summary>What the cells show, joined by |.</summary>
        protected string Shown(string cells) { return string.Join("|", ((System.Collections.IEnumerable)sheet.Range[cells]).Cast<Range>().Select(c => (string)c.Text)); }

        /// <summary>A dimension of the given (detail) members, as the sidebar puts it on an edge.</summary>
        protected static EdgeDimension Dimension(string name, params string[] members)
        {
            var subset = new Subset(name, new Members());
            foreach (string member in members) subset.Members.Add(new Member(-1, member, Member.MEMBERTYPE.DETAIL));
            return new EdgeDimension(name, EdgeDimension.DIMENSIONTYPE.STANDARD, 0, new Subsets { subset });
        }

        /// <summary>
        /// The host itself stays running, since StartedHost hands the same one to every test. Only
        /// the sheet, the calculation mode, the server and the home are reset.
        /// </summary>
        public virtual void Dispose()
        {
            sheet.Cells.ClearContents();
            host.Application.Calculation = XlCalculation.xlCalculationAutomatic;  // a slice builder leaves it manual
            server.Dispose();
            home.Dispose();
        }
    }
}
