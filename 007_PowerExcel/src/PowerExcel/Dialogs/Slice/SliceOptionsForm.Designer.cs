namespace PowerExcel.Dialogs.Slice
{
    partial class SliceOptionsForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.CurrentSheet = new System.Windows.Forms.RadioButton();
            this.CreateWorksheet = new System.Windows.Forms.RadioButton();
            this.CreateWorkbook = new System.Windows.Forms.RadioButton();
            this.DynamicRowLabels = new System.Windows.Forms.CheckBox();
            this.expandChildrenCheckbox = new System.Windows.Forms.CheckBox();
            this.expandableMembersCheckbox = new System.Windows.Forms.CheckBox();
            this.deleteRemovedRowsCheckbox = new System.Windows.Forms.CheckBox();
            this.constrainRowsCheckbox = new System.Windows.Forms.CheckBox();
            this.AutoShowSidebar = new System.Windows.Forms.CheckBox();
            this.saveButton = new System.Windows.Forms.Button();
            this.cancelBtn = new System.Windows.Forms.Button();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.DetailButton = new System.Windows.Forms.Button();
            this.AggregateButton = new System.Windows.Forms.Button();
            this.FormulaButton = new System.Windows.Forms.Button();
            this.FormatCells = new System.Windows.Forms.CheckBox();
            this.ColorPicker = new System.Windows.Forms.ColorDialog();
            this.ExcelFunctions = new System.Windows.Forms.Button();
            System.Windows.Forms.GroupBox groupBox1 = new System.Windows.Forms.GroupBox();
            System.Windows.Forms.GroupBox groupBox2 = new System.Windows.Forms.GroupBox();
            System.Windows.Forms.GroupBox groupBox3 = new System.Windows.Forms.GroupBox();
            groupBox1.SuspendLayout();
            groupBox2.SuspendLayout();
            groupBox3.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            groupBox1.Controls.Add(this.CurrentSheet);
            groupBox1.Controls.Add(this.CreateWorksheet);
            groupBox1.Controls.Add(this.CreateWorkbook);
            groupBox1.Location = new System.Drawing.Point(12, 12);
            groupBox1.Name = "groupBox1";
            groupBox1.Size = new System.Drawing.Size(253, 92);
            groupBox1.TabIndex = 0;
            groupBox1.TabStop = false;
            groupBox1.Text = "New Slice";
            // 
            // CurrentSheet
            // 
            this.CurrentSheet.AutoSize = true;
            this.CurrentSheet.Location = new System.Drawing.Point(7, 67);
            this.CurrentSheet.Name = "CurrentSheet";
            this.CurrentSheet.Size = new System.Drawing.Size(111, 17);
            this.CurrentSheet.TabIndex = 3;
            this.CurrentSheet.Text = "Use current Sheet";
            this.CurrentSheet.UseVisualStyleBackColor = true;
            // 
            // CreateWorksheet
            // 
            this.CreateWorksheet.AutoSize = true;
            this.CreateWorksheet.Location = new System.Drawing.Point(7, 43);
            this.CreateWorksheet.Name = "CreateWorksheet";
            this.CreateWorksheet.Size = new System.Drawing.Size(219, 17);
            this.CreateWorksheet.TabIndex = 2;
            this.CreateWorksheet.TabStop = true;
            this.CreateWorksheet.Text = "Create a new Sheet in current Workbook";
            this.CreateWorksheet.UseVisualStyleBackColor = true;
            // 
            // CreateWorkbook
            // 
            this.CreateWorkbook.AutoSize = true;
            this.CreateWorkbook.Location = new System.Drawing.Point(7, 19);
            this.CreateWorkbook.Name = "CreateWorkbook";
            this.CreateWorkbook.Size = new System.Drawing.Size(141, 17);
            this.CreateWorkbook.TabIndex = 1;
            this.CreateWorkbook.TabStop = true;
            this.CreateWorkbook.Text = "Create a new Workbook";
            this.CreateWorkbook.UseVisualStyleBackColor = true;
            // 
            // groupBox2
            // 
            groupBox2.Controls.Add(this.DynamicRowLabels);
            groupBox2.Controls.Add(this.expandChildrenCheckbox);
            groupBox2.Controls.Add(this.expandableMembersCheckbox);
            groupBox2.Controls.Add(this.deleteRemovedRowsCheckbox);
            groupBox2.Controls.Add(this.constrainRowsCheckbox);
            groupBox2.Location = new System.Drawing.Point(12, 110);
            groupBox2.Name = "groupBox2";
            groupBox2.Size = new System.Drawing.Size(253, 119);
            groupBox2.TabIndex = 4;
            groupBox2.TabStop = false;
            groupBox2.Text = "Default Selections";
            // 
            // DynamicRowLabels
            // 
            this.DynamicRowLabels.AutoSize = true;
            this.DynamicRowLabels.Location = new System.Drawing.Point(7, 67);
            this.DynamicRowLabels.Name = "DynamicRowLabels";
            this.DynamicRowLabels.Size = new System.Drawing.Size(126, 17);
            this.DynamicRowLabels.TabIndex = 9;
            this.DynamicRowLabels.Text = "Dynamic Row Labels";
            this.DynamicRowLabels.UseVisualStyleBackColor = true;
            // 
            // expandChildrenCheckbox
            // 
            this.expandChildrenCheckbox.AutoSize = true;
            this.expandChildrenCheckbox.Location = new System.Drawing.Point(26, 92);
            this.expandChildrenCheckbox.Name = "expandChildrenCheckbox";
            this.expandChildrenCheckbox.Size = new System.Drawing.Size(168, 17);
            this.expandChildrenCheckbox.TabIndex = 8;
            this.expandChildrenCheckbox.Text = "Expand Children below Parent";
            this.expandChildrenCheckbox.UseVisualStyleBackColor = true;
            this.expandChildrenCheckbox.Visible = false;
            // 
            // expandableMembersCheckbox
            // 
            this.expandableMembersCheckbox.AutoSize = true;
            this.expandableMembersCheckbox.Location = new System.Drawing.Point(88, 90);
            this.expandableMembersCheckbox.Name = "expandableMembersCheckbox";
            this.expandableMembersCheckbox.Size = new System.Drawing.Size(128, 17);
            this.expandableMembersCheckbox.TabIndex = 7;
            this.expandableMembersCheckbox.Text = "Expandable Members";
            this.expandableMembersCheckbox.UseVisualStyleBackColor = true;
            this.expandableMembersCheckbox.Visible = false;
            // 
            // deleteRemovedRowsCheckbox
            // 
            this.deleteRemovedRowsCheckbox.AutoSize = true;
            this.deleteRemovedRowsCheckbox.Location = new System.Drawing.Point(7, 44);
            this.deleteRemovedRowsCheckbox.Name = "deleteRemovedRowsCheckbox";
            this.deleteRemovedRowsCheckbox.Size = new System.Drawing.Size(136, 17);
            this.deleteRemovedRowsCheckbox.TabIndex = 6;
            this.deleteRemovedRowsCheckbox.Text = "Delete Removed Rows";
            this.deleteRemovedRowsCheckbox.UseVisualStyleBackColor = true;
            // 
            // constrainRowsCheckbox
            // 
            this.constrainRowsCheckbox.AutoSize = true;
            this.constrainRowsCheckbox.Location = new System.Drawing.Point(7, 20);
            this.constrainRowsCheckbox.Name = "constrainRowsCheckbox";
            this.constrainRowsCheckbox.Size = new System.Drawing.Size(132, 17);
            this.constrainRowsCheckbox.TabIndex = 5;
            this.constrainRowsCheckbox.Text = "Constrain Empty Rows";
            this.constrainRowsCheckbox.UseVisualStyleBackColor = true;
            // 
            // groupBox3
            // 
            groupBox3.Controls.Add(this.AutoShowSidebar);
            groupBox3.Location = new System.Drawing.Point(273, 180);
            groupBox3.Name = "groupBox3";
            groupBox3.Size = new System.Drawing.Size(201, 49);
            groupBox3.TabIndex = 9;
            groupBox3.TabStop = false;
            groupBox3.Text = "Options";
            // 
            // AutoShowSidebar
            // 
            this.AutoShowSidebar.AutoSize = true;
            this.AutoShowSidebar.Location = new System.Drawing.Point(20, 20);
            this.AutoShowSidebar.Name = "AutoShowSidebar";
            this.AutoShowSidebar.Size = new System.Drawing.Size(160, 17);
            this.AutoShowSidebar.TabIndex = 10;
            this.AutoShowSidebar.Text = "Automatically display sidebar";
            this.AutoShowSidebar.UseVisualStyleBackColor = true;
            // 
            // saveButton
            // 
            this.saveButton.Location = new System.Drawing.Point(162, 240);
            this.saveButton.Name = "saveButton";
            this.saveButton.Size = new System.Drawing.Size(75, 23);
            this.saveButton.TabIndex = 11;
            this.saveButton.Text = "Save";
            this.saveButton.UseVisualStyleBackColor = true;
            this.saveButton.Click += new System.EventHandler(this.OnSaveButtonClick);
            // 
            // cancelBtn
            // 
            this.cancelBtn.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelBtn.Location = new System.Drawing.Point(271, 240);
            this.cancelBtn.Name = "cancelBtn";
            this.cancelBtn.Size = new System.Drawing.Size(75, 23);
            this.cancelBtn.TabIndex = 12;
            this.cancelBtn.Text = "Cancel";
            this.cancelBtn.UseVisualStyleBackColor = true;
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.ExcelFunctions);
            this.groupBox4.Controls.Add(this.DetailButton);
            this.groupBox4.Controls.Add(this.AggregateButton);
            this.groupBox4.Controls.Add(this.FormulaButton);
            this.groupBox4.Controls.Add(this.FormatCells);
            this.groupBox4.Location = new System.Drawing.Point(271, 12);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(203, 163);
            this.groupBox4.TabIndex = 13;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "Formatting";
            // 
            // DetailButton
            // 
            this.DetailButton.Location = new System.Drawing.Point(35, 99);
            this.DetailButton.Name = "DetailButton";
            this.DetailButton.Size = new System.Drawing.Size(134, 26);
            this.DetailButton.TabIndex = 3;
            this.DetailButton.Text = "Details";
            this.DetailButton.UseVisualStyleBackColor = true;
            this.DetailButton.Click += new System.EventHandler(this.OnDetailsFormat);
            // 
            // AggregateButton
            // 
            this.AggregateButton.Location = new System.Drawing.Point(35, 70);
            this.AggregateButton.Name = "AggregateButton";
            this.AggregateButton.Size = new System.Drawing.Size(134, 26);
            this.AggregateButton.TabIndex = 2;
            this.AggregateButton.Text = "Aggregates";
            this.AggregateButton.UseVisualStyleBackColor = true;
            this.AggregateButton.Click += new System.EventHandler(this.OnAggregateFormat);
            // 
            // FormulaButton
            // 
            this.FormulaButton.Location = new System.Drawing.Point(35, 41);
            this.FormulaButton.Name = "FormulaButton";
            this.FormulaButton.Size = new System.Drawing.Size(134, 26);
            this.FormulaButton.TabIndex = 1;
            this.FormulaButton.Text = "Formulas";
            this.FormulaButton.UseVisualStyleBackColor = true;
            this.FormulaButton.Click += new System.EventHandler(this.OnFormulaFormat);
            // 
            // FormatCells
            // 
            this.FormatCells.AutoSize = true;
            this.FormatCells.Location = new System.Drawing.Point(19, 20);
            this.FormatCells.Name = "FormatCells";
            this.FormatCells.Size = new System.Drawing.Size(83, 17);
            this.FormatCells.TabIndex = 0;
            this.FormatCells.Text = "Format Cells";
            this.FormatCells.UseVisualStyleBackColor = true;
            // 
            // ExcelFunctions
            // 
            this.ExcelFunctions.Location = new System.Drawing.Point(35, 128);
            this.ExcelFunctions.Name = "ExcelFunctions";
            this.ExcelFunctions.Size = new System.Drawing.Size(134, 26);
            this.ExcelFunctions.TabIndex = 4;
            this.ExcelFunctions.Text = "Excel Functions";
            this.ExcelFunctions.UseVisualStyleBackColor = true;
            this.ExcelFunctions.Click += new System.EventHandler(this.OnExcelFunctionsFormat);
            // 
            // SliceOptionsForm
            // 
            this.AcceptButton = this.saveButton;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.cancelBtn;
            this.ClientSize = new System.Drawing.Size(487, 273);
            this.Controls.Add(this.groupBox4);
            this.Controls.Add(groupBox3);
            this.Controls.Add(this.cancelBtn);
            this.Controls.Add(this.saveButton);
            this.Controls.Add(groupBox2);
            this.Controls.Add(groupBox1);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SliceOptionsForm";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Slice Options";
            this.Load += new System.EventHandler(this.OnSliceOptionsFormLoad);
            groupBox1.ResumeLayout(false);
            groupBox1.PerformLayout();
            groupBox2.ResumeLayout(false);
            groupBox2.PerformLayout();
            groupBox3.ResumeLayout(false);
            groupBox3.PerformLayout();
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
        private System.Windows.Forms.CheckBox expandChildrenCheckbox;
        private System.Windows.Forms.CheckBox expandableMembersCheckbox;
        private System.Windows.Forms.CheckBox deleteRemovedRowsCheckbox;
        private System.Windows.Forms.CheckBox constrainRowsCheckbox;
        private System.Windows.Forms.Button saveButton;
        private System.Windows.Forms.RadioButton CreateWorksheet;
        private System.Windows.Forms.RadioButton CreateWorkbook;
        private System.Windows.Forms.RadioButton CurrentSheet;
        private System.Windows.Forms.Button cancelBtn;
        private System.Windows.Forms.CheckBox AutoShowSidebar;
        private System.Windows.Forms.GroupBox groupBox4;
        private System.Windows.Forms.Button DetailButton;
        private System.Windows.Forms.Button AggregateButton;
        private System.Windows.Forms.Button FormulaButton;
        private System.Windows.Forms.CheckBox FormatCells;
        private System.Windows.Forms.ColorDialog ColorPicker;
        private System.Windows.Forms.CheckBox DynamicRowLabels;
        private System.Windows.Forms.Button ExcelFunctions;
    }
}
