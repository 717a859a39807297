/*
 * Lets the user choose a connection and cube, arrange the cube's dimensions across filter, column
 * and row list views, and insert the result into Excel as a slice. Loading fills the database
 * combo from configuration. Choosing a database logs in and lists its cubes, and choosing a cube
 * places default dimension member sets and restores saved option defaults. Drag and drop moves
 * dimensions between the three lists, swapping their member sets whenever one crosses into or out
 * of the filters list, and a double-click opens member selection. Insert prepares the target
 * sheet, gathers each list's EdgeDimension tags, checks a size limit and renders through a
 * SliceBuilder chosen by the slice-type radio buttons.
 */
using LorlaTra.Models;
using LorlaTra.Services;
using PowerExcel.Builder;
using PowerExcel.Dialogs.CustomControls;
using PowerExcel.Utilities;
using System;
using System.Deployment.Application;
using System.Drawing;
using System.Linq;
using System.Resources;
using System.Windows.Forms;
using Excel = Microsoft.Office.Interop.Excel;

namespace PowerExcel.Dialogs.Sidebar {
    using Connection = LorlaTra.Models.Connection;
    using Cube = LorlaTra.Models.Cube;
    using Dimension = LorlaTra.Models.Dimension;
    using Point = System.Drawing.Point;
    public partial class OlationSidebar : UserControl {
        /// <summary>
        /// The three images are added in a fixed order, which gives them indices 0, 1 and 2 in the
        /// image list shared by all three dimension list views. The last call reads Excel's active
        /// cell to seed the location box, so Excel must have an active cell when the sidebar is
        /// constructed.
        /// </summary>
        public OlationSidebar() {
            InitializeComponent();
            ResourceManager resources = new System.Resources.ResourceManager("PowerExcel.Properties.Resources", System.Reflection.Assembly.GetExecutingAssembly());
            DimensionTypes.Images.Add(resources.GetObject("StandardDimension") as Bitmap);
            DimensionTypes.Images.Add(resources.GetObject("MeasureDimension") as Bitmap);
            DimensionTypes.Images.Add(resources.GetObject("TimeDimension") as Bitmap);
            OnSelectLocationCell(null, null);
        }

        /// <summary>
        /// Nothing in this class assigns it. When it is non-empty and the current-worksheet target
        /// is chosen, OnInsertSlice clears the contents of this range on the active sheet before
        /// inserting.
        /// </summary>
        public string CurrentRange { get; set; }

        private void OnOlationSidebarLoad(object sender, EventArgs e) {
            renderDatabases();
        }

        /// <summary>
        /// A new ConfigurationSettings is created on each call, so the saved defaults are re-read
        /// every time renderDimensions resets the option boxes.
        /// </summary>
        private SliceOptions GetSliceOptions() {
            var settings = new ConfigurationSettings();
            return settings.Configuration.SliceOptions;
        }

        /// <summary>
        /// Copies the current check states into a SliceOptions. The Constrain Empty Rows box maps
        /// to ConstrainRows and the Delete Removed Rows box maps to DeleteRemovedRows.
        /// </summary>
        private SliceOptions GetSelectedOptions() {
            return new SliceOptions {
                ExistingSheet = ExistingWorksheet.Checked,
                CreateNewSheetInCurrentWorkbook = NewWorksheet.Checked,
                CreateNewWorkbook = NewWorkbook.Checked,
                ConstrainRows = cbEmptyRows.Checked,
                DeleteRemovedRows = cbDeleteRows.Checked,
                DynamicRowLabels = DynamicRowLabels.Checked,
                EmbedExcelFunctions = EmbeddedExcelFunctions.Checked,
                FormatCells = FormatCells.Checked
            };
        }

        /// <summary>
        /// The selected entry is either a connection name or a cell address added by the database
        /// cell button. An address is replaced by that cell's value, which is then looked up as a
        /// connection name. The method requires a selected item, and it returns whatever
        /// GetConnectionByName returns, which callers check for null.
        /// </summary>
        private Connection GetConnection() {
            string selectedDatabase = database_combobox.SelectedItem.ToString();
            if (Utils.IsValidCellReference(selectedDatabase)) {
                selectedDatabase = Globals.ThisAddIn.GetValue(selectedDatabase);
            }
            ConfigurationSettings settings = new ConfigurationSettings();
            return settings.GetConnectionByName(selectedDatabase);
        }

        /// <summary>
        /// Works like GetConnection: a selected cell address such as "$B$3" is replaced by the
        /// cell's value, and the result is used directly as the cube name.
        /// </summary>
        private string GetCube() {
            string cube = cube_combobox.SelectedItem.ToString(); 
            if (Utils.IsValidCellReference(cube)) {
                cube = Globals.ThisAddIn.GetValue(cube);
            }
            return cube;
        }

