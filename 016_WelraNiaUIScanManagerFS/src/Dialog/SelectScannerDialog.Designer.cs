namespace WelraNia.UI.ScanManagerFS.Dialog
{
    partial class SelectScannerDialog
    {
        private System.ComponentModel.IContainer components;
        private DevExpress.XtraEditors.ListBoxControl lstBox_Scanners;
        private DevExpress.XtraEditors.SimpleButton btCancel;
        private DevExpress.XtraEditors.SimpleButton btOK;
        private DevExpress.XtraEditors.LabelControl lbStatus;
        private DevExpress.XtraEditors.SimpleButton btRetry;
        private DevExpress.Utils.ToolTipController toolTipController1;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SelectScannerDialog));
            this.lstBox_Scanners = new DevExpress.XtraEditors.ListBoxControl();
            this.btCancel = new DevExpress.XtraEditors.SimpleButton();
            this.btOK = new DevExpress.XtraEditors.SimpleButton();
            this.lbStatus = new DevExpress.XtraEditors.LabelControl();
            this.btRetry = new DevExpress.XtraEditors.SimpleButton();
            this.toolTipController1 = new DevExpress.Utils.ToolTipController(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.lstBox_Scanners)).BeginInit();
            this.SuspendLayout();
            // 
            // lstBox_Scanners
            // 
            resources.ApplyResources(this.lstBox_Scanners, "lstBox_Scanners");
            this.lstBox_Scanners.Name = "lstBox_Scanners";
            this.lstBox_Scanners.SelectedIndexChanged += new System.EventHandler(this.lstBox_Scanners_SelectedIndexChanged);
            this.lstBox_Scanners.DoubleClick += new System.EventHandler(this.lstBox_Scanners_DoubleClick);
            this.lstBox_Scanners.MouseHover += new System.EventHandler(this.lstBox_Scanners_MouseHover);
            this.lstBox_Scanners.MouseMove += new System.Windows.Forms.MouseEventHandler(this.lstBox_Scanners_MouseMove);
            // 
            // btCancel
            // 
            this.btCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.btCancel, "btCancel");
            this.btCancel.Name = "btCancel";
            this.btCancel.Click += new System.EventHandler(this.btCancel_Click);
            // 
            // btOK
            // 
            resources.ApplyResources(this.btOK, "btOK");
            this.btOK.Name = "btOK";
            this.btOK.Click += new System.EventHandler(this.btOK_Click);
            // 
            // lbStatus
            // 
            resources.ApplyResources(this.lbStatus, "lbStatus");
            this.lbStatus.Name = "lbStatus";
            // 
            // btRetry
            // 
            resources.ApplyResources(this.btRetry, "btRetry");
            this.btRetry.Name = "btRetry";
            this.btRetry.Click += new System.EventHandler(this.btRetry_Click);
            // 
            // SelectScannerDialog
            // 
            this.AcceptButton = this.btOK;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btCancel;
            this.Controls.Add(this.lbStatus);
            this.Controls.Add(this.btRetry);
            this.Controls.Add(this.btOK);
            this.Controls.Add(this.btCancel);
            this.Controls.Add(this.lstBox_Scanners);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.IconOptions.ShowIcon = false;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SelectScannerDialog";
            this.ShowInTaskbar = false;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.SelectScannerDialog_FormClosing);
            this.Load += new System.EventHandler(this.SelectScannerDialog_Load);
            this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.SelectScannerDialog_HelpRequested);
            ((System.ComponentModel.ISupportInitialize)(this.lstBox_Scanners)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion
    }
}
