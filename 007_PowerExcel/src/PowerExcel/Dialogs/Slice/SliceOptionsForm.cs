/*
 * Lets the user edit a SliceOptions object in a modal dialog. The constructor keeps the caller's
 * object, the Load handler copies its values into the controls, and Save writes the controls back
 * into that same object and returns OK. Cancel closes the dialog without writing anything back.
 * The four colour buttons use one shared ColorPicker and keep each chosen colour in their own
 * ForeColor until Save stores it as an ARGB integer.
 */
using LorlaTra.Models;
using System;
using System.Windows.Forms;

namespace PowerExcel.Dialogs.Slice
{
    public partial class SliceOptionsForm : Form
    {
        /// <summary>
        /// May be null when the form is constructed; Save then replaces it with a new default
        /// instance.
        /// </summary>
        private SliceOptions _sliceOptions;

        /// <summary>
        /// After an OK result this holds the edited values, either in the caller's own instance or
        /// in a new one if null was passed; after Cancel it is unchanged.
        /// </summary>
        public SliceOptions SliceOptions { get { return _sliceOptions; } }

        public SliceOptionsForm(SliceOptions sliceOptions)
        {
            _sliceOptions = sliceOptions;
            InitializeComponent();
        }

        /// <summary>
        /// If the options are null, every control keeps its designer default: no radio button is
        /// checked and all boxes are clear.
        /// </summary>
        private void OnSliceOptionsFormLoad(object sender, EventArgs e)
        {
            // load options values
            if (_sliceOptions != null)
            {
                // A radio button is only ever set to true here, because checking one unchecks the
                // others in groupBox1; a false value just leaves the designer state in place.
                if (_sliceOptions.CreateNewWorkbook)
                    CreateWorkbook.Checked = _sliceOptions.CreateNewWorkbook;
                if (_sliceOptions.CreateNewSheetInCurrentWorkbook)
                    CreateWorksheet.Checked = _sliceOptions.CreateNewSheetInCurrentWorkbook;
                if (_sliceOptions.ExistingSheet)
                    CurrentSheet.Checked = _sliceOptions.ExistingSheet;
                constrainRowsCheckbox.Checked = _sliceOptions.ConstrainRows;
                deleteRemovedRowsCheckbox.Checked = _sliceOptions.DeleteRemovedRows;
                // These two checkboxes are hidden, but they still carry their values through to
                // Save.
                expandableMembersCheckbox.Checked = _sliceOptions.ExpandableMembers;
                expandChildrenCheckbox.Checked = _sliceOptions.ExpandChild;
                DynamicRowLabels.Checked = _sliceOptions.DynamicRowLabels;
                AutoShowSidebar.Checked = _sliceOptions.AutoShowSidebar;
                FormatCells.Checked = _sliceOptions.FormatCells;
                // The ARGB integers written by ToArgb in Save are turned back into colours here,
                // so a saved colour comes back unchanged.
                FormulaButton.ForeColor = System.Drawing.Color.FromArgb(_sliceOptions.FormulaColor);
                AggregateButton.ForeColor = System.Drawing.Color.FromArgb(_sliceOptions.AggregateColor);
                DetailButton.ForeColor = System.Drawing.Color.FromArgb(_sliceOptions.DetailColor);
                ExcelFunctions.ForeColor = System.Drawing.Color.FromArgb(_sliceOptions.ExcelFunctionColor);
            }
        }

        private void OnSaveButtonClick(object sender, EventArgs e)
        {
            // no slice options passed in, create default
            if (_sliceOptions == null)
                _sliceOptions = new SliceOptions();

            _sliceOptions.CreateNewWorkbook = CreateWorkbook.Checked;
            _sliceOptions.CreateNewSheetInCurrentWorkbook = CreateWorksheet.Checked;
            _sliceOptions.ExistingSheet = CurrentSheet.Checked;
            _sliceOptions.ConstrainRows = constrainRowsCheckbox.Checked;
            _sliceOptions.DeleteRemovedRows = deleteRemovedRowsCheckbox.Checked;
            _sliceOptions.ExpandableMembers = expandableMembersCheckbox.Checked;
            _sliceOptions.DynamicRowLabels = DynamicRowLabels.Checked;
            _sliceOptions.ExpandChild = expandChildrenCheckbox.Checked;
            _sliceOptions.AutoShowSidebar = AutoShowSidebar.Checked;
            _sliceOptions.FormatCells = FormatCells.Checked;
            _sliceOptions.FormulaColor = FormulaButton.ForeColor.ToArgb();
            _sliceOptions.AggregateColor = AggregateButton.ForeColor.ToArgb();
            _sliceOptions.DetailColor = DetailButton.ForeColor.ToArgb();
            _sliceOptions.ExcelFunctionColor = ExcelFunctions.ForeColor.ToArgb();
            // Setting DialogResult closes the modal dialog, and ShowDialog returns OK to the
            // caller.
            DialogResult = DialogResult.OK;
        }

        private void OnFormulaFormat(object sender, EventArgs e)
        {
            // Because ColorPicker is shared, it opens on whatever colour was picked last, on any
            // button. If the picker is cancelled, the button keeps its current colour.
            if (ColorPicker.ShowDialog() == DialogResult.OK)
            {
                FormulaButton.ForeColor = ColorPicker.Color;
            }
        }

        private void OnAggregateFormat(object sender, EventArgs e)
        {
            if (ColorPicker.ShowDialog() == DialogResult.OK)
            {
                AggregateButton.ForeColor = ColorPicker.Color;
            }
        }

        private void OnDetailsFormat(object sender, EventArgs e)
        {
            if (ColorPicker.ShowDialog() == DialogResult.OK)
            {
                DetailButton.ForeColor = ColorPicker.Color;
            }
        }

        private void OnExcelFunctionsFormat(object sender, EventArgs e)
        {
            if (ColorPicker.ShowDialog() == DialogResult.OK)
            {
                ExcelFunctions.ForeColor = ColorPicker.Color;
            }
        }
    }
}
