namespace WelraNia.Common.UI
{
  partial class PerformanceUI
  {
    private System.ComponentModel.IContainer components;
    private DevExpress.XtraTreeList.TreeList treelist_Performance;
    private DevExpress.XtraTreeList.Columns.TreeListColumn tlColumn_Description;
    private DevExpress.XtraTreeList.Columns.TreeListColumn tlColumn_Value;
    private DevExpress.XtraBars.PopupMenu popupMenu_Functions;
    private DevExpress.XtraBars.BarCheckItem barItem_Advanced;
    private DevExpress.XtraBars.BarButtonItem barItem_CopyToClipboard;
    private DevExpress.XtraBars.BarManager barManager1;
    private DevExpress.XtraBars.BarDockControl barDockControlTop;
    private DevExpress.XtraBars.BarDockControl barDockControlBottom;
    private DevExpress.XtraBars.BarDockControl barDockControlLeft;
    private DevExpress.XtraBars.BarDockControl barDockControlRight;
    private DevExpress.XtraEditors.PictureEdit pictureEdit_TitleBarImage;
    private DevExpress.XtraEditors.LabelControl labelControl_TitleBarText;
    private DevExpress.XtraEditors.PanelControl panelControl_TitleBar;

    #region Component Designer generated code
    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PerformanceUI));
      this.treelist_Performance = new DevExpress.XtraTreeList.TreeList();
      this.tlColumn_Description = new DevExpress.XtraTreeList.Columns.TreeListColumn();
      this.tlColumn_Value = new DevExpress.XtraTreeList.Columns.TreeListColumn();
      this.barManager1 = new DevExpress.XtraBars.BarManager(this.components);
      this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
      this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
      this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
      this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
      this.barItem_Advanced = new DevExpress.XtraBars.BarCheckItem();
      this.barItem_CopyToClipboard = new DevExpress.XtraBars.BarButtonItem();
      this.popupMenu_Functions = new DevExpress.XtraBars.PopupMenu(this.components);
      this.panelControl_TitleBar = new DevExpress.XtraEditors.PanelControl();
      this.labelControl_TitleBarText = new DevExpress.XtraEditors.LabelControl();
      this.pictureEdit_TitleBarImage = new DevExpress.XtraEditors.PictureEdit();
      ((System.ComponentModel.ISupportInitialize)(this.treelist_Performance)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.barManager1)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.popupMenu_Functions)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.panelControl_TitleBar)).BeginInit();
      this.panelControl_TitleBar.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.pictureEdit_TitleBarImage.Properties)).BeginInit();
      this.SuspendLayout();
      // 
      // treelist_Performance
      // 
      this.treelist_Performance.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
            this.tlColumn_Description,
            this.tlColumn_Value});
      resources.ApplyResources(this.treelist_Performance, "treelist_Performance");
      this.treelist_Performance.MenuManager = this.barManager1;
      this.treelist_Performance.Name = "treelist_Performance";
      this.treelist_Performance.OptionsMenu.EnableColumnMenu = false;
      this.treelist_Performance.OptionsMenu.EnableFooterMenu = false;
      this.treelist_Performance.OptionsSelection.EnableAppearanceFocusedCell = false;
      this.treelist_Performance.OptionsView.EnableAppearanceEvenRow = true;
      this.treelist_Performance.OptionsView.EnableAppearanceOddRow = true;
      this.treelist_Performance.OptionsView.ShowButtons = false;
      this.treelist_Performance.OptionsView.ShowColumns = false;
      this.treelist_Performance.OptionsView.ShowIndicator = false;
      this.treelist_Performance.OptionsView.ShowRoot = false;
      // 
      // tlColumn_Description
      // 
      this.tlColumn_Description.Name = "tlColumn_Description";
      this.tlColumn_Description.OptionsColumn.AllowEdit = false;
      this.tlColumn_Description.OptionsColumn.AllowFocus = false;
      this.tlColumn_Description.OptionsColumn.AllowMove = false;
      this.tlColumn_Description.OptionsColumn.AllowMoveToCustomizationForm = false;
      this.tlColumn_Description.OptionsColumn.ReadOnly = true;
      this.tlColumn_Description.OptionsColumn.ShowInCustomizationForm = false;
      resources.ApplyResources(this.tlColumn_Description, "tlColumn_Description");
      // 
      // tlColumn_Value
      // 
      this.tlColumn_Value.AppearanceCell.Options.UseTextOptions = true;
      this.tlColumn_Value.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
      this.tlColumn_Value.Name = "tlColumn_Value";
      this.tlColumn_Value.OptionsColumn.AllowEdit = false;
      this.tlColumn_Value.OptionsColumn.AllowFocus = false;
      this.tlColumn_Value.OptionsColumn.AllowMove = false;
      this.tlColumn_Value.OptionsColumn.AllowMoveToCustomizationForm = false;
      this.tlColumn_Value.OptionsColumn.ReadOnly = true;
      this.tlColumn_Value.OptionsColumn.ShowInCustomizationForm = false;
      resources.ApplyResources(this.tlColumn_Value, "tlColumn_Value");
      // 
      // barManager1
      // 
      this.barManager1.DockControls.Add(this.barDockControlTop);
      this.barManager1.DockControls.Add(this.barDockControlBottom);
      this.barManager1.DockControls.Add(this.barDockControlLeft);
      this.barManager1.DockControls.Add(this.barDockControlRight);
      this.barManager1.Form = this;
      this.barManager1.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.barItem_Advanced,
            this.barItem_CopyToClipboard});
      this.barManager1.MaxItemId = 2;
      // 
      // barItem_Advanced
      // 
      resources.ApplyResources(this.barItem_Advanced, "barItem_Advanced");
      this.barItem_Advanced.Id = 0;
      this.barItem_Advanced.Name = "barItem_Advanced";
      this.barItem_Advanced.CheckedChanged += new DevExpress.XtraBars.ItemClickEventHandler(this.barItem_Advanced_CheckedChanged);
      // 
      // barItem_CopyToClipboard
      // 
      resources.ApplyResources(this.barItem_CopyToClipboard, "barItem_CopyToClipboard");
      this.barItem_CopyToClipboard.Id = 1;
      this.barItem_CopyToClipboard.Name = "barItem_CopyToClipboard";
      this.barItem_CopyToClipboard.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barItem_CopyToClipboard_ItemClick);
      // 
      // popupMenu_Functions
      // 
      this.popupMenu_Functions.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barItem_Advanced, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.barItem_CopyToClipboard, true)});
      this.popupMenu_Functions.Manager = this.barManager1;
      this.popupMenu_Functions.Name = "popupMenu_Functions";
      // 
      // panelControl_TitleBar
      // 
      this.panelControl_TitleBar.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
      this.panelControl_TitleBar.Controls.Add(this.labelControl_TitleBarText);
      this.panelControl_TitleBar.Controls.Add(this.pictureEdit_TitleBarImage);
      resources.ApplyResources(this.panelControl_TitleBar, "panelControl_TitleBar");
      this.panelControl_TitleBar.Name = "panelControl_TitleBar";
      this.panelControl_TitleBar.Paint += new System.Windows.Forms.PaintEventHandler(this.panelControl_TitleBar_Paint);
      // 
      // labelControl_TitleBarText
      // 
      this.labelControl_TitleBarText.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
      this.labelControl_TitleBarText.Appearance.Options.UseFont = true;
      this.labelControl_TitleBarText.Appearance.Options.UseTextOptions = true;
      this.labelControl_TitleBarText.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
      resources.ApplyResources(this.labelControl_TitleBarText, "labelControl_TitleBarText");
      this.labelControl_TitleBarText.Name = "labelControl_TitleBarText";
      // 
      // pictureEdit_TitleBarImage
      // 
      resources.ApplyResources(this.pictureEdit_TitleBarImage, "pictureEdit_TitleBarImage");
      this.pictureEdit_TitleBarImage.Name = "pictureEdit_TitleBarImage";
      this.pictureEdit_TitleBarImage.Properties.AllowFocused = false;
      this.pictureEdit_TitleBarImage.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
      this.pictureEdit_TitleBarImage.Properties.Appearance.Options.UseBackColor = true;
      this.pictureEdit_TitleBarImage.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
      this.pictureEdit_TitleBarImage.Properties.ReadOnly = true;
      this.pictureEdit_TitleBarImage.Properties.ShowMenu = false;
      this.pictureEdit_TitleBarImage.Properties.SizeMode = DevExpress.XtraEditors.Controls.PictureSizeMode.Squeeze;
      // 
      // PerformanceUI
      // 
      resources.ApplyResources(this, "$this");
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Controls.Add(this.treelist_Performance);
      this.Controls.Add(this.panelControl_TitleBar);
      this.Controls.Add(this.barDockControlLeft);
      this.Controls.Add(this.barDockControlRight);
      this.Controls.Add(this.barDockControlBottom);
      this.Controls.Add(this.barDockControlTop);
      this.Name = "PerformanceUI";
      this.barManager1.SetPopupContextMenu(this, this.popupMenu_Functions);
      ((System.ComponentModel.ISupportInitialize)(this.treelist_Performance)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.barManager1)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.popupMenu_Functions)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.panelControl_TitleBar)).EndInit();
      this.panelControl_TitleBar.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.pictureEdit_TitleBarImage.Properties)).EndInit();
      this.ResumeLayout(false);
    }
    #endregion
  }
}
