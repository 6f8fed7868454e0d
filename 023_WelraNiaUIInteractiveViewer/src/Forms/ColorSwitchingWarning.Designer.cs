#pragma warning disable 108, 114
namespace WelraNia.UI.InteractiveViewer.Forms
{
    using global::System;
    using global::System.ComponentModel;
    using global::System.Drawing;
    using global::System.Windows.Forms;
    using global::DevExpress.XtraEditors;
    using global::DevExpress.XtraEditors.Controls;
    using global::DevExpress.Utils;

    
    public class ColorSwitchingWarning : XtraForm
    {
        private GroupControl groupControlName;
        private CheckEdit chkDisplay;
        private SimpleButton btnClose;
        private LabelControl lblWarning;
        private Container components;
        private bool m_DoNotDisplayAgain;
        
        public ColorSwitchingWarning()
        {
            this.InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(ColorSwitchingWarning));
            this.groupControlName = new GroupControl();
            this.lblWarning = new LabelControl();
            this.chkDisplay = new CheckEdit();
            this.btnClose = new SimpleButton();
            ((ISupportInitialize)(this.groupControlName)).BeginInit();
            this.groupControlName.SuspendLayout();
            ((ISupportInitialize)(this.chkDisplay.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // groupControlName
            // 
            resources.ApplyResources(this.groupControlName, "groupControlName");
            this.groupControlName.Controls.Add(this.lblWarning);
            this.groupControlName.Controls.Add(this.chkDisplay);
            this.groupControlName.Name = "groupControlName";
            this.groupControlName.ShowCaption = false;
            // 
            // lblWarning
            // 
            this.lblWarning.Appearance.BackColor = Color.Transparent;
            this.lblWarning.Appearance.Font = new Font("Tahoma", 8.25F);
            this.lblWarning.Appearance.Options.UseBackColor = true;
            this.lblWarning.Appearance.Options.UseFont = true;
            this.lblWarning.Appearance.Options.UseTextOptions = true;
            this.lblWarning.Appearance.TextOptions.Trimming = Trimming.EllipsisCharacter;
            this.lblWarning.Appearance.TextOptions.VAlignment = VertAlignment.Center;
            this.lblWarning.AutoEllipsis = true;
            resources.ApplyResources(this.lblWarning, "lblWarning");
            this.lblWarning.BorderStyle = BorderStyles.NoBorder;
            this.lblWarning.Name = "lblWarning";
            // 
            // chkDisplay
            // 
            resources.ApplyResources(this.chkDisplay, "chkDisplay");
            this.chkDisplay.Name = "chkDisplay";
            this.chkDisplay.Properties.AutoWidth = true;
            this.chkDisplay.Properties.Caption = resources.GetString("chkDisplay.Properties.Caption");
            this.chkDisplay.CheckedChanged += new EventHandler(this.chkDisplay_CheckedChanged);
            // 
            // btnClose
            // 
            resources.ApplyResources(this.btnClose, "btnClose");
            this.btnClose.DialogResult = DialogResult.Cancel;
            this.btnClose.Name = "btnClose";
            this.btnClose.Click += new EventHandler(this.btnClose_Click);
            // 
            // ColorSwitchingWarning
            // 
            this.AcceptButton = this.btnClose;
            resources.ApplyResources(this, "$this");
            this.CancelButton = this.btnClose;
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.groupControlName);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ColorSwitchingWarning";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            ((ISupportInitialize)(this.groupControlName)).EndInit();
            this.groupControlName.ResumeLayout(false);
            ((ISupportInitialize)(this.chkDisplay.Properties)).EndInit();
            this.ResumeLayout(false);
        }

        public bool DoNotDisplay
        {
            get
            {
                return this.m_DoNotDisplayAgain;
            }
            set
            {
                this.m_DoNotDisplayAgain = value;
                this.chkDisplay.Checked = this.m_DoNotDisplayAgain;
                this.chkDisplay.Update();
            }
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.OK;
        }

        private void chkDisplay_CheckedChanged(object sender, EventArgs e)
        {
            if (this.chkDisplay.Checked)
            {
                this.m_DoNotDisplayAgain = true;
                return;
            }
            this.m_DoNotDisplayAgain = false;
        }
    }
}
