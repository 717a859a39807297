/*
 * ThisAddIn is the Excel add-in's host object. At startup it creates a dialog cache, gives each
 * workbook its own sidebar task pane and subscribes to workbook activation and sheet events, then
 * runs the license check that reveals the licensed ribbon groups. Double-clicking a cell whose
 * formula is one of the OLA functions opens a picker dialog and rewrites the formula from the
 * choice; for member selections, UpdateMembers either rewrites the array formula or re-renders the
 * whole slice through a SliceBuilder and SliceProducer. Sheet calculation pastes pending table
 * values, resizes table ranges and writes embedded-formula cells back to the cube, and sheet
 * changes send edited cells to the cube. Shared state lives in the input cache reached through the
 * COM container, keyed by book name, sheet name and function address, and every container call
 * relies on RequestComAddInAutomationService having created that container.
 */
namespace PowerExcel
{
	using System;
	using System.Runtime.CompilerServices;
	using Microsoft.Office.Tools.Excel;
	using Excel = Microsoft.Office.Interop.Excel;
	using System.Reflection;
	using LorlaTra.Services;
	using ExcelFormulaParser;
	using LorlaTra.Models;
	using System.Linq;
	using PowerExcel.Dialogs.Cube;
	using PowerExcel.Dialogs.Slice;
	using PowerExcel.Dialogs.Sidebar;
	using PowerExcel.Dialogs;
	using System.Windows.Forms;
	using PowerExcel.Dialogs.Dimension;
	using PowerExcel.Dialogs.MemberDlgs;
	using System.Runtime.InteropServices;
	using System.Diagnostics;
	using PowerExcel.Cache;
	using PowerExcel.Model;
	using PowerExcel.Builder;
	using global::Licensing;
	using PowerExcel.Utilities;
	using System.Collections.Generic;
	using Newtonsoft.Json;
	using Tuple = LorlaTra.Models.Tuple;

	[global::Microsoft.VisualStudio.Tools.Applications.Runtime.StartupObjectAttribute(0)]
	[global::System.Security.Permissions.PermissionSetAttribute(global::System.Security.Permissions.SecurityAction.Demand, Name = "FullTrust")]
	public sealed partial class ThisAddIn : Microsoft.Office.Tools.AddInBase
	{
		/// <summary>
		/// Signature for a callback that receives a cell reference as text.
		/// </summary>
		public delegate void AddCellReferenceHandler(string cellReference);

		/// <summary>
		/// Created on the first call to RequestComAddInAutomationService and handed to COM clients;
		/// cache, service and license lookups in this class all go through it, so they need it to
		/// exist first.
		/// </summary>
		private ComAddInContainer container;

		/// <summary>
		/// Created in InitializeControls; onWorkbookActivate adds one sidebar pane to it per
		/// workbook.
		/// </summary>
		internal Microsoft.Office.Tools.CustomTaskPaneCollection CustomTaskPanes;

		/// <summary>
		/// Created in InitializeControls and disposed in OnShutdown.
		/// </summary>
		internal Microsoft.Office.Tools.SmartTagCollection VstoSmartTags;

		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Tools.Office.ProgrammingModel.dll", "14.0.0.0")]
		private object missing = global::System.Type.Missing;

		/// <summary>
		/// Set in Initialize from the host; every event subscription in ThisAddIn_Startup hangs off
		/// this object.
		/// </summary>
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Tools.Office.ProgrammingModel.dll", "14.0.0.0")]
		internal Excel.Application Application;

		/// <summary>
		/// Replaced with a fresh cache each time the add-in starts.
		/// </summary>
		public DialogsCache DialogCache { get; set; }
		/// <summary>
		/// True while onSheetCalculate runs, so onSheetChange ignores the cell writes that
		/// calculation itself makes; the same flag is mirrored into the input cache.
		/// </summary>
		public bool IsCalculating { get; set; }

		/// <summary>
		/// The pane of the most recently activated workbook; every sidebar method in this class
		/// acts on this pane only.
		/// </summary>
		private Microsoft.Office.Tools.CustomTaskPane _olationTaskPane;
		/// <summary>
		/// Panes keyed by workbook FullName, so activating a workbook again reuses its pane instead
		/// of adding another one.
		/// </summary>
		private Dictionary<string, Microsoft.Office.Tools.CustomTaskPane> _olationSideBars = new Dictionary<string, Microsoft.Office.Tools.CustomTaskPane>();

		/// <summary>
		/// Wired to Startup in InternalStartup and runs once after Initialize has set Application
		/// and created the task-pane collection.
		/// </summary>
		private void ThisAddIn_Startup(object sender, System.EventArgs e)
		{
			DialogCache = new DialogsCache();

			// each workbook gets its sidebar; the one already open gets it now
			Application.WorkbookActivate += onWorkbookActivate;
			// ActiveWorkbook is null when Excel starts without a workbook; the pane is then
			// created on the first WorkbookActivate.
			if (Application.ActiveWorkbook != null)
			{
				onWorkbookActivate(Application.ActiveWorkbook);
			}

			// These handlers are application-wide, so each one derives the book and sheet from the
			// sheet object it receives.
			Application.SheetBeforeDoubleClick += onSheetDoubleClick;
			Application.SheetBeforeRightClick += onSheetRightClick;
			Application.SheetCalculate += onSheetCalculate;
			Application.SheetChange += onSheetChange;
			Application.SheetSelectionChange += onSelectionChange;

			// The result is ignored; a false result only leaves the licensed ribbon controls
			// hidden, because IsLicensed returns before it reaches them.
			IsLicensed(true);
		}

		/// <summary>
		/// Single entry point to the shared cache of table addresses, table values, read-write
		/// cells and the active read-write formula; the handlers fetch it anew on every use.
		/// </summary>
		public IInputCache GetInputCache()
		{
			return container.GetInputCache();
		}

		/// <summary>
		/// Returns the container's services object for a connection URL; callers pass
		/// Connection.Url and call this again for each request instead of keeping the result.
		/// </summary>
		public ITorvevexServices GetOlationServiceURL(string url)
		{
			return container.GetOlationServices(url);
		}

		/// <summary>
		/// CreateNewCube calls this after any create-cube response, so later lookups go back to the
		/// container rather than reading earlier cached data.
		/// </summary>
		public bool ClearCache()
		{
			return container.ClearCache();
		}

		/// <summary>
		/// Passes bShowIfInDataRange true, so a cell anywhere in a table's data range also brings
		/// up that table, not just its function or header cells.
		/// </summary>
		public void ShowSideBar()
		{
			Excel.Worksheet sheet = Application.ActiveWorkbook.ActiveSheet;
			Excel.Range target = Application.ActiveCell;
			AutoShowSideBar(target, sheet, true);
		}

		public Microsoft.Office.Tools.CustomTaskPane OlationTaskPane
		{
			get { return _olationTaskPane; }
		}

		/// <summary>
		/// A null CurrentRange and the Insert caption set the pane up for a new slice, as opposed
		/// to UpdateTaskPane, which sets a range and the Update caption.
		/// </summary>
		public void NewTaskPane()
		{
			OlationSidebar sidebar = (OlationSidebar)OlationTaskPane.Control;
			sidebar.CurrentRange = null;
			sidebar.NewSlice.Text = "Insert";
			OlationTaskPane.Visible = true;
		}

		/// <summary>
		/// Refreshes the connection lists in the pane of every workbook seen so far, not only in
		/// the current pane.
		/// </summary>
		public void UpdateConnections()
		{
			foreach (KeyValuePair<string, Microsoft.Office.Tools.CustomTaskPane> taskpane in _olationSideBars)
			{
				((OlationSidebar)taskpane.Value.Control).UpdateConnections();
			}
		}

		/// <summary>
		/// Points the current sidebar at an existing table and records the block of cells the table
		/// occupies.
		/// </summary>
		public void UpdateTaskPane(Excel.Worksheet sheet, ITableAddressCache tableCache)
		{
			OlationSidebar sidebar = (OlationSidebar)OlationTaskPane.Control;
			sidebar.ExistingWorksheet.Checked = true;
			// The anchor is the cell one column left of the database address; it is shown as the
			// table location.
			sidebar.CellLocation.Text = sheet.Range[tableCache.DatabaseAddress].Offset[0, -1].Address[Type.Missing, Type.Missing, Excel.XlReferenceStyle.xlA1];
			int edimLeft = sheet.Range[tableCache.DatabaseAddress].Offset[0, -1].Column;
			int edimTop = sheet.Range[tableCache.DatabaseAddress].Offset[0, -1].Row;
			// The right edge spans at least seven columns from the table's first column: Column +
			// max(width - 1, 6). Example: a table at column C (3) two columns wide gives 3 +
			// max(1, 6) = 9, column I; eight columns wide gives 3 + 7 = 10, column J.
			int edimRight = sheet.Range[tableCache.TableRangeAddress].Column + Math.Max(sheet.Range[tableCache.TableRangeAddress].Columns.Count - 1, 6);
			int edimBottom = sheet.Range[tableCache.TableRangeAddress].Row + sheet.Range[tableCache.TableRangeAddress].Rows.Count - 1;
			// CurrentRange runs from the anchor cell to that right edge and the table's last row;
			// RecreateSliceFromTableCache clears exactly this rectangle before re-rendering.
			sidebar.CurrentRange = sheet.Range[sheet.Cells[edimTop, edimLeft], sheet.Cells[edimBottom, edimRight]].Address;
			sidebar.NewSlice.Text = "Update";
			OlationTaskPane.Visible = true;
		}

		/// <summary>
		/// Called by Office when a COM client asks for the add-in's automation object; the
		/// container is created on the first request and the same instance is returned afterwards.
		/// </summary>
		protected override object RequestComAddInAutomationService()
		{
			if (container == null) container = new ComAddInContainer();
			return container;
		}

