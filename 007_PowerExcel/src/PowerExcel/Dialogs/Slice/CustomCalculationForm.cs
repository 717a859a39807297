/*
 * Lets the user build a calculation expression for one edge dimension by picking items from three
 * tabs: a flat member list, a checkable hierarchy tree and a subset list. The picked items' names
 * are written into a syntax editor, joined by " + ". Each tab's loading and display is handled by
 * its own helper object. The member list loads when the form loads, while the hierarchy and subset
 * tabs load the first time they are selected. A caller can set Expression before showing the form
 * to prefill the editor, and Save copies the editor text back into Expression. Selections move
 * between tabs and editor as a Subsets collection, whether through toolbar buttons, context menus
 * or drag-and-drop.
 */
using ActiproSoftware.SyntaxEditor;
using LorlaTra.Models;
using PowerExcel.Utilities;
using System;
using System.Drawing;
using System.Resources;
using System.Windows.Forms;
using System.Collections.Generic;

namespace PowerExcel.Dialogs.Slice
{
    using Connection = LorlaTra.Models.Connection;
    using Point = System.Drawing.Point;
    public partial class CustomCalculationForm : Form
    {
        private Connection _connection;
        private string _cube;

        private MemberListHelper memberListHelper;
        private HierarchyHelper hierarchyHelper;
        private SubsetHelper subsetHelper;
        /// <summary>
        /// Holds the selection last captured by Ctrl+C or a Copy menu item. Each capture replaces
        /// the one before it.
        /// </summary>
        private Subsets _copiedListViewItems;
        private EdgeDimension _edgeDimension;

        /// <summary>
        /// InitializeComponent must run before the helpers are built, because each helper is given
        /// a control that it creates. edge is read for the title, so it must not be null.
        /// </summary>
        public CustomCalculationForm(Connection connection, string cube, EdgeDimension edge)
        {
            InitializeComponent();
            this.Text = "Custom Calculation for " + edge.Name;
            _connection = connection;
            _cube = cube;
            _edgeDimension = edge;

            memberListHelper = new MemberListHelper(memberListView, connection, cube, edge);
            hierarchyHelper = new HierarchyHelper(hierarchyTreeView, connection, edge);
            subsetHelper = new SubsetHelper(subsetListView, connection, cube, edge);
        }

        #region Event Handlers

        /// <summary>
        /// If anything fails here, it is logged and swallowed. The form still opens, possibly with
        /// an empty member list or without the prefilled expression.
        /// </summary>
        private void OnFormLoad(object sender, EventArgs e)
        {
            try
            {
                ResourceManager manager = new ResourceManager("PowerExcel.Properties.Resources", System.Reflection.Assembly.GetExecutingAssembly());
                
                // The order of these Add calls fixes each image's index in the shared image list
                // that both list views and the tree view use. The tree's default ImageIndex of 0
                // points at the first AggregateMember image, so reordering shifts every icon.
                memberImageList.Images.Add((Bitmap)manager.GetObject("AggregateMember"));
                memberImageList.Images.Add((Bitmap)manager.GetObject("AggregateMember"));
                memberImageList.Images.Add((Bitmap)manager.GetObject("LeafMember"));
                memberImageList.Images.Add((Bitmap)manager.GetObject("LeafMember"));
                memberImageList.Images.Add((Bitmap)manager.GetObject("AggregateMember"));
                memberImageList.Images.Add((Bitmap)manager.GetObject("LeafMember"));
                memberImageList.Images.Add((Bitmap)manager.GetObject("LeafMember"));
                memberImageList.Images.Add((Bitmap)manager.GetObject("Blank"));
                memberImageList.Images.Add((Bitmap)manager.GetObject("Subset"));
                memberImageList.Images.Add((Bitmap)manager.GetObject("CustomSubset"));
                memberImageList.Images.Add((Bitmap)manager.GetObject("Calculation"));

                memberListHelper.initializeMembers();

                // The expression is inserted at the caret of a newly created document, so a null
                // or empty Expression leaves the editor blank.
                if (!string.IsNullOrEmpty(Expression))
                {
                    CalculationEditor.SelectedView.ReplaceSelectedText(DocumentModificationType.Diff, Expression);
                }
            }
            catch (Exception ex)
            {
                ErrorLogger.Log(ex);
            }
        }

