/*
 * A Windows Forms window whose only control is a list box filling it, titled with the service's
 * display name and showing the service-started message from the moment it is created.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Galtarix.SAL.Server
{
    /// <summary>
    /// The window of the -debug run: a list box that tells the license server is running.
    /// Closing it stops the server (see Program.Main).
    /// </summary>
    public class FormDebug : Form
    {
        private IContainer components;
        private ListBox MessageListBox;

        public FormDebug()
        {
            // InitializeComponent creates MessageListBox, so it must run before the message is
            // added.
            InitializeComponent();

            MessageListBox.Items.Add(SAServiceResource.ServiceStarted);
        }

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
            this.Text = SAServiceResource.ServiceDisplayName;
            this.ResumeLayout(false);
        }
    }
}