		/// <summary>
		/// The three feature lookups ask the container for its license object on every call instead
		/// of keeping one.
		/// </summary>
		public bool IsFeatureEnabled(string feature)
		{
			return container.GetOlationLicense().IsFeatureEnabled(feature);
		}

		public int GetFeatureValue(string feature)
		{
			return container.GetOlationLicense().GetFeatureValue(feature);
		}

		public string GetFeatureText(string feature)
		{
			return container.GetOlationLicense().GetFeatureText(feature);
		}

		/// <summary>
		/// Handles the error text of a failed license-file update: a password mismatch triggers a
		/// password update through the Licenser, and any other error is shown in a message box.
		/// </summary>
		void LicenseUpdateError(string licenseError)
		{
			if (licenseError.StartsWith("LicenseID and password do not match"))
			{
				Licenser licenser = new Licenser();
				ILicense license = licenser.UpdateLicenseNewPassword();
				if ((license != null) && (string.IsNullOrEmpty(license.Error)))
				{
					// Called after a successful password update; the returned license object is
					// not kept.
					container.GetOlationLicense();
				}
			}
			else
			{
				MessageBox.Show(licenseError, "License Update Error");
			}
		}

		/// <summary>
		/// Decides whether the add-in may run and, if so, reveals the licensed ribbon controls. It
		/// returns false after a message for a voided, invalid or declined registration, or for a
		/// registration still waiting for its e-mail confirmation; only a true return reaches the
		/// ribbon code.
		/// </summary>
		public bool IsLicensed(bool isStartup)
		{
			ILicense license = container.GetOlationLicense();

			if (isStartup)
			{
				// if this is the initial load, update the application license on the file system
				Licenser licenser = new Licenser();
				// At startup a file license with a nonzero LicenseID replaces the container's
				// license; a zero LicenseID marks a failed update, and its Error text goes to
				// LicenseUpdateError.
				ILicense fileLicense = licenser.UpdateLicense();
				if (fileLicense.LicenseID != 0)
				{
					license = fileLicense;
				}
				else
				{
					LicenseUpdateError(fileLicense.Error);
				}
			}

			// The checks run in the order voided, invalid, unlicensed; an unregistered license
			// that passes all three falls through to the ribbon code.
			if (!license.isRegistered())
			{
				if (license.isVoided())
				{
					MessageBox.Show("Your PowerExcel license is no longer valid.  Contact Syriren Technologies to update it.", "PowerExcel Registration");
					return false;
				}
				else if (!license.isValid())
				{
					MessageBox.Show("Your PowerExcel license is invalid.  Did you copy it from another computer?", "PowerExcel Registration");
					return false;
				}
				else if (!license.isLicensed())
				{
					// At startup registration runs without asking; later calls ask first, and a No
					// answer returns false.
					if (isStartup || (MessageBox.Show("PowerExcel is not currently registered. Do you want to register now?", "PowerExcel Registration", MessageBoxButtons.YesNo) == DialogResult.Yes))
					{
						string currentVersionNumber = Assembly.GetExecutingAssembly().GetName().Version.ToString();

						// register with the DLL
						Licenser licenser = new Licenser();
						// Registers with the current assembly version. A null result returns false
						// without a message, an Error text is shown and returns false, and
						// otherwise the returned license drives the feature checks below.
						ILicense dllLicense = licenser.Register(7, 3, currentVersionNumber);
						if (dllLicense != null)
						{
							if (!string.IsNullOrEmpty(dllLicense.Error))
							{
								MessageBox.Show(dllLicense.Error, "PowerExcel Registration Error");
								return false;
							}
							else if (dllLicense.isRegistered())
							{
								MessageBox.Show("Thank you for registering PowerExcel. Shortly you will receive an e-mail to complete the registration process.", "PowerExcel Registration");
							}
							else
							{
								MessageBox.Show("Thank you for registering PowerExcel. Click on the PowerExcel Ribbon to start using PowerExcel.", "PowerExcel Registration");
							}

							license = dllLicense;
						}
						else
						{
							return false;
						}
					}
					else
					{
						return false;
					}
				}

			}
			else
			{
				// check if the em address has been updated
				Licenser licenser = new Licenser();
				ILicense fileLicense = licenser.UpdateLicense();
				// A nonzero LicenseID replaces the container license; unlike the startup path, a
				// zero one is ignored here rather than reported.
				if (fileLicense.LicenseID != 0)
				{
					license = fileLicense;
				}

				// A license that is still only registered after the refresh means the e-mailed
				// link has not been followed, so the call fails.
				if (license.isRegistered())
				{
					MessageBox.Show("You must click on the link that was sent to your registered e-mail address to complete the registration process.", "PowerExcel Registration");
					return false;
				}

			}

			// now enable ribbon features
			if (license.IsFeatureEnabled("CreateCube"))
			{
				Globals.Ribbons.Ribbon.group3.Visible = true;
				Globals.Ribbons.Ribbon.NewCube.Visible = true;
			}
			if (license.IsFeatureEnabled("DimensionEditor"))
			{
				Globals.Ribbons.Ribbon.group4.Visible = true;
				Globals.Ribbons.Ribbon.EditDimension.Visible = true;
			}
			if (license.IsFeatureEnabled("SliceToDRDC"))
			{
				Globals.Ribbons.Ribbon.DRDC.Visible = true;
			}
			return true;
		}

		/// <summary>
		/// Reports an action and its description, together with the assembly version, through the
		/// Licenser.
		/// </summary>
		public void SendUsage(string action, string description)
		{
			string currentVersionNumber = Assembly.GetExecutingAssembly().GetName().Version.ToString();
			Licenser licenser = new Licenser();
			licenser.Usage(currentVersionNumber, action, description);
		}

		/// <summary>
		/// Walks left from target while the cell to its left still has a formula containing
		/// functionName, then returns the 1x4 block that starts at the leftmost such cell. Example:
		/// with the formula in B5:E5 and a double-click on D5, C5 matches (offset -1), B5 matches
		/// (-2) and A5 does not, so B5:E5 is returned.
		/// </summary>
		private Excel.Range GetFunctionRange(Excel.Range target, string functionName)
		{
			int offset = 0;
			bool done = false;

			while (!done)
			{
				string formula = Utils.getFormula(target.Offset[0, offset - 1]);
				if (formula.Contains(functionName))
				{
					offset--;
				}
				else
				{
					done = true;
				}
			}

			return target.Offset[0, offset].Resize[1, 4];
		}

		/// <summary>
		/// Makes _olationTaskPane the activated workbook's pane, creating and registering a
		/// right-docked pane 370 wide the first time a FullName is seen.
		/// </summary>
		private void onWorkbookActivate(Excel.Workbook activeBook)
		{
			// With no match, FirstOrDefault on key/value pairs yields a default pair whose Value
			// is null, which is what the test below checks.
			var bookSidebar = _olationSideBars.Where(wb => wb.Key == activeBook.FullName).FirstOrDefault();

			if (bookSidebar.Value == null)
			{
				_olationTaskPane = CustomTaskPanes.Add(new OlationSidebar(), "PowerExcel");
				_olationTaskPane.DockPosition = Microsoft.Office.Core.MsoCTPDockPosition.msoCTPDockPositionRight;
				_olationTaskPane.Width = 370;
				_olationSideBars.Add(activeBook.FullName, _olationTaskPane);
			}
			else
			{
				_olationTaskPane = bookSidebar.Value;
			}

		}

