using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace WelraNia.UI.MainForm.Forms
{
    partial class OEMAboutDialog
    {

        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (this.components != null)
                {
                    this.components.Dispose();
                }
            }

            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(OEMAboutDialog));
            this.Ok = new DevExpress.XtraEditors.SimpleButton();
            this.Copyright = new DevExpress.XtraEditors.LabelControl();
            this.SuspendLayout();
            // 
            // Ok
            // 
            resources.ApplyResources(this.Ok, "Ok");
            this.Ok.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.Ok.Name = "Ok";
            // 
            // Copyright
            // 
            resources.ApplyResources(this.Copyright, "Copyright");
            this.Copyright.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.Copyright.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("Copyright.Appearance.Font")));
            this.Copyright.Appearance.ForeColor = System.Drawing.Color.Black;
            this.Copyright.Appearance.Options.UseBackColor = true;
            this.Copyright.Appearance.Options.UseFont = true;
            this.Copyright.Appearance.Options.UseForeColor = true;
            this.Copyright.Appearance.Options.UseTextOptions = true;
            this.Copyright.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Bottom;
            this.Copyright.Name = "Copyright";
            // 
            // OEMAboutDialog
            // 
            this.AcceptButton = this.Ok;
            this.Appearance.BackColor = System.Drawing.SystemColors.Control;
            this.Appearance.ForeColor = System.Drawing.SystemColors.ControlText;
            this.Appearance.Options.UseBackColor = true;
            this.Appearance.Options.UseForeColor = true;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.CancelButton = this.Ok;
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.Copyright);
            this.Controls.Add(this.Ok);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "OEMAboutDialog";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.OEMAboutDialog_HelpRequested);
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraEditors.SimpleButton Ok;
        private DevExpress.XtraEditors.LabelControl Copyright;
    }
}
