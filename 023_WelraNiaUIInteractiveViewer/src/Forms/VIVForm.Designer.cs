using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using DevExpress.XtraBars.Ribbon;

namespace WelraNia.UI.InteractiveViewer.Forms
{
    internal partial class VIVForm : RibbonForm, WelraNia.UI.InteractiveViewer.Controls.VRSControlGroup.IVRSControlGroupView, WelraNia.UI.Common.Utilities.IKeyboardActor
    {
        /// <summary>
        /// Initializes the components.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(VIVForm));
            DevExpress.XtraEditors.Controls.EditorButtonImageOptions editorButtonImageOptions1 = new DevExpress.XtraEditors.Controls.EditorButtonImageOptions();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject1 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject2 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject3 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject4 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.XtraBars.Ribbon.GalleryItemGroup galleryItemGroup1 = new DevExpress.XtraBars.Ribbon.GalleryItemGroup();
            this.VIVRibbon = new DevExpress.XtraBars.Ribbon.RibbonControl();
            this.appMenu = new DevExpress.XtraBars.Ribbon.ApplicationMenu(this.components);
            this.btnDispositionTrain = new DevExpress.XtraBars.BarButtonItem();
            this.btnDispositionApplyToPage = new DevExpress.XtraBars.BarButtonItem();
            this.btnDispositionApplyToBatch = new DevExpress.XtraBars.BarButtonItem();
            this.btnDispositionSave = new DevExpress.XtraBars.BarButtonItem();
            this.btnDispositionCancel = new DevExpress.XtraBars.BarButtonItem();
            this.btnDispositionStop = new DevExpress.XtraBars.BarButtonItem();
            this.chkAutoDeskew = new DevExpress.XtraBars.BarButtonItem();
            this.popupAutoDeskew = new DevExpress.XtraBars.PopupMenu(this.components);
            this.chkDeskewByPage = new DevExpress.XtraBars.BarCheckItem();
            this.chkDeskewByContent = new DevExpress.XtraBars.BarCheckItem();
            this.chkAutoCrop = new DevExpress.XtraBars.BarCheckItem();
            this.chkAutoRotate = new DevExpress.XtraBars.BarCheckItem();
            this.btnSetupBlankPage = new DevExpress.XtraBars.BarButtonItem();
            this.chkDeleteBlankPage = new DevExpress.XtraBars.BarCheckItem();
            this.chkDetectBlankPage = new DevExpress.XtraBars.BarCheckItem();
            this.btnBrightCont = new DevExpress.XtraBars.BarButtonItem();
            this.chkAutoBrightness = new DevExpress.XtraBars.BarCheckItem();
            this.chkAutoContrast = new DevExpress.XtraBars.BarButtonItem();
            this.popupAutoContrast = new DevExpress.XtraBars.PopupMenu(this.components);
            this.btnLineWeight = new DevExpress.XtraBars.BarButtonItem();
            this.btnSpeckleFilter = new DevExpress.XtraBars.BarButtonItem();
            this.chkHalftonePics = new DevExpress.XtraBars.BarButtonItem();
            this.popupHalfttonePictures = new DevExpress.XtraBars.PopupMenu(this.components);
            this.chkDetectColor = new DevExpress.XtraBars.BarButtonItem();
            this.popupDetectColor = new DevExpress.XtraBars.PopupMenu(this.components);
            this.chkBckgrndSmooth = new DevExpress.XtraBars.BarButtonItem();
            this.popupBckgrndSmooth = new DevExpress.XtraBars.PopupMenu(this.components);
            this.btnDriverSettings = new DevExpress.XtraBars.BarButtonItem();
            this.btnOrigSettings = new DevExpress.XtraBars.BarButtonItem();
            this.btnStraighten = new DevExpress.XtraBars.BarButtonItem();
            this.btnCrop = new DevExpress.XtraBars.BarButtonItem();
            this.chkConvertToBW = new DevExpress.XtraBars.BarCheckItem();
            this.chkConvertToGrayscale = new DevExpress.XtraBars.BarCheckItem();
            this.chkConvertToColor = new DevExpress.XtraBars.BarCheckItem();
            this.chkDelete = new DevExpress.XtraBars.BarButtonItem();
            this.btnHelp = new DevExpress.XtraBars.BarButtonItem();
            this.btnAbout = new DevExpress.XtraBars.BarButtonItem();
            this.btnLearnMore = new DevExpress.XtraBars.BarButtonItem();
            this.btnExpandCollapseRibbon = new DevExpress.XtraBars.BarButtonItem();
            this.barSeparator = new DevExpress.XtraBars.BarStaticItem();
            this.btnSaveProfile = new DevExpress.XtraBars.BarButtonItem();
            this.btnSaveProfileAs = new DevExpress.XtraBars.BarButtonItem();
            this.btnOrganizeProfile = new DevExpress.XtraBars.BarButtonItem();
            this.cboProfiles = new DevExpress.XtraBars.BarEditItem();
            this.cboEditProfiles = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            this.btnUndo = new DevExpress.XtraBars.BarButtonItem();
            this.popupControlContainerUndo = new DevExpress.XtraBars.PopupControlContainer(this.components);
            this.UndoMenu = new WelraNia.Common.UI.UndoRedo.UndoRedoMenu();
            this.btnRedo = new DevExpress.XtraBars.BarButtonItem();
            this.popupControlContainerRedo = new DevExpress.XtraBars.PopupControlContainer(this.components);
            this.RedoMenu = new WelraNia.Common.UI.UndoRedo.UndoRedoMenu();
            this.barItem_MsgBar = new DevExpress.XtraBars.BarButtonItem();
            this.barStaticItem_Scanner = new DevExpress.XtraBars.BarStaticItem();
            this.barStaticItem_BOR = new DevExpress.XtraBars.BarStaticItem();
            this.barStaticItem_Confidence = new DevExpress.XtraBars.BarStaticItem();
            this.barStaticItem_Size = new DevExpress.XtraBars.BarStaticItem();
            this.barStaticItem_Brightness = new DevExpress.XtraBars.BarStaticItem();
            this.barStaticItem_Contrast = new DevExpress.XtraBars.BarStaticItem();
            this.barStaticItem_Skew = new DevExpress.XtraBars.BarStaticItem();
            this.barStaticItem_Color = new DevExpress.XtraBars.BarStaticItem();
            this.barStaticItem_Speckles = new DevExpress.XtraBars.BarStaticItem();
            this.barStaticItem_ColorDetect = new DevExpress.XtraBars.BarStaticItem();
            this.chkMergeSides = new DevExpress.XtraBars.BarCheckItem();
            this.chkEdgeCleanup = new DevExpress.XtraBars.BarCheckItem();
            this.chkFillEdge = new DevExpress.XtraBars.BarCheckItem();
            this.chkHoleFill = new DevExpress.XtraBars.BarCheckItem();
            this.barSkinGallery_Resources_Theme = new DevExpress.XtraBars.SkinRibbonGalleryBarItem();
            this.pageImageQuality = new DevExpress.XtraBars.Ribbon.RibbonPage();
            this.groupDeskewCrop = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.groupBlankPage = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.groupClarity = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.groupBW = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.groupColor = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.groupManualAdjustment = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.groupScanner = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.groupReset = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.pageResources = new DevExpress.XtraBars.Ribbon.RibbonPage();
            this.pageSupport = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.groupGaltarix = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.groupThemes = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.DorvolinStatusBar = new WelraNia.Common.UI.GaltarixRibbonStatusBar();
            this.toolTipController = new DevExpress.Utils.ToolTipController(this.components);
            this.clientPanel = new DevExpress.XtraEditors.PanelControl();
            this.MainWorkspacePanel = new DevExpress.XtraEditors.PanelControl();
            this.panelControlSIVBound = new DevExpress.XtraEditors.PanelControl();
            this.SIV3DContainer = new DevExpress.XtraTab.XtraTabControl();
            this.SIVContainer = new DevExpress.XtraTab.XtraTabPage();
            this.singleImageViewer = new WelraNia.UI.Common.SingleImageViewer.SingleImageViewer();
            this.siV_VScrollBar = new WelraNia.UI.InteractiveViewer.Controls.VScrollBarEx();
            this.siV_HScrollBar = new WelraNia.UI.InteractiveViewer.Controls.SIV_HScrollBar();
            this.scrollBarManager = new WelraNia.UI.Common.SingleImageViewer.Common.ScrollBarManager();
            this.MsgBar3DContainer = new DevExpress.XtraTab.XtraTabControl();
            this.MsgBarContainer = new DevExpress.XtraTab.XtraTabPage();
            this.MsgBar = new WelraNia.UI.InteractiveViewer.Controls.MessageBar();
            this.MoreControlPanel = new WelraNia.UI.InteractiveViewer.Controls.VRSControlPanel();
            this.ControlPanel = new WelraNia.UI.InteractiveViewer.Controls.VRSControlPanel();
            this.galleryDropDown_MergeSides_MaxPaperSize = new DevExpress.XtraBars.Ribbon.GalleryDropDown(this.components);
            this.popupBlankPageAction = new DevExpress.XtraBars.PopupMenu(this.components);
            this.vivLookAndFeel = new DevExpress.LookAndFeel.DefaultLookAndFeel(this.components);
            this.timerFormFadeIn = new System.Windows.Forms.Timer(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.VIVRibbon)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.appMenu)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupAutoDeskew)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupAutoContrast)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupHalfttonePictures)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupDetectColor)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupBckgrndSmooth)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboEditProfiles)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupControlContainerUndo)).BeginInit();
            this.popupControlContainerUndo.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.popupControlContainerRedo)).BeginInit();
            this.popupControlContainerRedo.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.clientPanel)).BeginInit();
            this.clientPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.MainWorkspacePanel)).BeginInit();
            this.MainWorkspacePanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControlSIVBound)).BeginInit();
            this.panelControlSIVBound.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.SIV3DContainer)).BeginInit();
            this.SIV3DContainer.SuspendLayout();
            this.SIVContainer.SuspendLayout();
            this.singleImageViewer.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.MsgBar3DContainer)).BeginInit();
            this.MsgBar3DContainer.SuspendLayout();
            this.MsgBarContainer.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.galleryDropDown_MergeSides_MaxPaperSize)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupBlankPageAction)).BeginInit();
            this.SuspendLayout();
            // 
            // VIVRibbon
            // 
            this.VIVRibbon.ApplicationButtonDropDownControl = this.appMenu;
            this.VIVRibbon.ApplicationButtonImageOptions.Image = global::WelraNia.UI.InteractiveViewer.Properties.Resources.ApplicationMenu;
            this.VIVRibbon.ApplicationButtonKeyTip = "A";
            resources.ApplyResources(this.VIVRibbon, "VIVRibbon");
            this.VIVRibbon.ExpandCollapseItem.Id = 0;
            this.VIVRibbon.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.VIVRibbon.ExpandCollapseItem,
            this.VIVRibbon.SearchEditItem,
            this.btnDispositionApplyToBatch,
            this.btnDispositionSave,
            this.btnDispositionCancel,
            this.btnDispositionStop,
            this.btnDispositionTrain,
            this.btnDispositionApplyToPage,
            this.chkAutoDeskew,
            this.chkAutoCrop,
            this.chkAutoRotate,
            this.btnSetupBlankPage,
            this.chkDeleteBlankPage,
            this.chkDetectBlankPage,
            this.btnBrightCont,
            this.chkAutoBrightness,
            this.chkAutoContrast,
            this.btnLineWeight,
            this.btnSpeckleFilter,
            this.chkHalftonePics,
            this.chkDetectColor,
            this.chkBckgrndSmooth,
            this.btnDriverSettings,
            this.btnOrigSettings,
            this.btnStraighten,
            this.btnCrop,
            this.chkConvertToBW,
            this.chkConvertToGrayscale,
            this.chkConvertToColor,
            this.chkDelete,
            this.btnHelp,
            this.btnAbout,
            this.btnLearnMore,
            this.btnExpandCollapseRibbon,
            this.barSeparator,
            this.btnSaveProfile,
            this.btnSaveProfileAs,
            this.btnOrganizeProfile,
            this.cboProfiles,
            this.btnUndo,
            this.btnRedo,
            this.barItem_MsgBar,
            this.barStaticItem_Scanner,
            this.barStaticItem_BOR,
            this.barStaticItem_Confidence,
            this.barStaticItem_Size,
            this.barStaticItem_Brightness,
            this.barStaticItem_Contrast,
            this.barStaticItem_Skew,
            this.barStaticItem_Color,
            this.barStaticItem_Speckles,
            this.barStaticItem_ColorDetect,
            this.chkDeskewByPage,
            this.chkDeskewByContent,
            this.chkMergeSides,
            this.chkEdgeCleanup,
            this.chkFillEdge,
            this.chkHoleFill,
            this.barSkinGallery_Resources_Theme});
            this.VIVRibbon.MaxItemId = 2;
            this.VIVRibbon.Name = "VIVRibbon";
            this.VIVRibbon.PageHeaderItemLinks.Add(this.cboProfiles);
            this.VIVRibbon.PageHeaderItemLinks.Add(this.btnSaveProfile);
            this.VIVRibbon.PageHeaderItemLinks.Add(this.btnSaveProfileAs);
            this.VIVRibbon.PageHeaderItemLinks.Add(this.btnOrganizeProfile);
            this.VIVRibbon.PageHeaderItemLinks.Add(this.barSeparator);
            this.VIVRibbon.PageHeaderItemLinks.Add(this.btnExpandCollapseRibbon);
            this.VIVRibbon.PageHeaderItemLinks.Add(this.btnAbout, "AA");
            this.VIVRibbon.PageHeaderItemLinks.Add(this.btnHelp);
            this.VIVRibbon.Pages.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPage[] {
            this.pageImageQuality,
            this.pageResources});
            this.VIVRibbon.QuickToolbarItemLinks.Add(this.btnUndo, "UD");
            this.VIVRibbon.QuickToolbarItemLinks.Add(this.btnRedo, "RD");
            this.VIVRibbon.QuickToolbarItemLinks.Add(this.btnDispositionTrain, true, "T");
            this.VIVRibbon.QuickToolbarItemLinks.Add(this.btnDispositionApplyToPage, "OK");
            this.VIVRibbon.QuickToolbarItemLinks.Add(this.btnDispositionApplyToBatch, "OK");
            this.VIVRibbon.QuickToolbarItemLinks.Add(this.btnDispositionSave, "SA");
            this.VIVRibbon.QuickToolbarItemLinks.Add(this.btnDispositionCancel, "CT");
            this.VIVRibbon.QuickToolbarItemLinks.Add(this.btnDispositionStop, "ST");
            this.VIVRibbon.QuickToolbarItemLinks.Add(this.btnOrigSettings, true, "OR");
            this.VIVRibbon.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.cboEditProfiles});
            this.VIVRibbon.StatusBar = this.DorvolinStatusBar;
            this.VIVRibbon.ToolTipController = this.toolTipController;
            this.VIVRibbon.TransparentEditorsMode = DevExpress.Utils.DefaultBoolean.True;
            this.VIVRibbon.ShowCustomizationMenu += new DevExpress.XtraBars.Ribbon.RibbonCustomizationMenuEventHandler(this.VIVRibbon_ShowCustomizationMenu);
            this.VIVRibbon.MinimizedChanged += new EventHandler(this.VIVRibbon_MinimizedChanged);
            // 
            // appMenu
            // 
            this.appMenu.ItemLinks.Add(this.btnDispositionTrain, "T");
            this.appMenu.ItemLinks.Add(this.btnDispositionApplyToPage, "OK");
            this.appMenu.ItemLinks.Add(this.btnDispositionApplyToBatch, "OK");
            this.appMenu.ItemLinks.Add(this.btnDispositionSave, "A");
            this.appMenu.ItemLinks.Add(this.btnDispositionCancel, "CT");
            this.appMenu.ItemLinks.Add(this.btnDispositionStop, "ST");
            this.appMenu.MenuDrawMode = DevExpress.XtraBars.MenuDrawMode.MenuItemsOnly;
            this.appMenu.Name = "appMenu";
            this.appMenu.Ribbon = this.VIVRibbon;
            // 
            // btnDispositionTrain
            // 
            resources.ApplyResources(this.btnDispositionTrain, "btnDispositionTrain");
            this.btnDispositionTrain.Id = 3;
            this.btnDispositionTrain.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("btnDispositionTrain.ImageOptions.Image")));
            this.btnDispositionTrain.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("btnDispositionTrain.ImageOptions.LargeImage")));
            this.btnDispositionTrain.Name = "btnDispositionTrain";
            this.btnDispositionTrain.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnDispositionTrain_ItemClick);
            // 
            // btnDispositionApplyToPage
            // 
            resources.ApplyResources(this.btnDispositionApplyToPage, "btnDispositionApplyToPage");
            this.btnDispositionApplyToPage.Id = 5;
            this.btnDispositionApplyToPage.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("btnDispositionApplyToPage.ImageOptions.Image")));
            this.btnDispositionApplyToPage.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("btnDispositionApplyToPage.ImageOptions.LargeImage")));
            this.btnDispositionApplyToPage.Name = "btnDispositionApplyToPage";
            this.btnDispositionApplyToPage.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnDispositionApplyToPage_ItemClick);
            // 
            // btnDispositionApplyToBatch
            // 
            resources.ApplyResources(this.btnDispositionApplyToBatch, "btnDispositionApplyToBatch");
            this.btnDispositionApplyToBatch.Id = 0;
            this.btnDispositionApplyToBatch.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("btnDispositionApplyToBatch.ImageOptions.Image")));
            this.btnDispositionApplyToBatch.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("btnDispositionApplyToBatch.ImageOptions.LargeImage")));
            this.btnDispositionApplyToBatch.Name = "btnDispositionApplyToBatch";
            this.btnDispositionApplyToBatch.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnDispositionApplyToBatch_ItemClick);
            // 
            // btnDispositionSave
            // 
            resources.ApplyResources(this.btnDispositionSave, "btnDispositionSave");
            this.btnDispositionSave.Id = 4;
            this.btnDispositionSave.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("btnDispositionSave.ImageOptions.Image")));
            this.btnDispositionSave.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("btnDispositionSave.ImageOptions.LargeImage")));
            this.btnDispositionSave.Name = "btnDispositionSave";
            this.btnDispositionSave.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnDispositionSave_ItemClick);
            // 
            // btnDispositionCancel
            // 
            resources.ApplyResources(this.btnDispositionCancel, "btnDispositionCancel");
            this.btnDispositionCancel.Id = 1;
            this.btnDispositionCancel.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("btnDispositionCancel.ImageOptions.Image")));
            this.btnDispositionCancel.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("btnDispositionCancel.ImageOptions.LargeImage")));
            this.btnDispositionCancel.Name = "btnDispositionCancel";
            this.btnDispositionCancel.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnDispositionCancel_ItemClick);
            // 
            // btnDispositionStop
            // 
            resources.ApplyResources(this.btnDispositionStop, "btnDispositionStop");
            this.btnDispositionStop.Id = 2;
            this.btnDispositionStop.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("btnDispositionStop.ImageOptions.Image")));
            this.btnDispositionStop.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("btnDispositionStop.ImageOptions.LargeImage")));
            this.btnDispositionStop.Name = "btnDispositionStop";
            this.btnDispositionStop.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnDispositionStop_ItemClick);
            // 
            // chkAutoDeskew
            // 
            this.chkAutoDeskew.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.CheckDropDown;
            resources.ApplyResources(this.chkAutoDeskew, "chkAutoDeskew");
            this.chkAutoDeskew.DropDownControl = this.popupAutoDeskew;
            this.chkAutoDeskew.Id = 6;
            this.chkAutoDeskew.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("chkAutoDeskew.ImageOptions.Image")));
            this.chkAutoDeskew.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("chkAutoDeskew.ImageOptions.LargeImage")));
            this.chkAutoDeskew.Name = "chkAutoDeskew";
            // 
            // popupAutoDeskew
            // 
            this.popupAutoDeskew.ItemLinks.Add(this.chkDeskewByPage, "E");
            this.popupAutoDeskew.ItemLinks.Add(this.chkDeskewByContent, "C");
            this.popupAutoDeskew.MenuDrawMode = DevExpress.XtraBars.MenuDrawMode.MenuItemsOnly;
            this.popupAutoDeskew.Name = "popupAutoDeskew";
            this.popupAutoDeskew.Ribbon = this.VIVRibbon;
            // 
            // chkDeskewByPage
            // 
            resources.ApplyResources(this.chkDeskewByPage, "chkDeskewByPage");
            this.chkDeskewByPage.CloseSubMenuOnClickMode = DevExpress.Utils.DefaultBoolean.False;
            this.chkDeskewByPage.Id = 56;
            this.chkDeskewByPage.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("chkDeskewByPage.ImageOptions.Image")));
            this.chkDeskewByPage.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("chkDeskewByPage.ImageOptions.LargeImage")));
            this.chkDeskewByPage.Name = "chkDeskewByPage";
            // 
            // chkDeskewByContent
            // 
            resources.ApplyResources(this.chkDeskewByContent, "chkDeskewByContent");
            this.chkDeskewByContent.CloseSubMenuOnClickMode = DevExpress.Utils.DefaultBoolean.False;
            this.chkDeskewByContent.Id = 57;
            this.chkDeskewByContent.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("chkDeskewByContent.ImageOptions.Image")));
            this.chkDeskewByContent.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("chkDeskewByContent.ImageOptions.LargeImage")));
            this.chkDeskewByContent.Name = "chkDeskewByContent";
            // 
            // chkAutoCrop
            // 
            resources.ApplyResources(this.chkAutoCrop, "chkAutoCrop");
            this.chkAutoCrop.Id = 7;
            this.chkAutoCrop.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("chkAutoCrop.ImageOptions.Image")));
            this.chkAutoCrop.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("chkAutoCrop.ImageOptions.LargeImage")));
            this.chkAutoCrop.Name = "chkAutoCrop";
            // 
            // chkAutoRotate
            // 
            resources.ApplyResources(this.chkAutoRotate, "chkAutoRotate");
            this.chkAutoRotate.Id = 8;
            this.chkAutoRotate.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("chkAutoRotate.ImageOptions.Image")));
            this.chkAutoRotate.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("chkAutoRotate.ImageOptions.LargeImage")));
            this.chkAutoRotate.Name = "chkAutoRotate";
            // 
            // btnSetupBlankPage
            // 
            this.btnSetupBlankPage.ActAsDropDown = true;
            this.btnSetupBlankPage.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.DropDown;
            resources.ApplyResources(this.btnSetupBlankPage, "btnSetupBlankPage");
            this.btnSetupBlankPage.Id = 13;
            this.btnSetupBlankPage.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("btnSetupBlankPage.ImageOptions.Image")));
            this.btnSetupBlankPage.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("btnSetupBlankPage.ImageOptions.LargeImage")));
            this.btnSetupBlankPage.Name = "btnSetupBlankPage";
            this.btnSetupBlankPage.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnSetupBlankPage_ItemClick);
            // 
            // chkDeleteBlankPage
            // 
            resources.ApplyResources(this.chkDeleteBlankPage, "chkDeleteBlankPage");
            this.chkDeleteBlankPage.Id = 14;
            this.chkDeleteBlankPage.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("chkDeleteBlankPage.ImageOptions.Image")));
            this.chkDeleteBlankPage.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("chkDeleteBlankPage.ImageOptions.LargeImage")));
            this.chkDeleteBlankPage.Name = "chkDeleteBlankPage";
            // 
            // chkDetectBlankPage
            // 
            resources.ApplyResources(this.chkDetectBlankPage, "chkDetectBlankPage");
            this.chkDetectBlankPage.Id = 15;
            this.chkDetectBlankPage.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("chkDetectBlankPage.ImageOptions.Image")));
            this.chkDetectBlankPage.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("chkDetectBlankPage.ImageOptions.LargeImage")));
            this.chkDetectBlankPage.Name = "chkDetectBlankPage";
            // 
            // btnBrightCont
            // 
            this.btnBrightCont.ActAsDropDown = true;
            this.btnBrightCont.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.DropDown;
            resources.ApplyResources(this.btnBrightCont, "btnBrightCont");
            this.btnBrightCont.Id = 16;
            this.btnBrightCont.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("btnBrightCont.ImageOptions.Image")));
            this.btnBrightCont.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("btnBrightCont.ImageOptions.LargeImage")));
            this.btnBrightCont.Name = "btnBrightCont";
            this.btnBrightCont.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnBrightCont_ItemClick);
            // 
            // chkAutoBrightness
            // 
            resources.ApplyResources(this.chkAutoBrightness, "chkAutoBrightness");
            this.chkAutoBrightness.Id = 17;
            this.chkAutoBrightness.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("chkAutoBrightness.ImageOptions.Image")));
            this.chkAutoBrightness.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("chkAutoBrightness.ImageOptions.LargeImage")));
            this.chkAutoBrightness.Name = "chkAutoBrightness";
            // 
            // chkAutoContrast
            // 
            this.chkAutoContrast.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.CheckDropDown;
            resources.ApplyResources(this.chkAutoContrast, "chkAutoContrast");
            this.chkAutoContrast.DropDownControl = this.popupAutoContrast;
            this.chkAutoContrast.Id = 18;
            this.chkAutoContrast.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("chkAutoContrast.ImageOptions.Image")));
            this.chkAutoContrast.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("chkAutoContrast.ImageOptions.LargeImage")));
            this.chkAutoContrast.Name = "chkAutoContrast";
            // 
            // popupAutoContrast
            // 
            this.popupAutoContrast.MenuDrawMode = DevExpress.XtraBars.MenuDrawMode.MenuItemsOnly;
            this.popupAutoContrast.Name = "popupAutoContrast";
            this.popupAutoContrast.Ribbon = this.VIVRibbon;
            this.popupAutoContrast.BeforePopup += new System.ComponentModel.CancelEventHandler(this.popupAutoContrast_BeforePopup);
            // 
            // btnLineWeight
            // 
            this.btnLineWeight.ActAsDropDown = true;
            this.btnLineWeight.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.DropDown;
            resources.ApplyResources(this.btnLineWeight, "btnLineWeight");
            this.btnLineWeight.Id = 19;
            this.btnLineWeight.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("btnLineWeight.ImageOptions.Image")));
            this.btnLineWeight.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("btnLineWeight.ImageOptions.LargeImage")));
            this.btnLineWeight.Name = "btnLineWeight";
            this.btnLineWeight.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnLineWeight_ItemClick);
            // 
            // btnSpeckleFilter
            // 
            this.btnSpeckleFilter.ActAsDropDown = true;
            this.btnSpeckleFilter.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.DropDown;
            resources.ApplyResources(this.btnSpeckleFilter, "btnSpeckleFilter");
            this.btnSpeckleFilter.Id = 20;
            this.btnSpeckleFilter.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("btnSpeckleFilter.ImageOptions.Image")));
            this.btnSpeckleFilter.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("btnSpeckleFilter.ImageOptions.LargeImage")));
            this.btnSpeckleFilter.Name = "btnSpeckleFilter";
            this.btnSpeckleFilter.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnSpeckleFilter_ItemClick);
            // 
            // chkHalftonePics
            // 
            this.chkHalftonePics.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.CheckDropDown;
            resources.ApplyResources(this.chkHalftonePics, "chkHalftonePics");
            this.chkHalftonePics.DropDownControl = this.popupHalfttonePictures;
            this.chkHalftonePics.Id = 21;
            this.chkHalftonePics.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("chkHalftonePics.ImageOptions.Image")));
            this.chkHalftonePics.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("chkHalftonePics.ImageOptions.LargeImage")));
            this.chkHalftonePics.Name = "chkHalftonePics";
            // 
            // popupHalfttonePictures
            // 
            this.popupHalfttonePictures.MenuDrawMode = DevExpress.XtraBars.MenuDrawMode.MenuItemsOnly;
            this.popupHalfttonePictures.Name = "popupHalfttonePictures";
            this.popupHalfttonePictures.Ribbon = this.VIVRibbon;
            this.popupHalfttonePictures.BeforePopup += new System.ComponentModel.CancelEventHandler(this.popupHalfttonePictures_BeforePopup);
            // 
            // chkDetectColor
            // 
            this.chkDetectColor.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.CheckDropDown;
            resources.ApplyResources(this.chkDetectColor, "chkDetectColor");
            this.chkDetectColor.DropDownControl = this.popupDetectColor;
            this.chkDetectColor.Id = 22;
            this.chkDetectColor.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("chkDetectColor.ImageOptions.Image")));
            this.chkDetectColor.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("chkDetectColor.ImageOptions.LargeImage")));
            this.chkDetectColor.Name = "chkDetectColor";
            // 
            // popupDetectColor
            // 
            this.popupDetectColor.MenuDrawMode = DevExpress.XtraBars.MenuDrawMode.MenuItemsOnly;
            this.popupDetectColor.Name = "popupDetectColor";
            this.popupDetectColor.Ribbon = this.VIVRibbon;
            this.popupDetectColor.BeforePopup += new System.ComponentModel.CancelEventHandler(this.popupDetectColor_BeforePopup);
            // 
            // chkBckgrndSmooth
            // 
            this.chkBckgrndSmooth.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.CheckDropDown;
            resources.ApplyResources(this.chkBckgrndSmooth, "chkBckgrndSmooth");
            this.chkBckgrndSmooth.DropDownControl = this.popupBckgrndSmooth;
            this.chkBckgrndSmooth.Id = 23;
            this.chkBckgrndSmooth.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("chkBckgrndSmooth.ImageOptions.Image")));
            this.chkBckgrndSmooth.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("chkBckgrndSmooth.ImageOptions.LargeImage")));
            this.chkBckgrndSmooth.Name = "chkBckgrndSmooth";
            // 
            // popupBckgrndSmooth
            // 
            this.popupBckgrndSmooth.MenuDrawMode = DevExpress.XtraBars.MenuDrawMode.MenuItemsOnly;
            this.popupBckgrndSmooth.Name = "popupBckgrndSmooth";
            this.popupBckgrndSmooth.Ribbon = this.VIVRibbon;
            this.popupBckgrndSmooth.BeforePopup += new System.ComponentModel.CancelEventHandler(this.popupBckgrndSmooth_BeforePopup);
            // 
            // btnDriverSettings
            // 
            resources.ApplyResources(this.btnDriverSettings, "btnDriverSettings");
            this.btnDriverSettings.Id = 24;
            this.btnDriverSettings.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("btnDriverSettings.ImageOptions.Image")));
            this.btnDriverSettings.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("btnDriverSettings.ImageOptions.LargeImage")));
            this.btnDriverSettings.Name = "btnDriverSettings";
            // 
            // btnOrigSettings
            // 
            resources.ApplyResources(this.btnOrigSettings, "btnOrigSettings");
            this.btnOrigSettings.Id = 25;
            this.btnOrigSettings.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("btnOrigSettings.ImageOptions.Image")));
            this.btnOrigSettings.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("btnOrigSettings.ImageOptions.LargeImage")));
            this.btnOrigSettings.Name = "btnOrigSettings";
            // 
            // btnStraighten
            // 
            this.btnStraighten.ActAsDropDown = true;
            this.btnStraighten.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.DropDown;
            resources.ApplyResources(this.btnStraighten, "btnStraighten");
            this.btnStraighten.Id = 26;
            this.btnStraighten.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("btnStraighten.ImageOptions.Image")));
            this.btnStraighten.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("btnStraighten.ImageOptions.LargeImage")));
            this.btnStraighten.Name = "btnStraighten";
            this.btnStraighten.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnStraighten_ItemClick);
            // 
            // btnCrop
            // 
            this.btnCrop.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
            resources.ApplyResources(this.btnCrop, "btnCrop");
            this.btnCrop.Id = 27;
            this.btnCrop.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("btnCrop.ImageOptions.Image")));
            this.btnCrop.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("btnCrop.ImageOptions.LargeImage")));
            this.btnCrop.Name = "btnCrop";
            // 
            // chkConvertToBW
            // 
            resources.ApplyResources(this.chkConvertToBW, "chkConvertToBW");
            this.chkConvertToBW.Id = 28;
            this.chkConvertToBW.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("chkConvertToBW.ImageOptions.Image")));
            this.chkConvertToBW.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("chkConvertToBW.ImageOptions.LargeImage")));
            this.chkConvertToBW.Name = "chkConvertToBW";
            // 
            // chkConvertToGrayscale
            // 
            resources.ApplyResources(this.chkConvertToGrayscale, "chkConvertToGrayscale");
            this.chkConvertToGrayscale.Id = 29;
            this.chkConvertToGrayscale.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("chkConvertToGrayscale.ImageOptions.Image")));
            this.chkConvertToGrayscale.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("chkConvertToGrayscale.ImageOptions.LargeImage")));
            this.chkConvertToGrayscale.Name = "chkConvertToGrayscale";
            // 
            // chkConvertToColor
            // 
            resources.ApplyResources(this.chkConvertToColor, "chkConvertToColor");
            this.chkConvertToColor.Id = 30;
            this.chkConvertToColor.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("chkConvertToColor.ImageOptions.Image")));
            this.chkConvertToColor.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("chkConvertToColor.ImageOptions.LargeImage")));
            this.chkConvertToColor.Name = "chkConvertToColor";
            // 
            // chkDelete
            // 
            this.chkDelete.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
            resources.ApplyResources(this.chkDelete, "chkDelete");
            this.chkDelete.Id = 31;
            this.chkDelete.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("chkDelete.ImageOptions.Image")));
            this.chkDelete.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("chkDelete.ImageOptions.LargeImage")));
            this.chkDelete.Name = "chkDelete";
            // 
            // btnHelp
            // 
            resources.ApplyResources(this.btnHelp, "btnHelp");
            this.btnHelp.Id = 32;
            this.btnHelp.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("btnHelp.ImageOptions.Image")));
            this.btnHelp.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("btnHelp.ImageOptions.LargeImage")));
            this.btnHelp.Name = "btnHelp";
            this.btnHelp.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnHelp_ItemClick);
            // 
            // btnAbout
            // 
            resources.ApplyResources(this.btnAbout, "btnAbout");
            this.btnAbout.Id = 33;
            this.btnAbout.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("btnAbout.ImageOptions.Image")));
            this.btnAbout.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("btnAbout.ImageOptions.LargeImage")));
            this.btnAbout.ItemShortcut = new DevExpress.XtraBars.BarShortcut((System.Windows.Forms.Keys.Shift | System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.MButton | System.Windows.Forms.Keys.Space | System.Windows.Forms.Keys.ShiftKey));
            this.btnAbout.Name = "btnAbout";
            this.btnAbout.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnAbout_ItemClick);
            // 
            // btnLearnMore
            // 
            resources.ApplyResources(this.btnLearnMore, "btnLearnMore");
            this.btnLearnMore.Id = 34;
            this.btnLearnMore.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("btnLearnMore.ImageOptions.Image")));
            this.btnLearnMore.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("btnLearnMore.ImageOptions.LargeImage")));
            this.btnLearnMore.Name = "btnLearnMore";
            this.btnLearnMore.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnLearnMore_ItemClick);
            // 
            // btnExpandCollapseRibbon
            // 
            this.btnExpandCollapseRibbon.Id = 37;
            this.btnExpandCollapseRibbon.ImageOptions.Image = global::WelraNia.UI.InteractiveViewer.Properties.Resources.Up_24x24;
            this.btnExpandCollapseRibbon.Name = "btnExpandCollapseRibbon";
            this.btnExpandCollapseRibbon.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            this.btnExpandCollapseRibbon.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnExpandCollapseRibbon_ItemClick);
            // 
            // barSeparator
            // 
            this.barSeparator.Id = 38;
            this.barSeparator.ImageOptions.Image = global::WelraNia.UI.InteractiveViewer.Properties.Resources.Separator;
            this.barSeparator.Name = "barSeparator";
            this.barSeparator.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            this.barSeparator.TextAlignment = System.Drawing.StringAlignment.Center;
            this.barSeparator.Width = 11;
            // 
            // btnSaveProfile
            // 
            this.btnSaveProfile.Id = 39;
            this.btnSaveProfile.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("btnSaveProfile.ImageOptions.Image")));
            this.btnSaveProfile.ItemShortcut = new DevExpress.XtraBars.BarShortcut((System.Windows.Forms.Keys.Shift | System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.LButton | System.Windows.Forms.Keys.Space | System.Windows.Forms.Keys.ShiftKey));
            this.btnSaveProfile.Name = "btnSaveProfile";
            resources.ApplyResources(this.btnSaveProfile, "btnSaveProfile");
            this.btnSaveProfile.ShowItemShortcut = DevExpress.Utils.DefaultBoolean.True;
            // 
            // btnSaveProfileAs
            // 
            this.btnSaveProfileAs.Id = 40;
            this.btnSaveProfileAs.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("btnSaveProfileAs.ImageOptions.Image")));
            this.btnSaveProfileAs.ItemShortcut = new DevExpress.XtraBars.BarShortcut((System.Windows.Forms.Keys.Shift | System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.RButton | System.Windows.Forms.Keys.Space | System.Windows.Forms.Keys.ShiftKey));
            this.btnSaveProfileAs.Name = "btnSaveProfileAs";
            resources.ApplyResources(this.btnSaveProfileAs, "btnSaveProfileAs");
            this.btnSaveProfileAs.ShowItemShortcut = DevExpress.Utils.DefaultBoolean.True;
            // 
            // btnOrganizeProfile
            // 
            this.btnOrganizeProfile.Id = 41;
            this.btnOrganizeProfile.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("btnOrganizeProfile.ImageOptions.Image")));
            this.btnOrganizeProfile.ItemShortcut = new DevExpress.XtraBars.BarShortcut((System.Windows.Forms.Keys.Shift | System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.LButton | System.Windows.Forms.Keys.RButton | System.Windows.Forms.Keys.Space | System.Windows.Forms.Keys.ShiftKey));
            this.btnOrganizeProfile.Name = "btnOrganizeProfile";
            resources.ApplyResources(this.btnOrganizeProfile, "btnOrganizeProfile");
            this.btnOrganizeProfile.ShowItemShortcut = DevExpress.Utils.DefaultBoolean.True;
            this.btnOrganizeProfile.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnOrganizeProfile_ItemClick);
            // 
            // cboProfiles
            // 
            this.cboProfiles.Edit = this.cboEditProfiles;
            resources.ApplyResources(this.cboProfiles, "cboProfiles");
            this.cboProfiles.Id = 42;
            this.cboProfiles.ItemShortcut = new DevExpress.XtraBars.BarShortcut((System.Windows.Forms.Keys.A | System.Windows.Forms.Keys.Shift | System.Windows.Forms.Keys.Control));
            this.cboProfiles.Name = "cboProfiles";
            this.cboProfiles.ShowItemShortcut = DevExpress.Utils.DefaultBoolean.True;
            // 
            // cboEditProfiles
            // 
            resources.ApplyResources(this.cboEditProfiles, "cboEditProfiles");
            editorButtonImageOptions1.EnableTransparency = false;
            this.cboEditProfiles.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cboEditProfiles.Buttons")))),
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cboEditProfiles.Buttons1"))), resources.GetString("cboEditProfiles.Buttons2"), ((int)(resources.GetObject("cboEditProfiles.Buttons3"))), ((bool)(resources.GetObject("cboEditProfiles.Buttons4"))), ((bool)(resources.GetObject("cboEditProfiles.Buttons5"))), ((bool)(resources.GetObject("cboEditProfiles.Buttons6"))), editorButtonImageOptions1, new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject1, serializableAppearanceObject2, serializableAppearanceObject3, serializableAppearanceObject4, resources.GetString("cboEditProfiles.Buttons7"), resources.GetObject("cboEditProfiles.Buttons8"), ((DevExpress.Utils.SuperToolTip)(resources.GetObject("cboEditProfiles.Buttons9"))), ((DevExpress.Utils.ToolTipAnchor)(resources.GetObject("cboEditProfiles.Buttons10"))))});
            this.cboEditProfiles.Name = "cboEditProfiles";
            // 
            // btnUndo
            // 
            this.btnUndo.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.DropDown;
            resources.ApplyResources(this.btnUndo, "btnUndo");
            this.btnUndo.DropDownControl = this.popupControlContainerUndo;
            this.btnUndo.Enabled = false;
            this.btnUndo.Id = 43;
            this.btnUndo.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("btnUndo.ImageOptions.Image")));
            this.btnUndo.ItemShortcut = new DevExpress.XtraBars.BarShortcut((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Z));
            this.btnUndo.Name = "btnUndo";
            // 
            // popupControlContainerUndo
            // 
            this.popupControlContainerUndo.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.popupControlContainerUndo.Controls.Add(this.UndoMenu);
            resources.ApplyResources(this.popupControlContainerUndo, "popupControlContainerUndo");
            this.popupControlContainerUndo.Name = "popupControlContainerUndo";
            this.popupControlContainerUndo.Ribbon = this.VIVRibbon;
            // 
            // UndoMenu
            // 
            this.UndoMenu.AutoWidth = true;
            this.UndoMenu.CurrentIndex = -1;
            this.UndoMenu.DefaultLabel = "Cancel";
            resources.ApplyResources(this.UndoMenu, "UndoMenu");
            this.UndoMenu.MultipleItemsLabelFormat = "Undo {0} actions";
            this.UndoMenu.Name = "UndoMenu";
            this.UndoMenu.SingleItemLabel = "Undo 1 action";
            // 
            // btnRedo
            // 
            this.btnRedo.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.DropDown;
            resources.ApplyResources(this.btnRedo, "btnRedo");
            this.btnRedo.DropDownControl = this.popupControlContainerRedo;
            this.btnRedo.Enabled = false;
            this.btnRedo.Id = 44;
            this.btnRedo.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("btnRedo.ImageOptions.Image")));
            this.btnRedo.ItemShortcut = new DevExpress.XtraBars.BarShortcut((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Y));
            this.btnRedo.Name = "btnRedo";
            // 
            // popupControlContainerRedo
            // 
            this.popupControlContainerRedo.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.popupControlContainerRedo.Controls.Add(this.RedoMenu);
            resources.ApplyResources(this.popupControlContainerRedo, "popupControlContainerRedo");
            this.popupControlContainerRedo.Name = "popupControlContainerRedo";
            // 
            // RedoMenu
            // 
            this.RedoMenu.AutoWidth = true;
            this.RedoMenu.CurrentIndex = -1;
            this.RedoMenu.DefaultLabel = "Cancel";
            resources.ApplyResources(this.RedoMenu, "RedoMenu");
            this.RedoMenu.MultipleItemsLabelFormat = "Redo {0} actions";
            this.RedoMenu.Name = "RedoMenu";
            this.RedoMenu.SingleItemLabel = "Redo 1 action";
            // 
            // barItem_MsgBar
            // 
            this.barItem_MsgBar.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
            this.barItem_MsgBar.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
            this.barItem_MsgBar.Id = 45;
            this.barItem_MsgBar.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("barItem_MsgBar.ImageOptions.Image")));
            this.barItem_MsgBar.Name = "barItem_MsgBar";
            this.barItem_MsgBar.DownChanged += new DevExpress.XtraBars.ItemClickEventHandler(this.barItem_MsgBar_DownChanged);
            // 
            // barStaticItem_Scanner
            // 
            resources.ApplyResources(this.barStaticItem_Scanner, "barStaticItem_Scanner");
            this.barStaticItem_Scanner.Id = 46;
            this.barStaticItem_Scanner.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("barStaticItem_Scanner.ImageOptions.Image")));
            this.barStaticItem_Scanner.Name = "barStaticItem_Scanner";
            this.barStaticItem_Scanner.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            this.barStaticItem_Scanner.RightIndent = 2;
            // 
            // barStaticItem_BOR
            // 
            resources.ApplyResources(this.barStaticItem_BOR, "barStaticItem_BOR");
            this.barStaticItem_BOR.Id = 47;
            this.barStaticItem_BOR.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("barStaticItem_BOR.ImageOptions.Image")));
            this.barStaticItem_BOR.LeftIndent = 2;
            this.barStaticItem_BOR.Name = "barStaticItem_BOR";
            this.barStaticItem_BOR.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            this.barStaticItem_BOR.RightIndent = 2;
            // 
            // barStaticItem_Confidence
            //
            resources.ApplyResources(this.barStaticItem_Confidence, "barStaticItem_Confidence");
            this.barStaticItem_Confidence.Id = 48;
            this.barStaticItem_Confidence.LeftIndent = 2;
            this.barStaticItem_Confidence.Name = "barStaticItem_Confidence";
            this.barStaticItem_Confidence.RightIndent = 2;
            // 
            // barStaticItem_Size
            // 
            resources.ApplyResources(this.barStaticItem_Size, "barStaticItem_Size");
            this.barStaticItem_Size.Id = 49;
            this.barStaticItem_Size.LeftIndent = 2;
            this.barStaticItem_Size.Name = "barStaticItem_Size";
            this.barStaticItem_Size.RightIndent = 2;
            // 
            // barStaticItem_Brightness
            // 
            resources.ApplyResources(this.barStaticItem_Brightness, "barStaticItem_Brightness");
            this.barStaticItem_Brightness.Id = 50;
            this.barStaticItem_Brightness.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("barStaticItem_Brightness.ImageOptions.Image")));
            this.barStaticItem_Brightness.LeftIndent = 2;
            this.barStaticItem_Brightness.Name = "barStaticItem_Brightness";
            this.barStaticItem_Brightness.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            this.barStaticItem_Brightness.RightIndent = 2;
            // 
            // barStaticItem_Contrast
            // 
            resources.ApplyResources(this.barStaticItem_Contrast, "barStaticItem_Contrast");
            this.barStaticItem_Contrast.Id = 51;
            this.barStaticItem_Contrast.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("barStaticItem_Contrast.ImageOptions.Image")));
            this.barStaticItem_Contrast.LeftIndent = 2;
            this.barStaticItem_Contrast.Name = "barStaticItem_Contrast";
            this.barStaticItem_Contrast.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            this.barStaticItem_Contrast.RightIndent = 2;
            // 
            // barStaticItem_Skew
            // 
            resources.ApplyResources(this.barStaticItem_Skew, "barStaticItem_Skew");
            this.barStaticItem_Skew.Id = 52;
            this.barStaticItem_Skew.LeftIndent = 2;
            this.barStaticItem_Skew.Name = "barStaticItem_Skew";
            this.barStaticItem_Skew.RightIndent = 2;
            // 
            // barStaticItem_Color
            // 
            resources.ApplyResources(this.barStaticItem_Color, "barStaticItem_Color");
            this.barStaticItem_Color.Id = 53;
            this.barStaticItem_Color.LeftIndent = 2;
            this.barStaticItem_Color.Name = "barStaticItem_Color";
            this.barStaticItem_Color.RightIndent = 2;
            // 
            // barStaticItem_Speckles
            // 
            resources.ApplyResources(this.barStaticItem_Speckles, "barStaticItem_Speckles");
            this.barStaticItem_Speckles.Id = 54;
            this.barStaticItem_Speckles.LeftIndent = 2;
            this.barStaticItem_Speckles.Name = "barStaticItem_Speckles";
            this.barStaticItem_Speckles.RightIndent = 2;
            // 
            // barStaticItem_ColorDetect
            // 
            resources.ApplyResources(this.barStaticItem_ColorDetect, "barStaticItem_ColorDetect");
            this.barStaticItem_ColorDetect.Id = 55;
            this.barStaticItem_ColorDetect.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("barStaticItem_ColorDetect.ImageOptions.Image")));
            this.barStaticItem_ColorDetect.LeftIndent = 2;
            this.barStaticItem_ColorDetect.Name = "barStaticItem_ColorDetect";
            this.barStaticItem_ColorDetect.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            this.barStaticItem_ColorDetect.RightIndent = 2;
            // 
            // chkMergeSides
            // 
            resources.ApplyResources(this.chkMergeSides, "chkMergeSides");
            this.chkMergeSides.Id = 59;
            this.chkMergeSides.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("chkMergeSides.ImageOptions.Image")));
            this.chkMergeSides.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("chkMergeSides.ImageOptions.LargeImage")));
            this.chkMergeSides.Name = "chkMergeSides";
            // 
            // chkEdgeCleanup
            // 
            resources.ApplyResources(this.chkEdgeCleanup, "chkEdgeCleanup");
            this.chkEdgeCleanup.Id = 60;
            this.chkEdgeCleanup.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("chkEdgeCleanup.ImageOptions.Image")));
            this.chkEdgeCleanup.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("chkEdgeCleanup.ImageOptions.LargeImage")));
            this.chkEdgeCleanup.Name = "chkEdgeCleanup";
            // 
            // chkFillEdge
            // 
            resources.ApplyResources(this.chkFillEdge, "chkFillEdge");
            this.chkFillEdge.Id = 61;
            this.chkFillEdge.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("chkFillEdge.ImageOptions.Image")));
            this.chkFillEdge.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("chkFillEdge.ImageOptions.LargeImage")));
            this.chkFillEdge.Name = "chkFillEdge";

            // 
            // chkHoleFill
            // 
            resources.ApplyResources(this.chkHoleFill, "chkHoleFill");
            this.chkHoleFill.Id = 62;
            this.chkHoleFill.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("chkHoleFill.ImageOptions.Image")));
            this.chkHoleFill.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("chkHoleFill.ImageOptions.LargeImage")));
            this.chkHoleFill.Name = "chkHoleFill";

            // 
            // barSkinGallery_Resources_Theme
            // 
            resources.ApplyResources(this.barSkinGallery_Resources_Theme, "barSkinGallery_Resources_Theme");
            this.barSkinGallery_Resources_Theme.Id = 1;
            this.barSkinGallery_Resources_Theme.Name = "barSkinGallery_Resources_Theme";
            // 
            // pageImageQuality
            // 
            this.pageImageQuality.Groups.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPageGroup[] {
            this.groupDeskewCrop,
            this.groupBlankPage,
            this.groupClarity,
            this.groupBW,
            this.groupColor,
            this.groupManualAdjustment,
            this.groupScanner,
            this.groupReset
            });
            this.pageImageQuality.KeyTip = "I";
            this.pageImageQuality.Name = "pageImageQuality";
            resources.ApplyResources(this.pageImageQuality, "pageImageQuality");
            // 
            // groupDeskewCrop
            // 
            this.groupDeskewCrop.AllowTextClipping = false;
            this.groupDeskewCrop.CaptionButtonVisible = DevExpress.Utils.DefaultBoolean.False;
            this.groupDeskewCrop.ItemLinks.Add(this.chkAutoDeskew, "AU", "AT");
            this.groupDeskewCrop.ItemLinks.Add(this.chkAutoCrop, "AO");
            this.groupDeskewCrop.ItemLinks.Add(this.chkEdgeCleanup, "ED");
            this.groupDeskewCrop.ItemLinks.Add(this.chkFillEdge, "EG");
            this.groupDeskewCrop.ItemLinks.Add(this.chkHoleFill, "HO");
            this.groupDeskewCrop.ItemLinks.Add(this.chkAutoRotate, "AR");
            this.groupDeskewCrop.ItemLinks.Add(this.chkMergeSides, "ME");
            this.groupDeskewCrop.KeyTip = "P";
            this.groupDeskewCrop.Name = "groupDeskewCrop";
            this.groupDeskewCrop.State = DevExpress.XtraBars.Ribbon.RibbonPageGroupState.Expanded;
            resources.ApplyResources(this.groupDeskewCrop, "groupDeskewCrop");
            // 
            // groupBlankPage
            // 
            this.groupBlankPage.AllowTextClipping = false;
            this.groupBlankPage.CaptionButtonVisible = DevExpress.Utils.DefaultBoolean.False;
            this.groupBlankPage.ItemLinks.Add(this.chkDetectBlankPage, "DET");
            this.groupBlankPage.ItemLinks.Add(this.chkDeleteBlankPage, "DL");
            this.groupBlankPage.ItemLinks.Add(this.btnSetupBlankPage, "SE");
            this.groupBlankPage.KeyTip = "BL";
            this.groupBlankPage.Name = "groupBlankPage";
            this.groupBlankPage.State = DevExpress.XtraBars.Ribbon.RibbonPageGroupState.Expanded;
            resources.ApplyResources(this.groupBlankPage, "groupBlankPage");
            // 
            // groupClarity
            // 
            this.groupClarity.AllowTextClipping = false;
            this.groupClarity.CaptionButtonVisible = DevExpress.Utils.DefaultBoolean.False;
            this.groupClarity.ItemLinks.Add(this.btnBrightCont, "BR");
            this.groupClarity.ItemLinks.Add(this.chkAutoBrightness, "AB");
            this.groupClarity.ItemLinks.Add(this.chkAutoContrast, "AC", "AN");
            this.groupClarity.KeyTip = "CL";
            this.groupClarity.Name = "groupClarity";
            this.groupClarity.State = DevExpress.XtraBars.Ribbon.RibbonPageGroupState.Expanded;
            resources.ApplyResources(this.groupClarity, "groupClarity");
            // 
            // groupBW
            // 
            this.groupBW.AllowTextClipping = false;
            this.groupBW.CaptionButtonVisible = DevExpress.Utils.DefaultBoolean.False;
            this.groupBW.ItemLinks.Add(this.btnLineWeight, "L");
            this.groupBW.ItemLinks.Add(this.btnSpeckleFilter, "SP");
            this.groupBW.ItemLinks.Add(this.chkHalftonePics, "HA", "HL");
            this.groupBW.KeyTip = "BA";
            this.groupBW.Name = "groupBW";
            this.groupBW.State = DevExpress.XtraBars.Ribbon.RibbonPageGroupState.Expanded;
            resources.ApplyResources(this.groupBW, "groupBW");
            // 
            // groupColor
            // 
            this.groupColor.AllowTextClipping = false;
            this.groupColor.CaptionButtonVisible = DevExpress.Utils.DefaultBoolean.False;
            this.groupColor.ItemLinks.Add(this.chkDetectColor, "DT", "DC");
            this.groupColor.ItemLinks.Add(this.chkBckgrndSmooth, "BC", "BS");
            this.groupColor.KeyTip = "COL";
            this.groupColor.Name = "groupColor";
            this.groupColor.State = DevExpress.XtraBars.Ribbon.RibbonPageGroupState.Expanded;
            resources.ApplyResources(this.groupColor, "groupColor");
            // 
            // groupManualAdjustment
            // 
            this.groupManualAdjustment.AllowTextClipping = false;
            this.groupManualAdjustment.CaptionButtonVisible = DevExpress.Utils.DefaultBoolean.False;
            this.groupManualAdjustment.ItemLinks.Add(this.btnStraighten, "ST");
            this.groupManualAdjustment.ItemLinks.Add(this.btnCrop, "CR");
            this.groupManualAdjustment.ItemLinks.Add(this.chkConvertToBW, true, "BW");
            this.groupManualAdjustment.ItemLinks.Add(this.chkConvertToGrayscale, "G");
            this.groupManualAdjustment.ItemLinks.Add(this.chkConvertToColor, "COO");
            this.groupManualAdjustment.ItemLinks.Add(this.chkDelete, true, "DEL");
            this.groupManualAdjustment.KeyTip = "MA";
            this.groupManualAdjustment.Name = "groupManualAdjustment";
            this.groupManualAdjustment.State = DevExpress.XtraBars.Ribbon.RibbonPageGroupState.Expanded;
            resources.ApplyResources(this.groupManualAdjustment, "groupManualAdjustment");
            // 
            // groupScanner
            // 
            this.groupScanner.AllowTextClipping = false;
            this.groupScanner.CaptionButtonVisible = DevExpress.Utils.DefaultBoolean.False;
            this.groupScanner.ItemLinks.Add(this.btnDriverSettings, "DR");
            this.groupScanner.KeyTip = "SC";
            this.groupScanner.Name = "groupScanner";
            this.groupScanner.State = DevExpress.XtraBars.Ribbon.RibbonPageGroupState.Expanded;
            resources.ApplyResources(this.groupScanner, "groupScanner");
            // 
            // groupReset
            // 
            this.groupReset.AllowTextClipping = false;
            this.groupReset.CaptionButtonVisible = DevExpress.Utils.DefaultBoolean.False;
            this.groupReset.ItemLinks.Add(this.btnOrigSettings, "OR");
            this.groupReset.KeyTip = "R";
            this.groupReset.Name = "groupReset";
            this.groupReset.State = DevExpress.XtraBars.Ribbon.RibbonPageGroupState.Expanded;
            resources.ApplyResources(this.groupReset, "groupReset");
            // 
            // pageResources
            // 
            this.pageResources.Groups.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPageGroup[] {
            this.pageSupport,
            this.groupGaltarix,
            this.groupThemes});
            this.pageResources.KeyTip = "RE";
            this.pageResources.Name = "pageResources";
            resources.ApplyResources(this.pageResources, "pageResources");
            // 
            // pageSupport
            // 
            this.pageSupport.AllowTextClipping = false;
            this.pageSupport.CaptionButtonVisible = DevExpress.Utils.DefaultBoolean.False;
            this.pageSupport.ItemLinks.Add(this.btnHelp, "H");
            this.pageSupport.ItemLinks.Add(this.btnAbout, "A");
            this.pageSupport.KeyTip = "S";
            this.pageSupport.Name = "pageSupport";
            this.pageSupport.State = DevExpress.XtraBars.Ribbon.RibbonPageGroupState.Expanded;
            resources.ApplyResources(this.pageSupport, "pageSupport");
            // 
            // groupGaltarix
            // 
            this.groupGaltarix.AllowTextClipping = false;
            this.groupGaltarix.CaptionButtonVisible = DevExpress.Utils.DefaultBoolean.False;
            this.groupGaltarix.ItemLinks.Add(this.btnLearnMore, "L");
            this.groupGaltarix.KeyTip = "K";
            this.groupGaltarix.Name = "groupGaltarix";
            this.groupGaltarix.State = DevExpress.XtraBars.Ribbon.RibbonPageGroupState.Expanded;
            resources.ApplyResources(this.groupGaltarix, "groupGaltarix");
            // 
            // groupThemes
            // 
            this.groupThemes.AllowTextClipping = false;
            this.groupThemes.CaptionButtonVisible = DevExpress.Utils.DefaultBoolean.False;
            this.groupThemes.ItemLinks.Add(this.barSkinGallery_Resources_Theme, "TH");
            this.groupThemes.KeyTip = "T";
            this.groupThemes.Name = "groupThemes";
            this.groupThemes.State = DevExpress.XtraBars.Ribbon.RibbonPageGroupState.Expanded;
            resources.ApplyResources(this.groupThemes, "groupThemes");
            //
            // DorvolinStatusBar
            //
            this.DorvolinStatusBar.FitMode = WelraNia.Common.FitModeEnum.FIT_ALL;
            this.DorvolinStatusBar.ItemLinks.Add(this.barItem_MsgBar);
            this.DorvolinStatusBar.ItemLinks.Add(this.barStaticItem_Scanner);
            this.DorvolinStatusBar.ItemLinks.Add(this.barStaticItem_BOR, true);
            this.DorvolinStatusBar.ItemLinks.Add(this.barStaticItem_Confidence, true);
            this.DorvolinStatusBar.ItemLinks.Add(this.barStaticItem_Size, true);
            this.DorvolinStatusBar.ItemLinks.Add(this.barStaticItem_Color, true);
            this.DorvolinStatusBar.ItemLinks.Add(this.barStaticItem_ColorDetect, true);
            this.DorvolinStatusBar.ItemLinks.Add(this.barStaticItem_Brightness, true);
            this.DorvolinStatusBar.ItemLinks.Add(this.barStaticItem_Contrast, true);
            this.DorvolinStatusBar.ItemLinks.Add(this.barStaticItem_Skew, true);
            this.DorvolinStatusBar.ItemLinks.Add(this.barStaticItem_Speckles, true);
            resources.ApplyResources(this.DorvolinStatusBar, "DorvolinStatusBar");
            this.DorvolinStatusBar.Name = "DorvolinStatusBar";
            this.DorvolinStatusBar.Ribbon = this.VIVRibbon;
            this.DorvolinStatusBar.ViewMode = WelraNia.Common.ViewModeEnum.ONE_ACROSS;
            this.DorvolinStatusBar.ViewOptions.ShowFitAll = true;
            this.DorvolinStatusBar.ViewOptions.ShowFitHeight = true;
            this.DorvolinStatusBar.ViewOptions.ShowFitOriginalSize = true;
            this.DorvolinStatusBar.ViewOptions.ShowFitWidth = true;
            this.DorvolinStatusBar.ViewOptions.ShowPan = true;
            this.DorvolinStatusBar.ViewOptions.ShowViewCompact = false;
            this.DorvolinStatusBar.ViewOptions.ShowViewSIV = false;
            this.DorvolinStatusBar.ViewOptions.ShowViewThumbnail = false;
            this.DorvolinStatusBar.ViewOptions.ShowZoomOnRectangle = true;
            this.DorvolinStatusBar.ViewOptions.ShowZoomScaleText = true;
            this.DorvolinStatusBar.ViewOptions.ShowZoomSlider = true;
            this.DorvolinStatusBar.ZoomingFunction = WelraNia.Common.ZoomingFunctionEnum.Percentage;
            this.DorvolinStatusBar.ZoomMode = WelraNia.Common.ZoomModeEnum.FIT_HEIGHT;
            this.DorvolinStatusBar.ZoomScalePercentMax = 800;
            this.DorvolinStatusBar.ZoomScalePercentMin = 10;
            this.DorvolinStatusBar.ZoomScalePixelMax = 320;
            this.DorvolinStatusBar.ZoomScalePixelMin = 64;
            this.DorvolinStatusBar.ZoomScaleValue = 100;
            // 
            // toolTipController
            // 
            this.toolTipController.GetActiveObjectInfo += new DevExpress.Utils.ToolTipControllerGetActiveObjectInfoEventHandler(this.toolTipController_GetActiveObjectInfo);
            // 
            // clientPanel
            // 
            this.clientPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.clientPanel.Controls.Add(this.MainWorkspacePanel);
            this.clientPanel.Controls.Add(this.MoreControlPanel);
            this.clientPanel.Controls.Add(this.ControlPanel);
            resources.ApplyResources(this.clientPanel, "clientPanel");
            this.clientPanel.Name = "clientPanel";
            // 
            // MainWorkspacePanel
            // 
            this.MainWorkspacePanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.MainWorkspacePanel.Controls.Add(this.panelControlSIVBound);
            resources.ApplyResources(this.MainWorkspacePanel, "MainWorkspacePanel");
            this.MainWorkspacePanel.Name = "MainWorkspacePanel";
            // 
            // panelControlSIVBound
            // 
            this.panelControlSIVBound.Appearance.BackColor = Color.Transparent;
            this.panelControlSIVBound.Appearance.Options.UseBackColor = true;
            this.panelControlSIVBound.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControlSIVBound.Controls.Add(this.SIV3DContainer);
            this.panelControlSIVBound.Controls.Add(this.MsgBar3DContainer);
            resources.ApplyResources(this.panelControlSIVBound, "panelControlSIVBound");
            this.panelControlSIVBound.Name = "panelControlSIVBound";
            // 
            // SIV3DContainer
            // 
            resources.ApplyResources(this.SIV3DContainer, "SIV3DContainer");
            this.SIV3DContainer.Name = "SIV3DContainer";
            this.SIV3DContainer.SelectedTabPage = this.SIVContainer;
            this.SIV3DContainer.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.SIVContainer});
            // 
            // SIVContainer
            // 
            this.SIVContainer.Controls.Add(this.popupControlContainerRedo);
            this.SIVContainer.Controls.Add(this.popupControlContainerUndo);
            this.SIVContainer.Controls.Add(this.singleImageViewer);
            resources.ApplyResources(this.SIVContainer, "SIVContainer");
            this.SIVContainer.Name = "SIVContainer";
            // 
            // singleImageViewer
            // 
            resources.ApplyResources(this.singleImageViewer, "singleImageViewer");
            this.singleImageViewer.BandingMode = WelraNia.Common.eBandingMode.eBandingModeSCSO;
            this.singleImageViewer.ContainerHeight = 462;
            this.singleImageViewer.ContainerWidth = 453;
            this.singleImageViewer.Controls.Add(this.siV_VScrollBar);
            this.singleImageViewer.Controls.Add(this.siV_HScrollBar);
            this.singleImageViewer.HScrollBar = this.siV_HScrollBar;
            this.singleImageViewer.LastBandingMode = WelraNia.Common.eBandingMode.eBandingModeSCSO;
            this.singleImageViewer.Loaded = false;
            this.singleImageViewer.Name = "singleImageViewer";
            this.singleImageViewer.OptionsAppearance.TitleActiveBackColor = Color.FromArgb(248, 176, 80);
            this.singleImageViewer.OptionsAppearance.TitleActiveBackColorGradient = Color.FromArgb(254, 242, 228);
            this.singleImageViewer.OptionsAppearance.TitleBackColorGradient = Color.FromArgb(254, 242, 228);
            this.singleImageViewer.OptionsAppearance.TitleCaptionColor = Color.Blue;
            this.singleImageViewer.OptionsAppearance.TitleCaptionFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.singleImageViewer.OptionsAppearance.TitleInactiveBackColor = Color.FromArgb(248, 176, 80);
            this.singleImageViewer.OptionsAppearance.TitleInactiveBackColorGradient = Color.FromArgb(254, 242, 228);
            this.singleImageViewer.OptionsAppearance.ViewerBackColor = Color.FromArgb(230, 230, 230);
            this.singleImageViewer.OptionsAppearance.ViewerNotificationBackColor = Color.LightSteelBlue;
            this.singleImageViewer.OptionsBehavior.AllowPan = false;
            this.singleImageViewer.OptionsZoom.ZoomSteps.AddRange(new object[] {
            "10",
            "20",
            "30",
            "40",
            "50",
            "60",
            "70",
            "80",
            "90",
            "100",
            "150",
            "200",
            "250",
            "300",
            "400",
            "500",
            "600",
            "700",
            "800"});
            this.singleImageViewer.RestrictUpdateZoomMode = true;
            this.singleImageViewer.ScrollBarManager = this.scrollBarManager;
            this.singleImageViewer.ShowGrid = false;
            this.singleImageViewer.UseHScroll = true;
            this.singleImageViewer.UseVScroll = true;
            this.singleImageViewer.ViewerToolbar = null;
            this.singleImageViewer.ViewMode = WelraNia.Common.VRSViewMode.eVRSViewModeSiv;
            this.singleImageViewer.VScrollBar = this.siV_VScrollBar;
            this.singleImageViewer.ZoomMode = WelraNia.Common.ZoomMode.eZoomFitHeight;
            this.singleImageViewer.ZoomScale = 100;
            // 
            // siV_VScrollBar
            // 
            resources.ApplyResources(this.siV_VScrollBar, "siV_VScrollBar");
            this.siV_VScrollBar.Function = WelraNia.UI.Common.SingleImageViewer.Common.ScrollingFunction.Standard;
            this.siV_VScrollBar.LargeChange = 10;
            this.siV_VScrollBar.Max = 0;
            this.siV_VScrollBar.Maximum = 0;
            this.siV_VScrollBar.Min = 0;
            this.siV_VScrollBar.Minimum = 0;
            this.siV_VScrollBar.Name = "siV_VScrollBar";
            this.siV_VScrollBar.ShowDocButtons = false;
            this.siV_VScrollBar.ShowGotoButtons = false;
            this.siV_VScrollBar.ShowJumpButton = false;
            this.siV_VScrollBar.SmallChange = 1;
            this.siV_VScrollBar.Value = 0;
            // 
            // siV_HScrollBar
            // 
            resources.ApplyResources(this.siV_HScrollBar, "siV_HScrollBar");
            this.siV_HScrollBar.Function = WelraNia.UI.Common.SingleImageViewer.Common.ScrollingFunction.Standard;
            this.siV_HScrollBar.Name = "siV_HScrollBar";
            // 
            // scrollBarManager
            // 
            this.scrollBarManager.ScrollableContainer = this.singleImageViewer;
            // 
            // MsgBar3DContainer
            // 
            resources.ApplyResources(this.MsgBar3DContainer, "MsgBar3DContainer");
            this.MsgBar3DContainer.Name = "MsgBar3DContainer";
            this.MsgBar3DContainer.SelectedTabPage = this.MsgBarContainer;
            this.MsgBar3DContainer.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.MsgBarContainer});
            this.MsgBar3DContainer.VisibleChanged += new System.EventHandler(this.MsgBar3DContainer_VisibleChanged);
            // 
            // MsgBarContainer
            // 
            this.MsgBarContainer.Appearance.Header.Options.UseImage = true;
            this.MsgBarContainer.Appearance.PageClient.BackColor = Color.Black;
            this.MsgBarContainer.Appearance.PageClient.Options.UseBackColor = true;
            this.MsgBarContainer.Appearance.PageClient.Options.UseImage = true;
            this.MsgBarContainer.Controls.Add(this.MsgBar);
            resources.ApplyResources(this.MsgBarContainer, "MsgBarContainer");
            this.MsgBarContainer.Name = "MsgBarContainer";
            // 
            // MsgBar
            // 
            this.MsgBar.Appearance.BackColor = SystemColors.Control;
            this.MsgBar.Appearance.Options.UseBackColor = true;
            resources.ApplyResources(this.MsgBar, "MsgBar");
            this.MsgBar.Name = "MsgBar";
            this.MsgBar.HideButtonClicked += new System.EventHandler(this.MsgBar_HideButtonClicked);
            // 
            // MoreControlPanel
            // 
            resources.ApplyResources(this.MoreControlPanel, "MoreControlPanel");
            this.MoreControlPanel.IsMorePanel = true;
            this.MoreControlPanel.Name = "MoreControlPanel";
            this.MoreControlPanel.ShowDispositionButtons = false;

            // 
            // ControlPanel
            // 
            resources.ApplyResources(this.ControlPanel, "ControlPanel");
            this.ControlPanel.IsMorePanel = false;
            this.ControlPanel.Name = "ControlPanel";
            this.ControlPanel.ShowDispositionButtons = true;
            this.ControlPanel.DispositionButtonClicked += new System.EventHandler<WelraNia.UI.InteractiveViewer.Controls.ButtonClickedEventArgs>(this.VRSControlsPanel_DispositionButtonClicked);
            // 
            // galleryDropDown_MergeSides_MaxPaperSize
            // 
            this.galleryDropDown_MergeSides_MaxPaperSize.Gallery.ColumnCount = 2;
            this.galleryDropDown_MergeSides_MaxPaperSize.Gallery.DrawImageBackground = false;
            resources.ApplyResources(galleryItemGroup1, "galleryItemGroup1");
            this.galleryDropDown_MergeSides_MaxPaperSize.Gallery.Groups.AddRange(new DevExpress.XtraBars.Ribbon.GalleryItemGroup[] {
            galleryItemGroup1});
            this.galleryDropDown_MergeSides_MaxPaperSize.Gallery.HoverImageSize = new System.Drawing.Size(32, 32);
            this.galleryDropDown_MergeSides_MaxPaperSize.Gallery.ImageSize = new System.Drawing.Size(32, 32);
            this.galleryDropDown_MergeSides_MaxPaperSize.Gallery.RowCount = 7;
            this.galleryDropDown_MergeSides_MaxPaperSize.Gallery.ShowGroupCaption = false;
            this.galleryDropDown_MergeSides_MaxPaperSize.Gallery.ShowItemText = true;
            this.galleryDropDown_MergeSides_MaxPaperSize.Gallery.SizeMode = DevExpress.XtraBars.Ribbon.GallerySizeMode.Vertical;
            this.galleryDropDown_MergeSides_MaxPaperSize.MenuDrawMode = DevExpress.XtraBars.MenuDrawMode.Default;
            this.galleryDropDown_MergeSides_MaxPaperSize.Name = "galleryDropDown_MergeSides_MaxPaperSize";
            this.galleryDropDown_MergeSides_MaxPaperSize.Ribbon = this.VIVRibbon;
            // 
            // popupBlankPageAction
            // 
            this.popupBlankPageAction.ItemLinks.Add(this.chkDeleteBlankPage, "DE");
            this.popupBlankPageAction.ItemLinks.Add(this.chkDetectBlankPage, "DT");
            this.popupBlankPageAction.MenuDrawMode = DevExpress.XtraBars.MenuDrawMode.MenuItemsOnly;
            this.popupBlankPageAction.Name = "popupBlankPageAction";
            this.popupBlankPageAction.Ribbon = this.VIVRibbon;
            // 
            // timerFormFadeIn
            // 
            this.timerFormFadeIn.Interval = 5;
            this.timerFormFadeIn.Tick += new System.EventHandler(this.timerFormFadeIn_Tick);

            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.clientPanel);
            this.Controls.Add(this.DorvolinStatusBar);
            this.Controls.Add(this.VIVRibbon);
            this.IconOptions.Icon = (System.Drawing.Icon)resources.GetObject("VIVForm.IconOptions.Icon");
            this.KeyPreview = true;
            this.Name = "VIVForm";
            this.Ribbon = this.VIVRibbon;
            this.StatusBar = this.DorvolinStatusBar;
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Deactivate += new System.EventHandler(this.VIVForm_Deactivate);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.VIVForm_FormClosing);
            this.Load += new System.EventHandler(this.VIVForm_Load);
            this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.VIVForm_HelpRequested);
            this.Resize += new System.EventHandler(this.VIVForm_Resize);
            ((System.ComponentModel.ISupportInitialize)(this.VIVRibbon)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.appMenu)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupAutoDeskew)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupAutoContrast)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupHalfttonePictures)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupDetectColor)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupBckgrndSmooth)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboEditProfiles)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupControlContainerUndo)).EndInit();
            this.popupControlContainerUndo.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.popupControlContainerRedo)).EndInit();
            this.popupControlContainerRedo.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.clientPanel)).EndInit();
            this.clientPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.MainWorkspacePanel)).EndInit();
            this.MainWorkspacePanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelControlSIVBound)).EndInit();
            this.panelControlSIVBound.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.SIV3DContainer)).EndInit();
            this.SIV3DContainer.ResumeLayout(false);
            this.SIVContainer.ResumeLayout(false);
            this.singleImageViewer.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.MsgBar3DContainer)).EndInit();
            this.MsgBar3DContainer.ResumeLayout(false);
            this.MsgBarContainer.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.galleryDropDown_MergeSides_MaxPaperSize)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupBlankPageAction)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();          
        }
      }
}
