/*
 * Lists the connections and preselects the one last chosen here, or else the first marked default;
 * OK requires a selection and records its name in the add-in's dialog cache for the next opening.
 */
using LorlaTra.Models;
using System;
using System.Windows.Forms;

namespace PowerExcel.Dialogs.Connection
{
    public partial class InsertConnectionForm : Form
    {
        public LorlaTra.Models.Connection SelectedConnection { get { return connectionListBox.SelectedItem as LorlaTra.Models.Connection; } }

        public InsertConnectionForm(Connections connections)
        {
            InitializeComponent();
            string lastConnection = Globals.ThisAddIn.DialogCache.GetLastSelectedInsertFormDatabase();
            foreach (var connection in connections)
            {
                int index = connectionListBox.Items.Add(connection);
                // A name match selects even over an earlier default, while a default selects only
                // when nothing is selected yet, e.g. default A listed before last-used B ends on
                // B.
                if (connection.Name == lastConnection || (connectionListBox.SelectedIndex < 0 && connection.Default))
                    connectionListBox.SelectedIndex = index;
            }
        }

        private void OnOkButtonClick(object sender, EventArgs e)
        {
            if (SelectedConnection == null)
            {
                MessageBox.Show("No connection has been selected.", "Select Connection", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            else
            {
                Globals.ThisAddIn.DialogCache.SetLastSelectedInsertFormDatabase(SelectedConnection.Name);
                DialogResult = System.Windows.Forms.DialogResult.OK;
            }
        }
    }
}
