/*
 * Shows a summary of a cube about to be created, one row per dimension and per measure plus a row
 * count, and lets the user pick the connection to create it on. The connection list comes from the
 * stored configuration, not from the caller; the last connection marked default is preselected, or
 * else the first.
 */
using LorlaTra.Models;
using System;
using System.Windows.Forms;

namespace PowerExcel.Dialogs.Cube
{
    public partial class NewCubeForm : Form
    {
        public LorlaTra.Models.Connection Connection { get { return connectionComboBox.SelectedItem as LorlaTra.Models.Connection; } }

        public NewCubeForm(NewCube newCube)
        {
            InitializeComponent();
            nameTextBox.Text = newCube.Name;
            foreach (var dimension in newCube.Dimensions)
            {
                // A date-time dimension shows its date span in the current culture's short date
                // format; any other shows its member count.
                string members = dimension.Type == NewCube.CubeDimension.DIMENSIONTYPE.DATETIME ?
                    dimension.StartDate.ToShortDateString() + " - " + dimension.EndDate.ToShortDateString() : dimension.Members.Count.ToString();
                cubeListView.Items.Add(new ListViewItem(new string[] { dimension.Name, dimension.Type.ToString(), members }));
            }
            foreach (var measure in newCube.Measures)
            {
                // Measures get the type text MEASURE and an empty third column.
                cubeListView.Items.Add(new ListViewItem(new string[] { measure.Name, "MEASURE", string.Empty }));
            }
            rowsLabel.Text = string.Format("{0} rows", newCube.Rows.Count);

            Connections connections = new ConfigurationSettings().Configuration.Connections;
            // A null list leaves the combo empty, so OK only warns.
            if (connections != null)
            {
                foreach (var connection in connections)
                {
                    int index = connectionComboBox.Items.Add(connection);
                    if (connection.Default)
                        connectionComboBox.SelectedIndex = index;
                }
                if (connectionComboBox.SelectedIndex < 0 && connectionComboBox.Items.Count > 0)
                    connectionComboBox.SelectedIndex = 0;
            }
        }

        private void OnOkButtonClick(object sender, EventArgs e)
        {
            if (Connection == null)
            {
                MessageBox.Show("No connection has been selected.", "New Cube", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            else
            {
                DialogResult = System.Windows.Forms.DialogResult.OK;
            }
        }
    }
}
