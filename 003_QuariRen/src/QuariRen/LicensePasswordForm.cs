/*
 * A dialog that hands back the text typed into its password box as Password, unchecked.
 */
using System.Windows.Forms;

namespace Licensing
{
    internal partial class LicensePasswordForm : Form
    {
        public LicensePasswordForm()
        {
            InitializeComponent();
        }

        public string Password
        {
            get { return passwordTextBox.Text; }
        }
    }
}