        /// <summary>
        /// The cube combo and all three lists are emptied before reconnecting, so dimensions from
        /// the previous database never remain after a failed login. Items.Clear keeps the list view
        /// column headers.
        /// </summary>
        private void OnDatabaseSelectionChanged(object sender, EventArgs e) {
            cube_combobox.Items.Clear();
            filters_Listview.Items.Clear();
            columns_Listview.Items.Clear();
            rows_Listview.Items.Clear();
            if (connectToDatabase()) {
                renderCubes();
            }
        }

        private void OnCubeSelectionChanged(object sender, EventArgs e) {
            renderDimensions();
        }

        /// <summary>
        /// Marks every key press as handled, so typed characters are not processed by either combo
        /// box.
        /// </summary>
        private void OnComboboxKeyPress(object sender, KeyPressEventArgs e) {
            e.Handled = true;
        }

        /// <summary>
        /// Acts only when exactly one item is selected, and the item's Tag must hold an
        /// EdgeDimension. The list's Tag string set in the designer tells the dialog whether it is
        /// editing a filter. On OK, a new EdgeDimension keeps the old name, type and index with the
        /// chosen members and is handed to Utils.StyleDimensionListviewItem; the old object is not
        /// modified here.
        /// </summary>
        private void OnDimensionsListViewDoubleClick(object sender, EventArgs e) {
            var lv = (ListView)sender;
            ListView.SelectedListViewItemCollection selectedItems = lv.SelectedItems;
            if (selectedItems != null && selectedItems.Count == 1) {
                ListViewItem item = selectedItems[0];
                EdgeDimension currDim = item.Tag as EdgeDimension;
                Connection connection = GetConnection();
                if (connection != null) {
                    string cube = GetCube();
                    if (!string.IsNullOrEmpty(cube)) {
                        bool isFilter = (lv.Tag is string && (string)lv.Tag == "filters");
                        using (var memberSelectionForm = new MemberSelectionForm(connection, cube, currDim, isFilter)) {
                            var dialogResult = memberSelectionForm.ShowDialog();
                            if (dialogResult == System.Windows.Forms.DialogResult.OK) {
                                var updatedEdgeDimension = new EdgeDimension(currDim.Name, currDim.Type, currDim.Index, memberSelectionForm.SelectedMembers);
                                Utils.StyleDimensionListviewItem(item, updatedEdgeDimension);
                                lv.AutoResizeColumns(ColumnHeaderAutoResizeStyle.ColumnContent);
                            }
                        }
                    }
                }
                
            }
        }

        /// <summary>
        /// Each of the three selection handlers clears the other two lists, so across the whole
        /// sidebar at most one dimension is selected at a time, which keeps the double-click and
        /// drag handlers working on a single item.
        /// </summary>
        private void OnFiltersListViewSelectedIndexChanged(object sender, EventArgs e) {
            columns_Listview.SelectedItems.Clear();
            rows_Listview.SelectedItems.Clear();
        }

        private void OnColumnsListViewSelectedIndexChanged(object sender, EventArgs e) {
            filters_Listview.SelectedItems.Clear();
            rows_Listview.SelectedItems.Clear();
        }

        private void OnRowsListViewSelectedIndexChanged(object sender, EventArgs e) {
            filters_Listview.SelectedItems.Clear();
            columns_Listview.SelectedItems.Clear();
        }

        /// <summary>
        /// The drag handlers for all three lists pass their own list as the target to shared
        /// helpers rather than using sender.
        /// </summary>
        private void OnFiltersListViewItemDrag(object sender, ItemDragEventArgs e) {
            onListViewItemDrag(filters_Listview, e);
        }

        private void OnFiltersListViewDragOver(object sender, DragEventArgs e) {
            onListViewDragOver(filters_Listview, e);
        }

        private void OnFiltersListViewDragDrop(object sender, DragEventArgs e) {
            onListViewDragDrop(filters_Listview, e);
        }

        private void OnColumnsListViewItemDrag(object sender, ItemDragEventArgs e) {
            onListViewItemDrag(columns_Listview, e);
        }

        private void OnColumnsListViewDragOver(object sender, DragEventArgs e) {
            onListViewDragOver(columns_Listview, e);
        }

        private void OnColumnsListViewDragDrop(object sender, DragEventArgs e) {
            onListViewDragDrop(columns_Listview, e);
        }