		/// <summary>
		/// Rewrites a member-selection formula after the user picks subsets in the dialog. The
		/// replacement function is chosen from the original function, the axis and the shape of the
		/// selection. Afterwards the filter entry is updated in the table cache whose header cells
		/// hold the formula.
		/// </summary>
		private void UpdateMembers(Excel.Range target, Excel.Worksheet sheet, ExcelFormula xlFormula, Subsets subsets, string memberRange, string axis, int position, string dimension, string sheetName, string bookName)
		{
			// arg(i) re-emits token i in its original form: a range reference stays bare and
			// anything else is quoted. Tokens 1 and 3 are the connection and database arguments,
			// so the rebuilt formula keeps the user's references.
			Func<int, string> arg = i => xlFormula[i].Subtype == ExcelFormulaTokenSubtype.Range ? xlFormula[i].Value : "\"" + xlFormula[i].Value + "\"";
			Excel.Range functionRange = GetFunctionRange(target, xlFormula[0].Value);
			if (xlFormula[0].Value == "OLAQueryMember")
			{
				// Query functions keep their subsets as JSON in the cell just right of the
				// four-cell function block, and the formula refers to that cell by address.
				Excel.Range memberStringRange = functionRange.Offset[0, 4].Resize[1, 1];
				memberStringRange.Value2 = subsets.ConvertToJson(dimension);
				functionRange.FormulaArray = string.Format("=OLAQueryMember({0},{1},\"{2}\",{3},\"{4}\",{5})", arg(1), arg(3), axis, position, dimension, memberStringRange.Address[Type.Missing, Type.Missing, Excel.XlReferenceStyle.xlA1]);
				sheet.Parent.RefreshAll();
				sheet.Calculate();
			}
			else if (xlFormula[0].Value == "OLAQuerySubsets")
			{
				Excel.Range memberStringRange = functionRange.Offset[0, 4].Resize[1, 1];
				memberStringRange.Value2 = subsets.ConvertToJson(dimension);
				functionRange.FormulaArray = string.Format("=OLAQuerySubsets({0},{1},\"{2}\",{3},\"{4}\",{5})", arg(1), arg(3), axis, position, dimension, memberStringRange.Address[Type.Missing, Type.Missing, Excel.XlReferenceStyle.xlA1]);
				sheet.Parent.RefreshAll();
				sheet.Calculate();
			}
			else
			{
				// More than one subset on a Filter axis, or on a Row axis of anything except
				// OLATableRange, becomes OLATableSubsets, with the subset string stored in the
				// side cell.
				if ((subsets.Count > 1) && ((axis.Equals("Filter", StringComparison.OrdinalIgnoreCase)) || ((axis.Equals("Row", StringComparison.OrdinalIgnoreCase)) && (xlFormula[0].Value != "OLATableRange"))))
				{
					Excel.Range memberStringRange = functionRange.Offset[0, 4].Resize[1, 1];
					memberStringRange.Value2 = subsets.ToSubsetsString();
					functionRange.FormulaArray = string.Format("=OLATableSubsets({0},{1},\"{2}\",{3},\"{4}\",{5})", arg(1), arg(3), axis, position, dimension, memberStringRange.Address[Type.Missing, Type.Missing, Excel.XlReferenceStyle.xlA1]);
					sheet.Calculate();
				}
				else
				{
					// Column axes, and the row axis of an OLATableRange, are not rewritten in
					// place; the whole slice is re-rendered from its table cache with the new edge
					// dimension.
					if ((axis.Equals("Column", StringComparison.OrdinalIgnoreCase)) || ((axis.Equals("Row", StringComparison.OrdinalIgnoreCase)) && (xlFormula[0].Value == "OLATableRange")))
					{
						string connName = GetValue(xlFormula[1].Value);
						Connection conn = new ConfigurationSettings().GetConnectionByName(connName);
						if (conn != null)
						{
							RecreateSlice(target, sheet, bookName, axis, new EdgeDimension(dimension, Utils.getDimensionType(this.GetOlationServiceURL(conn.Url), xlFormula[3].Value, dimension), position, subsets));
						}
					}
					else if (subsets.Count == 1)
					{
						if (subsets[0].Type != Subset.SUBSETTYPE.UNIQUE)
						{
							functionRange.FormulaArray = string.Format("=OLATableSubset({0},{1},\"{2}\",{3},\"{4}\",\"{5}\")", arg(1), arg(3), axis, position, dimension, subsets.ToSubsetsString());
							sheet.Calculate();
						}
						else
						{
							if ((subsets[0].Members != null) && (subsets[0].Members.Count == 1))
							{
								// memberRange is the cell the previous formula took its member
								// list from; it is emptied because OLATableMember carries its
								// member inline.
								if (memberRange != null)
								{
									sheet.Range[memberRange].Value2 = null;
								}
								functionRange.FormulaArray = string.Format("=OLATableMember({0},{1},\"{2}\",{3},\"{4}\",\"{5}\")", arg(1), arg(3), axis, position, dimension, subsets[0].ToMemberString(false, true));
								sheet.Calculate();
							}
							else if (subsets[0].Members != null)
							{
								// Without a memberRange, the list goes into the side cell and the
								// formula is rewritten to point at it. With one, the list is
								// written into that referenced cell with a leading apostrophe,
								// which makes Excel keep it as text, and the existing formula
								// stays as it was.
								if (memberRange == null)
								{
									Excel.Range memberStringRange = functionRange.Offset[0, 4].Resize[1, 1];
									memberStringRange.Value2 = subsets[0].ToMemberString(true, false);
									functionRange.FormulaArray = string.Format("=OLATableMembers({0},{1},\"{2}\",{3},\"{4}\",{5})", arg(1), arg(3), axis, position, dimension, memberStringRange.Address[Type.Missing, Type.Missing, Excel.XlReferenceStyle.xlA1]);
								}
								else
								{
									sheet.Range[memberRange].Value2 = "'" + subsets[0].ToMemberString(true, false);
								}

								sheet.Calculate();
							}
						}
					}
				}
			}

			// now update table cache
			Dictionary<string, ITableAddressCache> tableAddressCache = GetInputCache().GetAllTableAddressCache();
			if (tableAddressCache != null)
			{
				// Iterating a copy keeps the enumeration intact if SetTableAddressCache changes
				// the underlying dictionary.
				Dictionary<string, ITableAddressCache> tableAddressCacheCopy = new Dictionary<string, ITableAddressCache>(tableAddressCache);
				foreach (KeyValuePair<string, ITableAddressCache> idCacheItem in tableAddressCacheCopy)
				{
					string tableID = null;
					string tableSheetName = null;
					string tableandRange = null;

					// Cache keys carry the book, sheet and range; an entry is used only when its
					// book and sheet match the edited cell and its header addresses include the
					// function block.
					if (Utils.RetrieveFunctionReference(idCacheItem.Key, ref tableID, ref tableSheetName, ref tableandRange))
					{
						if (string.Equals(tableSheetName, sheetName) && string.Equals(tableID, bookName))
						{
							if (idCacheItem.Value.DimensionHeaderAddresses.Contains(functionRange.Address[Type.Missing, Type.Missing, Excel.XlReferenceStyle.xlA1]))
							{
								if (subsets.Count == 1)
								{
									Subset subset = subsets[0];
									EdgeDimension dim = idCacheItem.Value.Parameters.Filters.Where(x => string.Equals(x.Name, dimension)).FirstOrDefault();
									// Only a single unique subset replaces the filter's stored
									// edge dimension, keeping its name, type and index; the method
									// returns after the first matching table.
									if ((dim != null) && (subset.Type == Subset.SUBSETTYPE.UNIQUE))
									{
										EdgeDimension newEdgeDim = new EdgeDimension(dim.Name, dim.Type, dim.Index, subsets);

										// replace tablecache
										ITableAddressCache newTableCache = idCacheItem.Value;
										newTableCache.Parameters.Filters.Remove(dim);
										newTableCache.Parameters.Filters.Add(newEdgeDim);
										GetInputCache().SetTableAddressCache(tableID, tableSheetName, tableandRange, newTableCache);
										return;
									}
								}
							}
						}
					}
				}
			}
		}
		/// <summary>
		/// Re-renders a slice after one of its row or column dimensions changed. It acts only while
		/// the function cell still holds the table's function; it then clears the table block,
		/// swaps the edge dimension into the cached parameters by name, builds a slice builder of
		/// the table's type and renders it.
		/// </summary>
		private void RecreateSliceFromTableCache(Excel.Worksheet sheet, string axis, ITableAddressCache tableCache, EdgeDimension edgeDim)
		{
			if ((tableCache != null) && Utils.CellContainsFunction(sheet.Range[tableCache.FunctionAddress], tableCache.TableType))
			{


				int edimLeft = sheet.Range[tableCache.DatabaseAddress].Offset[0, -1].Column;
				int edimTop = sheet.Range[tableCache.DatabaseAddress].Offset[0, -1].Row;
				int edimRight = sheet.Range[tableCache.TableRangeAddress].Column + Math.Max(sheet.Range[tableCache.TableRangeAddress].Columns.Count - 1, 6);
				int edimBottom = sheet.Range[tableCache.TableRangeAddress].Row + sheet.Range[tableCache.TableRangeAddress].Rows.Count - 1;
				// The same rectangle as UpdateTaskPane computes, at least seven columns wide, is
				// cleared so that stale cells do not survive a smaller result.
				sheet.Range[sheet.Cells[edimTop, edimLeft], sheet.Cells[edimBottom, edimRight]].ClearContents();

				// The axis is compared exactly, so only "Row" and "Column" swap a dimension; a
				// name with no match leaves the lists unchanged.
				if (axis == "Row")
				{
					int ctr = 0;
					foreach (EdgeDimension ed in tableCache.Parameters.Rows)
					{
						if (ed.Name == edgeDim.Name)
						{
							// The loop breaks right after the assignment, so enumeration never
							// continues over the changed list.
							tableCache.Parameters.Rows[ctr] = edgeDim;
							break;
						}
						ctr++;
					}
				}
				else if (axis == "Column")
				{
					int ctr = 0;
					foreach (EdgeDimension ed in tableCache.Parameters.Columns)
					{
						if (ed.Name == edgeDim.Name)
						{
							tableCache.Parameters.Columns[ctr] = edgeDim;
							break;
						}
						ctr++;
					}
				}

				// The three builders receive identical settings; only the builder class follows
				// TableType.
				SliceBuilder builder = null;
				if (tableCache.TableType == TABLETYPE.PIVOT)
				{
					builder = new OlaPivotTableSliceBuilder
					{
						Connection = tableCache.Parameters.Connection,
						WindowsAuthentication = tableCache.Parameters.Connection.WindowsAuthentication,
						Cube = tableCache.Parameters.Cube,
						FilterDimensions = tableCache.Parameters.Filters,
						RowDimensions = tableCache.Parameters.Rows,
						ColumnDimensions = tableCache.Parameters.Columns,
						ConstrainRows = tableCache.Parameters.Options.ConstrainEmptyRows,
						DeleteRemovedRows = tableCache.Parameters.Options.DeleteRemovedRows,
						DynamicRowLabels = tableCache.Parameters.Options.DynamicRowLabels,
						FunctionAddress = tableCache.FunctionAddress,
						StartCellAddress = tableCache.StartCellAddress,
					};
				}
				else if (tableCache.TableType == TABLETYPE.DATATABLE)
				{
					builder = new OlaDataTableSliceBuilder
					{
						Connection = tableCache.Parameters.Connection,
						WindowsAuthentication = tableCache.Parameters.Connection.WindowsAuthentication,
						Cube = tableCache.Parameters.Cube,
						FilterDimensions = tableCache.Parameters.Filters,
						RowDimensions = tableCache.Parameters.Rows,
						ColumnDimensions = tableCache.Parameters.Columns,
						ConstrainRows = tableCache.Parameters.Options.ConstrainEmptyRows,
						DeleteRemovedRows = tableCache.Parameters.Options.DeleteRemovedRows,
						DynamicRowLabels = tableCache.Parameters.Options.DynamicRowLabels,
						FunctionAddress = tableCache.FunctionAddress,
						StartCellAddress = tableCache.StartCellAddress
					};
				}
				else if (tableCache.TableType == TABLETYPE.READWRITE)
				{
					builder = new OlaReadWriteSliceBuilder
					{
						Connection = tableCache.Parameters.Connection,
						WindowsAuthentication = tableCache.Parameters.Connection.WindowsAuthentication,
						Cube = tableCache.Parameters.Cube,
						FilterDimensions = tableCache.Parameters.Filters,
						RowDimensions = tableCache.Parameters.Rows,
						ColumnDimensions = tableCache.Parameters.Columns,
						ConstrainRows = tableCache.Parameters.Options.ConstrainEmptyRows,
						DeleteRemovedRows = tableCache.Parameters.Options.DeleteRemovedRows,
						DynamicRowLabels = tableCache.Parameters.Options.DynamicRowLabels,
						FunctionAddress = tableCache.FunctionAddress,
						StartCellAddress = tableCache.StartCellAddress,
					};
				}
				sheet.Range[tableCache.DatabaseAddress].Offset[0, -1].Select();
				// InitializeConfiguration runs on the filled builder before the producer renders
				// it.
				builder.InitializeConfiguration();
				SliceProducer producer = new SliceProducer();
				producer.Render(builder);
			}
		}
		/// <summary>
		/// Finds the table whose dimension header cells contain target on this sheet and book,
		/// re-renders it with edgeDim, and stops at the first match; nothing happens when no header
		/// contains target.
		/// </summary>
		private void RecreateSlice(Excel.Range target, Excel.Worksheet sheet, string bookName, string axis, EdgeDimension edgeDim)
		{
			Dictionary<string, ITableAddressCache> tableAddressCache = GetInputCache().GetAllTableAddressCache();
			if (tableAddressCache != null)
			{
				ITableAddressCache foundCache = null;

				foreach (KeyValuePair<string, ITableAddressCache> idCacheItem in tableAddressCache)
				{
					foreach (string headerAddress in idCacheItem.Value.DimensionHeaderAddresses)
					{
						if (Utils.IsCellWithinRange(target, sheet.Range[headerAddress]))
						{
							string tableID = null;
							string tableSheetName = null;
							string tableandRange = null;

							if (Utils.RetrieveFunctionReference(idCacheItem.Key, ref tableID, ref tableSheetName, ref tableandRange))
							{
								if (string.Equals(tableSheetName, sheet.Name) && string.Equals(tableID, bookName))
								{
									foundCache = idCacheItem.Value;
									RecreateSliceFromTableCache(sheet, axis, foundCache, edgeDim);
									return;
								}
							}
						}
					}
				}
			}
		}


