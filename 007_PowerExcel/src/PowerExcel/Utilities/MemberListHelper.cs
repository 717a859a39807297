/*
 * Keeps one dimension's members in memory for a virtual-mode ListView. It holds the full list
 * loaded from the server and a filtered view that the ListView reads by index. Filtering, sorting
 * and resetting replace the filtered view and then set VirtualListSize and refresh, so the list
 * size matches the view it reads. initializeMembers must run before the other methods have
 * anything to show. Search and selection both use positions in the filtered view.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using LorlaTra.Models;
using PowerExcel.Model;

namespace PowerExcel.Utilities
{
    public class MemberListHelper
    {
        private Connection _connection;
        private string _cube;
        private EdgeDimension _edgeDimension;
        private ListView _listview;
        /// <summary>
        /// After loading or resetting, _filteredMembers is the same Members object as _allMembers;
        /// filtering and sorting build new lists, so _allMembers keeps server order.
        /// </summary>
        private Members _allMembers = new Members(), _filteredMembers = new Members();
        public MemberListHelper(ListView listview, Connection connection, string cube, EdgeDimension edge)
        {
            _listview = listview;
            _connection = connection;
            _cube = cube;
            _edgeDimension = edge;
        }
        public void initializeMembers()
        {
            if (_connection != null && ConnectionHelper.connectToDatabase(_connection))
            {
                Members resultMembers = null;
                // With no cube the dimension's members are requested; otherwise it fetches the
                // members of that dimension within the cube.
                if (_cube == null)
                {
                    resultMembers = Globals.ThisAddIn.GetOlationServiceURL(_connection.Url).GetDimensionMembers(_connection.Database, _edgeDimension.Name);
                }
                else
                {
                    resultMembers = Globals.ThisAddIn.GetOlationServiceURL(_connection.Url).GetCubeMemberList(_connection.Database, _cube, _edgeDimension.Name);
                }
                // A null or empty result keeps any members loaded earlier, and the current
                // VirtualListSize stays as it was.
                if (resultMembers != null && resultMembers.Count > 0)
                {
                    _allMembers = new Members();
                    foreach (Member mem in resultMembers)
                    {
                        _allMembers.Add(new Member(mem));
                    }
                    _filteredMembers = _allMembers;
                    _listview.VirtualListSize = _filteredMembers.Count;
                }
                ListHelper.ResetListContentView(_listview);
            }
        }
        public void ResetListContentView()
        {
            _listview.AutoResizeColumns(ColumnHeaderAutoResizeStyle.ColumnContent);
            _listview.AutoResizeColumns(ColumnHeaderAutoResizeStyle.HeaderSize);
        }

        public void MemberFilter(ToolStripComboBox filterMembers)
        {
            string filterWords = filterMembers.Text;
            if (!String.IsNullOrEmpty(filterWords))
            {
                _filteredMembers = new Members();
                foreach (var member in _allMembers)
                {
                    // This is a case-insensitive substring match over the full member list, so any
                    // earlier sort order is lost.
                    if (member.Name.ToLowerInvariant().Contains(filterWords.ToLowerInvariant()))
                    {
                        _filteredMembers.Add(member);
                    }
                }
                _listview.VirtualListSize = _filteredMembers.Count;
                // Rebuilds the combo box history with the current filter text first and earlier
                // entries after it, dropping exact duplicates. For example, history "ab", "cd"
                // with filter "cd" gives "cd", "ab".
                List<string> updatedMembers = new List<string>();
                updatedMembers.Add(filterWords);
                foreach (var member in filterMembers.ComboBox.Items)
                {
                    if (!updatedMembers.Contains(member.ToString()))
                    {
                        updatedMembers.Add(member.ToString());
                    }
                }
                filterMembers.ComboBox.Items.Clear();
                foreach (string item in updatedMembers)
                {
                    filterMembers.ComboBox.Items.Add(item);
                }
                filterMembers.SelectedItem = null;
                _listview.Refresh();
            }
            else
            {
                resetMemberListView(filterMembers);
            }
        }
        public void resetMemberListView(ToolStripComboBox filterMembers)
        {
            _filteredMembers = _allMembers;
            filterMembers.SelectedItem = null;
            filterMembers.Text = string.Empty;
            _listview.VirtualListSize = _filteredMembers.Count;
            _listview.Refresh();
        }

        public void SortMembers(ToolStripMenuItem selectedMemberSortItem, ToolStripDropDownButton membertSortButton, ToolStripComboBox filterMembers)
        {
            // The menu item's Tag must be a numeric string naming a SortType value, otherwise
            // int.Parse throws.
            SortType sortType = (SortType)int.Parse((string)selectedMemberSortItem.Tag);
            selectedMemberSortItem.Checked = true;
            // Only the chosen sort item stays checked; every other drop-down item is unchecked,
            // compared by Name.
            foreach (ToolStripMenuItem item in membertSortButton.DropDownItems)
            {
                if (item.Name != selectedMemberSortItem.Name)
                {
                    item.Checked = false;
                }
            }
            // Ordering by name is applied to the current filtered view; the count does not change,
            // so a refresh is enough.
            if (sortType == SortType.Ascending || sortType == SortType.Descending)
            {
                List<Member> sortedMembers = null;
                if (sortType == SortType.Ascending)
                {
                    sortedMembers = _filteredMembers.OrderBy(x => x.Name).ToList<Member>();
                }
                else if (sortType == SortType.Descending)
                {
                    sortedMembers = _filteredMembers.OrderByDescending(x => x.Name).ToList<Member>();
                }

                if (sortedMembers != null)
                {
                    _filteredMembers = new Members();
                    foreach (Member mem in sortedMembers)
                    {
                        _filteredMembers.Add(mem);
                    }
                }
                _listview.Refresh();
            }
            else
            {
                // Any other sort type reapplies the filter. That restores server order for the
                // filtered members, or for the full list if the filter text is empty.
                MemberFilter(filterMembers);
            }
        }

        public ListViewItem RetrieveVirtualItem(int index)
        {
            // The index must fall within the filtered view; the member's Type becomes the image
            // index and the Member itself becomes the Tag.
            var result = _filteredMembers[index];
            return new ListViewItem(result.Name) { ImageIndex = (int)result.Type, Tag = result };
        }

        /// <summary>
        /// Finds the first member whose lower-cased name contains pattern, searching from
        /// startIndex to the end and then from 0, so pattern must be lower case. It returns -1 if
        /// nothing matches. Example: with 10 members, start 7 and the only match at 2, the first
        /// pass finds nothing and the second returns 2.
        /// </summary>
        public int SearchVirtualItem(string pattern, int startIndex)
        {
            int searchResult = _filteredMembers.FindIndex(startIndex, x => x.Name.ToLower().Contains(pattern));
            if (searchResult == -1)
                searchResult = _filteredMembers.FindIndex(x => x.Name.ToLower().Contains(pattern));
            return searchResult;
        }

        public Subset SelectedMemberSubset()
        {
            Members selectedMembers = new Members();
            // Selected indices point into the filtered view, so they must be read before it is
            // filtered or sorted again.
            foreach(var selectedItem in _listview.SelectedIndices)
            {
                selectedMembers.Add(_filteredMembers[(int)selectedItem]);
            }
            return new Subset(_edgeDimension.Name, selectedMembers);
        }
    }
}
