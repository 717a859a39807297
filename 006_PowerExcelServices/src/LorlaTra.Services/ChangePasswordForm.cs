/*
 * A modal dialog for changing the password of one connection. Its three properties return the text
 * boxes' raw contents and are read after ShowDialog returns OK.
 */
using LorlaTra.Models;
using System.Windows.Forms;

namespace LorlaTra.Services
{
    public partial class ChangePasswordForm : Form
    {
        public ChangePasswordForm(Connection conn)
        {
            InitializeComponent();

            // The caption names the connection, replacing the designer title; a null conn throws
            // here.
            Text = "Change Password for " + conn.Name;
        }

        public string OldPassword
        {
            get { return oldPasswordTextBox.Text; }
        }

        public string NewPassword
        {
            get { return newPasswordTextBox.Text; }
        }

        public string VerifyPassword
        {
            get { return verifyPasswordTextBox.Text; }
        }
    }
}
