/*
 * A dialog whose three read-only properties return the name, company and e-mail text boxes exactly
 * as typed, with no checking or trimming of any of them.
 */
using System.Windows.Forms;

namespace Licensing
{
    internal partial class RegistrationForm : Form
    {
        public RegistrationForm()
        {
            InitializeComponent();
        }

        public string RegistrantName
        {
            get { return nameTextBox.Text; }
        }

        public string Company
        {
            get { return companyTextBox.Text; }
        }

        public string Email
        {
            get { return emailTextBox.Text; }
        }
    }
}
