/*
 * Lets the user check any number of cubes from one connection's database and returns their names
 * through Cubes. Changing connection reloads the list and drops earlier checks; OK needs at least
 * one checked cube and records the connection's name in the dialog cache as the last one used, the
 * same value InsertConnectionForm reads to preselect.
 */
using LorlaTra.Models;
using PowerExcel.Utilities;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace PowerExcel.Dialogs.Cube
{
    public partial class SelectorCubeForm : Form
    {
        private Connections _connections;

        /// <summary>
        /// A fresh list of the checked names each time it is read, in list order.
        /// </summary>
        public List<string> Cubes { get { return cubeListBox.CheckedItems.Cast<string>().ToList(); } }

        public SelectorCubeForm(Connections connections)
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
            cubeListBox.Items.Clear();
            var connection = (LorlaTra.Models.Connection)connectionComboBox.SelectedItem;
            // Nothing is listed when connectToDatabase returns false or the service answers null.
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
            if (cubeListBox.CheckedItems.Count == 0)
            {
                MessageBox.Show("No cube has been selected.", "Cube Selector", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            else
            {
                Globals.ThisAddIn.DialogCache.SetLastSelectedInsertFormDatabase(((LorlaTra.Models.Connection)connectionComboBox.SelectedItem).Name);
                DialogResult = System.Windows.Forms.DialogResult.OK;
            }
        }
    }
}
