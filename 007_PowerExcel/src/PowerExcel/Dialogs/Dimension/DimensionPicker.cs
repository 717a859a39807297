/*
 * Lets the user pick one dimension from the database behind a connection, limited to one cube's
 * dimensions when a cube is given. On load it connects, fills the list box from the service and
 * preselects the entry that matches the current dimension. OK closes the dialog only while an item
 * is selected, and the caller then reads SelectedDimension.
 */
using LorlaTra.Models;
using PowerExcel.Utilities;
using System;
using System.Windows.Forms;

namespace PowerExcel.Dialogs.Dimension
{
    public partial class DimensionPicker : Form
    {
        LorlaTra.Models.Connection _connection;
        string _cube;
        string _currentDimension;

        /// <summary>
        /// Gives null while no item is selected, and OnOkButtonClick uses that as its check.
        /// </summary>
        public string SelectedDimension { get { return dimensionListBox.SelectedItem as string; } }

        public DimensionPicker(LorlaTra.Models.Connection connection, string cube, string currentDimension)
        {
            InitializeComponent();
            _connection = connection;
            _cube = cube;
            _currentDimension = currentDimension;
        }

        private void OnFormLoad(object sender, EventArgs e)
        {
            // If the connection fails, the list stays empty and nothing is reported to the user.
            if (ConnectionHelper.connectToDatabase(_connection))
            {
                Dimensions dimensions = null;
                // A null cube lists every dimension of the database instead of only those of the
                // cube.
                if (_cube != null)
                    dimensions = Globals.ThisAddIn.GetOlationServiceURL(_connection.Url).GetCubeDimensions(_connection.Database, _cube);
                else
                    dimensions = Globals.ThisAddIn.GetOlationServiceURL(_connection.Url).GetDimensions(_connection.Database);
                if (dimensions != null)
                {
                    foreach (var dimension in dimensions)
                    {
                        int index = dimensionListBox.Items.Add(dimension.Name);
                        // The match ignores case, so a current dimension "region" preselects
                        // "Region". If several names differ only in case, the last one added stays
                        // selected.
                        if (string.Equals(dimension.Name, _currentDimension, StringComparison.OrdinalIgnoreCase))
                            dimensionListBox.SelectedIndex = index;
                    }
                }
            }
        }

        private void OnOkButtonClick(object sender, EventArgs e)
        {
            if (SelectedDimension == null)
            {
                MessageBox.Show("No dimension has been selected.", "Select Dimension", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            else
            {
                // Setting DialogResult closes the modal dialog, while the warning branch leaves it
                // open.
                DialogResult = System.Windows.Forms.DialogResult.OK;
            }
        }
    }
}
