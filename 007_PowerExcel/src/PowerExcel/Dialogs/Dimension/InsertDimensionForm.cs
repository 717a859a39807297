/*
 * Builds an OLADimension worksheet formula from a connection and a dimension that the user
 * chooses. Load fills the connection combo box, and each change of connection reconnects and
 * reloads the dimension list. OK records the connection name in the add-in's dialog cache, stores
 * the formula in SelectedDimension and closes.
 */
using LorlaTra.Models;
using PowerExcel.Utilities;
using System;
using System.Windows.Forms;

namespace PowerExcel.Dialogs.Dimension
{
    public partial class InsertDimensionForm : Form
    {
        private Connections _connections;

        /// <summary>
        /// Stays null until OK succeeds.
        /// </summary>
        public string SelectedDimension { get; private set; }

        public InsertDimensionForm(Connections connections)
        {
            InitializeComponent();
            _connections = connections;
        }

        private void OnFormLoad(object sender, EventArgs e)
        {
            ConnectionHelper.fillConnections(connectionComboBox, _connections);
        }

        private void OnConnectionSelectionChanged(object sender, EventArgs e)
        {
            // The list is cleared first so that a failed connection leaves none of the previous
            // connection's dimensions behind.
            dimensionListBox.Items.Clear();
            var connection = (LorlaTra.Models.Connection)connectionComboBox.SelectedItem;
            if (ConnectionHelper.connectToDatabase(connection))
            {
                Dimensions dimensions = Globals.ThisAddIn.GetOlationServiceURL(connection.Url).GetDimensions(connection.Database);
                if (dimensions != null)
                {
                    foreach (var dimension in dimensions)
                        dimensionListBox.Items.Add(dimension.Name);
                }
            }
        }

        private void OnOkButtonClick(object sender, EventArgs e)
        {
            if (dimensionListBox.SelectedItem == null)
            {
                MessageBox.Show("No dimension has been selected.", "Insert Dimension", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            else
            {
                var connection = (LorlaTra.Models.Connection)connectionComboBox.SelectedItem;
                Globals.ThisAddIn.DialogCache.SetLastSelectedInsertFormDatabase(connection.Name);
                // For connection "Sales" and dimension "Region" this gives
                // =OLADimension("Sales","Region"). Both names are inserted exactly as they stand.
                SelectedDimension = string.Format("=OLADimension(\"{0}\",\"{1}\")", connection.Name, dimensionListBox.SelectedItem);
                DialogResult = System.Windows.Forms.DialogResult.OK;
            }
        }
    }
}
