namespace PowerExcel.Dialogs.Connection
{
    partial class ConnectionsOptionsForm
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
            this.cacheExpiryUpDown = new System.Windows.Forms.NumericUpDown();
            this.disableCachingCheckBox = new System.Windows.Forms.CheckBox();
            this.okButton = new System.Windows.Forms.Button();
            this.cancelButton = new System.Windows.Forms.Button();
            System.Windows.Forms.GroupBox cachingGroupBox = new System.Windows.Forms.GroupBox();
            System.Windows.Forms.Label cacheExpiryLabel = new System.Windows.Forms.Label();
            System.Windows.Forms.Label hoursLabel = new System.Windows.Forms.Label();
            cachingGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cacheExpiryUpDown)).BeginInit();
            this.SuspendLayout();
            // 
            // cachingGroupBox
            // 
            cachingGroupBox.Controls.Add(cacheExpiryLabel);
            cachingGroupBox.Controls.Add(this.cacheExpiryUpDown);
            cachingGroupBox.Controls.Add(hoursLabel);
            cachingGroupBox.Controls.Add(this.disableCachingCheckBox);
            cachingGroupBox.Location = new System.Drawing.Point(12, 12);
            cachingGroupBox.Name = "cachingGroupBox";
            cachingGroupBox.Size = new System.Drawing.Size(270, 80);
            cachingGroupBox.TabIndex = 0;
            cachingGroupBox.TabStop = false;
            cachingGroupBox.Text = "Caching";
            // 
            // cacheExpiryLabel
            // 
            cacheExpiryLabel.AutoSize = true;
            cacheExpiryLabel.Location = new System.Drawing.Point(12, 24);
            cacheExpiryLabel.Name = "cacheExpiryLabel";
            cacheExpiryLabel.Size = new System.Drawing.Size(90, 13);
            cacheExpiryLabel.TabIndex = 0;
            cacheExpiryLabel.Text = "Cache expires after";
            // 
            // cacheExpiryUpDown
            // 
            this.cacheExpiryUpDown.Location = new System.Drawing.Point(130, 22);
            this.cacheExpiryUpDown.Maximum = new decimal(new int[] {
            8760,
            0,
            0,
            0});
            this.cacheExpiryUpDown.Name = "cacheExpiryUpDown";
            this.cacheExpiryUpDown.Size = new System.Drawing.Size(70, 20);
            this.cacheExpiryUpDown.TabIndex = 1;
            // 
            // hoursLabel
            // 
            hoursLabel.AutoSize = true;
            hoursLabel.Location = new System.Drawing.Point(206, 24);
            hoursLabel.Name = "hoursLabel";
            hoursLabel.Size = new System.Drawing.Size(33, 13);
            hoursLabel.TabIndex = 2;
            hoursLabel.Text = "hours";
            // 
            // disableCachingCheckBox
            // 
            this.disableCachingCheckBox.AutoSize = true;
            this.disableCachingCheckBox.Location = new System.Drawing.Point(15, 52);
            this.disableCachingCheckBox.Name = "disableCachingCheckBox";
            this.disableCachingCheckBox.Size = new System.Drawing.Size(100, 17);
            this.disableCachingCheckBox.TabIndex = 3;
            this.disableCachingCheckBox.Text = "Disable caching";
            this.disableCachingCheckBox.UseVisualStyleBackColor = true;
            // 
            // okButton
            // 
            this.okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.okButton.Location = new System.Drawing.Point(126, 104);
            this.okButton.Name = "okButton";
            this.okButton.Size = new System.Drawing.Size(75, 23);
            this.okButton.TabIndex = 1;
            this.okButton.Text = "OK";
            this.okButton.UseVisualStyleBackColor = true;
            // 
            // cancelButton
            // 
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelButton.Location = new System.Drawing.Point(207, 104);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size(75, 23);
            this.cancelButton.TabIndex = 2;
            this.cancelButton.Text = "Cancel";
            this.cancelButton.UseVisualStyleBackColor = true;
            // 
            // ConnectionsOptionsForm
            // 
            this.AcceptButton = this.okButton;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.cancelButton;
            this.ClientSize = new System.Drawing.Size(294, 139);
            this.Controls.Add(cachingGroupBox);
            this.Controls.Add(this.okButton);
            this.Controls.Add(this.cancelButton);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ConnectionsOptionsForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Connection Options";
            cachingGroupBox.ResumeLayout(false);
            cachingGroupBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cacheExpiryUpDown)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
        internal System.Windows.Forms.NumericUpDown cacheExpiryUpDown;
        internal System.Windows.Forms.CheckBox disableCachingCheckBox;
        internal System.Windows.Forms.Button okButton;
        private System.Windows.Forms.Button cancelButton;
    }
}