		/// <summary>
		/// Turns a double-click on an OLA function cell into a picker dialog and a rewritten
		/// formula. Arguments sit at odd token indices (1, 3, 5, ...) and are resolved through
		/// GetValue, so each may be a literal or a cell reference. Setting Cancel suppresses
		/// Excel's own in-cell editing; other formulas or an unknown connection leave the
		/// double-click to Excel, and any exception is logged.
		/// </summary>
		private void onSheetDoubleClick(Object sh, Excel.Range target, ref bool Cancel)
		{
			try
			{
				if (target != null)
				{
					Excel.Worksheet sheet = (Excel.Worksheet)sh;
					string sheetName = sheet.Name;
					string bookName = sheet.Parent.Name;
					string formula = Utils.getFormula(target);

					if (!String.IsNullOrEmpty(formula))
					{
						ExcelFormula xlFormula = new ExcelFormula(formula);
						Func<int, string> arg = i => xlFormula[i].Subtype == ExcelFormulaTokenSubtype.Range ? xlFormula[i].Value : "\"" + xlFormula[i].Value + "\"";

						// The first argument names a configured connection; if no connection has
						// that name, nothing is handled.
						string serverName = GetValue(xlFormula[1].Value);
						Connection conn = new ConfigurationSettings().GetConnectionByName(serverName);
						if (conn != null)
						{
							if (xlFormula[0].Value == "OLATableMembers" || xlFormula[0].Value == "OLATableMember" || xlFormula[0].Value == "OLATableSubset" || xlFormula[0].Value == "OLATableRange" || xlFormula[0].Value == "OLATableSubsets" || xlFormula[0].Value == "OLAQueryMember" || xlFormula[0].Value == "OLAQuerySubsets")
							{
								string mainDatabaseName = GetValue(xlFormula[3].Value);
								string axis = GetValue(xlFormula[5].Value);
								int position = 0;
								// A non-numeric position leaves 0, because TryParse sets its out
								// value to 0 on failure.
								Int32.TryParse(xlFormula[7].Value, out position);
								string dimensionName = GetValue(xlFormula[9].Value);
								string memberRange = null;
								// The sixth argument is either a cell reference holding the member
								// list, recorded as memberRange, or the member text itself;
								// GetValue yields the text in both cases.
								if (xlFormula[11].Subtype == ExcelFormulaTokenSubtype.Range)
								{
									memberRange = xlFormula[11].Value;
								}
								string memberString = GetValue(xlFormula[11].Value);
								Subsets subs = new Subsets();
								// Each function stores its selection differently, so the current
								// selection is rebuilt per function before the dialog opens:
								// inline subset text, subsets parsed against the dimension's
								// members, one member, a member list, members read from a range,
								// or JSON.
								if (xlFormula[0].Value == "OLATableSubset")
								{
									subs.Add(new Subset(dimensionName, memberString));
								}
								else if (xlFormula[0].Value == "OLATableSubsets")
								{
									subs.ParseStringIntoSubsets(dimensionName, memberString, GetOlationServiceURL(conn.Url).GetMembers(conn.Database, dimensionName));
								}
								else if (xlFormula[0].Value == "OLATableMember")
								{
									Member member = Utils.StringToMember(GetOlationServiceURL(conn.Url), conn.Database, dimensionName, memberString);
									Members members = new Members();
									members.Add(member);
									subs.Add(new Subset(dimensionName, members));
								}
								else if (xlFormula[0].Value == "OLATableMembers")
								{
									Members members = Utils.StringToMembers(GetOlationServiceURL(conn.Url), conn.Database, dimensionName, memberString);
									subs.Add(new Subset(dimensionName, members));
								}
								else if (xlFormula[0].Value == "OLATableRange")
								{
									// check that it was created
									if (memberRange != null)
									{
										// The members listed in the referenced range are resolved
										// and simplified into one subset; without a range
										// reference subs stays empty.
										string usedRangeMemberString = Utils.MembersFromParameter(GetOlationServiceURL(conn.Url), conn.Database, dimensionName, sheet.Range[memberRange]);
										Members members = Utils.StringToMembers(GetOlationServiceURL(conn.Url), conn.Database, dimensionName, usedRangeMemberString);
										members.Simplify();
										subs.Add(new Subset(dimensionName, members));
									}
								}
								else if (xlFormula[0].Value == "OLAQueryMember" || xlFormula[0].Value == "OLAQuerySubsets")
								{
									try
									{
										// A deserialization exception leaves subs as the empty set
										// created above, so the dialog opens without a prior
										// selection.
										subs = JsonConvert.DeserializeObject<Subsets>(memberString);
									}
									catch (Exception)
									{
									}
								}


								EdgeDimension edgeDim = new EdgeDimension(dimensionName, Utils.getDimensionType(GetOlationServiceURL(conn.Url), conn.Database, dimensionName), position, subs);
								// Only the Filter axis opens the member dialog in filter mode.
								bool IsFilter = axis == "Filter";
								using (var form = new MemberSelectionForm(conn, mainDatabaseName, edgeDim, IsFilter))
								{
									var result = form.ShowDialog();
									if (result == DialogResult.OK)
									{
										if (form.SelectedMembers != null)
										{
											UpdateMembers(target, sheet, xlFormula, form.SelectedMembers, memberRange, axis, position, dimensionName, sheetName, bookName);
											// After a member edit the selection handler runs again
											// for the active cell, refreshing the sidebar and the
											// remembered read-write formula.
											if ((xlFormula[0].Value == "OLATableMembers") || (xlFormula[0].Value == "OLATableMember"))
											{
												onSelectionChange(Application.ActiveSheet, Application.ActiveCell);
											}
										}
									}
									// Cancel is set whether or not the dialog was accepted.
									Cancel = true;
									return;
								}
							}
							else if (xlFormula[0].Value == "OLACube")
							{
								string mainDatabaseName = GetValue(xlFormula[3].Value);
								CubePicker picker = new CubePicker(conn, mainDatabaseName);

								DialogResult result = picker.ShowDialog();
								if (result == DialogResult.OK && picker.SelectedCube != null)
								{
									// Picker results are written as quoted literals, while the
									// existing arguments keep their reference-or-literal form
									// through arg.
									target.Formula = string.Format("=OLACube({0},\"{1}\")", arg(1), picker.SelectedCube);
								}
								Cancel = true;
							}
							else if (xlFormula[0].Value == "OLACubeDimension")
							{
								string mainDatabaseName = GetValue(xlFormula[3].Value);
								string cubeName = GetValue(xlFormula[5].Value);
								DimensionPicker picker = new DimensionPicker(conn, mainDatabaseName, cubeName);

								DialogResult result = picker.ShowDialog();
								if (result == DialogResult.OK && picker.SelectedDimension != null)
								{
									target.Formula = string.Format("=OLACubeDimension({0},{1},\"{2}\")", arg(1), arg(3), picker.SelectedDimension);
								}
								Cancel = true;
							}
							else if (xlFormula[0].Value == "OLACubeMember")
							{
								string databaseName = GetValue(xlFormula[3].Value);
								string cubeName = GetValue(xlFormula[5].Value);
								string dimensionName = GetValue(xlFormula[7].Value);
								MemberPicker picker = new MemberPicker(conn, databaseName, cubeName, dimensionName);
								DialogResult result = picker.ShowDialog();
								if (result == DialogResult.OK && !String.IsNullOrEmpty(picker.SelectedMemberName))
								{
									target.Formula = string.Format("=OLACubeMember({0},{1},{2},\"{3}\")", arg(1), arg(3), arg(5), picker.SelectedMemberName);
								}
								Cancel = true;
							}
							else if (xlFormula[0].Value == "OLADimension")
							{
								string databaseName = GetValue(xlFormula[3].Value);
								// Here the pickers get null in their second slot and the database
								// in the third, unlike the cube variants above.
								DimensionPicker picker = new DimensionPicker(conn, null, databaseName);

								DialogResult result = picker.ShowDialog();
								if (result == DialogResult.OK && picker.SelectedDimension != null)
								{
									target.Formula = string.Format("=OLADimension({0},\"{1}\")", arg(1), picker.SelectedDimension);
								}
								Cancel = true;
							}
							else if (xlFormula[0].Value == "OLAMember")
							{
								string databaseName = GetValue(xlFormula[3].Value);
								string hierName = GetValue(xlFormula[5].Value);

								MemberPicker picker = new MemberPicker(conn, null, databaseName, hierName);
								DialogResult result = picker.ShowDialog();
								if (result == DialogResult.OK && !String.IsNullOrEmpty(picker.SelectedMemberName))
								{
									string serverSubString = xlFormula[1].Subtype == ExcelFormulaTokenSubtype.Range ? xlFormula[1].Value : "\"" + xlFormula[1].Value + "\"";
									string dimensionSubString = xlFormula[3].Subtype == ExcelFormulaTokenSubtype.Range ? xlFormula[3].Value : "\"" + xlFormula[3].Value + "\"";
									target.Formula = string.Format("=OLAMember({0},{1},\"{2}\")", serverSubString, dimensionSubString, picker.SelectedMemberName);
								}
								Cancel = true;
							}
							else if (xlFormula[0].Value == "OLACalculation")
							{
								string dimensionName = GetValue(xlFormula[3].Value);
								CustomCalculationForm form = new CustomCalculationForm(conn, null, new EdgeDimension(dimensionName, EdgeDimension.DIMENSIONTYPE.STANDARD, 0, null));
								form.Expression = GetValue(xlFormula[5].Value);
								DialogResult result = form.ShowDialog();
								if (result == DialogResult.OK && !String.IsNullOrEmpty(form.Expression))
								{
									string serverSubString = xlFormula[1].Subtype == ExcelFormulaTokenSubtype.Range ? xlFormula[1].Value : "\"" + xlFormula[1].Value + "\"";
									string dimensionSubString = xlFormula[3].Subtype == ExcelFormulaTokenSubtype.Range ? xlFormula[3].Value : "\"" + xlFormula[3].Value + "\"";
									// Double quotes in the expression are doubled, Excel's escape
									// inside a string literal, so the rebuilt formula stays well
									// formed.
									string expressionString = form.Expression.Replace("\"", "\"\"");
									target.Formula = string.Format("=OLACalculation({0},{1},\"{2}\")", serverSubString, dimensionSubString, expressionString);
								}
								Cancel = true;
							}
						}
					}
				}
			}
			catch (Exception err)
			{
				ErrorLogger.Log(err);
			}
		}

