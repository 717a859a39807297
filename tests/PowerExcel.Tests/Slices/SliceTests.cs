/*
 * Drives the add-in inside an Excel host on one worksheet against a test server. Slices are built,
 * rendered, typed into, saved, opened, double-clicked and refreshed, and the cells' shown text is
 * compared with the server's values. A modal dialog is answered by a UiDriver handler registered
 * with When before the call that opens it; the handler fills the form and presses its buttons, and
 * the driver collects the message boxes in Messages as "caption: text". When a handler wraps its
 * clicks in BeginInvoke, they run after the handler returns, so the message boxes they raise are
 * still answered by the driver. Controls are found by name, and protected members such as
 * OnDragDrop, OnDoubleClick, OnItemDrag and WndProc are called by reflection to stand for mouse
 * and keyboard input.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using ExcelHost;
using global::Licensing;
using LorlaTra.Models;
using Microsoft.Office.Interop.Excel;
using Microsoft.Office.Tools.Ribbon;
using PowerExcel.Builder;
using PowerExcel.Dialogs.Sidebar;
using PowerExcel.Tests.Licensing;
using Xunit;
using Tuple = LorlaTra.Models.Tuple;
using Point = LorlaTra.Models.Point;

namespace PowerExcel.Tests.Slices
{
    /// <summary>
    /// Slices built, opened, saved, changed and written back in the Excel host against the Torvevex server stand-in
    /// (values: see TorvevexServerFixture). The connection "Demo" (Windows login, i.e. alice) is the configuration's default.
    /// </summary>
    [Collection("Environment")]
    public sealed class SliceTests : HostSheetTest
    {
        public SliceTests()
        {
            // xUnit builds a new instance for each test, so every test starts with the Demo
            // connection saved.
            SaveDemoConnection(true);
        }

        /// <summary>
        /// Searches the whole control tree below parent by Name and casts the first match; a name
        /// that no control has makes the [0] index throw.
        /// </summary>
        static T Find<T>(Control parent, string name) where T : Control { return (T)parent.Controls.Find(name, true)[0]; }

        OlationSidebar Sidebar { get { return (OlationSidebar)host.AddIn.OlationTaskPane.Control; } }

        /// <summary>The sidebar as the ribbon's New shows it past its licence check, in the host's window, on cube Sales.</summary>
        OlationSidebar NewSidebarOnSales(HostWindow window)
        {
            window.Show();
            host.AddIn.NewTaskPane();
            OlationSidebar sidebar = Sidebar;
            // The cube list fills after NewTaskPane returns, so the message queue is pumped every
            // 20 ms for at most 100 rounds, about two seconds, before Sales is picked.
            for (int i = 0; i < 100 && sidebar.cube_combobox.Items.Count == 0; i++)
            {
                System.Windows.Forms.Application.DoEvents();
                System.Threading.Thread.Sleep(20);
            }
            // Selecting the cube lays out the sidebar's default dimensions for Sales.
            sidebar.cube_combobox.SelectedItem = "Sales";
            return sidebar;
        }

        /// <summary>Drags the item at <paramref name="index"/> of one list of the sidebar and drops it below the items of another.</summary>
        static void Drag(ListView from, int index, ListView to)
        {
            // The drop point is 4 pixels inside the bottom-left of the target's client area, below
            // its items, and is converted to screen coordinates because DragEventArgs carries
            // screen points.
            System.Drawing.Point below = to.PointToScreen(new System.Drawing.Point(4, to.ClientSize.Height - 4));
            var drop = new DragEventArgs(new DataObject(from.Items[index]), 0, below.X, below.Y, DragDropEffects.Move, DragDropEffects.Move);
            // The protected OnDragDrop is invoked directly, so the target's DragDrop handler runs
            // at once on this thread without a real mouse drag.
            typeof(Control).GetMethod("OnDragDrop", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(to, new object[] { drop });
        }

        /// <summary>
        /// Joins each item's text directly to its second column, and the items with ";". Two items
        /// give e.g. "Time:2017;Measures:Sales".
        /// </summary>
        static string Layout(ListView list) { return string.Join(";", list.Items.Cast<ListViewItem>().Select(i => i.Text + i.SubItems[1].Text)); }

        /// <summary>Members of a dimension as the add-in reads a member string (logged in as a dialog does).</summary>
        EdgeDimension Dim(string dimension, EdgeDimension.DIMENSIONTYPE type, string members)
        {
            // The services client is passed to StringToMembers, so the connection is made first,
            // as a dialog would make it.
            Utilities.ConnectionHelper.connectToDatabase(Demo);
            // The member string is comma-separated, as in "Sales,Cost,Profit"; all its members go
            // into one subset of the dimension.
            var subsets = new Subsets { new Subset(dimension, Utilities.Utils.StringToMembers(host.AddIn.GetOlationServiceURL(server.Url), "Demo", dimension, members)) };
            return new EdgeDimension(dimension, type, 0, subsets);
        }

        /// <summary>Region North on the filter, Time 2016 on the columns, Sales, Cost and Profit on the rows, from B2.</summary>
        void BuildReadWrite(bool pivot = false)
        {
            // The slice is rendered from the selected cell, so B2 is selected first.
            sheet.Range["B2"].Select();
            SliceBuilder builder;
            // Both builders are configured by the same steps below; only the kind of slice
            // differs.
            if (pivot) builder = new OlaPivotTableSliceBuilder();
            else builder = new OlaReadWriteSliceBuilder();
            builder.Connection = Demo;
            builder.WindowsAuthentication = true;
            builder.Cube = "Sales";
            builder.FilterDimensions = new Edge { Dim("Region", EdgeDimension.DIMENSIONTYPE.STANDARD, "North") };
            builder.ColumnDimensions = new Edge { Dim("Time", EdgeDimension.DIMENSIONTYPE.DATE, "2016") };
            builder.RowDimensions = new Edge { Dim("Measures", EdgeDimension.DIMENSIONTYPE.MEASURE, "Sales,Cost,Profit") };
            // All three edges are set before InitializeConfiguration, and the configuration is
            // initialised before SliceProducer renders the builder.
            builder.InitializeConfiguration();
            new SliceProducer().Render(builder);
            // The sheet's functions fetch their values on calculation, so the asserts after this
            // read what the server sent.
            host.Application.Calculate();
        }

        [Fact]
        public void TheSidebarLaysOutTheCubeMovesDimensionsAndItsInsertIsHeldToTheLicence()
        {
            using (var window = new HostWindow(host))
            using (var ui = new UiDriver())
            {
                OlationSidebar sidebar = NewSidebarOnSales(window);
                Assert.Equal("Insert", sidebar.NewSlice.Text);
                // The default layout for Sales puts Region's top member on the filters, Time 2017
                // on the columns and Measures' Sales on the rows.
                Assert.Equal("Region:All Regions", Layout(sidebar.filters_Listview));
                Assert.Equal("Time:2017", Layout(sidebar.columns_Listview));
                Assert.Equal("Measures:Sales", Layout(sidebar.rows_Listview));

                // These two drags swap Measures and Region. Region on the rows then takes its
                // default subset Main Regions rather than a single member.
                Drag(sidebar.rows_Listview, 0, sidebar.filters_Listview);
                Drag(sidebar.filters_Listview, 0, sidebar.rows_Listview);
                Assert.Equal("Measures:Sales", Layout(sidebar.filters_Listview));
                Assert.Equal("Region:Main Regions", Layout(sidebar.rows_Listview));
                Drag(sidebar.filters_Listview, 0, sidebar.columns_Listview);   // Measures has no default subset: its default member
                Assert.Equal("Time:2017;Measures:Sales", Layout(sidebar.columns_Listview));
                // Measures goes back to the filters, leaving Time on the columns and Region alone
                // on the rows.
                Drag(sidebar.columns_Listview, 1, sidebar.filters_Listview);

                // double-click a dimension: its members are picked in MemberSelectionForm (OK with none is refused)
                ui.When<Dialogs.MemberSelectionForm>(f => f.BeginInvoke((Action)(() =>
                {
                    ((ToolStripButton)ToolItem(f, "clearSelectedButton")).PerformClick();
                    ((ToolStripButton)ToolItem(f, "okButton")).PerformClick();
                    // The first OK, with nothing selected, is refused with a message and the form
                    // stays open, so these picks still reach it.
                    Pick(Find<ListView>(f, "memberListView"), "North", "East");
                    ((ToolStripButton)ToolItem(f, "copyButton")).PerformClick();
                    ((ToolStripButton)ToolItem(f, "okButton")).PerformClick();
                })));
                // OnDoubleClick opens the member dialog for the selected item, so Region's row
                // item is selected first.
                sidebar.rows_Listview.Items[0].Selected = true;
                Raise(sidebar.rows_Listview, "OnDoubleClick");
                Assert.Equal("Region:North,East", Layout(sidebar.rows_Listview));

                // Insert is refused by the licence check. The messages come in the order they were
                // raised: the dialog's refusal first, then the licence's.
                sidebar.NewSlice.PerformClick();
                Assert.Equal(new[] { "Select Members: No member has been selected.", "Insert Slice: The selected slice exceeds the maximum number of values specified in your license." }, ui.Messages);
                // Shown joins the cells with "|"; once the bars are removed, an empty string means
                // every cell of B2:C3 is blank, so nothing was written.
                Assert.Equal("", Shown("B2:C3").Replace("|", ""));
            }
        }

        /// <summary>
        /// Walks the control tree depth-first and searches each ToolStrip's items, drop-downs
        /// included, because Find is called with searchAllChildren true. It returns null when
        /// nothing matches, so a caller's PerformClick would then throw.
        /// </summary>
        static ToolStripItem ToolItem(Control form, string name)
        {
            foreach (Control c in form.Controls)
            {
                var strip = c as ToolStrip;
                ToolStripItem[] found = strip != null ? strip.Items.Find(name, true) : new ToolStripItem[0];
                if (found.Length > 0) return found[0];
                // Child controls are searched after a strip's own items, so a strip nested inside
                // a panel or a tab is found too.
                ToolStripItem inner = ToolItem(c, name);
                if (inner != null) return inner;
            }
            return null;
        }

        static void Raise(Control control, string onEvent)
        {
            // Calls a protected On… method by name with EventArgs.Empty, so only event methods
            // that take plain EventArgs can be raised this way.
            typeof(Control).GetMethod(onEvent, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(control, new object[] { EventArgs.Empty });
        }

        static void Click(RibbonButton button) { button.PerformClick(); }

        Ribbon Ribbon { get { return Globals.Ribbons.Ribbon; } }

        [Fact]
        public void AReadWriteSliceShowsTheServersValuesAndShowSidebarShowsItForUpdate()
        {
            BuildReadWrite();
            // Rendered from B2, the filter's member sits at F4, the column header at C9, the row
            // headers at B10:B12 and North's 2016 values at C10:C12.
            Assert.Equal("North", Shown("F4"));
            Assert.Equal("2016", Shown("C9"));
            Assert.Equal("Sales|Cost|Profit", Shown("B10:B12"));
            Assert.Equal("100|60|40", Shown("C10:C12"));

            sheet.Range["C11"].Select();
            using (var window = new HostWindow(host))
            {
                NewSidebarOnSales(window);  // the pane's first showing in the window leaves the selection alone
                Assert.Equal("$C$11", host.Application.ActiveCell.get_Address());
                // Show Sidebar on a cell inside the slice opens the pane in Update mode with the
                // slice's own layout instead of the cube's defaults.
                Click(Ribbon.btnShowSidebar);
            }
            Assert.True(host.AddIn.OlationTaskPane.Visible);
            Assert.Equal("Update", Sidebar.NewSlice.Text);
            Assert.Equal("Region:North", Layout(Sidebar.filters_Listview));
            Assert.Equal("Measures:Sales,Cost,Profit", Layout(Sidebar.rows_Listview));
        }

        [Fact]
        public void ANumberTypedIntoAReadWriteSliceIsWrittenBackAndRecalculationShowsTheConsolidatedValue()
        {
            BuildReadWrite();
            sheet.Range["C10"].Select();
            // TypeIn enters the text as a user would, but the cell keeps its OLAReadWrite formula,
            // which means the value went to the server rather than into the cell.
            host.Application.TypeIn(sheet.Range["C10"], "130");
            Assert.StartsWith("=OLAReadWrite(", (string)sheet.Range["C10"].Formula);

            host.Application.Calculate();
            // After recalculation Profit follows the new Sales: 130 - 60 = 70.
            Assert.Equal("130|60|70", Shown("C10:C12"));
        }

        [Fact]
        public void SaveOutsideASliceSaysSo()
        {
            using (var ui = new UiDriver())
            {
                // H20 lies outside the slice rendered from B2.
                sheet.Range["H20"].Select();
                Click(Ribbon.btnSave);
                Assert.Equal(new[] { "Save Slice: You must click in a cell that is part of a slice for PowerExcel to know what to save." }, ui.Messages);
            }
        }

        [Fact]
        public void SaveSavesTheSliceUnderTheActiveCellOnTheServerAndAsksForAName()
        {
            BuildReadWrite();
            using (var ui = new UiDriver())
            {
                // pressed after the driver's tick returns, so that the driver answers the form's own message boxes
                ui.When<Dialogs.Slice.SaveSliceForm>(f => f.BeginInvoke((Action)(() =>
                {
                    // Saving with an empty name gives the "Enter a name" message and keeps the
                    // form open, so the name can be typed and saved again.
                    UiDriver.Press(Find<Button>(f, "saveButton"));
                    Find<TextBox>(f, "sliceNameTextBox").Text = "North 2016";
                    UiDriver.Press(Find<Button>(f, "saveButton"));
                })));
                sheet.Range["C11"].Select();
                Click(Ribbon.btnSave);
                Assert.Equal(new[] { "Save Slice: Enter a name for the slice.", "Save Slice: The slice North 2016 was saved." }, ui.Messages);
            }
            // The saved slice is read back from the server by name; its rows hold Measures alone.
            Slice saved = host.AddIn.GetOlationServiceURL(server.Url).GetSlices("Demo", "Sales").Single(s => s.Name == "North 2016");
            Assert.Equal("Measures", saved.Rows.Dimensions.Single().Name);
        }

        [Fact]
        public void DoubleClickOnAFilterHeaderChangesItsMemberTheSliceAndTheSavedSlice()
        {
            BuildReadWrite();
            using (var ui = new UiDriver())
            {
                ui.When<Dialogs.MemberSelectionForm>(f => f.BeginInvoke((Action)(() =>
                {
                    // memberListView is virtual, so its items are reached by index up to
                    // VirtualListSize instead of being enumerated.
                    ListView members = Find<ListView>(f, "memberListView");
                    int south = Enumerable.Range(0, members.VirtualListSize).First(i => members.Items[i].Text == "South");
                    members.SelectedIndices.Add(south);
                    ((ToolStripButton)ToolItem(f, "copyButton")).PerformClick();      // North is already there: refused
                    ((ToolStripButton)ToolItem(f, "clearCopyButton")).PerformClick();
                    ((ToolStripButton)ToolItem(f, "okButton")).PerformClick();
                })));
                // The filter can hold only one member, so copying South next to North is refused
                // with the message below. The copied list is then cleared, and OK leaves South on
                // the filter.
                Assert.True(host.Application.DoubleClick(sheet.Range["F4"]));
                Assert.Equal(new[] { "Select Members: Multiple members are not allowed on filters. If you want to aggregate values use a Calculation." }, ui.Messages);
            }
            // The header keeps its OLATableMember formula, and only the member argument at its end
            // changes.
            Assert.StartsWith("=OLATableMember(", (string)sheet.Range["F4"].Formula);
            Assert.EndsWith(",\"South\")", (string)sheet.Range["F4"].Formula);
            host.Application.Calculate();
            // South's 2016 values are Sales 80, Cost 50 and Profit 30.
            Assert.Equal("80|50|30", Shown("C10:C12"));

            using (var ui = new UiDriver())
            {
                ui.When<Dialogs.Slice.SaveSliceForm>(f => f.BeginInvoke((Action)(() =>
                {
                    Find<TextBox>(f, "sliceNameTextBox").Text = "South 2016";
                    UiDriver.Press(Find<Button>(f, "saveButton"));
                })));
                Click(Ribbon.btnSave);  // the active cell is the filter header
                Assert.Equal(new[] { "Save Slice: The slice South 2016 was saved." }, ui.Messages);
            }
            Slice saved = host.AddIn.GetOlationServiceURL(server.Url).GetSlices("Demo", "Sales").Single(s => s.Name == "South 2016");
            // The saved slice's filter, its Pages, holds Region at South.
            Assert.Equal("Region:South", string.Join(";", saved.Pages.Dimensions.Select(d => d.Name + ":" + d.ToDisplayName(false, false))));
        }

        /// <summary>Drags the selected entries of a list with the mouse (the list's ItemDrag starts the drag) and cancels the drag with Escape.</summary>
        static void DragSelectedAndCancel(ListView list)
        {
            // Msg and XplatUI are internal types of the Windows Forms assembly and are reached by
            // reflection, with both static and public-or-not lookup flags.
            Type msg = typeof(Control).Assembly.GetType("System.Windows.Forms.Msg");
            var flags = System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Public;
            var post = typeof(Control).Assembly.GetType("System.Windows.Forms.XplatUI").GetMethod("PostMessage", flags, null, new[] { typeof(IntPtr), msg, typeof(IntPtr), typeof(IntPtr) }, null);
            // The key is posted before OnItemDrag is called, because the drag runs its own loop
            // and does not return until that loop reads the Escape and cancels.
            post.Invoke(null, new object[] { list.Handle, Enum.ToObject(msg, 0x100), (IntPtr)0x1B, IntPtr.Zero });  // WM_KEYDOWN Escape, read by the drag's loop
            // OnItemDrag raises ItemDrag for the first selected item, and the list's handler for
            // that event starts the drag.
            typeof(ListView).GetMethod("OnItemDrag", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(list, new object[] { new ItemDragEventArgs(MouseButtons.Left, list.SelectedItems[0]) });
        }

        [Fact]
        public void AFiltersMemberDroppedOnItsListAndRefusedOrDraggedAndCancelledStaysSelected()
        {
            BuildReadWrite();
            // Starts at All so that the assert shows the drop really set Effect to None.
            DragDropEffects reported = DragDropEffects.All;
            using (var ui = new UiDriver())
            {
                ui.When<Dialogs.MemberSelectionForm>(f => f.BeginInvoke((Action)(() =>
                {
                    ListView selected = Find<ListView>(f, "selectedMemberListView");
                    // North, the filter's only member, is selected so that the cancelled drag acts
                    // on it.
                    selected.Items[0].Selected = true;
                    // North dropped on its own list (raised on it, as Drag does: Mono's X11 drop may reach the list only after the
                    // drag has returned): a filter holds one member, so the drop is refused, and reports so to the drag
                    var north = new Subsets { new Subset("Region", new Members { (Member)selected.Items[0].Tag }) };
                    System.Drawing.Point on = selected.PointToScreen(new System.Drawing.Point(4, 4));
                    var drop = new DragEventArgs(new DataObject(north), 0, on.X, on.Y, DragDropEffects.Move, DragDropEffects.Move);
                    typeof(Control).GetMethod("OnDragDrop", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(selected, new object[] { drop });
                    // Effect is read after the handler has run, so it holds what the list reported
                    // to the drag.
                    reported = drop.Effect;
                    DragSelectedAndCancel(selected);
                    ((ToolStripButton)ToolItem(f, "okButton")).PerformClick();
                    if (f.DialogResult == DialogResult.None)  // North was lost: OK is refused
                        ((ToolStripButton)ToolItem(f, "cancelButton")).PerformClick();
                })));
                Assert.True(host.Application.DoubleClick(sheet.Range["F4"]));
                // Only the refused drop raises a message; the cancelled drag raises none.
                Assert.Equal(new[] { "Select Members: Multiple members are not allowed on filters. If you want to aggregate values use a Calculation." }, ui.Messages);
            }
            Assert.Equal(DragDropEffects.None, reported);
            // After the refused drop, the cancelled drag and OK (or Cancel if OK was refused), F4
            // still holds North.
            Assert.EndsWith(",\"North\")", (string)sheet.Range["F4"].Formula);
        }

        /// <summary>Region's hierarchy grown on the server (by bob): Southwest under South, Southeast under East, and a second
        /// root West, so that the dialogs' tree is Region > (All Regions > (North, South > Southwest, East > Southeast), West).</summary>
        void GrowRegions()
        {
            // A second client, logged in as another user, makes the changes on the server, apart
            // from the add-in's own login.
            var other = new LorlaTra.Services.TorvevexServices(server.Url);
            other.LoginOAuth("Acme", "Demo", "bob", "bob123", "password", "PowerExcel");
            foreach (string member in new[] { "Southwest", "Southeast", "West" })
                Assert.True(other.AddMember("Demo", "Region", member, null, null));
            // West is never linked under a parent, which is what makes it a second root.
            Assert.True(other.AddHierarchy("Demo", "Region", "South", "Southwest", 1));
            Assert.True(other.AddHierarchy("Demo", "Region", "East", "Southeast", 1));
        }

        /// <summary>Selects the tree's node of this text, then searches on from it for each word in turn with the search button
        /// of the hierarchy tab; the texts of the nodes selected after each search, joined by |.</summary>
        static string SearchHierarchy(Form f, string from, params string[] words)
        {
            // The search works on the hierarchy tab, so that tab is selected first, and ExpandAll
            // opens every node before the start node is chosen.
            Find<TabControl>(f, "memberSelectionTabs").SelectedTab = Find<TabPage>(f, "hierarchyTabPage");
            TreeView tree = Find<TreeView>(f, "hierarchyTreeView");
            tree.ExpandAll();
            tree.SelectedNode = Nodes(tree.Nodes).First(n => n.Text == from);
            var found = new System.Collections.Generic.List<string>();
            // Each search starts from the node the previous one selected. From North, "southwest"
            // finds Southwest, then "EAST" finds East, and so on.
            foreach (string word in words)
            {
                ToolItem(f, "searchHierarchyTextbox").Text = word;
                ((ToolStripButton)ToolItem(f, "searchHierarchyButton")).PerformClick();
                found.Add(tree.SelectedNode.Text);
            }
            return string.Join("|", found);
        }

        static System.Collections.Generic.IEnumerable<TreeNode> Nodes(TreeNodeCollection nodes)
        {
            // Flattens the tree depth-first, each node before its children: Region, All Regions,
            // North, South, Southwest, and so on.
            return nodes.Cast<TreeNode>().SelectMany(n => new[] { n }.Concat(Nodes(n.Nodes)));
        }

        /// <summary>Filters the member list of the dialog with a word, then clears the filter; the exception either threw, if any.</summary>
        static Exception FilterAndClear(Form f, string word)
        {
            // Any exception is returned rather than thrown, so the handler can still press Cancel
            // and the test can assert the result afterwards.
            try
            {
                ToolItem(f, "filterMembers").Text = word;
                ((ToolStripButton)ToolItem(f, "applyFilterButton")).PerformClick();
                ((ToolStripButton)ToolItem(f, "cancelFilterButton")).PerformClick();
                return null;
            }
            catch (Exception e)
            {
                return e;
            }
        }

        [Fact]
        public void MemberSelectionSearchesTheWholeHierarchyInAnyCaseAndFiltersAnEmptyMemberList()
        {
            GrowRegions();
            BuildReadWrite();
            string found = null;
            Exception filtering = null;
            // H20 gets F4's formula with the dimension renamed, so its dialog has an empty member
            // list to filter.
            sheet.Range["H20"].Formula = ((string)sheet.Range["F4"].Formula).Replace("\"Region\"", "\"Regions\"");  // a dimension the cube does not have
            using (var ui = new UiDriver())
            {
                ui.When<Dialogs.MemberSelectionForm>(f => f.BeginInvoke((Action)(() =>
                {
                    // The words are in mixed case and are still found, so the search ignores case.
                    found = SearchHierarchy(f, "North", "southwest", "EAST", "southeast", "west");
                    ((ToolStripButton)ToolItem(f, "cancelButton")).PerformClick();
                })));
                ui.When<Dialogs.MemberSelectionForm>(f => f.BeginInvoke((Action)(() =>
                {
                    // Handlers are used in the order they were registered, so this one serves
                    // H20's double-click and filters its empty member list.
                    filtering = FilterAndClear(f, "No");
                    ((ToolStripButton)ToolItem(f, "cancelButton")).PerformClick();
                })));
                Assert.True(host.Application.DoubleClick(sheet.Range["F4"]));
                Assert.True(host.Application.DoubleClick(sheet.Range["H20"]));
                Assert.Empty(ui.Messages);
            }
            // Southwest sits under South and Southeast under East, so the searches cross branches,
            // and West is found as the second root.
            Assert.Equal("Southwest|East|Southeast|West", found);
            Assert.Null(filtering);
        }

        [Fact]
        public void TheMemberPickerSearchesTheWholeHierarchyAndFiltersAnEmptyMemberList()
        {
            GrowRegions();
            sheet.Range["A1"].Formula = "=OLACubeMember(\"Demo\",\"Sales\",\"Regions\",\"North\")";  // a dimension the cube does not have
            sheet.Range["A2"].Formula = "=OLACubeMember(\"Demo\",\"Sales\",\"Region\",\"North\")";
            string found = null;
            Exception filtering = null;
            using (var ui = new UiDriver())
            {
                // The first MemberPicker belongs to A1, whose dimension has no members.
                ui.When<Dialogs.MemberDlgs.MemberPicker>(f => f.BeginInvoke((Action)(() =>
                {
                    filtering = FilterAndClear(f, "No");
                    ((ToolStripButton)ToolItem(f, "cancelButton")).PerformClick();
                })));
                ui.When<Dialogs.MemberDlgs.MemberPicker>(f => f.BeginInvoke((Action)(() =>
                {
                    // The search ends on West, and OK writes that pick into A2's formula.
                    found = SearchHierarchy(f, "North", "southwest", "EAST", "southeast", "west");
                    ((ToolStripButton)ToolItem(f, "okButton")).PerformClick();
                })));
                Assert.True(host.Application.DoubleClick(sheet.Range["A1"]));
                Assert.True(host.Application.DoubleClick(sheet.Range["A2"]));
                Assert.Empty(ui.Messages);
            }
            Assert.Null(filtering);
            Assert.Equal("Southwest|East|Southeast|West", found);
            Assert.Equal("=OLACubeMember(\"Demo\",\"Sales\",\"Region\",\"West\")", sheet.Range["A2"].Formula);
        }

        /// <summary>Clicks a cell in the host window's grid (twice: double-clicks it) with the mouse messages that a user's clicks send.</summary>
        void ClickInWindow(HostWindow window, string cell, bool twice = false)
        {
            DataGridView grid = Find<DataGridView>(window, "grid");
            Range target = sheet.Range[cell];
            // Grid columns and rows are zero-based while Range's are one-based, hence the -1;
            // false asks for the cell's whole rectangle rather than only its visible part.
            System.Drawing.Rectangle bounds = grid.GetCellDisplayRectangle(target.Column - 1, target.Row - 1, false);
            var center = new System.Drawing.Point(bounds.Left + bounds.Width / 2, bounds.Top + bounds.Height / 2);
            Cursor.Position = grid.PointToScreen(center);  // the grid takes a double-click's cell from the pointer
            // Mouse messages carry the client point with y in the high 16 bits and x in the low 16
            // bits.
            var at = (IntPtr)(center.Y << 16 | center.X);
            var wndProc = typeof(Control).GetMethod("WndProc", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
            // A double-click is down, up, double-click, up. wParam 1 marks the left button as
            // held, and button-up sends 0.
            foreach (int message in twice ? new[] { 0x201, 0x202, 0x203, 0x202 } : new[] { 0x201, 0x202 })  // WM_LBUTTONDOWN, WM_LBUTTONUP, WM_LBUTTONDBLCLK
                wndProc.Invoke(grid, new object[] { Message.Create(grid.Handle, message, (IntPtr)(message == 0x202 ? 0 : 1), at) });
        }

        [Fact]
        public void DoubleClickInTheWindowOnAReadWriteSlicesRowHeaderRebuildsItsRowsAndTheGridKeepsTheNewFormula()
        {
            BuildReadWrite();
            // F6's formula is kept so the test can show that the double-click rebuilt it.
            string before = (string)sheet.Range["F6"].Formula;
            using (var window = new HostWindow(host))
            using (var ui = new UiDriver())
            {
                window.Show();
                ui.When<Dialogs.MemberSelectionForm>(f => f.BeginInvoke((Action)(() =>
                {
                    // Picking subset Inputs rebuilds the rows from it. It yields Sales and Cost
                    // only, so the third row and its value are left empty.
                    Find<TabControl>(f, "memberSelectionTabs").SelectedTab = Find<TabPage>(f, "subsetTabPage");
                    Pick(Find<ListView>(f, "subsetListView"), "Inputs");
                    ((ToolStripButton)ToolItem(f, "clearCopyButton")).PerformClick();
                    ((ToolStripButton)ToolItem(f, "okButton")).PerformClick();
                })));
                ClickInWindow(window, "F6", true);
                string rebuilt = (string)sheet.Range["F6"].Formula;
                Assert.NotEqual(before, rebuilt);
                Assert.Equal("Sales|Cost|", Shown("B10:B12"));
                Assert.Equal("100|60|", Shown("C10:C12"));

                // A later single click elsewhere moves the selection and must leave the rebuilt
                // formula in F6.
                ClickInWindow(window, "H20");
                Assert.Equal("$H$20", host.Application.ActiveCell.get_Address());
                Assert.Equal(rebuilt, sheet.Range["F6"].Formula);
                Assert.Empty(ui.Messages);
            }
        }

        /// <summary>
        /// Adds each named item's index to the selection of a virtual list; a name that is not in
        /// the list makes First throw.
        /// </summary>
        static void Pick(ListView list, params string[] names)
        {
            foreach (string name in names)
                list.SelectedIndices.Add(Enumerable.Range(0, list.VirtualListSize).First(i => list.Items[i].Text == name));
        }

        [Fact]
        public void DoubleClickOnACubeDimensionMemberOrCalculationCellRewritesItWithThePick()
        {
            // A1 names a cube that does not exist, so the cube picker opens with none selected.
            sheet.Range["A1"].Formula = "=OLACube(\"Demo\",\"Salez\")";
            sheet.Range["A2"].Formula = "=OLACubeDimension(\"Demo\",\"Sales\",\"Time\")";
            sheet.Range["A3"].Formula = "=OLACubeMember(\"Demo\",\"Sales\",\"Region\",\"North\")";
            sheet.Range["A4"].Formula = "=OLACalculation(\"Demo\",\"Region\",\"North\")";
            sheet.Range["A5"].Formula = "=OLADimension(\"Demo\",\"Time\")";
            // B6:E6 holds one array formula, and B6 is the cell double-clicked for it.
            sheet.Range["B6:E6"].FormulaArray = "=OLATableMember(\"Demo\",\"Sales\",\"Filter\",0,\"Region\",\"North\")";
            var settings = new ConfigurationSettings();   // a custom subset of Region, as the member dialog saves it
            settings.Configuration.Subsets.Add(new CustomSubset("Region", Subset.SUBSETTYPE.WILDCARD, "N*", Subset.MDXFUNCTION.NOFUNCTION, string.Empty));
            // The custom wildcard subset is saved before any dialog opens, so the calculation form
            // lists it as Wildcard(N*).
            settings.SaveConfigurationSettings();
            using (var ui = new UiDriver())
            {
                // Handlers are registered in the order the double-clicks below open the dialogs:
                // A1 cube, A2 dimension, A3 member, A4 calculation, A5 dimension, B6 member
                // selection.
                ui.When<Dialogs.Cube.CubePicker>(f => f.BeginInvoke((Action)(() =>
                {
                    UiDriver.Press(Find<Button>(f, "okButton"));      // the cell's cube is unknown: none selected
                    Find<ListBox>(f, "cubeListBox").SelectedItem = "Sales";
                    UiDriver.Press(Find<Button>(f, "okButton"));
                })));
                ui.When<Dialogs.Dimension.DimensionPicker>(f => { Find<ListBox>(f, "dimensionListBox").SelectedItem = "Region"; UiDriver.Press(Find<Button>(f, "okButton")); });
                ui.When<Dialogs.MemberDlgs.MemberPicker>(f => { Pick(Find<ListView>(f, "memberListView"), "South"); ((ToolStripButton)ToolItem(f, "okButton")).PerformClick(); });
                string found = null;
                ui.When<Dialogs.Slice.CustomCalculationForm>(f =>
                {
                    // Find on the Subsets tab: the search button selects the next subset whose name holds the text
                    Find<TabControl>(f, "MemberTabControl").SelectedTab = Find<TabPage>(f, "SubsetsTab");
                    ListView subsets = Find<ListView>(f, "subsetListView");
                    foreach (string text in new[] { "Main", "Wildcard" })
                    {
                        ((ToolStripTextBox)ToolItem(f, "searchSubsetTextbox")).Text = text;
                        ((ToolStripButton)ToolItem(f, "searchSubsetButton")).PerformClick();
                        // Each search appends the selected subset names and a ";": "Main" finds
                        // Main Regions and "Wildcard" finds the saved custom subset.
                        found += string.Join(",", subsets.SelectedIndices.Cast<int>().Select(i => subsets.Items[i].Text)) + ";";
                    }
                    Find<TabControl>(f, "MemberTabControl").SelectedTab = Find<TabPage>(f, "MembersTab");
                    // North and South picked here are saved as the calculation "North + South".
                    Pick(Find<ListView>(f, "memberListView"), "North", "South");
                    ((ToolStripButton)ToolItem(f, "clearCopyButton")).PerformClick();
                    ((ToolStripButton)ToolItem(f, "SaveButton")).PerformClick();
                });
                ui.When<Dialogs.Dimension.DimensionPicker>(f => { Find<ListBox>(f, "dimensionListBox").SelectedItem = "Region"; UiDriver.Press(Find<Button>(f, "okButton")); });
                ui.When<Dialogs.MemberSelectionForm>(f =>
                {
                    Pick(Find<ListView>(f, "memberListView"), "South");
                    ((ToolStripButton)ToolItem(f, "clearCopyButton")).PerformClick();
                    ((ToolStripButton)ToolItem(f, "okButton")).PerformClick();
                });
                foreach (string cell in new[] { "A1", "A2", "A3", "A4", "A5", "B6" })
                    Assert.True(host.Application.DoubleClick(sheet.Range[cell]));
                // Only the empty OK in the cube picker raises a message.
                Assert.Equal(new[] { "Select Cube: No cube has been selected." }, ui.Messages);
                Assert.Equal("Main Regions;Wildcard(N*);", found);
            }
            Assert.Equal("=OLACube(\"Demo\",\"Sales\")", sheet.Range["A1"].Formula);
            Assert.Equal("=OLACubeDimension(\"Demo\",\"Sales\",\"Region\")", sheet.Range["A2"].Formula);
            Assert.Equal("=OLACubeMember(\"Demo\",\"Sales\",\"Region\",\"South\")", sheet.Range["A3"].Formula);
            Assert.Equal("=OLACalculation(\"Demo\",\"Region\",\"North + South\")", sheet.Range["A4"].Formula);
            Assert.Equal("=OLADimension(\"Demo\",\"Region\")", sheet.Range["A5"].Formula);
            Assert.Equal("=OLATableMember(\"Demo\",\"Sales\",\"Filter\",0,\"Region\",\"South\")", sheet.Range["B6"].Formula);
            host.Application.Calculate();
            // After calculation A1:A5 show the chosen cube, dimension, member, calculation and
            // dimension name.
            Assert.Equal("Sales|Region|South|Calculation(North + South)|Region", Shown("A1:A5"));
        }

        [Fact]
        public void OpenIsHeldToTheLicenceAndPastItRendersTheSavedSliceWhereChosen()
        {
            using (var ui = new UiDriver())
            {
                // The driver answers the registration question with No, so Open stops and B2 stays
                // empty.
                ui.Reply(DialogResult.No);
                Click(Ribbon.SliceOpen);
                Assert.Equal(new[] { "PowerExcel Registration: PowerExcel is not currently registered. Do you want to register now?" }, ui.Messages);
                Assert.Null(sheet.Range["B2"].Value2);

                // past the check, as OnOpenSlice goes on: the dialog, then the builder through SliceProducer
                ui.When<Dialogs.Slice.OpenSliceForm>(f =>
                {
                    Find<ComboBox>(f, "cubeComboBox").SelectedItem = "Sales";
                    // Index 0 takes the first slice saved for Sales.
                    Find<ListBox>(f, "slicesListBox").SelectedIndex = 0;
                    Find<RadioButton>(f, "ReadWrite").Checked = true;
                    Find<RadioButton>(f, "ExistingWorksheet").Checked = true;
                    UiDriver.Press(Find<Button>(f, "openButton"));
                });
                // The form is then shown directly for cell B2, and its answers fill a read-write
                // builder that renders where the form says.
                using (var open = new Dialogs.Slice.OpenSliceForm("B2"))
                {
                    Assert.Equal(DialogResult.OK, open.ShowDialog());
                    Assert.Equal(SliceBuilder.SLICETYPE.READWRITE, open.Type());
                    sheet.Range[open.SheetLocation().Cell].Select();
                    var builder = new OlaReadWriteSliceBuilder { Connection = open.GetConnection(), Cube = open.GetCube(), FilterDimensions = open.Filters(), RowDimensions = open.Rows(), ColumnDimensions = open.Columns() };
                    builder.InitializeConfiguration();
                    new SliceProducer().Render(builder);
                }
                host.Application.Calculate();
                // The opened slice's filter header at F4 shows Profit.
                Assert.Equal("Profit", Shown("F4"));
            }
        }

        [Fact]
        public void RefreshAndClearCacheShowWhatChangedOnTheServer()
        {
            BuildReadWrite();
            var other = new LorlaTra.Services.TorvevexServices(server.Url);
            other.LoginOAuth("Acme", "Demo", "bob", "bob123", "password", "PowerExcel");
            // Makes a point for North, 2016, Cost carrying the given value.
            Func<double, Point> cost = v => new Point { Dimensions = new System.Collections.Generic.List<Tuple> { T("Region", "North"), T("Time", "2016"), T("Measures", "Cost") }, Value = v };
            // The value is written through a second client, so the add-in's sheet shows it only
            // after a refresh.
            other.WriteValue("Demo", "Sales", cost(65));
            Click(Ribbon.RefreshConnection);
            // Profit follows Sales minus the new Cost: 100 - 65 = 35.
            Assert.Equal("100|65|35", Shown("C10:C12"));

            // Clear Cache empties the metadata cache (the logins stay) and recalculates
            other.WriteValue("Demo", "Sales", cost(70));
            Click(Ribbon.ClearCache);
            // After Clear Cache: 100 - 70 = 30.
            Assert.Equal("100|70|30", Shown("C10:C12"));
        }

        /// <summary>
        /// A Tuple naming one dimension and a single member of it.
        /// </summary>
        static Tuple T(string dimension, string member) { return new Tuple { Name = dimension, Members = new System.Collections.Generic.List<string> { member } }; }

        [Fact]
        public void FindOlaFxGoesToTheNextPivotTable()
        {
            sheet.Range["D5"].Formula = "=OLAPivotTable(\"Demo\",\"Sales\",A1)";
            sheet.Range["B9"].Formula = "=OLAPivotTable(\"Demo\",\"Sales\",A1)";
            sheet.Range["A1"].Select();
            // From A1, Find stops first at D5 (row 5) and then at B9 (row 9), so it moves down row
            // by row.
            Click(Ribbon.btnFind);
            Assert.Equal("$D$5", host.Application.ActiveCell.get_Address());
            Click(Ribbon.btnFind);
            Assert.Equal("$B$9", host.Application.ActiveCell.get_Address());
        }

        [Fact]
        public void OptionsAreSavedInTheConfigurationAndCancelKeepsThem()
        {
            using (var ui = new UiDriver())
            {
                // The first dialog chooses a new worksheet and row constraining and saves. The
                // second unticks the constraint but cancels, so the saved options keep both
                // settings.
                ui.When<Dialogs.Slice.SliceOptionsForm>(f => { Find<RadioButton>(f, "CreateWorksheet").Checked = true; Find<CheckBox>(f, "constrainRowsCheckbox").Checked = true; UiDriver.Press(Find<Button>(f, "saveButton")); });
                ui.When<Dialogs.Slice.SliceOptionsForm>(f => { Find<CheckBox>(f, "constrainRowsCheckbox").Checked = false; UiDriver.Press(Find<Button>(f, "cancelBtn")); });
                Click(Ribbon.btnOptions);
                Click(Ribbon.btnOptions);
            }
            // A new ConfigurationSettings reads the stored configuration, so the asserts check
            // what was saved.
            SliceOptions options = new ConfigurationSettings().Configuration.SliceOptions;
            Assert.True(options.CreateNewSheetInCurrentWorkbook);
            Assert.True(options.ConstrainRows);
        }

    }
}
