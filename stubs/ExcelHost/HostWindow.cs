// Stand-in for Excel's window: the ribbon's visible groups and buttons, the name box and formula bar, a grid of the
// active sheet, the open workbooks and their sheets, F9 to calculate, and the visible task panes of the workbook.
// Selecting, double-clicking, right-clicking and editing cells raise the Excel events, as Excel does.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Office.Core;
using Microsoft.Office.Tools;
using Microsoft.Office.Tools.Ribbon;
using Excel = Microsoft.Office.Interop.Excel;

namespace ExcelHost
{
    public partial class HostWindow : Form
    {
        /// <summary>
        /// The grid starts at 200 rows and 40 columns and only ever grows, to the used range plus
        /// 20 rows and 5 columns. An Excel sheet always has 1,048,576 rows and 16,384 columns.
        /// </summary>
        private const int SheetRows = 200;
        private const int SheetColumns = 40;

        private readonly Host _host;
        private readonly Dictionary<CustomTaskPane, Panel> _paneHosts = new Dictionary<CustomTaskPane, Panel>();
        private string _ribbonShown;
        private string _booksShown;
        private bool _syncing;

        public HostWindow(Host host)
        {
            _host = host;
            InitializeComponent();
            RefreshView();
        }

        protected override void SetVisibleCore(bool value)
        {
            _syncing = true; // showing the window binds the grid (Mono), which moves its current cell to the first: no selection by the user
            base.SetVisibleCore(value);
            _syncing = false;
        }

        private Excel.ExcelApplication App
        {
            get { return _host.Application; }
        }

        private Excel.Worksheet Sheet
        {
            get { return (Excel.Worksheet)App.ActiveSheet; }
        }

        private Excel.Range CellAt(int rowIndex, int columnIndex)
        {
            return Sheet.Cells[rowIndex + 1, columnIndex + 1];
        }

        private static string ColumnName(int column)
        {
            string name = "";
            for (; column > 0; column = (column - 1) / 26)
                name = (char)('A' + (column - 1) % 26) + name;
            return name;
        }

        /// <summary>Brings the window up to date with Excel and the add-in.</summary>
        private void RefreshView()
        {
            RefreshRibbon();
            RefreshBooks();
            RefreshTaskPanes();
            RefreshGrid();
            ShowActiveCell();
        }

        private void RefreshRibbon()
        {
            // The groups of every visible tab are laid out in one row, while Excel shows only the
            // groups of the selected tab.
            var groups = _host.Ribbons.SelectMany(ribbon => ribbon.Tabs).Where(tab => tab.Visible)
                .SelectMany(tab => tab.Groups).Where(group => group.Visible).ToList();
            string shown = string.Join("|", groups.Select(g => g.Label + ":" + string.Join(",", VisibleButtons(g).Select(b => b.Label))));
            if (shown == _ribbonShown) return;
            _ribbonShown = shown;
            ribbonPanel.SuspendLayout();
            ribbonPanel.Controls.Clear();
            foreach (RibbonGroup group in groups)
            {
                var box = new GroupBox { Text = group.Label, Name = group.Name };
                int x = 6;
                foreach (RibbonButton button in VisibleButtons(group))
                {
                    var control = new Button { Text = button.Label, Name = button.Name, Location = new Point(x, 18) };
                    control.Size = new Size(TextRenderer.MeasureText(button.Label, control.Font).Width + 16, 26);
                    RibbonButton clicked = button;
                    control.Click += (sender, e) => { clicked.PerformClick(); RefreshView(); };
                    box.Controls.Add(control);
                    x += control.Width + 4;
                }
                box.Size = new Size(Math.Max(x + 2, TextRenderer.MeasureText(group.Label, box.Font).Width + 16), 52);
                ribbonPanel.Controls.Add(box);
            }
            ribbonPanel.ResumeLayout(true);
            ribbonPanel.Height = ribbonPanel.Controls.Cast<Control>().Select(c => c.Bottom + c.Margin.Bottom).DefaultIfEmpty(0).Max() + ribbonPanel.Padding.Bottom;
        }

        private static IEnumerable<RibbonButton> VisibleButtons(RibbonGroup group)
        {
            // Only RibbonButton items appear. Excel also shows toggle buttons, drop-downs,
            // galleries and the other ribbon controls, which are left out here.
            return group.Items.OfType<RibbonButton>().Where(button => button.Visible);
        }

