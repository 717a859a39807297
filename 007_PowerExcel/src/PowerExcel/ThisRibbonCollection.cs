/*
 * Exposes the add-in's ribbons through a typed property and a read-only collection interface.
 * Every member forwards to the base ribbon collection, which is built from the factory passed to
 * the constructor.
 */
namespace PowerExcel
{
    #region ThisRibbonCollection
    
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Tools.Office.ProgrammingModel.dll", "14.0.0.0")]
    internal sealed class ThisRibbonCollection : Microsoft.Office.Tools.Ribbon.RibbonCollectionBase, Microsoft.Office.Tools.Ribbon.RibbonReadOnlyCollection {
        internal Ribbon Ribbon {
            get {
                // Looks the ribbon up by its type in the base collection.
                return this.GetRibbon<Ribbon>();
            }
        }
        
        internal ThisRibbonCollection(Microsoft.Office.Tools.Ribbon.RibbonFactory factory) : 
                base(factory) {
        }
        
        Microsoft.Office.Tools.Ribbon.IRibbonExtension Microsoft.Office.Tools.Ribbon.RibbonReadOnlyCollection.GetRibbon(System.Type customRibbonType) {
            // Resolves to the inherited public method, not to this explicit interface member, so
            // the call does not recurse.
            return this.GetRibbon(customRibbonType);
        }
        
        System.Collections.Generic.IList<Microsoft.Office.Tools.Ribbon.IRibbonExtension> Microsoft.Office.Tools.Ribbon.RibbonReadOnlyCollection.GetRibbonContextCollection(object contextWindow, System.Type customRibbonType) {
            return this.GetRibbonContextCollection(contextWindow, customRibbonType);
        }
    }
    
    #endregion
}
