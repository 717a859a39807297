/*
 * Shows the About dialog, filling its version label from the running assembly's version.
 */
using System.Reflection;
using System.Windows.Forms;

namespace PowerExcel.Dialogs.Other
{
    public partial class About : Form
    {
        public About()
        {
            InitializeComponent();
            // Must follow InitializeComponent, which sets the placeholder text "Version" that this
            // replaces.
            versionLabel.Text = "Version " + Assembly.GetExecutingAssembly().GetName().Version.ToString();
        }
    }
}
