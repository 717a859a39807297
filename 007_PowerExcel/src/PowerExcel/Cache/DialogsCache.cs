using System.Collections.Generic;

namespace PowerExcel.Cache
{
    /// <summary>
    /// Remembers the choices made in the dialogs while Excel runs: the last connection of the Insert and Selector forms
    /// and the members last selected on each dimension.
    /// </summary>
    public class DialogsCache : IDialogsCache
    {
        private string _lastSelectedInsertFormDatabase;
        private Dictionary<string, List<string>> _selectedSubsetMembers = new Dictionary<string, List<string>>();

        public string GetLastSelectedInsertFormDatabase()
        {
            return _lastSelectedInsertFormDatabase;
        }

        public void SetLastSelectedInsertFormDatabase(string database)
        {
            _lastSelectedInsertFormDatabase = database;
        }

        public List<string> GetSelectedSubsetMembersOnDimension(string dimension)
        {
            List<string> members;
            return _selectedSubsetMembers.TryGetValue(dimension, out members) ? members : null;
        }

        public void SetSelectedSubsetMembersOnDimension(string dimension, List<string> members)
        {
            _selectedSubsetMembers[dimension] = members;
        }
    }
}
