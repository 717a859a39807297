namespace PowerExcel.Dialogs.Slice
{
    partial class SaveSliceForm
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
            this.cubeTextBox = new System.Windows.Forms.TextBox();
            this.sliceNameTextBox = new System.Windows.Forms.TextBox();
            this.publicRadioButton = new System.Windows.Forms.RadioButton();
            this.privateRadioButton = new System.Windows.Forms.RadioButton();
            this.saveButton = new System.Windows.Forms.Button();
            this.cancelBtn = new System.Windows.Forms.Button();
            System.Windows.Forms.Label label1 = new System.Windows.Forms.Label();
            System.Windows.Forms.Label label2 = new System.Windows.Forms.Label();
            System.Windows.Forms.GroupBox groupBox1 = new System.Windows.Forms.GroupBox();
            groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.Location = new System.Drawing.Point(12, 15);
            label1.Name = "label1";
            label1.Size = new System.Drawing.Size(32, 13);
            label1.TabIndex = 0;
            label1.Text = "Cube";
            // 
            // cubeTextBox
            // 
            this.cubeTextBox.Location = new System.Drawing.Point(85, 12);
            this.cubeTextBox.Name = "cubeTextBox";
            this.cubeTextBox.ReadOnly = true;
            this.cubeTextBox.Size = new System.Drawing.Size(200, 20);
            this.cubeTextBox.TabIndex = 1;
            this.cubeTextBox.TabStop = false;
            // 
            // label2
            // 
            label2.AutoSize = true;
            label2.Location = new System.Drawing.Point(12, 41);
            label2.Name = "label2";
            label2.Size = new System.Drawing.Size(59, 13);
            label2.TabIndex = 2;
            label2.Text = "Slice name";
            // 
            // sliceNameTextBox
            // 
            this.sliceNameTextBox.Location = new System.Drawing.Point(85, 38);
            this.sliceNameTextBox.Name = "sliceNameTextBox";
            this.sliceNameTextBox.Size = new System.Drawing.Size(200, 20);
            this.sliceNameTextBox.TabIndex = 3;
            // 
            // groupBox1
            // 
            groupBox1.Controls.Add(this.privateRadioButton);
            groupBox1.Controls.Add(this.publicRadioButton);
            groupBox1.Location = new System.Drawing.Point(15, 67);
            groupBox1.Name = "groupBox1";
            groupBox1.Size = new System.Drawing.Size(270, 48);
            groupBox1.TabIndex = 4;
            groupBox1.TabStop = false;
            groupBox1.Text = "Visibility";
            // 
            // publicRadioButton
            // 
            this.publicRadioButton.AutoSize = true;
            this.publicRadioButton.Checked = true;
            this.publicRadioButton.Location = new System.Drawing.Point(7, 20);
            this.publicRadioButton.Name = "publicRadioButton";
            this.publicRadioButton.Size = new System.Drawing.Size(54, 17);
            this.publicRadioButton.TabIndex = 5;
            this.publicRadioButton.TabStop = true;
            this.publicRadioButton.Text = "Public";
            this.publicRadioButton.UseVisualStyleBackColor = true;
            // 
            // privateRadioButton
            // 
            this.privateRadioButton.AutoSize = true;
            this.privateRadioButton.Location = new System.Drawing.Point(100, 20);
            this.privateRadioButton.Name = "privateRadioButton";
            this.privateRadioButton.Size = new System.Drawing.Size(58, 17);
            this.privateRadioButton.TabIndex = 6;
            this.privateRadioButton.Text = "Private";
            this.privateRadioButton.UseVisualStyleBackColor = true;
            // 
            // saveButton
            // 
            this.saveButton.Location = new System.Drawing.Point(129, 125);
            this.saveButton.Name = "saveButton";
            this.saveButton.Size = new System.Drawing.Size(75, 23);
            this.saveButton.TabIndex = 7;
            this.saveButton.Text = "Save";
            this.saveButton.UseVisualStyleBackColor = true;
            this.saveButton.Click += new System.EventHandler(this.OnSaveButtonClick);
            // 
            // cancelBtn
            // 
            this.cancelBtn.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelBtn.Location = new System.Drawing.Point(210, 125);
            this.cancelBtn.Name = "cancelBtn";
            this.cancelBtn.Size = new System.Drawing.Size(75, 23);
            this.cancelBtn.TabIndex = 8;
            this.cancelBtn.Text = "Cancel";
            this.cancelBtn.UseVisualStyleBackColor = true;
            // 
            // SaveSliceForm
            // 
            this.AcceptButton = this.saveButton;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.cancelBtn;
            this.ClientSize = new System.Drawing.Size(297, 160);
            this.Controls.Add(this.cancelBtn);
            this.Controls.Add(this.saveButton);
            this.Controls.Add(groupBox1);
            this.Controls.Add(this.sliceNameTextBox);
            this.Controls.Add(label2);
            this.Controls.Add(this.cubeTextBox);
            this.Controls.Add(label1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SaveSliceForm";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Save Slice";
            groupBox1.ResumeLayout(false);
            groupBox1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
        private System.Windows.Forms.TextBox cubeTextBox;
        private System.Windows.Forms.TextBox sliceNameTextBox;
        private System.Windows.Forms.RadioButton publicRadioButton;
        private System.Windows.Forms.RadioButton privateRadioButton;
        private System.Windows.Forms.Button saveButton;
        private System.Windows.Forms.Button cancelBtn;
    }
}
