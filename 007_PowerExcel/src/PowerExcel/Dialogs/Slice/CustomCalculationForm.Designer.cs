namespace PowerExcel.Dialogs.Slice
{
    partial class CustomCalculationForm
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
            this.components = new System.ComponentModel.Container();
            ActiproSoftware.SyntaxEditor.Document document1 = new ActiproSoftware.SyntaxEditor.Document();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.MemberTabControl = new System.Windows.Forms.TabControl();
            this.MembersTab = new System.Windows.Forms.TabPage();
            this.memberListView = new System.Windows.Forms.ListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.memberListContextMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.copyToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.selectToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.replaceToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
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
            this.HierarchyTab = new System.Windows.Forms.TabPage();
            this.hierarchyTreeView = new System.Windows.Forms.TreeView();
            this.hierarchyContextMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.copyHierarchyMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.selectToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.replaceToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
            this.checkChildrenToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.checkAllSiblingsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.checkAllDescendentsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.uncheckAllToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.hierarchyToolStrip = new System.Windows.Forms.ToolStrip();
            this.jumpParentButton = new System.Windows.Forms.ToolStripButton();
            this.toolStripLabel1 = new System.Windows.Forms.ToolStripLabel();
            this.searchHierarchyTextbox = new System.Windows.Forms.ToolStripTextBox();
            this.searchHierarchyButton = new System.Windows.Forms.ToolStripButton();
            this.expandButton = new System.Windows.Forms.ToolStripButton();
            this.collapseButton = new System.Windows.Forms.ToolStripButton();
            this.memberImageList = new System.Windows.Forms.ImageList(this.components);
            this.SubsetsTab = new System.Windows.Forms.TabPage();
            this.subsetListView = new System.Windows.Forms.ListView();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.subsetContextMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.copyToolStripMenuItem2 = new System.Windows.Forms.ToolStripMenuItem();
            this.selectToolStripMenuItem2 = new System.Windows.Forms.ToolStripMenuItem();
            this.replaceToolStripMenuItem2 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStrip3 = new System.Windows.Forms.ToolStrip();
            this.toolStripLabel2 = new System.Windows.Forms.ToolStripLabel();
            this.searchSubsetTextbox = new System.Windows.Forms.ToolStripTextBox();
            this.searchSubsetButton = new System.Windows.Forms.ToolStripButton();
            this.CalculationEditor = new ActiproSoftware.SyntaxEditor.SyntaxEditor();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.SaveButton = new System.Windows.Forms.ToolStripButton();
            this.Cancel = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton1 = new System.Windows.Forms.ToolStripButton();
            this.clearSelectedButton = new System.Windows.Forms.ToolStripButton();
            this.clearCopyButton = new System.Windows.Forms.ToolStripButton();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.MemberTabControl.SuspendLayout();
            this.MembersTab.SuspendLayout();
            this.memberListContextMenu.SuspendLayout();
            this.memberTabToolStrip.SuspendLayout();
            this.HierarchyTab.SuspendLayout();
            this.hierarchyContextMenu.SuspendLayout();
            this.hierarchyToolStrip.SuspendLayout();
            this.SubsetsTab.SuspendLayout();
            this.subsetContextMenu.SuspendLayout();
            this.toolStrip3.SuspendLayout();
            this.toolStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.Location = new System.Drawing.Point(0, 0);
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.MemberTabControl);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.CalculationEditor);
            this.splitContainer1.Panel2.Controls.Add(this.toolStrip1);
            this.splitContainer1.Size = new System.Drawing.Size(800, 450);
            this.splitContainer1.SplitterDistance = 387;
            this.splitContainer1.TabIndex = 0;
            // 
            // MemberTabControl
            // 
            this.MemberTabControl.Controls.Add(this.MembersTab);
            this.MemberTabControl.Controls.Add(this.HierarchyTab);
            this.MemberTabControl.Controls.Add(this.SubsetsTab);
            this.MemberTabControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.MemberTabControl.Location = new System.Drawing.Point(0, 0);
            this.MemberTabControl.Name = "MemberTabControl";
            this.MemberTabControl.SelectedIndex = 0;
            this.MemberTabControl.Size = new System.Drawing.Size(387, 450);
            this.MemberTabControl.TabIndex = 0;
            this.MemberTabControl.Selected += new System.Windows.Forms.TabControlEventHandler(this.OnSelectTab);
            // 
            // MembersTab
            // 
            this.MembersTab.Controls.Add(this.memberListView);
            this.MembersTab.Controls.Add(this.memberTabToolStrip);
            this.MembersTab.Location = new System.Drawing.Point(4, 22);
            this.MembersTab.Name = "MembersTab";
            this.MembersTab.Padding = new System.Windows.Forms.Padding(3);
            this.MembersTab.Size = new System.Drawing.Size(379, 424);
            this.MembersTab.TabIndex = 0;
            this.MembersTab.Text = "Members";
            this.MembersTab.UseVisualStyleBackColor = true;
            // 
            // memberListView
            // 
            this.memberListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1});
            this.memberListView.ContextMenuStrip = this.memberListContextMenu;
            this.memberListView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.memberListView.FullRowSelect = true;
            this.memberListView.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            this.memberListView.HideSelection = false;
            this.memberListView.Location = new System.Drawing.Point(3, 28);
            this.memberListView.Name = "memberListView";
            this.memberListView.Size = new System.Drawing.Size(373, 393);
            this.memberListView.SmallImageList = this.memberImageList;
            this.memberListView.TabIndex = 2;
            this.memberListView.UseCompatibleStateImageBehavior = false;
            this.memberListView.View = System.Windows.Forms.View.Details;
            this.memberListView.VirtualMode = true;
            this.memberListView.ItemDrag += new System.Windows.Forms.ItemDragEventHandler(this.OnMemberListViewSelectedItemDrag);
            this.memberListView.RetrieveVirtualItem += new System.Windows.Forms.RetrieveVirtualItemEventHandler(this.OnMembersListViewRetrieveVirtualItem);
            this.memberListView.SearchForVirtualItem += new System.Windows.Forms.SearchForVirtualItemEventHandler(this.OnMemberListViewSearchForVirtualItem);
            this.memberListView.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OnMemberListViewKeyDown);
            this.memberListView.Resize += new System.EventHandler(this.OnMemberListResize);
            // 
            // columnHeader1
            // 
            this.columnHeader1.Width = 300;
            // 
            // memberListContextMenu
            // 
            this.memberListContextMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.copyToolStripMenuItem,
            this.selectToolStripMenuItem,
            this.replaceToolStripMenuItem});
            this.memberListContextMenu.Name = "contextMenuStrip1";
            this.memberListContextMenu.Size = new System.Drawing.Size(189, 70);
            // 
            // copyToolStripMenuItem
            // 
            this.copyToolStripMenuItem.Name = "copyToolStripMenuItem";
            this.copyToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.C)));
            this.copyToolStripMenuItem.Size = new System.Drawing.Size(188, 22);
            this.copyToolStripMenuItem.Text = "Copy";
            this.copyToolStripMenuItem.Click += new System.EventHandler(this.OnCopyMemberList);
            // 
            // selectToolStripMenuItem
            // 
            this.selectToolStripMenuItem.Name = "selectToolStripMenuItem";
            this.selectToolStripMenuItem.Size = new System.Drawing.Size(188, 22);
            this.selectToolStripMenuItem.Text = "Add Selected";
            this.selectToolStripMenuItem.Click += new System.EventHandler(this.OnAddMemberList);
            // 
            // replaceToolStripMenuItem
            // 
            this.replaceToolStripMenuItem.Name = "replaceToolStripMenuItem";
            this.replaceToolStripMenuItem.Size = new System.Drawing.Size(188, 22);
            this.replaceToolStripMenuItem.Text = "Replace with Selected";
            this.replaceToolStripMenuItem.Click += new System.EventHandler(this.OnReplaceMemberList);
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
            this.memberTabToolStrip.Size = new System.Drawing.Size(373, 25);
            this.memberTabToolStrip.Stretch = true;
            this.memberTabToolStrip.TabIndex = 1;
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
            // HierarchyTab
            // 
            this.HierarchyTab.Controls.Add(this.hierarchyTreeView);
            this.HierarchyTab.Controls.Add(this.hierarchyToolStrip);
            this.HierarchyTab.Location = new System.Drawing.Point(4, 22);
            this.HierarchyTab.Name = "HierarchyTab";
            this.HierarchyTab.Padding = new System.Windows.Forms.Padding(3);
            this.HierarchyTab.Size = new System.Drawing.Size(379, 424);
            this.HierarchyTab.TabIndex = 1;
            this.HierarchyTab.Text = "Hierarchy";
            this.HierarchyTab.UseVisualStyleBackColor = true;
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
            this.hierarchyTreeView.Size = new System.Drawing.Size(373, 393);
            this.hierarchyTreeView.TabIndex = 2;
            this.hierarchyTreeView.ItemDrag += new System.Windows.Forms.ItemDragEventHandler(this.OnHierarchyTreeViewItemDrag);
            this.hierarchyTreeView.NodeMouseClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.OnNodeClicked);
            this.hierarchyTreeView.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OnHierarchyTreeViewKeyDown);
            // 
            // hierarchyContextMenu
            // 
            this.hierarchyContextMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.copyHierarchyMenuItem,
            this.selectToolStripMenuItem1,
            this.replaceToolStripMenuItem1,
            this.toolStripMenuItem1,
            this.checkChildrenToolStripMenuItem,
            this.checkAllSiblingsToolStripMenuItem,
            this.checkAllDescendentsToolStripMenuItem,
            this.uncheckAllToolStripMenuItem});
            this.hierarchyContextMenu.Name = "hierarchyContextMenu";
            this.hierarchyContextMenu.Size = new System.Drawing.Size(193, 186);
            // 
            // copyHierarchyMenuItem
            // 
            this.copyHierarchyMenuItem.Name = "copyHierarchyMenuItem";
            this.copyHierarchyMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.C)));
            this.copyHierarchyMenuItem.Size = new System.Drawing.Size(192, 22);
            this.copyHierarchyMenuItem.Text = "Copy";
            this.copyHierarchyMenuItem.Click += new System.EventHandler(this.OnCopyHierarchy);
            // 
            // selectToolStripMenuItem1
            // 
            this.selectToolStripMenuItem1.Name = "selectToolStripMenuItem1";
            this.selectToolStripMenuItem1.Size = new System.Drawing.Size(192, 22);
            this.selectToolStripMenuItem1.Text = "Add Selected";
            this.selectToolStripMenuItem1.Click += new System.EventHandler(this.OnAddHierachy);
            // 
            // replaceToolStripMenuItem1
            // 
            this.replaceToolStripMenuItem1.Name = "replaceToolStripMenuItem1";
            this.replaceToolStripMenuItem1.Size = new System.Drawing.Size(192, 22);
            this.replaceToolStripMenuItem1.Text = "Replace with Selected";
            this.replaceToolStripMenuItem1.Click += new System.EventHandler(this.OnReplaceHierarchy);
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new System.Drawing.Size(189, 6);
            // 
            // checkChildrenToolStripMenuItem
            // 
            this.checkChildrenToolStripMenuItem.Name = "checkChildrenToolStripMenuItem";
            this.checkChildrenToolStripMenuItem.Size = new System.Drawing.Size(192, 22);
            this.checkChildrenToolStripMenuItem.Text = "Check all Children";
            this.checkChildrenToolStripMenuItem.Click += new System.EventHandler(this.CheckAllChildren);
            // 
            // checkAllSiblingsToolStripMenuItem
            // 
            this.checkAllSiblingsToolStripMenuItem.Name = "checkAllSiblingsToolStripMenuItem";
            this.checkAllSiblingsToolStripMenuItem.Size = new System.Drawing.Size(192, 22);
            this.checkAllSiblingsToolStripMenuItem.Text = "Check all Siblings";
            this.checkAllSiblingsToolStripMenuItem.Click += new System.EventHandler(this.CheckAllSiblings);
            // 
            // checkAllDescendentsToolStripMenuItem
            // 
            this.checkAllDescendentsToolStripMenuItem.Name = "checkAllDescendentsToolStripMenuItem";
            this.checkAllDescendentsToolStripMenuItem.Size = new System.Drawing.Size(192, 22);
            this.checkAllDescendentsToolStripMenuItem.Text = "Check all Descendants";
            this.checkAllDescendentsToolStripMenuItem.Click += new System.EventHandler(this.CheckAllDescendants);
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
            this.hierarchyToolStrip.Size = new System.Drawing.Size(373, 25);
            this.hierarchyToolStrip.TabIndex = 1;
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
            // memberImageList
            // 
            this.memberImageList.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
            this.memberImageList.ImageSize = new System.Drawing.Size(16, 16);
            this.memberImageList.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // SubsetsTab
            // 
            this.SubsetsTab.Controls.Add(this.subsetListView);
            this.SubsetsTab.Controls.Add(this.toolStrip3);
            this.SubsetsTab.Location = new System.Drawing.Point(4, 22);
            this.SubsetsTab.Name = "SubsetsTab";
            this.SubsetsTab.Size = new System.Drawing.Size(379, 424);
            this.SubsetsTab.TabIndex = 2;
            this.SubsetsTab.Text = "Subsets";
            this.SubsetsTab.UseVisualStyleBackColor = true;
            // 
            // subsetListView
            // 
            this.subsetListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader2});
            this.subsetListView.ContextMenuStrip = this.subsetContextMenu;
            this.subsetListView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.subsetListView.FullRowSelect = true;
            this.subsetListView.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            this.subsetListView.HideSelection = false;
            this.subsetListView.Location = new System.Drawing.Point(0, 25);
            this.subsetListView.Name = "subsetListView";
            this.subsetListView.Size = new System.Drawing.Size(379, 399);
            this.subsetListView.SmallImageList = this.memberImageList;
            this.subsetListView.TabIndex = 2;
            this.subsetListView.UseCompatibleStateImageBehavior = false;
            this.subsetListView.View = System.Windows.Forms.View.Details;
            this.subsetListView.VirtualMode = true;
            this.subsetListView.ItemDrag += new System.Windows.Forms.ItemDragEventHandler(this.OnSubsetListViewSelectedItemDrag);
            this.subsetListView.RetrieveVirtualItem += new System.Windows.Forms.RetrieveVirtualItemEventHandler(this.OnSubsetListViewRetrieveVirtualItem);
            this.subsetListView.SearchForVirtualItem += new System.Windows.Forms.SearchForVirtualItemEventHandler(this.OnSubsetListViewSearchForVirtualItem);
            this.subsetListView.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OnSubsetListViewKeyDown);
            this.subsetListView.Resize += new System.EventHandler(this.OnSubsetListResize);
            // 
            // columnHeader2
            // 
            this.columnHeader2.Width = 200;
            // 
            // subsetContextMenu
            // 
            this.subsetContextMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.copyToolStripMenuItem2,
            this.selectToolStripMenuItem2,
            this.replaceToolStripMenuItem2});
            this.subsetContextMenu.Name = "subsetContextMenu";
            this.subsetContextMenu.Size = new System.Drawing.Size(189, 70);
            // 
            // copyToolStripMenuItem2
            // 
            this.copyToolStripMenuItem2.Name = "toolStripMenuItem2";
            this.copyToolStripMenuItem2.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.C)));
            this.copyToolStripMenuItem2.Size = new System.Drawing.Size(188, 22);
            this.copyToolStripMenuItem2.Text = "Copy";
            this.copyToolStripMenuItem2.Click += new System.EventHandler(this.OnCopyMemberList);
            // 
            // selectToolStripMenuItem2
            // 
            this.selectToolStripMenuItem2.Name = "toolStripMenuItem3";
            this.selectToolStripMenuItem2.Size = new System.Drawing.Size(188, 22);
            this.selectToolStripMenuItem2.Text = "Add Selected";
            this.selectToolStripMenuItem2.Click += new System.EventHandler(this.OnAddMemberList);
            // 
            // replaceToolStripMenuItem2
            // 
            this.replaceToolStripMenuItem2.Name = "toolStripMenuItem4";
            this.replaceToolStripMenuItem2.Size = new System.Drawing.Size(188, 22);
            this.replaceToolStripMenuItem2.Text = "Replace with Selected";
            this.replaceToolStripMenuItem2.Click += new System.EventHandler(this.OnReplaceMemberList);
            // 
            // toolStrip3
            // 
            this.toolStrip3.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripLabel2,
            this.searchSubsetTextbox,
            this.searchSubsetButton});
            this.toolStrip3.Location = new System.Drawing.Point(0, 0);
            this.toolStrip3.Name = "toolStrip3";
            this.toolStrip3.Size = new System.Drawing.Size(379, 25);
            this.toolStrip3.TabIndex = 1;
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
            // CalculationEditor
            // 
            this.CalculationEditor.AllowDrag = false;
            this.CalculationEditor.AllowDrop = true;
            this.CalculationEditor.Dock = System.Windows.Forms.DockStyle.Fill;
            this.CalculationEditor.Document = document1;
            this.CalculationEditor.Location = new System.Drawing.Point(0, 25);
            this.CalculationEditor.Name = "CalculationEditor";
            this.CalculationEditor.Size = new System.Drawing.Size(409, 425);
            this.CalculationEditor.TabIndex = 1;
            this.CalculationEditor.WordWrap = ActiproSoftware.SyntaxEditor.WordWrapType.WhitespaceOnly;
            this.CalculationEditor.PasteDragDrop += new ActiproSoftware.SyntaxEditor.PasteDragDropEventHandler(this.OnPasteDragDrop);
            // 
            // toolStrip1
            // 
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.SaveButton,
            this.Cancel,
            this.toolStripButton1,
            this.clearSelectedButton,
            this.clearCopyButton});
            this.toolStrip1.Location = new System.Drawing.Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(409, 25);
            this.toolStrip1.TabIndex = 0;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // SaveButton
            // 
            this.SaveButton.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.SaveButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.SaveButton.Image = global::PowerExcel.Properties.Resources.ok;
            this.SaveButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.SaveButton.Name = "SaveButton";
            this.SaveButton.Size = new System.Drawing.Size(23, 22);
            this.SaveButton.Text = "toolStripButton1";
            this.SaveButton.ToolTipText = "Save Custom Calculation";
            this.SaveButton.Click += new System.EventHandler(this.OnSave);
            // 
            // Cancel
            // 
            this.Cancel.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.Cancel.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.Cancel.Image = global::PowerExcel.Properties.Resources.Cancel;
            this.Cancel.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.Cancel.Name = "Cancel";
            this.Cancel.Size = new System.Drawing.Size(23, 22);
            this.Cancel.Text = "toolStripButton1";
            this.Cancel.ToolTipText = "Cancel all changes";
            this.Cancel.Click += new System.EventHandler(this.OnCancel);
            // 
            // toolStripButton1
            // 
            this.toolStripButton1.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButton1.Image = global::PowerExcel.Properties.Resources.CopyAll;
            this.toolStripButton1.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton1.Name = "toolStripButton1";
            this.toolStripButton1.Size = new System.Drawing.Size(23, 22);
            this.toolStripButton1.Text = "toolStripButton1";
            this.toolStripButton1.ToolTipText = "Add Selection to calculation";
            this.toolStripButton1.Click += new System.EventHandler(this.OnCopySelected);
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
            // CustomCalculationForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(800, 450);
            this.Controls.Add(this.splitContainer1);
            this.Name = "CustomCalculationForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Custom Calculation";
            this.Load += new System.EventHandler(this.OnFormLoad);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.Panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            this.MemberTabControl.ResumeLayout(false);
            this.MembersTab.ResumeLayout(false);
            this.MembersTab.PerformLayout();
            this.memberListContextMenu.ResumeLayout(false);
            this.memberTabToolStrip.ResumeLayout(false);
            this.memberTabToolStrip.PerformLayout();
            this.HierarchyTab.ResumeLayout(false);
            this.HierarchyTab.PerformLayout();
            this.hierarchyContextMenu.ResumeLayout(false);
            this.hierarchyToolStrip.ResumeLayout(false);
            this.hierarchyToolStrip.PerformLayout();
            this.SubsetsTab.ResumeLayout(false);
            this.SubsetsTab.PerformLayout();
            this.subsetContextMenu.ResumeLayout(false);
            this.toolStrip3.ResumeLayout(false);
            this.toolStrip3.PerformLayout();
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.TabControl MemberTabControl;
        private System.Windows.Forms.TabPage MembersTab;
        private System.Windows.Forms.TabPage HierarchyTab;
        private System.Windows.Forms.TabPage SubsetsTab;
        private ActiproSoftware.SyntaxEditor.SyntaxEditor CalculationEditor;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripButton SaveButton;
        private System.Windows.Forms.ToolStripButton Cancel;
        public string Expression { get; set; }
        private System.Windows.Forms.ToolStrip memberTabToolStrip;
        private System.Windows.Forms.ToolStripDropDownButton membertSortButton;
        private System.Windows.Forms.ToolStripMenuItem naturalOrderToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem ascendingAlphabeticalToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem descendingAlphabeticalToolStripMenuItem;
        private System.Windows.Forms.ToolStripComboBox filterMembers;
        private System.Windows.Forms.ToolStripButton applyFilterButton;
        private System.Windows.Forms.ToolStripButton cancelFilterButton;
        private System.Windows.Forms.ListView memberListView;
        private System.Windows.Forms.ToolStripTextBox searchMemberTextbox;
        private System.Windows.Forms.ToolStripButton searchMemberButton;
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
        private System.Windows.Forms.ImageList memberImageList;
        private System.Windows.Forms.ToolStripButton toolStripButton1;
        private System.Windows.Forms.ToolStripButton clearSelectedButton;
        private System.Windows.Forms.ToolStripButton clearCopyButton;
        private System.Windows.Forms.ContextMenuStrip memberListContextMenu;
        private System.Windows.Forms.ToolStripMenuItem copyToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem selectToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem replaceToolStripMenuItem;
        private System.Windows.Forms.ContextMenuStrip hierarchyContextMenu;
        private System.Windows.Forms.ToolStripMenuItem copyHierarchyMenuItem;
        private System.Windows.Forms.ToolStripMenuItem selectToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem replaceToolStripMenuItem1;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem checkChildrenToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem checkAllSiblingsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem checkAllDescendentsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem uncheckAllToolStripMenuItem;
        private System.Windows.Forms.ColumnHeader columnHeader1;
        private System.Windows.Forms.ContextMenuStrip subsetContextMenu;
        private System.Windows.Forms.ToolStripMenuItem copyToolStripMenuItem2;
        private System.Windows.Forms.ToolStripMenuItem selectToolStripMenuItem2;
        private System.Windows.Forms.ToolStripMenuItem replaceToolStripMenuItem2;
        private System.Windows.Forms.ColumnHeader columnHeader2;
    }
}
