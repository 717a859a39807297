/*
 * Declares storage for dialog choices: the last insert-form database picked and the selected
 * subset members for each dimension.
 */
using System.Collections.Generic;

namespace PowerExcel.Cache
{
    public interface IDialogsCache
    {
        string GetLastSelectedInsertFormDatabase();
        void SetLastSelectedInsertFormDatabase(string database);

        List<string> GetSelectedSubsetMembersOnDimension(string dimension);
        void SetSelectedSubsetMembersOnDimension(string dimension, List<string> members);
    }
}
