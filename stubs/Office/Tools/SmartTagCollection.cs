// Stand-in for VSTO's Microsoft.Office.Tools.SmartTagCollection; the add-in registers no smart tags in it.
using System;

namespace Microsoft.Office.Tools
{
    public class SmartTagCollection : IDisposable
    {
        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }

        public void Dispose()
        {
        }
    }
}
