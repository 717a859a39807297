/*
 * Lets the user pick one member of a dimension, either from a flat virtual list or from a lazily
 * built tree. On load it connects through the given connection, fetches the members into
 * _allMembers, and points _filteredMembers at the same collection; the list view draws its rows
 * straight from _filteredMembers, so filtering and sorting only swap that collection and refresh.
 * The hierarchy tree is fetched the first time its tab is shown. List selection, left clicks on
 * tree labels and hierarchy search all write the chosen name into the SelectedMember label, and
 * the OK button accepts that text as the result.
 */
using LorlaTra.Models;
using PowerExcel.Model;
using PowerExcel.Utilities;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace PowerExcel.Dialogs.MemberDlgs
{
    using Connection = LorlaTra.Models.Connection;
    public partial class MemberPicker : Form
    {
        /// <summary>
        /// When null, neither the member list nor the hierarchy is loaded, so the dialog stays
        /// empty.
        /// </summary>
        Connection _connection;
        /// <summary>
        /// When null, members are fetched for the dimension alone rather than scoped to a cube.
        /// </summary>
        string _cube;
        string _dimension;
        /// <summary>
        /// Complete member list in service order; filters and the natural sort order are always
        /// rebuilt from it.
        /// </summary>
        Members _allMembers = new Members();
        /// <summary>
        /// Rows shown by the virtual list view, so a list index is an index into this collection.
        /// After load or reset it is the same instance as _allMembers; filtering and sorting
        /// replace it with a new collection rather than reordering _allMembers.
        /// </summary>
        Members _filteredMembers = new Members();
        /// <summary>
        /// The label text is the dialog's only record of the choice, so whatever last wrote to
        /// SelectedMember decides the result.
        /// </summary>
        public string SelectedMemberName { get { return SelectedMember.Text; } }

        /// <summary>
        /// currentMember is shown at once; if it is a number it is later read as a 1-based position
        /// and replaced by that member's name.
        /// </summary>
        public MemberPicker(Connection connection, string cube, string dimension, string currentMember)
        {
            InitializeComponent();
            _connection = connection;
            _cube = cube;
            _dimension = dimension;
            SelectedMember.Text = currentMember;
        }
        #region event handlers

        /// <summary>
        /// AggregateMember is added before LeafMember so that it sits at image index 0 and
        /// LeafMember at 1. Both the tree and the list rely on that order. A failure is logged and
        /// swallowed, leaving the dialog open with an empty list.
        /// </summary>
        private void OnFormLoad(object sender, EventArgs e)
        {
            try
            {
                System.Resources.ResourceManager resourceManager = new System.Resources.ResourceManager("PowerExcel.Properties.Resources", System.Reflection.Assembly.GetExecutingAssembly());
                memberImageList.Images.Add((System.Drawing.Bitmap)resourceManager.GetObject("AggregateMember"));
                memberImageList.Images.Add((System.Drawing.Bitmap)resourceManager.GetObject("LeafMember"));
                initializeMembers();
            } catch (Exception err)
            {
                ErrorLogger.Log(err);
            }
        }

        /// <summary>
        /// Builds the tree only on the first visit. If the service returns no hierarchy the tree
        /// stays empty, so the next visit tries again.
        /// </summary>
        private void OnSelectTab(object sender, TabControlEventArgs e)
        {
            if (memberSelectionTabs.SelectedTab == hierarchyTabPage && hierarchyTreeView.Nodes.Count == 0 && _connection != null)
                initializeHierarchy();

        }

        /// <summary>
        /// Returns true only when the connection is non-null, the database is found, and the login
        /// call reports success.
        /// </summary>
        private bool connectToDatabase(Connection connection)
        {
            var connectionResult = false;
            if (connection != null)
            {
                var database = Globals.ThisAddIn.GetOlationServiceURL(connection.Url).GetDatabase(connection.Customer, connection.Database);
                if (database != null)
                    connectionResult= LorlaTra.Services.Login.Connect(connection,Globals.ThisAddIn.GetOlationServiceURL(connection.Url),"PowerExcel");
            }
            return connectionResult;
        }

        /// <summary>
        /// Leaves the list empty when there is no connection, the connection fails, or the service
        /// returns null or no members.
        /// </summary>
        private void initializeMembers()
        {
            if(_connection != null)
            {
                if(connectToDatabase(_connection))
                {
                    List<Member> remoteMembers = null;
                    if(_cube != null)
                        remoteMembers = Globals.ThisAddIn.GetOlationServiceURL(_connection.Url).GetCubeMembers(_connection.Database,_cube,_dimension);
                    else
                        remoteMembers = Globals.ThisAddIn.GetOlationServiceURL(_connection.Url).GetMembers(_connection.Database,_dimension);

                    if (remoteMembers != null)
                    {
                        if (remoteMembers.Count > 0)
                        {
                            _allMembers = new Members();
                            foreach (var m in remoteMembers)
                            {
                                _allMembers.Add(new Member(m));
                            }
                            _filteredMembers = _allMembers;
                            memberListView.VirtualListSize = _filteredMembers.Count;

                            // Example: with 10 members, text "3" becomes _allMembers[2].Name. The
                            // texts "0", "11" and non-numeric text such as "Total" are left
                            // unchanged.
                            int memberNumber = -1;
                            if (int.TryParse(SelectedMember.Text, out memberNumber))
                                if (memberNumber > 0 && memberNumber <= _allMembers.Count)
                                    SelectedMember.Text = _allMembers[memberNumber - 1].Name;

                        }
                    }
                    if (Type.GetType("Mono.Runtime") == null) // Mono sizes a column from Items, which a virtual list cannot enumerate
                        memberListView.AutoResizeColumns(ColumnHeaderAutoResizeStyle.ColumnContent);
                }
            }
        }

        /// <summary>
        /// Every remote node is placed under one synthetic root that is named after the dimension
        /// and has no Tag. That root is expanded so the first level is visible.
        /// </summary>
        private void initializeHierarchy()
        {
            this.UseWaitCursor = true;
            var remoteHierarchy = Globals.ThisAddIn.GetOlationServiceURL(_connection.Url).GetHierarchy(_connection.Database, _dimension, null);
            if (remoteHierarchy != null)
            {
                var rootNodes = new List<TreeNode>();
                rootNodes.Add(new TreeNode(_dimension));
                rootNodes[0].Nodes.AddRange(populateHierarchy(remoteHierarchy.Roots).ToArray());
                hierarchyTreeView.Nodes.AddRange(rootNodes.ToArray());
                rootNodes[0].Expand();
            }
            this.UseWaitCursor = false;
        }

        /// <summary>
        /// Returns null when the service finds no such member; populateHierarchy relies on this to
        /// drop nodes.
        /// </summary>
        private Member getDimensionMember(string dimension,string member)
        {
            var retMember = Globals.ThisAddIn.GetOlationServiceURL(_connection.Url).GetDimensionMember(_connection.Database, dimension, member);
            if (retMember != null)
                return new Member(retMember);
            return null;
        }

        /// <summary>
        /// Recursive, with one remote lookup per node. A node whose member cannot be found is
        /// skipped together with its whole subtree.
        /// </summary>
        private List<TreeNode> populateHierarchy(List<HierarchyNode> nodes)
        {
            var nodeList = new List<TreeNode>();
            for (int i = 0; i < nodes.Count; i++)
            {
                var item = nodes[i];
                var dimensionMember = getDimensionMember(_dimension,item.Member);
                if (dimensionMember != null)
                {
                    // Aggregate and source-aggregate nodes get image 0 and all other types get
                    // image 1, matching the order set in OnFormLoad.
                    var imageIndex = item.Type == Member.MEMBERTYPE.AGGREGATE || item.Type == Member.MEMBERTYPE.SOURCEAGGREGATE ? 0 : 1;
                    var node = new TreeNode(item.Member, imageIndex, imageIndex);
                    node.Tag = dimensionMember;
                    nodeList.Add(node);
                    if (item.Children != null)
                        node.Nodes.AddRange(populateHierarchy(item.Children).ToArray());
                }
            }
            return nodeList;
        }

        /// <summary>
        /// Setting DialogResult closes the dialog when it is shown modally.
        /// </summary>
        private void OnCancel(object sender, EventArgs e)
        {
            DialogResult = System.Windows.Forms.DialogResult.Cancel;
        }

        /// <summary>
        /// An empty label keeps the dialog open with a warning instead of returning OK.
        /// </summary>
        private void OnOkButtonClick(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(SelectedMember.Text))
            {
                MessageBox.Show("No member has been selected.", "Select Members", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            else
            {
                DialogResult = System.Windows.Forms.DialogResult.OK;
            }
        }
        /// <summary>
        /// In virtual mode the list holds no items, so this builds each visible row on demand from
        /// _filteredMembers. The image index is the numeric value of the member type.
        /// </summary>
        private void OnMembersListViewRetrieveVirtualItem(object sender, RetrieveVirtualItemEventArgs e)
        {
            var member = _filteredMembers[e.ItemIndex];
            var item = new ListViewItem(member.Name);
            item.ImageIndex = (int)member.Type;
            item.Tag = member;
            e.Item = item;
        }

        /// <summary>
        /// Raised when FindItemWithText runs on the virtual list. It does a case-insensitive
        /// substring match from StartIndex to the end, then wraps to the start, and returns -1 if
        /// nothing matches.
        /// </summary>
        private void OnMemberListViewSearchForVirtualItem(object sender, SearchForVirtualItemEventArgs e)
        {
            string searchString = e.Text.ToLower();
            var index = _filteredMembers.FindIndex(e.StartIndex, x => x.Name.ToLower().Contains(searchString));
            if (index == -1)
                index = _filteredMembers.FindIndex(x => x.Name.ToLower().Contains(searchString));
            e.Index = index;
        }

        /// <summary>
        /// The menu Tags "0", "1" and "2" are parsed into SortType, and only the clicked item stays
        /// checked. Ascending and descending reorder the current filtered rows. The row count is
        /// unchanged, so a refresh is enough.
        /// </summary>
        private void OnSelectMemberSortItem(object sender, ToolStripItemClickedEventArgs e)
        {
            var item = (ToolStripMenuItem)e.ClickedItem;
            var sortType = (SortType)int.Parse((string)item.Tag);
            item.Checked = true;
            foreach (ToolStripMenuItem menuItem in membertSortButton.DropDownItems)
            {
                if (menuItem.Name != item.Name)
                    menuItem.Checked = false;
            }
            if (sortType == SortType.Ascending || sortType == SortType.Descending)
            {
                List<Member> tempList = null;
                if (sortType == SortType.Ascending)
                    tempList = _filteredMembers.OrderBy(x => x.Name).ToList<Member>();
                else if (sortType == SortType.Descending)
                    tempList = _filteredMembers.OrderByDescending(x => x.Name).ToList<Member>();
                if (tempList != null)
                {
                    _filteredMembers = new Members();
                    foreach (var m in tempList)
                        _filteredMembers.Add(m);
                }
                memberListView.Refresh();
            }
            else
                OnApplyMemberFilterClick(null, null);
        }

        /// <summary>
        /// Matching is a case-insensitive substring test against every loaded member.
        /// </summary>
        private void OnApplyMemberFilterClick(object sender, EventArgs e)
        {
            string filter = filterMembers.Text;
            if (!string.IsNullOrEmpty(filter))
            {
                _filteredMembers = new Members();
                foreach (var m in _allMembers)
                {
                    if (m.Name.ToLowerInvariant().Contains(filter.ToLowerInvariant()))
                        _filteredMembers.Add(m);
                }
                memberListView.VirtualListSize = _filteredMembers.Count;

                // Moves the filter to the front of the combo history and drops duplicates.
                // Example: history ["b","a"] with filter "a" becomes ["a","b"].
                var list = new List<string>();
                list.Add(filter);
                foreach (var item in filterMembers.ComboBox.Items)
                {
                    if (!list.Contains(item.ToString()))
                        list.Add(item.ToString());
                }
                filterMembers.ComboBox.Items.Clear();
                foreach (var i in list)
                    filterMembers.ComboBox.Items.Add(i);
                filterMembers.SelectedItem = null;
                memberListView.Refresh();
            }
            else
                resetMemberListView();
        }

        /// <summary>
        /// Makes the shown rows the same instance as _allMembers again and clears the filter text.
        /// </summary>
        private void resetMemberListView()
        {
            _filteredMembers = _allMembers;
            memberListView.VirtualListSize = _filteredMembers.Count;
            filterMembers.SelectedItem = null;
            filterMembers.Text = string.Empty;
            memberListView.Refresh();
        }

        private void OnCancelMemberFilterClick(object sender, EventArgs e)
        {
            resetMemberListView();
        }

        private void OnSearchMemberButtonClick(object sender, EventArgs e)
        {
            string searchKeyword = searchMemberTextbox.Text;
            searchListViewItems(memberListView, searchKeyword);
        }

        /// <summary>
        /// The search starts on the row after the first selected one. With no selection it starts
        /// at row 0 (-1 + 1), and from the last row it wraps to 0. Example: with 5 rows and row 2
        /// selected it starts at 3; with row 4 selected it starts at 0. A hit selects that row,
        /// which raises OnMemberListSelectionChanged and updates the label.
        /// </summary>
        private void searchListViewItems(System.Windows.Forms.ListView listview, string searchKeyword)
        {
            if (!string.IsNullOrEmpty(searchKeyword))
            {
                int selectedIndex = -1;
                if (listview.SelectedIndices != null && listview.SelectedIndices.Count >= 1)
                    selectedIndex = listview.SelectedIndices[0];
                selectedIndex = selectedIndex != listview.Items.Count - 1 ? selectedIndex + 1 : 0;
                var item = listview.FindItemWithText(searchKeyword, false, selectedIndex);
                if (item != null)
                {
                    listview.Items[item.Index].EnsureVisible();
                    listview.SelectedIndices.Clear();
                    listview.Items[item.Index].Selected = true;
                }
            }
        }

        /// <summary>
        /// Moves the tree selection only; the label is not changed here. At a root node it does
        /// nothing.
        /// </summary>
        private void OnJumpToParentClick(object sender, EventArgs e)
        {
            var currentNode = hierarchyTreeView.SelectedNode;
            if (currentNode != null)
            {
                if (currentNode.Parent != null)
                    hierarchyTreeView.SelectedNode = currentNode.Parent;
            }
        }
        /// <summary>
        /// Depth-first pre-order search of the descendants of currentNode, excluding currentNode
        /// itself. searchText must already be lowercase, because node text is lowered before
        /// comparing.
        /// </summary>
        private TreeNode FindMatchingChildNode(TreeNode currentNode, string searchText)
        {
            foreach (TreeNode node in currentNode.Nodes)
            {
                if (node.Text.ToLower().Contains(searchText))
                    return node;
                var childNodeMatch = FindMatchingChildNode(node, searchText);
                if (childNodeMatch != null)
                    return childNodeMatch;
            }
            return null;
        }

        /// <summary>
        /// Search order: descendants of currentNode, then each following sibling and its
        /// descendants, then the next sibling of the nearest ancestor that has one, continuing from
        /// there. A null currentNode starts at the first root.
        /// </summary>
        private TreeNode FindNextMatchingNode(TreeNode currentNode, string searchText)
        {
            if (currentNode == null)
                currentNode = hierarchyTreeView.Nodes[0];
            var childNodeMatch = FindMatchingChildNode(currentNode, searchText);
            if (childNodeMatch != null)
                return childNodeMatch;
            var currentElement = currentNode.NextNode;
            while (currentElement != null)
            {
                if (currentElement.Text.ToLower().Contains(searchText))
                    return currentElement;
                if (currentElement != null)
                {
                    var siblingChildMatch = FindMatchingChildNode(currentElement, searchText);
                    if (siblingChildMatch != null)
                        return siblingChildMatch;
                }
                currentElement = currentElement.NextNode;
            }
            var parent = currentNode.Parent;
            // Climbs past ancestors that are last among their siblings; reaching null means the
            // end of the tree.
            while (parent != null && parent.NextNode == null)
                parent = parent.Parent;
            if (parent != null)
            {
                var siblingNode = parent.NextNode;
                if (siblingNode != null)
                {
                    // The sibling's own text is tested here because the recursive call only checks
                    // that node's descendants and later nodes.
                    var nextNodeMatch = siblingNode.Text.ToLower().Contains(searchText) ? siblingNode : FindNextMatchingNode(siblingNode, searchText);
                    if (nextNodeMatch != null)
                        return nextNodeMatch;
                    return null; // the search on from the parent's next sibling has asked the user already
                }
            }
            // Reached only when no later node matches. Yes restarts from the first root, which may
            // ask again if there is still no match; No returns null.
            if (MessageBox.Show("Could not find a matching member.  Would you like to search from the beginning?", "Find Member", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.Yes)
                return FindNextMatchingNode(null, searchText);
            return null;
        }

        /// <summary>
        /// Searches forward from the current selection, and a match becomes both the selected node
        /// and the label text.
        /// </summary>
        private void OnSearchHierarchyClick(object sender, EventArgs e)
        {
            string searchText = searchHierarchyTextbox.Text;
            if (!string.IsNullOrEmpty(searchText))
            {
                var matchingNode = FindNextMatchingNode(hierarchyTreeView.SelectedNode, searchText.ToLower());
                if (matchingNode != null)
                {
                    hierarchyTreeView.SelectedNode = matchingNode;
                    SelectedMember.Text = matchingNode.Text;
                    hierarchyTreeView.Focus();
                }
            }
        }

        private void OnExpandHierarchyClick(object sender, EventArgs e)
        {
            hierarchyTreeView.ExpandAll();
        }

        private void OnCollapseHierarchyClick(object sender, EventArgs e)
        {
            hierarchyTreeView.CollapseAll();
        }
        /// <summary>
        /// Only left clicks inside a node's label bounds count, so clicks on the expand glyph or on
        /// empty space leave the label unchanged.
        /// </summary>
        private void OnNodeClicked(object sender, TreeNodeMouseClickEventArgs e)
        {
            if (e.Button == System.Windows.Forms.MouseButtons.Left)
            {
                if (e.Node.Bounds.Contains(new System.Drawing.Point(e.X, e.Y)))
                    SelectedMember.Text = e.Node.Text;
            }
        }

        /// <summary>
        /// The event also fires when the selection is cleared. With nothing selected the label
        /// keeps its previous value.
        /// </summary>
        private void OnMemberListSelectionChanged(object sender, EventArgs e)
        {
            int selectedIndex = -1;
            if (memberListView.SelectedIndices != null && memberListView.SelectedIndices.Count >= 1)
                selectedIndex = memberListView.SelectedIndices[0];
            if (selectedIndex >= 0)
            {
                var member = _filteredMembers[selectedIndex];
                SelectedMember.Text = member.Name;
            }
        }
        #endregion
    }
}
