/*
 * Asks for an MDX function and a member that together define a subset of the named dimension. The
 * caller reads Function and FunctionMember after the dialog closes.
 */
using LorlaTra.Models;
using System.Windows.Forms;

namespace PowerExcel.Dialogs.Slice
{
    public partial class CustomMDXSubsetForm : Form
    {
        public Subset.MDXFUNCTION Function { get { return (Subset.MDXFUNCTION)functionComboBox.SelectedItem; } }

        public string FunctionMember { get { return memberTextBox.Text; } }

        public CustomMDXSubsetForm(string dimensionName)
        {
            InitializeComponent();
            Text = string.Format("MDX Function Subset: {0}", dimensionName);
            functionComboBox.Items.Add(Subset.MDXFUNCTION.CHILDREN);
            functionComboBox.Items.Add(Subset.MDXFUNCTION.CHILDRENWITHMEMBER);
            functionComboBox.Items.Add(Subset.MDXFUNCTION.DESCENDENTS);
            // With CHILDREN preselected, Function has a value to unbox even if the user changes
            // nothing.
            functionComboBox.SelectedIndex = 0;
        }
    }
}
