namespace WelraNia.UI.ScanManagerFS.Dialog
{
    partial class AutoResolveDialog
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AutoResolveDialog));
            this.buttonCancel = new DevExpress.XtraEditors.SimpleButton();
            this.textMessage = new DevExpress.XtraEditors.MemoEdit();
            this.buttonIgnore = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.textMessage.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // buttonCancel
            // 
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.buttonCancel, "buttonCancel");
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // textMessage
            // 
            resources.ApplyResources(this.textMessage, "textMessage");
            this.textMessage.Name = "textMessage";
            this.textMessage.Properties.AllowFocused = false;
            this.textMessage.Properties.ReadOnly = true;
            this.textMessage.Properties.ScrollBars = System.Windows.Forms.ScrollBars.None;
            // 
            // buttonIgnore
            // 
            resources.ApplyResources(this.buttonIgnore, "buttonIgnore");
            this.buttonIgnore.Name = "buttonIgnore";
            this.buttonIgnore.Click += new System.EventHandler(this.buttonIgnore_Click);
            // 
            // AutoResolveDialog
            // 
            this.AcceptButton = this.buttonCancel;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonCancel;
            this.Controls.Add(this.buttonIgnore);
            this.Controls.Add(this.textMessage);
            this.Controls.Add(this.buttonCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.IconOptions.ShowIcon = false;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AutoResolveDialog";
            this.ShowInTaskbar = false;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.AutoResolveDialog_FormClosing);
            ((System.ComponentModel.ISupportInitialize)(this.textMessage.Properties)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        private DevExpress.XtraEditors.SimpleButton buttonCancel;
        private DevExpress.XtraEditors.MemoEdit textMessage;
        private DevExpress.XtraEditors.SimpleButton buttonIgnore;
    }
}
