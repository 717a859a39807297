// Stand-in for VSTO's Microsoft.Office.Tools.AddInBase (Microsoft.Office.Tools.Common): the base of an add-in's
// ThisAddIn, with the lifecycle that the host drives through AddInRuntime.
using System;
using System.ComponentModel;
using System.Linq;
using Microsoft.Office.Tools.Excel;
using Microsoft.Office.Tools.Ribbon;
using Microsoft.VisualStudio.Tools.Applications.Runtime;

namespace Microsoft.Office.Tools
{
    public class AddInBase : Component
    {
        private readonly IServiceProvider _serviceProvider;

        protected AddInBase(ApplicationFactory factory, IServiceProvider serviceProvider, string primaryCookie, string identifier)
        {
            _serviceProvider = serviceProvider;
        }

        public event EventHandler Startup;

        public event EventHandler Shutdown;

        /// <summary>The document's data cache; the host has none to give (null) unless its service provider offers one.</summary>
        protected ICachedDataProvider DataHost
        {
            get { return (ICachedDataProvider)_serviceProvider.GetService(typeof(ICachedDataProvider)); }
        }

        protected T GetHostItem<T>(Type primaryType, string primaryCookie) where T : class
        {
            var provider = (IHostItemProvider)_serviceProvider.GetService(typeof(IHostItemProvider));
            return (T)provider.GetHostObject(primaryType, primaryCookie);
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }

        protected internal virtual void Initialize()
        {
        }

        protected internal virtual void InitializeDataBindings()
        {
        }

        protected internal virtual object RequestComAddInAutomationService()
        {
            return null;
        }

        /// <summary>One object of each Ribbon class of the add-in's assembly, as VSTO creates them.</summary>
        protected internal virtual IRibbonExtension[] CreateRibbonObjects()
        {
            return GetType().Assembly.GetTypes()
                .Where(t => typeof(RibbonBase).IsAssignableFrom(t) && !t.IsAbstract)
                .Select(t => (IRibbonExtension)Activator.CreateInstance(t))
                .ToArray();
        }

        protected internal virtual void FinishInitialization()
        {
            OnStartup();
        }

        protected void OnStartup()
        {
            Startup?.Invoke(this, EventArgs.Empty);
        }

        protected internal virtual void OnShutdown()
        {
            Shutdown?.Invoke(this, EventArgs.Empty);
        }
    }
}
