/*
 * Loads one dimension from the server into two views, a flat member list and a parent-child tree,
 * lets the user rearrange them through one shared clipboard object, and writes them back. Load
 * logs in and fills the dimension box, and selecting a dimension reloads both views and replaces
 * the clipboard. Each list item and tree node carries its Member in Tag, and the cut, copy and
 * paste handlers move those Tags between the views. Save rebuilds parent names from the tree's
 * shape, so the tree, not the loaded Parent values, decides the saved hierarchy.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DevComponents.AdvTree;
using LorlaTra.Models;
using LorlaTra.Services;

namespace DimensionEditor
{
    /// <summary>
    /// Edits a dimension of a Torvevex database: its member list and its hierarchy, with cut, copy and paste
    /// between them, then saves them to the server.
    /// </summary>
    public partial class DimensionEditorForm : Form
    {
        private Connection connection;
        private ITorvevexServices services;
        private string dimensionName;
        /// <summary>
        /// Null means the dimension's main hierarchy; otherwise the alternate hierarchy of that
        /// name is loaded and saved, and the member order is not saved.
        /// </summary>
        private string hierarchyName;
        /// <summary>
        /// Shared by both views, so a cut or copy in one view can be pasted into either view.
        /// </summary>
        private Clipboard clipboard = new Clipboard();

        public DimensionEditorForm(Connection connection, string dimension, string hierarchy)
        {
            InitializeComponent();

            this.connection = connection;
            this.dimensionName = dimension;
            this.hierarchyName = hierarchy;
            services = new TorvevexServices(connection.Url);

            Text = "Dimension Editor - " + connection.Name + " (" + connection.Database + ")";
        }

        private void OnLoad(object sender, EventArgs e)
        {
            // On a failed login the form closes from inside its own Load handler and no dimensions
            // are read.
            if (!Login.Connect(connection, services, "DimensionEditor"))
            {
                MessageBox.Show("Could not log in to " + connection.Database + ".", Text);
                Close();
                return;
            }

            foreach (Dimension dimension in services.GetDimensions(connection.Database))
            {
                dimensionComboBox.Items.Add(dimension.Name);
            }

            // IndexOf gives -1 for a name not in the list, which Math.Max below turns into the
            // first dimension; e.g. an unknown name selects index 0.
            int index = dimensionName == null ? 0 : dimensionComboBox.Items.IndexOf(dimensionName);
            // Setting SelectedIndex raises OnSelectDimension, which does the actual loading; with
            // no dimensions nothing is selected and both views stay empty.
            if (dimensionComboBox.Items.Count > 0)
                dimensionComboBox.SelectedIndex = Math.Max(index, 0);
        }

        private void OnSelectDimension(object sender, EventArgs e)
        {
            dimensionName = (string)dimensionComboBox.SelectedItem;
            // A fresh clipboard drops anything cut or copied from the previous dimension, so it
            // cannot be pasted into this one.
            clipboard = new Clipboard();

            memberListView.Items.Clear();
            // the order that Save writes (OrderedMembers)
            foreach (Member member in services.GetMembers(connection.Database, dimensionName))
            {
                // The Member rides in Tag; paste and save read it back from there rather than from
                // the item text.
                memberListView.Items.Add(new ListViewItem(member.Name) { Tag = member });
            }

            Members hierarchy = hierarchyName == null
                ? services.GetDimensionHierarchy(connection.Database, dimensionName)
                : services.GetAlternateDimensionHierarchy(connection.Database, dimensionName, hierarchyName);

            // each entry is a member under its parent, parents before their children
            Dictionary<string, Node> nodes = new Dictionary<string, Node>();
            hierarchyTree.Nodes.Clear();
            foreach (Member member in hierarchy)
            {
                Node node = new Node(member.Name) { Tag = member };
                Node parent;
                // A member with no parent, or whose parent has not appeared yet, becomes a root.
                if (!string.IsNullOrEmpty(member.Parent) && nodes.TryGetValue(member.Parent, out parent))
                    parent.Nodes.Add(node);
                else
                    hierarchyTree.Nodes.Add(node);
                // A later member with the same name replaces the earlier entry, so children listed
                // after it attach to the newer node.
                nodes[member.Name] = node;
            }
            hierarchyTree.ExpandAll();
        }

        #region Member list

        private List<Member> SelectedMembers()
        {
            // Returns the Members in selection order; an empty selection gives an empty list.
            return memberListView.SelectedItems.Cast<ListViewItem>().Select(x => (Member)x.Tag).ToList();
        }

        private void OnMemberListCut(object sender, EventArgs e)
        {
            clipboard.Cut(SelectedMembers());
        }

        private void OnMemberListCopy(object sender, EventArgs e)
        {
            clipboard.Copy(SelectedMembers());
        }

        private void OnMemberListPaste(object sender, EventArgs e)
        {
            string errorMsg;
            if (!clipboard.canPaste(Clipboard.Location.MEMBERLIST, out errorMsg))
            {
                MessageBox.Show(errorMsg, Text);
                return;
            }

            // members cut from the list move in front of the selected member (or to the end)
            int index = memberListView.SelectedIndices.Count > 0 ? memberListView.SelectedIndices[0] : memberListView.Items.Count;
            // The clipboard's InRange test picks the items that move; they keep their current
            // relative order.
            List<ListViewItem> moved = memberListView.Items.Cast<ListViewItem>().Where(clipboard.InRange).ToList();
            foreach (ListViewItem item in moved)
            {
                // Index is read after the earlier removals, so each moved item above the target
                // lowers it by one. Example: moving items 1 and 3 in front of item 4, item 1
                // lowers the index to 3, item 3 (now at 2) lowers it to 2, and both are inserted
                // at 2 and 3, just before the old item 4.
                if (item.Index < index)
                    index--;
                memberListView.Items.Remove(item);
            }
            foreach (ListViewItem item in moved)
            {
                memberListView.Items.Insert(index++, item);
            }

            clipboard.Pasted(Clipboard.Location.MEMBERLIST);
        }

        #endregion

        #region Hierarchy

        private Node[] SelectedNodes()
        {
            // The tree is treated as a single selection; no selection gives an empty array.
            return hierarchyTree.SelectedNode == null ? new Node[0] : new Node[] { hierarchyTree.SelectedNode };
        }

        private void OnHierarchyCut(object sender, EventArgs e)
        {
            clipboard.Cut(SelectedNodes());
        }

        private void OnHierarchyCopy(object sender, EventArgs e)
        {
            clipboard.Copy(SelectedNodes());
        }

        private void OnHierarchyPaste(object sender, EventArgs e)
        {
            string errorMsg;
            if (!clipboard.canPaste(Clipboard.Location.HIERARCHY, out errorMsg))
            {
                MessageBox.Show(errorMsg, Text);
                return;
            }

            // pasted members and nodes become children of the selected node (or roots)
            Node parent = hierarchyTree.SelectedNode;
            TreeNodeCollection children = parent == null ? hierarchyTree.Nodes : parent.Nodes;
            // Members from the list arrive as Items and become new childless nodes; the list
            // itself is left unchanged.
            if (clipboard.Items != null)
            {
                foreach (Member member in clipboard.Items)
                    children.Add(new Node(member.Name) { Tag = member });
            }
            if (clipboard.Nodes != null)
            {
                foreach (Node node in clipboard.Nodes)
                {
                    // A cut moves the existing node with its whole subtree; a copy adds an
                    // independent deep copy.
                    if (clipboard.Action == Clipboard.Operation.CUT)
                    {
                        // a node does not move under itself or its own descendants
                        Node above = parent;
                        // Walk up from the target parent; reaching the cut node means the target
                        // lies inside its subtree. Example: cutting A and pasting onto its child B
                        // climbs from B to A and skips A.
                        while (above != null && above != node)
                            above = above.Parent;
                        if (above == node)
                            continue;
                        node.Remove();
                        children.Add(node);
                    }
                    else
                    {
                        children.Add(CopyNode(node));
                    }
                }
            }
            // Expanding the target shows the pasted children.
            if (parent != null)
                parent.Expand();

            clipboard.Pasted(Clipboard.Location.HIERARCHY);
        }

        private static Node CopyNode(Node node)
        {
            // The copy shares the original's Member in Tag, so both nodes refer to the same member
            // object.
            Node copy = new Node(node.Text) { Tag = node.Tag };
            foreach (Node child in node.Nodes)
                copy.Nodes.Add(CopyNode(child));
            return copy;
        }

        #endregion

        private void OnSave(object sender, EventArgs e)
        {
            List<Member> hierarchy = new List<Member>();
            // Starts at the roots, which have no parent name.
            AddHierarchy(hierarchyTree.Nodes, null, hierarchy);

            bool saved;
            // The main hierarchy also saves the member order from the list; an alternate hierarchy
            // sends only its tree.
            if (hierarchyName == null)
            {
                // The list order as currently shown, including any pastes.
                List<Member> orderedMembers = memberListView.Items.Cast<ListViewItem>().Select(x => (Member)x.Tag).ToList();
                saved = services.SaveDimension(connection.Database, dimensionName, new SaveDimensionRequest { OrderedMembers = orderedMembers, Hierarchy = hierarchy });
            }
            else
            {
                saved = services.SaveHierarchy(connection.Database, dimensionName, new SaveHierarchyRequest { Name = hierarchyName, Hierarchy = hierarchy });
            }

            MessageBox.Show(saved ? dimensionName + " has been saved." : dimensionName + " could not be saved.", Text);
        }

        // The hierarchy as the server takes it: each member under its parent, parents before their children.
        private static void AddHierarchy(TreeNodeCollection nodes, string parent, List<Member> hierarchy)
        {
            foreach (Node node in nodes)
            {
                Member member = (Member)node.Tag;
                // The new Member keeps ID, Name, Weight and Type but takes its parent from the
                // node's place in the tree, so moves in the tree change the saved Parent.
                // Recursing right after adding the node lists parents before their children.
                hierarchy.Add(new Member(member.ID, member.Name, parent, member.Weight) { Type = member.Type });
                AddHierarchy(node.Nodes, member.Name, hierarchy);
            }
        }
    }
}
