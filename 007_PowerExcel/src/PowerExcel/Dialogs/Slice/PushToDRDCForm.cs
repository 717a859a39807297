/*
 * Collects SQL Server connection settings and a view name through getters that read the controls
 * at call time. The view name starts as the workbook name without its extension. Windows
 * authentication disables the user name and password boxes.
 */
using System;
using System.IO;
using System.Windows.Forms;

namespace PowerExcel.Dialogs.Slice
{
    public partial class PushToDRDCForm : Form
    {
        public string Server { get { return serverTextBox.Text; } }
        public string SQLDatabase { get { return databaseTextBox.Text; } }
        public bool WindowsAuth { get { return windowsAuthCheckBox.Checked; } }
        public string UserName { get { return userNameTextBox.Text; } }
        public string Pwd { get { return passwordTextBox.Text; } }
        public string View { get { return viewTextBox.Text; } }
        public bool Numeric { get { return numericCheckBox.Checked; } }
        /// <summary>
        /// The up-down's decimal value is truncated to an int.
        /// </summary>
        public int DefaultTimeout { get { return (int)timeoutUpDown.Value; } }

        public PushToDRDCForm(string workbookName)
        {
            InitializeComponent();
            // A workbook named "Budget.xlsx" gives the view name "Budget".
            viewTextBox.Text = Path.GetFileNameWithoutExtension(workbookName);
        }

        private void OnWindowsAuthChanged(object sender, EventArgs e)
        {
            userNameTextBox.Enabled = !windowsAuthCheckBox.Checked;
            passwordTextBox.Enabled = !windowsAuthCheckBox.Checked;
        }
    }
}
