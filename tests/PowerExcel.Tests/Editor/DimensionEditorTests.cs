/*
 * Drives the dimension editor form through its menu items against a server fixture and reads the
 * results back as strings. List joins the member list texts, Tree renders the hierarchy
 * recursively as Name(children), and SelectMember leaves exactly the named item selected. The
 * tests cover opening on a saved default connection and saving, each refused paste combination
 * with its message, and the allowed pastes that move or copy members and subtrees. UiDriver
 * answers login forms and collects every message shown.
 */
using System.Linq;
using System.Windows.Forms;
using DevComponents.AdvTree;
using DimensionEditor;
using LorlaTra.Models;
using LorlaTra.Services;
using Xunit;

namespace PowerExcel.Tests.Editor
{
    /// <summary>
    /// Shares the Environment collection because the first test writes connection settings under a
    /// temporary home.
    /// </summary>
    [Collection("Environment")]
    public class DimensionEditorTests
    {
        [Fact]
        public void TheEditorStartsOnTheDefaultConnectionAndSavesAPasteIntoTheHierarchy()
        {
            using (var home = new TempHome())
            using (var server = TorvevexServerFixture.Start())
            using (var ui = new UiDriver())
            {
                // Saving a default connection is what lets OpenEditor, called with no arguments,
                // find the server and database.
                var settings = new ConfigurationSettings();
                settings.upsertUserConnection(new Connection("Acme", "Local", server.Url, "Demo", false) { Default = true });
                settings.SaveConfigurationSettings();
                // The saved connection does not use Windows authentication, so the editor will ask
                // for a login.
                ui.When<LoginForm>(f => UiDriver.LogIn(f, "bob", "bob123"));

                using (DimensionEditorForm editor = Program.OpenEditor(new string[0]))
                {
                    editor.Show();
                    Assert.Equal("Region", editor.dimensionComboBox.SelectedItem);
                    // Starting state: one root with three children, North, South and East, in that
                    // order in the list as well.
                    Assert.Equal("All Regions North South East", List(editor));
                    Assert.Equal("All Regions(North South East)", Tree(editor.hierarchyTree.Nodes));

                    // East is copied and pasted under North in the hierarchy; then East, still
                    // selected in the list, is cut and pasted in front of North, which moves it to
                    // second place.
                    SelectMember(editor, "East");
                    editor.memberCopyMenuItem.PerformClick();
                    // Nodes[0].Nodes[0] is North, the first child of All Regions.
                    editor.hierarchyTree.SelectedNode = (Node)editor.hierarchyTree.Nodes[0].Nodes[0];
                    editor.hierarchyPasteMenuItem.PerformClick();
                    editor.memberCutMenuItem.PerformClick();
                    SelectMember(editor, "North");
                    editor.memberPasteMenuItem.PerformClick();
                    // The save writes both the new list order and the extra East node under North.
                    editor.saveButton.PerformClick();
                    Assert.EndsWith("Region has been saved.", ui.Messages.Last());
                }

                // opened again (a new editor process starts with an empty cache): the saved member order
                new TorvevexServices(server.Url).ClearMetadataCache();
                using (DimensionEditorForm editor = Program.OpenEditor(new string[0]))
                {
                    editor.Show();
                    Assert.Equal("All Regions East North South", List(editor));
                }

                Members saved = new TorvevexServices(server.Url).GetDimensionHierarchy("Demo", "Region");
                // Each pair is name<parent, and the root's parent is empty. East appears twice,
                // under North from the hierarchy paste and under All Regions. The order is a
                // depth-first walk of the tree.
                Assert.Equal("All Regions<, North<All Regions, East<North, South<All Regions, East<All Regions",
                    string.Join(", ", saved.Select(m => m.Name + "<" + m.Parent)));
            }
        }

        [Fact]
        public void RefusedPastesShowTheClipboardsReasonAndChangeNothing()
        {
            using (var server = TorvevexServerFixture.Start())
            using (var ui = new UiDriver())
            using (var editor = Open(server))
            {
                // Nothing has been cut or copied yet, which gives the first message.
                editor.memberPasteMenuItem.PerformClick();

                SelectMember(editor, "North");
                editor.memberCopyMenuItem.PerformClick();
                // Copying in the list and pasting back into the list is refused.
                editor.memberPasteMenuItem.PerformClick();

                editor.hierarchyTree.SelectedNode = (Node)editor.hierarchyTree.Nodes[0];
                editor.hierarchyCopyMenuItem.PerformClick();
                // Both a hierarchy copy and a hierarchy cut followed by a list paste give the same
                // refusal, hence two identical messages.
                editor.memberPasteMenuItem.PerformClick();
                editor.hierarchyCutMenuItem.PerformClick();
                editor.memberPasteMenuItem.PerformClick();

                editor.memberCutMenuItem.PerformClick();
                // A cut from the list cannot go into the hierarchy, although a copy can.
                editor.hierarchyPasteMenuItem.PerformClick();

                // Assert.Collection checks count and order: exactly five messages, one for each
                // refused paste.
                Assert.Collection(ui.Messages,
                    m => Assert.Contains("There is nothing to paste.", m),
                    m => Assert.Contains("You cannot copy and paste members within the member list.", m),
                    m => Assert.Contains("You cannot paste into the member list from the hierarchy.", m),
                    m => Assert.Contains("You cannot paste into the member list from the hierarchy.", m),
                    m => Assert.Contains("You cannot cut members from the member list and paste into the hierarchy.", m));
                // After all five refusals, neither the list nor the tree has changed.
                Assert.Equal("All Regions North South East", List(editor));
                Assert.Equal("All Regions(North South East)", Tree(editor.hierarchyTree.Nodes));
            }
        }

