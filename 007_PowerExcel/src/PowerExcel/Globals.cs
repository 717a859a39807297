/*
 * Holds the add-in instance and the Excel application factory in static fields that can each be
 * assigned only once. Ribbons builds its collection on first read from the factory's ribbon
 * factory, so Factory must be set before Ribbons is first used.
 */
#pragma warning disable 1591

namespace PowerExcel {
    using System;
    
    
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Tools.Office.ProgrammingModel.dll", "14.0.0.0")]
    internal sealed class Globals {
        
        private Globals() {
        }
        
        private static global::PowerExcel.ThisAddIn _ThisAddIn;
        
        private static global::Microsoft.Office.Tools.Excel.ApplicationFactory _factory;
        
        internal static global::PowerExcel.ThisAddIn ThisAddIn {
            get {
                return _ThisAddIn;
            }
            set {
                // Only the first assignment is stored; any later set throws NotSupportedException,
                // even if the value is null or the same instance.
                if ((_ThisAddIn == null)) {
                    _ThisAddIn = value;
                }
                else {
                    throw new System.NotSupportedException();
                }
            }
        }
        
        internal static global::Microsoft.Office.Tools.Excel.ApplicationFactory Factory {
            get {
                return _factory;
            }
            set {
                if ((_factory == null)) {
                    _factory = value;
                }
                else {
                    throw new System.NotSupportedException();
                }
            }
        }
        
        private static ThisRibbonCollection _ThisRibbonCollection;
        
        internal static ThisRibbonCollection Ribbons {
            get {
                if ((_ThisRibbonCollection == null)) {
                    // Created lazily without locking, and reading Factory here gives a
                    // NullReferenceException if the factory was never assigned.
                    _ThisRibbonCollection = new ThisRibbonCollection(Factory.GetRibbonFactory());
                }
                return _ThisRibbonCollection;
            }
        }
    }
}
#pragma warning restore 1591
