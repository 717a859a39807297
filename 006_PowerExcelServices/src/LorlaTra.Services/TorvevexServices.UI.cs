/*
 * A small WinForms dialog that shows a message and a continuously animated marquee bar, with a
 * wait cursor and no control box.
 */
using System.Windows.Forms;

namespace LorlaTra.Services
{
    public class ProgressDialog : Form
    {
        public ProgressDialog(string msg)
        {
            InitializeComponent();

            // Must follow InitializeComponent, which creates the label and gives it placeholder
            // text.
            Message.Text = msg;
        }

        /// <summary>
        /// Only repaints the bar; in Marquee style it has no value to advance.
        /// </summary>
        public void IncreaseProgress()
        {
            ProgressBar.Refresh();
        }

        #region Windows Form Designer generated code

        private System.ComponentModel.IContainer components;
        private Label Message;
        private ProgressBar ProgressBar;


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

        private void InitializeComponent()
        {
            Message = new Label();
            ProgressBar = new ProgressBar();
            SuspendLayout();
            // 
            // Message
            // 
            Message.AutoEllipsis = true;
            Message.Location = new System.Drawing.Point(12, 20);
            Message.Name = "Message";
            Message.Size = new System.Drawing.Size(346, 33);
            Message.TabIndex = 0;
            Message.Text = "label1";
            Message.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            Message.UseWaitCursor = true;
            // 
            // ProgressBar
            // 
            ProgressBar.Location = new System.Drawing.Point(12, 58);
            ProgressBar.Name = "ProgressBar";
            ProgressBar.Size = new System.Drawing.Size(346, 23);
            ProgressBar.Style = ProgressBarStyle.Marquee;
            ProgressBar.TabIndex = 1;
            // 
            // ProgressDialog
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(370, 109);
            ControlBox = false;
            Controls.Add(ProgressBar);
            Controls.Add(Message);
            Name = "ProgressDialog";
            StartPosition = FormStartPosition.CenterParent;
            Text = "PowerExcel Progress";
            UseWaitCursor = true;
            ResumeLayout(false);
        }

        #endregion
    }

}