        [Fact]
        public void AllowedPastesMoveOrCopyMembersAndNodesAndACutPastesOnce()
        {
            using (var server = TorvevexServerFixture.Start())
            using (var ui = new UiDriver())
            using (var editor = Open(server))
            {
                // cut in the list, paste in front of the selected member: a move
                SelectMember(editor, "East");
                editor.memberCutMenuItem.PerformClick();
                SelectMember(editor, "North");
                editor.memberPasteMenuItem.PerformClick();
                Assert.Equal("All Regions East North South", List(editor));
                // The cut was used up by the first paste, so a second paste only reports that
                // there is nothing to paste.
                editor.memberPasteMenuItem.PerformClick();
                Assert.Equal("All Regions East North South", List(editor));
                Assert.Contains("There is nothing to paste.", Assert.Single(ui.Messages));
                // Cleared so that the final Assert.Empty covers only the hierarchy steps that
                // follow.
                ui.Messages.Clear();

                // copy from the list into the hierarchy: a new child of the selected node
                Node regions = (Node)editor.hierarchyTree.Nodes[0];
                SelectMember(editor, "South");
                editor.memberCopyMenuItem.PerformClick();
                editor.hierarchyTree.SelectedNode = (Node)regions.Nodes[0];
                editor.hierarchyPasteMenuItem.PerformClick();
                // South becomes a new child of North, and South also stays where it was under the
                // root.
                Assert.Equal("All Regions(North(South) South East)", Tree(editor.hierarchyTree.Nodes));

                // copy within the hierarchy copies the subtree; cut moves it (here to the top, nothing selected)
                editor.hierarchyCopyMenuItem.PerformClick();
                // Nodes[2] is East, so the copied North(South) subtree goes under it. East, still
                // selected, is then cut and pasted with nothing selected, which makes it a second
                // root after All Regions.
                editor.hierarchyTree.SelectedNode = (Node)regions.Nodes[2];
                editor.hierarchyPasteMenuItem.PerformClick();
                editor.hierarchyCutMenuItem.PerformClick();
                editor.hierarchyTree.SelectedNode = null;
                editor.hierarchyPasteMenuItem.PerformClick();
                Assert.Equal("All Regions(North(South) South) East(North(South))", Tree(editor.hierarchyTree.Nodes));

                // a node cut and pasted under its own child stays where it was
                editor.hierarchyTree.SelectedNode = regions;
                editor.hierarchyCutMenuItem.PerformClick();
                editor.hierarchyTree.SelectedNode = (Node)regions.Nodes[0];
                editor.hierarchyPasteMenuItem.PerformClick();
                Assert.Equal("All Regions(North(South) South) East(North(South))", Tree(editor.hierarchyTree.Nodes));
                Assert.Empty(ui.Messages);
            }
        }

        /// <summary>
        /// Windows authentication is on, so no login form appears; the caller disposes the returned
        /// form.
        /// </summary>
        static DimensionEditorForm Open(TorvevexServerFixture server)
        {
            var editor = new DimensionEditorForm(new Connection("Acme", "Local", server.Url, "Demo", true), "Region", null);
            editor.Show();
            return editor;
        }

        /// <summary>
        /// Every item is visited so any earlier selection is cleared; a name that is not in the
        /// list leaves nothing selected.
        /// </summary>
        static void SelectMember(DimensionEditorForm editor, string name)
        {
            foreach (ListViewItem item in editor.memberListView.Items)
                item.Selected = item.Text == name;
        }

        static string List(DimensionEditorForm editor)
        {
            return string.Join(" ", editor.memberListView.Items.Cast<ListViewItem>().Select(x => x.Text));
        }

        /// <summary>
        /// Leaves get no parentheses. For example, a root with three leaf children renders as "All
        /// Regions(North South East)", and sibling roots are joined by spaces.
        /// </summary>
        static string Tree(TreeNodeCollection nodes)
        {
            return string.Join(" ", nodes.Cast<Node>().Select(n => n.Text + (n.Nodes.Count > 0 ? "(" + Tree(n.Nodes) + ")" : "")));
        }
    }
}
