/*
 * Lets the user pick one cube of a connection's database, preselecting the current cube. The list
 * fills on load only when connectToDatabase returns true and the service returns cubes; otherwise
 * it stays empty, and OK then shows a warning instead of closing with OK.
 */
using LorlaTra.Models;
using PowerExcel.Utilities;
using System;
using System.Windows.Forms;

namespace PowerExcel.Dialogs.Cube
{
    public partial class CubePicker : Form
    {
        LorlaTra.Models.Connection _connection;
        string _currentCube;

        /// <summary>
        /// Null until a cube is selected.
        /// </summary>
        public string SelectedCube { get { return cubeListBox.SelectedItem as string; } }

        public CubePicker(LorlaTra.Models.Connection connection, string currentCube)
        {
            InitializeComponent();
            _connection = connection;
            _currentCube = currentCube;
        }

        private void OnFormLoad(object sender, EventArgs e)
        {
            if (ConnectionHelper.connectToDatabase(_connection))
            {
                Cubes cubes = Globals.ThisAddIn.GetOlationServiceURL(_connection.Url).GetCubes(_connection.Database);
                if (cubes != null)
                {
                    foreach (var cube in cubes)
                    {
                        int index = cubeListBox.Items.Add(cube.Name);
                        // Matching ignores case, so a current cube given as SALES selects Sales;
                        // with no match nothing is preselected.
                        if (string.Equals(cube.Name, _currentCube, StringComparison.OrdinalIgnoreCase))
                            cubeListBox.SelectedIndex = index;
                    }
                }
            }
        }

        private void OnOkButtonClick(object sender, EventArgs e)
        {
            if (SelectedCube == null)
            {
                MessageBox.Show("No cube has been selected.", "Select Cube", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            else
            {
                DialogResult = System.Windows.Forms.DialogResult.OK;
            }
        }
    }
}
