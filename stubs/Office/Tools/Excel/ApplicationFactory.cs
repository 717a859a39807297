// Stand-in for VSTO's Microsoft.Office.Tools.Excel.ApplicationFactory: what the Excel host gives an add-in to make its
// ribbons, task panes and smart tags. It keeps the task pane collections it made, for the host to show.
using System;
using System.Collections.Generic;
using Microsoft.Office.Tools.Ribbon;
using Microsoft.VisualStudio.Tools.Applications.Runtime;

namespace Microsoft.Office.Tools.Excel
{
    public class ApplicationFactory
    {
        private readonly RibbonFactory _ribbonFactory = new RibbonFactory();
        private readonly Func<object> _activeWindow;

        /// <param name="activeWindow">gives the host's active window, to which a new task pane belongs</param>
        public ApplicationFactory(Func<object> activeWindow)
        {
            _activeWindow = activeWindow;
        }

        public IList<CustomTaskPaneCollection> CustomTaskPaneCollections { get; } = new List<CustomTaskPaneCollection>();

        public RibbonFactory GetRibbonFactory()
        {
            return _ribbonFactory;
        }

        public CustomTaskPaneCollection CreateCustomTaskPaneCollection(IServiceProvider serviceProvider, IHostItemProvider hostItemProvider, string primaryCookie, string identifier, object containerComponent)
        {
            var panes = new CustomTaskPaneCollection(_activeWindow);
            CustomTaskPaneCollections.Add(panes);
            return panes;
        }

        public SmartTagCollection CreateSmartTagCollection(IServiceProvider serviceProvider, IHostItemProvider hostItemProvider, string primaryCookie, string identifier, object containerComponent)
        {
            return new SmartTagCollection();
        }
    }
}
