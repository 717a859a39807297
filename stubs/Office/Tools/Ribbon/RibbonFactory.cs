// Stand-in for VSTO's Microsoft.Office.Tools.Ribbon.RibbonFactory: makes the ribbon controls and keeps the ribbons
// made with it, which the host shows and RibbonCollectionBase finds.
using System.Collections.Generic;

namespace Microsoft.Office.Tools.Ribbon
{
    public class RibbonFactory
    {
        public IList<RibbonBase> Ribbons { get; } = new List<RibbonBase>();

        public RibbonTab CreateRibbonTab()
        {
            return new RibbonTab();
        }

        public RibbonGroup CreateRibbonGroup()
        {
            return new RibbonGroup();
        }

        public RibbonButton CreateRibbonButton()
        {
            return new RibbonButton();
        }
    }
}
