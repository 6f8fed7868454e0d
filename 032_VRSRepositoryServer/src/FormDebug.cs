/*
 * Gives debug mode a window whose only control is a list box filling the client area, where each
 * message passed to WriteMessage becomes a new line below the startup notice added by the
 * constructor. Program.Main creates the form and hands it to VRSWinService.DebugStart, so service
 * notifications appear here instead of in the log file. The form then runs until it is closed.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace VRSRepositoryServer
{
    /// <summary>
    /// Form to contain a list box to display debug messages.
    /// See code for Program.Main() for the code to run this form
    /// </summary>
    public class FormDebug : Form
    {
        /// <summary>
        /// Never assigned in this class, so Dispose skips it while it stays null.
        /// </summary>
        private IContainer components;
        private ListBox MessageListBox;

        /// <summary>
        /// Initialize the form
        /// </summary>
        public FormDebug()
        {
            InitializeComponent();

            // Initialze the list box contents
            MessageListBox.Items.Add("The WCF Galtarix VRS Repository service host is running...");
        }

        /// <summary>
        /// Method to add a message to the list box
        /// </summary>
        /// <param name="msg">The message to add</param>
        public void WriteMessage(string msg)
        {
            MessageListBox.Items.Add(msg);
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.MessageListBox = new ListBox();
            this.SuspendLayout();
            // 
            // MessageListBox
            // 
            this.MessageListBox.Dock = DockStyle.Fill;
            this.MessageListBox.FormattingEnabled = true;
            this.MessageListBox.Location = new Point(0, 0);
            this.MessageListBox.Name = "MessageListBox";
            this.MessageListBox.Size = new Size(292, 264);
            this.MessageListBox.TabIndex = 0;
            // 
            // FormDebug
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(292, 266);
            this.Controls.Add(this.MessageListBox);
            this.Name = "FormDebug";
            this.Text = "FormDebug";
            this.ResumeLayout(false);
        }
    }
}
