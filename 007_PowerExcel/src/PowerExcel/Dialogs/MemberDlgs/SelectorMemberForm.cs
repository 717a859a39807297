/*
 * Lets the user check one or more members of a dimension, which is reached through a connection
 * combo box and a dimension combo box. The choices cascade: a new connection clears and reloads
 * the dimensions and empties the members, and a new dimension reloads the member list from the
 * service. OK needs at least one checked member; it records the connection name in the dialog
 * cache and closes, and the caller then reads Members.
 */
using LorlaTra.Models;
using PowerExcel.Utilities;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace PowerExcel.Dialogs.MemberDlgs
{
    public partial class SelectorMemberForm : Form
    {
        private Connections _connections;

        /// <summary>
        /// The list is built afresh on each read from the checked items, in list order, and is
        /// empty when none are checked.
        /// </summary>
        public List<string> Members { get { return memberListBox.CheckedItems.Cast<string>().ToList(); } }

        public SelectorMemberForm(Connections connections)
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
            // The members belonged to the old dimension list, so they are cleared along with it.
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
            // The dimension is passed as the selected combo box string, so its members are looked
            // up by that name in the selected connection's database. No connectToDatabase call is
            // made at this step.
            LorlaTra.Models.Members members = Globals.ThisAddIn.GetOlationServiceURL(connection.Url).GetMembers(connection.Database, (string)dimensionComboBox.SelectedItem);
            if (members != null)
            {
                foreach (var member in members)
                    memberListBox.Items.Add(member.Name);
            }
        }

        private void OnOkButtonClick(object sender, EventArgs e)
        {
            if (memberListBox.CheckedItems.Count == 0)
            {
                MessageBox.Show("No member has been selected.", "Member Selector", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            else
            {
                // Only the connection name is cached; the checked members leave through Members.
                Globals.ThisAddIn.DialogCache.SetLastSelectedInsertFormDatabase(((LorlaTra.Models.Connection)connectionComboBox.SelectedItem).Name);
                DialogResult = System.Windows.Forms.DialogResult.OK;
            }
        }
    }
}