        /// <summary>
        /// An empty tree or a virtual list size of zero counts as "not yet loaded". If a load
        /// returns nothing, it runs again each time the tab is selected. The wait cursor only
        /// covers this synchronous loading.
        /// </summary>
        private void OnSelectTab(object sender, TabControlEventArgs e)
        {
            UseWaitCursor = true;
            if (MemberTabControl.SelectedTab == HierarchyTab)
            {
                if (hierarchyTreeView.Nodes.Count == 0)
                {
                    hierarchyHelper.initializeHierarchy();
                }
            }
            else if (MemberTabControl.SelectedTab == SubsetsTab)
            {
                if (subsetListView.VirtualListSize == 0)
                {
                    subsetHelper.initializeSubsets();
                }
            }
            UseWaitCursor = false;
        }

        private void OnCancel(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
        }

        /// <summary>
        /// Expression is set before DialogResult so the caller can read it once the modal dialog
        /// returns OK.
        /// </summary>
        private void OnSave(object sender, EventArgs e)
        {
            Expression = CalculationEditor.Text;
            DialogResult = DialogResult.OK;
        }


        #region Drag and Drop

        /// <summary>
        /// Chooses its source by the currently selected tab, not by the control that raised the
        /// event. The Members and Hierarchy tabs each add one subset, while the Subsets tab may add
        /// several. The collection is returned even if nothing was added.
        /// </summary>
        private Subsets getSelectedMembersFromActiveTab()
        {
            Subsets subsets = new Subsets();
            if (MemberTabControl.SelectedTab == MembersTab)
            {
                subsets.Add(memberListHelper.SelectedMemberSubset());
            }
            else if (MemberTabControl.SelectedTab == HierarchyTab)
            {
                subsets.Add(hierarchyHelper.SelectedMemberSubset());
            }
            else if (MemberTabControl.SelectedTab == SubsetsTab)
            {
                subsets.AddRange(subsetHelper.SelectedSubsets());
            }
            return subsets;
        }

        /// <summary>
        /// A Copy effect matches what OnPasteDragDrop sets on the editor while a Subsets object is
        /// dragged over it.
        /// </summary>
        private void doListViewDragDrop(ListView listView, Subsets subsets)
        {
            listView.DoDragDrop(subsets, DragDropEffects.Copy);
        }

        #endregion

        #region Members

        private void OnMemberListViewSelectedItemDrag(object sender, ItemDragEventArgs e)
        {
            doListViewDragDrop(memberListView, getSelectedMembersFromActiveTab());
        }

        private void OnMembersListViewRetrieveVirtualItem(object sender, RetrieveVirtualItemEventArgs e)
        {
            e.Item = memberListHelper.RetrieveVirtualItem(e.ItemIndex);
        }

        private void OnMemberListViewKeyDown(object sender, KeyEventArgs e)
        {
            // Ctrl+C is also the shortcut of the context menu's Copy item, which captures the same
            // selection.
            if ((e.Control) && (e.KeyCode == Keys.C))
            {
                _copiedListViewItems = getSelectedMembersFromActiveTab();
            }
        }

        private void OnMemberListResize(object sender, EventArgs e)
        {
            ListHelper.ResetListContentView(memberListView);
        }

        private void OnMemberListViewSearchForVirtualItem(object sender, SearchForVirtualItemEventArgs e)
        {
            // The typed text is lowercased before the helper searches from StartIndex, and its
            // result becomes the index the list view jumps to.
            e.Index = memberListHelper.SearchVirtualItem(e.Text.ToLower(), e.StartIndex);
        }

        private void OnSelectMemberSortItem(object sender, ToolStripItemClickedEventArgs e)
        {
            ToolStripMenuItem item = (ToolStripMenuItem)e.ClickedItem;
            // The clicked menu item, the sort button and the filter combo box are passed along so
            // the helper can work with them.
            memberListHelper.SortMembers(item, membertSortButton, filterMembers);
        }

        private void OnApplyMemberFilterClick(object sender, EventArgs e)
        {
            memberListHelper.MemberFilter(filterMembers);
        }

