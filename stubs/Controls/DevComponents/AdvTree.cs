// Stand-in for DevComponents AdvTree (AdvTree and Node), as far as the Dimension Editor uses them:
// a WinForms TreeView whose nodes are Node.
using System.Windows.Forms;

namespace DevComponents.AdvTree
{
    public class Node : TreeNode
    {
        public Node() { }

        public Node(string text) : base(text) { }

        public new Node Parent
        {
            get { return (Node)base.Parent; }
        }

        public bool Expanded
        {
            get { return IsExpanded; }
            set { if (value) Expand(); else Collapse(); }
        }
    }

    public class AdvTree : TreeView
    {
        public new Node SelectedNode
        {
            get { return (Node)base.SelectedNode; }
            set { base.SelectedNode = value; }
        }
    }
}
