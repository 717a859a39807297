namespace PowerExcel.Dialogs.Connection
{
    partial class ConnectionForm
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
            this.connectionListView = new System.Windows.Forms.ListView();
            this.addButton = new System.Windows.Forms.Button();
            this.deleteButton = new System.Windows.Forms.Button();
            this.connectionGroupBox = new System.Windows.Forms.GroupBox();
            this.nameTextBox = new System.Windows.Forms.TextBox();
            this.urlTextBox = new System.Windows.Forms.TextBox();
            this.databaseComboBox = new System.Windows.Forms.ComboBox();
            this.customerTextBox = new System.Windows.Forms.TextBox();
            this.windowsAuthCheckBox = new System.Windows.Forms.CheckBox();
            this.defaultCheckBox = new System.Windows.Forms.CheckBox();
            this.okButton = new System.Windows.Forms.Button();
            this.cancelButton = new System.Windows.Forms.Button();
            System.Windows.Forms.ColumnHeader nameColumnHeader = new System.Windows.Forms.ColumnHeader();
            System.Windows.Forms.Label nameLabel = new System.Windows.Forms.Label();
            System.Windows.Forms.Label urlLabel = new System.Windows.Forms.Label();
            System.Windows.Forms.Label databaseLabel = new System.Windows.Forms.Label();
            System.Windows.Forms.Label customerLabel = new System.Windows.Forms.Label();
            System.Windows.Forms.PictureBox connectionPictureBox = new System.Windows.Forms.PictureBox();
            this.connectionGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(connectionPictureBox)).BeginInit();
            this.SuspendLayout();
            // 
            // connectionListView
            // 
            this.connectionListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            nameColumnHeader});
            this.connectionListView.FullRowSelect = true;
            this.connectionListView.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            this.connectionListView.HideSelection = false;
            this.connectionListView.Location = new System.Drawing.Point(12, 12);
            this.connectionListView.MultiSelect = false;
            this.connectionListView.Name = "connectionListView";
            this.connectionListView.Size = new System.Drawing.Size(160, 230);
            this.connectionListView.TabIndex = 0;
            this.connectionListView.UseCompatibleStateImageBehavior = false;
            this.connectionListView.View = System.Windows.Forms.View.Details;
            this.connectionListView.SelectedIndexChanged += new System.EventHandler(this.OnConnectionSelectionChanged);
            // 
            // nameColumnHeader
            // 
            nameColumnHeader.Width = 150;
            // 
            // addButton
            // 
            this.addButton.Location = new System.Drawing.Point(12, 250);
            this.addButton.Name = "addButton";
            this.addButton.Size = new System.Drawing.Size(75, 23);
            this.addButton.TabIndex = 1;
            this.addButton.Text = "Add";
            this.addButton.UseVisualStyleBackColor = true;
            this.addButton.Click += new System.EventHandler(this.OnAddButtonClick);
            // 
            // deleteButton
            // 
            this.deleteButton.Location = new System.Drawing.Point(97, 250);
            this.deleteButton.Name = "deleteButton";
            this.deleteButton.Size = new System.Drawing.Size(75, 23);
            this.deleteButton.TabIndex = 2;
            this.deleteButton.Text = "Delete";
            this.deleteButton.UseVisualStyleBackColor = true;
            this.deleteButton.Click += new System.EventHandler(this.OnDeleteButtonClick);
            // 
            // connectionGroupBox
            // 
            this.connectionGroupBox.Controls.Add(nameLabel);
            this.connectionGroupBox.Controls.Add(this.nameTextBox);
            this.connectionGroupBox.Controls.Add(urlLabel);
            this.connectionGroupBox.Controls.Add(this.urlTextBox);
            this.connectionGroupBox.Controls.Add(databaseLabel);
            this.connectionGroupBox.Controls.Add(this.databaseComboBox);
            this.connectionGroupBox.Controls.Add(customerLabel);
            this.connectionGroupBox.Controls.Add(this.customerTextBox);
            this.connectionGroupBox.Controls.Add(connectionPictureBox);
            this.connectionGroupBox.Controls.Add(this.windowsAuthCheckBox);
            this.connectionGroupBox.Controls.Add(this.defaultCheckBox);
            this.connectionGroupBox.Location = new System.Drawing.Point(184, 12);
            this.connectionGroupBox.Name = "connectionGroupBox";
            this.connectionGroupBox.Size = new System.Drawing.Size(324, 230);
            this.connectionGroupBox.TabIndex = 3;
            this.connectionGroupBox.TabStop = false;
            this.connectionGroupBox.Text = "Connection";
            // 
            // nameLabel
            // 
            nameLabel.AutoSize = true;
            nameLabel.Location = new System.Drawing.Point(12, 25);
            nameLabel.Name = "nameLabel";
            nameLabel.Size = new System.Drawing.Size(38, 13);
            nameLabel.TabIndex = 0;
            nameLabel.Text = "Name:";
            // 
            // nameTextBox
            // 
            this.nameTextBox.Location = new System.Drawing.Point(100, 22);
            this.nameTextBox.Name = "nameTextBox";
            this.nameTextBox.Size = new System.Drawing.Size(208, 20);
            this.nameTextBox.TabIndex = 1;
            this.nameTextBox.TextChanged += new System.EventHandler(this.OnFieldChanged);
            // 
            // urlLabel
            // 
            urlLabel.AutoSize = true;
            urlLabel.Location = new System.Drawing.Point(12, 54);
            urlLabel.Name = "urlLabel";
            urlLabel.Size = new System.Drawing.Size(32, 13);
            urlLabel.TabIndex = 2;
            urlLabel.Text = "URL:";
            // 
            // urlTextBox
            // 
            this.urlTextBox.Location = new System.Drawing.Point(100, 51);
            this.urlTextBox.Name = "urlTextBox";
            this.urlTextBox.Size = new System.Drawing.Size(208, 20);
            this.urlTextBox.TabIndex = 3;
            this.urlTextBox.TextChanged += new System.EventHandler(this.OnFieldChanged);
            // 
            // databaseLabel
            // 
            databaseLabel.AutoSize = true;
            databaseLabel.Location = new System.Drawing.Point(12, 83);
            databaseLabel.Name = "databaseLabel";
            databaseLabel.Size = new System.Drawing.Size(56, 13);
            databaseLabel.TabIndex = 4;
            databaseLabel.Text = "Database:";
            // 
            // databaseComboBox
            // 
            this.databaseComboBox.FormattingEnabled = true;
            this.databaseComboBox.Location = new System.Drawing.Point(100, 80);
            this.databaseComboBox.Name = "databaseComboBox";
            this.databaseComboBox.Size = new System.Drawing.Size(208, 21);
            this.databaseComboBox.TabIndex = 5;
            this.databaseComboBox.DropDown += new System.EventHandler(this.OnDatabaseDropDown);
            this.databaseComboBox.TextChanged += new System.EventHandler(this.OnFieldChanged);
            // 
            // customerLabel
            // 
            customerLabel.AutoSize = true;
            customerLabel.Location = new System.Drawing.Point(12, 112);
            customerLabel.Name = "customerLabel";
            customerLabel.Size = new System.Drawing.Size(54, 13);
            customerLabel.TabIndex = 6;
            customerLabel.Text = "Customer:";
            // 
            // customerTextBox
            // 
            this.customerTextBox.Location = new System.Drawing.Point(100, 109);
            this.customerTextBox.Name = "customerTextBox";
            this.customerTextBox.Size = new System.Drawing.Size(208, 20);
            this.customerTextBox.TabIndex = 7;
            this.customerTextBox.TextChanged += new System.EventHandler(this.OnFieldChanged);
            // 
            // connectionPictureBox
            // 
            connectionPictureBox.Image = global::PowerExcel.Properties.Resources.connect_to_database_32;
            connectionPictureBox.Location = new System.Drawing.Point(15, 140);
            connectionPictureBox.Name = "connectionPictureBox";
            connectionPictureBox.Size = new System.Drawing.Size(32, 32);
            connectionPictureBox.TabIndex = 8;
            connectionPictureBox.TabStop = false;
            // 
            // windowsAuthCheckBox
            // 
            this.windowsAuthCheckBox.AutoSize = true;
            this.windowsAuthCheckBox.Location = new System.Drawing.Point(100, 140);
            this.windowsAuthCheckBox.Name = "windowsAuthCheckBox";
            this.windowsAuthCheckBox.Size = new System.Drawing.Size(140, 17);
            this.windowsAuthCheckBox.TabIndex = 9;
            this.windowsAuthCheckBox.Text = "Windows authentication";
            this.windowsAuthCheckBox.UseVisualStyleBackColor = true;
            this.windowsAuthCheckBox.CheckedChanged += new System.EventHandler(this.OnFieldChanged);
            // 
            // defaultCheckBox
            // 
            this.defaultCheckBox.AutoSize = true;
            this.defaultCheckBox.Location = new System.Drawing.Point(100, 165);
            this.defaultCheckBox.Name = "defaultCheckBox";
            this.defaultCheckBox.Size = new System.Drawing.Size(116, 17);
            this.defaultCheckBox.TabIndex = 10;
            this.defaultCheckBox.Text = "Default connection";
            this.defaultCheckBox.UseVisualStyleBackColor = true;
            this.defaultCheckBox.CheckedChanged += new System.EventHandler(this.OnFieldChanged);
            // 
            // okButton
            // 
            this.okButton.Location = new System.Drawing.Point(352, 265);
            this.okButton.Name = "okButton";
            this.okButton.Size = new System.Drawing.Size(75, 23);
            this.okButton.TabIndex = 4;
            this.okButton.Text = "OK";
            this.okButton.UseVisualStyleBackColor = true;
            this.okButton.Click += new System.EventHandler(this.OnOkButtonClick);
            // 
            // cancelButton
            // 
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelButton.Location = new System.Drawing.Point(433, 265);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size(75, 23);
            this.cancelButton.TabIndex = 5;
            this.cancelButton.Text = "Cancel";
            this.cancelButton.UseVisualStyleBackColor = true;
            // 
            // ConnectionForm
            // 
            this.AcceptButton = this.okButton;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.cancelButton;
            this.ClientSize = new System.Drawing.Size(520, 300);
            this.Controls.Add(this.connectionListView);
            this.Controls.Add(this.addButton);
            this.Controls.Add(this.deleteButton);
            this.Controls.Add(this.connectionGroupBox);
            this.Controls.Add(this.okButton);
            this.Controls.Add(this.cancelButton);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ConnectionForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Connections";
            this.connectionGroupBox.ResumeLayout(false);
            this.connectionGroupBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(connectionPictureBox)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
        internal System.Windows.Forms.ListView connectionListView;
        internal System.Windows.Forms.Button addButton;
        internal System.Windows.Forms.Button deleteButton;
        private System.Windows.Forms.GroupBox connectionGroupBox;
        internal System.Windows.Forms.TextBox nameTextBox;
        internal System.Windows.Forms.TextBox urlTextBox;
        internal System.Windows.Forms.ComboBox databaseComboBox;
        internal System.Windows.Forms.TextBox customerTextBox;
        internal System.Windows.Forms.CheckBox windowsAuthCheckBox;
        internal System.Windows.Forms.CheckBox defaultCheckBox;
        internal System.Windows.Forms.Button okButton;
        private System.Windows.Forms.Button cancelButton;
    }
}
