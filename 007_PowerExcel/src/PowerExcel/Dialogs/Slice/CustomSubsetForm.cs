/*
 * Asks for a pattern that matches members of a dimension, either as a regular expression or as a
 * wildcard. The flag only changes the title and the prompt, and the caller reads ExpressionValue
 * exactly as typed.
 */
using System.Windows.Forms;

namespace PowerExcel.Dialogs.Slice
{
    public partial class CustomSubsetForm : Form
    {
        public string ExpressionValue { get { return expressionTextBox.Text; } }

        public CustomSubsetForm(bool regularExpression, string dimensionName)
        {
            InitializeComponent();
            if (regularExpression)
            {
                Text = "Regular Expression Subset";
                expressionLabel.Text = string.Format("Regular expression for the members of {0}:", dimensionName);
            }
            else
            {
                Text = "Wildcard Subset";
                expressionLabel.Text = string.Format("Wildcard (* and ?) for the members of {0}:", dimensionName);
            }
        }
    }
}
