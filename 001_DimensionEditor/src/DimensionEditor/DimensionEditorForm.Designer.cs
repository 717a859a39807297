namespace DimensionEditor
{
    partial class DimensionEditorForm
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
            this.toolStrip = new System.Windows.Forms.ToolStrip();
            this.dimensionLabel = new System.Windows.Forms.ToolStripLabel();
            this.dimensionComboBox = new System.Windows.Forms.ToolStripComboBox();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.saveButton = new System.Windows.Forms.ToolStripButton();
            this.splitContainer = new System.Windows.Forms.SplitContainer();
            this.memberListView = new System.Windows.Forms.ListView();
            this.memberColumnHeader = new System.Windows.Forms.ColumnHeader();
            this.memberListMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.memberCutMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.memberCopyMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.memberPasteMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.memberListLabel = new System.Windows.Forms.Label();
            this.hierarchyTree = new DevComponents.AdvTree.AdvTree();
            this.hierarchyMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.hierarchyCutMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.hierarchyCopyMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.hierarchyPasteMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.hierarchyLabel = new System.Windows.Forms.Label();
            this.toolStrip.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer)).BeginInit();
            this.splitContainer.Panel1.SuspendLayout();
            this.splitContainer.Panel2.SuspendLayout();
            this.splitContainer.SuspendLayout();
            this.memberListMenu.SuspendLayout();
            this.hierarchyMenu.SuspendLayout();
            this.SuspendLayout();
            // 
            // toolStrip
            // 
            this.toolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.dimensionLabel,
            this.dimensionComboBox,
            this.toolStripSeparator1,
            this.saveButton});
            this.toolStrip.Location = new System.Drawing.Point(0, 0);
            this.toolStrip.Name = "toolStrip";
            this.toolStrip.Size = new System.Drawing.Size(784, 25);
            this.toolStrip.TabIndex = 0;
            // 
            // dimensionLabel
            // 
            this.dimensionLabel.Name = "dimensionLabel";
            this.dimensionLabel.Size = new System.Drawing.Size(64, 22);
            this.dimensionLabel.Text = "Dimension:";
            // 
            // dimensionComboBox
            // 
            this.dimensionComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.dimensionComboBox.Name = "dimensionComboBox";
            this.dimensionComboBox.Size = new System.Drawing.Size(200, 25);
            this.dimensionComboBox.SelectedIndexChanged += new System.EventHandler(this.OnSelectDimension);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 25);
            // 
            // saveButton
            // 
            this.saveButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.saveButton.Name = "saveButton";
            this.saveButton.Size = new System.Drawing.Size(35, 22);
            this.saveButton.Text = "Save";
            this.saveButton.Click += new System.EventHandler(this.OnSave);
            // 
            // splitContainer
            // 
            this.splitContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer.Location = new System.Drawing.Point(0, 25);
            this.splitContainer.Name = "splitContainer";
            // 
            // splitContainer.Panel1
            // 
            this.splitContainer.Panel1.Controls.Add(this.memberListView);
            this.splitContainer.Panel1.Controls.Add(this.memberListLabel);
            // 
            // splitContainer.Panel2
            // 
            this.splitContainer.Panel2.Controls.Add(this.hierarchyTree);
            this.splitContainer.Panel2.Controls.Add(this.hierarchyLabel);
            this.splitContainer.Size = new System.Drawing.Size(784, 536);
            this.splitContainer.SplitterDistance = 300;
            this.splitContainer.TabIndex = 1;
            // 
            // memberListView
            // 
            this.memberListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.memberColumnHeader});
            this.memberListView.ContextMenuStrip = this.memberListMenu;
            this.memberListView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.memberListView.FullRowSelect = true;
            this.memberListView.HideSelection = false;
            this.memberListView.Location = new System.Drawing.Point(0, 20);
            this.memberListView.Name = "memberListView";
            this.memberListView.Size = new System.Drawing.Size(300, 516);
            this.memberListView.TabIndex = 1;
            this.memberListView.UseCompatibleStateImageBehavior = false;
            this.memberListView.View = System.Windows.Forms.View.Details;
            // 
            // memberColumnHeader
            // 
            this.memberColumnHeader.Text = "Member";
            this.memberColumnHeader.Width = 270;
            // 
            // memberListMenu
            // 
            this.memberListMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.memberCutMenuItem,
            this.memberCopyMenuItem,
            this.memberPasteMenuItem});
            this.memberListMenu.Name = "memberListMenu";
            this.memberListMenu.Size = new System.Drawing.Size(145, 70);
            // 
            // memberCutMenuItem
            // 
            this.memberCutMenuItem.Name = "memberCutMenuItem";
            this.memberCutMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.X)));
            this.memberCutMenuItem.Size = new System.Drawing.Size(144, 22);
            this.memberCutMenuItem.Text = "Cu&t";
            this.memberCutMenuItem.Click += new System.EventHandler(this.OnMemberListCut);
            // 
            // memberCopyMenuItem
            // 
            this.memberCopyMenuItem.Name = "memberCopyMenuItem";
            this.memberCopyMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.C)));
            this.memberCopyMenuItem.Size = new System.Drawing.Size(144, 22);
            this.memberCopyMenuItem.Text = "&Copy";
            this.memberCopyMenuItem.Click += new System.EventHandler(this.OnMemberListCopy);
            // 
            // memberPasteMenuItem
            // 
            this.memberPasteMenuItem.Name = "memberPasteMenuItem";
            this.memberPasteMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.V)));
            this.memberPasteMenuItem.Size = new System.Drawing.Size(144, 22);
            this.memberPasteMenuItem.Text = "&Paste";
            this.memberPasteMenuItem.Click += new System.EventHandler(this.OnMemberListPaste);
            // 
            // memberListLabel
            // 
            this.memberListLabel.Dock = System.Windows.Forms.DockStyle.Top;
            this.memberListLabel.Location = new System.Drawing.Point(0, 0);
            this.memberListLabel.Name = "memberListLabel";
            this.memberListLabel.Size = new System.Drawing.Size(300, 20);
            this.memberListLabel.TabIndex = 0;
            this.memberListLabel.Text = "Member List";
            this.memberListLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // hierarchyTree
            // 
            this.hierarchyTree.ContextMenuStrip = this.hierarchyMenu;
            this.hierarchyTree.Dock = System.Windows.Forms.DockStyle.Fill;
            this.hierarchyTree.HideSelection = false;
            this.hierarchyTree.Location = new System.Drawing.Point(0, 20);
            this.hierarchyTree.Name = "hierarchyTree";
            this.hierarchyTree.Size = new System.Drawing.Size(480, 516);
            this.hierarchyTree.TabIndex = 1;
            // 
            // hierarchyMenu
            // 
            this.hierarchyMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.hierarchyCutMenuItem,
            this.hierarchyCopyMenuItem,
            this.hierarchyPasteMenuItem});
            this.hierarchyMenu.Name = "hierarchyMenu";
            this.hierarchyMenu.Size = new System.Drawing.Size(145, 70);
            // 
            // hierarchyCutMenuItem
            // 
            this.hierarchyCutMenuItem.Name = "hierarchyCutMenuItem";
            this.hierarchyCutMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.X)));
            this.hierarchyCutMenuItem.Size = new System.Drawing.Size(144, 22);
            this.hierarchyCutMenuItem.Text = "Cu&t";
            this.hierarchyCutMenuItem.Click += new System.EventHandler(this.OnHierarchyCut);
            // 
            // hierarchyCopyMenuItem
            // 
            this.hierarchyCopyMenuItem.Name = "hierarchyCopyMenuItem";
            this.hierarchyCopyMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.C)));
            this.hierarchyCopyMenuItem.Size = new System.Drawing.Size(144, 22);
            this.hierarchyCopyMenuItem.Text = "&Copy";
            this.hierarchyCopyMenuItem.Click += new System.EventHandler(this.OnHierarchyCopy);
            // 
            // hierarchyPasteMenuItem
            // 
            this.hierarchyPasteMenuItem.Name = "hierarchyPasteMenuItem";
            this.hierarchyPasteMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.V)));
            this.hierarchyPasteMenuItem.Size = new System.Drawing.Size(144, 22);
            this.hierarchyPasteMenuItem.Text = "&Paste";
            this.hierarchyPasteMenuItem.Click += new System.EventHandler(this.OnHierarchyPaste);
            // 
            // hierarchyLabel
            // 
            this.hierarchyLabel.Dock = System.Windows.Forms.DockStyle.Top;
            this.hierarchyLabel.Location = new System.Drawing.Point(0, 0);
            this.hierarchyLabel.Name = "hierarchyLabel";
            this.hierarchyLabel.Size = new System.Drawing.Size(480, 20);
            this.hierarchyLabel.TabIndex = 0;
            this.hierarchyLabel.Text = "Hierarchy";
            this.hierarchyLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // DimensionEditorForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(784, 561);
            this.Controls.Add(this.splitContainer);
            this.Controls.Add(this.toolStrip);
            this.Name = "DimensionEditorForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Dimension Editor";
            this.Load += new System.EventHandler(this.OnLoad);
            this.toolStrip.ResumeLayout(false);
            this.toolStrip.PerformLayout();
            this.splitContainer.Panel1.ResumeLayout(false);
            this.splitContainer.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer)).EndInit();
            this.splitContainer.ResumeLayout(false);
            this.memberListMenu.ResumeLayout(false);
            this.hierarchyMenu.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.ToolStrip toolStrip;
        private System.Windows.Forms.ToolStripLabel dimensionLabel;
        internal System.Windows.Forms.ToolStripComboBox dimensionComboBox;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        internal System.Windows.Forms.ToolStripButton saveButton;
        private System.Windows.Forms.SplitContainer splitContainer;
        internal System.Windows.Forms.ListView memberListView;
        private System.Windows.Forms.ColumnHeader memberColumnHeader;
        private System.Windows.Forms.ContextMenuStrip memberListMenu;
        internal System.Windows.Forms.ToolStripMenuItem memberCutMenuItem;
        internal System.Windows.Forms.ToolStripMenuItem memberCopyMenuItem;
        internal System.Windows.Forms.ToolStripMenuItem memberPasteMenuItem;
        private System.Windows.Forms.Label memberListLabel;
        internal DevComponents.AdvTree.AdvTree hierarchyTree;
        private System.Windows.Forms.ContextMenuStrip hierarchyMenu;
        internal System.Windows.Forms.ToolStripMenuItem hierarchyCutMenuItem;
        internal System.Windows.Forms.ToolStripMenuItem hierarchyCopyMenuItem;
        internal System.Windows.Forms.ToolStripMenuItem hierarchyPasteMenuItem;
        private System.Windows.Forms.Label hierarchyLabel;
    }
}
