/*
 * Lets the user choose a saved slice on a cube and decide how to open it. On load, the configured
 * slice options preset the checkboxes and the configured connections fill the first combo box,
 * with the default connection selected. Choosing a connection reloads the cubes, and choosing a
 * cube reloads the slices. Open keeps the chosen slice in Slice; the caller then reads its filter,
 * row and column edges along with the connection, cube, slice type and target location.
 */
using LorlaTra.Models;
using PowerExcel.Builder;
using PowerExcel.Utilities;
using System;
using System.Windows.Forms;

namespace PowerExcel.Dialogs.Slice
{
    public partial class OpenSliceForm : Form
    {
        /// <summary>
        /// Null until Open succeeds. Filters, Rows and Columns read through it, so they work only
        /// after that.
        /// </summary>
        public LorlaTra.Models.Slice Slice { get; private set; }

        public OpenSliceForm(string cell)
        {
            InitializeComponent();
            CellLocation.Text = cell;
        }

        public LorlaTra.Models.Connection GetConnection()
        {
            return connectionComboBox.SelectedItem as LorlaTra.Models.Connection;
        }

        public string GetCube()
        {
            return cubeComboBox.SelectedItem as string;
        }

        /// <summary>
        /// The filters come from the slice's Pages.
        /// </summary>
        public Edge Filters()
        {
            return Slice.Pages.Dimensions;
        }

        public Edge Rows()
        {
            return Slice.Rows.Dimensions;
        }

        public Edge Columns()
        {
            return Slice.Columns.Dimensions;
        }

        /// <summary>
        /// Read-write wins over data table, and pivot table is the result when neither is checked.
        /// </summary>
        public SliceBuilder.SLICETYPE Type()
        {
            if (ReadWrite.Checked)
            {
                return SliceBuilder.SLICETYPE.READWRITE;
            }
            if (DataTable.Checked)
            {
                return SliceBuilder.SLICETYPE.DATATABLE;
            }
            return SliceBuilder.SLICETYPE.PIVOTTABLE;
        }

        /// <summary>
        /// Only the current-sheet location carries a cell, namely the text in CellLocation, which
        /// starts as the cell given to the constructor.
        /// </summary>
        public SliceBuilder.SliceLocation SheetLocation()
        {
            if (NewWorkbook.Checked)
            {
                return new SliceBuilder.SliceLocation(SliceBuilder.SliceLocation.SHEET.NEWWORKBOOK);
            }
            if (NewWorksheet.Checked)
            {
                return new SliceBuilder.SliceLocation(SliceBuilder.SliceLocation.SHEET.NEWWORKSHEET);
            }
            return new SliceBuilder.SliceLocation(SliceBuilder.SliceLocation.SHEET.CURRENTSHEET, CellLocation.Text);
        }

        private void OnOpenSliceFormLoad(object sender, EventArgs e)
        {
            var configuration = new ConfigurationSettings().Configuration;
            SliceOptions options = configuration.SliceOptions;
            // With no slice options configured, the checkboxes keep their designer states.
            if (options != null)
            {
                cbEmptyRows.Checked = options.ConstrainRows;
                cbDeleteRows.Checked = options.DeleteRemovedRows;
                DynamicRowLabels.Checked = options.DynamicRowLabels;
                NewWorkbook.Checked = options.CreateNewWorkbook;
                NewWorksheet.Checked = options.CreateNewSheetInCurrentWorkbook;
                ExistingWorksheet.Checked = options.ExistingSheet;
            }

            Connections connections = configuration.Connections;
            if (connections != null)
            {
                foreach (var connection in connections)
                {
                    int index = connectionComboBox.Items.Add(connection);
                    // If several connections are marked Default, the last one of them stays
                    // selected.
                    if (connection.Default)
                    {
                        connectionComboBox.SelectedIndex = index;
                    }
                }
            }
        }

        private void OnConnectionChanged(object sender, EventArgs e)
        {
            // Both dependent lists are cleared first, so a failed connection leaves no cubes or
            // slices from the previous one. The failure is also reported here.
            cubeComboBox.Items.Clear();
            slicesListBox.Items.Clear();
            LorlaTra.Models.Connection connection = GetConnection();
            if (ConnectionHelper.connectToDatabase(connection))
            {
                var cubes = Globals.ThisAddIn.GetOlationServiceURL(connection.Url).GetCubes(connection.Database);
                if (cubes != null)
                {
                    foreach (var cube in cubes)
                    {
                        cubeComboBox.Items.Add(cube.Name);
                    }
                }
            }
            else
            {
                MessageBox.Show("Cannot connect to the selected database.", "Open Slice", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void OnCubeChanged(object sender, EventArgs e)
        {
            slicesListBox.Items.Clear();
            LorlaTra.Models.Connection connection = GetConnection();
            Slices slices = Globals.ThisAddIn.GetOlationServiceURL(connection.Url).GetSlices(connection.Database, GetCube());
            if (slices != null)
            {
                foreach (var slice in slices)
                {
                    // The Slice objects themselves go into the list, so OnSliceSelected and
                    // OnOpenButtonClick can cast the selection back.
                    slicesListBox.Items.Add(slice);
                }
            }
        }

        private void OnSliceSelected(object sender, EventArgs e)
        {
            var slice = slicesListBox.SelectedItem as LorlaTra.Models.Slice;
            // The slice's own Constrain setting overrides the configured default, but only while
            // the box is enabled, which means for types other than read-write.
            if (slice != null && cbEmptyRows.Enabled)
            {
                cbEmptyRows.Checked = slice.Constrain;
            }
        }

        private void OnSliceTypeChanged(object sender, EventArgs e)
        {
            // Read-write slices allow none of the three row options, and dynamic row labels are
            // enabled only for pivot tables. Switching to read-write also unchecks all three, so
            // they cannot carry over into the result.
            cbEmptyRows.Enabled = !ReadWrite.Checked;
            cbDeleteRows.Enabled = !ReadWrite.Checked;
            DynamicRowLabels.Enabled = PivotTable.Checked;
            if (ReadWrite.Checked)
            {
                cbEmptyRows.Checked = false;
                cbDeleteRows.Checked = false;
                DynamicRowLabels.Checked = false;
            }
        }

        private void OnOpenButtonClick(object sender, EventArgs e)
        {
            // Slice is assigned even when nothing is selected, so it is null after a failed click.
            Slice = slicesListBox.SelectedItem as LorlaTra.Models.Slice;
            if (Slice == null)
            {
                MessageBox.Show("Select the slice to open.", "Open Slice", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            DialogResult = DialogResult.OK;
        }
    }
}
