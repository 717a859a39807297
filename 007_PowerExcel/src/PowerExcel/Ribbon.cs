/*
 * Builds the add-in's Excel ribbon tab and handles its buttons. InitializeComponent creates six
 * groups, three of them hidden, and connects each button's Click event to one of the handlers
 * below. Most handlers read a new ConfigurationSettings, show a modal dialog, and on OK either
 * save the configuration, write into the active cell or call into Globals.ThisAddIn. Several
 * handlers first check the license. Save and push find the slice under the active cell by scanning
 * the add-in's table address cache, while Open builds a slice builder and renders it through
 * SliceProducer.
 */
using Microsoft.Office.Core;
using Microsoft.Office.Interop.Excel;
using Microsoft.Office.Tools.Ribbon;
using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.Deployment.Application;
using System.Diagnostics;
using System.Linq;
using System.Windows.Forms;
using Licensing;
using LorlaTra.Models;
using Application = Microsoft.Office.Interop.Excel.Application;
using Connections = LorlaTra.Models.Connections;
using PowerExcel.Builder;
using System.IO;
using System.Reflection;
using PowerExcel.Utilities;
using PowerExcel.Model;
using LorlaTra.Services;

namespace PowerExcel {
    public partial class Ribbon : RibbonBase {
        /// <summary>
        /// The leading backslash is trimmed in OnEditHierarchy before Path.Combine, because a
        /// rooted second argument would make Path.Combine drop the install folder.
        /// </summary>
        private const string DIMEDITOR_EXE = "\\DimensionEditor.exe";
        /// <summary>
        /// Disposed in Dispose only when it is non-null.
        /// </summary>
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Tab that holds all six groups; InitializeComponent adds it to the ribbon's Tabs.
        /// </summary>
        internal RibbonTab Olation;
        /// <summary>
        /// group3, group4 and group5 start hidden, so their buttons only appear if something sets
        /// Visible at run time.
        /// </summary>
        internal RibbonGroup group1;
        internal RibbonGroup group2;
        internal RibbonGroup group3;
        internal RibbonGroup group4;
        internal RibbonGroup group5;
        internal RibbonGroup group6;

        /// <summary>
        /// The ribbon factory must be passed to the base constructor before InitializeComponent
        /// runs, because InitializeComponent creates every tab, group and button through Factory.
        /// </summary>
        public Ribbon() : base(Globals.Factory.GetRibbonFactory()) {
            InitializeComponent();
        }

        /// <summary>
        /// Edits the saved connection list. It returns silently when the add-in reports no license.
        /// The dialog receives the current list, and on OK the whole list is replaced.
        /// </summary>
        private void OnEditClick(object sender, RibbonControlEventArgs e) {
            if (Globals.ThisAddIn != null && !Globals.ThisAddIn.IsLicensed(false)) {
                return;
            } else {
                ConfigurationSettings configSettings = new ConfigurationSettings();
                using (var connectionForm = new PowerExcel.Dialogs.Connection.ConnectionForm(configSettings.Configuration.Connections)) {
                    //Show the configuration dialog here...
                    if (connectionForm.ShowDialog() == DialogResult.OK) {
                        // The order matters: the new list is stored, then written to disk, and
                        // only then is the add-in told to update its connections.
                        configSettings.Configuration.Connections = connectionForm.Connections;
                        configSettings.SaveConfigurationSettings();
                        Globals.ThisAddIn.UpdateConnections();
                    }
                }
            }
        }

        /// <summary>
        /// Edits the cache expiry and the caching switch with no license check. Both values are
        /// copied from the form only on OK, then saved together.
        /// </summary>
        private void OnConnectionsOptionsButtonClick(object sender, RibbonControlEventArgs e) {
            ConfigurationSettings configSettings = new ConfigurationSettings();
            Configuration appConfig = configSettings.Configuration;
            using (var connectionForm = new Dialogs.Connection.ConnectionsOptionsForm(appConfig.CacheExpiry)) {
                //Show the configuration dialog here...
                if (connectionForm.ShowDialog() == DialogResult.OK) {
                    appConfig.CacheExpiry = connectionForm.CacheExpiry;
                    appConfig.DisableCaching = connectionForm.CacheDisabled;
                    configSettings.SaveConfigurationSettings();
                }
            }
        }

