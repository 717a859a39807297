/*
 * A modal login dialog whose caption names the connection. UserName and Password return the typed
 * text and are read after ShowDialog returns OK.
 */
using LorlaTra.Models;
using System.Windows.Forms;

namespace LorlaTra.Services
{
    public partial class LoginForm : Form
    {
        public LoginForm(Connection conn)
        {
            InitializeComponent();

            Text = "Login to " + conn.Name;
        }

        public string UserName
        {
            get { return userNameTextBox.Text; }
        }

        public string Password
        {
            get { return passwordTextBox.Text; }
        }
    }
}
