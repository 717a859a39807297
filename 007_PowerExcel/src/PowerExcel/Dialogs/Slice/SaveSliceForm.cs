/*
 * Saves the current table layout as a named slice on the server. The constructor keeps the
 * connection name, the cube and the table parameters. Save checks for a slice name, resolves the
 * connection and connects, builds a SaveSliceRequest from the parameters and the visibility
 * choice, and closes with OK only when the service reports success.
 */
using LorlaTra.Models;
using PowerExcel.Model;
using PowerExcel.Utilities;
using System;
using System.Windows.Forms;

namespace PowerExcel.Dialogs.Slice
{
    public partial class SaveSliceForm : Form
    {
        private string _database;
        private string _cube;
        private TableParameters _parameters;

        /// <summary>
        /// The database argument is looked up as a connection name by GetConnectionByName, and the
        /// database actually sent is that connection's Database.
        /// </summary>
        public SaveSliceForm(string database, string cube, TableParameters parameters)
        {
            InitializeComponent();
            _database = database;
            _cube = cube;
            _parameters = parameters;
            cubeTextBox.Text = cube;
        }

        private void OnSaveButtonClick(object sender, EventArgs e)
        {
            // Only an empty name is refused; a name made of spaces passes.
            if (string.IsNullOrEmpty(sliceNameTextBox.Text))
            {
                MessageBox.Show("Enter a name for the slice.", "Save Slice", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            LorlaTra.Models.Connection conn = new ConfigurationSettings().GetConnectionByName(_database);
            if (!ConnectionHelper.connectToDatabase(conn))
            {
                MessageBox.Show("Cannot connect to the database of the slice.", "Save Slice", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            // The name is set both on the request and on the slice. A checked private button makes
            // the slice private, and otherwise it is saved as public.
            SaveSliceRequest request = new SaveSliceRequest
            {
                DatabaseName = conn.Database,
                CubeName = _cube,
                SliceName = sliceNameTextBox.Text,
                Slice = new LorlaTra.Models.Slice
                {
                    Name = sliceNameTextBox.Text,
                    Constrain = _parameters.Options.ConstrainEmptyRows,
                    visibility = privateRadioButton.Checked ? LorlaTra.Models.Slice.VISIBILITY.PRIVATE : LorlaTra.Models.Slice.VISIBILITY.PUBLIC,
                    Pages = new SliceDimension { Dimensions = _parameters.Filters },
                    Columns = new SliceDimension { Dimensions = _parameters.Columns },
                    Rows = new SliceDimension { Dimensions = _parameters.Rows }
                }
            };

            SaveSliceResponse response = Globals.ThisAddIn.GetOlationServiceURL(conn.Url).SaveSlice(request);
            if (response != null && response.Success)
            {
                MessageBox.Show(string.Format("The slice {0} was saved.", request.SliceName), "Save Slice", MessageBoxButtons.OK, MessageBoxIcon.Information);
                DialogResult = DialogResult.OK;
            }
            else
            {
                // The message adds Description, or ErrorData when Description is null. A null
                // response adds nothing after the fixed text.
                MessageBox.Show("The slice could not be saved. " + (response != null ? response.Description ?? response.ErrorData : string.Empty), "Save Slice", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
    }
}
