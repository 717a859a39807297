// Stand-in for VSTO's Microsoft.Office.Tools.Ribbon.RibbonBase and IRibbonExtension: a designer ribbon, its tabs.
using System.Collections.Generic;
using System.ComponentModel;

namespace Microsoft.Office.Tools.Ribbon
{
    public interface IRibbonExtension
    {
    }

    public class RibbonBase : Component, IRibbonExtension
    {
        protected RibbonBase(RibbonFactory factory)
        {
            Factory = factory;
            factory.Ribbons.Add(this);
        }

        public RibbonFactory Factory { get; }

        public string Name { get; set; }

        public string RibbonType { get; set; }

        public IList<RibbonTab> Tabs { get; } = new List<RibbonTab>();

        /// <summary>
        /// Empty here, as is ResumeLayout; VSTO suspends and resumes the ribbon's layout logic.
        /// </summary>
        public void SuspendLayout()
        {
        }

        public void ResumeLayout(bool performLayout)
        {
        }
    }
}