        private void RefreshBooks()
        {
            var books = App.Workbooks.Cast<Excel.Workbook>().ToList();
            Excel.Workbook activeBook = App.ActiveWorkbook;
            string activeSheet = Sheet.Name;
            string shown = string.Join("|", books.Select(b => b.Name + ":" + string.Join(",", b.Sheets.Cast<Excel.Worksheet>().Select(s => s.Name))))
                + "|" + activeBook.Name + "!" + activeSheet;
            if (shown == _booksShown) return;
            _booksShown = shown;
            _syncing = true;
            bookTree.BeginUpdate();
            bookTree.Nodes.Clear();
            foreach (Excel.Workbook book in books)
            {
                TreeNode bookNode = bookTree.Nodes.Add(book.Name);
                bookNode.Tag = book;
                foreach (Excel.Worksheet sheet in book.Sheets)
                {
                    TreeNode sheetNode = bookNode.Nodes.Add(sheet.Name);
                    sheetNode.Tag = sheet;
                    if (book == activeBook && sheet.Name == activeSheet) bookTree.SelectedNode = sheetNode;
                }
            }
            bookTree.ExpandAll();
            bookTree.EndUpdate();
            _syncing = false;
        }

        /// <summary>Shows each visible task pane of the active workbook's window, docked at its DockPosition and Width.</summary>
        private void RefreshTaskPanes()
        {
            _syncing = true; // a pane shown for the first time rebinds the grid (Mono), which moves its current cell: no selection by the user
            object window = App.ActiveWorkbook;
            foreach (CustomTaskPane pane in _host.TaskPanes.ToList())
            {
                Panel paneHost;
                _paneHosts.TryGetValue(pane, out paneHost);
                if (!pane.Visible || pane.Window != window)
                {
                    if (paneHost != null) workArea.Controls.Remove(paneHost);
                    continue;
                }
                if (paneHost == null)
                {
                    paneHost = new Panel { BorderStyle = BorderStyle.FixedSingle, Name = pane.Title };
                    pane.Control.Dock = DockStyle.Fill;
                    paneHost.Controls.Add(pane.Control);
                    paneHost.Controls.Add(new Label { Text = pane.Title, Dock = DockStyle.Top, Height = 18 });
                    pane.VisibleChanged += (sender, e) => RefreshView();
                    _paneHosts[pane] = paneHost;
                }
                paneHost.Dock = DockOf(pane.DockPosition);
                // A pane docked at the top or bottom takes its height from its control. In Excel,
                // the pane's Height property sets that docked height instead.
                if (paneHost.Dock == DockStyle.Left || paneHost.Dock == DockStyle.Right)
                    paneHost.Width = pane.Width;
                else
                    paneHost.Height = pane.Control.Height;
                if (!workArea.Controls.Contains(paneHost)) workArea.Controls.Add(paneHost);
            }
            grid.BringToFront();
            _syncing = false;
        }

        private static DockStyle DockOf(MsoCTPDockPosition position)
        {
            switch (position)
            {
                case MsoCTPDockPosition.msoCTPDockPositionLeft: return DockStyle.Left;
                case MsoCTPDockPosition.msoCTPDockPositionTop: return DockStyle.Top;
                case MsoCTPDockPosition.msoCTPDockPositionBottom: return DockStyle.Bottom;
                default: return DockStyle.Right;
            }
        }

        /// <summary>The grid covers the sheet's used range and some more, and shows what Excel shows in each cell.</summary>
        private void RefreshGrid()
        {
            Excel.Range used = ((Excel.ExcelWorksheet)Sheet).UsedRange;
            int columns = Math.Max(SheetColumns, used.Column + used.Columns.Count + 5);
            int rows = Math.Max(SheetRows, used.Row + used.Rows.Count + 20);
            while (grid.ColumnCount < columns)
                grid.Columns.Add(ColumnName(grid.ColumnCount + 1), ColumnName(grid.ColumnCount + 1));
            while (grid.RowCount < rows)
            {
                grid.RowCount++;
                grid.Rows[grid.RowCount - 1].HeaderCell.Value = grid.RowCount.ToString();
            }
            grid.Invalidate();
        }

