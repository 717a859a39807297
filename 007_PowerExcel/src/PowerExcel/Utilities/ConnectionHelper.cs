/*
 * Connects to a chosen database and fills connection pickers. connectToDatabase checks that the
 * database exists through the service found from the connection's Url, and logs in only then.
 */
using LorlaTra.Models;
using LorlaTra.Services;
using System.Windows.Forms;

namespace PowerExcel.Utilities
{
    public static class ConnectionHelper
    {
        public static bool connectToDatabase(Connection connection)
        {
            bool isconnected = false;

            // A null connection or a database that cannot be found returns false and no login is
            // attempted.
            if (connection != null
                && null != Globals.ThisAddIn.GetOlationServiceURL(connection.Url).GetDatabase(connection.Customer, connection.Database))
            {
                isconnected = Login.Connect(connection, Globals.ThisAddIn.GetOlationServiceURL(connection.Url), "PowerExcel");
            }

            return isconnected;
        }

        // lists the connections of an Insert or Selector form, starting on the last one chosen, else the default, else the first
        public static void fillConnections(ComboBox comboBox, Connections connections)
        {
            string lastConnection = Globals.ThisAddIn.DialogCache.GetLastSelectedInsertFormDatabase();
            foreach (var connection in connections)
            {
                int index = comboBox.Items.Add(connection);
                // A connection named like the last choice overrides any earlier selection, but a
                // default connection is picked only while nothing is selected yet.
                if (connection.Name == lastConnection || (comboBox.SelectedIndex < 0 && connection.Default))
                    comboBox.SelectedIndex = index;
            }
            if (comboBox.SelectedIndex < 0 && comboBox.Items.Count > 0)
                comboBox.SelectedIndex = 0;
        }
    }
}
