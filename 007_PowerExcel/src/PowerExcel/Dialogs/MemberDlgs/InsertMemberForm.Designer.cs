namespace PowerExcel.Dialogs.MemberDlgs
{
    partial class InsertMemberForm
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
            this.connectionComboBox = new System.Windows.Forms.ComboBox();
            this.dimensionComboBox = new System.Windows.Forms.ComboBox();
            this.memberListBox = new System.Windows.Forms.ListBox();
            this.okButton = new System.Windows.Forms.Button();
            this.cancelButton = new System.Windows.Forms.Button();
            System.Windows.Forms.Label connectionLabel = new System.Windows.Forms.Label();
            System.Windows.Forms.Label dimensionLabel = new System.Windows.Forms.Label();
            System.Windows.Forms.Label listLabel = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // connectionLabel
            // 
            connectionLabel.AutoSize = true;
            connectionLabel.Location = new System.Drawing.Point(12, 15);
            connectionLabel.Name = "connectionLabel";
            connectionLabel.Size = new System.Drawing.Size(64, 13);
            connectionLabel.TabIndex = 0;
            connectionLabel.Text = "Connection:";
            // 
            // connectionComboBox
            // 
            this.connectionComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.connectionComboBox.FormattingEnabled = true;
            this.connectionComboBox.Location = new System.Drawing.Point(90, 12);
            this.connectionComboBox.Name = "connectionComboBox";
            this.connectionComboBox.Size = new System.Drawing.Size(182, 21);
            this.connectionComboBox.TabIndex = 1;
            this.connectionComboBox.SelectedIndexChanged += new System.EventHandler(this.OnConnectionSelectionChanged);
            // 
            // dimensionLabel
            // 
            dimensionLabel.AutoSize = true;
            dimensionLabel.Location = new System.Drawing.Point(12, 42);
            dimensionLabel.Name = "dimensionLabel";
            dimensionLabel.Size = new System.Drawing.Size(59, 13);
            dimensionLabel.TabIndex = 2;
            dimensionLabel.Text = "Dimension:";
            // 
            // dimensionComboBox
            // 
            this.dimensionComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.dimensionComboBox.FormattingEnabled = true;
            this.dimensionComboBox.Location = new System.Drawing.Point(90, 39);
            this.dimensionComboBox.Name = "dimensionComboBox";
            this.dimensionComboBox.Size = new System.Drawing.Size(182, 21);
            this.dimensionComboBox.TabIndex = 3;
            this.dimensionComboBox.SelectedIndexChanged += new System.EventHandler(this.OnDimensionSelectionChanged);
            // 
            // listLabel
            // 
            listLabel.AutoSize = true;
            listLabel.Location = new System.Drawing.Point(12, 72);
            listLabel.Name = "listLabel";
            listLabel.Size = new System.Drawing.Size(60, 13);
            listLabel.TabIndex = 4;
            listLabel.Text = "Member:";
            // 
            // memberListBox
            // 
            this.memberListBox.FormattingEnabled = true;
            this.memberListBox.Location = new System.Drawing.Point(12, 91);
            this.memberListBox.Name = "memberListBox";
            this.memberListBox.Size = new System.Drawing.Size(260, 160);
            this.memberListBox.TabIndex = 5;
            this.memberListBox.DoubleClick += new System.EventHandler(this.OnOkButtonClick);
            // 
            // okButton
            // 
            this.okButton.Location = new System.Drawing.Point(116, 269);
            this.okButton.Name = "okButton";
            this.okButton.Size = new System.Drawing.Size(75, 23);
            this.okButton.TabIndex = 6;
            this.okButton.Text = "OK";
            this.okButton.UseVisualStyleBackColor = true;
            this.okButton.Click += new System.EventHandler(this.OnOkButtonClick);
            // 
            // cancelButton
            // 
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelButton.Location = new System.Drawing.Point(197, 269);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size(75, 23);
            this.cancelButton.TabIndex = 7;
            this.cancelButton.Text = "Cancel";
            this.cancelButton.UseVisualStyleBackColor = true;
            // 
            // InsertMemberForm
            // 
            this.AcceptButton = this.okButton;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.cancelButton;
            this.ClientSize = new System.Drawing.Size(284, 304);
            this.Controls.Add(connectionLabel);
            this.Controls.Add(this.connectionComboBox);
            this.Controls.Add(dimensionLabel);
            this.Controls.Add(this.dimensionComboBox);
            this.Controls.Add(listLabel);
            this.Controls.Add(this.memberListBox);
            this.Controls.Add(this.okButton);
            this.Controls.Add(this.cancelButton);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "InsertMemberForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Insert Member";
            this.Load += new System.EventHandler(this.OnFormLoad);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
        internal System.Windows.Forms.ComboBox connectionComboBox;
        internal System.Windows.Forms.ComboBox dimensionComboBox;
        internal System.Windows.Forms.ListBox memberListBox;
        internal System.Windows.Forms.Button okButton;
        private System.Windows.Forms.Button cancelButton;
    }
}