        /// <summary>Name box and formula bar show the active cell, and the grid's current cell follows it.</summary>
        private void ShowActiveCell()
        {
            Excel.Range active = App.ActiveCell;
            if (active == null) return;
            if (!nameBox.Focused) nameBox.Text = active.get_Address(false, false);
            if (!formulaBar.Focused) formulaBar.Text = Convert.ToString(active.Formula);
            // An active cell beyond the grid updates only the name box and formula bar, whereas
            // Excel scrolls its grid to the cell.
            if (grid.IsCurrentCellInEditMode || active.Row > grid.RowCount || active.Column > grid.ColumnCount) return;
            if (grid.CurrentCell != null && grid.CurrentCell.RowIndex == active.Row - 1 && grid.CurrentCell.ColumnIndex == active.Column - 1) return;
            _syncing = true;
            grid.CurrentCell = grid[active.Column - 1, active.Row - 1];
            _syncing = false;
        }

        private void OnGridCellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
        {
            e.Value = Convert.ToString(CellAt(e.RowIndex, e.ColumnIndex).Text);
        }

        /// <summary>A cell typed in: the text goes in as Excel takes typed input (a leading = makes a formula).</summary>
        private void OnGridCellValuePushed(object sender, DataGridViewCellValueEventArgs e)
        {
            Enter(CellAt(e.RowIndex, e.ColumnIndex), Convert.ToString(e.Value));
        }

        private void Enter(Excel.Range cell, string text)
        {
            App.TypeIn(cell, text);
            BeginInvoke((Action)RefreshView);
        }

        private void OnGridEditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            e.Control.Text = Convert.ToString(CellAt(grid.CurrentCell.RowIndex, grid.CurrentCell.ColumnIndex).Formula);
        }

        private void OnGridSelectionChanged(object sender, EventArgs e)
        {
            if (_syncing || grid.SelectedCells.Count == 0) return;
            var cells = grid.SelectedCells.Cast<DataGridViewCell>().ToList();
            Excel.Worksheet sheet = Sheet;
            // Any grid selection, even separate cells picked with Ctrl, becomes one rectangle
            // spanning all of them. Excel keeps such a selection as several areas.
            Excel.Range target = sheet.Range[
                sheet.Cells[cells.Min(c => c.RowIndex) + 1, cells.Min(c => c.ColumnIndex) + 1],
                sheet.Cells[cells.Max(c => c.RowIndex) + 1, cells.Max(c => c.ColumnIndex) + 1]];
            if (target.get_Address() == ((Excel.Range)App.Selection).get_Address()) return;
            target.Select();
            RefreshView();
        }

        private void OnGridCellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex < 0 || e.ColumnIndex < 0) return;
            if (!App.DoubleClick(CellAt(e.RowIndex, e.ColumnIndex)))
                grid.BeginEdit(false);
            else
                grid.CancelEdit(); // handled (Cancel): Mono's grid began editing the cell on the second click; leave no edit to write the old formula back
            RefreshView();
        }

        private void OnGridCellMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.Button != MouseButtons.Right || e.RowIndex < 0 || e.ColumnIndex < 0) return;
            App.RightClick(CellAt(e.RowIndex, e.ColumnIndex));
            RefreshView();
        }

        private void OnNameBoxKeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode != Keys.Enter) return;
            Excel.Worksheet sheet = Sheet;
            sheet.Range[nameBox.Text].Select();
            grid.Focus();
            RefreshView();
        }

        private void OnFormulaBarKeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode != Keys.Enter) return;
            Enter(App.ActiveCell, formulaBar.Text);
            grid.Focus();
        }

        private void OnBookTreeAfterSelect(object sender, TreeViewEventArgs e)
        {
            if (_syncing) return;
            if (e.Node.Tag is Excel.ExcelWorksheet)
                ((Excel.ExcelWorksheet)e.Node.Tag).Activate();
            else
                ((Excel.ExcelWorkbook)e.Node.Tag).Activate();
            RefreshView();
        }

        private void OnWindowKeyDown(object sender, KeyEventArgs e)
        {
            // Modifiers are not checked, so Shift+F9 also runs App.Calculate. In Excel, Shift+F9
            // calculates only the active sheet.
            if (e.KeyCode != Keys.F9) return;
            App.Calculate();
            e.Handled = true;
            RefreshView();
        }

        private void OnRefreshTimerTick(object sender, EventArgs e)
        {
            RefreshView();
        }
    }
}
