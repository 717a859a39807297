namespace PowerExcel.Dialogs.Cube
{
    partial class NewCubeForm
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
            this.nameTextBox = new System.Windows.Forms.TextBox();
            this.cubeListView = new System.Windows.Forms.ListView();
            this.rowsLabel = new System.Windows.Forms.Label();
            this.connectionComboBox = new System.Windows.Forms.ComboBox();
            this.okButton = new System.Windows.Forms.Button();
            this.cancelButton = new System.Windows.Forms.Button();
            System.Windows.Forms.Label nameLabel = new System.Windows.Forms.Label();
            System.Windows.Forms.Label connectionLabel = new System.Windows.Forms.Label();
            System.Windows.Forms.ColumnHeader nameColumnHeader = new System.Windows.Forms.ColumnHeader();
            System.Windows.Forms.ColumnHeader typeColumnHeader = new System.Windows.Forms.ColumnHeader();
            System.Windows.Forms.ColumnHeader membersColumnHeader = new System.Windows.Forms.ColumnHeader();
            this.SuspendLayout();
            // 
            // nameLabel
            // 
            nameLabel.AutoSize = true;
            nameLabel.Location = new System.Drawing.Point(12, 15);
            nameLabel.Name = "nameLabel";
            nameLabel.Size = new System.Drawing.Size(35, 13);
            nameLabel.TabIndex = 0;
            nameLabel.Text = "Cube:";
            // 
            // nameTextBox
            // 
            this.nameTextBox.Location = new System.Drawing.Point(90, 12);
            this.nameTextBox.Name = "nameTextBox";
            this.nameTextBox.ReadOnly = true;
            this.nameTextBox.Size = new System.Drawing.Size(298, 20);
            this.nameTextBox.TabIndex = 1;
            this.nameTextBox.TabStop = false;
            // 
            // cubeListView
            // 
            this.cubeListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            nameColumnHeader,
            typeColumnHeader,
            membersColumnHeader});
            this.cubeListView.FullRowSelect = true;
            this.cubeListView.Location = new System.Drawing.Point(12, 40);
            this.cubeListView.Name = "cubeListView";
            this.cubeListView.Size = new System.Drawing.Size(376, 200);
            this.cubeListView.TabIndex = 2;
            this.cubeListView.UseCompatibleStateImageBehavior = false;
            this.cubeListView.View = System.Windows.Forms.View.Details;
            // 
            // nameColumnHeader
            // 
            nameColumnHeader.Text = "Name";
            nameColumnHeader.Width = 130;
            // 
            // typeColumnHeader
            // 
            typeColumnHeader.Text = "Type";
            typeColumnHeader.Width = 80;
            // 
            // membersColumnHeader
            // 
            membersColumnHeader.Text = "Members";
            membersColumnHeader.Width = 160;
            // 
            // rowsLabel
            // 
            this.rowsLabel.AutoSize = true;
            this.rowsLabel.Location = new System.Drawing.Point(12, 248);
            this.rowsLabel.Name = "rowsLabel";
            this.rowsLabel.Size = new System.Drawing.Size(35, 13);
            this.rowsLabel.TabIndex = 3;
            this.rowsLabel.Text = "0 rows";
            // 
            // connectionLabel
            // 
            connectionLabel.AutoSize = true;
            connectionLabel.Location = new System.Drawing.Point(12, 275);
            connectionLabel.Name = "connectionLabel";
            connectionLabel.Size = new System.Drawing.Size(64, 13);
            connectionLabel.TabIndex = 4;
            connectionLabel.Text = "Connection:";
            // 
            // connectionComboBox
            // 
            this.connectionComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.connectionComboBox.FormattingEnabled = true;
            this.connectionComboBox.Location = new System.Drawing.Point(90, 272);
            this.connectionComboBox.Name = "connectionComboBox";
            this.connectionComboBox.Size = new System.Drawing.Size(298, 21);
            this.connectionComboBox.TabIndex = 5;
            // 
            // okButton
            // 
            this.okButton.Location = new System.Drawing.Point(232, 303);
            this.okButton.Name = "okButton";
            this.okButton.Size = new System.Drawing.Size(75, 23);
            this.okButton.TabIndex = 6;
            this.okButton.Text = "Create";
            this.okButton.UseVisualStyleBackColor = true;
            this.okButton.Click += new System.EventHandler(this.OnOkButtonClick);
            // 
            // cancelButton
            // 
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelButton.Location = new System.Drawing.Point(313, 303);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size(75, 23);
            this.cancelButton.TabIndex = 7;
            this.cancelButton.Text = "Cancel";
            this.cancelButton.UseVisualStyleBackColor = true;
            // 
            // NewCubeForm
            // 
            this.AcceptButton = this.okButton;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.cancelButton;
            this.ClientSize = new System.Drawing.Size(400, 338);
            this.Controls.Add(nameLabel);
            this.Controls.Add(this.nameTextBox);
            this.Controls.Add(this.cubeListView);
            this.Controls.Add(this.rowsLabel);
            this.Controls.Add(connectionLabel);
            this.Controls.Add(this.connectionComboBox);
            this.Controls.Add(this.okButton);
            this.Controls.Add(this.cancelButton);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "NewCubeForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "New Cube";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
        private System.Windows.Forms.TextBox nameTextBox;
        private System.Windows.Forms.ListView cubeListView;
        private System.Windows.Forms.Label rowsLabel;
        internal System.Windows.Forms.ComboBox connectionComboBox;
        internal System.Windows.Forms.Button okButton;
        private System.Windows.Forms.Button cancelButton;
    }
}