		/// <summary>
		/// Subscribed in ThisAddIn_Startup; has no body.
		/// </summary>
		private void onSheetRightClick(object sheet, Microsoft.Office.Interop.Excel.Range target, ref bool Cancel)
		{
		}

		/// <summary>
		/// Builds the cube coordinate of one cell from single-member filters plus its column and
		/// row header members, and asks the server for the stored value. An empty column header
		/// clears validPoint, and then no request is made; null is returned then and whenever the
		/// server sends no value.
		/// </summary>
		private object ReadCellValue(Excel.Worksheet sheet, Excel.Range target, ITableAddressCache cache, ref bool validPoint)
		{
			object value = null;
			List<Tuple> tuples = new List<Tuple>();

			// Only filters whose first subset is a unique single member become coordinates; any
			// other filter is left out of the point.
			foreach (var filter in cache.Parameters.Filters)
			{
				if (filter.Subsets.Count >= 1)
				{
					Subset subset = filter.Subsets[0];
					if ((subset.Type == Subset.SUBSETTYPE.UNIQUE) && (subset.Members.Count == 1))
					{
						Tuple tuple = new Tuple();
						tuple.Name = filter.Name;
						tuple.Members = new List<string>();
						tuple.Members.Add(subset.Members[0].Name);
						tuples.Add(tuple);
					}
				}
			}

			foreach (var column in cache.Parameters.Columns)
			{
				// Column members come from header rows above the table range's first row;
				// GetColumnMember works out the offsets.
				Tuple colMember = GetColumnMember(sheet, column, cache.TableType, cache.Parameters.Columns.Count, target.Column, sheet.Range[cache.TableRangeAddress].Row);
				if (colMember != null)
				{
					tuples.Add(colMember);
				}
				else
				{
					validPoint = false;
				}
			}
			foreach (var row in cache.Parameters.Rows)
			{
				Tuple rowMember = GetRowMember(sheet, row, cache.TableType, target.Row, sheet.Range[cache.TableRangeAddress].Column);
				if (rowMember != null)
				{
					tuples.Add(rowMember);
				}
				else
				{
					validPoint = false;
				}
			}

			if (validPoint)
			{
				Point p = new Point();
				p.Dimensions = tuples.ToList<Tuple>();
				// The cell's current value travels with the read request.
				p.Value = target.Value2;
				ReadWriteResponse response = GetOlationServiceURL(cache.Parameters.Connection.Url).ReadValue(cache.Parameters.Connection.Database, cache.Parameters.Cube, p);

				if ((response != null) && (response.Value != null))
				{
					value = response.Value;
				}
			}

			return value;
		}

		/// <summary>
		/// Sends every non-empty cell of target to the cube as one batch of points, each made of
		/// the filter members plus that cell's column and row header members. Cells with an empty
		/// column header are skipped, and an empty batch sends nothing.
		/// </summary>
		private void WriteRange(Excel.Worksheet sheet, Excel.Range target, ITableAddressCache cache)
		{
			List<Tuple> tuples = new List<Tuple>();

			foreach (var filter in cache.Parameters.Filters)
			{
				if (filter.Subsets.Count >= 1)
				{
					Subset subset = filter.Subsets[0];
					if ((subset.Type == Subset.SUBSETTYPE.UNIQUE) && (subset.Members.Count == 1))
					{
						Tuple tuple = new Tuple();
						tuple.Name = filter.Name;
						tuple.Members = new List<string>();
						tuple.Members.Add(subset.Members[0].Name);
						tuples.Add(tuple);
					}
				}
			}

			Points points = new Points();

			foreach (Excel.Range r in target)
			{
				if (r.Value2 != null)
				{
					// Each cell starts from its own copy of the filter tuples, so header tuples of
					// one cell do not carry over to the next.
					List<Tuple> lR = new List<Tuple>(tuples);
					bool valid = true;
					foreach (var column in cache.Parameters.Columns)
					{
						Tuple colMember = GetColumnMember(sheet, column, cache.TableType, cache.Parameters.Columns.Count, r.Column, sheet.Range[cache.TableRangeAddress].Row);
						if (colMember != null)
						{
							lR.Add(colMember);
						}
						else
						{
							valid = false;
						}
					}
					foreach (var row in cache.Parameters.Rows)
					{
						Tuple rowMember = GetRowMember(sheet, row, cache.TableType, r.Row, sheet.Range[cache.TableRangeAddress].Column);
						if (rowMember != null)
						{
							lR.Add(rowMember);
						}
						else
						{
							valid = false;
						}
					}

					if (valid)
					{
						Point p = new Point();
						p.Dimensions = lR.ToList<Tuple>();
						p.Value = r.Value2;
						points.Add(p);
					}
				}
			}
			if (points.Count > 0)
			{
				// Events are switched off while the service writes, so nothing it triggers in
				// Excel re-enters these handlers; finally switches them back on even when the
				// write throws.
				Application.EnableEvents = false;
				try
				{
					GetOlationServiceURL(cache.Parameters.Connection.Url).WriteValues(cache.Parameters.Connection.Database, cache.Parameters.Cube, points);
				}
				finally
				{
					Application.EnableEvents = true;
				}
			}
		}

