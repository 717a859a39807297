/*
 * Lists one dimension's subsets in a virtual-mode ListView: subsets from the server first, then
 * custom subsets stored in the configuration for that dimension. Adding or deleting a custom
 * subset edits the configuration, saves it, and calls initializeSubsets again, which rebuilds the
 * list and its size. Items, search and selection all use positions in that combined list. The list
 * stays null until initializeSubsets has run with a working connection.
 */
using System;
using System.Windows.Forms;
using LorlaTra.Models;
using PowerExcel.Dialogs.Slice;
using System.Collections.Generic;

namespace PowerExcel.Utilities
{
    public class SubsetHelper
    {
        private Connection _connection;
        private string _cube;
        private EdgeDimension _edgeDimension;
        private ListView _listview;
        private Subsets _subsets;
        public SubsetHelper(ListView listview, Connection connection, string cube, EdgeDimension edge)
        {
            _listview = listview;
            _connection = connection;
            _cube = cube;
            _edgeDimension = edge;
        }
        public void initializeSubsets()
        {
            if (_connection != null && ConnectionHelper.connectToDatabase(_connection))
            {
                Subsets resultSubsets = null;
                // With no cube the dimension's subsets are requested; otherwise it fetches that
                // dimension's subsets within the cube.
                if (_cube == null)
                {
                    resultSubsets = Globals.ThisAddIn.GetOlationServiceURL(_connection.Url).GetSubsets(_connection.Database, _edgeDimension.Name);
                }
                else
                {
                    resultSubsets = Globals.ThisAddIn.GetOlationServiceURL(_connection.Url).GetCubeSubsets(_connection.Database, _cube, _edgeDimension.Name);
                }
                if (resultSubsets != null && resultSubsets.Count > 0)
                {  // Server subsets
                    // A new list is built in both branches, so the custom subsets appended below
                    // never go into the server's result.
                    _subsets = new Subsets();
                    _subsets.AddRange(resultSubsets);
                }
                else
                {
                    _subsets = new Subsets();
                }

                // Custom entries match the dimension name exactly here. They go after all server
                // subsets and are marked IsCustom, which sets their icon and allows deletion.
                foreach (CustomSubset cSubset in new ConfigurationSettings().Configuration.Subsets)
                {
                    if (cSubset.Dimension == _edgeDimension.Name)
                    {
                        Subset subset = new Subset();
                        subset.Type = cSubset.Type;
                        subset.Expression = cSubset.Expression;
                        subset.Function = cSubset.Function;
                        subset.FunctionMember = cSubset.Member;
                        subset.IsCustom = true;
                        _subsets.Add(subset);
                    }
                }
                _listview.VirtualListSize = _subsets.Count;
                ListHelper.ResetListContentView(_listview);
            }
        }
        public ListViewItem RetrieveVirtualItem(int index)
        {
            var result = _subsets[index];
            // The icon index depends only on IsCustom.
            return new ListViewItem(result.ToDisplayName(false, false)) { ImageIndex = (result.IsCustom) ? (int)ListItemType.CustomSubset : (int)ListItemType.Subset, Tag = result };
        }
        public int SearchVirtualItem(string pattern, int startIndex)
        {
            // Searches lower-cased display names from startIndex to the end and then from 0, and
            // returns -1 when nothing matches; pattern must be lower case.
            int searchResult = _subsets.FindIndex(startIndex, x => x.ToDisplayName(false, false).ToLower().Contains(pattern));
            if (searchResult == -1)
                searchResult = _subsets.FindIndex(x => x.ToDisplayName(false, false).ToLower().Contains(pattern));
            return searchResult;
        }
        public Subsets SelectedSubsets()
        {
            Subsets selectedSubsets = new Subsets();
            foreach (var selectedItem in _listview.SelectedIndices)
            {
                selectedSubsets.Add(_subsets[(int)selectedItem]);
            }
            return selectedSubsets;
        }
        public void DeleteCustomSubset()
        {
            ConfigurationSettings config = new ConfigurationSettings();
            CustomSubsets cSubsets = config.Configuration.Subsets;
            bool updatedSubset = false;
            // Server subsets in the selection are skipped. Each custom one removes the first
            // stored entry with the same dimension (ignoring case), type, expression, function and
            // member.
            foreach (var selectedItem in _listview.SelectedIndices)
            {
                Subset selectedSubset = _subsets[(int)selectedItem];
                if (selectedSubset.IsCustom)
                {
                    var customSubset = cSubsets.Find(x => (x.Dimension.Equals(_edgeDimension.Name, StringComparison.OrdinalIgnoreCase) &&
                                                     x.Type == selectedSubset.Type && x.Expression == selectedSubset.Expression &&
                                                     x.Function == selectedSubset.Function && x.Member == selectedSubset.FunctionMember));
                    if (customSubset != null)
                    {
                        cSubsets.Remove(customSubset);
                        updatedSubset = true;
                    }
                }
            }
            // Saving and reloading happen only when at least one entry was removed, and reloading
            // resets the list size.
            if (updatedSubset)
            {
                config.SaveConfigurationSettings();
                initializeSubsets();
            }
        }
        public void AddExpressionSubset(Subset.SUBSETTYPE type)
        {
            // The form's first argument is true only for the REGEX type.
            CustomSubsetForm customSubset = new CustomSubsetForm(type == Subset.SUBSETTYPE.REGEX, _edgeDimension.Name);
            if (customSubset.ShowDialog() == DialogResult.OK)
            {
                ConfigurationSettings config = new ConfigurationSettings();
                // Expression subsets are stored with no MDX function and an empty member.
                config.Configuration.Subsets.Add(new CustomSubset(_edgeDimension.Name, type, customSubset.ExpressionValue, Subset.MDXFUNCTION.NOFUNCTION, string.Empty));
                config.SaveConfigurationSettings();
                initializeSubsets();
            }
            // The form is disposed whether or not the user confirmed.
            customSubset.Dispose();
        }

        public void AddMdxSubset()
        {
            CustomMDXSubsetForm customMdxSubset = new CustomMDXSubsetForm(_edgeDimension.Name);
            if (customMdxSubset.ShowDialog() == DialogResult.OK)
            {
                ConfigurationSettings config = new ConfigurationSettings();
                // MDX subsets are stored with an empty expression plus the chosen function and
                // member.
                config.Configuration.Subsets.Add(new CustomSubset(_edgeDimension.Name, Subset.SUBSETTYPE.MDXFUNCTION, string.Empty, customMdxSubset.Function, customMdxSubset.FunctionMember));
                config.SaveConfigurationSettings();
                initializeSubsets();
            }
            customMdxSubset.Dispose();
        }
    }
}
