// Stand-in for the VSTO runtime's Microsoft.VisualStudio.Tools.Applications.Runtime.IHostItemProvider: the host
// application's side, which hands the add-in its host objects (for Excel, the Application).
using System;

namespace Microsoft.VisualStudio.Tools.Applications.Runtime
{
    public interface IHostItemProvider
    {
        object GetHostObject(Type primaryType, string primaryCookie);
    }
}
