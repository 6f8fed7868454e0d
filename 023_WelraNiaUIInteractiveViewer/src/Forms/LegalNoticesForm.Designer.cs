#pragma warning disable 108, 114
namespace WelraNia.UI.InteractiveViewer.Forms
{
    using global::System;
    using global::System.ComponentModel;
    using global::System.Windows.Forms;
    using global::DevExpress.XtraEditors;

    
    public class LegalNoticesForm : XtraForm
    {
        private IContainer components;
        private MemoEdit memoEditLegal;
        private SimpleButton simpleButtonOK;
        
        public LegalNoticesForm()
        {
            this.InitializeComponent();
        }

        public LegalNoticesForm(global::WelraNia.UI.Common.OEMBase.OEMResourceManager oemResourceManager)
        {
            this.InitializeComponent();
            if (oemResourceManager != null)
            {
                this.memoEditLegal.Text = oemResourceManager.FullCopyright;
            }
        }

        private void LegalNoticesForm_Shown(object sender, EventArgs e)
        {
            this.simpleButtonOK.Focus();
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
            ComponentResourceManager resources = new ComponentResourceManager(typeof(LegalNoticesForm));
            this.memoEditLegal = new MemoEdit();
            this.simpleButtonOK = new SimpleButton();
            ((ISupportInitialize)(this.memoEditLegal.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // memoEditLegal
            // 
            resources.ApplyResources(this.memoEditLegal, "memoEditLegal");
            this.memoEditLegal.Name = "memoEditLegal";
            this.memoEditLegal.Properties.ReadOnly = true;
            this.memoEditLegal.Properties.UseReadOnlyAppearance = false;
            // 
            // simpleButtonOK
            // 
            resources.ApplyResources(this.simpleButtonOK, "simpleButtonOK");
            this.simpleButtonOK.DialogResult = DialogResult.OK;
            this.simpleButtonOK.Name = "simpleButtonOK";
            // 
            // LegalNoticesForm
            // 
            this.AcceptButton = this.simpleButtonOK;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.simpleButtonOK;
            this.Controls.Add(this.simpleButtonOK);
            this.Controls.Add(this.memoEditLegal);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "LegalNoticesForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Shown += new EventHandler(this.LegalNoticesForm_Shown);
            ((ISupportInitialize)(this.memoEditLegal.Properties)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
