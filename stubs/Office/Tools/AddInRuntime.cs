// Stand-in for the VSTO runtime (VSTOLoader) that Office calls to load an add-in: it creates the assembly's
// startup object and takes it through its lifecycle, one step per call, in the order the host makes them.
using System;
using System.Linq;
using System.Reflection;
using Microsoft.Office.Tools.Excel;
using Microsoft.Office.Tools.Ribbon;
using Microsoft.VisualStudio.Tools.Applications.Runtime;

namespace Microsoft.Office.Tools
{
    public static class AddInRuntime
    {
        /// <summary>Creates the class marked [StartupObject] in the add-in assembly, with its (factory, serviceProvider) constructor.</summary>
        public static AddInBase CreateAddIn(Assembly addInAssembly, ApplicationFactory factory, IServiceProvider serviceProvider)
        {
            Type startup = addInAssembly.GetTypes().First(t => t.IsDefined(typeof(StartupObjectAttribute), false));
            return (AddInBase)Activator.CreateInstance(startup, factory, serviceProvider);
        }

        public static void Initialize(AddInBase addIn)
        {
            addIn.Initialize();
        }

        public static void InitializeDataBindings(AddInBase addIn)
        {
            addIn.InitializeDataBindings();
        }

        public static object RequestComAddInAutomationService(AddInBase addIn)
        {
            return addIn.RequestComAddInAutomationService();
        }

        public static IRibbonExtension[] CreateRibbonObjects(AddInBase addIn)
        {
            return addIn.CreateRibbonObjects();
        }

        public static void FinishInitialization(AddInBase addIn)
        {
            addIn.FinishInitialization();
        }

        public static void Shutdown(AddInBase addIn)
        {
            addIn.OnShutdown();
        }
    }
}
