/*
 * Walks the user down a chain of connection, then dimension, then member, and on OK builds an
 * OLAMember worksheet formula from the three choices. Each change handler clears every list below
 * it before refilling, so a lower list never keeps entries from an earlier choice. Dimensions are
 * fetched only when ConnectionHelper.connectToDatabase succeeds. Members come from the same
 * service URL and database, using the chosen dimension name.
 */
using LorlaTra.Models;
using PowerExcel.Utilities;
using System;
using System.Windows.Forms;

namespace PowerExcel.Dialogs.MemberDlgs
{
    public partial class InsertMemberForm : Form
    {
        private Connections _connections;

        /// <summary>
        /// Null until OK succeeds with a member selected; it then holds the whole formula text,
        /// including the leading equals sign.
        /// </summary>
        public string SelectedMember { get; private set; }

        public InsertMemberForm(Connections connections)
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
            dimensionComboBox.Items.Clear();
            memberListBox.Items.Clear();
            var connection = (LorlaTra.Models.Connection)connectionComboBox.SelectedItem;
            if (ConnectionHelper.connectToDatabase(connection))
            {
                Dimensions dimensions = Globals.ThisAddIn.GetOlationServiceURL(connection.Url).GetDimensions(connection.Database);
                if (dimensions != null)
                {
                    foreach (var dimension in dimensions)
                        dimensionComboBox.Items.Add(dimension.Name);
                }
            }
        }

        private void OnDimensionSelectionChanged(object sender, EventArgs e)
        {
            memberListBox.Items.Clear();
            var connection = (LorlaTra.Models.Connection)connectionComboBox.SelectedItem;
            Members members = Globals.ThisAddIn.GetOlationServiceURL(connection.Url).GetMembers(connection.Database, (string)dimensionComboBox.SelectedItem);
            if (members != null)
            {
                foreach (var member in members)
                    memberListBox.Items.Add(member.Name);
            }
        }

        private void OnOkButtonClick(object sender, EventArgs e)
        {
            // Without a selected member, DialogResult stays unset, so the dialog remains open
            // after the warning.
            if (memberListBox.SelectedItem == null)
            {
                MessageBox.Show("No member has been selected.", "Insert Member", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            else
            {
                var connection = (LorlaTra.Models.Connection)connectionComboBox.SelectedItem;
                Globals.ThisAddIn.DialogCache.SetLastSelectedInsertFormDatabase(connection.Name);
                // Each argument has its embedded quotes doubled, as Excel string literals inside
                // formulas need. For example, connection Sales, dimension Time and member Q"1 give
                // =OLAMember("Sales","Time","Q""1").
                SelectedMember = string.Format("=OLAMember(\"{0}\",\"{1}\",\"{2}\")", connection.Name.Replace("\"", "\"\""), ((string)dimensionComboBox.SelectedItem).Replace("\"", "\"\""), ((string)memberListBox.SelectedItem).Replace("\"", "\"\""));
                DialogResult = System.Windows.Forms.DialogResult.OK;
            }
        }
    }
}