        private void OnCancelMemberFilterClick(object sender, EventArgs e)
        {
            memberListHelper.resetMemberListView(filterMembers);
        }

        private void OnSearchMemberButtonClick(object sender, EventArgs e)
        {
            ListHelper.searchListViewItems(memberListView, searchMemberTextbox.Text);
        }

        #endregion

        #region Hierarchy

        private void OnJumpToParentClick(object sender, EventArgs e)
        {
            hierarchyHelper.GotoParent();
        }

        private void OnSearchHierarchyClick(object sender, EventArgs e)
        {
            hierarchyHelper.SearchHierarchy(searchHierarchyTextbox.Text);
        }

        private void OnExpandHierarchyClick(object sender, EventArgs e)
        {
            hierarchyTreeView.ExpandAll();
        }

        private void OnCollapseHierarchyClick(object sender, EventArgs e)
        {
            hierarchyTreeView.CollapseAll();
        }

        private void OnHierarchyTreeViewItemDrag(object sender, ItemDragEventArgs e)
        {
            hierarchyTreeView.DoDragDrop(getSelectedMembersFromActiveTab(), DragDropEffects.Copy);
        }

        private void OnHierarchyTreeViewKeyDown(object sender, KeyEventArgs e)
        {
            if ((e.Control) && (e.KeyCode == Keys.C))
            {
                _copiedListViewItems = getSelectedMembersFromActiveTab();
            }
        }

        /// <summary>
        /// The node is checked only when a left click lands inside its label bounds, so clicks on
        /// the checkbox or the expand glyph skip this path. Clicking never unchecks a node.
        /// </summary>
        private void OnNodeClicked(object sender, TreeNodeMouseClickEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                if (e.Node.Bounds.Contains(new Point(e.X, e.Y)))
                {
                    e.Node.Checked = true;
                }
            }
        }

        #endregion

        #region Subsets

        private void OnSearchSubsetClick(object sender, EventArgs e)
        {
            ListHelper.searchListViewItems(subsetListView, searchSubsetTextbox.Text);
        }

        private void OnSubsetListViewSelectedItemDrag(object sender, ItemDragEventArgs e)
        {
            doListViewDragDrop(subsetListView, getSelectedMembersFromActiveTab());
        }

        private void OnSubsetListViewKeyDown(object sender, KeyEventArgs e)
        {
            if ((e.Control) && (e.KeyCode == Keys.C))
            {
                _copiedListViewItems = getSelectedMembersFromActiveTab();
            }
        }

        private void OnSubsetListResize(object sender, EventArgs e)
        {
            ListHelper.ResetListContentView(subsetListView);
        }

        private void OnSubsetListViewRetrieveVirtualItem(object sender, RetrieveVirtualItemEventArgs e)
        {
            e.Item = subsetHelper.RetrieveVirtualItem(e.ItemIndex);
        }

        private void OnSubsetListViewSearchForVirtualItem(object sender, SearchForVirtualItemEventArgs e)
        {
            e.Index = subsetHelper.SearchVirtualItem(e.Text.ToLower(), e.StartIndex);
        }
        #endregion


        #region Editor

        /// <summary>
        /// Subsets of type UNIQUE are expanded into their individual member names, and any other
        /// subset is inserted as one display name. Every piece is quoted by Utils where it needs
        /// it. Because "first" spans all subsets, " + " only appears between pieces. For example, a
        /// UNIQUE subset with members A and B followed by a named subset S gives "A + B + S". Each
        /// piece replaces the current selection at the caret, so selected text is overwritten by
        /// the first piece. An empty UNIQUE subset inserts nothing and does not clear "first".
        /// </summary>
        private void InsertSelectedSubsets(Subsets subsets)
        {
            bool first = true;
            foreach (Subset subset in subsets)
            {
                if (subset.Type == Subset.SUBSETTYPE.UNIQUE)
                {
                    foreach(Member member in subset.Members)
                    {
                        if (!first)
                        {
                            CalculationEditor.SelectedView.ReplaceSelectedText(DocumentModificationType.Diff, " + ");
                        }
                        CalculationEditor.SelectedView.ReplaceSelectedText(DocumentModificationType.Diff, Utils.QuoteStringIfNecessary(member.Name));
                        first = false;
                    }
                }
                else
                {
                    if (!first)
                    {
                        CalculationEditor.SelectedView.ReplaceSelectedText(DocumentModificationType.Diff, " + ");
                    }
                    CalculationEditor.SelectedView.ReplaceSelectedText(DocumentModificationType.Diff, Utils.QuoteStringIfNecessary(subset.ToDisplayName(true, false)));
                    first = false;
                }
            }
        }

