using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using LorlaTra.Models;
using PowerExcel.Model;

namespace PowerExcel.Utilities
{
    /// <summary>
    /// Pushes the rows of a slice into a SQL Server table or view (Push to DRDC).
    /// </summary>
    public class DRDC
    {
        private string _server;
        private string _sqlDatabase;
        private bool _windowsAuth;
        private string _userName;
        private string _pwd;
        private string _view;
        private bool _numeric;

        public DRDC(string server, string sqlDatabase, bool windowsAuth, string userName, string pwd, string view, bool numeric)
        {
            _server = server;
            _sqlDatabase = sqlDatabase;
            _windowsAuth = windowsAuth;
            _userName = userName;
            _pwd = pwd;
            _view = view;
            _numeric = numeric;
        }

        /// <summary>
        /// Credentials go into the string only for SQL Server authentication. The builder escapes
        /// each value, so a server or password holding ';' or '=' cannot add other keywords.
        /// </summary>
        private string connectionString()
        {
            SqlConnectionStringBuilder builder = new SqlConnectionStringBuilder();
            builder.DataSource = _server;
            builder.InitialCatalog = _sqlDatabase;
            builder.IntegratedSecurity = _windowsAuth;
            if (!_windowsAuth)
            {
                builder.UserID = _userName;
                builder.Password = _pwd;
            }
            return builder.ConnectionString;
        }

        /// <summary>
        /// Returns false, after a message box, if the cube connection fails, the slice cannot be
        /// read, or any SQL step throws. Each row is its own INSERT with no transaction, so rows
        /// written before a failing row stay in the table.
        /// </summary>
        public bool Push(TableParameters parameters, int timeout)
        {
            Connection conn = parameters.Connection;
            if (!ConnectionHelper.connectToDatabase(conn))
            {
                return false;
            }

            SliceRequest request = new SliceRequest();
            request.DatabaseName = conn.Database;
            request.CubeName = parameters.Cube;
            request.Constrain = parameters.Options.ConstrainEmptyRows;
            // Rows are fully nested only when neither option is set, and blanks collapse only when
            // both are set.
            request.FullyNestedRows = !parameters.Options.DynamicRowLabels && !parameters.Options.ConstrainEmptyRows;
            request.CollapseMultipleBlanks = parameters.Options.DynamicRowLabels && parameters.Options.ConstrainEmptyRows;
            request.FullyNestedColumns = true;
            request.Pages = new SliceDimension() { Dimensions = parameters.Filters };
            request.Columns = new SliceDimension() { Dimensions = parameters.Columns };
            request.Rows = new SliceDimension() { Dimensions = parameters.Rows };

            SliceResponse response = Globals.ThisAddIn.GetOlationServiceURL(conn.Url).GetSlice(request);
            if (response == null || !response.Success)
            {
                MessageBox.Show("The slice could not be read from the server. " + (response != null ? response.ErrorData : string.Empty), "Push to DRDC", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            List<Row> rows = response.Rows;
            try
            {
                using (SqlConnection sqlConnection = new SqlConnection(connectionString()))
                {
                    sqlConnection.Open();
                    // names cannot be parameters: each column, and each dotted part of the view, is bracketed with its closing brackets doubled, as QUOTENAME does
                    SqlCommandBuilder quote = new SqlCommandBuilder();
                    string columns = string.Join(",", response.Columns.Select(x => quote.QuoteIdentifier(x.Name)));
                    string view = string.Join(".", _view.Split('.').Select(quote.QuoteIdentifier));
                    // Every row gets its own command with parameters @p0..@pN-1. The row's field
                    // count must match response.Columns, or the INSERT fails and no later rows are
                    // written.
                    foreach (Row row in rows)
                    {
                        using (SqlCommand command = sqlConnection.CreateCommand())
                        {
                            List<string> names = new List<string>();
                            for (int fieldIndex = 0; fieldIndex < row.Count; fieldIndex++)
                            {
                                string name = "@p" + fieldIndex;
                                names.Add(name);
                                // The first parameters.Rows.Count fields are row labels. With 2
                                // row dimensions, fields 0 and 1 are written as text and field 2
                                // onward as values.
                                command.Parameters.AddWithValue(name, fieldValue(row[fieldIndex].Value, fieldIndex < parameters.Rows.Count));
                            }
                            command.CommandText = string.Format("INSERT INTO {0} ({1}) VALUES ({2})", view, columns, string.Join(",", names));
                            command.CommandTimeout = timeout;
                            command.ExecuteNonQuery();
                        }
                    }
                }
                // Reached only when every INSERT succeeded, so the count is of written rows.
                MessageBox.Show(string.Format("{0} rows were pushed to {1}.", rows.Count, _view), "Push to DRDC", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return true;
            }
            catch (Exception ex)
            {
                MessageBox.Show("The slice could not be written to SQL Server. " + ex.Message, "Push to DRDC", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
        }

        // Row labels are written as text; values as numbers when numeric was asked for
        private object fieldValue(object value, bool rowLabel)
        {
            // A missing value becomes SQL NULL, whether it is a label or a number.
            if (value == null)
            {
                return DBNull.Value;
            }
            if (rowLabel || !_numeric)
            {
                return Convert.ToString(value, CultureInfo.InvariantCulture);
            }
            double number;
            // NumberStyles.Any with the invariant culture takes ',' as a group separator and
            // accepts signs, parentheses and currency symbols, so "1,234.5" gives 1234.5. A value
            // that does not parse is written as NULL rather than failing the row.
            if (double.TryParse(Convert.ToString(value, CultureInfo.InvariantCulture), NumberStyles.Any, CultureInfo.InvariantCulture, out number))
            {
                return number;
            }
            return DBNull.Value;
        }
    }
}
