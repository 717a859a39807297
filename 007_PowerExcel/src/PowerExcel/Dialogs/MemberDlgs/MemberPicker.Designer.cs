using DevComponents.Editors;
using DevComponents.DotNetBar.Controls;
namespace PowerExcel.Dialogs.MemberDlgs
{
    partial class MemberPicker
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
            this.okButton = new System.Windows.Forms.ToolStripButton();
            this.cancelButton = new System.Windows.Forms.ToolStripButton();
            this.SelectedMember = new System.Windows.Forms.ToolStripLabel();
            this.hierarchyTabPage = new System.Windows.Forms.TabPage();
            this.hierarchyTreeView = new System.Windows.Forms.TreeView();
            this.hierarchyToolStrip = new System.Windows.Forms.ToolStrip();
            this.jumpParentButton = new System.Windows.Forms.ToolStripButton();
            this.toolStripLabel2 = new System.Windows.Forms.ToolStripLabel();
            this.searchHierarchyTextbox = new System.Windows.Forms.ToolStripTextBox();
            this.searchHierarchyButton = new System.Windows.Forms.ToolStripButton();
            this.expandButton = new System.Windows.Forms.ToolStripButton();
            this.collapseButton = new System.Windows.Forms.ToolStripButton();
            this.memberTabPage = new System.Windows.Forms.TabPage();
            this.memberListView = new System.Windows.Forms.ListView();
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
            this.memberSelectionTabs = new System.Windows.Forms.TabControl();
            this.memberImageList = new System.Windows.Forms.ImageList(this.components);
            System.Windows.Forms.ToolStrip toolStrip1 = new System.Windows.Forms.ToolStrip();
            System.Windows.Forms.ToolStripLabel toolStripLabel1 = new System.Windows.Forms.ToolStripLabel();
            System.Windows.Forms.ColumnHeader columnHeader1 = new System.Windows.Forms.ColumnHeader();
            toolStrip1.SuspendLayout();
            this.hierarchyTabPage.SuspendLayout();
            this.hierarchyToolStrip.SuspendLayout();
            this.memberTabPage.SuspendLayout();
            this.memberTabToolStrip.SuspendLayout();
            this.memberSelectionTabs.SuspendLayout();
            this.SuspendLayout();
            // 
            // toolStrip1
            // 
            toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.okButton,
            this.cancelButton,
            toolStripLabel1,
            this.SelectedMember});
            toolStrip1.Location = new System.Drawing.Point(0, 0);
            toolStrip1.Name = "toolStrip1";
            toolStrip1.Size = new System.Drawing.Size(592, 25);
            toolStrip1.Stretch = true;
            toolStrip1.TabIndex = 0;
            toolStrip1.Text = "toolStrip1";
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
            this.cancelButton.Text = "toolStripButton1";
            this.cancelButton.Click += new System.EventHandler(this.OnCancel);
            // 
            // toolStripLabel1
            // 
            toolStripLabel1.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            toolStripLabel1.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point);
            toolStripLabel1.Name = "toolStripLabel1";
            toolStripLabel1.Size = new System.Drawing.Size(117, 22);
            toolStripLabel1.Text = "Selected Member:";
            // 
            // SelectedMember
            // 
            this.SelectedMember.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point);
            this.SelectedMember.Name = "SelectedMember";
            this.SelectedMember.Size = new System.Drawing.Size(55, 22);
            this.SelectedMember.Text = "Member";
            // 
            // columnHeader1
            // 
            columnHeader1.Width = 200;
            // 
            // hierarchyTabPage
            // 
            this.hierarchyTabPage.Controls.Add(this.hierarchyTreeView);
            this.hierarchyTabPage.Controls.Add(this.hierarchyToolStrip);
            this.hierarchyTabPage.Location = new System.Drawing.Point(4, 22);
            this.hierarchyTabPage.Name = "hierarchyTabPage";
            this.hierarchyTabPage.Padding = new System.Windows.Forms.Padding(3);
            this.hierarchyTabPage.Size = new System.Drawing.Size(584, 471);
            this.hierarchyTabPage.TabIndex = 1;
            this.hierarchyTabPage.Text = "Hierarchy";
            this.hierarchyTabPage.UseVisualStyleBackColor = true;
            // 
            // hierarchyTreeView
            // 
            this.hierarchyTreeView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.hierarchyTreeView.HideSelection = false;
            this.hierarchyTreeView.ImageIndex = 0;
            this.hierarchyTreeView.ImageList = this.memberImageList;
            this.hierarchyTreeView.Location = new System.Drawing.Point(3, 28);
            this.hierarchyTreeView.Name = "hierarchyTreeView";
            this.hierarchyTreeView.SelectedImageIndex = 0;
            this.hierarchyTreeView.Size = new System.Drawing.Size(578, 440);
            this.hierarchyTreeView.TabIndex = 1;
            this.hierarchyTreeView.NodeMouseClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.OnNodeClicked);
            // 
            // hierarchyToolStrip
            // 
            this.hierarchyToolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.jumpParentButton,
            this.toolStripLabel2,
            this.searchHierarchyTextbox,
            this.searchHierarchyButton,
            this.expandButton,
            this.collapseButton});
            this.hierarchyToolStrip.Location = new System.Drawing.Point(3, 3);
            this.hierarchyToolStrip.Name = "hierarchyToolStrip";
            this.hierarchyToolStrip.Size = new System.Drawing.Size(578, 25);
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
            // toolStripLabel2
            // 
            this.toolStripLabel2.Name = "toolStripLabel2";
            this.toolStripLabel2.Size = new System.Drawing.Size(33, 22);
            this.toolStripLabel2.Text = "Find:";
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
            // memberTabPage
            // 
            this.memberTabPage.Controls.Add(this.memberListView);
            this.memberTabPage.Controls.Add(this.memberTabToolStrip);
            this.memberTabPage.Location = new System.Drawing.Point(4, 22);
            this.memberTabPage.Name = "memberTabPage";
            this.memberTabPage.Padding = new System.Windows.Forms.Padding(3);
            this.memberTabPage.Size = new System.Drawing.Size(584, 471);
            this.memberTabPage.TabIndex = 0;
            this.memberTabPage.Text = "Members";
            this.memberTabPage.UseVisualStyleBackColor = true;
            // 
            // memberListView
            // 
            this.memberListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            columnHeader1});
            this.memberListView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.memberListView.FullRowSelect = true;
            this.memberListView.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            this.memberListView.HideSelection = false;
            this.memberListView.Location = new System.Drawing.Point(3, 28);
            this.memberListView.MultiSelect = false;
            this.memberListView.Name = "memberListView";
            this.memberListView.Size = new System.Drawing.Size(578, 440);
            this.memberListView.SmallImageList = this.memberImageList;
            this.memberListView.TabIndex = 1;
            this.memberListView.UseCompatibleStateImageBehavior = false;
            this.memberListView.View = System.Windows.Forms.View.Details;
            this.memberListView.VirtualMode = true;
            this.memberListView.RetrieveVirtualItem += new System.Windows.Forms.RetrieveVirtualItemEventHandler(this.OnMembersListViewRetrieveVirtualItem);
            this.memberListView.SearchForVirtualItem += new System.Windows.Forms.SearchForVirtualItemEventHandler(this.OnMemberListViewSearchForVirtualItem);
            this.memberListView.SelectedIndexChanged += new System.EventHandler(this.OnMemberListSelectionChanged);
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
            this.memberTabToolStrip.Size = new System.Drawing.Size(578, 25);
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
            // memberSelectionTabs
            // 
            this.memberSelectionTabs.Controls.Add(this.memberTabPage);
            this.memberSelectionTabs.Controls.Add(this.hierarchyTabPage);
            this.memberSelectionTabs.Dock = System.Windows.Forms.DockStyle.Fill;
            this.memberSelectionTabs.Location = new System.Drawing.Point(0, 25);
            this.memberSelectionTabs.Name = "memberSelectionTabs";
            this.memberSelectionTabs.SelectedIndex = 0;
            this.memberSelectionTabs.Size = new System.Drawing.Size(592, 497);
            this.memberSelectionTabs.TabIndex = 1;
            this.memberSelectionTabs.Selected += new System.Windows.Forms.TabControlEventHandler(this.OnSelectTab);
            // 
            // memberImageList
            // 
            this.memberImageList.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
            this.memberImageList.ImageSize = new System.Drawing.Size(16, 16);
            this.memberImageList.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // MemberPicker
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(592, 522);
            this.Controls.Add(this.memberSelectionTabs);
            this.Controls.Add(toolStrip1);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "MemberPicker";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Select Member";
            this.Load += new System.EventHandler(this.OnFormLoad);
            toolStrip1.ResumeLayout(false);
            toolStrip1.PerformLayout();
            this.hierarchyTabPage.ResumeLayout(false);
            this.hierarchyTabPage.PerformLayout();
            this.hierarchyToolStrip.ResumeLayout(false);
            this.hierarchyToolStrip.PerformLayout();
            this.memberTabPage.ResumeLayout(false);
            this.memberTabPage.PerformLayout();
            this.memberTabToolStrip.ResumeLayout(false);
            this.memberTabToolStrip.PerformLayout();
            this.memberSelectionTabs.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
        private System.Windows.Forms.ToolStripButton okButton;
        private System.Windows.Forms.ToolStripButton cancelButton;
        private System.Windows.Forms.ToolStripLabel SelectedMember;
        private System.Windows.Forms.TabPage hierarchyTabPage;
        private System.Windows.Forms.TreeView hierarchyTreeView;
        private System.Windows.Forms.ToolStrip hierarchyToolStrip;
        private System.Windows.Forms.ToolStripButton jumpParentButton;
        private System.Windows.Forms.ToolStripLabel toolStripLabel2;
        private System.Windows.Forms.ToolStripTextBox searchHierarchyTextbox;
        private System.Windows.Forms.ToolStripButton searchHierarchyButton;
        private System.Windows.Forms.ToolStripButton expandButton;
        private System.Windows.Forms.ToolStripButton collapseButton;
        private System.Windows.Forms.TabPage memberTabPage;
        private System.Windows.Forms.ListView memberListView;
        private System.Windows.Forms.ToolStrip memberTabToolStrip;
        private System.Windows.Forms.ToolStripDropDownButton membertSortButton;
        private System.Windows.Forms.ToolStripMenuItem naturalOrderToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem ascendingAlphabeticalToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem descendingAlphabeticalToolStripMenuItem;
        private System.Windows.Forms.ToolStripComboBox filterMembers;
        private System.Windows.Forms.ToolStripButton applyFilterButton;
        private System.Windows.Forms.ToolStripButton cancelFilterButton;
        private System.Windows.Forms.ToolStripTextBox searchMemberTextbox;
        private System.Windows.Forms.ToolStripButton searchMemberButton;
        private System.Windows.Forms.TabControl memberSelectionTabs;
        private System.Windows.Forms.ImageList memberImageList;
    }
}
