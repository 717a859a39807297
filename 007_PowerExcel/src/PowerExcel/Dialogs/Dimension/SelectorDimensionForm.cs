/*
 * Lets the user pick a connection and then check any number of that connection's dimensions,
 * returning the checked names through Dimensions once the form closes with OK. The connection list
 * is filled on load. Each change of connection refills the checklist from GetDimensions for that
 * connection's database, but only when ConnectionHelper.connectToDatabase returns true.
 */
using LorlaTra.Models;
using PowerExcel.Utilities;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace PowerExcel.Dialogs.Dimension
{
    public partial class SelectorDimensionForm : Form
    {
        private Connections _connections;

        /// <summary>
        /// Rebuilt from the checked items on every read, so it reflects the list when the caller
        /// reads it; empty if nothing is checked.
        /// </summary>
        public List<string> Dimensions { get { return dimensionListBox.CheckedItems.Cast<string>().ToList(); } }

        public SelectorDimensionForm(Connections connections)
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
            // Clearing first means a failed connection or a null result leaves an empty list
            // instead of the previous connection's dimensions.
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
            // With nothing checked, DialogResult stays unset, so the dialog remains open after the
            // warning.
            if (dimensionListBox.CheckedItems.Count == 0)
            {
                MessageBox.Show("No dimension has been selected.", "Dimension Selector", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            else
            {
                Globals.ThisAddIn.DialogCache.SetLastSelectedInsertFormDatabase(((LorlaTra.Models.Connection)connectionComboBox.SelectedItem).Name);
                DialogResult = System.Windows.Forms.DialogResult.OK;
            }
        }
    }
}
