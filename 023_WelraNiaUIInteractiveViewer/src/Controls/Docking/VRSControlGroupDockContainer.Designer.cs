namespace WelraNia.UI.InteractiveViewer.Controls.Docking
{
    partial class VRSControlGroupDockContainer
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private DevExpress.XtraEditors.XtraScrollableControl ScrollablePanel;
        private System.Windows.Forms.FlowLayoutPanel MainLayout;
        internal DevExpress.XtraEditors.LabelControl lblInstruction;

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(VRSControlGroupDockContainer));
            this.ScrollablePanel = new DevExpress.XtraEditors.XtraScrollableControl();
            this.MainLayout = new System.Windows.Forms.FlowLayoutPanel();
            this.lblInstruction = new DevExpress.XtraEditors.LabelControl();
            this.ScrollablePanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // ScrollablePanel
            // 
            this.ScrollablePanel.AlwaysScrollActiveControlIntoView = false;
            this.ScrollablePanel.Controls.Add(this.MainLayout);
            this.ScrollablePanel.Controls.Add(this.lblInstruction);
            resources.ApplyResources(this.ScrollablePanel, "ScrollablePanel");
            this.ScrollablePanel.FireScrollEventOnMouseWheel = true;
            this.ScrollablePanel.Name = "ScrollablePanel";
            // 
            // MainLayout
            // 
            resources.ApplyResources(this.MainLayout, "MainLayout");
            this.MainLayout.BackColor = System.Drawing.Color.Transparent;
            this.MainLayout.Name = "MainLayout";
            this.MainLayout.ClientSizeChanged += new System.EventHandler(this.MainLayout_ClientSizeChanged);
            // 
            // lblInstruction
            // 
            resources.ApplyResources(this.lblInstruction, "lblInstruction");
            this.lblInstruction.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("lblInstruction.Appearance.Font")));
            this.lblInstruction.Appearance.ForeColor = System.Drawing.SystemColors.ControlDark;
            this.lblInstruction.Appearance.Options.UseFont = true;
            this.lblInstruction.Appearance.Options.UseForeColor = true;
            this.lblInstruction.Name = "lblInstruction";
            // 
            // VRSControlGroupDockContainer
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.ScrollablePanel);
            this.DoubleBuffered = true;
            this.Name = "VRSControlGroupDockContainer";
            this.ScrollablePanel.ResumeLayout(false);
            this.ScrollablePanel.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
