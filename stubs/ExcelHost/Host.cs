// Stand-in for Excel loading the PowerExcel add-in: what Excel and the VSTO runtime do at start, and nothing more.
// Tests start the add-in through Host.Start() too, so that they go through the same start as the program.
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Office.Core;
using Microsoft.Office.Tools;
using Microsoft.Office.Tools.Excel;
using Microsoft.Office.Tools.Ribbon;
using Microsoft.VisualStudio.Tools.Applications.Runtime;
using PowerExcel;
using Excel = Microsoft.Office.Interop.Excel;

namespace ExcelHost
{
    public sealed class Host : IServiceProvider, IHostItemProvider
    {
        private static Host _started;

        private Host()
        {
        }

        /// <summary>The in-memory Excel the add-in runs in.</summary>
        public Excel.ExcelApplication Application { get; private set; }

        /// <summary>The VSTO add-in (ThisAddIn), started.</summary>
        public ThisAddIn AddIn { get; private set; }

        /// <summary>The worksheet functions' automation add-in, connected.</summary>
        public ExcelFunctions Functions { get; private set; }

        /// <summary>The factory the add-in got; it holds the add-in's task panes and ribbons.</summary>
        public ApplicationFactory Factory { get; private set; }

        public IList<RibbonBase> Ribbons
        {
            get { return Factory.GetRibbonFactory().Ribbons; }
        }

        public IEnumerable<CustomTaskPane> TaskPanes
        {
            get { return Factory.CustomTaskPaneCollections.SelectMany(panes => panes); }
        }

        /// <summary>
        /// Starts Excel with one workbook and loads PowerExcel into it. An add-in is loaded once per process
        /// (its Globals are set once), so later calls return the host already started.
        /// </summary>
        public static Host Start()
        {
            if (_started != null) return _started;
            var host = new Host();
            host.Application = new Excel.ExcelApplication();
            host.Application.Workbooks.Add(Type.Missing);

            // The VSTO add-in, as the VSTO runtime loads it.
            host.Factory = new ApplicationFactory(() => host.Application.ActiveWorkbook);
            host.AddIn = (ThisAddIn)AddInRuntime.CreateAddIn(typeof(ThisAddIn).Assembly, host.Factory, host);
            AddInRuntime.Initialize(host.AddIn);
            AddInRuntime.InitializeDataBindings(host.AddIn);
            ((ComAddInList)host.Application.COMAddIns).Add("PowerExcel").Object = AddInRuntime.RequestComAddInAutomationService(host.AddIn);
            AddInRuntime.CreateRibbonObjects(host.AddIn);
            AddInRuntime.FinishInitialization(host.AddIn);

            // The automation add-in of the worksheet functions.
            host.Functions = new ExcelFunctions();
            host.Application.AutomationAddIns.Add(host.Functions);
            Array custom = new object[0];
            host.Functions.OnConnection(host.Application, Extensibility.ext_ConnectMode.ext_cm_Startup, null, ref custom);
            host.Functions.OnStartupComplete(ref custom);
            return _started = host;
        }

        /// <summary>What Excel does when it closes: the add-ins' shutdown.</summary>
        public void Shutdown()
        {
            Array custom = new object[0];
            Functions.OnBeginShutdown(ref custom);
            Functions.OnDisconnection(Extensibility.ext_DisconnectMode.ext_dm_HostShutdown, ref custom);
            AddInRuntime.Shutdown(AddIn);
        }

        object IServiceProvider.GetService(Type serviceType)
        {
            return serviceType == typeof(IHostItemProvider) ? this : null;
        }

        /// <summary>
        /// Ignores both arguments and always gives the Application, where VSTO's provider returns
        /// the host object that the type and cookie name.
        /// </summary>
        object IHostItemProvider.GetHostObject(Type primaryType, string primaryCookie)
        {
            return Application;
        }
    }
}
