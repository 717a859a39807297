/*
 * Builds a sheet data table from a Power Query query that posts slice parameters as JSON to the
 * cube's slice endpoint, then writes an OLAPowerQuery formula that refers to that table.
 * BuildContent serializes the filter, column and row dimensions through BuildJSON and splices
 * named-range lookups into the JSON literal. It then composes the M script, adds it to the
 * workbook's queries and binds a ListObject to it through the Mashup OLE DB provider.
 * CreateOLAFunction writes a hidden JSON cell and returns the OLA formula that reads it.
 */
using System;
using System.Linq;
using System.Text;
using LorlaTra.Models;
using LorlaTra.Services;
using System.Net;
using Excel = Microsoft.Office.Interop.Excel;
using System.Runtime.InteropServices;
using Microsoft.Office.Tools.Excel;
using System.Runtime.Caching;
using System.Data;
using System.Data.OleDb;
using Newtonsoft.Json;

using Microsoft.Office.Interop.Excel;
using System.ComponentModel;
using System.Windows.Forms;

using PowerExcel.Utilities;

using DevComponents.DotNetBar;


namespace PowerExcel.Builder
{
    class OlaDataTableSliceBuilder : SliceBuilder
    {
        public override void BuildRowsAndColumns()
        {
        }

        protected override string CreateOLAFunction(string databaseReference, string cubeReference, EdgeDimension edge, int row, int column, AXIS axis, int index = 0)
        {
            var axisName = Utilities.Utils.AxisTypeToName(axis);
            // The JSON cell sits four columns right of the member cell at offset (row, column)
            // from the start dimension member address.
            var rng = _sheet.Range[_startDimensionMemberAddress].Offset[row, column + 4];
            // The leading apostrophe makes Excel store the JSON as text instead of parsing it as a
            // formula or number.
            rng.Value2 = "'" + edge.Subsets.ConvertToJson(edge.Name);
            // The ";;;" format hides the cell's content while formulas can still read its value.
            rng.NumberFormat = ";;;";

            // Row and column edges get a subset query; any other axis gets a single-member query.
            if (axis == AXIS.COLUMNS || axis == AXIS.ROWS)
            {
                return string.Format("=OLAQuerySubsets({0},{1},\"{2}\",{3},\"{4}\",{5})", databaseReference, cubeReference, axisName, index, edge.Name, rng.get_Address());
            }
            return string.Format("=OLAQueryMember({0},{1},\"{2}\",{3},\"{4}\",{5})", databaseReference, cubeReference, axisName, index, edge.Name, rng.get_Address());
        }
        public override void BuildContent()
        {
            if (this.Connection != null)
            {
                var jsonString = BuildJSON();

                // M escapes a quote inside a string literal by doubling it, so this lets the JSON
                // be embedded as one M string.
                jsonString = jsonString.Replace("\"", "\"\"");
                foreach (var memberRangeKVP in _dimensionMemberRanges)
                {
                    // Closes the M string, inserts the first Column1 value of the named range's
                    // table, and reopens the string, so the posted body follows that cell on every
                    // refresh.
                    var newValue = "\" & Excel.CurrentWorkbook(){[Name=\"" + memberRangeKVP.Value + "\"]}[Content]{0}[Column1] & \"";

                    // The placeholder is a JSON string value "Key_Range" together with its quotes,
                    // so the cell's content is spliced in raw and must itself be valid JSON; for
                    // example, ""Region_Range"" becomes " &
                    // Excel.CurrentWorkbook(){[Name="..."]}[Content]{0}[Column1] & ".
                    jsonString = jsonString.Replace("\"\"" + memberRangeKVP.Key + "_Range\"\"", newValue);
                }

                string oldaString = "let json = " + "\"" + jsonString + "\"" + ",\r\n";
                oldaString += "Source = Json.Document(Web.Contents(";
                // When Cube is a cell reference, the cube name in the URL is read from that cell.
                string coreurl = Connection.Url + "/databases/" + Connection.Database + "/cubes/" + (Utils.IsValidCellReference(Cube) ? Globals.ThisAddIn.GetValue(Cube) : Cube) + "/slice";

                oldaString = oldaString + "\"" + coreurl + "\", ";
                if (WindowsAuthentication)
                {
                    // no token in the workbook: Power Query signs in with the user's Windows credentials, as the services do
                    Globals.ThisAddIn.GetOlationServiceURL(Connection.Url).LoginWindows(Connection.Customer, Connection.Database, "PowerExcel");
                    oldaString = oldaString + "[Headers =[#\"Content-Type\"=\"application/json\"],";
                }
                else
                {
                    // The token is fetched now and written literally into the query text as a
                    // Bearer header.
                    String token = Globals.ThisAddIn.GetOlationServiceURL(Connection.Url).LoginOAuth(Connection.Customer, Connection.Database, "", "", "password", "PowerExcel");
                    oldaString = oldaString + "[Headers =[#\"Content-Type\"=\"application/json\", #\"Authorization\"=\"Bearer " + token + "\"],";
                }

                // Giving Web.Contents a Content value makes it send a POST with the JSON as the
                // body.
                oldaString = oldaString + " Content=Text.ToBinary(json)])),\r\n";
                // Each record of the response becomes one row in a single column, and its columns
                // are then taken from the field names of the first record.
                oldaString += "OlationTable = Table.FromList(Source, Splitter.SplitByNothing(), null, null, ExtraValues.Error),\r\n";
                oldaString += "ExpandedOlation = Table.ExpandRecordColumn(OlationTable, Table.ColumnNames(OlationTable){0}, Record.FieldNames(Source{0})) \r\n in \r\n ExpandedOlation";

                try
                {
                    string fileName = "Olation " + _workbook.ActiveSheet.Name;
                    dynamic pq = ((dynamic)_workbook).Queries;
                    pq.Add(fileName, oldaString, "Olation Query");
                    pq.FastCombine = true;

                    // The table starts left of the start column by one column per row dimension,
                    // where the row labels begin.
                    var finalNames = _sheet.Range[_startColumnAddress].Offset[0, -1 * RowDimensions.Count];
                    // Add the ListObjects (tables)
                    Excel.ListObject lo;
                    // The Mashup provider with Location set to the query name loads that workbook
                    // query's result into the table.
                    lo = _workbook.ActiveSheet.ListObjects.Add(
                        SourceType: XlListObjectSourceType.xlSrcExternal,
                        Source: "OLEDB;Provider=Microsoft.Mashup.OleDb.1;Data Source=$Workbook$;Location=\"" + fileName + "\";Extended Properties=\"\"",
                        // this range identifies the upper left corner where
                        // the range is to be placed
                        Destination: finalNames
                        );

                    // Set some properties
                    lo.QueryTable.CommandType = XlCmdType.xlCmdSql;
                    lo.QueryTable.CommandText = "Select * from [" + fileName + "]";
                    lo.QueryTable.RowNumbers = false;
                    lo.QueryTable.PreserveFormatting = true;
                    lo.QueryTable.RefreshOnFileOpen = true;
                    // Turning off background refresh makes Refresh synchronous, so the table is
                    // filled before the formula that names it is written.
                    lo.QueryTable.BackgroundQuery = false;
                    lo.QueryTable.RefreshStyle = XlCellInsertionMode.xlInsertDeleteCells;
                    lo.QueryTable.SaveData = true;
                    lo.QueryTable.RefreshPeriod = 0;
                    // Query the database.
                    lo.Refresh();

                    // The database reference is the cell right of the active cell, and the cube
                    // reference is the cell below it unless Cube is itself a cell reference.
                    var dbAddress = _sheet.Range[_activeCellAddress].Offset[0, 1].get_Address();
                    var cube = _sheet.Range[dbAddress].Offset[1, 0].get_Address();

                    if (Utils.IsValidCellReference(Cube))
                    {
                        cube = Cube;
                    }

                    var cubeName = Utils.IsValidCellReference(Cube) ? Globals.ThisAddIn.GetValue(Cube) : Cube;
                    Dimensions cubeDimensions = Globals.ThisAddIn.GetOlationServiceURL(Connection.Url).GetCubeDimensions(Connection.Database, cubeName);

                    var formulaBuilder = new StringBuilder();
                    formulaBuilder.AppendFormat("=OLAPowerQuery({0},{1}", dbAddress, cube);

                    // Member addresses are appended in the order the service returns the cube's
                    // dimensions.
                    foreach (var dimension in cubeDimensions)
                    {
                        var address = _dimensionMemberAddresses[dimension.Name];
                        formulaBuilder.AppendFormat(",{0}", address);
                    }

                    formulaBuilder.AppendFormat(",{0}", lo.DisplayName);
                    formulaBuilder.Append(")");

                    // Without a FunctionAddress, the formula goes one row above the table's upper
                    // left corner.
                    var formulaAddress = this.FunctionAddress != null ? this.FunctionAddress : _sheet.Range[_startColumnAddress].Offset[-1, -1 * RowDimensions.Count].get_Address();
                    _sheet.Range[formulaAddress].Value2 = formulaBuilder.ToString();
                    _sheet.Calculate();
                    // The COM reference to the sheet is released here, so _sheet must not be used
                    // again by this builder.
                    if (Marshal.IsComObject(_sheet)) Marshal.ReleaseComObject(_sheet);
                }
                catch (Exception e)
                {
                    // On failure, a query added before the error stays in the workbook; the error
                    // is only logged and shown.
                    ErrorLogger.Log(e);
                    MessageBox.Show("The data table could not be built. " + e.Message, "PowerExcel Table", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        /// <summary>
        /// Serializes the constrain flag and the filter, column and row dimensions as pages,
        /// columns and rows.
        /// </summary>
        public String BuildJSON()
        {
            var json = new SliceParams
            {
                constrain = ConstrainRows,
                pages = new SliceDimensions(FilterDimensions),
                columns = new SliceDimensions(ColumnDimensions),
                rows = new SliceDimensions(RowDimensions)
            };

            return JsonConvert.SerializeObject(json);
        }
    }
}
