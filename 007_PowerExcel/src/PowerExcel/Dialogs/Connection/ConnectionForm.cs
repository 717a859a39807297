/*
 * An editor for a list of connections that works on copies: the caller's list and its connection
 * objects are left untouched, and the edited list is read back from Connections. Each list-view
 * item carries its connection in Tag; selecting one loads its fields into the controls, and any
 * field change writes every field back to that connection and renames the item. The _loading flag
 * keeps the field-change handler from writing while showConnection fills the controls. OK is set
 * only when every connection has a name and a URL and no two names match ignoring case.
 */
using LorlaTra.Models;
using System;
using System.Linq;
using System.Windows.Forms;

namespace PowerExcel.Dialogs.Connection
{
    public partial class ConnectionForm : Form
    {
        private Connections _connections;
        /// <summary>
        /// True while showConnection sets the controls; without it, setting the first control would
        /// copy the previous connection's remaining field values into the newly selected one.
        /// </summary>
        private bool _loading;

        public Connections Connections { get { return _connections; } }

        public ConnectionForm(Connections connections)
        {
            InitializeComponent();
            _connections = new Connections();
            if (connections != null)
            {
                foreach (var connection in connections)
                {
                    // Copies each connection, Default included, so edits and deletions here never
                    // reach the caller's objects.
                    _connections.Add(new LorlaTra.Models.Connection(connection.Customer, connection.Name, connection.Url, connection.Database, connection.WindowsAuthentication) { Default = connection.Default });
                }
            }
            foreach (var connection in _connections)
            {
                connectionListView.Items.Add(new ListViewItem(connection.Name) { Tag = connection });
            }
            // Starts with nothing selected: fields empty, group box and Delete disabled.
            showConnection(null);
        }

        private LorlaTra.Models.Connection selectedConnection()
        {
            // Null unless exactly one item is selected.
            if (connectionListView.SelectedItems.Count == 1)
                return (LorlaTra.Models.Connection)connectionListView.SelectedItems[0].Tag;
            return null;
        }

        private void showConnection(LorlaTra.Models.Connection connection)
        {
            _loading = true;
            nameTextBox.Text = connection != null ? connection.Name : string.Empty;
            urlTextBox.Text = connection != null ? connection.Url : string.Empty;
            databaseComboBox.Text = connection != null ? connection.Database : string.Empty;
            customerTextBox.Text = connection != null ? connection.Customer : string.Empty;
            windowsAuthCheckBox.Checked = connection != null && connection.WindowsAuthentication;
            defaultCheckBox.Checked = connection != null && connection.Default;
            // A null connection leaves every field blank and disables editing and deletion.
            connectionGroupBox.Enabled = connection != null;
            deleteButton.Enabled = connection != null;
            _loading = false;
        }

        private void OnConnectionSelectionChanged(object sender, EventArgs e)
        {
            showConnection(selectedConnection());
        }

        private void OnFieldChanged(object sender, EventArgs e)
        {
            var connection = selectedConnection();
            // Skips writes while loading or when no single connection is selected.
            if (_loading || connection == null)
                return;
            connection.Name = nameTextBox.Text;
            connection.Url = urlTextBox.Text;
            connection.Database = databaseComboBox.Text;
            connection.Customer = customerTextBox.Text;
            connection.WindowsAuthentication = windowsAuthCheckBox.Checked;
            connection.Default = defaultCheckBox.Checked;
            // Keeps the list text in step with the edited name.
            connectionListView.SelectedItems[0].Text = connection.Name;
        }

        /// <summary>
        /// Refills the database choices from the service at the typed URL each time the list opens,
        /// then puts the typed text back so the current choice survives the refill; with a customer
        /// it asks for that customer's databases, and with no URL or a null answer the list stays
        /// empty.
        /// </summary>
        private void OnDatabaseDropDown(object sender, EventArgs e)
        {
            string database = databaseComboBox.Text;
            databaseComboBox.Items.Clear();
            databaseComboBox.Text = database;
            if (!string.IsNullOrEmpty(urlTextBox.Text))
            {
                Databases dbs = null;
                if (!string.IsNullOrEmpty(customerTextBox.Text))
                    dbs = Globals.ThisAddIn.GetOlationServiceURL(urlTextBox.Text).GetDatabases(customerTextBox.Text);
                else
                    dbs = Globals.ThisAddIn.GetOlationServiceURL(urlTextBox.Text).GetDatabases();
                if (dbs != null)
                {
                    foreach (var db in dbs)
                        databaseComboBox.Items.Add(db.Name);
                }
            }
        }

        private void OnAddButtonClick(object sender, EventArgs e)
        {
            // Picks the first free default name from Count + 1 upward, ignoring case, e.g. a list
            // of two holding Connection 1 and Connection 3 tries Connection 3, then takes
            // Connection 4.
            int number = _connections.Count + 1;
            while (_connections.Any(x => x.Name.Equals("Connection " + number, StringComparison.OrdinalIgnoreCase)))
                number++;
            var connection = new LorlaTra.Models.Connection(string.Empty, "Connection " + number, string.Empty, string.Empty, false);
            _connections.Add(connection);
            var item = connectionListView.Items.Add(new ListViewItem(connection.Name) { Tag = connection });
            // Clearing first leaves the new item as the only selection, which selectedConnection
            // needs to return it.
            connectionListView.SelectedItems.Clear();
            item.Selected = true;
            nameTextBox.Focus();
        }

        private void OnDeleteButtonClick(object sender, EventArgs e)
        {
            var connection = selectedConnection();
            if (connection != null)
            {
                _connections.Remove(connection);
                connectionListView.Items.Remove(connectionListView.SelectedItems[0]);
                // The removed item was the selection, so the fields are blanked and disabled.
                showConnection(null);
            }
        }

        private void OnOkButtonClick(object sender, EventArgs e)
        {
            // Rejects a missing name or URL, or two names equal once lower-cased, such as Sales
            // and SALES; an empty list passes.
            if (_connections.Any(x => string.IsNullOrEmpty(x.Name) || string.IsNullOrEmpty(x.Url)) ||
                _connections.GroupBy(x => x.Name.ToLowerInvariant()).Any(x => x.Count() > 1))
            {
                MessageBox.Show("Each connection needs a URL and a name of its own.", "Connections", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            else
            {
                DialogResult = System.Windows.Forms.DialogResult.OK;
            }
        }
    }
}