        private void OnCopySelected(object sender, EventArgs e)
        {
            InsertSelectedSubsets(getSelectedMembersFromActiveTab());
        }

        /// <summary>
        /// Only Subsets data is handled here, and anything else is left to the editor's default
        /// paste. While dragging, the text is blanked and the effect set to Copy so the editor does
        /// not insert its own text form. On drop, the subsets go through InsertSelectedSubsets,
        /// giving the same " + " joined names as the Add buttons.
        /// </summary>
        private void OnPasteDragDrop(object sender, PasteDragDropEventArgs e)
        {
            if (e.DataObject.GetDataPresent(typeof(Subsets)))
            {
                if (e.Source == PasteDragDropSource.Drag)
                {
                    e.DragEventArgs.Effect = DragDropEffects.Copy;
                    e.Text = String.Empty;
                }
                else if (e.Source == PasteDragDropSource.Drop)
                {
                    Subsets subsets = (Subsets)e.DataObject.GetData(typeof(Subsets));
                    InsertSelectedSubsets(subsets);
                }
            }
        }

        #endregion

        #region Context Menu

        /// <summary>
        /// Empties the whole editor, not only the selected text.
        /// </summary>
        private void OnClearSelectedMembersButtonClick(object sender, EventArgs e)
        {
            CalculationEditor.ResetText();
        }

        /// <summary>
        /// The editor is cleared first, so the inserted names become the entire expression.
        /// </summary>
        private void OnClearCopySelectedMembersButtonClick(object sender, EventArgs e)
        {
            CalculationEditor.ResetText();
            InsertSelectedSubsets(getSelectedMembersFromActiveTab());
        }

        /// <summary>
        /// Shared by the member list and subset list Copy items, since the active tab decides what
        /// gets captured.
        /// </summary>
        private void OnCopyMemberList(object sender, EventArgs e)
        {
            _copiedListViewItems = getSelectedMembersFromActiveTab();
        }

        private void OnAddMemberList(object sender, EventArgs e)
        {
            InsertSelectedSubsets(getSelectedMembersFromActiveTab());
        }

        /// <summary>
        /// Shared by the member list and subset list "Replace with Selected" items. It clears the
        /// editor and then inserts the active tab's selection.
        /// </summary>
        private void OnReplaceMemberList(object sender, EventArgs e)
        {
            CalculationEditor.ResetText();
            InsertSelectedSubsets(getSelectedMembersFromActiveTab());
        }

        private void OnAddHierachy(object sender, EventArgs e)
        {
            InsertSelectedSubsets(getSelectedMembersFromActiveTab());
        }

        private void OnReplaceHierarchy(object sender, EventArgs e)
        {
            CalculationEditor.ResetText();
            InsertSelectedSubsets(getSelectedMembersFromActiveTab());
        }

        /// <summary>
        /// These check actions all act on the hierarchy tree through its helper. They change which
        /// nodes are checked, which the helper's SelectedMemberSubset reads from later.
        /// </summary>
        private void CheckAllChildren(object sender, EventArgs e)
        {
            hierarchyHelper.CheckAllChildren();
        }

        private void CheckAllSiblings(object sender, EventArgs e)
        {
            hierarchyHelper.CheckAllSiblings();
        }

        private void CheckAllDescendants(object sender, EventArgs e)
        {
            hierarchyHelper.CheckAllDescendants();
        }

        private void UncheckAll(object sender, EventArgs e)
        {
            hierarchyHelper.UncheckAll();
        }

        private void OnCopyHierarchy(object sender, EventArgs e)
        {
            _copiedListViewItems = getSelectedMembersFromActiveTab();
        }

        #endregion

        #endregion
    }
}
