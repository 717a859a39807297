/*
 * Lets the user build an ordered list of members for one edge dimension. Four source tabs (a flat
 * member list, a hierarchy tree, subsets and calculations) are each driven by a helper object, and
 * the list on the right holds the result. Items reach the right-hand list by drag-and-drop, by
 * copy and paste through _copiedListViewItems, or by the Add and Replace commands. All of these
 * paths collect items through getSelectedMembersFromActiveTab and write them through
 * insertSelectedItems. The member list is filled when the form loads; the other tabs are filled
 * the first time they are opened. On OK, the rows are regrouped into a Subsets collection: runs of
 * loose members become ad-hoc subsets, and subset rows stay whole.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Resources;
using System.Reflection;
using System.Windows.Forms;

using LorlaTra.Models;
using PowerExcel.Utilities;

namespace PowerExcel.Dialogs
{
	using Point = System.Drawing.Point;
	public partial class MemberSelectionForm : Form
	{
		#region Member Variables
		private LorlaTra.Models.Connection _connection;
		private string _cube;
		private EdgeDimension _edgeDimension;
		/// <summary>
		/// When true, the subset tab is removed on load and confirmMultipleFiltersFromUser limits
		/// how many entries the right-hand list may hold.
		/// </summary>
		private bool _isFilterSelection;
		/// <summary>
		/// Each helper owns one source control, passed in by the constructor. The form hands it
		/// population, virtual item retrieval, searching and selection extraction.
		/// </summary>
		private MemberListHelper memberListHelper;
		private HierarchyHelper hierarchyHelper;
		private SubsetHelper subsetHelper;
		private CalculationHelper calculationHelper;
		/// <summary>
		/// Clipboard shared by every copy, cut and paste path. Source tabs fill it through
		/// getSelectedMembersFromActiveTab, and cutting fills it through getSelectedMemberSet.
		/// Pasting reads it without clearing it, so pasting twice inserts twice. It stays null
		/// until the first copy, and insertSelectedItems ignores null.
		/// </summary>
		private Subsets _copiedListViewItems;
		#endregion

		#region Properties
		/// <summary>
		/// Assigned only by OnOkButtonClick, and only when the right-hand list has rows. On cancel
		/// it keeps whatever value the caller gave it.
		/// </summary>
		public Subsets SelectedMembers { get; set; }
		#endregion

		#region Constructors
		public MemberSelectionForm(LorlaTra.Models.Connection connection, string cube, EdgeDimension edge, bool isFilterSelection)
			: base()
		{
			// Must run first so the designer controls exist before they are handed to the helpers
			// below; edge must not be null because its Name is read here.
			InitializeComponent();
			this.Text = "Select Members for " + edge.Name;

			this._connection = connection;
			this._cube = cube;
			_edgeDimension = edge;
			_isFilterSelection = isFilterSelection;
			memberListHelper = new MemberListHelper(this.memberListView, connection, cube, edge);
			hierarchyHelper = new HierarchyHelper(this.hierarchyTreeView, connection, edge);
			subsetHelper = new SubsetHelper(this.subsetListView, connection, cube, edge);
			calculationHelper = new CalculationHelper(this.CalculationListView, connection, cube, edge);
		}
		#endregion

		#region Events

		#region Form Events
		private void OnFormLoad(object sender, EventArgs e)
		{
			try
			{
				// Each image's index in memberImageList is its position in this sequence, so
				// reordering or removing a line changes which icon every index points at.
				ResourceManager res_man = new ResourceManager("PowerExcel.Properties.Resources", Assembly.GetExecutingAssembly());
				memberImageList.Images.Add((Bitmap)res_man.GetObject("AggregateMember"));
				memberImageList.Images.Add((Bitmap)res_man.GetObject("AggregateMember"));
				memberImageList.Images.Add((Bitmap)res_man.GetObject("LeafMember")); ;
				memberImageList.Images.Add((Bitmap)res_man.GetObject("LeafMember"));
				memberImageList.Images.Add((Bitmap)res_man.GetObject("AggregateMember"));
				memberImageList.Images.Add((Bitmap)res_man.GetObject("LeafMember"));
				memberImageList.Images.Add((Bitmap)res_man.GetObject("LeafMember"));
				memberImageList.Images.Add((Bitmap)res_man.GetObject("Blank"));
				memberImageList.Images.Add((Bitmap)res_man.GetObject("Subset"));
				memberImageList.Images.Add((Bitmap)res_man.GetObject("CustomSubset"));
				memberImageList.Images.Add((Bitmap)res_man.GetObject("Calculation"));

				// Only the Members tab, which is selected by default, is loaded here; the other
				// tabs wait for OnSelectTab. Any exception in this block is logged and the form
				// stays open with whatever was loaded.
				memberListHelper.initializeMembers();
				initializeSelectedMembers();

				if (this._isFilterSelection)
				{
					// Removed after loading so that a filter selection never offers subsets as a
					// source.
					memberSelectionTabs.TabPages.Remove(subsetTabPage);
				}
			} catch (Exception ex)
			{
				ErrorLogger.Log(ex);
			}
		}

		private void OnSelectTab(object sender, TabControlEventArgs e)
		{
			this.UseWaitCursor = true;

			if (memberSelectionTabs.SelectedTab == hierarchyTabPage)
			{
				// An empty control is taken to mean "not yet loaded", so a source that really has
				// no items is asked to load again each time its tab is selected.
				if (this.hierarchyTreeView.Nodes.Count == 0)
					hierarchyHelper.initializeHierarchy();
			}
			else if (memberSelectionTabs.SelectedTab == subsetTabPage)
			{
				if (this.subsetListView.VirtualListSize == 0)
					subsetHelper.initializeSubsets();
			}
			else if (memberSelectionTabs.SelectedTab == calculationsTabPage)
			{
				if (this.CalculationListView.VirtualListSize == 0)
					calculationHelper.initializeCalculations();
			}
			this.UseWaitCursor = false;
		}
		#endregion

		#region Button Events
		private void OnApplyMemberFilterClick(object sender, EventArgs e)
		{
			memberListHelper.MemberFilter(this.filterMembers);
		}

		private void OnCancelMemberFilterClick(object sender, EventArgs e)
		{
			memberListHelper.resetMemberListView(this.filterMembers);
		}

		private void OnSearchMemberButtonClick(object sender, EventArgs e)
		{
			ListHelper.searchListViewItems(this.memberListView, this.searchMemberTextbox.Text);
		}

		private void OnSelectMemberSortItem(object sender, ToolStripItemClickedEventArgs e)
		{
			// The sort items carry Tag values "0", "1" and "2" for natural, ascending and
			// descending order. The filter combo is passed along so the helper can sort with the
			// current filter taken into account.
			ToolStripMenuItem sortItem = (ToolStripMenuItem)e.ClickedItem;
			memberListHelper.SortMembers(sortItem, this.membertSortButton, filterMembers);
		}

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
			this.hierarchyTreeView.ExpandAll();
		}

		private void OnCollapseHierarchyClick(object sender, EventArgs e)
		{
			this.hierarchyTreeView.CollapseAll();
		}

		private void OnSearchSubsetClick(object sender, EventArgs e)
		{
			ListHelper.searchListViewItems(this.subsetListView, this.searchSubsetTextbox.Text);
		}

		private void OnMemberListViewSelectedItemDrag(object sender, ItemDragEventArgs e)
		{
			// Source tabs offer only Copy, so dragging from them never removes anything from the
			// source.
			doListViewDragDrop(this.memberListView, getSelectedMembersFromActiveTab());
		}

		private void OnHierarchyTreeViewItemDrag(object sender, ItemDragEventArgs e)
		{
			(sender as TreeView).DoDragDrop(getSelectedMembersFromActiveTab(), DragDropEffects.Copy);
		}

		private void OnSubsetListViewSelectedItemDrag(object sender, ItemDragEventArgs e)
		{
			doListViewDragDrop(this.subsetListView, getSelectedMembersFromActiveTab());
		}

		private void OnSelectedMemberListViewDragOver(object sender, DragEventArgs e)
		{
			// Drag coordinates are in screen space and must be converted to client space before
			// hit-testing rows.
			Point targetPoint = selectedMemberListView.PointToClient(new Point(e.X, e.Y));

			// Retrieve the index of the insertion mark;
			int targetIndex = selectedMemberListView.InsertionMark.NearestIndex(targetPoint);

			// Set the insertion mark to the nearest item.
			if (targetIndex > -1)
			{
				// Determine whether to insert after or before.
				Rectangle itemBounds = selectedMemberListView.GetItemRect(targetIndex);
				// Picks a side by the row's midpoint. For example, with Top 40 and Height 20 the
				// midpoint is 50, so Y 51 marks after the row and Y 45 marks before it. When
				// NearestIndex returns -1, the mark is hidden.
				if (targetPoint.Y > itemBounds.Top + (itemBounds.Height / 2))
				{
					selectedMemberListView.InsertionMark.AppearsAfterItem = true;
				}
				else
				{
					selectedMemberListView.InsertionMark.AppearsAfterItem = false;
				}
			}

			// Set the actual insertion point.
			selectedMemberListView.InsertionMark.Index = targetIndex;
		}

		private void OnSelectedMemberListViewDragDrop(object sender, DragEventArgs e)
		{
			// Only Subsets payloads are accepted; any other dropped data is ignored.
			if (e.Data.GetDataPresent(typeof(Subsets)))
			{
				Subsets subsets = (Subsets)e.Data.GetData(typeof(Subsets));
				Point targetPoint = selectedMemberListView.PointToClient(new Point(e.X, e.Y));

				// Ensure that the list item is dropped in a valid location.
				// If the item is dropped in an invalid location, assign the
				// item to the end of the list.
				int targetIndex = -1;
				ListViewItem targetItem = selectedMemberListView.GetItemAt(targetPoint.X, targetPoint.Y);
				if (targetItem != null)
				{
					// A drop on the lower half of row 3 yields 4, and a drop on the upper half
					// yields 3. A drop below all rows leaves -1.
					targetIndex = (targetPoint.Y > targetItem.Bounds.Top + (targetItem.Bounds.Height / 2)) ? targetItem.Index + 1 : targetItem.Index;
				}
				int itemCount = selectedMemberListView.Items.Count;
				insertSelectedItems(subsets, targetIndex);
				// A drop can insert nothing, for example when filter confirmation refuses it.
				// Reporting None then keeps OnSelectedMemberListViewItemDrag from deleting the
				// originals.
				if (selectedMemberListView.Items.Count == itemCount)
					e.Effect = DragDropEffects.None; // nothing was inserted: the dragged entries stay where they were
			}
		}

		private void OnSelectedMemberListViewDragEnter(object sender, DragEventArgs e)
		{
			// Accepts whatever the source allows: Copy from the source tabs, Move from this list
			// itself.
			e.Effect = e.AllowedEffect;
		}

		/// <summary>
		/// DoDragDrop blocks until the drop ends. Only a completed Move removes the selected rows,
		/// so rows dragged inside the list are reinserted first and then deleted.
		/// </summary>
		private void OnSelectedMemberListViewItemDrag(object sender, ItemDragEventArgs e)
		{
			// Set the drag-and-drop effect to move.
			if (selectedMemberListView.DoDragDrop(this.getSelectedMemberSet(), DragDropEffects.Move) == DragDropEffects.Move)
			{
				// Delete the selected rows.
				deleteSelectedIndices(selectedMemberListView);
			}
		}

		private void OnSelectedMemberListViewDragLeave(object sender, EventArgs e)
		{
			// Hide the insertionMark if the mouse cursor is out of the
			// target ListView's bounds
			this.selectedMemberListView.InsertionMark.Index = -1;
		}

		private void OnClearSelectedMembersButtonClick(object sender, EventArgs e)
		{
			// Empties the list at once, with no confirmation.
			this.selectedMemberListView.Items.Clear();
		}

		private void OnCopySelectedMembersButtonClick(object sender, EventArgs e)
		{
			copySelectedMembers();
		}

		private void OnClearCopySelectedMembersButtonClick(object sender, EventArgs e)
		{
			this.selectedMemberListView.Items.Clear();
			// Clearing first means the copied items become the only rows.
			copySelectedMembers();
		}

		private void OnInvertSelectionButtonClick(object sender, EventArgs e)
		{
			// Toggles each row independently, so selected rows become unselected and the rest
			// become selected.
			for (int i = 0; i < selectedMemberListView.Items.Count; i++)
			{
				selectedMemberListView.Items[i].Selected = !selectedMemberListView.Items[i].Selected;
			}
		}

		private void OnSearchSelectedMembersClick(object sender, EventArgs e)
		{
			ListHelper.searchListViewItems(this.selectedMemberListView, this.searchPattern.Text);
		}

		private void OnInsertEmptyMember(object sender, EventArgs e)
		{
			if (selectedMemberListView.SelectedIndices.Count > 0)
			{
				// A blank placeholder uses id -1. OnOkButtonClick renames blank members "BLANK" as
				// well.
				Member member = new Member(-1, "BLANK", Member.MEMBERTYPE.BLANK);
				ListViewItem item = new ListViewItem(member.Name);
				// Index just past the last selected row; with no selection the button does
				// nothing.
				int insertAfter = selectedMemberListView.SelectedIndices[selectedMemberListView.SelectedIndices.Count - 1] + 1;
				Utils.AsssignMemberListviewItem(selectedMemberListView, item, member, insertAfter);
			}
		}

		private void OnOkButtonClick(object sender, EventArgs e)
		{
			if (selectedMemberListView.Items != null && selectedMemberListView.Items.Count > 0)
			{
				SelectedMembers = new Subsets();
				Subset nextSubset = null;

				// Consecutive Member rows are gathered into one ad-hoc subset named after the
				// edge, which is closed off when a Subset row appears. For example, rows [m1, m2,
				// S, m3] become [subset(m1, m2), S, subset(m3)].
				foreach (ListViewItem item in selectedMemberListView.Items)
				{
					if (item.Tag is Subset)
					{
						if (nextSubset != null)
						{
							SelectedMembers.Add(nextSubset);
							nextSubset = null;
						}

						SelectedMembers.Add((Subset)item.Tag);
					}
					else if (item.Tag is Member)
					{
						if (nextSubset == null)
						{
							nextSubset = new Subset(this._edgeDimension.Name, new Members());
						}

						var member = (Member)item.Tag;
						if (member.Type == Member.MEMBERTYPE.BLANK)
						{
							member.Name = "BLANK";
						}
						nextSubset.Members.Add(member);
					}
				}

				// Flushes a trailing run of members that no Subset row closed off.
				if (nextSubset != null)
				{
					SelectedMembers.Add(nextSubset);
				}
				// Setting DialogResult closes a modal dialog. In the empty case below,
				// DialogResult is left alone, so the dialog stays open after the warning.
				this.DialogResult = DialogResult.OK;
			}
			else
			{
				MessageBox.Show("No member has been selected.", "Select Members", MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
		}

		private void OnCancel(object sender, EventArgs e)
		{
			this.DialogResult = DialogResult.Cancel;
		}

		private void OnMembersListViewRetrieveVirtualItem(object sender, RetrieveVirtualItemEventArgs e)
		{
			e.Item = memberListHelper.RetrieveVirtualItem(e.ItemIndex);
		}

		private void OnSubsetListViewRetrieveVirtualItem(object sender, RetrieveVirtualItemEventArgs e)
		{
			e.Item = subsetHelper.RetrieveVirtualItem(e.ItemIndex);
		}

		private void OnMemberListViewSearchForVirtualItem(object sender, SearchForVirtualItemEventArgs e)
		{
			// The typed text is lowercased before it goes to the helper, which receives lower-case
			// search text only.
			e.Index = memberListHelper.SearchVirtualItem(e.Text.ToLower(), e.StartIndex);
		}

		private void OnSubsetListViewSearchForVirtualItem(object sender, SearchForVirtualItemEventArgs e)
		{
			e.Index = subsetHelper.SearchVirtualItem(e.Text.ToLower(), e.StartIndex);
		}

		private void OnMemberListViewKeyDown(object sender, KeyEventArgs e)
		{
			if (e.Control && e.KeyCode == Keys.C)
			{
				// Ctrl+C only fills the clipboard; inserting happens when pasting into the
				// right-hand list.
				this._copiedListViewItems = getSelectedMembersFromActiveTab();
			}
		}

		private void OnHierarchyTreeViewKeyDown(object sender, KeyEventArgs e)
		{
			if (e.Control && e.KeyCode == Keys.C)
			{
				this._copiedListViewItems = getSelectedMembersFromActiveTab();
			}
		}

		private void OnSubsetListViewKeyDown(object sender, KeyEventArgs e)
		{
			if (e.Control && e.KeyCode == Keys.C)
			{
				this._copiedListViewItems = getSelectedMembersFromActiveTab();
			}
		}

		private void OnSelectedMembersListViewKeyDown(object sender, KeyEventArgs e)
		{
			// The right-hand list handles paste, cut and Delete here; the context menu offers the
			// same actions through its own handlers.
			if (e.Control && e.KeyCode == Keys.V)
			{
				pasteSelectedItems();
			}
			else if (e.Control && e.KeyCode == Keys.X)
			{
				cutSelectedItems(selectedMemberListView);
			}
			else
			{
				if (e.KeyCode == Keys.Delete)
				{
					deleteSelectedIndices(this.selectedMemberListView);
				}
			}
		}
		#endregion

		#region ContextMenu Events
		private void OnCopyMemberList(object sender, EventArgs e)
		{
			this._copiedListViewItems = getSelectedMembersFromActiveTab();
		}

		private void OnAddMemberList(object sender, EventArgs e)
		{
			// Add copies and pastes in one step, so it also overwrites the clipboard.
			copySelectedMembers();
		}

		private void OnReplaceMemberList(object sender, EventArgs e)
		{
			// Clearing before inserting also means a filter selection's count check starts from
			// zero.
			this.selectedMemberListView.Items.Clear();
			copySelectedMembers();
		}

		private void OnCopyHierarchy(object sender, EventArgs e)
		{
			this._copiedListViewItems = getSelectedMembersFromActiveTab();
		}

		private void OnAddHierachy(object sender, EventArgs e)
		{
			copySelectedMembers();
		}

		private void OnReplaceHierarchy(object sender, EventArgs e)
		{
			this.selectedMemberListView.Items.Clear();
			copySelectedMembers();
		}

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

		private void OnCutDestination(object sender, EventArgs e)
		{
			cutSelectedItems(this.selectedMemberListView);
		}

		private void OnPasteDestination(object sender, EventArgs e)
		{
			pasteSelectedItems();
		}

		private void OnDeleteDestination(object sender, EventArgs e)
		{
			deleteSelectedIndices(this.selectedMemberListView);
		}
		#endregion

		#region ListView Events
		private void OnMemberListResize(object sender, EventArgs e)
		{
			ListHelper.ResetListContentView(this.memberListView);
		}
		#endregion
		#endregion

		#region Methods
		private void initializeSelectedMembers()
		{
			// Fills the right-hand list from the edge's current selection, so the dialog opens
			// showing what is already chosen.
			Utils.AsssignMemberListviewItems(this.selectedMemberListView, this._edgeDimension);
		}

		private void doListViewDragDrop(ListView listView, Subsets subsets)
		{
			listView.DoDragDrop(subsets, DragDropEffects.Copy);
		}

		/// <summary>
		/// Each Member row is wrapped in its own one-member subset named after the edge, while
		/// Subset rows pass through as they are. Rows whose Tag is neither type are skipped. Two
		/// selected member rows therefore yield two subsets of one member each.
		/// </summary>
		private Subsets getSelectedMemberSet()
		{
			Subsets selections = new Subsets();
			foreach (ListViewItem item in this.selectedMemberListView.SelectedItems)
			{
				if (item.Tag != null && item.Tag is Member)
				{
					Members members = new Members();
					members.Add((Member)item.Tag);
					Subset members_subset = new Subset(this._edgeDimension.Name, members);
					selections.Add(members_subset);
				}
				else if (item.Tag is Subset)
				{
					selections.Add((Subset)item.Tag);
				}
			}

			return selections;
		}

		/// <summary>
		/// The member and hierarchy tabs add one subset holding their selection. The subset and
		/// calculation tabs add one entry per selected item.
		/// </summary>
		private Subsets getSelectedMembersFromActiveTab()
		{
			Subsets selections = new Subsets();
			if (memberSelectionTabs.SelectedTab == memberTabPage)
			{
				selections.Add(this.memberListHelper.SelectedMemberSubset());
			}
			else if (memberSelectionTabs.SelectedTab == hierarchyTabPage)
			{
				selections.Add(this.hierarchyHelper.SelectedMemberSubset());
			}
			else if (memberSelectionTabs.SelectedTab == subsetTabPage)
			{
				selections.AddRange(this.subsetHelper.SelectedSubsets());
			}
			else if (memberSelectionTabs.SelectedTab == calculationsTabPage)
			{
				selections.AddRange(calculationHelper.SelectedSubsets());
			}

			return selections;
		}

		private void copySelectedMembers()
		{
			this._copiedListViewItems = getSelectedMembersFromActiveTab();
			pasteSelectedItems();
		}

		private void insertSelectedItems(Subsets subsets, int insertAfter)
		{
			// A null clipboard or a refused filter check inserts nothing.
			if (subsets != null && confirmMultipleFiltersFromUser(subsets.MemberCount))
			{
				foreach (var subset in subsets)
				{
					// A non-UNIQUE subset is kept as a single row under its display name. A UNIQUE
					// subset is expanded into one row per member.
					if (subset.Type != Subset.SUBSETTYPE.UNIQUE)
					{
						ListViewItem item = new ListViewItem(subset.ToDisplayName(false, false));
						Utils.AsssignMemberListviewItem(selectedMemberListView, item, subset, insertAfter);
						// With -1 every row goes to the helper's default position. Otherwise the
						// position advances, so three items starting at 2 go to 2, 3 and 4 and
						// keep their order.
						if (insertAfter != -1)
							insertAfter += 1; // first member inserted after selected items, rest come after the previous entry
					}
					else
					{
						foreach (var member in subset.Members)
						{
							ListViewItem item = new ListViewItem(member.Name);
							Utils.AsssignMemberListviewItem(selectedMemberListView, item, member, insertAfter);
							if (insertAfter != -1)
								insertAfter += 1; // first member inserted after selected items, rest come after the previous entry
						}
					}
				}
			}
		}

		private void pasteSelectedItems()
		{
			int selectedItemCount = this.selectedMemberListView.SelectedIndices.Count;
			// Uses the last selected row, not the first, as the position; with no selection it
			// passes -1.
			int insertAfter = (selectedItemCount > 0) ? this.selectedMemberListView.SelectedIndices[selectedItemCount - 1] : -1;
			insertSelectedItems(this._copiedListViewItems, insertAfter);
		}

		private void cutSelectedItems(ListView listView)
		{
			// With no selection, the clipboard keeps its earlier contents.
			if (listView.SelectedIndices.Count > 0)
			{
				this._copiedListViewItems = getSelectedMemberSet();
				deleteSelectedIndices(listView);
			}
		}

		private void deleteSelectedIndices(ListView listview)
		{
			List<int> indices = new List<int>();
			foreach (int idx in listview.SelectedIndices)
			{
				indices.Add(idx);
			}
			// Removes from the highest index down so earlier removals don't shift rows still to be
			// removed. With rows 1 and 3 selected, 3 goes first and then 1; in the other order,
			// the old row 3 would have moved to 2.
			indices.Reverse();

			foreach (var idx in indices)
			{
				listview.Items.RemoveAt(idx);
			}
		}

		private bool confirmMultipleFiltersFromUser(int selectedItemCount)
		{
			// With an empty list, one incoming member gives 0 + 1 = 1 and is allowed; a second
			// gives 1 + 1 = 2 and is refused. A negative count is refused as well. Outside filter
			// selection, every insert passes.
			if (this._isFilterSelection &&
				((this.selectedMemberListView.Items.Count + selectedItemCount) > 1 || selectedItemCount < 0)) // Disallow multiple members on filter selections
			{
				MessageBox.Show("Multiple members are not allowed on filters. If you want to aggregate values use a Calculation.", "Select Members",
					MessageBoxButtons.OK, MessageBoxIcon.Error);
				return false;
			}

			return true;
		}
		#endregion

		#region TreeView Events
		private void OnNodeClicked(object sender, TreeNodeMouseClickEventArgs e)
		{
			if (e.Button == MouseButtons.Left)
			{
				// Only a left click on the node's label checks it, and this never unchecks. Clicks
				// on the checkbox or the expand glyph fall outside the label bounds and are left
				// to the tree.
				if (e.Node.Bounds.Contains(new Point(e.X, e.Y)))
				{
					e.Node.Checked = true;
				}
			}
		}
		#endregion

		#region ListView Subeset Events
		private void OnDeleteCustomSubset(object sender, EventArgs e)
		{
			subsetHelper.DeleteCustomSubset();
		}

		private void OnAddWildcardSubset(object sender, EventArgs e)
		{
			// The wildcard and regex commands share one helper method, which tells them apart by
			// the subset type.
			subsetHelper.AddExpressionSubset(Subset.SUBSETTYPE.WILDCARD);
		}

		private void OnAddRegexSubset(object sender, EventArgs e)
		{
			subsetHelper.AddExpressionSubset(Subset.SUBSETTYPE.REGEX);
		}

		private void OnAddMDXFunctionSubset(object sender, EventArgs e)
		{
			subsetHelper.AddMdxSubset();
		}

		private void OnSubsetListResize(object sender, EventArgs e)
		{
			// Resizing refits the list content to the new width.
			ListHelper.ResetListContentView(this.subsetListView);
		}
		#endregion

		#region ListView CalculationSubeset Events
		private void OnSearchCalculationsClick(object sender, EventArgs e)
		{
			ListHelper.searchListViewItems(CalculationListView, SearchCalculationsTextBox.Text);
		}

		private void OnCalculationKeyDown(object sender, KeyEventArgs e)
		{
			if (e.Control && e.KeyCode == Keys.C)
			{
				this._copiedListViewItems = getSelectedMembersFromActiveTab();
			}
		}

		private void OnDragCalculationsItem(object sender, ItemDragEventArgs e)
		{
			doListViewDragDrop(this.CalculationListView, getSelectedMembersFromActiveTab());
		}

		private void OnCalculationsRetrieveVirtualItem(object sender, RetrieveVirtualItemEventArgs e)
		{
			e.Item = calculationHelper.RetrieveVirtualItem(e.ItemIndex);
		}

		private void OnCalculationsSearchVirtualItem(object sender, SearchForVirtualItemEventArgs e)
		{
			e.Index = calculationHelper.SearchVirtualItem(e.Text.ToLower(), e.StartIndex);
		}

		private void OnCalculationsResize(object sender, EventArgs e)
		{
			ListHelper.ResetListContentView(this.CalculationListView);
		}

		private void OnCopyCalculations(object sender, EventArgs e)
		{
			// Same clipboard path as the other tabs; the Calculations tab is active when its
			// context menu is used.
			this._copiedListViewItems = getSelectedMembersFromActiveTab();
		}

		private void OnNewCalculation(object sender, EventArgs e)
		{
			calculationHelper.NewCalculation();
		}

		private void OnDeleteCalculation(object sender, EventArgs e)
		{
			calculationHelper.DeleteCalculation();
		}

		private void AddSelectedCalculations(object sender, EventArgs e)
		{
			copySelectedMembers();
		}

		private void ReplaceSelectedCalculations(object sender, EventArgs e)
		{
			this.selectedMemberListView.Items.Clear();
			copySelectedMembers();
		}
		#endregion

		protected override void Dispose(bool disposing)
		{
			// Disposes the designer container, which owns the context menus and the image list
			// created with it.
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
	}
}
