namespace PowerExcel {
    partial class Ribbon {
        internal Microsoft.Office.Tools.Ribbon.RibbonButton btnNew;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton SliceOpen;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton btnSave;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton RefreshConnection;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton btnShowSidebar;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton btnFind;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton btnOptions;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton DRDC;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton btnEdit;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton btnConnectionsOptions;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton ClearCache;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton btnInsert;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton NewCube;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton btnInsertCube;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton btnSelectorCube;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton EditDimension;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton btnInsertDimension;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton btnSelectorDimension;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton btnInsertMembers;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton btnSelectorMember;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton btnInsertOnRows;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton btnInsertOnColumns;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton ChangePassword;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton CheckUpdate;
    }
}
