/*
 * Builds an OLACube formula for a cube chosen from one of the configured connections. Choosing a
 * connection reloads the cube list from its database; on OK the connection's name is recorded in
 * the dialog cache as the last one used and the formula is stored in SelectedCube, which stays
 * null otherwise.
 */
using LorlaTra.Models;
using PowerExcel.Utilities;
using System;
using System.Windows.Forms;

namespace PowerExcel.Dialogs.Cube
{
    public partial class InsertCubeForm : Form
    {
        private Connections _connections;

        public string SelectedCube { get; private set; }

        public InsertCubeForm(Connections connections)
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
            // Clears first, so a failed connection or an empty answer leaves no cubes from the
            // previous connection.
            cubeListBox.Items.Clear();
            var connection = (LorlaTra.Models.Connection)connectionComboBox.SelectedItem;
            if (ConnectionHelper.connectToDatabase(connection))
            {
                Cubes cubes = Globals.ThisAddIn.GetOlationServiceURL(connection.Url).GetCubes(connection.Database);
                if (cubes != null)
                {
                    foreach (var cube in cubes)
                        cubeListBox.Items.Add(cube.Name);
                }
            }
        }

        private void OnOkButtonClick(object sender, EventArgs e)
        {
            if (cubeListBox.SelectedItem == null)
            {
                MessageBox.Show("No cube has been selected.", "Insert Cube", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            else
            {
                var connection = (LorlaTra.Models.Connection)connectionComboBox.SelectedItem;
                Globals.ThisAddIn.DialogCache.SetLastSelectedInsertFormDatabase(connection.Name);
                // The names go in as they are, e.g. connection Main and cube Sales give
                // =OLACube("Main","Sales").
                SelectedCube = string.Format("=OLACube(\"{0}\",\"{1}\")", connection.Name, cubeListBox.SelectedItem);
                DialogResult = System.Windows.Forms.DialogResult.OK;
            }
        }
    }
}
