/*
 * Backs a virtual-mode ListView of custom calculations for one edge dimension.
 * initializeCalculations reads the saved calculations, keeps those for the dimension's name, wraps
 * each as a calculation Subset and sizes the list to them. List indices map straight into
 * _calculations, which RetrieveVirtualItem, SelectedSubsets, SearchVirtualItem and
 * DeleteCalculation read, so initializeCalculations must run before any of them. NewCalculation
 * and DeleteCalculation change the saved configuration, save it, then rebuild the list.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using LorlaTra.Models;
using PowerExcel.Dialogs.Slice;

namespace PowerExcel.Utilities
{
    public class CalculationHelper
    {
        Connection _connection;
        string _cube;
        EdgeDimension _edgeDimension;
        ListView _listview;
        Subsets _calculations;

        public CalculationHelper(ListView listview, Connection connection, string cube, EdgeDimension edge)
        {
            _listview = listview;
            _connection = connection;
            _cube = cube;
            _edgeDimension = edge;
        }

        public void initializeCalculations()
        {
            _calculations = new Subsets();

            foreach (CustomCalculation calculation in new ConfigurationSettings().Configuration.Calculations)
            {
                // Uses the case-sensitive string equality operator on the dimension name.
                if (calculation.Dimension == _edgeDimension.Name)
                {
                    Subset custom = new Subset();
                    custom.Type = Subset.SUBSETTYPE.CALCULATION;
                    custom.Expression = calculation.Expression;
                    custom.IsCustom = true;
                    _calculations.Add(custom);
                }
            }
            // Setting VirtualListSize makes the ListView ask for items 0 to Count-1 through
            // RetrieveVirtualItem.
            _listview.VirtualListSize = _calculations.Count;
            ListHelper.ResetListContentView(_listview);
        }

        public Subsets SelectedSubsets()
        {
            Subsets subsets = new Subsets();
            // In virtual mode the selected indices are positions in _calculations, so they stay
            // valid only until the list is rebuilt.
            foreach (int index in _listview.SelectedIndices)
            {
                subsets.Add(_calculations[index]);
            }
            return subsets;
        }

        public ListViewItem RetrieveVirtualItem(int index)
        {
            Subset subset = _calculations[index];
            return new ListViewItem(subset.Expression)
            {
                ImageIndex = (int)Subset.SUBSETTYPE.CALCULATION,
                Tag = subset
            };
        }

        /// <summary>
        /// Searches from startIndex to the end, then wraps to the start; returns -1 if nothing
        /// matches. Names are lowercased but the pattern is not, so a pattern containing uppercase
        /// letters never matches. Example: three items, startIndex 2, only item 0 matches: the
        /// first search gives -1, the second gives 0.
        /// </summary>
        public int SearchVirtualItem(string pattern, int startIndex)
        {
            var match = _calculations.FindIndex(startIndex, x => x.Name.ToLower().Contains(pattern));

            // Try from beginning if no match found
            if (match == -1)
            {
                match = _calculations.FindIndex(x => x.Name.ToLower().Contains(pattern));
            }

            return match;
        }

        public void NewCalculation()
        {
            CustomCalculationForm calculationForm = new CustomCalculationForm(_connection, _cube, _edgeDimension);
            // Only OK saves anything; a cancelled dialog leaves the configuration as it was.
            if (calculationForm.ShowDialog() == DialogResult.OK)
            {
                ConfigurationSettings settings = new ConfigurationSettings();
                settings.Configuration.Calculations.Add(new CustomCalculation(_edgeDimension.Name, calculationForm.Expression));
                settings.SaveConfigurationSettings();
                initializeCalculations();
            }
        }

        public void DeleteCalculation()
        {
            ConfigurationSettings settings = new ConfigurationSettings();
            CustomCalculations calculations = settings.Configuration.Calculations;
            bool remove = false;

            foreach (int index in _listview.SelectedIndices)
            {
                var selectedSubset = _calculations[index];

                // Removes the first saved entry whose dimension matches ignoring case and whose
                // expression is identical, so each selected row removes at most one duplicate.
                var calculation = calculations.Find(x => x.Dimension.Equals(_edgeDimension.Name, StringComparison.OrdinalIgnoreCase)
                    && x.Expression == selectedSubset.Expression);

                if (calculation != null)
                {
                    calculations.Remove(calculation);
                    remove = true;
                }
            }

            // Saves and reloads only when at least one entry was removed.
            if (remove)
            {
                settings.SaveConfigurationSettings();
                initializeCalculations();
            }
        }
    }
}