		/// <summary>
		/// After each sheet calculation, pastes pending table results into their ranges and fills
		/// read-write caches from the cube. IsCalculating is set first and cleared at the end even
		/// after a logged exception, so onSheetChange ignores the pasted values. With embedded
		/// Excel formulas, formula cells are coloured and compared with the cube, differing ones
		/// are written back, and the sheet is calculated once more after the flags clear.
		/// </summary>
		private void onSheetCalculate(Object sh)
		{
			bool recalculate = false;
			IsCalculating = true;
			GetInputCache().IsCalculating = true;
			try
			{
				Excel.Worksheet sheet = (Excel.Worksheet)sh;
				string sheetName = sheet.Name;
				string bookName = sheet.Parent.Name;

				List<ITableAddressCache> sheetCacheList = GetInputCache().GetTableCacheForSheet(bookName, sheetName);
				if (sheetCacheList != null)
				{
					foreach (ITableAddressCache sheetCache in sheetCacheList)
					{
						// A table is pasted once: Rendered marks it done, and a function address
						// spanning several cells is skipped.
						if (!sheetCache.Rendered && !Utils.HasMultipleCellsInRange(sheet.Range[sheetCache.FunctionAddress]))
						{
							// range is bigger after first calc
							AdjustFunctionRange(sheet, sheetCache);

							// tableValues is indexed from 0 by offset from the range's top-left
							// cell. Example: the cell at row 12, column 4 of a range starting at
							// row 10, column 3 reads [2, 1].
							object[,] tableValues = GetInputCache().GetTableValues(bookName, sheetName, sheetCache.FunctionAddress);
							if (tableValues != null)
							{
								string rangeAddress = sheetCache.TableRangeAddress;
								sheetCache.Rendered = true;

								// With embedded formulas the whole-range paste is skipped, so
								// formulas in the range are kept; non-formula cells get their
								// values one at a time below.
								if (!sheetCache.Parameters.Options.EmbeddedExcelFormulas)
								{
									sheet.Range[rangeAddress].Value2 = tableValues;
								}

								object[,] tableFormatting = GetInputCache().GetTableFormatting(bookName, sheetName, sheetCache.FunctionAddress);
								if ((tableFormatting != null) || (sheetCache.Parameters.Options.EmbeddedExcelFormulas))
								{
									ConfigurationSettings settings = new ConfigurationSettings();
									int iStartRow = sheet.Range[rangeAddress].Row;
									int iStartColumn = sheet.Range[rangeAddress].Column;

									foreach (Excel.Range r in sheet.Range[rangeAddress])
									{
										bool colored = false;
										if (sheetCache.Parameters.Options.EmbeddedExcelFormulas)
										{
											if (r.HasFormula)
											{
												colored = true;
												r.Font.Color = System.Drawing.ColorTranslator.ToOle(System.Drawing.Color.FromArgb(settings.Configuration.SliceOptions.ExcelFunctionColor));

												// only look at value if not an excel function
												bool validFunction = true;
												object val = ReadCellValue(sheet, r, sheetCache, ref validFunction);
												// A write-back happens when the cell is empty, the
												// cube returns null, or the two values differ; an
												// incomplete coordinate skips it.
												if ((validFunction) && ((r.Value2 == null) || (val == null) || !val.Equals(r.Value2)))
												{
													WriteRange(sheet, r, sheetCache);
													recalculate = true;
												}
											}
											else
											{
												r.Value2 = tableValues[r.Row - iStartRow, r.Column - iStartColumn];
											}
										}

										if ((tableFormatting != null) && !colored)
										{
											// An empty formatting array paints every cell black;
											// otherwise each cell takes the Color stored at its
											// offset.
											if (tableFormatting.Length > 0)
											{
												r.Font.Color = System.Drawing.ColorTranslator.ToOle((System.Drawing.Color)tableFormatting[r.Row - iStartRow, r.Column - iStartColumn]);
											}
											else
											{
												r.Font.Color = System.Drawing.ColorTranslator.ToOle(System.Drawing.Color.Black);
											}
										}
									}
								}
							}
						}
					}
				}

				bool keepIsReadWrite = false;
				Dictionary<string, ReadWriteSheetCache> cacheList = GetInputCache().GetReadWriteSheetCaches(bookName, sheetName);
				if (cacheList != null)
				{
					foreach (KeyValuePair<string, ReadWriteSheetCache> cache in cacheList)
					{
						// keepIsReadWrite ends true if any cache for the sheet had already been
						// calculated before this pass.
						keepIsReadWrite |= cache.Value.Calculated;
						if (!cache.Value.Calculated)
						{
							Points points = new Points();
							foreach (ReadWriteCell r in cache.Value)
							{
								points.Add(r.Point);
							}

							ConfigurationSettings settings = new ConfigurationSettings();
							Connection connection = settings.GetConnectionByName(cache.Value.Database);
							if (connection != null)
							{
								// All points of one cache go in a single ReadValues call, and the
								// answers are copied back by position, so response i belongs to
								// point i.
								ReadWriteResponses response = GetOlationServiceURL(connection.Url).ReadValues(connection.Database, cache.Value.Cube, points);
								if (response != null)
								{
									for (int i = 0; i < points.Count; i++)
									{
										points[i].Value = response[i].Value;
									}
								}
							}
							cache.Value.Calculated = true;
						}
					}
					// If any cache had been calculated before this pass, the sheet's read-write
					// caches are deleted; otherwise the sheet is calculated again now that the
					// values are filled in.
					if (keepIsReadWrite)
					{
						GetInputCache().DeleteReadWriteSheetCache(bookName, sheetName);
					}
					else
					{
						sheet.Calculate();
					}
				}

				if (!recalculate && Marshal.IsComObject(sheet)) Marshal.ReleaseComObject(sheet);  // else released after the recalculation below
			}
			catch (Exception err)
			{
				ErrorLogger.Log(err);
			}

			IsCalculating = false;
			GetInputCache().IsCalculating = false;

			// recalcualte in case executing code calculates
			if (recalculate)
			{
				// Tables pasted in the first pass are marked Rendered, so the pass this Calculate
				// raises does not compare and write them back again.
				Excel.Worksheet sheet = (Excel.Worksheet)sh;
				sheet.Calculate();				
				if (Marshal.IsComObject(sheet)) Marshal.ReleaseComObject(sheet);
			}
		}

		/// <summary>
		/// Reconciles a table's new range with its previous one before values are pasted; nothing
		/// happens without an old range. A smaller range loses its surplus rows, deleted under
		/// DeleteRemovedRows and otherwise only cleared; a larger one gets rows inserted only under
		/// DynamicRowLabels or ConstrainEmptyRows.
		/// </summary>
		private void AdjustFunctionRange(Excel.Worksheet sheet, ITableAddressCache tableAddressCache)
		{
			if (tableAddressCache.OldTableRangeAddress != null)
			{
				// if too big delete delta
				Excel.Range oldTableRange = sheet.Range[tableAddressCache.OldTableRangeAddress];
				Excel.Range currentTableRange = sheet.Range[tableAddressCache.TableRangeAddress];

				if (currentTableRange.Rows.Count < oldTableRange.Rows.Count)
				{
					if (tableAddressCache.Parameters.Options.DeleteRemovedRows)
					{
						// Example: a new range at row 5 with 3 rows against an old one with 8
						// deletes rows "6:10", five rows just below the first table row, shifting
						// later content up.
						string rows = string.Format("{0}:{1}", currentTableRange.Row + 1, currentTableRange.Row + (oldTableRange.Rows.Count - currentTableRange.Rows.Count));
						sheet.Rows[rows].Delete(Excel.XlDeleteShiftDirection.xlShiftUp);
					}
					else
					{
						// Clears the old range's tail across the new range's columns, from old.Row
						// plus the new row count to the old last row. Example: old at row 5 with 8
						// rows, new with 3, clears rows 8 to 12.
						sheet.Range[sheet.Cells[oldTableRange.Row + currentTableRange.Rows.Count, currentTableRange.Column], sheet.Cells[oldTableRange.Row + oldTableRange.Rows.Count - 1, currentTableRange.Column + currentTableRange.Columns.Count - 1]].ClearContents();
					}
				}
				else if (currentTableRange.Rows.Count > oldTableRange.Rows.Count)
				{
					if (tableAddressCache.Parameters.Options.DynamicRowLabels || tableAddressCache.Parameters.Options.ConstrainEmptyRows)
					{
						// if too small insert delta
						string insertRange = string.Format("{0}:{1}", currentTableRange.Row + 1, currentTableRange.Row + (currentTableRange.Rows.Count - oldTableRange.Rows.Count));
						// Example: 3 old rows and 7 new rows at row 5 insert rows "6:9", four rows
						// that push content below the table down.
						sheet.Rows[insertRange].Insert();
					}
				}
			}
		}

		/// <summary>
		/// Writes user edits back to the cube. An edit to the cell whose OLAReadWrite formula was
		/// remembered on selection is written as one point, and the formula is then put back; any
		/// other edit inside a table's data range goes through WriteRange. Changes made while
		/// IsCalculating is set are ignored.
		/// </summary>
		private void onSheetChange(object Sh, Excel.Range target)
		{
			if (IsCalculating)
			{
				return;
			}

			try
			{
				Excel.Worksheet sheet = (Excel.Worksheet)Sh;
				string bookName = sheet.Parent.Name;

				if (target != null)
				{
					var cellValue = target.Value2;
					if (cellValue != null)
					{
						string cellAddress = target.AddressLocal[Type.Missing, Type.Missing, Excel.XlReferenceStyle.xlA1];
						string readWriteFormula = GetInputCache().GetActiveReadWrite(bookName, sheet.Name, cellAddress);
						// A value equal to ReadWriteCellMsg.CalculatingCell is not treated as an
						// edit.
						if ((readWriteFormula != null) && (!(cellValue is string) || (cellValue != ReadWriteCellMsg.CalculatingCell)))
						{
							string[] parameters = new string[0];
							if (!string.IsNullOrEmpty(readWriteFormula))
							{
								// The text between the first '(' and the last character is split
								// on commas outside double quotes. Example:
								// =OLAReadWrite("Conn","Sales","East",A1) yields "Conn", "Sales",
								// "East" and A1.
								int start = readWriteFormula.IndexOf('(') + 1;
								int length = readWriteFormula.Length - 1 - start;
								parameters = System.Text.RegularExpressions.Regex.Split(readWriteFormula.Substring(start, length), ",(?=(?:[^\"]*\"[^\"]*\")*[^\"]*$)");  // commas outside quoted names
							}

							// Parameter 0 names the connection and 1 the cube; each later
							// parameter i is a member of dimension i - 2 in the order
							// GetCubeDimensions returns.
							string connectionName = GetValue(parameters[0]);
							string cubeName = GetValue(parameters[1]);
							Connection connection = new ConfigurationSettings().GetConnectionByName(connectionName);
							if (connection != null)
							{
								List<Dimension> dimensions = GetOlationServiceURL(connection.Url).GetCubeDimensions(connection.Database, cubeName);
								if (dimensions != null)
								{
									List<Tuple> tuples = new List<Tuple>();
									for (int i = 2; i < parameters.Length; i++)
									{
										string memberName = GetValue(parameters[i]);
										tuples.Add(new Tuple() { Name = dimensions[i - 2].Name, Members = new List<string>() { memberName } });
									}

									Point point = new Point();
									point.Dimensions = tuples;
									point.Value = cellValue;
									GetOlationServiceURL(connection.Url).WriteValue(connection.Database, cubeName, point);
								}
							}

							// SetActiveReadWriteIsResetting is called before the formula goes back
							// into the cell, an assignment that itself raises SheetChange again.
							GetInputCache().SetActiveReadWriteIsResetting();
							target.Formula = readWriteFormula;
						}
						else
						{
							Dictionary<string, ITableAddressCache> tableAddressCache = GetInputCache().GetAllTableAddressCache();
							if (tableAddressCache != null)
							{
								foreach (KeyValuePair<string, ITableAddressCache> idCacheItem in tableAddressCache)
								{
									string tableID = null;
									string tableSheetName = null;
									string tableandRange = null;

									if (Utils.RetrieveFunctionReference(idCacheItem.Key, ref tableID, ref tableSheetName, ref tableandRange))
									{
										string tableRangeAddress = idCacheItem.Value.TableRangeAddress;
										bool inTableRange = Utils.IsCellWithinRange(target, sheet.Range[tableRangeAddress]);
										bool hasFunction = idCacheItem.Value.TableType != TABLETYPE.READWRITE && Utils.CellContainsFunction(sheet.Range[idCacheItem.Value.FunctionAddress], idCacheItem.Value.TableType); // a read-write slice writes back through its OLAReadWrite cells (above)
										// Every table whose range and sheet match receives the
										// edit, not only the first.
										if (string.Equals(sheet.Name, tableSheetName) && string.Equals(bookName, tableID) && inTableRange && hasFunction)
										{
											WriteRange(sheet, target, idCacheItem.Value);
										}
									}
								}
							}
						}
					}
				}
			}
			catch (Exception err)
			{
				ErrorLogger.Log(err);
			}
		}