        private void OnRowsListViewItemDrag(object sender, ItemDragEventArgs e) {
            onListViewItemDrag(rows_Listview, e);
        }

        private void OnRowsListViewDragOver(object sender, DragEventArgs e) {
            onListViewDragOver(rows_Listview, e);
        }

        private void OnRowsListViewDragDrop(object sender, DragEventArgs e) {
            onListViewDragDrop(rows_Listview, e);
        }

        /// <summary>
        /// Leaving a list during a drag hides its insertion line.
        /// </summary>
        private void OnFiltersListViewDragLeave(object sender, EventArgs e) {
            resetCustomListView(filters_Listview);
        }

        private void OnColumnsListViewDragLeave(object sender, EventArgs e) {
            resetCustomListView(columns_Listview);
        }

        private void OnRowsListViewDragLeave(object sender, EventArgs e) {
            resetCustomListView(rows_Listview);
        }

        /// <summary>
        /// Validation applies only to a Power Query slice into the current worksheet. A workbook
        /// query named "Olation " followed by the sheet name is taken to mean this sheet already
        /// holds one, and the insert is refused. The Queries collection is reached through dynamic,
        /// and any exception during the lookup is swallowed, so the method then returns true.
        /// </summary>
        public bool InsertIsValid() {
            try {
                if (DataTable.Checked) {
                    if (ExistingWorksheet.Checked) {
                        Excel.Workbook workBook = Globals.ThisAddIn.Application.ActiveWorkbook;
                        string PeQueryName = "Olation " + workBook.ActiveSheet.Name;
                        var queriesDictionary = ((dynamic)workBook).Queries;
                        var itemToAccess = queriesDictionary.Item(PeQueryName);
                        if (itemToAccess != null) {
                            MessageBox.Show("If you want to change the dimension members for this Power Query, double-click on the dimension cells in the header. If you want to change your row or column dimensions then you need to slice to a new sheet or workbook.", "PowerExcel Table", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            return false;
                        }
                    }
                }
            } catch (Exception) {

            }
            return true;
        }

        /// <summary>
        /// The steps run in a fixed order. The old range is cleared while the original sheet is
        /// still active. Then a new workbook or sheet is created, which makes it the active one, or
        /// the typed location is selected on the current sheet. Only then is the slice built. The
        /// task pane is hidden after any valid insert, including one that insertOlationTable
        /// rejected for size.
        /// </summary>
        private void OnInsertSlice(object sender, EventArgs e) {
            if (InsertIsValid()) { 
                if(!string.IsNullOrEmpty(CurrentRange) && ExistingWorksheet.Checked) {
                    ((Excel.Worksheet)Globals.ThisAddIn.Application.ActiveSheet).Range[CurrentRange].ClearContents();
                }
                
                if (NewWorkbook.Checked) {
                    Globals.ThisAddIn.Application.Workbooks.Add(System.Type.Missing);
                } else if (NewWorksheet.Checked) {
                    Globals.ThisAddIn.Application.ActiveWorkbook.Sheets.Add();
                } else if (ExistingWorksheet.Checked) {
                    ((Excel.Worksheet)Globals.ThisAddIn.Application.ActiveSheet).Range[CellLocation.Text].Select();
                }
                if (PivotTable.Checked) {
                    insertOlationTable(SliceBuilder.SLICETYPE.PIVOTTABLE);
                } else if (ReadWrite.Checked) {
                    insertOlationTable(SliceBuilder.SLICETYPE.READWRITE);
                } else if (DataTable.Checked) {
                    insertOlationTable(SliceBuilder.SLICETYPE.DATATABLE);
                }

                Globals.ThisAddIn.OlationTaskPane.Visible = false;
            }
        }
        
        /// <summary>
        /// Adds the active cell's A1 address as a new combo item and selects it. With Excel's
        /// default absolute arguments this looks like "$B$3". The selection fires
        /// OnDatabaseSelectionChanged, which resolves the address through GetConnection. Each click
        /// appends another item, even when the address is already listed.
        /// </summary>
        private void OnSelectDatabaseCell(object sender, EventArgs e) {
            Excel.Range activeCell = Globals.ThisAddIn.Application.ActiveCell;
            addDatabaseCellReference(activeCell.Address[System.Type.Missing, System.Type.Missing, Excel.XlReferenceStyle.xlA1, System.Type.Missing, System.Type.Missing]);
        }

        /// <summary>
        /// Same as the database button but for cubes. The new selection fires
        /// OnCubeSelectionChanged, and GetCube reads the cell's value as the cube name.
        /// </summary>
        private void OnSelectCubeCell(object sender, EventArgs e) {
            Excel.Range activeCell = Globals.ThisAddIn.Application.ActiveCell;
            addCubeCellReference(activeCell.Address[System.Type.Missing, System.Type.Missing, Excel.XlReferenceStyle.xlA1, System.Type.Missing, System.Type.Missing]);
        }

        /// <summary>
        /// Also called from the constructor and from OnCurrentWorkSheet with null arguments, which
        /// it does not use.
        /// </summary>
        private void OnSelectLocationCell(object sender, EventArgs e) {
            Excel.Range activeCell = Globals.ThisAddIn.Application.ActiveCell;
            CellLocation.Text = activeCell.Address[System.Type.Missing, System.Type.Missing, Excel.XlReferenceStyle.xlA1, System.Type.Missing, System.Type.Missing];
        }

        /// <summary>
        /// Fills in the location only when the box is empty, so an address the user already typed
        /// is kept.
        /// </summary>
        private void OnCurrentWorkSheet(object sender, EventArgs e) {
            if(string.IsNullOrEmpty(CellLocation.Text)) {
                OnSelectLocationCell(sender, e);
            }
        }

        /// <summary>
        /// Returns false without any message when no connection is found. The server's database
        /// list is fetched for the connection's Customer when one is set, and the configured
        /// database name must appear in it, compared case-insensitively, before Login.Connect is
        /// attempted. Otherwise the user sees a server-unavailable error.
        /// </summary>
        private bool connectToDatabase() {
            bool isLoggedIn = false;
            Connection connection = GetConnection();
            if (connection != null) {
                Databases dbs = null;
                if (!string.IsNullOrEmpty(connection.Customer)) {
                    dbs = Globals.ThisAddIn.GetOlationServiceURL(connection.Url).GetDatabases(connection.Customer);
                } else {
                    dbs = Globals.ThisAddIn.GetOlationServiceURL(connection.Url).GetDatabases();
                }
                if (dbs != null && dbs.Any(x => x.Name.Equals(connection.Database, StringComparison.OrdinalIgnoreCase))) {
                    isLoggedIn = Login.Connect(connection, Globals.ThisAddIn.GetOlationServiceURL(connection.Url), "PowerExcel");
                } else {
                    MessageBox.Show("Cannot connect to the selected database. The server in your connection is unavailable.", "Connection Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            return isLoggedIn;
        }

        private void addDatabaseCellReference(string cellReference) {
            database_combobox.Items.Add(cellReference);
            database_combobox.SelectedItem = cellReference;
        }

        private void addCubeCellReference(string cellReference) {
            cube_combobox.Items.Add(cellReference);
            cube_combobox.SelectedItem = cellReference;
        }

        /// <summary>
        /// Appends one item per configured connection. Setting SelectedIndex for a Default
        /// connection fires OnDatabaseSelectionChanged at once, so loading the sidebar already logs
        /// in. If several connections are marked Default, each one connects in turn and the last
        /// stays selected. A non-null but empty collection still enables the combo.
        /// </summary>
        private void renderDatabases() {
            var settings = new ConfigurationSettings();
            Connections connections = settings.Configuration.Connections;
            if(connections != null) { 
                foreach (var connection in connections) {
                    int index = database_combobox.Items.Add(connection.Name);
                    if (connection.Default) {
                        database_combobox.SelectedIndex = index;
                    }
                }
                database_combobox.Enabled = true; 
            }
        }

        /// <summary>
        /// Rebuilds the database list after the configured connections change. Re-selecting a
        /// default connection reconnects it and reloads its cubes.
        /// </summary>
        public void UpdateConnections() {
            database_combobox.Items.Clear();
            renderDatabases();
        }

        /// <summary>
        /// When the database has no cubes, the lists are emptied with ListView.Clear, which unlike
        /// Items.Clear also removes their column headers.
        /// </summary>
        private void renderCubes() {
            cube_combobox.Items.Clear();
            Connection connection = GetConnection();
            if (connection != null) {
                var cubes = Globals.ThisAddIn.GetOlationServiceURL(connection.Url).GetCubes(connection.Database);
                if(cubes != null && cubes.Count > 0) {
                    foreach (Cube cube in cubes) {
                        cube_combobox.Items.Add(cube.Name);
                    }
                    cube_combobox.Enabled = true;
                } else {
                    cube_combobox.Enabled = false;
                    cube_combobox.Items.Clear();
                    filters_Listview.Clear();
                    columns_Listview.Clear();
                    rows_Listview.Clear();
                }
            }
        }

        /// <summary>
        /// Each call makes a fresh service request. Null stands for both a missing connection and
        /// an empty dimension list.
        /// </summary>
        private Dimensions getCubeDimensions(string cube) {
            Connection connection = GetConnection();
            if (connection != null) {
                var dims = Globals.ThisAddIn.GetOlationServiceURL(connection.Url).GetCubeDimensions(connection.Database, cube);
                if(dims != null && dims.Count > 0) {
                    return dims;
                }
            }
            return null;
        }
       
        /// <summary>
        /// Dimension and subset names are matched exactly, case-sensitively. Null is returned if
        /// either name, or the cube's dimensions, are not found.
        /// </summary>
        private Subset getDimensionSubset(string cube, string dimension, string subsetName) {
            Dimensions dimensions = getCubeDimensions(cube);
            if(dimensions != null) {
                Dimension dim = dimensions.Find(x => x.Name == dimension);
                if(dim != null) {
                   return dim.Subsets.Find(x => x.Name == subsetName);
                }
            } 
            return null;
        }

        /// <summary>
        /// Wraps the service result in a new Member, or returns null when there is no connection or
        /// no result.
        /// </summary>
        private Member getDimensionMember(string dimension, string member) {
            Connection connection = GetConnection();
            if (connection != null) {
                var result = Globals.ThisAddIn.GetOlationServiceURL(connection.Url).GetDimensionMember(connection.Database, dimension, member);
                if (result != null) {
                    return new Member(result);
                }
            }
            return null;
        }

        /// <summary>
        /// Builds a one-member subset named after the dimension from its DefaultMember, always at
        /// edge index 0. This is the shape used for filter dimensions.
        /// </summary>
        private EdgeDimension DefaultMemberEdge(Dimension dimension, EdgeDimension.DIMENSIONTYPE dimType) {
            Members members = new Members();
            members.Add(getDimensionMember(dimension.Name, dimension.DefaultMember));
            Subsets subsets = new Subsets() { new Subset(dimension.Name, members) };
            return new EdgeDimension(dimension.Name, dimType, 0, subsets);
        }

        /// <summary>
        /// Uses the dimension's DefaultSubset when the server has one, and otherwise falls back to
        /// the single default member.
        /// </summary>
        private EdgeDimension DefaultSubsetEdge(string cube, Dimension dimension, EdgeDimension.DIMENSIONTYPE dimType) { 
            Subset subset = getDimensionSubset(cube, dimension.Name, dimension.DefaultSubset);
            if (subset != null) {
                Subsets subsets = new Subsets() { subset };
                return new EdgeDimension(dimension.Name, dimType, 0, subsets);
            } else {
                return DefaultMemberEdge(dimension, dimType);
            }
        }

        /// <summary>
        /// The last dimension goes to rows, the second-last to columns, and all earlier ones to
        /// filters. With 5 dimensions, indices 0 to 2 satisfy index &lt; 3 and become filters,
        /// index 3 is columns and index 4 is rows. With one dimension, count-2 is -1, so index 0
        /// matches only count-1 and becomes the row dimension, leaving columns empty.
        /// </summary>
        private void renderDimensions() {
            string cube = GetCube(); 
            if (!string.IsNullOrEmpty(cube)) {
                Dimensions dimensions = getCubeDimensions(cube);
                if (dimensions != null) {
                    Edge filters = new Edge();
                    Edge columns = new Edge();
                    Edge rows = new Edge();
                    var dimensionsCount = dimensions.Count;
                    var dimensionIndex = 0;
                    foreach (var dimension in dimensions) {
                        EdgeDimension.DIMENSIONTYPE dimType = EdgeDimension.ToType(dimension.Type);
                        if (dimensionIndex < dimensionsCount-2) {
                            filters.Add(DefaultMemberEdge(dimension, dimType));
                        } else if(dimensionIndex == dimensionsCount - 2) {
                            columns.Add(DefaultSubsetEdge(cube, dimension, dimType));
                        } else if (dimensionIndex == dimensionsCount - 1 ) {
                            rows.Add(DefaultSubsetEdge(cube, dimension, dimType));
                        }
                        dimensionIndex++;
                    }

                    Utils.AsssignDimensionListviewItems(filters_Listview, filters);
                    Utils.AsssignDimensionListviewItems(columns_Listview, columns);
                    Utils.AsssignDimensionListviewItems(rows_Listview, rows);

                    filters_Listview.Enabled = true;
                    columns_Listview.Enabled = true;
                    rows_Listview.Enabled = true;
                    filters_Listview.SelectedItems.Clear();
                    columns_Listview.SelectedItems.Clear();
                    rows_Listview.SelectedItems.Clear();

                    cbEmptyRows.Enabled = true;
                    cbDeleteRows.Enabled = true;
                    DynamicRowLabels.Enabled = true;
                    NewSlice.Enabled = true;
                    EmbeddedExcelFunctions.Enabled = true;
                    FormatCells.Enabled = true;

                    // Saved defaults overwrite every option box and target radio button each time
                    // a cube is chosen. In groupBox3, setting a radio button to true unchecks its
                    // siblings, so if several saved targets are true the last one assigned,
                    // ExistingWorksheet, ends up checked.
                    SliceOptions options = GetSliceOptions();
                    cbEmptyRows.Checked = options.ConstrainRows;
                    cbDeleteRows.Checked = options.DeleteRemovedRows;
                    DynamicRowLabels.Checked = options.DynamicRowLabels;
                    NewWorkbook.Checked = options.CreateNewWorkbook;
                    NewWorksheet.Checked = options.CreateNewSheetInCurrentWorkbook;
                    ExistingWorksheet.Checked = options.ExistingSheet;
                    EmbeddedExcelFunctions.Checked = options.EmbedExcelFunctions;
                    FormatCells.Checked = options.FormatCells;
                }
            }
        }

        /// <summary>
        /// Only the first selected item is dragged, which is the only one possible since
        /// MultiSelect is off. The ListViewItem itself is the drag payload that the DragOver and
        /// DragDrop handlers look for by type.
        /// </summary>
        private void onListViewItemDrag(CustomListView customListView, ItemDragEventArgs e) {
            if (customListView.SelectedItems != null && customListView.SelectedItems.Count > 0) {
                customListView.DoDragDrop(customListView.SelectedItems[0], DragDropEffects.Move);
            }
        }

        /// <summary>
        /// Shows where a drop would land. If the cursor is above the midpoint of the item under it,
        /// the line goes before that item; otherwise it goes after. For an item with top 20 and
        /// height 16, the midpoint is 28, so Y=25 marks LineBefore and Y=30 marks LineAfter. Over
        /// empty space the previous line values are left unchanged. The value -1 means no line, as
        /// resetCustomListView uses it.
        /// </summary>
        private void onListViewDragOver(CustomListView customListView, DragEventArgs e) {
            if (e.Data.GetDataPresent(typeof(ListViewItem))) {
                e.Effect = DragDropEffects.Move;
                ListViewHitTestInfo info = customListView.HitTest(customListView.PointToClient(Cursor.Position));
                if (info.Item == null) {
                    return;
                }
                ListViewItem itemUnderMouse = info.Item;
                Rectangle bounds = itemUnderMouse.GetBounds(ItemBoundsPortion.Entire);
                if (customListView.PointToClient(new Point(e.X, e.Y)).Y < bounds.Top + (bounds.Height / 2)) {
                    customListView.LineBefore = itemUnderMouse.Index;
                    customListView.LineAfter = -1;
                } else {
                    customListView.LineBefore = -1;
                    customListView.LineAfter = itemUnderMouse.Index;
                }
                customListView.Invalidate();
            }
        }

        /// <summary>
        /// Chooses the member set the dragged dimension carries into its new list. Moving out of
        /// filters gives the default subset, or the default member, while keeping the source index.
        /// Moving into filters gives a single default member at index 0, with the type recomputed
        /// from the server dimension. Moves between columns and rows, or within one list, keep the
        /// existing tag, so any members the user picked are preserved.
        /// </summary>
        private EdgeDimension getDefaultMemberSet(ListView sourceListView, ListView destListView, ListViewItem selectedItem) {
            EdgeDimension source = selectedItem.Tag as EdgeDimension;
            string cube = GetCube();
            if (!string.IsNullOrEmpty(cube)) {
                Dimension dim = getCubeDimensions(cube).Find(x => x.Name == source.Name);
                if(dim != null) {
                    if((string)sourceListView.Tag == "filters" && (string)destListView.Tag != "filters") {
                        Subset subset = getDimensionSubset(cube, dim.Name, dim.DefaultSubset);
                        if (subset == null) {
                            return DefaultMemberEdge(dim, source.Type);
                        }
                        Subsets subsets = new Subsets();
                        subsets.Add(subset);
                        return new EdgeDimension(source.Name, source.Type, source.Index, subsets);
                    } else if(((string)sourceListView.Tag != "filters" && (string)destListView.Tag == "filters")) {
                        Members members = new Members();
                        members.Add(getDimensionMember(dim.Name, dim.DefaultMember));
                        Subset subset = new Subset(dim.Name, members);
                        EdgeDimension.DIMENSIONTYPE dimType = EdgeDimension.ToType(dim.Type);
                        Subsets subsets = new Subsets {
                            subset
                        };
                        return new EdgeDimension(dim.Name, dimType, 0, subsets);
                    }
                }
            }
            return selectedItem.Tag as EdgeDimension;
        }

        /// <summary>
        /// The dragged item is the same ListViewItem object, so it is removed from its source list
        /// before it is assigned to the destination. A ListViewItem can belong to only one
        /// ListView. An index of -1 appends the item, which happens for an empty destination or a
        /// drop on blank space.
        /// </summary>
        private void onListViewDragDrop(CustomListView destinationListView, DragEventArgs e) {
            try {
                //Item being dragged.
                ListViewItem draggedItem = (ListViewItem)e.Data.GetData(typeof(ListViewItem));
                ListView sourceListView = draggedItem.ListView;
                EdgeDimension defaultmemberset = getDefaultMemberSet(sourceListView, destinationListView, draggedItem);
                if (destinationListView.Items == null || destinationListView.Items.Count <= 0) {
                    draggedItem.ListView.Items.Remove(draggedItem);
                    Utils.AssignDimensionListviewItem(destinationListView, draggedItem, defaultmemberset, -1);
                } else {
                    //Where our dragged item and new item collide
                    Point destination = destinationListView.PointToClient(new Point(e.X, e.Y));
                    //Where we drop our item (if there is no item were colliding we want to add at the end of our list)
                    ListViewHitTestInfo collideWithItemInfo = destinationListView.HitTest(destination);
                    if (collideWithItemInfo.Item == null) {
                        draggedItem.ListView.Items.Remove(draggedItem);
                        Utils.AssignDimensionListviewItem(destinationListView, draggedItem, defaultmemberset, -1);
                    } else {
                        //Item where we drop draggedItem
                        ListViewItem collideWithItem = collideWithItemInfo.Item;
                        //Start index where the item we're destinationListView on top of starts, essentially half its height.
                        Rectangle bounds = collideWithItem.GetBounds(ItemBoundsPortion.Entire);
                        //Index of the item where the dragged item will be inserted
                        int insertionIndex = collideWithItem.Index + 1;
                        if (destination.Y < bounds.Top + (bounds.Height / 2)) {
                            insertionIndex--;
                        }
                        // Dropping an item onto itself in its own list does nothing. Every other
                        // case moves it.
                        if ((draggedItem.ListView == destinationListView && draggedItem != collideWithItem) || draggedItem.ListView != destinationListView) {
                            draggedItem.ListView.Items.Remove(draggedItem);
                            Utils.AssignDimensionListviewItem(destinationListView, draggedItem, defaultmemberset, insertionIndex);
                        }
                    }
                }
                sourceListView.AutoResizeColumns(ColumnHeaderAutoResizeStyle.ColumnContent);
                destinationListView.AutoResizeColumns(ColumnHeaderAutoResizeStyle.ColumnContent);
            } finally {
                // Runs even if the drop throws, so the insertion line never stays drawn.
                resetCustomListView(destinationListView);
            }
        }

        private void resetCustomListView(CustomListView customListView) {
            customListView.LineAfter = -1;
            customListView.LineBefore = -1;
            customListView.Invalidate();
        }

        /// <summary>
        /// Multiplies the member counts of the dimensions on one axis. Columns with 12 and 3
        /// members give 36, and an empty edge gives 1.
        /// </summary>
        private int AxisMemberCount(Edge edge) {
            int axisCount = 1;
            foreach (var dimension in edge) {
                axisCount *= dimension.Subsets.MemberCount;
            }
            return axisCount;
        }

        /// <summary>
        /// Filters are not counted. When the licence feature value equals 4031986, the check is
        /// skipped entirely. Otherwise, 36 columns and 100 rows give 3600 points, which passes
        /// against a maximum of 5000.
        /// </summary>
        private bool SliceExceedsLimits(Edge columnDimensions, Edge rowDimensions) {
            int maxAllowableRequest = Globals.ThisAddIn.GetFeatureValue("MaxPointRequest");
            if(maxAllowableRequest == 4031986) {
                return false;
            }
            int columnCount = AxisMemberCount(columnDimensions);
            int rowCount = AxisMemberCount(rowDimensions);
            return columnCount * rowCount > maxAllowableRequest;
        }

        /// <summary>
        /// Edges are built from the list view tags in display order, so the order of items in each
        /// list is the order of dimensions on that axis. Only the PivotTable builder receives the
        /// Embed Excel Functions and Format Cells options. The return value is the builder's start
        /// data address, or null when the slice is rejected or no connection or cube is found.
        /// </summary>
        private string insertOlationTable(SliceBuilder.SLICETYPE type) {
            Edge filters = new Edge();
            Edge columns = new Edge();
            Edge rows = new Edge();

            foreach (ListViewItem item in filters_Listview.Items) {
                filters.Add(item.Tag as EdgeDimension);
            }
            foreach (ListViewItem item in columns_Listview.Items) {
                columns.Add(item.Tag as EdgeDimension);
            }
            foreach (ListViewItem item in rows_Listview.Items) {
                rows.Add(item.Tag as EdgeDimension);
            }
            if (SliceExceedsLimits(columns, rows)) {
                MessageBox.Show("The selected slice exceeds the maximum number of values specified in your license.", "Insert Slice", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return null;
            }
           

            var connection = GetConnection();
            if (connection != null) {
                string cube = GetCube(); 
                if (!string.IsNullOrEmpty(cube)) {
                    SliceBuilder builder = null;
                    if (type == SliceBuilder.SLICETYPE.PIVOTTABLE) {
                        builder = new OlaPivotTableSliceBuilder {
                            Connection = connection,
                            WindowsAuthentication = connection.WindowsAuthentication,
                            Cube = cube, FilterDimensions = filters,
                            RowDimensions = rows, ColumnDimensions = columns,
                            ConstrainRows = cbEmptyRows.Checked,
                            DeleteRemovedRows = cbDeleteRows.Checked,
                            DynamicRowLabels = DynamicRowLabels.Checked,
                            EmbeddedExcelFunctions = EmbeddedExcelFunctions.Checked,
                            FormatCells = FormatCells.Checked
                        };
                    } else if (type == SliceBuilder.SLICETYPE.DATATABLE) {
                        builder = new OlaDataTableSliceBuilder {
                            Connection = connection,
                            WindowsAuthentication = connection.WindowsAuthentication,
                            Cube = cube,
                            FilterDimensions = filters,
                            RowDimensions = rows,
                            ColumnDimensions = columns,
                            ConstrainRows = cbEmptyRows.Checked,
                            DeleteRemovedRows = cbDeleteRows.Checked,
                            DynamicRowLabels = DynamicRowLabels.Checked
                        };
                    } else if (type == SliceBuilder.SLICETYPE.READWRITE) {
                        builder = new OlaReadWriteSliceBuilder {
                            Connection = connection,
                            WindowsAuthentication = connection.WindowsAuthentication,
                            Cube = cube,
                            FilterDimensions = filters,
                            RowDimensions = rows,
                            ColumnDimensions = columns,
                            ConstrainRows = cbEmptyRows.Checked,
                            DeleteRemovedRows = cbDeleteRows.Checked,
                            DynamicRowLabels = DynamicRowLabels.Checked
                        };
                    }
                    builder.InitializeConfiguration();
                    SliceProducer producer = new SliceProducer();
                    producer.Render(builder);
                    return builder.StartDataAddress();
                }
            }
            return null;
        }

        /// <summary>
        /// Read/write slices get none of the row options: the row boxes are unchecked and disabled,
        /// and the two formatting boxes are enabled but reset to unchecked.
        /// </summary>
        private void OnUseReadWrite(object sender, EventArgs e) {
            cbEmptyRows.Checked = false;
            cbEmptyRows.Enabled = false;
            cbDeleteRows.Checked = false;
            cbDeleteRows.Enabled = false;
            DynamicRowLabels.Enabled = false;
            DynamicRowLabels.Checked = false;
            EmbeddedExcelFunctions.Enabled = true;
            EmbeddedExcelFunctions.Checked = false;
            FormatCells.Enabled = true;
            FormatCells.Checked = false;
        }

        /// <summary>
        /// Re-enables every option but keeps their current check states, so boxes cleared by
        /// OnUseReadWrite stay cleared.
        /// </summary>
        private void OnUsePivotTable(object sender, EventArgs e) {
            cbEmptyRows.Enabled = true;
            cbDeleteRows.Enabled = true;
            DynamicRowLabels.Enabled = true;
            EmbeddedExcelFunctions.Enabled = true;
            FormatCells.Enabled = true;
        }

        /// <summary>
        /// Disabling does not uncheck a box. A Dynamic Row Labels box left checked is still read
        /// and passed to the Power Query builder.
        /// </summary>
        private void OnUsePowerQuery(object sender, EventArgs e) {
            cbEmptyRows.Enabled = true;
            cbDeleteRows.Enabled = true;
            DynamicRowLabels.Enabled = false;
            EmbeddedExcelFunctions.Enabled = false;
            FormatCells.Enabled = false;
        }
    }
}
