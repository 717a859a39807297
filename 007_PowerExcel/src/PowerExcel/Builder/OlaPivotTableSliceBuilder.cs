/*
 * Writes one OLAPivotTable formula that carries the database and cube cell addresses, a member
 * address for each cube dimension, the data start address and the layout flags. Nothing is written
 * when there is no Connection. The sheet is then calculated and its COM reference released.
 */
using System;
using System.Linq;
using System.Text;
using LorlaTra.Models;
using LorlaTra.Services;
using Excel = Microsoft.Office.Interop.Excel;
using System.Runtime.InteropServices;
using Microsoft.Office.Tools.Excel;
using System.Runtime.Caching;
using System.Data;
using System.Data.OleDb;

using Microsoft.Office.Interop.Excel;
using System.Windows.Forms;

using PowerExcel.Utilities;

using DevComponents.DotNetBar;

namespace PowerExcel.Builder
{
    public class OlaPivotTableSliceBuilder : CommonSliceBuilder
    {
        public bool EmbeddedExcelFunctions { get; set; }

        public bool FormatCells { get; set; }

        public override void BuildContent()
        {
            var dbAddress = _sheet.Range[_activeCellAddress].Offset[0, 1].get_Address();
            // The cube argument defaults to the cell below the database cell, and Cube replaces it
            // when it is a cell reference.
            var cube = _sheet.Range[dbAddress].Offset[1, 0].get_Address();

            if(Utils.IsValidCellReference(Cube))
            {
                cube = Cube;
            }
            if (this.Connection != null)
            {
                var cubeName = Utils.IsValidCellReference(Cube) ? Globals.ThisAddIn.GetValue(Cube) : Cube;
                Dimensions cubeDimensions = Globals.ThisAddIn.GetOlationServiceURL(Connection.Url).GetCubeDimensions(Connection.Database, cubeName);

                var formulaBuilder = new StringBuilder();
                formulaBuilder.AppendFormat("=OLAPivotTable({0},{1}", dbAddress, cube);

                foreach (var dimension in cubeDimensions)
                {
                    // Addresses follow the service's dimension order, so the formula's positional
                    // arguments match the cube.
                    var address = _dimensionMemberAddresses[dimension.Name];
                    formulaBuilder.AppendFormat(",{0}", address);
                }
                // The flags are formatted as True or False by AppendFormat.
                formulaBuilder.AppendFormat(",{0},{1},{2},{3}", _startDataAddress, ConstrainRows, DeleteRemovedRows, DynamicRowLabels);
                // The trailing arguments are positional, so FormatCells can only be passed after
                // EmbeddedExcelFunctions; for example, false and true give ",False,True", and both
                // false give no extra arguments.
                if (EmbeddedExcelFunctions || FormatCells)
                {
                    if (FormatCells)
                    {
                        formulaBuilder.AppendFormat(",{0},{1}", EmbeddedExcelFunctions, FormatCells);
                    }
                    else
                    {
                        formulaBuilder.AppendFormat(",{0}", EmbeddedExcelFunctions);
                    }
                }
                formulaBuilder.Append(")");

                // Without a FunctionAddress, the formula goes one row above the start column,
                // shifted left by one column per row dimension.
                var formulaAddress = this.FunctionAddress != null ? this.FunctionAddress : _sheet.Range[_startColumnAddress].Offset[-1, RowDimensions.Count * -1].get_Address();
                _sheet.Range[formulaAddress].Value2 = formulaBuilder.ToString();
                _sheet.Calculate();
                _sheet.Calculate();
                // After this release, _sheet must not be used again by this builder.
                if (Marshal.IsComObject(_sheet)) Marshal.ReleaseComObject(_sheet);
            }
        }
    }
}
