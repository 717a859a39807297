namespace PowerExcel.Dialogs.Slice
{
    partial class OpenSliceForm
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
            this.connectionComboBox = new System.Windows.Forms.ComboBox();
            this.cubeComboBox = new System.Windows.Forms.ComboBox();
            this.slicesListBox = new System.Windows.Forms.ListBox();
            this.PivotTable = new System.Windows.Forms.RadioButton();
            this.ReadWrite = new System.Windows.Forms.RadioButton();
            this.DataTable = new System.Windows.Forms.RadioButton();
            this.cbEmptyRows = new System.Windows.Forms.CheckBox();
            this.cbDeleteRows = new System.Windows.Forms.CheckBox();
            this.DynamicRowLabels = new System.Windows.Forms.CheckBox();
            this.NewWorkbook = new System.Windows.Forms.RadioButton();
            this.NewWorksheet = new System.Windows.Forms.RadioButton();
            this.ExistingWorksheet = new System.Windows.Forms.RadioButton();
            this.CellLocation = new System.Windows.Forms.TextBox();
            this.openButton = new System.Windows.Forms.Button();
            this.cancelBtn = new System.Windows.Forms.Button();
            System.Windows.Forms.Label label1 = new System.Windows.Forms.Label();
            System.Windows.Forms.Label label2 = new System.Windows.Forms.Label();
            System.Windows.Forms.Label label3 = new System.Windows.Forms.Label();
            System.Windows.Forms.Label label4 = new System.Windows.Forms.Label();
            System.Windows.Forms.GroupBox groupBox1 = new System.Windows.Forms.GroupBox();
            System.Windows.Forms.GroupBox groupBox2 = new System.Windows.Forms.GroupBox();
            System.Windows.Forms.GroupBox groupBox3 = new System.Windows.Forms.GroupBox();
            groupBox1.SuspendLayout();
            groupBox2.SuspendLayout();
            groupBox3.SuspendLayout();
            this.SuspendLayout();
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.Location = new System.Drawing.Point(12, 12);
            label1.Name = "label1";
            label1.Size = new System.Drawing.Size(61, 13);
            label1.TabIndex = 0;
            label1.Text = "Connection";
            // 
            // connectionComboBox
            // 
            this.connectionComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.connectionComboBox.FormattingEnabled = true;
            this.connectionComboBox.Location = new System.Drawing.Point(85, 9);
            this.connectionComboBox.Name = "connectionComboBox";
            this.connectionComboBox.Size = new System.Drawing.Size(263, 21);
            this.connectionComboBox.TabIndex = 1;
            this.connectionComboBox.SelectedIndexChanged += new System.EventHandler(this.OnConnectionChanged);
            // 
            // label2
            // 
            label2.AutoSize = true;
            label2.Location = new System.Drawing.Point(12, 39);
            label2.Name = "label2";
            label2.Size = new System.Drawing.Size(32, 13);
            label2.TabIndex = 2;
            label2.Text = "Cube";
            // 
            // cubeComboBox
            // 
            this.cubeComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cubeComboBox.FormattingEnabled = true;
            this.cubeComboBox.Location = new System.Drawing.Point(85, 36);
            this.cubeComboBox.Name = "cubeComboBox";
            this.cubeComboBox.Size = new System.Drawing.Size(263, 21);
            this.cubeComboBox.TabIndex = 3;
            this.cubeComboBox.SelectedIndexChanged += new System.EventHandler(this.OnCubeChanged);
            // 
            // label3
            // 
            label3.AutoSize = true;
            label3.Location = new System.Drawing.Point(12, 66);
            label3.Name = "label3";
            label3.Size = new System.Drawing.Size(35, 13);
            label3.TabIndex = 4;
            label3.Text = "Slices";
            // 
            // slicesListBox
            // 
            this.slicesListBox.DisplayMember = "Name";
            this.slicesListBox.FormattingEnabled = true;
            this.slicesListBox.Location = new System.Drawing.Point(15, 82);
            this.slicesListBox.Name = "slicesListBox";
            this.slicesListBox.Size = new System.Drawing.Size(333, 95);
            this.slicesListBox.TabIndex = 5;
            this.slicesListBox.SelectedIndexChanged += new System.EventHandler(this.OnSliceSelected);
            this.slicesListBox.DoubleClick += new System.EventHandler(this.OnOpenButtonClick);
            // 
            // groupBox1
            // 
            groupBox1.Controls.Add(this.DataTable);
            groupBox1.Controls.Add(this.ReadWrite);
            groupBox1.Controls.Add(this.PivotTable);
            groupBox1.Location = new System.Drawing.Point(12, 185);
            groupBox1.Name = "groupBox1";
            groupBox1.Size = new System.Drawing.Size(165, 91);
            groupBox1.TabIndex = 6;
            groupBox1.TabStop = false;
            groupBox1.Text = "PowerExcel Slice";
            // 
            // PivotTable
            // 
            this.PivotTable.AutoSize = true;
            this.PivotTable.Checked = true;
            this.PivotTable.Location = new System.Drawing.Point(11, 18);
            this.PivotTable.Name = "PivotTable";
            this.PivotTable.Size = new System.Drawing.Size(76, 17);
            this.PivotTable.TabIndex = 7;
            this.PivotTable.TabStop = true;
            this.PivotTable.Text = "PivotTable";
            this.PivotTable.UseVisualStyleBackColor = true;
            this.PivotTable.CheckedChanged += new System.EventHandler(this.OnSliceTypeChanged);
            // 
            // ReadWrite
            // 
            this.ReadWrite.AutoSize = true;
            this.ReadWrite.Location = new System.Drawing.Point(11, 41);
            this.ReadWrite.Name = "ReadWrite";
            this.ReadWrite.Size = new System.Drawing.Size(126, 17);
            this.ReadWrite.TabIndex = 8;
            this.ReadWrite.Text = "Read/Write Formulas";
            this.ReadWrite.UseVisualStyleBackColor = true;
            this.ReadWrite.CheckedChanged += new System.EventHandler(this.OnSliceTypeChanged);
            // 
            // DataTable
            // 
            this.DataTable.AutoSize = true;
            this.DataTable.Location = new System.Drawing.Point(11, 64);
            this.DataTable.Name = "DataTable";
            this.DataTable.Size = new System.Drawing.Size(86, 17);
            this.DataTable.TabIndex = 9;
            this.DataTable.Text = "Power Query";
            this.DataTable.UseVisualStyleBackColor = true;
            this.DataTable.CheckedChanged += new System.EventHandler(this.OnSliceTypeChanged);
            // 
            // groupBox2
            // 
            groupBox2.Controls.Add(this.DynamicRowLabels);
            groupBox2.Controls.Add(this.cbDeleteRows);
            groupBox2.Controls.Add(this.cbEmptyRows);
            groupBox2.Location = new System.Drawing.Point(183, 185);
            groupBox2.Name = "groupBox2";
            groupBox2.Size = new System.Drawing.Size(165, 91);
            groupBox2.TabIndex = 10;
            groupBox2.TabStop = false;
            groupBox2.Text = "Options";
            // 
            // cbEmptyRows
            // 
            this.cbEmptyRows.AutoSize = true;
            this.cbEmptyRows.Location = new System.Drawing.Point(9, 19);
            this.cbEmptyRows.Name = "cbEmptyRows";
            this.cbEmptyRows.Size = new System.Drawing.Size(132, 17);
            this.cbEmptyRows.TabIndex = 11;
            this.cbEmptyRows.Text = "Constrain Empty Rows";
            this.cbEmptyRows.UseVisualStyleBackColor = true;
            // 
            // cbDeleteRows
            // 
            this.cbDeleteRows.AutoSize = true;
            this.cbDeleteRows.Location = new System.Drawing.Point(9, 42);
            this.cbDeleteRows.Name = "cbDeleteRows";
            this.cbDeleteRows.Size = new System.Drawing.Size(136, 17);
            this.cbDeleteRows.TabIndex = 12;
            this.cbDeleteRows.Text = "Delete Removed Rows";
            this.cbDeleteRows.UseVisualStyleBackColor = true;
            // 
            // DynamicRowLabels
            // 
            this.DynamicRowLabels.AutoSize = true;
            this.DynamicRowLabels.Location = new System.Drawing.Point(9, 65);
            this.DynamicRowLabels.Name = "DynamicRowLabels";
            this.DynamicRowLabels.Size = new System.Drawing.Size(126, 17);
            this.DynamicRowLabels.TabIndex = 13;
            this.DynamicRowLabels.Text = "Dynamic Row Labels";
            this.DynamicRowLabels.UseVisualStyleBackColor = true;
            // 
            // groupBox3
            // 
            groupBox3.Controls.Add(this.CellLocation);
            groupBox3.Controls.Add(label4);
            groupBox3.Controls.Add(this.ExistingWorksheet);
            groupBox3.Controls.Add(this.NewWorksheet);
            groupBox3.Controls.Add(this.NewWorkbook);
            groupBox3.Location = new System.Drawing.Point(12, 282);
            groupBox3.Name = "groupBox3";
            groupBox3.Size = new System.Drawing.Size(336, 67);
            groupBox3.TabIndex = 14;
            groupBox3.TabStop = false;
            groupBox3.Text = "Insert Into";
            // 
            // NewWorkbook
            // 
            this.NewWorkbook.AutoSize = true;
            this.NewWorkbook.Location = new System.Drawing.Point(11, 20);
            this.NewWorkbook.Name = "NewWorkbook";
            this.NewWorkbook.Size = new System.Drawing.Size(97, 17);
            this.NewWorkbook.TabIndex = 15;
            this.NewWorkbook.Text = "New Workbook";
            this.NewWorkbook.UseVisualStyleBackColor = true;
            // 
            // NewWorksheet
            // 
            this.NewWorksheet.AutoSize = true;
            this.NewWorksheet.Location = new System.Drawing.Point(11, 42);
            this.NewWorksheet.Name = "NewWorksheet";
            this.NewWorksheet.Size = new System.Drawing.Size(100, 17);
            this.NewWorksheet.TabIndex = 16;
            this.NewWorksheet.Text = "New Worksheet";
            this.NewWorksheet.UseVisualStyleBackColor = true;
            // 
            // ExistingWorksheet
            // 
            this.ExistingWorksheet.AutoSize = true;
            this.ExistingWorksheet.Checked = true;
            this.ExistingWorksheet.Location = new System.Drawing.Point(163, 20);
            this.ExistingWorksheet.Name = "ExistingWorksheet";
            this.ExistingWorksheet.Size = new System.Drawing.Size(114, 17);
            this.ExistingWorksheet.TabIndex = 17;
            this.ExistingWorksheet.TabStop = true;
            this.ExistingWorksheet.Text = "Current Worksheet";
            this.ExistingWorksheet.UseVisualStyleBackColor = true;
            // 
            // label4
            // 
            label4.AutoSize = true;
            label4.Location = new System.Drawing.Point(175, 44);
            label4.Name = "label4";
            label4.Size = new System.Drawing.Size(51, 13);
            label4.TabIndex = 18;
            label4.Text = "Location:";
            // 
            // CellLocation
            // 
            this.CellLocation.Location = new System.Drawing.Point(230, 40);
            this.CellLocation.Name = "CellLocation";
            this.CellLocation.Size = new System.Drawing.Size(62, 20);
            this.CellLocation.TabIndex = 19;
            // 
            // openButton
            // 
            this.openButton.Location = new System.Drawing.Point(192, 358);
            this.openButton.Name = "openButton";
            this.openButton.Size = new System.Drawing.Size(75, 23);
            this.openButton.TabIndex = 20;
            this.openButton.Text = "Open";
            this.openButton.UseVisualStyleBackColor = true;
            this.openButton.Click += new System.EventHandler(this.OnOpenButtonClick);
            // 
            // cancelBtn
            // 
            this.cancelBtn.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelBtn.Location = new System.Drawing.Point(273, 358);
            this.cancelBtn.Name = "cancelBtn";
            this.cancelBtn.Size = new System.Drawing.Size(75, 23);
            this.cancelBtn.TabIndex = 21;
            this.cancelBtn.Text = "Cancel";
            this.cancelBtn.UseVisualStyleBackColor = true;
            // 
            // OpenSliceForm
            // 
            this.AcceptButton = this.openButton;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.cancelBtn;
            this.ClientSize = new System.Drawing.Size(360, 393);
            this.Controls.Add(this.cancelBtn);
            this.Controls.Add(this.openButton);
            this.Controls.Add(groupBox3);
            this.Controls.Add(groupBox2);
            this.Controls.Add(groupBox1);
            this.Controls.Add(this.slicesListBox);
            this.Controls.Add(label3);
            this.Controls.Add(this.cubeComboBox);
            this.Controls.Add(label2);
            this.Controls.Add(this.connectionComboBox);
            this.Controls.Add(label1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "OpenSliceForm";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Open Slice";
            this.Load += new System.EventHandler(this.OnOpenSliceFormLoad);
            groupBox1.ResumeLayout(false);
            groupBox1.PerformLayout();
            groupBox2.ResumeLayout(false);
            groupBox2.PerformLayout();
            groupBox3.ResumeLayout(false);
            groupBox3.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
        private System.Windows.Forms.ComboBox connectionComboBox;
        private System.Windows.Forms.ComboBox cubeComboBox;
        private System.Windows.Forms.ListBox slicesListBox;
        private System.Windows.Forms.RadioButton PivotTable;
        private System.Windows.Forms.RadioButton ReadWrite;
        private System.Windows.Forms.RadioButton DataTable;
        protected internal System.Windows.Forms.CheckBox cbEmptyRows;
        protected internal System.Windows.Forms.CheckBox cbDeleteRows;
        protected internal System.Windows.Forms.CheckBox DynamicRowLabels;
        private System.Windows.Forms.RadioButton NewWorkbook;
        private System.Windows.Forms.RadioButton NewWorksheet;
        private System.Windows.Forms.RadioButton ExistingWorksheet;
        private System.Windows.Forms.TextBox CellLocation;
        private System.Windows.Forms.Button openButton;
        private System.Windows.Forms.Button cancelBtn;
    }
}
