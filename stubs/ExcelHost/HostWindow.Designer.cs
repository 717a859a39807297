// Stand-in for Excel's window: the designer half of HostWindow.
namespace ExcelHost
{
    partial class HostWindow
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.ribbonPanel = new System.Windows.Forms.FlowLayoutPanel();
            this.formulaPanel = new System.Windows.Forms.Panel();
            this.formulaBar = new System.Windows.Forms.TextBox();
            this.nameBox = new System.Windows.Forms.TextBox();
            this.bookTree = new System.Windows.Forms.TreeView();
            this.workArea = new System.Windows.Forms.Panel();
            this.grid = new System.Windows.Forms.DataGridView();
            this.refreshTimer = new System.Windows.Forms.Timer(this.components);
            this.formulaPanel.SuspendLayout();
            this.workArea.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grid)).BeginInit();
            this.SuspendLayout();
            // 
            // ribbonPanel
            // 
            this.ribbonPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.ribbonPanel.Location = new System.Drawing.Point(0, 0);
            this.ribbonPanel.Name = "ribbonPanel";
            this.ribbonPanel.Padding = new System.Windows.Forms.Padding(2);
            this.ribbonPanel.Size = new System.Drawing.Size(1200, 40);
            this.ribbonPanel.TabIndex = 0;
            // 
            // formulaPanel
            // 
            this.formulaPanel.Controls.Add(this.formulaBar);
            this.formulaPanel.Controls.Add(this.nameBox);
            this.formulaPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.formulaPanel.Location = new System.Drawing.Point(0, 40);
            this.formulaPanel.Name = "formulaPanel";
            this.formulaPanel.Padding = new System.Windows.Forms.Padding(2);
            this.formulaPanel.Size = new System.Drawing.Size(1200, 26);
            this.formulaPanel.TabIndex = 1;
            // 
            // formulaBar
            // 
            this.formulaBar.Dock = System.Windows.Forms.DockStyle.Fill;
            this.formulaBar.Location = new System.Drawing.Point(92, 2);
            this.formulaBar.Name = "formulaBar";
            this.formulaBar.Size = new System.Drawing.Size(1106, 20);
            this.formulaBar.TabIndex = 1;
            this.formulaBar.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OnFormulaBarKeyDown);
            // 
            // nameBox
            // 
            this.nameBox.Dock = System.Windows.Forms.DockStyle.Left;
            this.nameBox.Location = new System.Drawing.Point(2, 2);
            this.nameBox.Name = "nameBox";
            this.nameBox.Size = new System.Drawing.Size(90, 20);
            this.nameBox.TabIndex = 0;
            this.nameBox.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OnNameBoxKeyDown);
            // 
            // bookTree
            // 
            this.bookTree.Dock = System.Windows.Forms.DockStyle.Left;
            this.bookTree.HideSelection = false;
            this.bookTree.Location = new System.Drawing.Point(0, 66);
            this.bookTree.Name = "bookTree";
            this.bookTree.Size = new System.Drawing.Size(150, 634);
            this.bookTree.TabIndex = 2;
            this.bookTree.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.OnBookTreeAfterSelect);
            // 
            // workArea
            // 
            this.workArea.Controls.Add(this.grid);
            this.workArea.Dock = System.Windows.Forms.DockStyle.Fill;
            this.workArea.Location = new System.Drawing.Point(150, 66);
            this.workArea.Name = "workArea";
            this.workArea.Size = new System.Drawing.Size(1050, 634);
            this.workArea.TabIndex = 3;
            // 
            // grid
            // 
            this.grid.AllowUserToAddRows = false;
            this.grid.AllowUserToDeleteRows = false;
            this.grid.AllowUserToResizeRows = false;
            this.grid.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.grid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grid.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnKeystrokeOrF2;
            this.grid.Location = new System.Drawing.Point(0, 0);
            this.grid.Name = "grid";
            this.grid.RowHeadersWidth = 50;
            this.grid.Size = new System.Drawing.Size(1050, 634);
            this.grid.TabIndex = 0;
            this.grid.VirtualMode = true;
            this.grid.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.OnGridCellDoubleClick);
            this.grid.CellMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.OnGridCellMouseClick);
            this.grid.CellValueNeeded += new System.Windows.Forms.DataGridViewCellValueEventHandler(this.OnGridCellValueNeeded);
            this.grid.CellValuePushed += new System.Windows.Forms.DataGridViewCellValueEventHandler(this.OnGridCellValuePushed);
            this.grid.EditingControlShowing += new System.Windows.Forms.DataGridViewEditingControlShowingEventHandler(this.OnGridEditingControlShowing);
            this.grid.SelectionChanged += new System.EventHandler(this.OnGridSelectionChanged);
            // 
            // refreshTimer
            // 
            this.refreshTimer.Enabled = true;
            this.refreshTimer.Interval = 1000;
            this.refreshTimer.Tick += new System.EventHandler(this.OnRefreshTimerTick);
            // 
            // HostWindow
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1040, 640);
            this.Controls.Add(this.workArea);
            this.Controls.Add(this.bookTree);
            this.Controls.Add(this.formulaPanel);
            this.Controls.Add(this.ribbonPanel);
            this.KeyPreview = true;
            this.Name = "HostWindow";
            this.Text = "Excel";
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OnWindowKeyDown);
            this.formulaPanel.ResumeLayout(false);
            this.formulaPanel.PerformLayout();
            this.workArea.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grid)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.FlowLayoutPanel ribbonPanel;
        private System.Windows.Forms.Panel formulaPanel;
        private System.Windows.Forms.TextBox formulaBar;
        private System.Windows.Forms.TextBox nameBox;
        private System.Windows.Forms.TreeView bookTree;
        private System.Windows.Forms.Panel workArea;
        private System.Windows.Forms.DataGridView grid;
        private System.Windows.Forms.Timer refreshTimer;
    }
}
