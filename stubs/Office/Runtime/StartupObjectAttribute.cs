// Stand-in for the VSTO runtime's Microsoft.VisualStudio.Tools.Applications.Runtime.StartupObjectAttribute:
// marks the class of an add-in assembly that the runtime creates to start the add-in.
using System;

namespace Microsoft.VisualStudio.Tools.Applications.Runtime
{
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class StartupObjectAttribute : Attribute
    {
        public StartupObjectAttribute(int index)
        {
        }
    }
}
