namespace PowerExcel.Dialogs.Sidebar {
    partial class OlationSidebar {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            this.label5 = new System.Windows.Forms.Label();
            this.cube_combobox = new System.Windows.Forms.ComboBox();
            this.label6 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.database_combobox = new System.Windows.Forms.ComboBox();
            this.DimensionTypes = new System.Windows.Forms.ImageList(this.components);
            this.rows_Listview = new PowerExcel.Dialogs.CustomControls.CustomListView();
            this.RowDimensions = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.RowMembers = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.columns_Listview = new PowerExcel.Dialogs.CustomControls.CustomListView();
            this.ColumnDimensions = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.ColumnMembers = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.filters_Listview = new PowerExcel.Dialogs.CustomControls.CustomListView();
            this.FilterDimensions = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.FilterMembers = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.DynamicRowLabels = new System.Windows.Forms.CheckBox();
            this.cbDeleteRows = new System.Windows.Forms.CheckBox();
            this.cbEmptyRows = new System.Windows.Forms.CheckBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.DataTable = new System.Windows.Forms.RadioButton();
            this.ReadWrite = new System.Windows.Forms.RadioButton();
            this.PivotTable = new System.Windows.Forms.RadioButton();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.pictureBox2 = new System.Windows.Forms.PictureBox();
            this.pictureBox3 = new System.Windows.Forms.PictureBox();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.InsertCellLocation = new System.Windows.Forms.Button();
            this.CellLocation = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.ExistingWorksheet = new System.Windows.Forms.RadioButton();
            this.NewWorksheet = new System.Windows.Forms.RadioButton();
            this.NewWorkbook = new System.Windows.Forms.RadioButton();
            this.NewSlice = new System.Windows.Forms.Button();
            this.DatabaseCellReference = new System.Windows.Forms.Button();
            this.CubeCellReference = new System.Windows.Forms.Button();
            this.EmbeddedExcelFunctions = new System.Windows.Forms.CheckBox();
            this.FormatCells = new System.Windows.Forms.CheckBox();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).BeginInit();
            this.groupBox3.SuspendLayout();
            this.SuspendLayout();
            // 
            // label5
            // 
            this.label5.Location = new System.Drawing.Point(7, 48);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(35, 13);
            this.label5.TabIndex = 0;
            this.label5.Text = "Cube";
            // 
            // cube_combobox
            // 
            this.cube_combobox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cube_combobox.Enabled = false;
            this.cube_combobox.FormattingEnabled = true;
            this.cube_combobox.Location = new System.Drawing.Point(8, 64);
            this.cube_combobox.Name = "cube_combobox";
            this.cube_combobox.Size = new System.Drawing.Size(315, 21);
            this.cube_combobox.TabIndex = 1;
            this.cube_combobox.SelectedIndexChanged += new System.EventHandler(this.OnCubeSelectionChanged);
            this.cube_combobox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.OnComboboxKeyPress);
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(26, 91);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(34, 13);
            this.label6.TabIndex = 2;
            this.label6.Text = "Filters";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(25, 215);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(47, 13);
            this.label7.TabIndex = 4;
            this.label7.Text = "Columns";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(25, 314);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(34, 13);
            this.label8.TabIndex = 6;
            this.label8.Text = "Rows";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(7, 8);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(53, 13);
            this.label1.TabIndex = 9;
            this.label1.Text = "Database";
            // 
            // database_combobox
            // 
            this.database_combobox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.database_combobox.Enabled = false;
            this.database_combobox.FormattingEnabled = true;
            this.database_combobox.Location = new System.Drawing.Point(8, 24);
            this.database_combobox.Name = "database_combobox";
            this.database_combobox.Size = new System.Drawing.Size(316, 21);
            this.database_combobox.TabIndex = 10;
            this.database_combobox.SelectedIndexChanged += new System.EventHandler(this.OnDatabaseSelectionChanged);
            this.database_combobox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.OnComboboxKeyPress);
            // 
            // DimensionTypes
            // 
            this.DimensionTypes.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
            this.DimensionTypes.ImageSize = new System.Drawing.Size(16, 16);
            this.DimensionTypes.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // rows_Listview
            // 
            this.rows_Listview.AllowDrop = true;
            this.rows_Listview.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.RowDimensions,
            this.RowMembers});
            this.rows_Listview.Enabled = false;
            this.rows_Listview.FullRowSelect = true;
            this.rows_Listview.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            this.rows_Listview.HideSelection = false;
            this.rows_Listview.LineAfter = -1;
            this.rows_Listview.LineBefore = -1;
            this.rows_Listview.Location = new System.Drawing.Point(8, 332);
            this.rows_Listview.MultiSelect = false;
            this.rows_Listview.Name = "rows_Listview";
            this.rows_Listview.ShowItemToolTips = true;
            this.rows_Listview.Size = new System.Drawing.Size(343, 78);
            this.rows_Listview.SmallImageList = this.DimensionTypes;
            this.rows_Listview.TabIndex = 16;
            this.rows_Listview.Tag = "rows";
            this.rows_Listview.UseCompatibleStateImageBehavior = false;
            this.rows_Listview.View = System.Windows.Forms.View.Details;
            this.rows_Listview.ItemDrag += new System.Windows.Forms.ItemDragEventHandler(this.OnRowsListViewItemDrag);
            this.rows_Listview.SelectedIndexChanged += new System.EventHandler(this.OnRowsListViewSelectedIndexChanged);
            this.rows_Listview.DragDrop += new System.Windows.Forms.DragEventHandler(this.OnRowsListViewDragDrop);
            this.rows_Listview.DragOver += new System.Windows.Forms.DragEventHandler(this.OnRowsListViewDragOver);
            this.rows_Listview.DragLeave += new System.EventHandler(this.OnRowsListViewDragLeave);
            this.rows_Listview.DoubleClick += new System.EventHandler(this.OnDimensionsListViewDoubleClick);
            // 
            // columns_Listview
            // 
            this.columns_Listview.AllowDrop = true;
            this.columns_Listview.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.ColumnDimensions,
            this.ColumnMembers});
            this.columns_Listview.Enabled = false;
            this.columns_Listview.FullRowSelect = true;
            this.columns_Listview.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            this.columns_Listview.HideSelection = false;
            this.columns_Listview.LineAfter = -1;
            this.columns_Listview.LineBefore = -1;
            this.columns_Listview.Location = new System.Drawing.Point(8, 232);
            this.columns_Listview.MultiSelect = false;
            this.columns_Listview.Name = "columns_Listview";
            this.columns_Listview.ShowItemToolTips = true;
            this.columns_Listview.Size = new System.Drawing.Size(343, 78);
            this.columns_Listview.SmallImageList = this.DimensionTypes;
            this.columns_Listview.TabIndex = 15;
            this.columns_Listview.Tag = "columns";
            this.columns_Listview.UseCompatibleStateImageBehavior = false;
            this.columns_Listview.View = System.Windows.Forms.View.Details;
            this.columns_Listview.ItemDrag += new System.Windows.Forms.ItemDragEventHandler(this.OnColumnsListViewItemDrag);
            this.columns_Listview.SelectedIndexChanged += new System.EventHandler(this.OnColumnsListViewSelectedIndexChanged);
            this.columns_Listview.DragDrop += new System.Windows.Forms.DragEventHandler(this.OnColumnsListViewDragDrop);
            this.columns_Listview.DragOver += new System.Windows.Forms.DragEventHandler(this.OnColumnsListViewDragOver);
            this.columns_Listview.DragLeave += new System.EventHandler(this.OnColumnsListViewDragLeave);
            this.columns_Listview.DoubleClick += new System.EventHandler(this.OnDimensionsListViewDoubleClick);
            // 
            // filters_Listview
            // 
            this.filters_Listview.AllowDrop = true;
            this.filters_Listview.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.FilterDimensions,
            this.FilterMembers});
            this.filters_Listview.Enabled = false;
            this.filters_Listview.FullRowSelect = true;
            this.filters_Listview.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            this.filters_Listview.HideSelection = false;
            this.filters_Listview.LineAfter = -1;
            this.filters_Listview.LineBefore = -1;
            this.filters_Listview.Location = new System.Drawing.Point(8, 107);
            this.filters_Listview.MultiSelect = false;
            this.filters_Listview.Name = "filters_Listview";
            this.filters_Listview.ShowItemToolTips = true;
            this.filters_Listview.Size = new System.Drawing.Size(343, 104);
            this.filters_Listview.SmallImageList = this.DimensionTypes;
            this.filters_Listview.TabIndex = 14;
            this.filters_Listview.Tag = "filters";
            this.filters_Listview.UseCompatibleStateImageBehavior = false;
            this.filters_Listview.View = System.Windows.Forms.View.Details;
            this.filters_Listview.ItemDrag += new System.Windows.Forms.ItemDragEventHandler(this.OnFiltersListViewItemDrag);
            this.filters_Listview.SelectedIndexChanged += new System.EventHandler(this.OnFiltersListViewSelectedIndexChanged);
            this.filters_Listview.DragDrop += new System.Windows.Forms.DragEventHandler(this.OnFiltersListViewDragDrop);
            this.filters_Listview.DragOver += new System.Windows.Forms.DragEventHandler(this.OnFiltersListViewDragOver);
            this.filters_Listview.DragLeave += new System.EventHandler(this.OnFiltersListViewDragLeave);
            this.filters_Listview.DoubleClick += new System.EventHandler(this.OnDimensionsListViewDoubleClick);
            // 
            // FilterDimensions
            // 
            this.FilterDimensions.Text = "Dimension";
            // 
            // FilterMembers
            // 
            this.FilterMembers.Text = "Members";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.FormatCells);
            this.groupBox1.Controls.Add(this.EmbeddedExcelFunctions);
            this.groupBox1.Controls.Add(this.DynamicRowLabels);
            this.groupBox1.Controls.Add(this.cbDeleteRows);
            this.groupBox1.Controls.Add(this.cbEmptyRows);
            this.groupBox1.Location = new System.Drawing.Point(10, 486);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(166, 130);
            this.groupBox1.TabIndex = 18;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Options";
            // 
            // DynamicRowLabels
            // 
            this.DynamicRowLabels.AutoSize = true;
            this.DynamicRowLabels.Enabled = false;
            this.DynamicRowLabels.Location = new System.Drawing.Point(9, 65);
            this.DynamicRowLabels.Name = "DynamicRowLabels";
            this.DynamicRowLabels.Size = new System.Drawing.Size(126, 17);
            this.DynamicRowLabels.TabIndex = 16;
            this.DynamicRowLabels.Text = "Dynamic Row Labels";
            this.DynamicRowLabels.UseVisualStyleBackColor = true;
            // 
            // cbDeleteRows
            // 
            this.cbDeleteRows.AutoSize = true;
            this.cbDeleteRows.Enabled = false;
            this.cbDeleteRows.Location = new System.Drawing.Point(9, 42);
            this.cbDeleteRows.Name = "cbDeleteRows";
            this.cbDeleteRows.Size = new System.Drawing.Size(136, 17);
            this.cbDeleteRows.TabIndex = 15;
            this.cbDeleteRows.Text = "Delete Removed Rows";
            this.cbDeleteRows.UseVisualStyleBackColor = true;
            // 
            // cbEmptyRows
            // 
            this.cbEmptyRows.AutoSize = true;
            this.cbEmptyRows.Enabled = false;
            this.cbEmptyRows.Location = new System.Drawing.Point(9, 19);
            this.cbEmptyRows.Name = "cbEmptyRows";
            this.cbEmptyRows.Size = new System.Drawing.Size(132, 17);
            this.cbEmptyRows.TabIndex = 14;
            this.cbEmptyRows.Text = "Constrain Empty Rows";
            this.cbEmptyRows.UseVisualStyleBackColor = true;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.DataTable);
            this.groupBox2.Controls.Add(this.ReadWrite);
            this.groupBox2.Controls.Add(this.PivotTable);
            this.groupBox2.Location = new System.Drawing.Point(182, 486);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(165, 91);
            this.groupBox2.TabIndex = 19;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "PowerExcel Slice";
            // 
            // DataTable
            // 
            this.DataTable.AutoSize = true;
            this.DataTable.Location = new System.Drawing.Point(11, 64);
            this.DataTable.Name = "DataTable";
            this.DataTable.Size = new System.Drawing.Size(86, 17);
            this.DataTable.TabIndex = 2;
            this.DataTable.Text = "Power Query";
            this.DataTable.UseVisualStyleBackColor = true;
            this.DataTable.Click += new System.EventHandler(this.OnUsePowerQuery);
            // 
            // ReadWrite
            // 
            this.ReadWrite.AutoSize = true;
            this.ReadWrite.Location = new System.Drawing.Point(11, 41);
            this.ReadWrite.Name = "ReadWrite";
            this.ReadWrite.Size = new System.Drawing.Size(126, 17);
            this.ReadWrite.TabIndex = 1;
            this.ReadWrite.Text = "Read/Write Formulas";
            this.ReadWrite.UseVisualStyleBackColor = true;
            this.ReadWrite.Click += new System.EventHandler(this.OnUseReadWrite);
            // 
            // PivotTable
            // 
            this.PivotTable.AutoSize = true;
            this.PivotTable.Checked = true;
            this.PivotTable.Location = new System.Drawing.Point(11, 18);
            this.PivotTable.Name = "PivotTable";
            this.PivotTable.Size = new System.Drawing.Size(76, 17);
            this.PivotTable.TabIndex = 0;
            this.PivotTable.TabStop = true;
            this.PivotTable.Text = "PivotTable";
            this.PivotTable.UseVisualStyleBackColor = true;
            this.PivotTable.Click += new System.EventHandler(this.OnUsePivotTable);
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = global::PowerExcel.Properties.Resources.FilterMembers;
            this.pictureBox1.Location = new System.Drawing.Point(8, 89);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(16, 16);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictureBox1.TabIndex = 20;
            this.pictureBox1.TabStop = false;
            // 
            // pictureBox2
            // 
            this.pictureBox2.Image = global::PowerExcel.Properties.Resources.Columns;
            this.pictureBox2.Location = new System.Drawing.Point(8, 214);
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.Size = new System.Drawing.Size(16, 16);
            this.pictureBox2.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictureBox2.TabIndex = 21;
            this.pictureBox2.TabStop = false;
            // 
            // pictureBox3
            // 
            this.pictureBox3.Image = global::PowerExcel.Properties.Resources.Rows;
            this.pictureBox3.Location = new System.Drawing.Point(9, 313);
            this.pictureBox3.Name = "pictureBox3";
            this.pictureBox3.Size = new System.Drawing.Size(16, 16);
            this.pictureBox3.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictureBox3.TabIndex = 22;
            this.pictureBox3.TabStop = false;
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.InsertCellLocation);
            this.groupBox3.Controls.Add(this.CellLocation);
            this.groupBox3.Controls.Add(this.label3);
            this.groupBox3.Controls.Add(this.ExistingWorksheet);
            this.groupBox3.Controls.Add(this.NewWorksheet);
            this.groupBox3.Controls.Add(this.NewWorkbook);
            this.groupBox3.Location = new System.Drawing.Point(8, 416);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(343, 67);
            this.groupBox3.TabIndex = 23;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Insert Into";
            // 
            // InsertCellLocation
            // 
            this.InsertCellLocation.Image = global::PowerExcel.Properties.Resources.SelectCell;
            this.InsertCellLocation.Location = new System.Drawing.Point(300, 40);
            this.InsertCellLocation.Name = "InsertCellLocation";
            this.InsertCellLocation.Size = new System.Drawing.Size(20, 20);
            this.InsertCellLocation.TabIndex = 5;
            this.InsertCellLocation.UseVisualStyleBackColor = true;
            this.InsertCellLocation.Click += new System.EventHandler(this.OnSelectLocationCell);
            // 
            // CellLocation
            // 
            this.CellLocation.Location = new System.Drawing.Point(230, 40);
            this.CellLocation.Name = "CellLocation";
            this.CellLocation.Size = new System.Drawing.Size(62, 20);
            this.CellLocation.TabIndex = 4;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(175, 44);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(51, 13);
            this.label3.TabIndex = 3;
            this.label3.Text = "Location:";
            // 
            // ExistingWorksheet
            // 
            this.ExistingWorksheet.AutoSize = true;
            this.ExistingWorksheet.Checked = true;
            this.ExistingWorksheet.Location = new System.Drawing.Point(163, 20);
            this.ExistingWorksheet.Name = "ExistingWorksheet";
            this.ExistingWorksheet.Size = new System.Drawing.Size(114, 17);
            this.ExistingWorksheet.TabIndex = 2;
            this.ExistingWorksheet.TabStop = true;
            this.ExistingWorksheet.Text = "Current Worksheet";
            this.ExistingWorksheet.UseVisualStyleBackColor = true;
            this.ExistingWorksheet.Click += new System.EventHandler(this.OnCurrentWorkSheet);
            // 
            // NewWorksheet
            // 
            this.NewWorksheet.Location = new System.Drawing.Point(11, 42);
            this.NewWorksheet.Name = "NewWorksheet";
            this.NewWorksheet.Size = new System.Drawing.Size(112, 16);
            this.NewWorksheet.TabIndex = 1;
            this.NewWorksheet.Text = "New Worksheet";
            this.NewWorksheet.UseVisualStyleBackColor = true;
            // 
            // NewWorkbook
            // 
            this.NewWorkbook.Location = new System.Drawing.Point(11, 20);
            this.NewWorkbook.Name = "NewWorkbook";
            this.NewWorkbook.Size = new System.Drawing.Size(112, 17);
            this.NewWorkbook.TabIndex = 0;
            this.NewWorkbook.Text = "New Workbook";
            this.NewWorkbook.UseVisualStyleBackColor = true;
            // 
            // NewSlice
            // 
            this.NewSlice.Enabled = false;
            this.NewSlice.Image = global::PowerExcel.Properties.Resources.NewSlice;
            this.NewSlice.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.NewSlice.Location = new System.Drawing.Point(272, 587);
            this.NewSlice.Name = "NewSlice";
            this.NewSlice.Size = new System.Drawing.Size(75, 27);
            this.NewSlice.TabIndex = 24;
            this.NewSlice.Text = "Insert";
            this.NewSlice.UseVisualStyleBackColor = true;
            this.NewSlice.Click += new System.EventHandler(this.OnInsertSlice);
            // 
            // DatabaseCellReference
            // 
            this.DatabaseCellReference.Image = global::PowerExcel.Properties.Resources.SelectCell;
            this.DatabaseCellReference.Location = new System.Drawing.Point(331, 23);
            this.DatabaseCellReference.Name = "DatabaseCellReference";
            this.DatabaseCellReference.Size = new System.Drawing.Size(20, 23);
            this.DatabaseCellReference.TabIndex = 25;
            this.DatabaseCellReference.UseVisualStyleBackColor = true;
            this.DatabaseCellReference.Click += new System.EventHandler(this.OnSelectDatabaseCell);
            // 
            // CubeCellReference
            // 
            this.CubeCellReference.Image = global::PowerExcel.Properties.Resources.SelectCell;
            this.CubeCellReference.Location = new System.Drawing.Point(331, 62);
            this.CubeCellReference.Name = "CubeCellReference";
            this.CubeCellReference.Size = new System.Drawing.Size(20, 23);
            this.CubeCellReference.TabIndex = 26;
            this.CubeCellReference.UseVisualStyleBackColor = true;
            this.CubeCellReference.Click += new System.EventHandler(this.OnSelectCubeCell);
            // 
            // EmbeddedExcelFunctions
            // 
            this.EmbeddedExcelFunctions.AutoSize = true;
            this.EmbeddedExcelFunctions.Enabled = false;
            this.EmbeddedExcelFunctions.Location = new System.Drawing.Point(9, 88);
            this.EmbeddedExcelFunctions.Name = "EmbeddedExcelFunctions";
            this.EmbeddedExcelFunctions.Size = new System.Drawing.Size(137, 17);
            this.EmbeddedExcelFunctions.TabIndex = 17;
            this.EmbeddedExcelFunctions.Text = "Embed Excel Functions";
            this.EmbeddedExcelFunctions.UseVisualStyleBackColor = true;
            // 
            // FormatCells
            // 
            this.FormatCells.AutoSize = true;
            this.FormatCells.Enabled = false;
            this.FormatCells.Location = new System.Drawing.Point(9, 111);
            this.FormatCells.Name = "FormatCells";
            this.FormatCells.Size = new System.Drawing.Size(124, 17);
            this.FormatCells.TabIndex = 18;
            this.FormatCells.Text = "Format Cells by Type";
            this.FormatCells.UseVisualStyleBackColor = true;
            // 
            // OlationSidebar
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.AutoSize = true;
            this.Controls.Add(this.CubeCellReference);
            this.Controls.Add(this.DatabaseCellReference);
            this.Controls.Add(this.NewSlice);
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.pictureBox3);
            this.Controls.Add(this.pictureBox2);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.rows_Listview);
            this.Controls.Add(this.columns_Listview);
            this.Controls.Add(this.filters_Listview);
            this.Controls.Add(this.database_combobox);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.cube_combobox);
            this.Controls.Add(this.label5);
            this.Name = "OlationSidebar";
            this.Size = new System.Drawing.Size(359, 623);
            this.Load += new System.EventHandler(this.OnOlationSidebarLoad);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).EndInit();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
        private System.Windows.Forms.Label label5;
        protected internal System.Windows.Forms.ComboBox database_combobox;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ColumnHeader FilterDimensions;
        private System.Windows.Forms.ColumnHeader FilterMembers;
        protected internal System.Windows.Forms.ComboBox cube_combobox;
        protected internal CustomControls.CustomListView rows_Listview;
        protected internal CustomControls.CustomListView filters_Listview;
        protected internal CustomControls.CustomListView columns_Listview;
        private System.Windows.Forms.ColumnHeader ColumnDimensions;
        private System.Windows.Forms.ColumnHeader ColumnMembers;
        private System.Windows.Forms.ColumnHeader RowDimensions;
        private System.Windows.Forms.ColumnHeader RowMembers;
        private System.Windows.Forms.ImageList DimensionTypes;
        private System.Windows.Forms.GroupBox groupBox1;
        protected internal System.Windows.Forms.CheckBox cbDeleteRows;
        protected internal System.Windows.Forms.CheckBox cbEmptyRows;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.RadioButton DataTable;
        private System.Windows.Forms.RadioButton ReadWrite;
        private System.Windows.Forms.RadioButton PivotTable;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.PictureBox pictureBox2;
        private System.Windows.Forms.PictureBox pictureBox3;
        private System.Windows.Forms.GroupBox groupBox3;
        protected internal System.Windows.Forms.TextBox CellLocation;
        private System.Windows.Forms.Label label3;
        protected internal System.Windows.Forms.RadioButton ExistingWorksheet;
        protected internal System.Windows.Forms.RadioButton NewWorksheet;
        protected internal System.Windows.Forms.RadioButton NewWorkbook;
        protected internal System.Windows.Forms.Button NewSlice;
        private System.Windows.Forms.Button DatabaseCellReference;
        private System.Windows.Forms.Button InsertCellLocation;
        private System.Windows.Forms.Button CubeCellReference;
        protected internal System.Windows.Forms.CheckBox DynamicRowLabels;
        protected internal System.Windows.Forms.CheckBox FormatCells;
        protected internal System.Windows.Forms.CheckBox EmbeddedExcelFunctions;
    }
}
