// Stand-in for VSTO's Microsoft.Office.Tools.Ribbon.RibbonCollectionBase and RibbonReadOnlyCollection: the add-in's
// Globals.Ribbons, which finds the ribbons made with its factory by their type.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Microsoft.Office.Tools.Ribbon
{
    public interface RibbonReadOnlyCollection
    {
        IRibbonExtension GetRibbon(Type customRibbonType);

        IList<IRibbonExtension> GetRibbonContextCollection(object contextWindow, Type customRibbonType);
    }

    public class RibbonCollectionBase
    {
        private readonly RibbonFactory _factory;

        protected RibbonCollectionBase(RibbonFactory factory)
        {
            _factory = factory;
        }

        protected T GetRibbon<T>()
        {
            return (T)GetRibbon(typeof(T));
        }

        protected IRibbonExtension GetRibbon(Type customRibbonType)
        {
            return _factory.Ribbons.FirstOrDefault(r => customRibbonType.IsInstanceOfType(r));
        }

        /// <summary>The ribbons of the type shown in a window; the host shows the same ribbons in every window.</summary>
        protected IList<IRibbonExtension> GetRibbonContextCollection(object contextWindow, Type customRibbonType)
        {
            return _factory.Ribbons.Where(r => customRibbonType.IsInstanceOfType(r)).Cast<IRibbonExtension>().ToList();
        }
    }
}