        /// <summary>
        /// Writes an OLADatabase formula into the active cell. With exactly one connection no
        /// dialog is shown; with several the user picks one; with none, or a null list, nothing
        /// happens. For a connection named Sales the cell gets =OLADatabase("Sales").
        /// </summary>
        private void OnInsertClick(object sender, RibbonControlEventArgs e) {
            if (Globals.ThisAddIn != null && !Globals.ThisAddIn.IsLicensed(false)) {
                return;
            } else {
                Connections connections = new ConfigurationSettings().Configuration.Connections;
                if (connections != null) {
                    if (connections.Count == 1) {
                        //Insert the odb here...
                        Connection conn = connections.First();
                        string formula = string.Format("=OLADatabase(\"{0}\")",
                                            conn.Name);
                        Globals.ThisAddIn.Application.ActiveCell.Value2 = formula;
                        return;
                    } else if (connections.Count > 1) {
                        // If the picker is cancelled the handler falls through and the cell is
                        // left unchanged.
                        using (Dialogs.Connection.InsertConnectionForm icf = new Dialogs.Connection.InsertConnectionForm(connections)) {
                            if (icf.ShowDialog() == DialogResult.OK) {
                                Connection conn = icf.SelectedConnection;
                                string formula = string.Format("=OLADatabase(\"{0}\")",
                                                    conn.Name);
                                Globals.ThisAddIn.Application.ActiveCell.Value2 = formula;
                                return;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Makes sure a workbook is open before opening the slice builder task pane. Without one
        /// there would be no sheet for the pane to work on.
        /// </summary>
        private void OnNewClick(object sender, RibbonControlEventArgs e) {
            if (Globals.ThisAddIn != null && !Globals.ThisAddIn.IsLicensed(false)) {
                return;
            } else {
                //Create a blank worksheet in a new workbook...
                if (Globals.ThisAddIn.Application.Workbooks.Count == 0) {
                    // Passing Missing creates a new workbook with the default number of blank
                    // sheets.
                    Globals.ThisAddIn.Application.Workbooks.Add(System.Type.Missing);
                }

                //Activate the new slice builder...
                Globals.ThisAddIn.NewTaskPane();
            }
        }

        /// <summary>
        /// Runs no license check; the search is handed to the add-in with the function name prefix.
        /// </summary>
        private void OnFindClick(object sender, RibbonControlEventArgs e) {
            //Search for a =OLAPivotTable formula...
            Globals.ThisAddIn.SearchFormula("=OLAPivotTable");
        }

        /// <summary>
        /// Edits the slice options and saves them only on OK; a cancelled dialog leaves the stored
        /// options unchanged.
        /// </summary>
        private void OnSliceOptionsClick(object sender, RibbonControlEventArgs e) {
            ConfigurationSettings configSettings = new ConfigurationSettings();
            Configuration appConfig = configSettings.Configuration;
            using (var sof = new PowerExcel.Dialogs.Slice.SliceOptionsForm(appConfig.SliceOptions)) {
                if (sof.ShowDialog() == DialogResult.OK) {
                    appConfig.SliceOptions = sof.SliceOptions;
                    configSettings.SaveConfigurationSettings();
                }
            }
        }

        /// <summary>
        /// Requires at least one saved connection. The chosen cube name is written into the active
        /// cell as a plain value, not as a formula.
        /// </summary>
        private void OnInsertCubeClick(object sender, RibbonControlEventArgs e) {
            Connections connections = new ConfigurationSettings().Configuration.Connections;
            if (connections != null && connections.Count >= 1) {
                using (Dialogs.Cube.InsertCubeForm icf = new Dialogs.Cube.InsertCubeForm(connections)) {
                    if (icf.ShowDialog() == DialogResult.OK) {
                        Globals.ThisAddIn.Application.ActiveCell.Value2 = icf.SelectedCube;
                    }
                }
            }
        }

        /// <summary>
        /// Puts an in-cell drop-down of cube names on the active cell instead of writing a value.
        /// </summary>
        private void OnInsertCubeSelectorClick(object sender, RibbonControlEventArgs e) {
            Connections connections = new ConfigurationSettings().Configuration.Connections;
            if (connections != null && connections.Count >= 1) {
                using (Dialogs.Cube.SelectorCubeForm icf = new Dialogs.Cube.SelectorCubeForm(connections)) {
                    if (icf.ShowDialog() == DialogResult.OK) {
                        dynamic activeSheet = Globals.ThisAddIn.Application.ActiveSheet;
                        // With both absolute flags set to 0 the address is relative A1 text, so a
                        // cell in column B, row 3 gives "B3" rather than "$B$3".
                        string activeCell = Globals.ThisAddIn.Application.ActiveCell.get_Address(0, 0, XlReferenceStyle.xlA1, Type.Missing, Type.Missing);
                        Globals.ThisAddIn.AddListValidationToCell(activeSheet, activeCell, 
                            icf.Cubes, "Cube", "Select a cube", "Invalid cube", "You must select a valid cube name.");
                    }
                }
            }
        }

        /// <summary>
        /// Same flow as the cube insert: the selected dimension name is written as a plain value
        /// into the active cell.
        /// </summary>
        private void OnInsertDimensionClick(object sender, RibbonControlEventArgs e) {
            Connections connections = new ConfigurationSettings().Configuration.Connections;
            if (connections != null && connections.Count >= 1) {
                using (Dialogs.Dimension.InsertDimensionForm icf = new Dialogs.Dimension.InsertDimensionForm(connections)) {
                    if (icf.ShowDialog() == DialogResult.OK) {
                        Globals.ThisAddIn.Application.ActiveCell.Value2 = icf.SelectedDimension;
                    }
                }
            }
        }

        /// <summary>
        /// Adds list validation with the dimension names from the dialog to the active cell. The
        /// title and error texts are passed as the last four arguments.
        /// </summary>
        private void OnInsertDimensionSelectorClick(object sender, RibbonControlEventArgs e) {
            Connections connections = new ConfigurationSettings().Configuration.Connections;
            if (connections != null && connections.Count >= 1) {
                using (Dialogs.Dimension.SelectorDimensionForm icf = new Dialogs.Dimension.SelectorDimensionForm(connections)) {
                    if (icf.ShowDialog() == DialogResult.OK) {
                        dynamic activeSheet = Globals.ThisAddIn.Application.ActiveSheet;
                        string activeCell = Globals.ThisAddIn.Application.ActiveCell.get_Address(0, 0, XlReferenceStyle.xlA1, Type.Missing, Type.Missing);
                        Globals.ThisAddIn.AddListValidationToCell(activeSheet, activeCell, 
                            icf.Dimensions, "Dimensions", "Select a dimension", "Invalid dimension", "You must select a valid dimension name.");
                    }
                }
            }
        }
        
        /// <summary>
        /// Finds the slice that contains the active cell and opens the save dialog for it. Each
        /// cache entry describes one slice by its table range, its function, database and cube
        /// cells, and its dimension header cells. The entry matches when its key resolves to the
        /// active workbook and sheet and the active cell lies in any of those ranges. Only the
        /// first match is used.
        /// </summary>
        private void OnSaveSliceButtonClick(object sender, RibbonControlEventArgs e) {
            dynamic activeSheet = Globals.ThisAddIn.Application.ActiveSheet;
            Workbook activeWorkbook = ((Worksheet)activeSheet).Parent;
            Range activeCell = Globals.ThisAddIn.Application.ActiveCell;

            bool found = false;

            //Check if the active cell in inside a slice...
            Dictionary<string, ITableAddressCache> dicCache = Globals.ThisAddIn.GetInputCache().GetAllTableAddressCache();
            if (dicCache != null) {
                TableParameters parameters = null;
                // A cell inside a dimension filter header counts as part of the slice, even though
                // it lies outside the table range.
                foreach (KeyValuePair<string, ITableAddressCache> pair in dicCache) {
                    bool forceActiveCell = false;

                    //Check the cells that store the dimension filters
                    foreach (string headerAddress in pair.Value.DimensionHeaderAddresses) {
                        if (Utils.IsCellWithinRange(activeCell, activeSheet.get_Range(headerAddress))) {
                            forceActiveCell = true;
                            break;
                        }
                    }

                    // The four range tests and the header flag are combined with OR, so a click on
                    // the cube name cell is enough to select the slice.
                    bool tableActiveCell = Utils.IsCellWithinRange(activeCell, activeSheet.get_Range(pair.Value.TableRangeAddress)) ||
                                            Utils.IsCellWithinRange(activeCell, activeSheet.get_Range(pair.Value.FunctionAddress)) ||
                                            Utils.IsCellWithinRange(activeCell, activeSheet.get_Range(pair.Value.DatabaseAddress)) ||
                                            Utils.IsCellWithinRange(activeCell, activeSheet.get_Range(pair.Value.CubeAddress)) ||
                                            forceActiveCell;

                    string filename = null;
                    string sheetName = null;
                    string cacheKey = null;
                    // The cache key is split into workbook file name, sheet name and key. Entries
                    // whose key cannot be parsed are skipped.
                    if (Utils.RetrieveFunctionReference(pair.Key, ref filename, ref sheetName, ref cacheKey)) {
                        // The name checks stop a slice with the same addresses on another sheet or
                        // workbook from matching.
                        if (sheetName == activeSheet.Name && filename == activeWorkbook.Name && tableActiveCell) {
                            //Found it...
                            string database = activeSheet.get_Range(pair.Value.DatabaseAddress).Value2;
                            string cube = activeSheet.get_Range(pair.Value.CubeAddress).Value2;
                            parameters = pair.Value.Parameters;
                            using (var sliceForm = new PowerExcel.Dialogs.Slice.SaveSliceForm(database, cube, parameters)) {
                                sliceForm.ShowDialog();
                            }
                            // Set even when the dialog is cancelled, so the "not in a slice"
                            // message is only shown when no entry matched.
                            found = true;
                            break;
                        }
                    }
                }
            }
            if (!found) {
                MessageBox.Show("You must click in a cell that is part of a slice for PowerExcel to know what to save.", "Save Slice", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }        
        }
        
        /// <summary>
        /// Opens a saved slice and renders it. The active cell's relative address, or an empty
        /// string when there is no active cell, seeds the dialog's target cell. After OK with a
        /// chosen slice, the target location is prepared first and the slice is built and rendered
        /// afterwards.
        /// </summary>
        private void OnOpenSlice(object sender, RibbonControlEventArgs e) {
            if (Globals.ThisAddIn != null && !Globals.ThisAddIn.IsLicensed(false)) {
                return;
            } else {
                string cell = "";
                Range activeCell = Globals.ThisAddIn.Application.ActiveCell;
                if (activeCell != null) {
                    cell = activeCell.get_Address(0, 0, XlReferenceStyle.xlA1, Type.Missing, Type.Missing);
                }
                using (var sof = new PowerExcel.Dialogs.Slice.OpenSliceForm(cell)) {
                    if (sof.ShowDialog() == DialogResult.OK && sof.Slice != null) {
                        SliceBuilder.SliceLocation sl = sof.SheetLocation();
                        // A new workbook or a new worksheet becomes the active sheet. For the
                        // current sheet the chosen cell is selected, so rendering starts from the
                        // location the user picked.
                        if (sl.Location == SliceBuilder.SliceLocation.SHEET.NEWWORKBOOK) {
                            Globals.ThisAddIn.Application.Workbooks.Add(System.Type.Missing);
                        } else if (sl.Location == SliceBuilder.SliceLocation.SHEET.NEWWORKSHEET) {
                            // With every argument Missing, Excel inserts one worksheet before the
                            // active sheet and activates it.
                            Globals.ThisAddIn.Application.ActiveWorkbook.Sheets.Add(System.Type.Missing, System.Type.Missing, System.Type.Missing, System.Type.Missing);
                        } else if (sl.Location == SliceBuilder.SliceLocation.SHEET.CURRENTSHEET) {
                            Worksheet activeSheet = (Worksheet)Globals.ThisAddIn.Application.ActiveSheet;
                            activeSheet.Range[sl.Cell, System.Type.Missing].Select();
                        }

                        SliceBuilder sb = null;
                        // The three builder types receive the same nine settings from the dialog;
                        // only the class differs, and it is chosen by the slice type.
                        if (sof.Type() == SliceBuilder.SLICETYPE.PIVOTTABLE) {
                            sb = new OlaPivotTableSliceBuilder {
                                Connection = sof.GetConnection(),
                                Cube = sof.GetCube(),
                                FilterDimensions = sof.Filters(),
                                RowDimensions = sof.Rows(),
                                ColumnDimensions = sof.Columns(),
                                ConstrainRows = sof.cbEmptyRows.Checked,
                                DeleteRemovedRows = sof.cbDeleteRows.Checked,
                                DynamicRowLabels = sof.DynamicRowLabels.Checked
                            }; 
                        } else if (sof.Type() == SliceBuilder.SLICETYPE.DATATABLE) {
                            sb = new OlaDataTableSliceBuilder {
                                Connection = sof.GetConnection(),
                                Cube = sof.GetCube(),
                                FilterDimensions = sof.Filters(),
                                RowDimensions = sof.Rows(),
                                ColumnDimensions = sof.Columns(),
                                ConstrainRows = sof.cbEmptyRows.Checked,
                                DeleteRemovedRows = sof.cbDeleteRows.Checked,
                                DynamicRowLabels = sof.DynamicRowLabels.Checked
                            }; 
                        } else if (sof.Type() == SliceBuilder.SLICETYPE.READWRITE) {
                            sb = new OlaReadWriteSliceBuilder {
                                Connection = sof.GetConnection(),
                                Cube = sof.GetCube(),
                                FilterDimensions = sof.Filters(),
                                RowDimensions = sof.Rows(),
                                ColumnDimensions = sof.Columns(),
                                ConstrainRows = sof.cbEmptyRows.Checked,
                                DeleteRemovedRows = sof.cbDeleteRows.Checked,
                                DynamicRowLabels = sof.DynamicRowLabels.Checked
                            }; 
                        }
                        //Construct and Render the pivot table here...

                        sb.InitializeConfiguration();
                        // InitializeConfiguration has to run on the builder before
                        // SliceProducer.Render draws it.
                        SliceProducer pt = new SliceProducer();
                        pt.Render(sb);
                    }
                }
            }
        }
        
        /// <summary>
        /// Inserts one member name chosen in the dialog into the active cell as a plain value. It
        /// needs at least one connection.
        /// </summary>
        private void OnInsertMemberButtonClick(object sender, RibbonControlEventArgs e) {
            Connections connections = new ConfigurationSettings().Configuration.Connections;
            if (connections != null && connections.Count >= 1) {
                using (Dialogs.MemberDlgs.InsertMemberForm icf = new Dialogs.MemberDlgs.InsertMemberForm(connections)) {
                    if (icf.ShowDialog() == System.Windows.Forms.DialogResult.OK) {
                        Globals.ThisAddIn.Application.ActiveCell.Value2 = icf.SelectedMember;
                    }
                }
            }
        }

        /// <summary>
        /// Adds list validation with the member names from the dialog to the active cell, in the
        /// same way as the cube and dimension selectors.
        /// </summary>
        private void OnInsertMemberSelectorClick(object sender, RibbonControlEventArgs e) {
            Connections connections = new ConfigurationSettings().Configuration.Connections;
            if (connections != null && connections.Count >= 1) {
                using (Dialogs.MemberDlgs.SelectorMemberForm icf = new Dialogs.MemberDlgs.SelectorMemberForm(connections)) {
                    if (icf.ShowDialog() == System.Windows.Forms.DialogResult.OK) {
                        dynamic activeSheet = Globals.ThisAddIn.Application.ActiveSheet;
                        string activeCell = Globals.ThisAddIn.Application.ActiveCell.get_Address(0, 0, XlReferenceStyle.xlA1, Type.Missing, Type.Missing);
                        Globals.ThisAddIn.AddListValidationToCell(activeSheet, activeCell, 
                            icf.Members, "Members", "Select a member", "Invalid member", "You must select a valid member name.");
                    }
                }
            }
        }

        /// <summary>
        /// RefreshAll refreshes the active workbook's external data. Application.Calculate then
        /// recalculates all open workbooks, so worksheet functions run again as well.
        /// </summary>
        private void OnRefreshData(object sender, RibbonControlEventArgs e) {
            Globals.ThisAddIn.Application.ActiveWorkbook.RefreshAll();
            Globals.ThisAddIn.Application.Calculate();
        }

        /// <summary>
        /// The recalculation comes after clearing, so formulas are evaluated against the emptied
        /// cache instead of returning cached results.
        /// </summary>
        private void OnClearCache(object sender, RibbonControlEventArgs e) {
            Globals.ThisAddIn.ClearCache();
            Globals.ThisAddIn.Application.Calculate();
        }

        /// <summary>
        /// Reads the install folder from the Path value of HKCU\SOFTWARE\PowerExcel and starts the
        /// dimension editor from that folder. If the key is missing nothing happens; a missing Path
        /// value or a failed launch ends in the error message.
        /// </summary>
        private void OnEditHierarchy(object sender, RibbonControlEventArgs e) {
            try {
                RegistryKey key = Registry.CurrentUser.OpenSubKey("SOFTWARE\\PowerExcel");
                if (key != null) {
                    string path = (string)key.GetValue("Path");
                    key.Close();
                    Process.Start(Path.Combine(path, DIMEDITOR_EXE.TrimStart('\\')));
                }
            } catch (Exception exc) {
                MessageBox.Show("Could not launch the Olation Dimension Editor. You must install the Dimension Editor application to use this feature.  Contact Brightfield Systems for more information.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// The About dialog is shown modally and disposed by hand after it closes.
        /// </summary>
        private void OnAbout(object sender, RibbonControlEventArgs e) {
            Dialogs.Other.About ab = new Dialogs.Other.About();
            ab.ShowDialog();
            ab.Dispose();
        }

        
        /// <summary>
        /// Chooses a connection and starts the password change for it. With exactly one connection
        /// that one is used; otherwise, including when there are none, the picker is shown, and
        /// cancelling leaves the connection null so nothing happens.
        /// </summary>
        private void OnChangePassword(object sender, RibbonControlEventArgs e) {
            ConfigurationSettings configurationSettings = new ConfigurationSettings();
            Connections connections = configurationSettings.Configuration.Connections;
            Connection connection = null;
            if (connections.Count == 1) {
                connection = connections[0];
            } else {
                Dialogs.Connection.InsertConnectionForm icf = new Dialogs.Connection.InsertConnectionForm(connections);
                if (icf.ShowDialog() == DialogResult.OK) {
                    connection = icf.SelectedConnection;
                }
                icf.Dispose();
            }
            if (connection != null) {
                // The service object is built from the connection's URL by the add-in and passed
                // to Login.ChangePassword together with the connection and the application name.
                ITorvevexServices os = Globals.ThisAddIn.GetOlationServiceURL(connection.Url);
                LorlaTra.Services.Login.ChangePassword(connection, os, "PowerExcel");
            }
        }

        /// <summary>
        /// Shows the add-in's side bar.
        /// </summary>
        private void OnShowSidebar(object sender, RibbonControlEventArgs e) {
            Globals.ThisAddIn.ShowSideBar();
        }

        /// <summary>
        /// Checks for and installs updates only when the license enables the AllowUpdates feature.
        /// Nothing happens unless the add-in is network deployed.
        /// </summary>
        private void OnCheckUpdates(object sender, RibbonControlEventArgs e) {
            if (new Licenser().GetLicense().IsFeatureEnabled("AllowUpdates")) {
                new Action(() => { // on its own method: Mono's System.Deployment has none of these types
                UpdateCheckInfo info = null;
                ApplicationDeployment ad = null;

                if (ApplicationDeployment.IsNetworkDeployed) {
                    // AD and ad both hold CurrentDeployment, so the two names refer to the same
                    // deployment object.
                    ApplicationDeployment AD = ApplicationDeployment.CurrentDeployment;
                    try {
                        ad = ApplicationDeployment.CurrentDeployment;
                        // Before the check, a trust record for the updated application's full name
                        // is added to the user's application trusts and persisted, with an
                        // unrestricted grant set and trusted-to-run set.
                        ApplicationIdentity ai = new ApplicationIdentity(ad.UpdatedApplicationFullName);
                        System.Security.PermissionSet ps = new System.Security.PermissionSet(System.Security.Permissions.PermissionState.Unrestricted);
                        System.Security.Policy.ApplicationTrust at = new System.Security.Policy.ApplicationTrust(ai);
                        at.DefaultGrantSet = new System.Security.Policy.PolicyStatement(ps);
                        at.IsApplicationTrustedToRun = true;
                        at.Persist = true;
                        System.Security.Policy.ApplicationSecurityManager.UserApplicationTrusts.Add(at);
                        info = AD.CheckForDetailedUpdate();
                    } catch (DeploymentDownloadException dde) {
                        MessageBox.Show("The new version of the application cannot be downloaded at this time. \n\nPlease check your network connection, or try again later. Error: " + dde.Message);
                        return;
                    } catch (InvalidDeploymentException ide) {
                        MessageBox.Show("Cannot check for a new version of the application. The ClickOnce deployment is corrupt. Please redeploy the application and try again. Error: " + ide.Message);
                        return;
                    } catch (InvalidOperationException ioe) {
                        MessageBox.Show("This application cannot be updated. It is likely not a ClickOnce application. Error: " + ioe.Message);
                        return;
                    }

                    // The message offers the move from the running version to the available one;
                    // answering No ends the handler with no change.
                    if (info.UpdateAvailable) {
                        Version currentVer = ad.CurrentVersion;
                        Version availableVer = info.AvailableVersion;

                        if (MessageBox.Show("An update is available. Would you like to upgrade PowerExcel from " +
                            currentVer.ToString() + " to " + availableVer.ToString() + "?", "PowerExcel Update", MessageBoxButtons.YesNo) == DialogResult.Yes) {
                            try {
                                //Note: This runs on it's own and does not have to be async to update the plugin
                                //So all we need to do is install and wait once it has finished the user will need to restart the application to get the new code.
                                string arguments = " /install " + AD.UpdateLocation.AbsoluteUri;
                                // The installer is started from a fixed path with " /install "
                                // followed by the deployment's update location URI.
                                const string MSBEEXE = @"C:\Program Files\Common Files\microsoft shared\VSTO\10.0\VSTOINSTALLER.exe";
                                Cursor.Current = Cursors.WaitCursor;
                                Process proc = new Process { StartInfo = { Arguments = arguments, FileName = MSBEEXE } };
                                proc.Start();
                                //Note: This only works if we do not exit this process any sooner.... Wait for the exit to finish the thread and save.... ;-)
                                proc.WaitForExit();
                                int exitCode = proc.ExitCode;
                                proc.Dispose();
                                Cursor.Current = Cursors.Default;
                                // An exit code of 0 counts as success; any other code is shown to
                                // the user as a failed upgrade.
                                if (exitCode != 0) {
                                    MessageBox.Show("PowerExcel was not upgraded: the installer exited with code " + exitCode + ".", "PowerExcel Update");
                                } else {
                                    MessageBox.Show("PowerExcel has been upgraded to version " + availableVer + ". Please restart Excel to take advantage of your new features.", "PowerExcel Update");
                                }
                            } catch (DeploymentDownloadException dde) {
                                MessageBox.Show("Cannot install the latest version of the application. \n\nPlease check your network connection, or try again later. Error: " + dde);
                            } catch (Exception ex) {
                                MessageBox.Show(@"An exception occurred running vstoinstaller " + ex);
                            }
                        }
                    } else {
                        MessageBox.Show("You are currently running the latest version of PowerExcel.", "PowerExcel Update");
                    }

                }
                })();
            } else {
                // Shown when the license does not enable AllowUpdates; the deployment is not
                // checked at all.
                MessageBox.Show("You are not currently set up to receive updates. Please contact Brightfield Systems if you are experiencing any problems or require an update.", "PowerExcel Update");
            }
        }

        /// <summary>
        /// Registers the add-in with the licensing library, passing the running assembly's version
        /// string. A null result shows nothing. A non-empty Error is shown; otherwise the message
        /// depends on whether the license reports itself as registered.
        /// </summary>
        private void OnLicense(object sender, RibbonControlEventArgs e) {
            string version = Assembly.GetExecutingAssembly().GetName().Version.ToString();
            ILicense license = new Licenser().Register(7, 3, version);
            if (license != null) {
                if (!String.IsNullOrEmpty(license.Error)) {
                    MessageBox.Show(license.Error, "PowerExcel Registration Error");
                } else {
                    if (license.isRegistered()) {
                        MessageBox.Show("Thank you for registering PowerExcel. Shortly you will receive an e-mail to complete the registration process.", "PowerExcel Registration");
                    } else {
                        MessageBox.Show("Thank you for licensing PowerExcel. You may need to re-start Excel to use some of your new features.", "PowerExcel Licensing");
                    }
                }
            }
        }

        /// <summary>
        /// Builds a cube definition from the selected range and, after the dialog confirms, asks
        /// the add-in to create it. A selection that is not a Range does nothing. The cube is named
        /// after the workbook file without its extension, so Budget.xlsx gives Budget. Row 1 holds
        /// the headers, and rows 2 to 4 decide each column's role.
        /// </summary>
        private void OnNewCubeFromSheet(object sender, RibbonControlEventArgs e) {
            dynamic selection = Globals.ThisAddIn.Application.Selection;

            string error = null;
            Range actSelection = selection as Range;
            if (actSelection != null) {
                NewCube newCube = new NewCube(Path.GetFileNameWithoutExtension(Globals.ThisAddIn.Application.ActiveWorkbook.Name));
                // Four rows are needed: one header row and the three sample rows that the type
                // check reads.
                if (actSelection.Rows.Count < 4) {
                    error = "You need to select at least 4 rows to create a cube.";
                } else {
                    List<string> headers = new List<string>();
                    // A non-string header stops the column loop at once. A column that cannot be
                    // classified sets the error but the loop goes on, so the message shown names
                    // the last such column.
                    foreach (Range col in actSelection.Columns) {
                        string header = null;

                        //Get the header (row1)
                        dynamic cell = col.Rows[1, Type.Missing];
                        if (cell.Value2 is string) {
                            header = cell.Value2 as string;
                        } else {
                            error = "Your range must include a header. Each column header needs to be a string";
                            break;
                        }
                        headers.Add(header);

                        //Determine if numeric or date. Take the top 3 rows...
                        //NOTE: Data types are not allowed to be mixed within the same range
                        //      Numbers: 1, 2, 3
                        //      Dates: 1 Jan 2015, 2 Feb 2015, 3 Mar 2015
                        //      Any other combination will afford errors
                        dynamic c1 = col.Rows[2, Type.Missing];
                        dynamic c2 = col.Rows[3, Type.Missing];
                        dynamic c3 = col.Rows[4, Type.Missing];

                        // Value2 returns dates as doubles, so the date test uses Value. A column
                        // of dates therefore fails the string test and passes the DateTime test,
                        // while a plain number column shows double for both and becomes a measure.
                        if (c1.Value2 is string && c2.Value2 is string && c3.Value2 is string) {
                            //Is dimension...
                            newCube.Dimensions.Add(new NewCube.CubeDimension(header, LorlaTra.Models.NewCube.CubeDimension.DIMENSIONTYPE.STANDARD));
                        } else if (c1.Value is DateTime && c2.Value is DateTime && c3.Value is DateTime) {
                            //Is dimension...
                            newCube.Dimensions.Add(new NewCube.CubeDimension(header, LorlaTra.Models.NewCube.CubeDimension.DIMENSIONTYPE.DATETIME));
                        } else {
                            //Is fact?
                            bool isNumber = c1.Value is double;
                            bool isNumber1 = c2.Value is double;
                            bool isNumber2 = c3.Value is double;
                            if (isNumber && isNumber1 && isNumber2) {
                                newCube.Measures.Add(new NewCube.CubeMeasure(header));
                            } else {
                                error = string.Format("Couldn't determine what to do with the column {0}. The column requires a header and must contain strings or dates for dimensions and numbers for measures.", header);
                            }
                        }
                    }

                    //Parse all the data into rows and fields
                    if (string.IsNullOrEmpty(error)) {
                        // The header row is skipped by comparing each row's number with the
                        // selection's first row.
                        foreach (Range row in actSelection.Rows) {
                            if (row.Row != actSelection.Row) {
                                Row rw = new Row();
                                int idx = 0;
                                bool empty = false;
                                foreach (Range col in row.Columns) {
                                    // The flag becomes true as soon as any cell in the row has a
                                    // value. A row with no values ends the scan, so in a selection
                                    // of rows 2 to 10 with row 6 blank, only rows 2 to 5 are
                                    // added.
                                    empty = (empty) ? empty : (col.Value2 != null);
                                    // Columns are matched to dimensions by header text, in
                                    // selection order, so idx lines each cell up with
                                    // headers[idx]. A duplicate header maps to the first dimension
                                    // of that name.
                                    int dim = newCube.Dimensions.FindIndex(d => d.Name == headers[idx]);
                                    if (dim >= 0) {
                                        if (newCube.Dimensions[dim].Type == LorlaTra.Models.NewCube.CubeDimension.DIMENSIONTYPE.DATETIME) {
                                            try {
                                                DateTime dateTime = ((dynamic)col.Value);
                                                // For date dimensions the row only widens the
                                                // dimension's StartDate and EndDate range. A cell
                                                // that cannot be converted to DateTime is skipped
                                                // without error.
                                                if (dateTime < newCube.Dimensions[dim].StartDate) {
                                                    newCube.Dimensions[dim].StartDate = dateTime;
                                                }
                                                if (dateTime > newCube.Dimensions[dim].EndDate) {
                                                    newCube.Dimensions[dim].EndDate = dateTime;
                                                }
                                            } catch (Exception) {
                                            }
                                        } else {
                                            //Add the MEMBERS here...
                                            newCube.Dimensions[dim].AddMember(col.Value2);
                                        }
                                    }
                                    // Date cells keep their DateTime from Value; all other cells
                                    // store Value2, so numbers keep their raw double value.
                                    if (((dynamic)col.Value) is DateTime) {
                                        rw.Add(new LorlaTra.Models.Field(headers[idx], col.Value));
                                    } else {
                                        rw.Add(new LorlaTra.Models.Field(headers[idx], col.Value2));
                                    }
                                    idx++;
                                }
                                if (!empty) {
                                    break;
                                } else {
                                    newCube.Rows.Add(rw);
                                }
                            }
                        }
                    }
                }
                // Any error found while classifying or parsing stops the handler before the dialog
                // opens.
                if (!string.IsNullOrEmpty(error)) {
                    MessageBox.Show(error);
                    return;
                }
                
                PowerExcel.Dialogs.Cube.NewCubeForm dlg = new PowerExcel.Dialogs.Cube.NewCubeForm(newCube);
                if (dlg.ShowDialog() == System.Windows.Forms.DialogResult.OK) {
                    // The cube is created only on OK, using the connection chosen in the dialog;
                    // the dialog is disposed either way.
                    Globals.ThisAddIn.CreateNewCube(dlg.Connection, newCube);
                }
                dlg.Dispose();
            }
        }

        /// <summary>
        /// Pushes the slice under the active cell through DRDC. It finds the slice in the same way
        /// as the save handler: the first cache entry for the active workbook and sheet whose
        /// ranges contain the active cell.
        /// </summary>
        private void OnPushToDRDC(object sender, RibbonControlEventArgs e) {
            dynamic activeSheet = Globals.ThisAddIn.Application.ActiveSheet;
            Workbook activeWorkbook = ((Worksheet)activeSheet).Parent;
            Range activeCell = Globals.ThisAddIn.Application.ActiveCell;
            bool found = false;

            //Check if the active cell in inside a slice...
            Dictionary<string, ITableAddressCache> dicCache = Globals.ThisAddIn.GetInputCache().GetAllTableAddressCache();
            if (dicCache != null) {
                TableParameters parameters = null;
                foreach (KeyValuePair<string, ITableAddressCache> pair in dicCache) {
                    bool forceActiveCell = false;

                    //Check the cells that store the dimension filters
                    foreach (string headerAddress in pair.Value.DimensionHeaderAddresses) {
                        if (Utils.IsCellWithinRange(activeCell, activeSheet.get_Range(headerAddress))) {
                            forceActiveCell = true;
                            break;
                        }
                    }

                    bool tableActiveCell = Utils.IsCellWithinRange(activeCell, activeSheet.get_Range(pair.Value.TableRangeAddress)) ||
                                            Utils.IsCellWithinRange(activeCell, activeSheet.get_Range(pair.Value.FunctionAddress)) ||
                                            Utils.IsCellWithinRange(activeCell, activeSheet.get_Range(pair.Value.DatabaseAddress)) ||
                                            Utils.IsCellWithinRange(activeCell, activeSheet.get_Range(pair.Value.CubeAddress)) ||
                                            forceActiveCell;

                    string filename = null;
                    string sheetName = null;
                    string cacheKey = null;
                    if (Utils.RetrieveFunctionReference(pair.Key, ref filename, ref sheetName, ref cacheKey)) {
                        if (sheetName == activeSheet.Name && filename == activeWorkbook.Name && tableActiveCell) {
                            //Found it...
                            string database = activeSheet.get_Range(pair.Value.DatabaseAddress).Value2;
                            string cube = activeSheet.get_Range(pair.Value.CubeAddress).Value2;
                            parameters = pair.Value.Parameters;
                            // The push form receives the workbook name; its server, database,
                            // authentication, credentials, view and numeric settings are used to
                            // build the DRDC object.
                            using (var sliceForm = new PowerExcel.Dialogs.Slice.PushToDRDCForm(activeWorkbook.Name)) {
                                if (sliceForm.ShowDialog() == DialogResult.OK) {
                                    DRDC drdc = new DRDC(sliceForm.Server, sliceForm.SQLDatabase, sliceForm.WindowsAuth, sliceForm.UserName, sliceForm.Pwd, sliceForm.View, sliceForm.Numeric);
                                    ConfigurationSettings cs = new ConfigurationSettings();   
                                    // The push runs only when a saved connection has the same name
                                    // as the slice's database cell; that connection is otherwise
                                    // used only as this check.
                                    Connection conn = cs.GetConnectionByName(database);
                                    if (conn != null) {
                                        drdc.Push(parameters, sliceForm.DefaultTimeout);
                                    }
                                }
                            }
                            // As in the save handler, a cancelled form still counts as found,
                            // which suppresses the "not in a slice" message.
                            found = true;
                            break;
                        }
                    }
                }
            }
            if (!found) {
                MessageBox.Show("You must click in a cell that is part of a slice for PowerExcel to know what to push.", "Push to DRDC", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }        
        }

        /// <summary>
        /// Disposes the component container when it exists, then lets the ribbon base dispose the
        /// controls.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (disposing && components != null) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates every tab, group and button through Factory, suspends layout while the groups
        /// are filled, then adds the tab and resumes layout. Groups appear in the order Slice,
        /// Connection, Cube, Dimension, Member, Help. The DRDC, Insert, cube and dimension buttons
        /// start hidden. The license and about buttons are locals, reachable only through the Help
        /// group's Items. RibbonType Microsoft.Excel.Workbook attaches the ribbon to Excel workbook
        /// windows.
        /// </summary>
        private void InitializeComponent() {
            Olation = Factory.CreateRibbonTab();
            group2 = Factory.CreateRibbonGroup();
            group1 = Factory.CreateRibbonGroup();
            group3 = Factory.CreateRibbonGroup();
            group4 = Factory.CreateRibbonGroup();
            group5 = Factory.CreateRibbonGroup();
            group6 = Factory.CreateRibbonGroup();
            btnNew = Factory.CreateRibbonButton();
            SliceOpen = Factory.CreateRibbonButton();
            btnSave = Factory.CreateRibbonButton();
            RefreshConnection = Factory.CreateRibbonButton();
            btnShowSidebar = Factory.CreateRibbonButton();
            btnFind = Factory.CreateRibbonButton();
            btnOptions = Factory.CreateRibbonButton();
            DRDC = Factory.CreateRibbonButton();
            btnEdit = Factory.CreateRibbonButton();
            btnConnectionsOptions = Factory.CreateRibbonButton();
            ClearCache = Factory.CreateRibbonButton();
            btnInsert = Factory.CreateRibbonButton();
            NewCube = Factory.CreateRibbonButton();
            btnInsertCube = Factory.CreateRibbonButton();
            btnSelectorCube = Factory.CreateRibbonButton();
            EditDimension = Factory.CreateRibbonButton();
            btnInsertDimension = Factory.CreateRibbonButton();
            btnSelectorDimension = Factory.CreateRibbonButton();
            btnInsertMembers = Factory.CreateRibbonButton();
            btnSelectorMember = Factory.CreateRibbonButton();
            btnInsertOnRows = Factory.CreateRibbonButton();
            btnInsertOnColumns = Factory.CreateRibbonButton();
            ChangePassword = Factory.CreateRibbonButton();
            CheckUpdate = Factory.CreateRibbonButton();
            RibbonButton license = Factory.CreateRibbonButton();
            RibbonButton about = Factory.CreateRibbonButton();
            Olation.SuspendLayout();
            group2.SuspendLayout();
            group1.SuspendLayout();
            group3.SuspendLayout();
            group4.SuspendLayout();
            group5.SuspendLayout();
            group6.SuspendLayout();
            SuspendLayout();
            // 
            // Olation
            // 
            Olation.Groups.Add(group2);
            Olation.Groups.Add(group1);
            Olation.Groups.Add(group3);
            Olation.Groups.Add(group4);
            Olation.Groups.Add(group5);
            Olation.Groups.Add(group6);
            Olation.Label = "PowerExcel";
            Olation.Name = "Olation";
            // 
            // group2
            // 
            group2.Items.Add(btnNew);
            group2.Items.Add(SliceOpen);
            group2.Items.Add(btnSave);
            group2.Items.Add(RefreshConnection);
            group2.Items.Add(btnShowSidebar);
            group2.Items.Add(btnFind);
            group2.Items.Add(btnOptions);
            group2.Items.Add(DRDC);
            group2.Label = "PowerExcel Slice";
            group2.Name = "group2";
            // 
            // group1
            // 
            group1.Items.Add(btnEdit);
            group1.Items.Add(btnConnectionsOptions);
            group1.Items.Add(ClearCache);
            group1.Items.Add(btnInsert);
            group1.Label = "PowerExcel Connection";
            group1.Name = "group1";
            // 
            // group3
            // 
            group3.Items.Add(NewCube);
            group3.Items.Add(btnInsertCube);
            group3.Items.Add(btnSelectorCube);
            group3.Label = "Cube";
            group3.Name = "group3";
            group3.Visible = false;
            // 
            // group4
            // 
            group4.Items.Add(EditDimension);
            group4.Items.Add(btnInsertDimension);
            group4.Items.Add(btnSelectorDimension);
            group4.Label = "Dimension";
            group4.Name = "group4";
            group4.Visible = false;
            // 
            // group5
            // 
            group5.Items.Add(btnInsertMembers);
            group5.Items.Add(btnSelectorMember);
            group5.Items.Add(btnInsertOnRows);
            group5.Items.Add(btnInsertOnColumns);
            group5.Label = "Member";
            group5.Name = "group5";
            group5.Visible = false;
            // 
            // group6
            // 
            group6.Items.Add(ChangePassword);
            group6.Items.Add(license);
            group6.Items.Add(CheckUpdate);
            group6.Items.Add(about);
            group6.Label = "Help";
            group6.Name = "group6";
            // 
            // btnNew
            // 
            btnNew.ControlSize = RibbonControlSize.RibbonControlSizeLarge;
            btnNew.Image = Properties.Resources.Olation_Slice;
            btnNew.Label = "New";
            btnNew.Name = "btnNew";
            btnNew.ShowImage = true;
            btnNew.Click += new RibbonControlEventHandler(OnNewClick);
            // 
            // SliceOpen
            // 
            SliceOpen.ControlSize = RibbonControlSize.RibbonControlSizeLarge;
            SliceOpen.Label = "Open";
            SliceOpen.Name = "SliceOpen";
            SliceOpen.OfficeImageId = "FileOpen";
            SliceOpen.ShowImage = true;
            SliceOpen.Click += new RibbonControlEventHandler(OnOpenSlice);
            // 
            // btnSave
            // 
            btnSave.ControlSize = RibbonControlSize.RibbonControlSizeLarge;
            btnSave.Label = "Save";
            btnSave.Name = "btnSave";
            btnSave.OfficeImageId = "SaveAll";
            btnSave.ShowImage = true;
            btnSave.Click += new RibbonControlEventHandler(OnSaveSliceButtonClick);
            // 
            // RefreshConnection
            // 
            RefreshConnection.ControlSize = RibbonControlSize.RibbonControlSizeLarge;
            RefreshConnection.Label = "Refresh";
            RefreshConnection.Name = "RefreshConnection";
            RefreshConnection.OfficeImageId = "DataRefreshAll";
            RefreshConnection.ShowImage = true;
            RefreshConnection.Click += new RibbonControlEventHandler(OnRefreshData);
            // 
            // btnShowSidebar
            // 
            btnShowSidebar.ControlSize = RibbonControlSize.RibbonControlSizeLarge;
            btnShowSidebar.Label = "Show Sidebar";
            btnShowSidebar.Name = "btnShowSidebar";
            btnShowSidebar.OfficeImageId = "PivotTableEnableSelection";
            btnShowSidebar.ShowImage = true;
            btnShowSidebar.Click += new RibbonControlEventHandler(OnShowSidebar);
            // 
            // btnFind
            // 
            btnFind.ControlSize = RibbonControlSize.RibbonControlSizeLarge;
            btnFind.Label = "Find OLA Fx";
            btnFind.Name = "btnFind";
            btnFind.OfficeImageId = "OpenDesktopSearch";
            btnFind.ShowImage = true;
            btnFind.Click += new RibbonControlEventHandler(OnFindClick);
            // 
            // btnOptions
            // 
            btnOptions.ControlSize = RibbonControlSize.RibbonControlSizeLarge;
            btnOptions.Label = "Options";
            btnOptions.Name = "btnOptions";
            btnOptions.OfficeImageId = "OptionEditableForm";
            btnOptions.ShowImage = true;
            btnOptions.Click += new RibbonControlEventHandler(OnSliceOptionsClick);
            // 
            // DRDC
            // 
            DRDC.ControlSize = RibbonControlSize.RibbonControlSizeLarge;
            DRDC.Label = "DRDC";
            DRDC.Name = "DRDC";
            DRDC.OfficeImageId = "DatabaseMoveToSharePoint";
            DRDC.ShowImage = true;
            DRDC.Visible = false;
            DRDC.Click += new RibbonControlEventHandler(OnPushToDRDC);
            // 
            // btnEdit
            // 
            btnEdit.ControlSize = RibbonControlSize.RibbonControlSizeLarge;
            btnEdit.Label = "Connections";
            btnEdit.Name = "btnEdit";
            btnEdit.OfficeImageId = "ConnectionSettings";
            btnEdit.ShowImage = true;
            btnEdit.Click += new RibbonControlEventHandler(OnEditClick);
            // 
            // btnConnectionsOptions
            // 
            btnConnectionsOptions.ControlSize = RibbonControlSize.RibbonControlSizeLarge;
            btnConnectionsOptions.Label = "Options";
            btnConnectionsOptions.Name = "btnConnectionsOptions";
            btnConnectionsOptions.OfficeImageId = "OptionEditableForm";
            btnConnectionsOptions.ShowImage = true;
            btnConnectionsOptions.Click += new RibbonControlEventHandler(OnConnectionsOptionsButtonClick);
            // 
            // ClearCache
            // 
            ClearCache.ControlSize = RibbonControlSize.RibbonControlSizeLarge;
            ClearCache.Label = "Clear Cache";
            ClearCache.Name = "ClearCache";
            ClearCache.OfficeImageId = "ClearGrid";
            ClearCache.ShowImage = true;
            ClearCache.Click += new RibbonControlEventHandler(OnClearCache);
            // 
            // btnInsert
            // 
            btnInsert.ControlSize = RibbonControlSize.RibbonControlSizeLarge;
            btnInsert.Label = "Insert";
            btnInsert.Name = "btnInsert";
            btnInsert.ShowImage = true;
            btnInsert.Visible = false;
            btnInsert.Click += new RibbonControlEventHandler(OnInsertClick);
            // 
            // NewCube
            // 
            NewCube.ControlSize = RibbonControlSize.RibbonControlSizeLarge;
            NewCube.Image = Properties.Resources.cube_add_32;
            NewCube.Label = "New Cube";
            NewCube.Name = "NewCube";
            NewCube.ShowImage = true;
            NewCube.Visible = false;
            NewCube.Click += new RibbonControlEventHandler(OnNewCubeFromSheet);
            // 
            // btnInsertCube
            // 
            btnInsertCube.ControlSize = RibbonControlSize.RibbonControlSizeLarge;
            btnInsertCube.Image = Properties.Resources.cube_add_32;
            btnInsertCube.Label = "Insert";
            btnInsertCube.Name = "btnInsertCube";
            btnInsertCube.ShowImage = true;
            btnInsertCube.Visible = false;
            btnInsertCube.Click += new RibbonControlEventHandler(OnInsertCubeClick);
            // 
            // btnSelectorCube
            // 
            btnSelectorCube.ControlSize = RibbonControlSize.RibbonControlSizeLarge;
            btnSelectorCube.Image = Properties.Resources.table_32;
            btnSelectorCube.Label = "Selector";
            btnSelectorCube.Name = "btnSelectorCube";
            btnSelectorCube.ShowImage = true;
            btnSelectorCube.Visible = false;
            btnSelectorCube.Click += new RibbonControlEventHandler(OnInsertCubeSelectorClick);
            // 
            // EditDimension
            // 
            EditDimension.ControlSize = RibbonControlSize.RibbonControlSizeLarge;
            EditDimension.Image = Properties.Resources.EditDimension;
            EditDimension.Label = "Edit Dimension";
            EditDimension.Name = "EditDimension";
            EditDimension.ShowImage = true;
            EditDimension.Visible = false;
            EditDimension.Click += new RibbonControlEventHandler(OnEditHierarchy);
            // 
            // btnInsertDimension
            // 
            btnInsertDimension.ControlSize = RibbonControlSize.RibbonControlSizeLarge;
            btnInsertDimension.Image = Properties.Resources.cube_add_32;
            btnInsertDimension.Label = "Insert";
            btnInsertDimension.Name = "btnInsertDimension";
            btnInsertDimension.ShowImage = true;
            btnInsertDimension.Visible = false;
            btnInsertDimension.Click += new RibbonControlEventHandler(OnInsertDimensionClick);
            // 
            // btnSelectorDimension
            // 
            btnSelectorDimension.ControlSize = RibbonControlSize.RibbonControlSizeLarge;
            btnSelectorDimension.Image = Properties.Resources.table_32;
            btnSelectorDimension.Label = "Selector";
            btnSelectorDimension.Name = "btnSelectorDimension";
            btnSelectorDimension.ShowImage = true;
            btnSelectorDimension.Visible = false;
            btnSelectorDimension.Click += new RibbonControlEventHandler(OnInsertDimensionSelectorClick);
            // 
            // btnInsertMembers
            // 
            btnInsertMembers.ControlSize = RibbonControlSize.RibbonControlSizeLarge;
            btnInsertMembers.Image = Properties.Resources.cube_add_32;
            btnInsertMembers.Label = "Insert";
            btnInsertMembers.Name = "btnInsertMembers";
            btnInsertMembers.ShowImage = true;
            btnInsertMembers.Click += new RibbonControlEventHandler(OnInsertMemberButtonClick);
            // 
            // btnSelectorMember
            // 
            btnSelectorMember.ControlSize = RibbonControlSize.RibbonControlSizeLarge;
            btnSelectorMember.Image = Properties.Resources.table_32;
            btnSelectorMember.Label = "Selector";
            btnSelectorMember.Name = "btnSelectorMember";
            btnSelectorMember.ShowImage = true;
            btnSelectorMember.Click += new RibbonControlEventHandler(OnInsertMemberSelectorClick);
            // 
            // btnInsertOnRows
            // 
            btnInsertOnRows.ControlSize = RibbonControlSize.RibbonControlSizeLarge;
            btnInsertOnRows.Label = "Insert on Rows";
            btnInsertOnRows.Name = "btnInsertOnRows";
            btnInsertOnRows.ShowImage = true;
            // 
            // btnInsertOnColumns
            // 
            btnInsertOnColumns.ControlSize = RibbonControlSize.RibbonControlSizeLarge;
            btnInsertOnColumns.Label = "Insert on Columns";
            btnInsertOnColumns.Name = "btnInsertOnColumns";
            btnInsertOnColumns.ShowImage = true;
            // 
            // ChangePassword
            // 
            ChangePassword.ControlSize = RibbonControlSize.RibbonControlSizeLarge;
            ChangePassword.Label = "Change Password";
            ChangePassword.Name = "ChangePassword";
            ChangePassword.OfficeImageId = "SetDatabasePassword";
            ChangePassword.ShowImage = true;
            ChangePassword.Click += new RibbonControlEventHandler(OnChangePassword);
            // 
            // License
            // 
            license.ControlSize = RibbonControlSize.RibbonControlSizeLarge;
            license.Label = "Change License";
            license.Name = "License";
            license.OfficeImageId = "SheetProtect";
            license.ShowImage = true;
            license.Click += new RibbonControlEventHandler(OnLicense);
            // 
            // CheckUpdate
            // 
            CheckUpdate.ControlSize = RibbonControlSize.RibbonControlSizeLarge;
            CheckUpdate.Label = "Software Updates";
            CheckUpdate.Name = "CheckUpdate";
            CheckUpdate.OfficeImageId = "ReviewCompareMajorVersion";
            CheckUpdate.ShowImage = true;
            CheckUpdate.Click += new RibbonControlEventHandler(OnCheckUpdates);
            // 
            // About
            // 
            about.ControlSize = RibbonControlSize.RibbonControlSizeLarge;
            about.Label = "About PowerExcel";
            about.Name = "About";
            about.OfficeImageId = "Help";
            about.ShowImage = true;
            about.Click += new RibbonControlEventHandler(OnAbout);
            // 
            // Ribbon
            // 
            Name = "Ribbon";
            RibbonType = "Microsoft.Excel.Workbook";
            Tabs.Add(Olation);
            Olation.ResumeLayout(false);
            Olation.PerformLayout();
            group2.ResumeLayout(false);
            group2.PerformLayout();
            group1.ResumeLayout(false);
            group1.PerformLayout();
            group3.ResumeLayout(false);
            group3.PerformLayout();
            group4.ResumeLayout(false);
            group4.PerformLayout();
            group5.ResumeLayout(false);
            group5.PerformLayout();
            group6.ResumeLayout(false);
            group6.PerformLayout();
            ResumeLayout(false);
        }
    }
}
