// Stand-in for Office core's COM add-in list (Microsoft.Office.Core.COMAddIns and COMAddIn of office.dll):
// the add-ins that Office has loaded, each with the automation object that it publishes.
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;

namespace Microsoft.Office.Core
{
    [ComImport, Guid("000C0339-0000-0000-C000-000000000046")]
    public interface COMAddIns
    {
        COMAddIn Item(ref object Index);
    }

    [ComImport, Guid("000C033A-0000-0000-C000-000000000046")]
    public interface COMAddIn
    {
        string ProgId { get; }
        dynamic Object { get; set; }
    }

    /// <summary>The Application's COMAddIns: one entry per loaded add-in, found by its ProgId.</summary>
    public class ComAddInList : COMAddIns
    {
        private readonly List<ComAddInEntry> _addIns = new List<ComAddInEntry>();

        public COMAddIn Add(string progId)
        {
            var addIn = new ComAddInEntry(progId);
            _addIns.Add(addIn);
            return addIn;
        }

        public COMAddIn Item(ref object Index)
        {
            string progId = (string)Index;
            return _addIns.First(a => a.ProgId == progId);
        }
    }

    public class ComAddInEntry : COMAddIn
    {
        public ComAddInEntry(string progId)
        {
            ProgId = progId;
        }

        public string ProgId { get; }

        public dynamic Object { get; set; }
    }
}
