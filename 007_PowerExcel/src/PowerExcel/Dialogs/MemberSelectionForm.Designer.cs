namespace PowerExcel.Dialogs
{
	partial class MemberSelectionForm
	{
		private System.ComponentModel.IContainer components;

		#region Windows Form Designer generated code

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.toolStripMenuItem5 = new System.Windows.Forms.ToolStripSeparator();
			this.splitContainer1 = new System.Windows.Forms.SplitContainer();
			this.memberSelectionTabs = new System.Windows.Forms.TabControl();
			this.memberTabPage = new System.Windows.Forms.TabPage();
			this.memberListView = new System.Windows.Forms.ListView();
			this.memberListContextMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.memberImageList = new System.Windows.Forms.ImageList(this.components);
			this.memberTabToolStrip = new System.Windows.Forms.ToolStrip();
			this.membertSortButton = new System.Windows.Forms.ToolStripDropDownButton();
			this.naturalOrderToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.ascendingAlphabeticalToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.descendingAlphabeticalToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.filterMembers = new System.Windows.Forms.ToolStripComboBox();
			this.applyFilterButton = new System.Windows.Forms.ToolStripButton();
			this.cancelFilterButton = new System.Windows.Forms.ToolStripButton();
			this.searchMemberTextbox = new System.Windows.Forms.ToolStripTextBox();
			this.searchMemberButton = new System.Windows.Forms.ToolStripButton();
			this.hierarchyTabPage = new System.Windows.Forms.TabPage();
			this.hierarchyTreeView = new System.Windows.Forms.TreeView();
			this.hierarchyContextMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
			this.uncheckAllToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.hierarchyToolStrip = new System.Windows.Forms.ToolStrip();
			this.jumpParentButton = new System.Windows.Forms.ToolStripButton();
			this.toolStripLabel1 = new System.Windows.Forms.ToolStripLabel();
			this.searchHierarchyTextbox = new System.Windows.Forms.ToolStripTextBox();
			this.searchHierarchyButton = new System.Windows.Forms.ToolStripButton();
			this.expandButton = new System.Windows.Forms.ToolStripButton();
			this.collapseButton = new System.Windows.Forms.ToolStripButton();
			this.subsetTabPage = new System.Windows.Forms.TabPage();
			this.subsetListView = new System.Windows.Forms.ListView();
			this.toolStrip3 = new System.Windows.Forms.ToolStrip();
			this.toolStripLabel2 = new System.Windows.Forms.ToolStripLabel();
			this.searchSubsetTextbox = new System.Windows.Forms.ToolStripTextBox();
			this.searchSubsetButton = new System.Windows.Forms.ToolStripButton();
			this.calculationsTabPage = new System.Windows.Forms.TabPage();
			this.CalculationListView = new System.Windows.Forms.ListView();
			this.Calculation = new System.Windows.Forms.ColumnHeader();
			this.CalculationContextMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.toolStripMenuItem6 = new System.Windows.Forms.ToolStripSeparator();
			this.toolStrip2 = new System.Windows.Forms.ToolStrip();
			this.toolStripLabel3 = new System.Windows.Forms.ToolStripLabel();
			this.SearchCalculationsTextBox = new System.Windows.Forms.ToolStripTextBox();
			this.toolStripButton2 = new System.Windows.Forms.ToolStripButton();
			this.selectedMemberListView = new System.Windows.Forms.ListView();
			this.rightContextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.deleteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStrip1 = new System.Windows.Forms.ToolStrip();
			this.copyButton = new System.Windows.Forms.ToolStripButton();
			this.clearSelectedButton = new System.Windows.Forms.ToolStripButton();
			this.clearCopyButton = new System.Windows.Forms.ToolStripButton();
			this.toolStripButton1 = new System.Windows.Forms.ToolStripButton();
			this.invertSelectionButton = new System.Windows.Forms.ToolStripButton();
			this.searchPattern = new System.Windows.Forms.ToolStripTextBox();
			this.searchSelected = new System.Windows.Forms.ToolStripButton();
			this.okButton = new System.Windows.Forms.ToolStripButton();
			this.cancelButton = new System.Windows.Forms.ToolStripButton();
			System.Windows.Forms.ColumnHeader memberColumnHeader = new System.Windows.Forms.ColumnHeader();
			System.Windows.Forms.ColumnHeader subsetColumnHeader = new System.Windows.Forms.ColumnHeader();
			System.Windows.Forms.ToolStripMenuItem copyToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			System.Windows.Forms.ToolStripMenuItem selectToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			System.Windows.Forms.ToolStripMenuItem replaceToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			System.Windows.Forms.ToolStripMenuItem copyHierarchyMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			System.Windows.Forms.ToolStripMenuItem selectToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
			System.Windows.Forms.ToolStripMenuItem replaceToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
			System.Windows.Forms.ToolStripMenuItem checkChildrenToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			System.Windows.Forms.ToolStripMenuItem checkAllSiblingsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			System.Windows.Forms.ToolStripMenuItem checkAllDescendentsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			System.Windows.Forms.ColumnHeader selectedMemberColumnHeader = new System.Windows.Forms.ColumnHeader();
			System.Windows.Forms.ToolStripMenuItem cutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			System.Windows.Forms.ToolStripMenuItem pasteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			System.Windows.Forms.ContextMenuStrip subsetContextMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
			System.Windows.Forms.ToolStripMenuItem toolStripMenuItem2 = new System.Windows.Forms.ToolStripMenuItem();
			System.Windows.Forms.ToolStripMenuItem toolStripMenuItem3 = new System.Windows.Forms.ToolStripMenuItem();
			System.Windows.Forms.ToolStripMenuItem toolStripMenuItem4 = new System.Windows.Forms.ToolStripMenuItem();
			System.Windows.Forms.ToolStripMenuItem addCustomSubsetToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			System.Windows.Forms.ToolStripMenuItem wildcardToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			System.Windows.Forms.ToolStripMenuItem regularExpressionToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			System.Windows.Forms.ToolStripMenuItem functionToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			System.Windows.Forms.ToolStripMenuItem deleteCustomSubsetToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			System.Windows.Forms.ToolStripMenuItem addCalculationMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			System.Windows.Forms.ToolStripMenuItem deleteCalculationMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			System.Windows.Forms.ToolStripMenuItem copyCalculationMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			System.Windows.Forms.ToolStripMenuItem addSelectedCalculationsMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			System.Windows.Forms.ToolStripMenuItem replaceSelectedCalculationsMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			subsetContextMenu.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
			this.splitContainer1.Panel1.SuspendLayout();
			this.splitContainer1.Panel2.SuspendLayout();
			this.splitContainer1.SuspendLayout();
			this.memberSelectionTabs.SuspendLayout();
			this.memberTabPage.SuspendLayout();
			this.memberListContextMenu.SuspendLayout();
			this.memberTabToolStrip.SuspendLayout();
			this.hierarchyTabPage.SuspendLayout();
			this.hierarchyContextMenu.SuspendLayout();
			this.hierarchyToolStrip.SuspendLayout();
			this.subsetTabPage.SuspendLayout();
			this.toolStrip3.SuspendLayout();
			this.calculationsTabPage.SuspendLayout();
			this.CalculationContextMenu.SuspendLayout();
			this.toolStrip2.SuspendLayout();
			this.rightContextMenuStrip.SuspendLayout();
			this.toolStrip1.SuspendLayout();
			this.SuspendLayout();
			// 
			// memberColumnHeader
			// 
			memberColumnHeader.Width = 300;
			// 
			// subsetColumnHeader
			// 
			subsetColumnHeader.Width = 200;
			// 
			// copyToolStripMenuItem
			// 
			copyToolStripMenuItem.Name = "copyToolStripMenuItem";
			copyToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.C)));
			copyToolStripMenuItem.Size = new System.Drawing.Size(188, 22);
			copyToolStripMenuItem.Text = "Copy";
			copyToolStripMenuItem.Click += new System.EventHandler(this.OnCopyMemberList);
			// 
			// selectToolStripMenuItem
			// 
			selectToolStripMenuItem.Name = "selectToolStripMenuItem";
			selectToolStripMenuItem.Size = new System.Drawing.Size(188, 22);
			selectToolStripMenuItem.Text = "Add Selected";
			selectToolStripMenuItem.Click += new System.EventHandler(this.OnAddMemberList);
			// 
			// replaceToolStripMenuItem
			// 
			replaceToolStripMenuItem.Name = "replaceToolStripMenuItem";
			replaceToolStripMenuItem.Size = new System.Drawing.Size(188, 22);
			replaceToolStripMenuItem.Text = "Replace with Selected";
			replaceToolStripMenuItem.Click += new System.EventHandler(this.OnReplaceMemberList);
			// 
			// copyHierarchyMenuItem
			// 
			copyHierarchyMenuItem.Name = "copyHierarchyMenuItem";
			copyHierarchyMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.C)));
			copyHierarchyMenuItem.Size = new System.Drawing.Size(192, 22);
			copyHierarchyMenuItem.Text = "Copy";
			copyHierarchyMenuItem.Click += new System.EventHandler(this.OnCopyHierarchy);
			// 
			// selectToolStripMenuItem1
			// 
			selectToolStripMenuItem1.Name = "selectToolStripMenuItem1";
			selectToolStripMenuItem1.Size = new System.Drawing.Size(192, 22);
			selectToolStripMenuItem1.Text = "Add Selected";
			selectToolStripMenuItem1.Click += new System.EventHandler(this.OnAddHierachy);
			// 
			// replaceToolStripMenuItem1
			// 
			replaceToolStripMenuItem1.Name = "replaceToolStripMenuItem1";
			replaceToolStripMenuItem1.Size = new System.Drawing.Size(192, 22);
			replaceToolStripMenuItem1.Text = "Replace with Selected";
			replaceToolStripMenuItem1.Click += new System.EventHandler(this.OnReplaceHierarchy);
			// 
			// checkChildrenToolStripMenuItem
			// 
			checkChildrenToolStripMenuItem.Name = "checkChildrenToolStripMenuItem";
			checkChildrenToolStripMenuItem.Size = new System.Drawing.Size(192, 22);
			checkChildrenToolStripMenuItem.Text = "Check all Children";
			checkChildrenToolStripMenuItem.Click += new System.EventHandler(this.CheckAllChildren);
			// 
			// checkAllSiblingsToolStripMenuItem
			// 
			checkAllSiblingsToolStripMenuItem.Name = "checkAllSiblingsToolStripMenuItem";
			checkAllSiblingsToolStripMenuItem.Size = new System.Drawing.Size(192, 22);
			checkAllSiblingsToolStripMenuItem.Text = "Check all Siblings";
			checkAllSiblingsToolStripMenuItem.Click += new System.EventHandler(this.CheckAllSiblings);
			// 
			// checkAllDescendentsToolStripMenuItem
			// 
			checkAllDescendentsToolStripMenuItem.Name = "checkAllDescendentsToolStripMenuItem";
			checkAllDescendentsToolStripMenuItem.Size = new System.Drawing.Size(192, 22);
			checkAllDescendentsToolStripMenuItem.Text = "Check all Descendants";
			checkAllDescendentsToolStripMenuItem.Click += new System.EventHandler(this.CheckAllDescendants);
			// 
			// selectedMemberColumnHeader
			// 
			selectedMemberColumnHeader.Width = 350;
			// 
			// cutToolStripMenuItem
			// 
			cutToolStripMenuItem.Name = "cutToolStripMenuItem";
			cutToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.X)));
			cutToolStripMenuItem.Size = new System.Drawing.Size(143, 22);
			cutToolStripMenuItem.Text = "Cut";
			cutToolStripMenuItem.Click += new System.EventHandler(this.OnCutDestination);
			// 
			// pasteToolStripMenuItem
			// 
			pasteToolStripMenuItem.Name = "pasteToolStripMenuItem";
			pasteToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.V)));
			pasteToolStripMenuItem.Size = new System.Drawing.Size(143, 22);
			pasteToolStripMenuItem.Text = "Paste";
			pasteToolStripMenuItem.Click += new System.EventHandler(this.OnPasteDestination);
			// 
			// subsetContextMenu
			// 
			subsetContextMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			toolStripMenuItem2,
			toolStripMenuItem3,
			toolStripMenuItem4,
			this.toolStripMenuItem5,
			addCustomSubsetToolStripMenuItem,
			deleteCustomSubsetToolStripMenuItem});
			subsetContextMenu.Name = "subsetContextMenu";
			subsetContextMenu.Size = new System.Drawing.Size(191, 120);
			// 
			// toolStripMenuItem2
			// 
			toolStripMenuItem2.Name = "toolStripMenuItem2";
			toolStripMenuItem2.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.C)));
			toolStripMenuItem2.Size = new System.Drawing.Size(190, 22);
			toolStripMenuItem2.Text = "Copy";
			toolStripMenuItem2.Click += new System.EventHandler(this.OnCopyMemberList);
			// 
			// toolStripMenuItem3
			// 
			toolStripMenuItem3.Name = "toolStripMenuItem3";
			toolStripMenuItem3.Size = new System.Drawing.Size(190, 22);
			toolStripMenuItem3.Text = "Add Selected";
			toolStripMenuItem3.Click += new System.EventHandler(this.OnAddMemberList);
			// 
			// toolStripMenuItem4
			// 
			toolStripMenuItem4.Name = "toolStripMenuItem4";
			toolStripMenuItem4.Size = new System.Drawing.Size(190, 22);
			toolStripMenuItem4.Text = "Replace with Selected";
			toolStripMenuItem4.Click += new System.EventHandler(this.OnReplaceMemberList);
			// 
			// toolStripMenuItem5
			// 
			this.toolStripMenuItem5.Name = "toolStripMenuItem5";
			this.toolStripMenuItem5.Size = new System.Drawing.Size(187, 6);
			// 
			// addCustomSubsetToolStripMenuItem
			// 
			addCustomSubsetToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
			wildcardToolStripMenuItem,
			regularExpressionToolStripMenuItem,
			functionToolStripMenuItem});
			addCustomSubsetToolStripMenuItem.Name = "addCustomSubsetToolStripMenuItem";
			addCustomSubsetToolStripMenuItem.Size = new System.Drawing.Size(190, 22);
			addCustomSubsetToolStripMenuItem.Text = "Add Custom Subset";
			// 
			// wildcardToolStripMenuItem
			// 
			wildcardToolStripMenuItem.Name = "wildcardToolStripMenuItem";
			wildcardToolStripMenuItem.Size = new System.Drawing.Size(182, 22);
			wildcardToolStripMenuItem.Text = "Wildcard...";
			wildcardToolStripMenuItem.Click += new System.EventHandler(this.OnAddWildcardSubset);
			// 
			// regularExpressionToolStripMenuItem
			// 
			regularExpressionToolStripMenuItem.Name = "regularExpressionToolStripMenuItem";
			regularExpressionToolStripMenuItem.Size = new System.Drawing.Size(182, 22);
			regularExpressionToolStripMenuItem.Text = "Regular Expression...";
			regularExpressionToolStripMenuItem.Click += new System.EventHandler(this.OnAddRegexSubset);
			// 
			// functionToolStripMenuItem
			// 
			functionToolStripMenuItem.Name = "functionToolStripMenuItem";
			functionToolStripMenuItem.Size = new System.Drawing.Size(182, 22);
			functionToolStripMenuItem.Text = "Function...";
			functionToolStripMenuItem.Click += new System.EventHandler(this.OnAddMDXFunctionSubset);
			// 
			// deleteCustomSubsetToolStripMenuItem
			// 
			deleteCustomSubsetToolStripMenuItem.Name = "deleteCustomSubsetToolStripMenuItem";
			deleteCustomSubsetToolStripMenuItem.Size = new System.Drawing.Size(190, 22);
			deleteCustomSubsetToolStripMenuItem.Text = "Delete Custom Subset";
			deleteCustomSubsetToolStripMenuItem.Click += new System.EventHandler(this.OnDeleteCustomSubset);
			// 
			// addCalculationMenuItem
			// 
			addCalculationMenuItem.Name = "AddCalculation";
			addCalculationMenuItem.Size = new System.Drawing.Size(188, 22);
			addCalculationMenuItem.Text = "Add Calculation...";
			addCalculationMenuItem.Click += new System.EventHandler(this.OnNewCalculation);
			// 
			// deleteCalculationMenuItem
			// 
			deleteCalculationMenuItem.Name = "DeleteCalculation";
			deleteCalculationMenuItem.Size = new System.Drawing.Size(188, 22);
			deleteCalculationMenuItem.Text = "Delete Calculation";
			deleteCalculationMenuItem.Click += new System.EventHandler(this.OnDeleteCalculation);
			// 
			// copyCalculationMenuItem
			// 
			copyCalculationMenuItem.Name = "CopyCalculation";
			copyCalculationMenuItem.Size = new System.Drawing.Size(188, 22);
			copyCalculationMenuItem.Text = "Copy";
			copyCalculationMenuItem.Click += new System.EventHandler(this.OnCopyCalculations);
			// 
			// addSelectedCalculationsMenuItem
			// 
			addSelectedCalculationsMenuItem.Name = "AddSelectedCalculations";
			addSelectedCalculationsMenuItem.Size = new System.Drawing.Size(188, 22);
			addSelectedCalculationsMenuItem.Text = "Add Selected";
			addSelectedCalculationsMenuItem.Click += new System.EventHandler(this.AddSelectedCalculations);
			// 
			// replaceSelectedCalculationsMenuItem
			// 
			replaceSelectedCalculationsMenuItem.Name = "ReplaceSelectedCalculations";
			replaceSelectedCalculationsMenuItem.Size = new System.Drawing.Size(188, 22);
			replaceSelectedCalculationsMenuItem.Text = "Replace with Selected";
			replaceSelectedCalculationsMenuItem.Click += new System.EventHandler(this.ReplaceSelectedCalculations);
			// 
			// splitContainer1
			// 
			this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.splitContainer1.Location = new System.Drawing.Point(0, 0);
			this.splitContainer1.Name = "splitContainer1";
			// 
			// splitContainer1.Panel1
			// 
			this.splitContainer1.Panel1.Controls.Add(this.memberSelectionTabs);
			this.splitContainer1.Panel1MinSize = 300;
			// 
			// splitContainer1.Panel2
			// 
			this.splitContainer1.Panel2.Controls.Add(this.selectedMemberListView);
			this.splitContainer1.Panel2.Controls.Add(this.toolStrip1);
			this.splitContainer1.Panel2MinSize = 280;
			this.splitContainer1.Size = new System.Drawing.Size(725, 441);
			this.splitContainer1.SplitterDistance = 366;
			this.splitContainer1.TabIndex = 0;
			// 
			// memberSelectionTabs
			// 
			this.memberSelectionTabs.Controls.Add(this.memberTabPage);
			this.memberSelectionTabs.Controls.Add(this.hierarchyTabPage);
			this.memberSelectionTabs.Controls.Add(this.subsetTabPage);
			this.memberSelectionTabs.Controls.Add(this.calculationsTabPage);
			this.memberSelectionTabs.Dock = System.Windows.Forms.DockStyle.Fill;
			this.memberSelectionTabs.Location = new System.Drawing.Point(0, 0);
			this.memberSelectionTabs.Name = "memberSelectionTabs";
			this.memberSelectionTabs.SelectedIndex = 0;
			this.memberSelectionTabs.Size = new System.Drawing.Size(366, 441);
			this.memberSelectionTabs.TabIndex = 0;
			this.memberSelectionTabs.Selected += new System.Windows.Forms.TabControlEventHandler(this.OnSelectTab);
			// 
			// memberTabPage
			// 
			this.memberTabPage.Controls.Add(this.memberListView);
			this.memberTabPage.Controls.Add(this.memberTabToolStrip);
			this.memberTabPage.Location = new System.Drawing.Point(4, 22);
			this.memberTabPage.Name = "memberTabPage";
			this.memberTabPage.Padding = new System.Windows.Forms.Padding(3);
			this.memberTabPage.Size = new System.Drawing.Size(358, 415);
			this.memberTabPage.TabIndex = 0;
			this.memberTabPage.Text = "Members";
			this.memberTabPage.UseVisualStyleBackColor = true;
			// 
			// memberListView
			// 
			this.memberListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
			memberColumnHeader});
			this.memberListView.ContextMenuStrip = this.memberListContextMenu;
			this.memberListView.Dock = System.Windows.Forms.DockStyle.Fill;
			this.memberListView.FullRowSelect = true;
			this.memberListView.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
			this.memberListView.HideSelection = false;
			this.memberListView.Location = new System.Drawing.Point(3, 28);
			this.memberListView.Name = "memberListView";
			this.memberListView.Size = new System.Drawing.Size(352, 384);
			this.memberListView.SmallImageList = this.memberImageList;
			this.memberListView.TabIndex = 1;
			this.memberListView.UseCompatibleStateImageBehavior = false;
			this.memberListView.View = System.Windows.Forms.View.Details;
			this.memberListView.VirtualMode = true;
			this.memberListView.ItemDrag += new System.Windows.Forms.ItemDragEventHandler(this.OnMemberListViewSelectedItemDrag);
			this.memberListView.RetrieveVirtualItem += new System.Windows.Forms.RetrieveVirtualItemEventHandler(this.OnMembersListViewRetrieveVirtualItem);
			this.memberListView.SearchForVirtualItem += new System.Windows.Forms.SearchForVirtualItemEventHandler(this.OnMemberListViewSearchForVirtualItem);
			this.memberListView.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OnMemberListViewKeyDown);
			this.memberListView.Resize += new System.EventHandler(this.OnMemberListResize);
			// 
			// memberListContextMenu
			// 
			this.memberListContextMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			copyToolStripMenuItem,
			selectToolStripMenuItem,
			replaceToolStripMenuItem});
			this.memberListContextMenu.Name = "contextMenuStrip1";
			this.memberListContextMenu.Size = new System.Drawing.Size(189, 70);
			// 
			// memberImageList
			// 
			this.memberImageList.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
			this.memberImageList.ImageSize = new System.Drawing.Size(16, 16);
			this.memberImageList.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// memberTabToolStrip
			// 
			this.memberTabToolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.membertSortButton,
			this.filterMembers,
			this.applyFilterButton,
			this.cancelFilterButton,
			this.searchMemberTextbox,
			this.searchMemberButton});
			this.memberTabToolStrip.Location = new System.Drawing.Point(3, 3);
			this.memberTabToolStrip.Name = "memberTabToolStrip";
			this.memberTabToolStrip.Size = new System.Drawing.Size(352, 25);
			this.memberTabToolStrip.Stretch = true;
			this.memberTabToolStrip.TabIndex = 0;
			this.memberTabToolStrip.Text = "toolStrip1";
			// 
			// membertSortButton
			// 
			this.membertSortButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.membertSortButton.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.naturalOrderToolStripMenuItem,
			this.ascendingAlphabeticalToolStripMenuItem,
			this.descendingAlphabeticalToolStripMenuItem});
			this.membertSortButton.Image = global::PowerExcel.Properties.Resources.SortMembers;
			this.membertSortButton.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.membertSortButton.Name = "membertSortButton";
			this.membertSortButton.Size = new System.Drawing.Size(29, 22);
			this.membertSortButton.Text = "toolStripButton1";
			this.membertSortButton.ToolTipText = "Sort";
			this.membertSortButton.DropDownItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.OnSelectMemberSortItem);
			// 
			// naturalOrderToolStripMenuItem
			// 
			this.naturalOrderToolStripMenuItem.Checked = true;
			this.naturalOrderToolStripMenuItem.CheckState = System.Windows.Forms.CheckState.Checked;
			this.naturalOrderToolStripMenuItem.Name = "naturalOrderToolStripMenuItem";
			this.naturalOrderToolStripMenuItem.Size = new System.Drawing.Size(205, 22);
			this.naturalOrderToolStripMenuItem.Tag = "0";
			this.naturalOrderToolStripMenuItem.Text = "Natural Order";
			// 
			// ascendingAlphabeticalToolStripMenuItem
			// 
			this.ascendingAlphabeticalToolStripMenuItem.Name = "ascendingAlphabeticalToolStripMenuItem";
			this.ascendingAlphabeticalToolStripMenuItem.Size = new System.Drawing.Size(205, 22);
			this.ascendingAlphabeticalToolStripMenuItem.Tag = "1";
			this.ascendingAlphabeticalToolStripMenuItem.Text = "Ascending Alphabetical";
			// 
			// descendingAlphabeticalToolStripMenuItem
			// 
			this.descendingAlphabeticalToolStripMenuItem.Name = "descendingAlphabeticalToolStripMenuItem";
			this.descendingAlphabeticalToolStripMenuItem.Size = new System.Drawing.Size(205, 22);
			this.descendingAlphabeticalToolStripMenuItem.Tag = "2";
			this.descendingAlphabeticalToolStripMenuItem.Text = "Descending Alphabetical";
			// 
			// filterMembers
			// 
			this.filterMembers.BackColor = System.Drawing.SystemColors.Menu;
			this.filterMembers.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.filterMembers.Name = "filterMembers";
			this.filterMembers.Size = new System.Drawing.Size(121, 25);
			// 
			// applyFilterButton
			// 
			this.applyFilterButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.applyFilterButton.Image = global::PowerExcel.Properties.Resources.FilterMembers;
			this.applyFilterButton.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.applyFilterButton.Name = "applyFilterButton";
			this.applyFilterButton.Size = new System.Drawing.Size(23, 22);
			this.applyFilterButton.Text = "toolStripButton2";
			this.applyFilterButton.ToolTipText = "Apply Filter";
			this.applyFilterButton.Click += new System.EventHandler(this.OnApplyMemberFilterClick);
			// 
			// cancelFilterButton
			// 
			this.cancelFilterButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.cancelFilterButton.Image = global::PowerExcel.Properties.Resources.UnfilterMembers;
			this.cancelFilterButton.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.cancelFilterButton.Name = "cancelFilterButton";
			this.cancelFilterButton.Size = new System.Drawing.Size(23, 22);
			this.cancelFilterButton.Text = "toolStripButton3";
			this.cancelFilterButton.ToolTipText = "Cancel Filter";
			this.cancelFilterButton.Click += new System.EventHandler(this.OnCancelMemberFilterClick);
			// 
			// searchMemberTextbox
			// 
			this.searchMemberTextbox.BackColor = System.Drawing.SystemColors.Menu;
			this.searchMemberTextbox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.searchMemberTextbox.Name = "searchMemberTextbox";
			this.searchMemberTextbox.Size = new System.Drawing.Size(100, 25);
			// 
			// searchMemberButton
			// 
			this.searchMemberButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.searchMemberButton.Image = global::PowerExcel.Properties.Resources.FindMember;
			this.searchMemberButton.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.searchMemberButton.Name = "searchMemberButton";
			this.searchMemberButton.Size = new System.Drawing.Size(23, 22);
			this.searchMemberButton.Text = "toolStripButton1";
			this.searchMemberButton.ToolTipText = "Search";
			this.searchMemberButton.Click += new System.EventHandler(this.OnSearchMemberButtonClick);
			// 
			// hierarchyTabPage
			// 
			this.hierarchyTabPage.Controls.Add(this.hierarchyTreeView);
			this.hierarchyTabPage.Controls.Add(this.hierarchyToolStrip);
			this.hierarchyTabPage.Location = new System.Drawing.Point(4, 22);
			this.hierarchyTabPage.Name = "hierarchyTabPage";
			this.hierarchyTabPage.Padding = new System.Windows.Forms.Padding(3);
			this.hierarchyTabPage.Size = new System.Drawing.Size(358, 415);
			this.hierarchyTabPage.TabIndex = 1;
			this.hierarchyTabPage.Text = "Hierarchy";
			this.hierarchyTabPage.UseVisualStyleBackColor = true;
			// 
			// hierarchyTreeView
			// 
			this.hierarchyTreeView.CheckBoxes = true;
			this.hierarchyTreeView.ContextMenuStrip = this.hierarchyContextMenu;
			this.hierarchyTreeView.Dock = System.Windows.Forms.DockStyle.Fill;
			this.hierarchyTreeView.HideSelection = false;
			this.hierarchyTreeView.ImageIndex = 0;
			this.hierarchyTreeView.ImageList = this.memberImageList;
			this.hierarchyTreeView.Location = new System.Drawing.Point(3, 28);
			this.hierarchyTreeView.Name = "hierarchyTreeView";
			this.hierarchyTreeView.SelectedImageIndex = 0;
			this.hierarchyTreeView.Size = new System.Drawing.Size(352, 384);
			this.hierarchyTreeView.TabIndex = 1;
			this.hierarchyTreeView.ItemDrag += new System.Windows.Forms.ItemDragEventHandler(this.OnHierarchyTreeViewItemDrag);
			this.hierarchyTreeView.NodeMouseClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.OnNodeClicked);
			this.hierarchyTreeView.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OnHierarchyTreeViewKeyDown);
			// 
			// hierarchyContextMenu
			// 
			this.hierarchyContextMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			copyHierarchyMenuItem,
			selectToolStripMenuItem1,
			replaceToolStripMenuItem1,
			this.toolStripMenuItem1,
			checkChildrenToolStripMenuItem,
			checkAllSiblingsToolStripMenuItem,
			checkAllDescendentsToolStripMenuItem,
			this.uncheckAllToolStripMenuItem});
			this.hierarchyContextMenu.Name = "hierarchyContextMenu";
			this.hierarchyContextMenu.Size = new System.Drawing.Size(193, 164);
			// 
			// toolStripMenuItem1
			// 
			this.toolStripMenuItem1.Name = "toolStripMenuItem1";
			this.toolStripMenuItem1.Size = new System.Drawing.Size(189, 6);
			// 
			// uncheckAllToolStripMenuItem
			// 
			this.uncheckAllToolStripMenuItem.Name = "uncheckAllToolStripMenuItem";
			this.uncheckAllToolStripMenuItem.Size = new System.Drawing.Size(192, 22);
			this.uncheckAllToolStripMenuItem.Text = "Uncheck All";
			this.uncheckAllToolStripMenuItem.Click += new System.EventHandler(this.UncheckAll);
			// 
			// hierarchyToolStrip
			// 
			this.hierarchyToolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.jumpParentButton,
			this.toolStripLabel1,
			this.searchHierarchyTextbox,
			this.searchHierarchyButton,
			this.expandButton,
			this.collapseButton});
			this.hierarchyToolStrip.Location = new System.Drawing.Point(3, 3);
			this.hierarchyToolStrip.Name = "hierarchyToolStrip";
			this.hierarchyToolStrip.Size = new System.Drawing.Size(352, 25);
			this.hierarchyToolStrip.TabIndex = 0;
			this.hierarchyToolStrip.Text = "toolStrip2";
			// 
			// jumpParentButton
			// 
			this.jumpParentButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.jumpParentButton.Image = global::PowerExcel.Properties.Resources.MoveUpLevel;
			this.jumpParentButton.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.jumpParentButton.Name = "jumpParentButton";
			this.jumpParentButton.Size = new System.Drawing.Size(23, 22);
			this.jumpParentButton.Text = "toolStripButton1";
			this.jumpParentButton.ToolTipText = "Find Parent";
			this.jumpParentButton.Click += new System.EventHandler(this.OnJumpToParentClick);
			// 
			// toolStripLabel1
			// 
			this.toolStripLabel1.Name = "toolStripLabel1";
			this.toolStripLabel1.Size = new System.Drawing.Size(33, 22);
			this.toolStripLabel1.Text = "Find:";
			// 
			// searchHierarchyTextbox
			// 
			this.searchHierarchyTextbox.BackColor = System.Drawing.SystemColors.Menu;
			this.searchHierarchyTextbox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.searchHierarchyTextbox.Name = "searchHierarchyTextbox";
			this.searchHierarchyTextbox.Size = new System.Drawing.Size(100, 25);
			// 
			// searchHierarchyButton
			// 
			this.searchHierarchyButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.searchHierarchyButton.Image = global::PowerExcel.Properties.Resources.FindMember;
			this.searchHierarchyButton.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.searchHierarchyButton.Name = "searchHierarchyButton";
			this.searchHierarchyButton.Size = new System.Drawing.Size(23, 22);
			this.searchHierarchyButton.Text = "toolStripButton2";
			this.searchHierarchyButton.ToolTipText = "Search";
			this.searchHierarchyButton.Click += new System.EventHandler(this.OnSearchHierarchyClick);
			// 
			// expandButton
			// 
			this.expandButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.expandButton.Image = global::PowerExcel.Properties.Resources.ExpandAll;
			this.expandButton.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.expandButton.Name = "expandButton";
			this.expandButton.Size = new System.Drawing.Size(23, 22);
			this.expandButton.Text = "toolStripButton3";
			this.expandButton.ToolTipText = "Expand";
			this.expandButton.Click += new System.EventHandler(this.OnExpandHierarchyClick);
			// 
			// collapseButton
			// 
			this.collapseButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.collapseButton.Image = global::PowerExcel.Properties.Resources.CollapseAll;
			this.collapseButton.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.collapseButton.Name = "collapseButton";
			this.collapseButton.Size = new System.Drawing.Size(23, 22);
			this.collapseButton.Text = "toolStripButton4";
			this.collapseButton.ToolTipText = "Collapse";
			this.collapseButton.Click += new System.EventHandler(this.OnCollapseHierarchyClick);
			// 
			// subsetTabPage
			// 
			this.subsetTabPage.Controls.Add(this.subsetListView);
			this.subsetTabPage.Controls.Add(this.toolStrip3);
			this.subsetTabPage.Location = new System.Drawing.Point(4, 22);
			this.subsetTabPage.Name = "subsetTabPage";
			this.subsetTabPage.Padding = new System.Windows.Forms.Padding(3);
			this.subsetTabPage.Size = new System.Drawing.Size(358, 415);
			this.subsetTabPage.TabIndex = 2;
			this.subsetTabPage.Text = "Subsets";
			this.subsetTabPage.UseVisualStyleBackColor = true;
			// 
			// subsetListView
			// 
			this.subsetListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
			subsetColumnHeader});
			this.subsetListView.ContextMenuStrip = subsetContextMenu;
			this.subsetListView.Dock = System.Windows.Forms.DockStyle.Fill;
			this.subsetListView.FullRowSelect = true;
			this.subsetListView.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
			this.subsetListView.HideSelection = false;
			this.subsetListView.Location = new System.Drawing.Point(3, 28);
			this.subsetListView.Name = "subsetListView";
			this.subsetListView.Size = new System.Drawing.Size(352, 384);
			this.subsetListView.SmallImageList = this.memberImageList;
			this.subsetListView.TabIndex = 1;
			this.subsetListView.UseCompatibleStateImageBehavior = false;
			this.subsetListView.View = System.Windows.Forms.View.Details;
			this.subsetListView.VirtualMode = true;
			this.subsetListView.ItemDrag += new System.Windows.Forms.ItemDragEventHandler(this.OnSubsetListViewSelectedItemDrag);
			this.subsetListView.RetrieveVirtualItem += new System.Windows.Forms.RetrieveVirtualItemEventHandler(this.OnSubsetListViewRetrieveVirtualItem);
			this.subsetListView.SearchForVirtualItem += new System.Windows.Forms.SearchForVirtualItemEventHandler(this.OnSubsetListViewSearchForVirtualItem);
			this.subsetListView.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OnSubsetListViewKeyDown);
			this.subsetListView.Resize += new System.EventHandler(this.OnSubsetListResize);
			// 
			// toolStrip3
			// 
			this.toolStrip3.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.toolStripLabel2,
			this.searchSubsetTextbox,
			this.searchSubsetButton});
			this.toolStrip3.Location = new System.Drawing.Point(3, 3);
			this.toolStrip3.Name = "toolStrip3";
			this.toolStrip3.Size = new System.Drawing.Size(352, 25);
			this.toolStrip3.TabIndex = 0;
			this.toolStrip3.Text = "toolStrip3";
			// 
			// toolStripLabel2
			// 
			this.toolStripLabel2.Name = "toolStripLabel2";
			this.toolStripLabel2.Size = new System.Drawing.Size(33, 22);
			this.toolStripLabel2.Text = "Find:";
			// 
			// searchSubsetTextbox
			// 
			this.searchSubsetTextbox.BackColor = System.Drawing.SystemColors.Menu;
			this.searchSubsetTextbox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.searchSubsetTextbox.Name = "searchSubsetTextbox";
			this.searchSubsetTextbox.Size = new System.Drawing.Size(100, 25);
			// 
			// searchSubsetButton
			// 
			this.searchSubsetButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.searchSubsetButton.Image = global::PowerExcel.Properties.Resources.FindMember;
			this.searchSubsetButton.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.searchSubsetButton.Name = "searchSubsetButton";
			this.searchSubsetButton.Size = new System.Drawing.Size(23, 22);
			this.searchSubsetButton.Text = "Search";
			this.searchSubsetButton.Click += new System.EventHandler(this.OnSearchSubsetClick);
			// 
			// calculationsTabPage
			// 
			this.calculationsTabPage.Controls.Add(this.CalculationListView);
			this.calculationsTabPage.Controls.Add(this.toolStrip2);
			this.calculationsTabPage.Location = new System.Drawing.Point(4, 22);
			this.calculationsTabPage.Name = "calculationsTabPage";
			this.calculationsTabPage.Size = new System.Drawing.Size(358, 415);
			this.calculationsTabPage.TabIndex = 3;
			this.calculationsTabPage.Text = "Calculations";
			this.calculationsTabPage.UseVisualStyleBackColor = true;
			// 
			// CalculationListView
			// 
			this.CalculationListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
			this.Calculation});
			this.CalculationListView.ContextMenuStrip = this.CalculationContextMenu;
			this.CalculationListView.Dock = System.Windows.Forms.DockStyle.Fill;
			this.CalculationListView.FullRowSelect = true;
			this.CalculationListView.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
			this.CalculationListView.HideSelection = false;
			this.CalculationListView.Location = new System.Drawing.Point(0, 25);
			this.CalculationListView.MultiSelect = false;
			this.CalculationListView.Name = "CalculationListView";
			this.CalculationListView.Size = new System.Drawing.Size(358, 390);
			this.CalculationListView.SmallImageList = this.memberImageList;
			this.CalculationListView.TabIndex = 1;
			this.CalculationListView.UseCompatibleStateImageBehavior = false;
			this.CalculationListView.View = System.Windows.Forms.View.Details;
			this.CalculationListView.VirtualMode = true;
			this.CalculationListView.ItemDrag += new System.Windows.Forms.ItemDragEventHandler(this.OnDragCalculationsItem);
			this.CalculationListView.RetrieveVirtualItem += new System.Windows.Forms.RetrieveVirtualItemEventHandler(this.OnCalculationsRetrieveVirtualItem);
			this.CalculationListView.SearchForVirtualItem += new System.Windows.Forms.SearchForVirtualItemEventHandler(this.OnCalculationsSearchVirtualItem);
			this.CalculationListView.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OnCalculationKeyDown);
			this.CalculationListView.Resize += new System.EventHandler(this.OnCalculationsResize);
			// 
			// CalculationContextMenu
			// 
			this.CalculationContextMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			copyCalculationMenuItem,
			addSelectedCalculationsMenuItem,
			replaceSelectedCalculationsMenuItem,
			this.toolStripMenuItem6,
			addCalculationMenuItem,
			deleteCalculationMenuItem});
			this.CalculationContextMenu.Name = "CalculationContextMenu";
			this.CalculationContextMenu.Size = new System.Drawing.Size(189, 120);
			// 
			// toolStripMenuItem6
			// 
			this.toolStripMenuItem6.Name = "toolStripMenuItem6";
			this.toolStripMenuItem6.Size = new System.Drawing.Size(185, 6);
			// 
			// toolStrip2
			// 
			this.toolStrip2.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.toolStripLabel3,
			this.SearchCalculationsTextBox,
			this.toolStripButton2});
			this.toolStrip2.Location = new System.Drawing.Point(0, 0);
			this.toolStrip2.Name = "toolStrip2";
			this.toolStrip2.Size = new System.Drawing.Size(358, 25);
			this.toolStrip2.TabIndex = 0;
			this.toolStrip2.Text = "toolStrip2";
			// 
			// toolStripLabel3
			// 
			this.toolStripLabel3.Name = "toolStripLabel3";
			this.toolStripLabel3.Size = new System.Drawing.Size(33, 22);
			this.toolStripLabel3.Text = "Find:";
			// 
			// SearchCalculationsTextBox
			// 
			this.SearchCalculationsTextBox.BackColor = System.Drawing.SystemColors.Menu;
			this.SearchCalculationsTextBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.SearchCalculationsTextBox.Name = "SearchCalculationsTextBox";
			this.SearchCalculationsTextBox.Size = new System.Drawing.Size(100, 25);
			// 
			// toolStripButton2
			// 
			this.toolStripButton2.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.toolStripButton2.Image = global::PowerExcel.Properties.Resources.FindMember;
			this.toolStripButton2.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolStripButton2.Name = "toolStripButton2";
			this.toolStripButton2.Size = new System.Drawing.Size(23, 22);
			this.toolStripButton2.Text = "toolStripButton2";
			this.toolStripButton2.Click += new System.EventHandler(this.OnSearchCalculationsClick);
			// 
			// selectedMemberListView
			// 
			this.selectedMemberListView.AllowDrop = true;
			this.selectedMemberListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
			selectedMemberColumnHeader});
			this.selectedMemberListView.ContextMenuStrip = this.rightContextMenuStrip;
			this.selectedMemberListView.Dock = System.Windows.Forms.DockStyle.Fill;
			this.selectedMemberListView.FullRowSelect = true;
			this.selectedMemberListView.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
			this.selectedMemberListView.HideSelection = false;
			this.selectedMemberListView.Location = new System.Drawing.Point(0, 25);
			this.selectedMemberListView.Name = "selectedMemberListView";
			this.selectedMemberListView.Size = new System.Drawing.Size(355, 416);
			this.selectedMemberListView.SmallImageList = this.memberImageList;
			this.selectedMemberListView.TabIndex = 1;
			this.selectedMemberListView.UseCompatibleStateImageBehavior = false;
			this.selectedMemberListView.View = System.Windows.Forms.View.Details;
			this.selectedMemberListView.ItemDrag += new System.Windows.Forms.ItemDragEventHandler(this.OnSelectedMemberListViewItemDrag);
			this.selectedMemberListView.DragDrop += new System.Windows.Forms.DragEventHandler(this.OnSelectedMemberListViewDragDrop);
			this.selectedMemberListView.DragEnter += new System.Windows.Forms.DragEventHandler(this.OnSelectedMemberListViewDragEnter);
			this.selectedMemberListView.DragOver += new System.Windows.Forms.DragEventHandler(this.OnSelectedMemberListViewDragOver);
			this.selectedMemberListView.DragLeave += new System.EventHandler(this.OnSelectedMemberListViewDragLeave);
			this.selectedMemberListView.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OnSelectedMembersListViewKeyDown);
			// 
			// rightContextMenuStrip
			// 
			this.rightContextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			cutToolStripMenuItem,
			pasteToolStripMenuItem,
			this.deleteToolStripMenuItem});
			this.rightContextMenuStrip.Name = "rightContextMenuStrip";
			this.rightContextMenuStrip.Size = new System.Drawing.Size(144, 70);
			// 
			// deleteToolStripMenuItem
			// 
			this.deleteToolStripMenuItem.Name = "deleteToolStripMenuItem";
			this.deleteToolStripMenuItem.ShortcutKeys = System.Windows.Forms.Keys.Delete;
			this.deleteToolStripMenuItem.Size = new System.Drawing.Size(143, 22);
			this.deleteToolStripMenuItem.Text = "Delete";
			this.deleteToolStripMenuItem.Click += new System.EventHandler(this.OnDeleteDestination);
			// 
			// toolStrip1
			// 
			this.toolStrip1.AutoSize = false;
			this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.copyButton,
			this.clearSelectedButton,
			this.clearCopyButton,
			this.toolStripButton1,
			this.invertSelectionButton,
			this.searchPattern,
			this.searchSelected,
			this.okButton,
			this.cancelButton});
			this.toolStrip1.Location = new System.Drawing.Point(0, 0);
			this.toolStrip1.Name = "toolStrip1";
			this.toolStrip1.Size = new System.Drawing.Size(355, 25);
			this.toolStrip1.Stretch = true;
			this.toolStrip1.TabIndex = 0;
			this.toolStrip1.Text = "toolStrip1";
			// 
			// copyButton
			// 
			this.copyButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.copyButton.Image = global::PowerExcel.Properties.Resources.CopyAll;
			this.copyButton.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.copyButton.Name = "copyButton";
			this.copyButton.Size = new System.Drawing.Size(23, 22);
			this.copyButton.Text = "toolStripButton2";
			this.copyButton.ToolTipText = "Copy Selected Members";
			this.copyButton.Click += new System.EventHandler(this.OnCopySelectedMembersButtonClick);
			// 
			// clearSelectedButton
			// 
			this.clearSelectedButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.clearSelectedButton.Image = global::PowerExcel.Properties.Resources.Clear;
			this.clearSelectedButton.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.clearSelectedButton.Name = "clearSelectedButton";
			this.clearSelectedButton.Size = new System.Drawing.Size(23, 22);
			this.clearSelectedButton.Text = "toolStripButton1";
			this.clearSelectedButton.ToolTipText = "Clear";
			this.clearSelectedButton.Click += new System.EventHandler(this.OnClearSelectedMembersButtonClick);
			// 
			// clearCopyButton
			// 
			this.clearCopyButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.clearCopyButton.Image = global::PowerExcel.Properties.Resources.CopySelected;
			this.clearCopyButton.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.clearCopyButton.Name = "clearCopyButton";
			this.clearCopyButton.Size = new System.Drawing.Size(23, 22);
			this.clearCopyButton.Text = "toolStripButton3";
			this.clearCopyButton.ToolTipText = "Clear and Copy Selected Members";
			this.clearCopyButton.Click += new System.EventHandler(this.OnClearCopySelectedMembersButtonClick);
			// 
			// toolStripButton1
			// 
			this.toolStripButton1.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.toolStripButton1.Image = global::PowerExcel.Properties.Resources.EmptyMember;
			this.toolStripButton1.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolStripButton1.Name = "toolStripButton1";
			this.toolStripButton1.Size = new System.Drawing.Size(23, 22);
			this.toolStripButton1.Text = "toolStripButton1";
			this.toolStripButton1.ToolTipText = "Insert empty row/column after selected member";
			this.toolStripButton1.Click += new System.EventHandler(this.OnInsertEmptyMember);
			// 
			// invertSelectionButton
			// 
			this.invertSelectionButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.invertSelectionButton.Image = global::PowerExcel.Properties.Resources.InvertSelection;
			this.invertSelectionButton.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.invertSelectionButton.Name = "invertSelectionButton";
			this.invertSelectionButton.Size = new System.Drawing.Size(23, 22);
			this.invertSelectionButton.Text = "Invert Selection";
			this.invertSelectionButton.Click += new System.EventHandler(this.OnInvertSelectionButtonClick);
			// 
			// searchPattern
			// 
			this.searchPattern.BackColor = System.Drawing.SystemColors.Menu;
			this.searchPattern.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.searchPattern.Name = "searchPattern";
			this.searchPattern.Size = new System.Drawing.Size(100, 25);
			// 
			// searchSelected
			// 
			this.searchSelected.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.searchSelected.Image = global::PowerExcel.Properties.Resources.FindMember;
			this.searchSelected.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.searchSelected.Name = "searchSelected";
			this.searchSelected.Size = new System.Drawing.Size(23, 22);
			this.searchSelected.Text = "toolStripButton5";
			this.searchSelected.ToolTipText = "Search";
			this.searchSelected.Click += new System.EventHandler(this.OnSearchSelectedMembersClick);
			// 
			// okButton
			// 
			this.okButton.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
			this.okButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.okButton.Image = global::PowerExcel.Properties.Resources.ok;
			this.okButton.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.okButton.Name = "okButton";
			this.okButton.Size = new System.Drawing.Size(23, 22);
			this.okButton.Text = "Temporary OK Button";
			this.okButton.ToolTipText = "Use Selected Members";
			this.okButton.Click += new System.EventHandler(this.OnOkButtonClick);
			// 
			// cancelButton
			// 
			this.cancelButton.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
			this.cancelButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.cancelButton.Image = global::PowerExcel.Properties.Resources.Cancel;
			this.cancelButton.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.cancelButton.Name = "cancelButton";
			this.cancelButton.Size = new System.Drawing.Size(23, 22);
			this.cancelButton.ToolTipText = "Cancel Member Changes";
			this.cancelButton.Click += new System.EventHandler(this.OnCancel);
			// 
			// MemberSelectionForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(725, 441);
			this.Controls.Add(this.splitContainer1);
			this.MinimumSize = new System.Drawing.Size(610, 480);
			this.Name = "MemberSelectionForm";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Select Members";
			this.Load += new System.EventHandler(this.OnFormLoad);
			subsetContextMenu.ResumeLayout(false);
			this.splitContainer1.Panel1.ResumeLayout(false);
			this.splitContainer1.Panel2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
			this.splitContainer1.ResumeLayout(false);
			this.memberSelectionTabs.ResumeLayout(false);
			this.memberTabPage.ResumeLayout(false);
			this.memberTabPage.PerformLayout();
			this.memberListContextMenu.ResumeLayout(false);
			this.memberTabToolStrip.ResumeLayout(false);
			this.memberTabToolStrip.PerformLayout();
			this.hierarchyTabPage.ResumeLayout(false);
			this.hierarchyTabPage.PerformLayout();
			this.hierarchyContextMenu.ResumeLayout(false);
			this.hierarchyToolStrip.ResumeLayout(false);
			this.hierarchyToolStrip.PerformLayout();
			this.subsetTabPage.ResumeLayout(false);
			this.subsetTabPage.PerformLayout();
			this.toolStrip3.ResumeLayout(false);
			this.toolStrip3.PerformLayout();
			this.calculationsTabPage.ResumeLayout(false);
			this.calculationsTabPage.PerformLayout();
			this.CalculationContextMenu.ResumeLayout(false);
			this.toolStrip2.ResumeLayout(false);
			this.toolStrip2.PerformLayout();
			this.rightContextMenuStrip.ResumeLayout(false);
			this.toolStrip1.ResumeLayout(false);
			this.toolStrip1.PerformLayout();
			this.ResumeLayout(false);
		}

		#endregion

		private System.Windows.Forms.SplitContainer splitContainer1;
		private System.Windows.Forms.TabControl memberSelectionTabs;
		private System.Windows.Forms.TabPage memberTabPage;
		private System.Windows.Forms.ToolStrip memberTabToolStrip;
		private System.Windows.Forms.ToolStripComboBox filterMembers;
		private System.Windows.Forms.ToolStripButton applyFilterButton;
		private System.Windows.Forms.ToolStripButton cancelFilterButton;
		private System.Windows.Forms.TabPage hierarchyTabPage;
		private System.Windows.Forms.TabPage subsetTabPage;
		private System.Windows.Forms.ListView memberListView;
		private System.Windows.Forms.ToolStrip hierarchyToolStrip;
		private System.Windows.Forms.ToolStripButton jumpParentButton;
		private System.Windows.Forms.ToolStripLabel toolStripLabel1;
		private System.Windows.Forms.ToolStripTextBox searchHierarchyTextbox;
		private System.Windows.Forms.ToolStripButton searchHierarchyButton;
		private System.Windows.Forms.ToolStripButton expandButton;
		private System.Windows.Forms.ToolStripButton collapseButton;
		private System.Windows.Forms.TreeView hierarchyTreeView;
		private System.Windows.Forms.ToolStrip toolStrip3;
		private System.Windows.Forms.ToolStripLabel toolStripLabel2;
		private System.Windows.Forms.ToolStripTextBox searchSubsetTextbox;
		private System.Windows.Forms.ToolStripButton searchSubsetButton;
		private System.Windows.Forms.ListView subsetListView;
		private System.Windows.Forms.ToolStrip toolStrip1;
		private System.Windows.Forms.ToolStripButton clearSelectedButton;
		private System.Windows.Forms.ToolStripButton copyButton;
		private System.Windows.Forms.ToolStripButton clearCopyButton;
		private System.Windows.Forms.ToolStripButton invertSelectionButton;
		private System.Windows.Forms.ToolStripTextBox searchPattern;
		private System.Windows.Forms.ToolStripButton searchSelected;
		private System.Windows.Forms.ToolStripDropDownButton membertSortButton;
		private System.Windows.Forms.ToolStripMenuItem naturalOrderToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem ascendingAlphabeticalToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem descendingAlphabeticalToolStripMenuItem;
		private System.Windows.Forms.ToolStripButton okButton;
		private System.Windows.Forms.ListView selectedMemberListView;
		private System.Windows.Forms.ToolStripButton cancelButton;
		private System.Windows.Forms.ImageList memberImageList;
		private System.Windows.Forms.ToolStripTextBox searchMemberTextbox;
		private System.Windows.Forms.ToolStripButton searchMemberButton;
		private System.Windows.Forms.ContextMenuStrip memberListContextMenu;
		private System.Windows.Forms.ContextMenuStrip rightContextMenuStrip;
		private System.Windows.Forms.ToolStripMenuItem deleteToolStripMenuItem;
		private System.Windows.Forms.ToolStripButton toolStripButton1;
		private System.Windows.Forms.ContextMenuStrip hierarchyContextMenu;
		private System.Windows.Forms.ToolStripSeparator toolStripMenuItem1;
		private System.Windows.Forms.ToolStripMenuItem uncheckAllToolStripMenuItem;
		private System.Windows.Forms.ToolStripSeparator toolStripMenuItem5;
		private System.Windows.Forms.TabPage calculationsTabPage;
		private System.Windows.Forms.ListView CalculationListView;
		private System.Windows.Forms.ToolStrip toolStrip2;
		private System.Windows.Forms.ToolStripLabel toolStripLabel3;
		private System.Windows.Forms.ToolStripTextBox SearchCalculationsTextBox;
		private System.Windows.Forms.ToolStripButton toolStripButton2;
		private System.Windows.Forms.ColumnHeader Calculation;
		private System.Windows.Forms.ContextMenuStrip CalculationContextMenu;
		private System.Windows.Forms.ToolStripSeparator toolStripMenuItem6;
	}
}
