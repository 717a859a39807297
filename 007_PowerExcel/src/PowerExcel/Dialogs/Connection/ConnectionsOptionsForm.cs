/*
 * Shows the given cache expiry and the configured caching switch, and returns both through
 * CacheExpiry and CacheDisabled as the user sets them.
 */
using LorlaTra.Models;
using System.Windows.Forms;

namespace PowerExcel.Dialogs.Connection
{
    public partial class ConnectionsOptionsForm : Form
    {
        public int CacheExpiry { get { return (int)cacheExpiryUpDown.Value; } }

        public bool CacheDisabled { get { return disableCachingCheckBox.Checked; } }

        public ConnectionsOptionsForm(int cacheExpiry)
        {
            InitializeComponent();
            // A value outside the up-down's range throws.
            cacheExpiryUpDown.Value = cacheExpiry;
            disableCachingCheckBox.Checked = new ConfigurationSettings().Configuration.DisableCaching;
        }
    }
}