		/// <summary>
		/// Reads the column header member above a data cell. Data tables take it from the row just
		/// above and split it on '-' into one part per column dimension. Pivot tables stack
		/// headers, with index 0 one row up and index k at columnCount - k + 1 rows up. Example:
		/// two column dimensions in a pivot whose range starts at row 10 read index 0 at row 9 and
		/// index 1 at row 8.
		/// </summary>
		private Tuple GetColumnMember(Excel.Worksheet sheet, EdgeDimension edgeDim, TABLETYPE type, int columnCount, int column, int row)
		{
			if (type == TABLETYPE.DATATABLE)
			{
				row -= 1;
			}
			else if (type == TABLETYPE.PIVOT)
			{
				row -= ((edgeDim.Index == 0) ? 1 : (columnCount - edgeDim.Index + 1));
			}

			// An empty header cell returns null, which the callers treat as an incomplete
			// coordinate.
			string colMem = sheet.Cells[row, column].Value2;
			if (colMem == null)
			{
				return null;
			}

			if (type == TABLETYPE.DATATABLE)
			{
				string[] temps = colMem.Split(new string[] { "-" }, StringSplitOptions.None);
				// Index k takes part k - 1, and index 0 takes part 0. Example: "East-Q1" with
				// index 2 gives "Q1"; with fewer parts than the index, the whole text is kept.
				if (temps.Length >= edgeDim.Index)
				{
					colMem = temps[(edgeDim.Index > 0) ? edgeDim.Index - 1 : 0];
				}
			}
			return new Tuple() { Name = edgeDim.Name, Members = new List<string>() { colMem } };
		}

		private Tuple GetRowMember(Excel.Worksheet sheet, EdgeDimension edgeDim, TABLETYPE type, int row, int column)
		{


			// Reads from the table range's leading columns: index k at column + k - 1, index 0 at
			// column itself. An empty cell still yields a tuple, with a null member.
			string rowMem = sheet.Cells[row, column + ((edgeDim.Index > 0) ? edgeDim.Index - 1 : 0)].Value2;

			return new Tuple() { Name = edgeDim.Name, Members = new List<string>() { rowMem } };
		}

		/// <summary>
		/// Returns the first table cache target belongs to: through its function cell holding a
		/// pivot or data-table function, its data range when bShowIfInDataRange is set, or a
		/// dimension header cell holding a header function. Returns null when none matches.
		/// </summary>
		private ITableAddressCache FindPivotAddressCache(Excel.Range target, Excel.Worksheet sheet, bool bShowIfInDataRange)
		{
			string bookName = sheet.Parent.Name;
			Dictionary<string, ITableAddressCache> tableAddressCache = GetInputCache().GetAllTableAddressCache();
			if (tableAddressCache != null)
			{
				foreach (KeyValuePair<string, ITableAddressCache> idCacheItem in tableAddressCache)
				{
					string tableID = null;
					string tableSheetName = null;
					string tableandRange = null;

					if (Utils.RetrieveFunctionReference(idCacheItem.Key, ref tableID, ref tableSheetName, ref tableandRange))
					{
						if (Utils.IsCellWithinRange(tableID, tableSheetName, sheet, target, sheet.Range[idCacheItem.Value.FunctionAddress]))
						{
							if (Utils.CellContainsFunction(sheet.Range[idCacheItem.Value.FunctionAddress], TABLETYPE.PIVOT) ||
								Utils.CellContainsFunction(sheet.Range[idCacheItem.Value.FunctionAddress], TABLETYPE.DATATABLE))
							{
								return idCacheItem.Value;
							}
						}

						if (bShowIfInDataRange && Utils.IsCellWithinRange(target, sheet.Range[idCacheItem.Value.TableRangeAddress]))
						{
							return idCacheItem.Value;
						}

						// check if in header is function
						foreach (string headerAddress in idCacheItem.Value.DimensionHeaderAddresses)
						{
							if (Utils.IsCellWithinRange(tableID, tableSheetName, sheet, target, sheet.Range[headerAddress]))
							{
								if (Utils.IsInHeaderFunctionToShowSidebar(target))
								{
									return idCacheItem.Value;
								}
							}
						}
					}
				}
			}
			return null;
		}

		/// <summary>
		/// Fills the current sidebar from the table target belongs to and shows it, or hides the
		/// pane when no table is found. If the first search fails, the sheet is calculated and the
		/// search is repeated once.
		/// </summary>
		private void AutoShowSideBar(Excel.Range target, Excel.Worksheet sheet, bool bShowIfInDataRange)
		{
			// With bShowIfInDataRange false, only header-function cells and pivot or data-table
			// function cells go on to the cache search; any other cell hides the pane.
			if (Utils.IsInHeaderFunctionToShowSidebar(target) || Utils.CellContainsFunction(target, TABLETYPE.PIVOT) || bShowIfInDataRange || Utils.CellContainsFunction(target, TABLETYPE.DATATABLE))
			{
				ITableAddressCache tableCache = FindPivotAddressCache(target, sheet, bShowIfInDataRange);
				if (tableCache == null)
				{
					sheet.Calculate();
					tableCache = FindPivotAddressCache(target, sheet, bShowIfInDataRange);
				}
				if (tableCache != null)
				{
					OlationSidebar sidebar = (OlationSidebar)OlationTaskPane.Control;
					// The connection and cube are selected by name among the items already in the
					// combo boxes.
					sidebar.database_combobox.SelectedItem = tableCache.Parameters.Connection.Name;
					sidebar.cube_combobox.SelectedItem = tableCache.Parameters.Cube;
					sidebar.database_combobox.Enabled = true;
					sidebar.cube_combobox.Enabled = true;

					Utils.AsssignDimensionListviewItems(sidebar.filters_Listview, tableCache.Parameters.Filters);
					Utils.AsssignDimensionListviewItems(sidebar.columns_Listview, tableCache.Parameters.Columns);
					Utils.AsssignDimensionListviewItems(sidebar.rows_Listview, tableCache.Parameters.Rows);
					sidebar.filters_Listview.Enabled = true;
					sidebar.columns_Listview.Enabled = true;
					sidebar.rows_Listview.Enabled = true;

					sidebar.filters_Listview.SelectedItems.Clear();
					sidebar.columns_Listview.SelectedItems.Clear();
					sidebar.rows_Listview.SelectedItems.Clear();



					sidebar.cbEmptyRows.Checked = tableCache.Parameters.Options.ConstrainEmptyRows;
					sidebar.cbDeleteRows.Checked = tableCache.Parameters.Options.DeleteRemovedRows;
					sidebar.DynamicRowLabels.Checked = tableCache.Parameters.Options.DynamicRowLabels;
					sidebar.EmbeddedExcelFunctions.Checked = tableCache.Parameters.Options.EmbeddedExcelFormulas;
					sidebar.FormatCells.Checked = tableCache.Parameters.Options.FormatCells;

					// UpdateTaskPane sets the location text, CurrentRange and the Update caption,
					// and shows the pane.
					UpdateTaskPane(sheet, tableCache);
				}
				else
				{
					OlationTaskPane.Visible = false;
				}
			}
			else
			{
				OlationTaskPane.Visible = false;
			}
		}

		/// <summary>
		/// Remembers the selected cell's OLAReadWrite formula in the input cache so onSheetChange
		/// can write the typed value and restore the formula. Any other selection, multi-cell ones
		/// included, clears it; the prefix test ignores case.
		/// </summary>
		private void SaveReadWriteFormula(Excel.Range target, Excel.Worksheet sheet)
		{
			if (target.Count == 1)
			{
				string rangeAddress = target.AddressLocal[Type.Missing, Type.Missing, Excel.XlReferenceStyle.xlA1];
				string formula = Utils.getFormula(target);
				if (!String.IsNullOrEmpty(formula) && formula.StartsWith("=OLAReadWrite", StringComparison.OrdinalIgnoreCase))
				{
					string bookName = sheet.Parent.Name;
					GetInputCache().SetActiveReadWrite(bookName, sheet.Name, rangeAddress, formula);
				}
				else
				{
					GetInputCache().ClearActiveReadWrite();
				}
			}
			else
			{
				GetInputCache().ClearActiveReadWrite();
			}
		}

