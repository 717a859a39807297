/*
 * Fills a WinForms TreeView with one dimension's hierarchy, fetched from the server at the
 * connection's URL. It then lets a dialog navigate, search and check the nodes, and read the
 * checked members back as a Subset. initializeHierarchy must run first: it adds a single root node
 * named after the dimension, and every other method works on that tree. Each node below the root
 * carries a Member in its Tag, which is what SelectedMemberSubset collects. Searches walk the tree
 * in depth-first order from the selected node and compare lower-cased node text.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using LorlaTra.Models;

namespace PowerExcel.Utilities
{
    public class HierarchyHelper
    {
        private TreeView _hierarchyTreeView;
        private Connection _connection;
        private EdgeDimension _edgeDimension;
        public HierarchyHelper(TreeView hierarchyTreeView, Connection connection, EdgeDimension edge)
        {
            _hierarchyTreeView = hierarchyTreeView;
            _connection = connection;
            _edgeDimension = edge;
        }
        public void initializeHierarchy()
        {
            if (_connection != null && ConnectionHelper.connectToDatabase(_connection))
            {
                // The hierarchy is requested only after the connection check succeeds, and a null
                // result leaves the tree unchanged.
                Hierarchy result = Globals.ThisAddIn.GetOlationServiceURL(_connection.Url).GetHierarchy(_connection.Database, _edgeDimension.Name, null);
                if (result != null)
                {
                    List<TreeNode> tnode = new List<TreeNode>();
                    // The dimension name becomes the single top-level node, so the root has no
                    // Member in its Tag and GetCheckedTreeItems skips it.
                    tnode.Add(new TreeNode(_edgeDimension.Name));
                    tnode[0].Nodes.AddRange(populateHierarchy(result.Roots).ToArray());

                    _hierarchyTreeView.Nodes.AddRange(tnode.ToArray());
                    tnode[0].Expand();
                }
            }
        }

        /// <summary>
        /// Builds tree nodes recursively with one server lookup per hierarchy node. A node whose
        /// member lookup returns null is dropped along with its whole subtree, because children are
        /// visited only inside the non-null branch.
        /// </summary>
        private List<TreeNode> populateHierarchy(List<HierarchyNode> nodes)
        {
            List<TreeNode> treeNodes = new List<TreeNode>();
            for (int i = 0; i < nodes.Count; i++)
            {
                var hnode = nodes[i];
                var member = getDimensionMember(_edgeDimension.Name, hnode.Member);
                if (member != null)
                {
                    // The hierarchy node's Type value is used as the image list index for both the
                    // normal and the selected image.
                    int imageIndex = (int)hnode.Type;
                    var tnode = new TreeNode(hnode.Member, imageIndex, imageIndex);
                    tnode.Tag = member;
                    treeNodes.Add(tnode);
                    if (hnode.Children != null)
                    {
                        tnode.Nodes.AddRange(populateHierarchy(hnode.Children).ToArray());
                    }
                }
            }
            return treeNodes;
        }

        private Member getDimensionMember(string dimension, string member)
        {
            Member result = Globals.ThisAddIn.GetOlationServiceURL(_connection.Url).GetDimensionMember(_connection.Database, dimension, member);
            if (result != null)
            {
                return new Member(result);
            }
            return null;
        }

        public void GotoParent()
        {
            TreeNode node = _hierarchyTreeView.SelectedNode;
            if (node != null)
            {
                if (node.Parent != null)
                {
                    _hierarchyTreeView.SelectedNode = node.Parent;
                }
            }
        }

        /// <summary>
        /// Searches the descendants of currentNode in pre-order, but not currentNode itself, and
        /// returns the first match or null. searchText must already be lower case, because only the
        /// node text is lowered.
        /// </summary>
        public TreeNode FindMatchingChildNode(TreeNode currentNode, string searchText)
        {
            foreach (TreeNode node in currentNode.Nodes)
            {
                if (node.Text.ToLower().Contains(searchText))
                {
                    return node;
                }
                TreeNode foundNode = FindMatchingChildNode(node, searchText);
                if (foundNode != null)
                {
                    return foundNode;
                }
            }
            return null;
        }

        /// <summary>
        /// Finds the next match after currentNode in depth-first order. It checks currentNode's
        /// descendants first, then each later sibling and that sibling's descendants. Next it
        /// climbs to the nearest ancestor that has a next sibling and continues from that sibling.
        /// The user is asked to wrap around only when no such ancestor exists.
        /// </summary>
        public TreeNode FindNextMatchingNode(TreeNode currentNode, string searchText)
        {
            if (currentNode == null)
            {
                // A null start means the first top-level node, so the tree must hold at least one
                // node; that node's own text is not tested, only its descendants.
                currentNode = _hierarchyTreeView.Nodes[0];
            }

            TreeNode child = FindMatchingChildNode(currentNode, searchText);
            if (child != null)
            {
                return child;
            }

            TreeNode nextNode = currentNode.NextNode;
            while (nextNode != null)
            {
                if (nextNode.Text.ToLower().Contains(searchText))
                {
                    return nextNode;
                }
                if (nextNode != null)
                {
                    TreeNode foundNode = FindMatchingChildNode(nextNode, searchText);
                    if (foundNode != null)
                    {
                        return foundNode;
                    }
                }
                nextNode = nextNode.NextNode;
            }

            // Example: if the selection is the last child of the root's last child and the root
            // has a later sibling, the loop climbs past the parent to the root and the search
            // continues from the root's next sibling.
            TreeNode parentNode = currentNode.Parent;
            while (parentNode != null && parentNode.NextNode == null)
            {
                parentNode = parentNode.Parent;
            }
            if (parentNode != null)
            {
                TreeNode parentNextNode = parentNode.NextNode;
                if (parentNextNode != null)
                {
                    // The sibling's own text is tested here because the recursive call only looks
                    // at its descendants and the nodes after it.
                    TreeNode parentMatchingNode = parentNextNode.Text.ToLower().Contains(searchText) ? parentNextNode : FindNextMatchingNode(parentNextNode, searchText);
                    if (parentMatchingNode != null)
                    {
                        return parentMatchingNode;
                    }
                    return null; // the search on from the parent's next sibling has asked the user already
                }
            }

            if (MessageBox.Show("Could not find a matching member.  Would you like to search from the beginning?", "Find Member",
                            MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                return FindNextMatchingNode(null, searchText);
            }

            return null;
        }
        public void SearchHierarchy(string searchKeyword)
        {
            if (!string.IsNullOrEmpty(searchKeyword))
            {
                // The keyword is lowered once here so it matches the lower-cased node text that
                // the search methods compare.
                TreeNode matchingNode = FindNextMatchingNode(_hierarchyTreeView.SelectedNode, searchKeyword.ToLower());
                if (matchingNode != null)
                {
                    _hierarchyTreeView.SelectedNode = matchingNode;
                    _hierarchyTreeView.Focus();
                }
            }
        }
        /// <summary>
        /// Sets Checked on every node in the collection; with recursive false only that level
        /// changes, and with true every descendant changes as well.
        /// </summary>
        void CheckNodes(TreeNodeCollection nodes, bool recursive, bool check = true)
        {
            if (nodes != null)
            {
                foreach (TreeNode n in nodes)
                {
                    n.Checked = check;
                    if (recursive)
                    {
                        CheckNodes(n.Nodes, recursive, check);
                    }
                }
            }
        }
        public void CheckAllChildren()
        {
            TreeNode currentSelectedNode = _hierarchyTreeView.SelectedNode;
            if (currentSelectedNode != null)
            {
                CheckNodes(currentSelectedNode.Nodes, false);
            }
        }
        public void CheckAllSiblings()
        {
            TreeNode currentSelectedNode = _hierarchyTreeView.SelectedNode;
            if (currentSelectedNode != null && currentSelectedNode.Parent != null)
            {
                // The parent's collection contains the selected node, so it is checked too; a
                // top-level selection has no parent and nothing changes.
                CheckNodes(currentSelectedNode.Parent.Nodes, false);
            }
        }
        public void CheckAllDescendants()
        {
            TreeNode currentSelectedNode = _hierarchyTreeView.SelectedNode;
            if (currentSelectedNode != null)
            {
                CheckNodes(currentSelectedNode.Nodes, true);
            }
        }
        public void UncheckAll()
        {
            // Clears every check mark in the whole tree, including the root's.
            CheckNodes(_hierarchyTreeView.Nodes, true, false);
        }
        /// <summary>
        /// Walks the entire tree whatever the parents' check state, so a checked node under an
        /// unchecked parent is still collected. Members are added in pre-order.
        /// </summary>
        private void GetCheckedTreeItems(TreeNodeCollection nodes, Members selectedMembers)
        {
            foreach (TreeNode node in nodes)
            {
                if (node.Checked && node.Tag != null && node.Tag is Member && node.Parent != null)
                {        // only leaf nodes such as members, ignore the root (dimension)
                    selectedMembers.Add((Member)node.Tag);
                }

                if (node.Nodes != null)
                {
                    GetCheckedTreeItems(node.Nodes, selectedMembers);
                }
            }
        }
        public Subset SelectedMemberSubset()
        {
            Members selectedMembers = new Members();
            GetCheckedTreeItems(_hierarchyTreeView.Nodes, selectedMembers);
            // The Subset is named after the dimension and may hold no members.
            return new Subset(_edgeDimension.Name, selectedMembers);
        }
    }
}
