namespace WelraNia.UI.InteractiveViewer.Controls
{
    partial class VRSControlPanel
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(VRSControlPanel));
            this.VRSControlsGroup = new DevExpress.XtraEditors.GroupControl();
            this.btnClosePanel = new DevExpress.XtraEditors.ButtonEdit();
            this.DockPanelContainer = new WelraNia.UI.InteractiveViewer.Controls.Docking.VRSControlGroupDockContainer();
            this.ButtonsBar = new WelraNia.UI.InteractiveViewer.Controls.DispositionButtonsBar();
            this.tipController = new DevExpress.Utils.ToolTipController(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.VRSControlsGroup)).BeginInit();
            this.VRSControlsGroup.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnClosePanel.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // VRSControlsGroup
            // 
            this.VRSControlsGroup.AppearanceCaption.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            this.VRSControlsGroup.AppearanceCaption.Options.UseFont = true;
            this.VRSControlsGroup.AppearanceCaption.Options.UseTextOptions = true;
            this.VRSControlsGroup.AppearanceCaption.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.VRSControlsGroup.Controls.Add(this.btnClosePanel);
            this.VRSControlsGroup.Controls.Add(this.DockPanelContainer);
            this.VRSControlsGroup.Controls.Add(this.ButtonsBar);
            resources.ApplyResources(this.VRSControlsGroup, "VRSControlsGroup");
            this.VRSControlsGroup.Name = "VRSControlsGroup";
            this.VRSControlsGroup.MouseLeave += new System.EventHandler(this.VRSControlsGroup_MouseLeave);
            this.VRSControlsGroup.Click += new System.EventHandler(this.VRSControlsGroup_Click);
            this.VRSControlsGroup.MouseEnter += new System.EventHandler(this.VRSControlsGroup_MouseEnter);
            // 
            // btnClosePanel
            // 
            resources.ApplyResources(this.btnClosePanel, "btnClosePanel");
            this.btnClosePanel.Name = "btnClosePanel";
            this.btnClosePanel.Properties.AllowFocused = false;
            this.btnClosePanel.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.btnClosePanel.Properties.Appearance.Options.UseBackColor = true;
            this.btnClosePanel.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.btnClosePanel.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("btnClosePanel.Properties.Buttons"))), resources.GetString("btnClosePanel.Properties.Buttons1"))});
            this.btnClosePanel.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            this.btnClosePanel.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.btnClosePanel_ButtonClick);
            // 
            // DockPanelContainer
            // 
            resources.ApplyResources(this.DockPanelContainer, "DockPanelContainer");
            this.DockPanelContainer.Name = "DockPanelContainer";
            this.DockPanelContainer.PanelActivated += new System.EventHandler(this.DockPanelContainer_PanelActivated);
            // 
            // ButtonsBar
            // 
            resources.ApplyResources(this.ButtonsBar, "ButtonsBar");
            this.ButtonsBar.Name = "ButtonsBar";
            this.ButtonsBar.ButtonClicked += new System.EventHandler<WelraNia.UI.InteractiveViewer.Controls.ButtonClickedEventArgs>(this.ButtonsBar_ButtonClicked);
            // 
            // tipController
            // 
            this.tipController.InitialDelay = 200;
            this.tipController.ReshowDelay = 1000;
            this.tipController.ToolTipLocation = DevExpress.Utils.ToolTipLocation.BottomRight;
            // 
            // VRSControlPanel
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.VRSControlsGroup);
            this.DoubleBuffered = true;
            this.Name = "VRSControlPanel";
            this.VisibleChanged += new System.EventHandler(this.VRSControlPanel_VisibleChanged);
            this.Resize += new System.EventHandler(this.VRSControlPanel_Resize);
            ((System.ComponentModel.ISupportInitialize)(this.VRSControlsGroup)).EndInit();
            this.VRSControlsGroup.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.btnClosePanel.Properties)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraEditors.GroupControl VRSControlsGroup;
        private DispositionButtonsBar ButtonsBar;
        private DevExpress.XtraEditors.ButtonEdit btnClosePanel;
        public WelraNia.UI.InteractiveViewer.Controls.Docking.VRSControlGroupDockContainer DockPanelContainer;
        private DevExpress.Utils.ToolTipController tipController;
    }
}
