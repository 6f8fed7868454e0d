using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;

namespace WelraNia.UI.MainForm.Forms
{
    partial class OEMSplashScreen
    {

        private IContainer components = null;

        #region Windows Form Designer generated code
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(OEMSplashScreen));
            this.Status = new System.Windows.Forms.Label();
            this.Copyright = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // Status
            // 
            resources.ApplyResources(this.Status, "Status");
            this.Status.BackColor = System.Drawing.Color.Transparent;
            this.Status.Name = "Status";
            // 
            // Copyright
            // 
            resources.ApplyResources(this.Copyright, "Copyright");
            this.Copyright.BackColor = System.Drawing.Color.Transparent;
            this.Copyright.Name = "Copyright";
            // 
            // OEMSplashScreen
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            resources.ApplyResources(this, "$this");
            this.ControlBox = false;
            this.Controls.Add(this.Copyright);
            this.Controls.Add(this.Status);
            this.ForeColor = System.Drawing.Color.Black;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "OEMSplashScreen";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.TopMost = true;
            this.Load += new System.EventHandler(this.OEMSplashScreen_Load);
            this.Shown += new System.EventHandler(this.OEMSplashScreen_Shown);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        private System.Windows.Forms.Label Status;
        private System.Windows.Forms.Label Copyright;
    }
}