		/// <summary>
		/// On every selection change, the sidebar follows the selection when auto-show is
		/// configured or the pane is already visible, and then the read-write formula is recorded.
		/// </summary>
		private void onSelectionChange(Object sh, Excel.Range target)
		{
			Excel.Worksheet sheet = (Excel.Worksheet)sh;

			if (target != null)
			{
				ConfigurationSettings settings = new ConfigurationSettings();

				if (settings.Configuration.SliceOptions.AutoShowSidebar || OlationTaskPane.Visible)
				{
					AutoShowSideBar(target, sheet, false);
				}

				SaveReadWriteFormula(target, sheet);
			}
		}

		private void onCommandBarsUpdate()
		{
		}

		private void ThisAddIn_Shutdown(object sender, System.EventArgs e)
		{
			// Empties the shared input cache when the add-in unloads.
			GetInputCache().Clear();
		}

		/// <summary>
		/// Resolves a formula argument to text. A string is trimmed and tried as an address: a
		/// range with a value returns that value. A string that is not an address and starts with a
		/// quote loses its first and last characters, so "\"Sales\"" gives Sales. Every other case,
		/// an empty range included, returns the untrimmed original.
		/// </summary>
		public string GetValue(object param)
		{
			if (param is Excel.Range)
			{
				return ((Excel.Range)param).Value2.ToString();
			}
			else if (param is string)
			{
				string strParam = (string)param;
				strParam = strParam.Trim();

				Excel.Range myRange = null;
				try
				{
					// Range throws for text that is not a valid address or name, which is how
					// member names are told apart from references.
					myRange = Application.Range[strParam];
				}
				catch (Exception)
				{
					// we'll ignore this - it won't be a valid address, it'll be a member name
				}

				if (myRange != null)
				{
					if (myRange.Value2 != null)
					{
						return myRange.Value2.ToString();
					}
				}
				else
				{
					if (strParam.StartsWith("\""))
					{
						strParam = strParam.Remove(0, 1);
						strParam = strParam.Remove(strParam.Length - 1, 1);
						return strParam;
					}
				}
			}
			return (string)param;
		}

		/// <summary>
		/// Activates the next cell on the active sheet whose formula contains the given text,
		/// searching by rows and skipping a match on the active cell itself.
		/// </summary>
		public void SearchFormula(string formula)
		{
			Excel.Worksheet activeSheet = Application.ActiveWorkbook.ActiveSheet;
			Excel.Range activeCell = Application.ActiveCell;

			if (activeSheet != null)
			{
				object missing = System.Reflection.Missing.Value;
				object after = missing;

				// The search starts after the active cell only when that cell holds a formula;
				// otherwise Find starts from its default position.
				if (activeCell != null && !String.IsNullOrEmpty((string)activeSheet.Range[activeCell.Address[Type.Missing, Type.Missing, Excel.XlReferenceStyle.xlA1]].Formula))
				{
					after = activeCell;
				}


				Excel.Range match = activeSheet.Rows.Find(formula, after, Excel.XlFindLookIn.xlFormulas, Excel.XlLookAt.xlPart, Excel.XlSearchOrder.xlByRows, Excel.XlSearchDirection.xlNext, false, missing, missing);

				if (match != null)
				{
					if (match.Address[Type.Missing, Type.Missing, Excel.XlReferenceStyle.xlA1] == activeCell.Address[Type.Missing, Type.Missing, Excel.XlReferenceStyle.xlA1])
					{
						// FindNext continues past the active cell; with only one matching cell it
						// wraps back to that same cell.
						match = activeSheet.Rows.FindNext(match);
					}

					match.Activate();
				}
			}
		}

		/// <summary>
		/// Creates a cube through the connection's service once the connection is open, reports
		/// success with the number of result values or failure with the server's code and
		/// description, and clears the container cache after any response. Code 0 is the success
		/// case.
		/// </summary>
		public void CreateNewCube(Connection connection, NewCube newCube)
		{
			if (connection != null)
			{
				// make sure connected first
				if (ConnectionHelper.connectToDatabase(connection))
				{
					NewCubeResponse response = GetOlationServiceURL(connection.Url).CreateNewCube(connection.Database, newCube);
					if (response != null)
					{
						if (response.Code == 0)
						{
							MessageBox.Show("Successfully created cube " + newCube.Name + " and added " + ((response.Results != null) ? response.Results.Count : 0) + " values.");
						}
						else
						{
							MessageBox.Show("Failed to create cube " + newCube.Name + ". Error " + response.Code + " - " + response.Description);
						}

						ClearCache();
					}
				}
			}
		}

		public void AddListValidationToCell(Excel.Worksheet sheet, string activeCellAddress, List<string> values, string inputTitle, string inputMessage, string errorTitle, string errorMessage)
		{
			// The old validation is deleted first, because Validation.Add fails on a cell that
			// already has validation.
			sheet.Range[activeCellAddress].Validation.Delete();
			// The values are joined with commas into the list source, so a comma inside a value
			// separates list items.
			sheet.Range[activeCellAddress].Validation.Add(Excel.XlDVType.xlValidateList, Excel.XlDVAlertStyle.xlValidAlertStop, Missing.Value, String.Join(",", values), Missing.Value);
			sheet.Range[activeCellAddress].Validation.InputTitle = inputTitle;
			sheet.Range[activeCellAddress].Validation.InputMessage = inputMessage;
			sheet.Range[activeCellAddress].Validation.ErrorTitle = errorTitle;
			sheet.Range[activeCellAddress].Validation.ErrorMessage = errorMessage;
			sheet.Range[activeCellAddress].Validation.ShowError = true;
		}
		#region VSTO generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InternalStartup()
		{
			// FinishInitialization calls this before OnStartup, so both handlers are attached by
			// the time Startup fires.
			this.Startup += new System.EventHandler(ThisAddIn_Startup);
			this.Shutdown += new System.EventHandler(ThisAddIn_Shutdown);
		}

		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		[global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Never)]
		public ThisAddIn(global::Microsoft.Office.Tools.Excel.ApplicationFactory factory, global::System.IServiceProvider serviceProvider) :
			base(factory, serviceProvider, "AddIn", "ThisAddIn")
		{
			// Stores the factory that InitializeControls uses to create the task-pane and
			// smart-tag collections.
			Globals.Factory = factory;
		}

		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Tools.Office.ProgrammingModel.dll", "14.0.0.0")]
		[global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override void Initialize()
		{
			base.Initialize();
			// Application is set here, before Startup, whose handler subscribes to its events.
			this.Application = this.GetHostItem<Excel.Application>(typeof(Excel.Application), "Application");
			global::PowerExcel.Globals.ThisAddIn = this;
			global::System.Windows.Forms.Application.EnableVisualStyles();
			this.InitializeCachedData();
			// InitializeControls creates CustomTaskPanes, which onWorkbookActivate needs as soon
			// as Startup runs.
			this.InitializeControls();
			this.InitializeComponents();
			this.InitializeData();
		}

		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Tools.Office.ProgrammingModel.dll", "14.0.0.0")]
		[global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override void FinishInitialization()
		{
			this.InternalStartup();
			this.OnStartup();
		}

		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Tools.Office.ProgrammingModel.dll", "14.0.0.0")]
		[global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override void InitializeDataBindings()
		{
			// Begin and End bracket data binding for the add-in and both collections, and End
			// releases them in reverse order.
			this.BeginInitialization();
			this.BindToData();
			this.EndInitialization();
		}

		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Tools.Office.ProgrammingModel.dll", "14.0.0.0")]
		[global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Never)]
		private void InitializeCachedData()
		{

			// Without a data host there is no cached data to restore.
			if ((this.DataHost == null))
			{
				return;
			}
			if ((this.DataHost.IsCacheInitialized == true))
			{
				this.DataHost.FillCachedData(this);
			}
		}

		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Tools.Office.ProgrammingModel.dll", "14.0.0.0")]
		[global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Never)]
		private void InitializeData()
		{
		}

		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Tools.Office.ProgrammingModel.dll", "14.0.0.0")]
		[global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Never)]
		private void BindToData()
		{
		}

		[global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		private void StartCaching(string MemberName)
		{
			this.DataHost.StartCaching(this, MemberName);
		}

		[global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		private void StopCaching(string MemberName)
		{
			this.DataHost.StopCaching(this, MemberName);
		}

		[global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		private bool IsCached(string MemberName)
		{
			return this.DataHost.IsCached(this, MemberName);
		}

		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Tools.Office.ProgrammingModel.dll", "14.0.0.0")]
		[global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Never)]
		private void BeginInitialization()
		{
			this.BeginInit();
			this.CustomTaskPanes.BeginInit();
			this.VstoSmartTags.BeginInit();
		}

		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Tools.Office.ProgrammingModel.dll", "14.0.0.0")]
		[global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Never)]
		private void EndInitialization()
		{
			this.VstoSmartTags.EndInit();
			this.CustomTaskPanes.EndInit();
			this.EndInit();
		}

		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Tools.Office.ProgrammingModel.dll", "14.0.0.0")]
		[global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Never)]
		private void InitializeControls()
		{
			this.CustomTaskPanes = Globals.Factory.CreateCustomTaskPaneCollection(null, null, "CustomTaskPanes", "CustomTaskPanes", this);
			this.VstoSmartTags = Globals.Factory.CreateSmartTagCollection(null, null, "VstoSmartTags", "VstoSmartTags", this);
		}

		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Tools.Office.ProgrammingModel.dll", "14.0.0.0")]
		[global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Never)]
		private void InitializeComponents()
		{
		}

		[global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		private bool NeedsFill(string MemberName)
		{
			return this.DataHost.NeedsFill(this, MemberName);
		}

		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Tools.Office.ProgrammingModel.dll", "14.0.0.0")]
		[global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override void OnShutdown()
		{
			((global::System.IDisposable)(this.VstoSmartTags)).Dispose();
			((global::System.IDisposable)(this.CustomTaskPanes)).Dispose();
			// Both collections are disposed before the base shutdown runs.
			base.OnShutdown();
		}

		#endregion
	}
}
