namespace WelraNia.UI.MainForm.Forms
{
    public partial class MainForm : DevExpress.XtraBars.Ribbon.RibbonForm, WelraNia.UI.Common.Utilities.IKeyboardActor
    {
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WelraNia.UI.MainForm.Forms.MainForm));
            DevExpress.XtraBars.Ribbon.GalleryItemGroup galleryItemGroup1 = new DevExpress.XtraBars.Ribbon.GalleryItemGroup();
            DevExpress.XtraBars.Ribbon.GalleryItem galleryItem1 = new DevExpress.XtraBars.Ribbon.GalleryItem();
            DevExpress.XtraBars.Ribbon.GalleryItem galleryItem2 = new DevExpress.XtraBars.Ribbon.GalleryItem();
            DevExpress.XtraBars.Ribbon.GalleryItem galleryItem3 = new DevExpress.XtraBars.Ribbon.GalleryItem();
            DevExpress.XtraBars.Ribbon.GalleryItem galleryItem4 = new DevExpress.XtraBars.Ribbon.GalleryItem();
            DevExpress.XtraBars.Ribbon.GalleryItem galleryItem5 = new DevExpress.XtraBars.Ribbon.GalleryItem();
            DevExpress.XtraBars.Ribbon.GalleryItemGroup galleryItemGroup2 = new DevExpress.XtraBars.Ribbon.GalleryItemGroup();
            DevExpress.XtraBars.Ribbon.GalleryItemGroup galleryItemGroup3 = new DevExpress.XtraBars.Ribbon.GalleryItemGroup();

            this.ribbon = new DevExpress.XtraBars.Ribbon.RibbonControl();
            this.applicationMenu = new DevExpress.XtraBars.Ribbon.ApplicationMenu(this.components);
            this.barButtonItem_Home_File_SaveAll = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem_ApplicationMenu_PrintSetup = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem_ApplicationMenu_Print = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem_ApplicationMenu_AdminConsole = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem_ApplicationMenu_Exit = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem_Home_Scan_ScanOne = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem_Home_Scan_ScanAll = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem_Home_Scan_Stop = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem_Home_File_Import = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem_Home_File_Type = new DevExpress.XtraBars.BarButtonItem();
            this.galleryDropDown_Home_File_Type = new DevExpress.XtraBars.Ribbon.GalleryDropDown(this.components);
            this.barButtonItem_Home_File_Compression = new DevExpress.XtraBars.BarButtonItem();
            this.popupMenu_Home_File_Compression = new DevExpress.XtraBars.PopupMenu(this.components);
            this.barButtonItem_Home_File_Type_CCITTGroup4 = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem_Home_File_Type_Uncompressed = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem_Home_File_Type_CCITTGroup3 = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem_Home_File_Type_CCITTGroup3_2D = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem_Home_File_Type_TIFF2 = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem_Home_File_Type_LZW = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem_Home_File_Type_JPEG = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem_Home_File_Type_JPEGTN2 = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem_Home_File_Type_PackBytes = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem_Home_File_Type_DeflateInflate = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem_Home_File_Multipage = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem_Home_ImageQuality_VRSProcessing = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem_Home_ImageQuality_VRSSettings = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem_Home_Scanner_Select = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem_ScanSettings_OutputColor_BW = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem_ScanSettings_OutputColor_Grayscale = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem_ScanSettings_OutputColor_Color = new DevExpress.XtraBars.BarButtonItem();
            this.barEditItem_ScanSettings_Resolution_DPI = new DevExpress.XtraBars.BarEditItem();
            this.repoItem_ScanSettings_Resolution_DPI = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            this.barButtonItem_ScanSettings_Feeder_ADF = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem_ScanSettings_Feeder_Flatbed = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem_ScanSettings_Sides_OneSide = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem_ScanSettings_Sides_BothSides = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem_ScanSettings_Paper_PageSetup = new DevExpress.XtraBars.BarButtonItem();
            this.galleryDropDown_ScanSettings_Paper_PaperSetup = new DevExpress.XtraBars.Ribbon.GalleryDropDown(this.components);
            this.barButtonItem_ScanSettings_Paper_LongPaper = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem_ScanSettings_ImprintingAnnotation_Imprinter = new DevExpress.XtraBars.BarButtonItem();
            this.popupMenu_ScanSettings_ImprintingAnnotation_Imprinter = new DevExpress.XtraBars.PopupMenu(this.components);
            this.barEditItem_ScanSettings_ImprintingAnnotation_Imprinter_Prefix = new DevExpress.XtraBars.BarEditItem();
            this.repoItem_ScanSettings_ImprintingAnnotation_Imprinter_Prefix = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.barEditItem_ScanSettings_ImprintingAnnotation_VerticalOffset = new DevExpress.XtraBars.BarEditItem();
            this.repoItem_ScanSettings_ImprintingAnnotation_VerticalOffset = new WelraNia.Common.UI.RepositoryItemSpinEditEx();
            this.barEditItem_ScanSettings_ImprintingAnnotation_LeftOffset = new DevExpress.XtraBars.BarEditItem();
            this.repoItem_ScanSettings_ImprintingAnnotation_LeftOffset = new WelraNia.Common.UI.RepositoryItemSpinEditEx();
            this.barEditItem_ScanSettings_ImprintingAnnotation_TextOrientation = new DevExpress.XtraBars.BarEditItem();
            this.repoItem_ScanSettings_ImprintingAnnotation_TextOrientation = new WelraNia.Common.UI.RepositoryItemImageComboBoxEx();
            this.smallImages = new WelraNia.UI.Common.ImageResources.ImagesCollection.SmallImages(this.components);
            this.barEditItem_ScanSettings_ImprintingAnnotation_FontSize = new DevExpress.XtraBars.BarEditItem();
            this.repoItem_ScanSettings_ImprintingAnnotation_FontSize = new WelraNia.Common.UI.RepositoryItemImageComboBoxEx();
            this.barSubItem_ScanSettings_ImprintingAnnotation_Counter = new DevExpress.XtraBars.BarSubItem();
            this.barEditItem_ScanSettings_ImprintingAnnotation_Counter_Start = new DevExpress.XtraBars.BarEditItem();
            this.repoItem_ScanSettings_ImprintingAnnotation_Counter_Start = new WelraNia.Common.UI.RepositoryItemSpinEditEx();
            this.barEditItem_ScanSettings_ImprintingAnnotation_Counter_Step = new DevExpress.XtraBars.BarEditItem();
            this.repoItem_ScanSettings_ImprintingAnnotation_Counter_Step = new WelraNia.Common.UI.RepositoryItemSpinEditEx();
            this.barEditItem_ScanSettings_ImprintingAnnotation_Counter_Digits = new DevExpress.XtraBars.BarEditItem();
            this.repoItem_ScanSettings_ImprintingAnnotation_Counter_Digits = new WelraNia.Common.UI.RepositoryItemSpinEditEx();
            this.barButtonItem_ScanSettings_ImprintingAnnotation_Annotation = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem_ScanSettings_BarCode_Types = new WelraNia.Common.UI.BarHighlightDropdownButton();
            this.popupMenu_ScanSettings_BarCode_Types = new DevExpress.XtraBars.PopupMenu(this.components);
            this.barButtonItem_ScanSettings_BarCode_Types_Aztec = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem_ScanSettings_BarCode_Types_Codabar = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem_ScanSettings_BarCode_Types_Code39 = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem_ScanSettings_BarCode_Types_Code93 = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem_ScanSettings_BarCode_Types_Code128 = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem_ScanSettings_BarCode_Types_DataMatrix = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem_ScanSettings_BarCode_Types_EAN = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem_ScanSettings_BarCode_Types_Interleaved2of5 = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem_ScanSettings_BarCode_Types_PDF417 = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem_ScanSettings_BarCode_Types_PostNet = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem_ScanSettings_BarCode_Types_QR = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem_ScanSettings_BarCode_Types_UPCA = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem_ScanSettings_BarCode_Types_UPCE = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem_ScanSettings_PatchCode_Types = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem_Resources_Support_Help = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem_Resources_Support_About = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem_Resources_Galtarix_LearnMore = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem_PageHeader_MinimizeRibbon = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem_Home_File_Delete = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem_Statusbar_FirstPage = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem_Statusbar_PreviousPage = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem_Statusbar_NextPage = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem_Statusbar_LastPage = new DevExpress.XtraBars.BarButtonItem();
            this.barEditItem_Statusbar_PageWindow = new DevExpress.XtraBars.BarEditItem();
            this.repoItem_Statusbar_PageWindow = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            this.barStaticItem_Statusbar_ScannerName = new DevExpress.XtraBars.BarStaticItem();
            this.barStaticItem_Statusbar_StatusMessage = new DevExpress.XtraBars.BarStaticItem();
            this.barButtonItem_Printing_Cancel = new DevExpress.XtraBars.BarButtonItem();
            this.barSkinGallery_Resources_Theme = new DevExpress.XtraBars.SkinRibbonGalleryBarItem();
            this.ribbonPage_Home = new DevExpress.XtraBars.Ribbon.RibbonPage();
            this.ribbonPageGroup_Home_Scan = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.ribbonPageGroup_Home_File = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.ribbonPageGroup_Home_ImageQuality = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.ribbonPageGroup_Home_Scanner = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.ribbonPage_ScanSettings = new DevExpress.XtraBars.Ribbon.RibbonPage();
            this.ribbonPageGroup_ScanSettings_OutputColor = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.ribbonPageGroup_ScanSettings_Resolution = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.ribbonPageGroup_ScanSettings_Feeder = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.ribbonPageGroup_ScanSettings_Sides = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.ribbonPageGroup_ScanSettings_Paper = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.ribbonPageGroup_ScanSettings_ImprintingAnnotation = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.ribbonPageGroup_ScanSettings_BarCode = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.ribbonPageGroup_ScanSettings_PatchCode = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.ribbonPage_Resources = new DevExpress.XtraBars.Ribbon.RibbonPage();
            this.ribbonPageGroup_Resources_Support = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.ribbonPageGroup_Resources_Galtarix = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.ribbonPageGroup_Resources_Theme = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.galtarixRibbonStatusBar1 = new WelraNia.Common.UI.GaltarixRibbonStatusBar();
            this.toolTipController1 = new DevExpress.Utils.ToolTipController(this.components);
            this.clientPanel = new DevExpress.XtraEditors.PanelControl();
            this.viewer_singleImageViewer = new WelraNia.UI.SingleImageManagerFS.GaltarixVSFSSIV();
            this.viewer_batchThumbnailViewerUI = new WelraNia.UI.Common.BatchViewer.BatchThumbnailViewerUI();
            this.dockPanel1_Container = new DevExpress.XtraBars.Docking.ControlContainer();
            this.performanceUI1 = new WelraNia.Common.UI.PerformanceUI();
            this.controlContainer1 = new DevExpress.XtraBars.Docking.ControlContainer();
            this.panelControl_makeSmallSpace = new DevExpress.XtraEditors.PanelControl();
            this.defaultLookAndFeel = new DevExpress.LookAndFeel.DefaultLookAndFeel(this.components);
            this.dockManager_Performance_ImageInfo = new DevExpress.XtraBars.Docking.DockManager(this.components);
            this.panelContainer1 = new DevExpress.XtraBars.Docking.DockPanel();
            this.dockPanel_Performance = new DevExpress.XtraBars.Docking.DockPanel();
            this.dockPanel_ImageInfo = new DevExpress.XtraBars.Docking.DockPanel();
            this.repositoryItemComboBox1 = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            this.repositoryItemComboBox2 = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            this.repositoryItemTextEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.repositoryItemSpinEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit();
            this.repositoryItemSpinEdit2 = new DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit();
            this.repositoryItemImageComboBox1 = new DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox();
            this.repositoryItemImageComboBox2 = new DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox();
            this.repositoryItemTextEdit3 = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.repositoryItemSpinEdit3 = new DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit();
            this.repositoryItemSpinEdit4 = new DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit();
            this.repoItem_DPI = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            this.repoItem_StatusBar_Page = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();

            ((System.ComponentModel.ISupportInitialize)(this.ribbon)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.applicationMenu)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.galleryDropDown_Home_File_Type)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupMenu_Home_File_Compression)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repoItem_ScanSettings_Resolution_DPI)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.galleryDropDown_ScanSettings_Paper_PaperSetup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupMenu_ScanSettings_ImprintingAnnotation_Imprinter)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repoItem_ScanSettings_ImprintingAnnotation_Imprinter_Prefix)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repoItem_ScanSettings_ImprintingAnnotation_VerticalOffset)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repoItem_ScanSettings_ImprintingAnnotation_LeftOffset)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repoItem_ScanSettings_ImprintingAnnotation_TextOrientation)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.smallImages)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repoItem_ScanSettings_ImprintingAnnotation_FontSize)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repoItem_ScanSettings_ImprintingAnnotation_Counter_Start)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repoItem_ScanSettings_ImprintingAnnotation_Counter_Step)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repoItem_ScanSettings_ImprintingAnnotation_Counter_Digits)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupMenu_ScanSettings_BarCode_Types)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repoItem_Statusbar_PageWindow)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.clientPanel)).BeginInit();
            this.clientPanel.SuspendLayout();
            this.dockPanel1_Container.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl_makeSmallSpace)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dockManager_Performance_ImageInfo)).BeginInit();
            this.panelContainer1.SuspendLayout();
            this.dockPanel_Performance.SuspendLayout();
            this.dockPanel_ImageInfo.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemComboBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemComboBox2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemSpinEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemSpinEdit2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemImageComboBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemImageComboBox2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemSpinEdit3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemSpinEdit4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repoItem_DPI)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repoItem_StatusBar_Page)).BeginInit();
            this.SuspendLayout();

            ribbon.ApplicationButtonAnimationLength = 0;
            ribbon.ApplicationButtonDropDownControl = applicationMenu;
            ribbon.ApplicationButtonImageOptions.Image = global::WelraNia.UI.MainForm.Properties.Resources.galtarix_logo_32x32;
            ribbon.ApplicationButtonKeyTip = "A";
            ribbon.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(107)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            ribbon.Categories.AddRange(new DevExpress.XtraBars.BarManagerCategory[] { ((DevExpress.XtraBars.BarManagerCategory)(resources.GetObject("ribbon.Categories"))), ((DevExpress.XtraBars.BarManagerCategory)(resources.GetObject("ribbon.Categories1"))), ((DevExpress.XtraBars.BarManagerCategory)(resources.GetObject("ribbon.Categories2"))) });
            this.ribbon.ExpandCollapseItem.Id = 0;
            ribbon.GalleryAnimationLength = 0;
            ribbon.GroupAnimationLength = 0;
            ribbon.ItemAnimationLength = 0;
            this.ribbon.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
                this.ribbon.ExpandCollapseItem,
                this.ribbon.SearchEditItem,
                this.barButtonItem_Home_Scan_ScanOne,
                this.barButtonItem_Home_Scan_ScanAll,
                this.barButtonItem_Home_Scan_Stop,
                this.barButtonItem_Home_File_Import,
                this.barButtonItem_Home_File_SaveAll,
                this.barButtonItem_Home_File_Type,
                this.barButtonItem_Home_File_Compression,
                this.barButtonItem_Home_File_Multipage,
                this.barButtonItem_Home_ImageQuality_VRSProcessing,
                this.barButtonItem_Home_ImageQuality_VRSSettings,
                this.barButtonItem_Home_Scanner_Select,
                this.barButtonItem_ScanSettings_OutputColor_BW,
                this.barButtonItem_ScanSettings_OutputColor_Grayscale,
                this.barButtonItem_ScanSettings_OutputColor_Color,
                this.barEditItem_ScanSettings_Resolution_DPI,
                this.barButtonItem_ScanSettings_Feeder_ADF,
                this.barButtonItem_ScanSettings_Feeder_Flatbed,
                this.barButtonItem_ScanSettings_Sides_OneSide,
                this.barButtonItem_ScanSettings_Sides_BothSides,
                this.barButtonItem_ScanSettings_Paper_PageSetup,
                this.barButtonItem_ScanSettings_Paper_LongPaper,
                this.barButtonItem_ScanSettings_ImprintingAnnotation_Imprinter,
                this.barSubItem_ScanSettings_ImprintingAnnotation_Counter,
                this.barButtonItem_ScanSettings_ImprintingAnnotation_Annotation,
                this.barButtonItem_ScanSettings_BarCode_Types,
                this.barButtonItem_ScanSettings_PatchCode_Types,
                this.barButtonItem_Resources_Support_Help,
                this.barButtonItem_Resources_Support_About,
                this.barButtonItem_Resources_Galtarix_LearnMore,
                this.barButtonItem_PageHeader_MinimizeRibbon,
                this.barButtonItem_Home_File_Delete,
                this.barButtonItem_ApplicationMenu_PrintSetup,
                this.barButtonItem_ApplicationMenu_Print,
                this.barButtonItem_ApplicationMenu_AdminConsole,
                this.barButtonItem_ApplicationMenu_Exit,
                this.barButtonItem_Statusbar_FirstPage,
                this.barButtonItem_Statusbar_PreviousPage,
                this.barButtonItem_Statusbar_NextPage,
                this.barButtonItem_Statusbar_LastPage,
                this.barEditItem_Statusbar_PageWindow,
                this.barStaticItem_Statusbar_ScannerName,
                this.barStaticItem_Statusbar_StatusMessage,
                this.barButtonItem_Home_File_Type_CCITTGroup4,
                this.barButtonItem_Home_File_Type_Uncompressed,
                this.barButtonItem_Home_File_Type_CCITTGroup3,
                this.barButtonItem_Home_File_Type_CCITTGroup3_2D,
                this.barButtonItem_Home_File_Type_TIFF2,
                this.barButtonItem_Home_File_Type_LZW,
                this.barButtonItem_Home_File_Type_JPEG,
                this.barButtonItem_Home_File_Type_JPEGTN2,
                this.barButtonItem_Home_File_Type_PackBytes,
                this.barButtonItem_Home_File_Type_DeflateInflate,
                this.barEditItem_ScanSettings_ImprintingAnnotation_Imprinter_Prefix,
                this.barEditItem_ScanSettings_ImprintingAnnotation_VerticalOffset,
                this.barEditItem_ScanSettings_ImprintingAnnotation_LeftOffset,
                this.barEditItem_ScanSettings_ImprintingAnnotation_TextOrientation,
                this.barEditItem_ScanSettings_ImprintingAnnotation_FontSize,
                this.barEditItem_ScanSettings_ImprintingAnnotation_Counter_Start,
                this.barEditItem_ScanSettings_ImprintingAnnotation_Counter_Step,
                this.barEditItem_ScanSettings_ImprintingAnnotation_Counter_Digits,
                this.barButtonItem_ScanSettings_BarCode_Types_Aztec,
                this.barButtonItem_ScanSettings_BarCode_Types_Codabar,
                this.barButtonItem_ScanSettings_BarCode_Types_Code39,
                this.barButtonItem_ScanSettings_BarCode_Types_Code93,
                this.barButtonItem_ScanSettings_BarCode_Types_Code128,
                this.barButtonItem_ScanSettings_BarCode_Types_DataMatrix,
                this.barButtonItem_ScanSettings_BarCode_Types_EAN,
                this.barButtonItem_ScanSettings_BarCode_Types_Interleaved2of5,
                this.barButtonItem_ScanSettings_BarCode_Types_PDF417,
                this.barButtonItem_ScanSettings_BarCode_Types_PostNet,
                this.barButtonItem_ScanSettings_BarCode_Types_QR,
                this.barButtonItem_ScanSettings_BarCode_Types_UPCA,
                this.barButtonItem_ScanSettings_BarCode_Types_UPCE,
                this.barButtonItem_Printing_Cancel,
                this.barSkinGallery_Resources_Theme});
            resources.ApplyResources(this.ribbon, "ribbon");
            this.ribbon.MaxItemId = 86;
            this.ribbon.Name = "ribbon";
            this.ribbon.PageAnimationLength = 0;
            this.ribbon.PageHeaderItemLinks.Add(this.barButtonItem_PageHeader_MinimizeRibbon);
            this.ribbon.PageHeaderItemLinks.Add(this.barButtonItem_Resources_Support_About);
            this.ribbon.PageHeaderItemLinks.Add(this.barButtonItem_Resources_Support_Help);
            this.ribbon.Pages.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPage[] {
                this.ribbonPage_Home,
                this.ribbonPage_ScanSettings,
                this.ribbonPage_Resources});
            this.ribbon.QuickToolbarItemLinks.Add(this.barButtonItem_Home_Scan_ScanOne, "SA");
            this.ribbon.QuickToolbarItemLinks.Add(this.barButtonItem_Home_Scan_ScanAll, "SN");
            this.ribbon.QuickToolbarItemLinks.Add(this.barButtonItem_Home_Scan_Stop, "ST");
            this.ribbon.QuickToolbarItemLinks.Add(this.barButtonItem_Home_File_Delete, true, "D");
            this.ribbon.QuickToolbarItemLinks.Add(this.barButtonItem_Home_ImageQuality_VRSProcessing, true, "P");
            this.ribbon.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
                this.repoItem_ScanSettings_Resolution_DPI,
                this.repoItem_Statusbar_PageWindow,
                this.repoItem_ScanSettings_ImprintingAnnotation_Imprinter_Prefix,
                this.repoItem_ScanSettings_ImprintingAnnotation_VerticalOffset,
                this.repoItem_ScanSettings_ImprintingAnnotation_LeftOffset,
                this.repoItem_ScanSettings_ImprintingAnnotation_TextOrientation,
                this.repoItem_ScanSettings_ImprintingAnnotation_FontSize,
                this.repoItem_ScanSettings_ImprintingAnnotation_Counter_Step,
                this.repoItem_ScanSettings_ImprintingAnnotation_Counter_Digits,
                this.repoItem_ScanSettings_ImprintingAnnotation_Counter_Start});
            this.ribbon.StatusBar = this.galtarixRibbonStatusBar1;
            this.ribbon.ToolTipController = this.toolTipController1;
            this.ribbon.TransparentEditorsMode = DevExpress.Utils.DefaultBoolean.True;
            this.ribbon.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.ribbon_ItemClick);
            this.ribbon.ShowCustomizationMenu += new DevExpress.XtraBars.Ribbon.RibbonCustomizationMenuEventHandler(this.ribbon_ShowCustomizationMenu);

            this.applicationMenu.ItemLinks.Add(this.barButtonItem_Home_File_SaveAll, "S");
            this.applicationMenu.ItemLinks.Add(this.barButtonItem_ApplicationMenu_PrintSetup, true, "PR");
            this.applicationMenu.ItemLinks.Add(this.barButtonItem_ApplicationMenu_Print, "PI");
            this.applicationMenu.ItemLinks.Add(this.barButtonItem_ApplicationMenu_AdminConsole, true, "A");
            this.applicationMenu.ItemLinks.Add(this.barButtonItem_ApplicationMenu_Exit, true, "E");
            this.applicationMenu.MenuDrawMode = DevExpress.XtraBars.MenuDrawMode.LargeImagesText;
            this.applicationMenu.Name = "applicationMenu";
            this.applicationMenu.Ribbon = ribbon;

            resources.ApplyResources(this.barButtonItem_Home_File_SaveAll, "barButtonItem_Home_File_SaveAll");
            this.barButtonItem_Home_File_SaveAll.Id = 4;
            this.barButtonItem_Home_File_SaveAll.ImageOptions.Image = global::WelraNia.UI.MainForm.Properties.Resources.save_all_16x16;
            this.barButtonItem_Home_File_SaveAll.ImageOptions.LargeImage = global::WelraNia.UI.MainForm.Properties.Resources.save_all_32x32;
            this.barButtonItem_Home_File_SaveAll.Name = "barButtonItem_Home_File_SaveAll";
            resources.ApplyResources(this.barButtonItem_ApplicationMenu_PrintSetup, "barButtonItem_ApplicationMenu_PrintSetup");
            this.barButtonItem_ApplicationMenu_PrintSetup.Id = 33;
            this.barButtonItem_ApplicationMenu_PrintSetup.ImageOptions.Image = global::WelraNia.UI.MainForm.Properties.Resources.print_setup_16x16;
            this.barButtonItem_ApplicationMenu_PrintSetup.ImageOptions.LargeImage = global::WelraNia.UI.MainForm.Properties.Resources.print_setup_32x32;
            this.barButtonItem_ApplicationMenu_PrintSetup.Name = "barButtonItem_ApplicationMenu_PrintSetup";
            resources.ApplyResources(this.barButtonItem_ApplicationMenu_Print, "barButtonItem_ApplicationMenu_Print");
            this.barButtonItem_ApplicationMenu_Print.Id = 34;
            this.barButtonItem_ApplicationMenu_Print.ImageOptions.Image = global::WelraNia.UI.MainForm.Properties.Resources.print_16x16;
            this.barButtonItem_ApplicationMenu_Print.ImageOptions.LargeImage = global::WelraNia.UI.MainForm.Properties.Resources.print_32x32;
            this.barButtonItem_ApplicationMenu_Print.Name = "barButtonItem_ApplicationMenu_Print";
            resources.ApplyResources(this.barButtonItem_ApplicationMenu_AdminConsole, "barButtonItem_ApplicationMenu_AdminConsole");
            this.barButtonItem_ApplicationMenu_AdminConsole.Id = 35;
            this.barButtonItem_ApplicationMenu_AdminConsole.ImageOptions.Image = global::WelraNia.UI.MainForm.Properties.Resources.admin_console_16x16;
            this.barButtonItem_ApplicationMenu_AdminConsole.ImageOptions.LargeImage = global::WelraNia.UI.MainForm.Properties.Resources.admin_console_32x32;
            this.barButtonItem_ApplicationMenu_AdminConsole.Name = "barButtonItem_ApplicationMenu_AdminConsole";
            resources.ApplyResources(this.barButtonItem_ApplicationMenu_Exit, "barButtonItem_ApplicationMenu_Exit");
            this.barButtonItem_ApplicationMenu_Exit.Id = 36;
            this.barButtonItem_ApplicationMenu_Exit.ImageOptions.Image = global::WelraNia.UI.MainForm.Properties.Resources.exit_32x32;
            this.barButtonItem_ApplicationMenu_Exit.ImageOptions.LargeImage = global::WelraNia.UI.MainForm.Properties.Resources.exit_32x32;
            this.barButtonItem_ApplicationMenu_Exit.Name = "barButtonItem_ApplicationMenu_Exit";
            resources.ApplyResources(this.barButtonItem_Home_Scan_ScanOne, "barButtonItem_Home_Scan_ScanOne");
            this.barButtonItem_Home_Scan_ScanOne.Id = 77;
            this.barButtonItem_Home_Scan_ScanOne.ImageOptions.Image = global::WelraNia.UI.MainForm.Properties.Resources.scan_page_16x16;
            this.barButtonItem_Home_Scan_ScanOne.ImageOptions.LargeImage = global::WelraNia.UI.MainForm.Properties.Resources.scan_page_32x32;
            this.barButtonItem_Home_Scan_ScanOne.Name = "barButtonItem_Home_Scan_ScanOne";
            resources.ApplyResources(this.barButtonItem_Home_Scan_ScanAll, "barButtonItem_Home_Scan_ScanAll");
            this.barButtonItem_Home_Scan_ScanAll.Id = 78;
            this.barButtonItem_Home_Scan_ScanAll.ImageOptions.Image = global::WelraNia.UI.MainForm.Properties.Resources.scan_batch_16x16;
            this.barButtonItem_Home_Scan_ScanAll.ImageOptions.LargeImage = global::WelraNia.UI.MainForm.Properties.Resources.scan_batch_32x32;
            this.barButtonItem_Home_Scan_ScanAll.Name = "barButtonItem_Home_Scan_ScanAll";
            resources.ApplyResources(this.barButtonItem_Home_Scan_Stop, "barButtonItem_Home_Scan_Stop");
            this.barButtonItem_Home_Scan_Stop.Id = 2;
            this.barButtonItem_Home_Scan_Stop.ImageOptions.Image = global::WelraNia.UI.MainForm.Properties.Resources.stop_scanner_16x16;
            this.barButtonItem_Home_Scan_Stop.ImageOptions.LargeImage = global::WelraNia.UI.MainForm.Properties.Resources.stop_scanner_32x32;
            this.barButtonItem_Home_Scan_Stop.Name = "barButtonItem_Home_Scan_Stop";
            resources.ApplyResources(this.barButtonItem_Home_File_Import, "barButtonItem_Home_File_Import");
            this.barButtonItem_Home_File_Import.Id = 3;
            this.barButtonItem_Home_File_Import.ImageOptions.Image = global::WelraNia.UI.MainForm.Properties.Resources.open_with_arrow_16x16;
            this.barButtonItem_Home_File_Import.ImageOptions.LargeImage = global::WelraNia.UI.MainForm.Properties.Resources.open_with_arrow_32x32;
            this.barButtonItem_Home_File_Import.Name = "barButtonItem_Home_File_Import";
            this.barButtonItem_Home_File_Type.ActAsDropDown = true;
            this.barButtonItem_Home_File_Type.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.DropDown;
            resources.ApplyResources(this.barButtonItem_Home_File_Type, "barButtonItem_Home_File_Type");
            this.barButtonItem_Home_File_Type.DropDownControl = this.galleryDropDown_Home_File_Type;
            this.barButtonItem_Home_File_Type.Id = 5;
            this.barButtonItem_Home_File_Type.ImageOptions.Image = global::WelraNia.UI.MainForm.Properties.Resources.pdf_16x16;
            this.barButtonItem_Home_File_Type.ImageOptions.LargeImage = global::WelraNia.UI.MainForm.Properties.Resources.pdf_32x32;
            this.barButtonItem_Home_File_Type.Name = "barButtonItem_Home_File_Type";
            this.galleryDropDown_Home_File_Type.Gallery.CheckDrawMode = DevExpress.XtraBars.Ribbon.Gallery.CheckDrawMode.Gallery;
            this.galleryDropDown_Home_File_Type.Gallery.ColumnCount = 1;
            this.galleryDropDown_Home_File_Type.Gallery.DistanceItemImageToText = 10;
            this.galleryDropDown_Home_File_Type.Gallery.DrawImageBackground = false;
            resources.ApplyResources(galleryItemGroup1, "galleryItemGroup1");
            resources.ApplyResources(galleryItem1, "galleryItem1");
            galleryItem1.Checked = true;
            galleryItem1.ImageOptions.Image = global::WelraNia.UI.MainForm.Properties.Resources.pdf_32x32;
            galleryItem1.Tag = "PDF";
            resources.ApplyResources(galleryItem2, "galleryItem2");
            galleryItem2.ImageOptions.Image = global::WelraNia.UI.MainForm.Properties.Resources.tiff_32x32;
            galleryItem2.Tag = "TIF";
            resources.ApplyResources(galleryItem3, "galleryItem3");
            galleryItem3.ImageOptions.Image = global::WelraNia.UI.MainForm.Properties.Resources.jpg_32x32;
            galleryItem3.Tag = "JPG";
            resources.ApplyResources(galleryItem4, "galleryItem4");
            galleryItem4.ImageOptions.Image = global::WelraNia.UI.MainForm.Properties.Resources.png_32x32;
            galleryItem4.Tag = "PNG";
            resources.ApplyResources(galleryItem5, "galleryItem5");
            galleryItem5.ImageOptions.Image = global::WelraNia.UI.MainForm.Properties.Resources.bmp_32x32;
            galleryItem5.Tag = "BMP";
            galleryItemGroup1.Items.AddRange(new DevExpress.XtraBars.Ribbon.GalleryItem[] { galleryItem1, galleryItem2, galleryItem3, galleryItem4, galleryItem5 });
            this.galleryDropDown_Home_File_Type.Gallery.Groups.AddRange(new DevExpress.XtraBars.Ribbon.GalleryItemGroup[] { galleryItemGroup1 });
            this.galleryDropDown_Home_File_Type.Gallery.ImageSize = new System.Drawing.Size(28, 28);
            this.galleryDropDown_Home_File_Type.Gallery.RowCount = 5;
            this.galleryDropDown_Home_File_Type.Gallery.ShowGroupCaption = false;
            this.galleryDropDown_Home_File_Type.Gallery.ShowItemText = true;
            this.galleryDropDown_Home_File_Type.Gallery.ShowScrollBar = DevExpress.XtraBars.Ribbon.Gallery.ShowScrollBar.Hide;
            this.galleryDropDown_Home_File_Type.Gallery.SizeMode = DevExpress.XtraBars.Ribbon.GallerySizeMode.Vertical;
            this.galleryDropDown_Home_File_Type.MenuDrawMode = DevExpress.XtraBars.MenuDrawMode.LargeImagesText;
            this.galleryDropDown_Home_File_Type.Name = "galleryDropDown_Home_File_Type";
            this.galleryDropDown_Home_File_Type.Ribbon = ribbon;
            this.galleryDropDown_Home_File_Type.GalleryItemClick += new DevExpress.XtraBars.Ribbon.GalleryItemClickEventHandler(this.galleryDropDown_Home_File_Type_GalleryItemClick);
            this.barButtonItem_Home_File_Compression.ActAsDropDown = true;
            this.barButtonItem_Home_File_Compression.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.DropDown;
            resources.ApplyResources(this.barButtonItem_Home_File_Compression, "barButtonItem_Home_File_Compression");
            this.barButtonItem_Home_File_Compression.DropDownControl = this.popupMenu_Home_File_Compression;
            this.barButtonItem_Home_File_Compression.Id = 6;
            this.barButtonItem_Home_File_Compression.ImageOptions.Image = global::WelraNia.UI.MainForm.Properties.Resources.compress_16x16;
            this.barButtonItem_Home_File_Compression.ImageOptions.LargeImage = global::WelraNia.UI.MainForm.Properties.Resources.compress_32x32;
            this.barButtonItem_Home_File_Compression.Name = "barButtonItem_Home_File_Compression";
            this.popupMenu_Home_File_Compression.ItemLinks.Add(this.barButtonItem_Home_File_Type_CCITTGroup4, "CC");
            this.popupMenu_Home_File_Compression.ItemLinks.Add(this.barButtonItem_Home_File_Type_Uncompressed, "U");
            this.popupMenu_Home_File_Compression.ItemLinks.Add(this.barButtonItem_Home_File_Type_CCITTGroup3, "CI");
            this.popupMenu_Home_File_Compression.ItemLinks.Add(this.barButtonItem_Home_File_Type_CCITTGroup3_2D, "CT");
            this.popupMenu_Home_File_Compression.ItemLinks.Add(this.barButtonItem_Home_File_Type_TIFF2, "T");
            this.popupMenu_Home_File_Compression.ItemLinks.Add(this.barButtonItem_Home_File_Type_LZW, "L");
            this.popupMenu_Home_File_Compression.ItemLinks.Add(this.barButtonItem_Home_File_Type_JPEG, "J");
            this.popupMenu_Home_File_Compression.ItemLinks.Add(this.barButtonItem_Home_File_Type_JPEGTN2);
            this.popupMenu_Home_File_Compression.ItemLinks.Add(this.barButtonItem_Home_File_Type_PackBytes, "P");
            this.popupMenu_Home_File_Compression.ItemLinks.Add(this.barButtonItem_Home_File_Type_DeflateInflate, "D");
            this.popupMenu_Home_File_Compression.Name = "popupMenu_Home_File_Compression";
            this.popupMenu_Home_File_Compression.Ribbon = ribbon;
            this.barButtonItem_Home_File_Type_CCITTGroup4.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
            resources.ApplyResources(this.barButtonItem_Home_File_Type_CCITTGroup4, "barButtonItem_Home_File_Type_CCITTGroup4");
            this.barButtonItem_Home_File_Type_CCITTGroup4.Id = 45;
            this.barButtonItem_Home_File_Type_CCITTGroup4.Name = "barButtonItem_Home_File_Type_CCITTGroup4";
            this.barButtonItem_Home_File_Type_CCITTGroup4.Tag = "TIFF,PDF,CALS";
            this.barButtonItem_Home_File_Type_Uncompressed.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
            resources.ApplyResources(this.barButtonItem_Home_File_Type_Uncompressed, "barButtonItem_Home_File_Type_Uncompressed");
            this.barButtonItem_Home_File_Type_Uncompressed.Id = 46;
            this.barButtonItem_Home_File_Type_Uncompressed.Name = "barButtonItem_Home_File_Type_Uncompressed";
            this.barButtonItem_Home_File_Type_Uncompressed.Tag = "TIFF,PDF,BMP";
            this.barButtonItem_Home_File_Type_CCITTGroup3.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
            resources.ApplyResources(this.barButtonItem_Home_File_Type_CCITTGroup3, "barButtonItem_Home_File_Type_CCITTGroup3");
            this.barButtonItem_Home_File_Type_CCITTGroup3.Id = 47;
            this.barButtonItem_Home_File_Type_CCITTGroup3.Name = "barButtonItem_Home_File_Type_CCITTGroup3";
            this.barButtonItem_Home_File_Type_CCITTGroup3.Tag = "TIFF";
            this.barButtonItem_Home_File_Type_CCITTGroup3_2D.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
            resources.ApplyResources(this.barButtonItem_Home_File_Type_CCITTGroup3_2D, "barButtonItem_Home_File_Type_CCITTGroup3_2D");
            this.barButtonItem_Home_File_Type_CCITTGroup3_2D.Id = 48;
            this.barButtonItem_Home_File_Type_CCITTGroup3_2D.Name = "barButtonItem_Home_File_Type_CCITTGroup3_2D";
            this.barButtonItem_Home_File_Type_CCITTGroup3_2D.Tag = "TIFF";
            this.barButtonItem_Home_File_Type_TIFF2.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
            resources.ApplyResources(this.barButtonItem_Home_File_Type_TIFF2, "barButtonItem_Home_File_Type_TIFF2");
            this.barButtonItem_Home_File_Type_TIFF2.Id = 49;
            this.barButtonItem_Home_File_Type_TIFF2.Name = "barButtonItem_Home_File_Type_TIFF2";
            this.barButtonItem_Home_File_Type_TIFF2.Tag = "TIFF";
            this.barButtonItem_Home_File_Type_LZW.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
            resources.ApplyResources(this.barButtonItem_Home_File_Type_LZW, "barButtonItem_Home_File_Type_LZW");
            this.barButtonItem_Home_File_Type_LZW.Id = 50;
            this.barButtonItem_Home_File_Type_LZW.Name = "barButtonItem_Home_File_Type_LZW";
            this.barButtonItem_Home_File_Type_LZW.Tag = "TIFF,GIF";
            this.barButtonItem_Home_File_Type_JPEG.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
            resources.ApplyResources(this.barButtonItem_Home_File_Type_JPEG, "barButtonItem_Home_File_Type_JPEG");
            this.barButtonItem_Home_File_Type_JPEG.Id = 51;
            this.barButtonItem_Home_File_Type_JPEG.Name = "barButtonItem_Home_File_Type_JPEG";
            this.barButtonItem_Home_File_Type_JPEG.Tag = "TIFF,PDF,JPG";
            this.barButtonItem_Home_File_Type_JPEGTN2.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
            resources.ApplyResources(this.barButtonItem_Home_File_Type_JPEGTN2, "barButtonItem_Home_File_Type_JPEGTN2");
            this.barButtonItem_Home_File_Type_JPEGTN2.Id = 54;
            this.barButtonItem_Home_File_Type_JPEGTN2.Name = "barButtonItem_Home_File_Type_JPEGTN2";
            this.barButtonItem_Home_File_Type_JPEGTN2.Tag = "TIFF";
            this.barButtonItem_Home_File_Type_PackBytes.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
            resources.ApplyResources(this.barButtonItem_Home_File_Type_PackBytes, "barButtonItem_Home_File_Type_PackBytes");
            this.barButtonItem_Home_File_Type_PackBytes.Id = 52;
            this.barButtonItem_Home_File_Type_PackBytes.Name = "barButtonItem_Home_File_Type_PackBytes";
            this.barButtonItem_Home_File_Type_PackBytes.Tag = "DCX,PCX";
            this.barButtonItem_Home_File_Type_DeflateInflate.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
            resources.ApplyResources(this.barButtonItem_Home_File_Type_DeflateInflate, "barButtonItem_Home_File_Type_DeflateInflate");
            this.barButtonItem_Home_File_Type_DeflateInflate.Id = 53;
            this.barButtonItem_Home_File_Type_DeflateInflate.Name = "barButtonItem_Home_File_Type_DeflateInflate";
            this.barButtonItem_Home_File_Type_DeflateInflate.Tag = "PNG";
            this.barButtonItem_Home_File_Multipage.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
            resources.ApplyResources(this.barButtonItem_Home_File_Multipage, "barButtonItem_Home_File_Multipage");
            this.barButtonItem_Home_File_Multipage.Id = 7;
            this.barButtonItem_Home_File_Multipage.ImageOptions.Image = global::WelraNia.UI.MainForm.Properties.Resources.batch_16x16;
            this.barButtonItem_Home_File_Multipage.ImageOptions.LargeImage = global::WelraNia.UI.MainForm.Properties.Resources.batch_32x32;
            this.barButtonItem_Home_File_Multipage.Name = "barButtonItem_Home_File_Multipage";
            this.barButtonItem_Home_ImageQuality_VRSProcessing.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
            resources.ApplyResources(this.barButtonItem_Home_ImageQuality_VRSProcessing, "barButtonItem_Home_ImageQuality_VRSProcessing");
            this.barButtonItem_Home_ImageQuality_VRSProcessing.Down = true;
            this.barButtonItem_Home_ImageQuality_VRSProcessing.Id = 8;
            this.barButtonItem_Home_ImageQuality_VRSProcessing.ImageOptions.Image = global::WelraNia.UI.MainForm.Properties.Resources.vrs_16x16;
            this.barButtonItem_Home_ImageQuality_VRSProcessing.ImageOptions.LargeImage = global::WelraNia.UI.MainForm.Properties.Resources.vrs_32x32;
            this.barButtonItem_Home_ImageQuality_VRSProcessing.Name = "barButtonItem_Home_ImageQuality_VRSProcessing";
            this.barButtonItem_Home_ImageQuality_VRSProcessing.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem_Home_ImageQuality_VRSProcessing_ItemClick);
            resources.ApplyResources(this.barButtonItem_Home_ImageQuality_VRSSettings, "barButtonItem_Home_ImageQuality_VRSSettings");
            this.barButtonItem_Home_ImageQuality_VRSSettings.Id = 9;
            this.barButtonItem_Home_ImageQuality_VRSSettings.ImageOptions.Image = global::WelraNia.UI.MainForm.Properties.Resources.vrs_setting_16x16;
            this.barButtonItem_Home_ImageQuality_VRSSettings.ImageOptions.LargeImage = global::WelraNia.UI.MainForm.Properties.Resources.vrs_setting_32x32;
            this.barButtonItem_Home_ImageQuality_VRSSettings.Name = "barButtonItem_Home_ImageQuality_VRSSettings";
            resources.ApplyResources(this.barButtonItem_Home_Scanner_Select, "barButtonItem_Home_Scanner_Select");
            this.barButtonItem_Home_Scanner_Select.Id = 10;
            this.barButtonItem_Home_Scanner_Select.ImageOptions.Image = global::WelraNia.UI.MainForm.Properties.Resources.adf_16x16;
            this.barButtonItem_Home_Scanner_Select.ImageOptions.LargeImage = global::WelraNia.UI.MainForm.Properties.Resources.adf_32x32;
            this.barButtonItem_Home_Scanner_Select.Name = "barButtonItem_Home_Scanner_Select";
            this.barButtonItem_ScanSettings_OutputColor_BW.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
            resources.ApplyResources(this.barButtonItem_ScanSettings_OutputColor_BW, "barButtonItem_ScanSettings_OutputColor_BW");
            this.barButtonItem_ScanSettings_OutputColor_BW.GroupIndex = 1;
            this.barButtonItem_ScanSettings_OutputColor_BW.Id = 11;
            this.barButtonItem_ScanSettings_OutputColor_BW.ImageOptions.Image = global::WelraNia.UI.MainForm.Properties.Resources.color_mode_bw_16x16;
            this.barButtonItem_ScanSettings_OutputColor_BW.Name = "barButtonItem_ScanSettings_OutputColor_BW";
            this.barButtonItem_ScanSettings_OutputColor_BW.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem_ScanSettings_OutputColor_BW_ItemClick);
            this.barButtonItem_ScanSettings_OutputColor_Grayscale.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
            resources.ApplyResources(this.barButtonItem_ScanSettings_OutputColor_Grayscale, "barButtonItem_ScanSettings_OutputColor_Grayscale");
            this.barButtonItem_ScanSettings_OutputColor_Grayscale.GroupIndex = 1;
            this.barButtonItem_ScanSettings_OutputColor_Grayscale.Id = 12;
            this.barButtonItem_ScanSettings_OutputColor_Grayscale.ImageOptions.Image = global::WelraNia.UI.MainForm.Properties.Resources.color_mode_gray_16x16;
            this.barButtonItem_ScanSettings_OutputColor_Grayscale.Name = "barButtonItem_ScanSettings_OutputColor_Grayscale";
            this.barButtonItem_ScanSettings_OutputColor_Grayscale.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem_ScanSettings_OutputColor_Grayscale_ItemClick);
            this.barButtonItem_ScanSettings_OutputColor_Color.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
            resources.ApplyResources(this.barButtonItem_ScanSettings_OutputColor_Color, "barButtonItem_ScanSettings_OutputColor_Color");
            this.barButtonItem_ScanSettings_OutputColor_Color.GroupIndex = 1;
            this.barButtonItem_ScanSettings_OutputColor_Color.Id = 13;
            this.barButtonItem_ScanSettings_OutputColor_Color.ImageOptions.Image = global::WelraNia.UI.MainForm.Properties.Resources.color_mode_color_16x16;
            this.barButtonItem_ScanSettings_OutputColor_Color.Name = "barButtonItem_ScanSettings_OutputColor_Color";
            this.barButtonItem_ScanSettings_OutputColor_Color.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem_ScanSettings_OutputColor_Color_ItemClick);
            this.barEditItem_ScanSettings_Resolution_DPI.Edit = this.repoItem_ScanSettings_Resolution_DPI;
            this.barEditItem_ScanSettings_Resolution_DPI.EditHeight = 20;
            this.barEditItem_ScanSettings_Resolution_DPI.EditValue = "";
            this.barEditItem_ScanSettings_Resolution_DPI.Id = 14;
            this.barEditItem_ScanSettings_Resolution_DPI.Name = "barEditItem_ScanSettings_Resolution_DPI";
            this.barEditItem_ScanSettings_Resolution_DPI.EditValueChanged += new System.EventHandler(this.barEditItem_ScanSettings_Resolution_DPI_EditValueChanged);
            resources.ApplyResources(this.repoItem_ScanSettings_Resolution_DPI, "repoItem_ScanSettings_Resolution_DPI");
            this.repoItem_ScanSettings_Resolution_DPI.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repoItem_ScanSettings_Resolution_DPI.Buttons")))) });
            this.repoItem_ScanSettings_Resolution_DPI.Name = "repoItem_ScanSettings_Resolution_DPI";
            this.repoItem_ScanSettings_Resolution_DPI.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            this.barButtonItem_ScanSettings_Feeder_ADF.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
            resources.ApplyResources(this.barButtonItem_ScanSettings_Feeder_ADF, "barButtonItem_ScanSettings_Feeder_ADF");
            this.barButtonItem_ScanSettings_Feeder_ADF.GroupIndex = 2;
            this.barButtonItem_ScanSettings_Feeder_ADF.Id = 16;
            this.barButtonItem_ScanSettings_Feeder_ADF.ImageOptions.Image = global::WelraNia.UI.MainForm.Properties.Resources.adf_16x16;
            this.barButtonItem_ScanSettings_Feeder_ADF.ImageOptions.LargeImage = global::WelraNia.UI.MainForm.Properties.Resources.adf_32x32;
            this.barButtonItem_ScanSettings_Feeder_ADF.Name = "barButtonItem_ScanSettings_Feeder_ADF";
            this.barButtonItem_ScanSettings_Feeder_ADF.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem_ScanSettings_Feeder_ADF_ItemClick);
            this.barButtonItem_ScanSettings_Feeder_Flatbed.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
            resources.ApplyResources(this.barButtonItem_ScanSettings_Feeder_Flatbed, "barButtonItem_ScanSettings_Feeder_Flatbed");
            this.barButtonItem_ScanSettings_Feeder_Flatbed.GroupIndex = 2;
            this.barButtonItem_ScanSettings_Feeder_Flatbed.Id = 17;
            this.barButtonItem_ScanSettings_Feeder_Flatbed.ImageOptions.Image = global::WelraNia.UI.MainForm.Properties.Resources.flatbed_16x16;
            this.barButtonItem_ScanSettings_Feeder_Flatbed.ImageOptions.LargeImage = global::WelraNia.UI.MainForm.Properties.Resources.flatbed_32x32;
            this.barButtonItem_ScanSettings_Feeder_Flatbed.Name = "barButtonItem_ScanSettings_Feeder_Flatbed";
            this.barButtonItem_ScanSettings_Feeder_Flatbed.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem_ScanSettings_Feeder_Flatbed_ItemClick);
            this.barButtonItem_ScanSettings_Sides_OneSide.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
            resources.ApplyResources(this.barButtonItem_ScanSettings_Sides_OneSide, "barButtonItem_ScanSettings_Sides_OneSide");
            this.barButtonItem_ScanSettings_Sides_OneSide.GroupIndex = 3;
            this.barButtonItem_ScanSettings_Sides_OneSide.Id = 18;
            this.barButtonItem_ScanSettings_Sides_OneSide.ImageOptions.Image = global::WelraNia.UI.MainForm.Properties.Resources.simplex_16x16;
            this.barButtonItem_ScanSettings_Sides_OneSide.ImageOptions.LargeImage = global::WelraNia.UI.MainForm.Properties.Resources.simplex_32x32;
            this.barButtonItem_ScanSettings_Sides_OneSide.Name = "barButtonItem_ScanSettings_Sides_OneSide";
            this.barButtonItem_ScanSettings_Sides_OneSide.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem_ScanSettings_Sides_OneSide_ItemClick);
            this.barButtonItem_ScanSettings_Sides_BothSides.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
            resources.ApplyResources(this.barButtonItem_ScanSettings_Sides_BothSides, "barButtonItem_ScanSettings_Sides_BothSides");
            this.barButtonItem_ScanSettings_Sides_BothSides.GroupIndex = 3;
            this.barButtonItem_ScanSettings_Sides_BothSides.Id = 19;
            this.barButtonItem_ScanSettings_Sides_BothSides.ImageOptions.Image = global::WelraNia.UI.MainForm.Properties.Resources.duplex_16x16;
            this.barButtonItem_ScanSettings_Sides_BothSides.ImageOptions.LargeImage = global::WelraNia.UI.MainForm.Properties.Resources.duplex_32x32;
            this.barButtonItem_ScanSettings_Sides_BothSides.Name = "barButtonItem_ScanSettings_Sides_BothSides";
            this.barButtonItem_ScanSettings_Sides_BothSides.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem_ScanSettings_Sides_BothSides_ItemClick);
            this.barButtonItem_ScanSettings_Paper_PageSetup.ActAsDropDown = true;
            this.barButtonItem_ScanSettings_Paper_PageSetup.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.DropDown;
            resources.ApplyResources(this.barButtonItem_ScanSettings_Paper_PageSetup, "barButtonItem_ScanSettings_Paper_PageSetup");
            this.barButtonItem_ScanSettings_Paper_PageSetup.DropDownControl = this.galleryDropDown_ScanSettings_Paper_PaperSetup;
            this.barButtonItem_ScanSettings_Paper_PageSetup.Id = 20;
            this.barButtonItem_ScanSettings_Paper_PageSetup.ImageOptions.Image = global::WelraNia.UI.MainForm.Properties.Resources.letter_portrait_16x16;
            this.barButtonItem_ScanSettings_Paper_PageSetup.ImageOptions.LargeImage = global::WelraNia.UI.MainForm.Properties.Resources.letter_portrait_32x32;
            this.barButtonItem_ScanSettings_Paper_PageSetup.Name = "barButtonItem_ScanSettings_Paper_PageSetup";
            this.barButtonItem_ScanSettings_Paper_PageSetup.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large;
            this.galleryDropDown_ScanSettings_Paper_PaperSetup.Gallery.AllowFilter = false;
            this.galleryDropDown_ScanSettings_Paper_PaperSetup.Gallery.Appearance.GroupCaption.Font = ((System.Drawing.Font)(resources.GetObject("galleryDropDown_ScanSettings_Paper_PaperSetup.Gallery.Appearance.GroupCaption.Font")));
            this.galleryDropDown_ScanSettings_Paper_PaperSetup.Gallery.Appearance.GroupCaption.Options.UseFont = true;
            this.galleryDropDown_ScanSettings_Paper_PaperSetup.Gallery.ColumnCount = 2;
            this.galleryDropDown_ScanSettings_Paper_PaperSetup.Gallery.DrawImageBackground = false;
            resources.ApplyResources(galleryItemGroup2, "galleryItemGroup2");
            resources.ApplyResources(galleryItemGroup3, "galleryItemGroup3");
            this.galleryDropDown_ScanSettings_Paper_PaperSetup.Gallery.Groups.AddRange(new DevExpress.XtraBars.Ribbon.GalleryItemGroup[] { galleryItemGroup2, galleryItemGroup3 });
            this.galleryDropDown_ScanSettings_Paper_PaperSetup.Gallery.ImageSize = new System.Drawing.Size(32, 32);
            this.galleryDropDown_ScanSettings_Paper_PaperSetup.Gallery.RowCount = 7;
            this.galleryDropDown_ScanSettings_Paper_PaperSetup.Gallery.ShowItemText = true;
            this.galleryDropDown_ScanSettings_Paper_PaperSetup.Gallery.SizeMode = DevExpress.XtraBars.Ribbon.GallerySizeMode.Both;
            this.galleryDropDown_ScanSettings_Paper_PaperSetup.MenuDrawMode = DevExpress.XtraBars.MenuDrawMode.Image;
            this.galleryDropDown_ScanSettings_Paper_PaperSetup.Name = "galleryDropDown_ScanSettings_Paper_PaperSetup";
            this.galleryDropDown_ScanSettings_Paper_PaperSetup.Ribbon = ribbon;
            this.galleryDropDown_ScanSettings_Paper_PaperSetup.ShowCaption = true;
            this.galleryDropDown_ScanSettings_Paper_PaperSetup.GalleryItemClick += new DevExpress.XtraBars.Ribbon.GalleryItemClickEventHandler(this.galleryDropDown_ScanSettings_Paper_PaperSetup_GalleryItemClick);
            this.barButtonItem_ScanSettings_Paper_LongPaper.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
            resources.ApplyResources(this.barButtonItem_ScanSettings_Paper_LongPaper, "barButtonItem_ScanSettings_Paper_LongPaper");
            this.barButtonItem_ScanSettings_Paper_LongPaper.Id = 21;
            this.barButtonItem_ScanSettings_Paper_LongPaper.ImageOptions.Image = global::WelraNia.UI.MainForm.Properties.Resources.long_paper_vertical_16x16;
            this.barButtonItem_ScanSettings_Paper_LongPaper.ImageOptions.LargeImage = global::WelraNia.UI.MainForm.Properties.Resources.long_paper_vertical_32x32;
            this.barButtonItem_ScanSettings_Paper_LongPaper.Name = "barButtonItem_ScanSettings_Paper_LongPaper";
            this.barButtonItem_ScanSettings_Paper_LongPaper.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem_ScanSettings_Paper_LongPaper_ItemClick);
            this.barButtonItem_ScanSettings_ImprintingAnnotation_Imprinter.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.CheckDropDown;
            resources.ApplyResources(this.barButtonItem_ScanSettings_ImprintingAnnotation_Imprinter, "barButtonItem_ScanSettings_ImprintingAnnotation_Imprinter");
            this.barButtonItem_ScanSettings_ImprintingAnnotation_Imprinter.DropDownControl = this.popupMenu_ScanSettings_ImprintingAnnotation_Imprinter;
            this.barButtonItem_ScanSettings_ImprintingAnnotation_Imprinter.Id = 22;
            this.barButtonItem_ScanSettings_ImprintingAnnotation_Imprinter.ImageOptions.Image = global::WelraNia.UI.MainForm.Properties.Resources.imprinter_16x16;
            this.barButtonItem_ScanSettings_ImprintingAnnotation_Imprinter.ImageOptions.LargeImage = global::WelraNia.UI.MainForm.Properties.Resources.imprinter_32x32;
            this.barButtonItem_ScanSettings_ImprintingAnnotation_Imprinter.Name = "barButtonItem_ScanSettings_ImprintingAnnotation_Imprinter";
            this.barButtonItem_ScanSettings_ImprintingAnnotation_Imprinter.DownChanged += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem_ScanSettings_ImprintingAnnotation_Imprinter_DownChanged);
            this.popupMenu_ScanSettings_ImprintingAnnotation_Imprinter.ItemLinks.Add(this.barEditItem_ScanSettings_ImprintingAnnotation_Imprinter_Prefix, "P");
            this.popupMenu_ScanSettings_ImprintingAnnotation_Imprinter.ItemLinks.Add(this.barEditItem_ScanSettings_ImprintingAnnotation_VerticalOffset, "V");
            this.popupMenu_ScanSettings_ImprintingAnnotation_Imprinter.ItemLinks.Add(this.barEditItem_ScanSettings_ImprintingAnnotation_LeftOffset, "L");
            this.popupMenu_ScanSettings_ImprintingAnnotation_Imprinter.ItemLinks.Add(this.barEditItem_ScanSettings_ImprintingAnnotation_TextOrientation, "T");
            this.popupMenu_ScanSettings_ImprintingAnnotation_Imprinter.ItemLinks.Add(this.barEditItem_ScanSettings_ImprintingAnnotation_FontSize, "F");
            this.popupMenu_ScanSettings_ImprintingAnnotation_Imprinter.Name = "popupMenu_ScanSettings_ImprintingAnnotation_Imprinter";
            this.popupMenu_ScanSettings_ImprintingAnnotation_Imprinter.Ribbon = ribbon;
            resources.ApplyResources(this.barEditItem_ScanSettings_ImprintingAnnotation_Imprinter_Prefix, "barEditItem_ScanSettings_ImprintingAnnotation_Imprinter_Prefix");
            this.barEditItem_ScanSettings_ImprintingAnnotation_Imprinter_Prefix.Edit = this.repoItem_ScanSettings_ImprintingAnnotation_Imprinter_Prefix;
            this.barEditItem_ScanSettings_ImprintingAnnotation_Imprinter_Prefix.Id = 54;
            this.barEditItem_ScanSettings_ImprintingAnnotation_Imprinter_Prefix.Name = "barEditItem_ScanSettings_ImprintingAnnotation_Imprinter_Prefix";
            this.barEditItem_ScanSettings_ImprintingAnnotation_Imprinter_Prefix.EditValueChanged += new System.EventHandler(this.barEditItem_ScanSettings_ImprintingAnnotation_Imprinter_Prefix_EditValueChanged);
            resources.ApplyResources(this.repoItem_ScanSettings_ImprintingAnnotation_Imprinter_Prefix, "repoItem_ScanSettings_ImprintingAnnotation_Imprinter_Prefix");
            this.repoItem_ScanSettings_ImprintingAnnotation_Imprinter_Prefix.Mask.BeepOnError = ((bool)(resources.GetObject("repoItem_ScanSettings_ImprintingAnnotation_Imprinter_Prefix.Mask.BeepOnError")));
            this.repoItem_ScanSettings_ImprintingAnnotation_Imprinter_Prefix.Name = "repoItem_ScanSettings_ImprintingAnnotation_Imprinter_Prefix";
            resources.ApplyResources(this.barEditItem_ScanSettings_ImprintingAnnotation_VerticalOffset, "barEditItem_ScanSettings_ImprintingAnnotation_VerticalOffset");
            this.barEditItem_ScanSettings_ImprintingAnnotation_VerticalOffset.Edit = this.repoItem_ScanSettings_ImprintingAnnotation_VerticalOffset;
            this.barEditItem_ScanSettings_ImprintingAnnotation_VerticalOffset.Id = 56;
            this.barEditItem_ScanSettings_ImprintingAnnotation_VerticalOffset.ImageOptions.Image = global::WelraNia.UI.MainForm.Properties.Resources.top_offset_16x16;
            this.barEditItem_ScanSettings_ImprintingAnnotation_VerticalOffset.ImageOptions.LargeImage = global::WelraNia.UI.MainForm.Properties.Resources.top_offset_16x16;
            this.barEditItem_ScanSettings_ImprintingAnnotation_VerticalOffset.Name = "barEditItem_ScanSettings_ImprintingAnnotation_VerticalOffset";
            this.barEditItem_ScanSettings_ImprintingAnnotation_VerticalOffset.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionInMenu;
            this.barEditItem_ScanSettings_ImprintingAnnotation_VerticalOffset.EditValueChanged += new System.EventHandler(this.barEditItem_ScanSettings_ImprintingAnnotation_VerticalOffset_EditValueChanged);
            resources.ApplyResources(this.repoItem_ScanSettings_ImprintingAnnotation_VerticalOffset, "repoItem_ScanSettings_ImprintingAnnotation_VerticalOffset");
            this.repoItem_ScanSettings_ImprintingAnnotation_VerticalOffset.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton() });
            this.repoItem_ScanSettings_ImprintingAnnotation_VerticalOffset.IsFloatValue = false;
            this.repoItem_ScanSettings_ImprintingAnnotation_VerticalOffset.Mask.EditMask = resources.GetString("repoItem_ScanSettings_ImprintingAnnotation_VerticalOffset.Mask.EditMask");
            this.repoItem_ScanSettings_ImprintingAnnotation_VerticalOffset.Name = "repoItem_ScanSettings_ImprintingAnnotation_VerticalOffset";
            resources.ApplyResources(this.barEditItem_ScanSettings_ImprintingAnnotation_LeftOffset, "barEditItem_ScanSettings_ImprintingAnnotation_LeftOffset");
            this.barEditItem_ScanSettings_ImprintingAnnotation_LeftOffset.Edit = this.repoItem_ScanSettings_ImprintingAnnotation_LeftOffset;
            this.barEditItem_ScanSettings_ImprintingAnnotation_LeftOffset.Id = 57;
            this.barEditItem_ScanSettings_ImprintingAnnotation_LeftOffset.ImageOptions.Image = global::WelraNia.UI.MainForm.Properties.Resources.left_offset_16x16;
            this.barEditItem_ScanSettings_ImprintingAnnotation_LeftOffset.ImageOptions.LargeImage = global::WelraNia.UI.MainForm.Properties.Resources.left_offset_16x16;
            this.barEditItem_ScanSettings_ImprintingAnnotation_LeftOffset.Name = "barEditItem_ScanSettings_ImprintingAnnotation_LeftOffset";
            this.barEditItem_ScanSettings_ImprintingAnnotation_LeftOffset.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionInMenu;
            this.barEditItem_ScanSettings_ImprintingAnnotation_LeftOffset.EditValueChanged += new System.EventHandler(this.barEditItem_ScanSettings_ImprintingAnnotation_LeftOffset_EditValueChanged);
            resources.ApplyResources(this.repoItem_ScanSettings_ImprintingAnnotation_LeftOffset, "repoItem_ScanSettings_ImprintingAnnotation_LeftOffset");
            this.repoItem_ScanSettings_ImprintingAnnotation_LeftOffset.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton() });
            this.repoItem_ScanSettings_ImprintingAnnotation_LeftOffset.IsFloatValue = false;
            this.repoItem_ScanSettings_ImprintingAnnotation_LeftOffset.Mask.EditMask = resources.GetString("repoItem_ScanSettings_ImprintingAnnotation_LeftOffset.Mask.EditMask");
            this.repoItem_ScanSettings_ImprintingAnnotation_LeftOffset.Name = "repoItem_ScanSettings_ImprintingAnnotation_LeftOffset";
            this.barEditItem_ScanSettings_ImprintingAnnotation_TextOrientation.AutoHideEdit = false;
            resources.ApplyResources(this.barEditItem_ScanSettings_ImprintingAnnotation_TextOrientation, "barEditItem_ScanSettings_ImprintingAnnotation_TextOrientation");
            this.barEditItem_ScanSettings_ImprintingAnnotation_TextOrientation.Edit = this.repoItem_ScanSettings_ImprintingAnnotation_TextOrientation;
            this.barEditItem_ScanSettings_ImprintingAnnotation_TextOrientation.Id = 59;
            this.barEditItem_ScanSettings_ImprintingAnnotation_TextOrientation.Name = "barEditItem_ScanSettings_ImprintingAnnotation_TextOrientation";
            this.barEditItem_ScanSettings_ImprintingAnnotation_TextOrientation.EditValueChanged += new System.EventHandler(this.barEditItem_ScanSettings_ImprintingAnnotation_TextOrientation_EditValueChanged);
            resources.ApplyResources(this.repoItem_ScanSettings_ImprintingAnnotation_TextOrientation, "repoItem_ScanSettings_ImprintingAnnotation_TextOrientation");
            this.repoItem_ScanSettings_ImprintingAnnotation_TextOrientation.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repoItem_ScanSettings_ImprintingAnnotation_TextOrientation.Buttons")))) });
            this.repoItem_ScanSettings_ImprintingAnnotation_TextOrientation.Items.AddRange(new DevExpress.XtraEditors.Controls.ImageComboBoxItem[] {
                new DevExpress.XtraEditors.Controls.ImageComboBoxItem(resources.GetString("repoItem_ScanSettings_ImprintingAnnotation_TextOrientation.Items"), resources.GetObject("repoItem_ScanSettings_ImprintingAnnotation_TextOrientation.Items1"), ((int)(resources.GetObject("repoItem_ScanSettings_ImprintingAnnotation_TextOrientation.Items2")))),
                new DevExpress.XtraEditors.Controls.ImageComboBoxItem(resources.GetString("repoItem_ScanSettings_ImprintingAnnotation_TextOrientation.Items3"), resources.GetObject("repoItem_ScanSettings_ImprintingAnnotation_TextOrientation.Items4"), ((int)(resources.GetObject("repoItem_ScanSettings_ImprintingAnnotation_TextOrientation.Items5")))),
                new DevExpress.XtraEditors.Controls.ImageComboBoxItem(resources.GetString("repoItem_ScanSettings_ImprintingAnnotation_TextOrientation.Items6"), resources.GetObject("repoItem_ScanSettings_ImprintingAnnotation_TextOrientation.Items7"), ((int)(resources.GetObject("repoItem_ScanSettings_ImprintingAnnotation_TextOrientation.Items8")))),
                new DevExpress.XtraEditors.Controls.ImageComboBoxItem(resources.GetString("repoItem_ScanSettings_ImprintingAnnotation_TextOrientation.Items9"), resources.GetObject("repoItem_ScanSettings_ImprintingAnnotation_TextOrientation.Items10"), ((int)(resources.GetObject("repoItem_ScanSettings_ImprintingAnnotation_TextOrientation.Items11"))))
            });
            this.repoItem_ScanSettings_ImprintingAnnotation_TextOrientation.Name = "repoItem_ScanSettings_ImprintingAnnotation_TextOrientation";
            this.repoItem_ScanSettings_ImprintingAnnotation_TextOrientation.SmallImages = this.smallImages;
            this.smallImages.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("smallImages.ImageStream")));
            this.barEditItem_ScanSettings_ImprintingAnnotation_FontSize.AutoHideEdit = false;
            resources.ApplyResources(this.barEditItem_ScanSettings_ImprintingAnnotation_FontSize, "barEditItem_ScanSettings_ImprintingAnnotation_FontSize");
            this.barEditItem_ScanSettings_ImprintingAnnotation_FontSize.Edit = this.repoItem_ScanSettings_ImprintingAnnotation_FontSize;
            this.barEditItem_ScanSettings_ImprintingAnnotation_FontSize.EditValue = resources.GetObject("repoItem_ScanSettings_ImprintingAnnotation_FontSize.Items1");
            this.barEditItem_ScanSettings_ImprintingAnnotation_FontSize.Id = 60;
            this.barEditItem_ScanSettings_ImprintingAnnotation_FontSize.Name = "barEditItem_ScanSettings_ImprintingAnnotation_FontSize";
            this.barEditItem_ScanSettings_ImprintingAnnotation_FontSize.EditValueChanged += new System.EventHandler(this.barEditItem_ScanSettings_ImprintingAnnotation_FontSize_EditValueChanged);
            resources.ApplyResources(this.repoItem_ScanSettings_ImprintingAnnotation_FontSize, "repoItem_ScanSettings_ImprintingAnnotation_FontSize");
            this.repoItem_ScanSettings_ImprintingAnnotation_FontSize.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repoItem_ScanSettings_ImprintingAnnotation_FontSize.Buttons")))) });
            this.repoItem_ScanSettings_ImprintingAnnotation_FontSize.Items.AddRange(new DevExpress.XtraEditors.Controls.ImageComboBoxItem[] {
                new DevExpress.XtraEditors.Controls.ImageComboBoxItem(resources.GetString("repoItem_ScanSettings_ImprintingAnnotation_FontSize.Items"), resources.GetObject("repoItem_ScanSettings_ImprintingAnnotation_FontSize.Items1"), ((int)(resources.GetObject("repoItem_ScanSettings_ImprintingAnnotation_FontSize.Items2")))),
                new DevExpress.XtraEditors.Controls.ImageComboBoxItem(resources.GetString("repoItem_ScanSettings_ImprintingAnnotation_FontSize.Items3"), resources.GetObject("repoItem_ScanSettings_ImprintingAnnotation_FontSize.Items4"), ((int)(resources.GetObject("repoItem_ScanSettings_ImprintingAnnotation_FontSize.Items5")))),
                new DevExpress.XtraEditors.Controls.ImageComboBoxItem(resources.GetString("repoItem_ScanSettings_ImprintingAnnotation_FontSize.Items6"), resources.GetObject("repoItem_ScanSettings_ImprintingAnnotation_FontSize.Items7"), ((int)(resources.GetObject("repoItem_ScanSettings_ImprintingAnnotation_FontSize.Items8")))),
                new DevExpress.XtraEditors.Controls.ImageComboBoxItem(resources.GetString("repoItem_ScanSettings_ImprintingAnnotation_FontSize.Items9"), resources.GetObject("repoItem_ScanSettings_ImprintingAnnotation_FontSize.Items10"), ((int)(resources.GetObject("repoItem_ScanSettings_ImprintingAnnotation_FontSize.Items11"))))
            });
            this.repoItem_ScanSettings_ImprintingAnnotation_FontSize.Name = "repoItem_ScanSettings_ImprintingAnnotation_FontSize";
            this.repoItem_ScanSettings_ImprintingAnnotation_FontSize.SmallImages = this.smallImages;
            resources.ApplyResources(this.barSubItem_ScanSettings_ImprintingAnnotation_Counter, "barSubItem_ScanSettings_ImprintingAnnotation_Counter");
            this.barSubItem_ScanSettings_ImprintingAnnotation_Counter.Id = 23;
            this.barSubItem_ScanSettings_ImprintingAnnotation_Counter.ImageOptions.Image = global::WelraNia.UI.MainForm.Properties.Resources.counter_16x16;
            this.barSubItem_ScanSettings_ImprintingAnnotation_Counter.ImageOptions.LargeImage = global::WelraNia.UI.MainForm.Properties.Resources.counter_32x32;
            this.barSubItem_ScanSettings_ImprintingAnnotation_Counter.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] { new DevExpress.XtraBars.LinkPersistInfo(this.barEditItem_ScanSettings_ImprintingAnnotation_Counter_Start), new DevExpress.XtraBars.LinkPersistInfo(this.barEditItem_ScanSettings_ImprintingAnnotation_Counter_Step), new DevExpress.XtraBars.LinkPersistInfo(this.barEditItem_ScanSettings_ImprintingAnnotation_Counter_Digits) });
            this.barSubItem_ScanSettings_ImprintingAnnotation_Counter.Name = "barSubItem_ScanSettings_ImprintingAnnotation_Counter";
            resources.ApplyResources(this.barEditItem_ScanSettings_ImprintingAnnotation_Counter_Start, "barEditItem_ScanSettings_ImprintingAnnotation_Counter_Start");
            this.barEditItem_ScanSettings_ImprintingAnnotation_Counter_Start.Edit = this.repoItem_ScanSettings_ImprintingAnnotation_Counter_Start;
            this.barEditItem_ScanSettings_ImprintingAnnotation_Counter_Start.EditValue = "";
            this.barEditItem_ScanSettings_ImprintingAnnotation_Counter_Start.Id = 61;
            this.barEditItem_ScanSettings_ImprintingAnnotation_Counter_Start.ImageOptions.Image = global::WelraNia.UI.MainForm.Properties.Resources.start_16x16;
            this.barEditItem_ScanSettings_ImprintingAnnotation_Counter_Start.ImageOptions.LargeImage = global::WelraNia.UI.MainForm.Properties.Resources.start_32x32;
            this.barEditItem_ScanSettings_ImprintingAnnotation_Counter_Start.Name = "barEditItem_ScanSettings_ImprintingAnnotation_Counter_Start";
            this.barEditItem_ScanSettings_ImprintingAnnotation_Counter_Start.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionInMenu;
            this.barEditItem_ScanSettings_ImprintingAnnotation_Counter_Start.EditValueChanged += new System.EventHandler(this.barEditItem_ScanSettings_ImprintingAnnotation_Counter_Start_EditValueChanged);
            resources.ApplyResources(this.repoItem_ScanSettings_ImprintingAnnotation_Counter_Start, "repoItem_ScanSettings_ImprintingAnnotation_Counter_Start");
            this.repoItem_ScanSettings_ImprintingAnnotation_Counter_Start.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton() });
            this.repoItem_ScanSettings_ImprintingAnnotation_Counter_Start.IsFloatValue = false;
            this.repoItem_ScanSettings_ImprintingAnnotation_Counter_Start.Mask.EditMask = resources.GetString("repoItem_ScanSettings_ImprintingAnnotation_Counter_Start.Mask.EditMask");
            this.repoItem_ScanSettings_ImprintingAnnotation_Counter_Start.Name = "repoItem_ScanSettings_ImprintingAnnotation_Counter_Start";
            resources.ApplyResources(this.barEditItem_ScanSettings_ImprintingAnnotation_Counter_Step, "barEditItem_ScanSettings_ImprintingAnnotation_Counter_Step");
            this.barEditItem_ScanSettings_ImprintingAnnotation_Counter_Step.Edit = this.repoItem_ScanSettings_ImprintingAnnotation_Counter_Step;
            this.barEditItem_ScanSettings_ImprintingAnnotation_Counter_Step.Id = 62;
            this.barEditItem_ScanSettings_ImprintingAnnotation_Counter_Step.ImageOptions.Image = global::WelraNia.UI.MainForm.Properties.Resources.step_16x16;
            this.barEditItem_ScanSettings_ImprintingAnnotation_Counter_Step.ImageOptions.LargeImage = global::WelraNia.UI.MainForm.Properties.Resources.step_32x32;
            this.barEditItem_ScanSettings_ImprintingAnnotation_Counter_Step.Name = "barEditItem_ScanSettings_ImprintingAnnotation_Counter_Step";
            this.barEditItem_ScanSettings_ImprintingAnnotation_Counter_Step.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionInMenu;
            this.barEditItem_ScanSettings_ImprintingAnnotation_Counter_Step.EditValueChanged += new System.EventHandler(this.barEditItem_ScanSettings_ImprintingAnnotation_Counter_Step_EditValueChanged);
            resources.ApplyResources(this.repoItem_ScanSettings_ImprintingAnnotation_Counter_Step, "repoItem_ScanSettings_ImprintingAnnotation_Counter_Step");
            this.repoItem_ScanSettings_ImprintingAnnotation_Counter_Step.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton() });
            this.repoItem_ScanSettings_ImprintingAnnotation_Counter_Step.IsFloatValue = false;
            this.repoItem_ScanSettings_ImprintingAnnotation_Counter_Step.Mask.EditMask = resources.GetString("repoItem_ScanSettings_ImprintingAnnotation_Counter_Step.Mask.EditMask");
            this.repoItem_ScanSettings_ImprintingAnnotation_Counter_Step.Name = "repoItem_ScanSettings_ImprintingAnnotation_Counter_Step";
            resources.ApplyResources(this.barEditItem_ScanSettings_ImprintingAnnotation_Counter_Digits, "barEditItem_ScanSettings_ImprintingAnnotation_Counter_Digits");
            this.barEditItem_ScanSettings_ImprintingAnnotation_Counter_Digits.Edit = this.repoItem_ScanSettings_ImprintingAnnotation_Counter_Digits;
            this.barEditItem_ScanSettings_ImprintingAnnotation_Counter_Digits.Id = 63;
            this.barEditItem_ScanSettings_ImprintingAnnotation_Counter_Digits.ImageOptions.Image = global::WelraNia.UI.MainForm.Properties.Resources.counter_length_16x16;
            this.barEditItem_ScanSettings_ImprintingAnnotation_Counter_Digits.ImageOptions.LargeImage = global::WelraNia.UI.MainForm.Properties.Resources.counter_length_32x32;
            this.barEditItem_ScanSettings_ImprintingAnnotation_Counter_Digits.Name = "barEditItem_ScanSettings_ImprintingAnnotation_Counter_Digits";
            this.barEditItem_ScanSettings_ImprintingAnnotation_Counter_Digits.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionInMenu;
            this.barEditItem_ScanSettings_ImprintingAnnotation_Counter_Digits.EditValueChanged += new System.EventHandler(this.barEditItem_ScanSettings_ImprintingAnnotation_Counter_Digits_EditValueChanged);
            resources.ApplyResources(this.repoItem_ScanSettings_ImprintingAnnotation_Counter_Digits, "repoItem_ScanSettings_ImprintingAnnotation_Counter_Digits");
            this.repoItem_ScanSettings_ImprintingAnnotation_Counter_Digits.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton() });
            this.repoItem_ScanSettings_ImprintingAnnotation_Counter_Digits.IsFloatValue = false;
            this.repoItem_ScanSettings_ImprintingAnnotation_Counter_Digits.Mask.EditMask = resources.GetString("repoItem_ScanSettings_ImprintingAnnotation_Counter_Digits.Mask.EditMask");
            this.repoItem_ScanSettings_ImprintingAnnotation_Counter_Digits.Name = "repoItem_ScanSettings_ImprintingAnnotation_Counter_Digits";
            this.barButtonItem_ScanSettings_ImprintingAnnotation_Annotation.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
            resources.ApplyResources(this.barButtonItem_ScanSettings_ImprintingAnnotation_Annotation, "barButtonItem_ScanSettings_ImprintingAnnotation_Annotation");
            this.barButtonItem_ScanSettings_ImprintingAnnotation_Annotation.Id = 24;
            this.barButtonItem_ScanSettings_ImprintingAnnotation_Annotation.ImageOptions.Image = global::WelraNia.UI.MainForm.Properties.Resources.annotate_16x16;
            this.barButtonItem_ScanSettings_ImprintingAnnotation_Annotation.ImageOptions.LargeImage = global::WelraNia.UI.MainForm.Properties.Resources.annotate_32x32;
            this.barButtonItem_ScanSettings_ImprintingAnnotation_Annotation.Name = "barButtonItem_ScanSettings_ImprintingAnnotation_Annotation";
            this.barButtonItem_ScanSettings_ImprintingAnnotation_Annotation.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem_ScanSettings_ImprintingAnnotation_Annotation_ItemClick);
            this.barButtonItem_ScanSettings_BarCode_Types.ActAsDropDown = true;
            this.barButtonItem_ScanSettings_BarCode_Types.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.DropDown;
            resources.ApplyResources(this.barButtonItem_ScanSettings_BarCode_Types, "barButtonItem_ScanSettings_BarCode_Types");
            this.barButtonItem_ScanSettings_BarCode_Types.CloseSubMenuOnClickMode = DevExpress.Utils.DefaultBoolean.False;
            this.barButtonItem_ScanSettings_BarCode_Types.DropDownControl = this.popupMenu_ScanSettings_BarCode_Types;
            this.barButtonItem_ScanSettings_BarCode_Types.Highlighted = false;
            this.barButtonItem_ScanSettings_BarCode_Types.Id = 25;
            this.barButtonItem_ScanSettings_BarCode_Types.ImageOptions.Image = global::WelraNia.UI.MainForm.Properties.Resources.bar_code_16x16;
            this.barButtonItem_ScanSettings_BarCode_Types.ImageOptions.LargeImage = global::WelraNia.UI.MainForm.Properties.Resources.bar_code_32x32;
            this.barButtonItem_ScanSettings_BarCode_Types.Name = "barButtonItem_ScanSettings_BarCode_Types";
            this.barButtonItem_ScanSettings_BarCode_Types.DownChanged += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem_ScanSettings_BarCode_Types_DownChanged);
            this.popupMenu_ScanSettings_BarCode_Types.ItemLinks.Add(this.barButtonItem_ScanSettings_BarCode_Types_Aztec, "A");
            this.popupMenu_ScanSettings_BarCode_Types.ItemLinks.Add(this.barButtonItem_ScanSettings_BarCode_Types_Codabar, "CO");
            this.popupMenu_ScanSettings_BarCode_Types.ItemLinks.Add(this.barButtonItem_ScanSettings_BarCode_Types_Code39, "CD");
            this.popupMenu_ScanSettings_BarCode_Types.ItemLinks.Add(this.barButtonItem_ScanSettings_BarCode_Types_Code93, "CE");
            this.popupMenu_ScanSettings_BarCode_Types.ItemLinks.Add(this.barButtonItem_ScanSettings_BarCode_Types_Code128, "C1");
            this.popupMenu_ScanSettings_BarCode_Types.ItemLinks.Add(this.barButtonItem_ScanSettings_BarCode_Types_DataMatrix, "D");
            this.popupMenu_ScanSettings_BarCode_Types.ItemLinks.Add(this.barButtonItem_ScanSettings_BarCode_Types_EAN, "E");
            this.popupMenu_ScanSettings_BarCode_Types.ItemLinks.Add(this.barButtonItem_ScanSettings_BarCode_Types_Interleaved2of5, "I");
            this.popupMenu_ScanSettings_BarCode_Types.ItemLinks.Add(this.barButtonItem_ScanSettings_BarCode_Types_PDF417, "PD");
            this.popupMenu_ScanSettings_BarCode_Types.ItemLinks.Add(this.barButtonItem_ScanSettings_BarCode_Types_PostNet, "PO");
            this.popupMenu_ScanSettings_BarCode_Types.ItemLinks.Add(this.barButtonItem_ScanSettings_BarCode_Types_QR, "Q");
            this.popupMenu_ScanSettings_BarCode_Types.ItemLinks.Add(this.barButtonItem_ScanSettings_BarCode_Types_UPCA, "UP");
            this.popupMenu_ScanSettings_BarCode_Types.ItemLinks.Add(this.barButtonItem_ScanSettings_BarCode_Types_UPCE, "UC");
            this.popupMenu_ScanSettings_BarCode_Types.MenuDrawMode = DevExpress.XtraBars.MenuDrawMode.LargeImagesText;
            this.popupMenu_ScanSettings_BarCode_Types.Name = "popupMenu_ScanSettings_BarCode_Types";
            this.popupMenu_ScanSettings_BarCode_Types.Ribbon = ribbon;
            this.barButtonItem_ScanSettings_BarCode_Types_Aztec.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
            resources.ApplyResources(this.barButtonItem_ScanSettings_BarCode_Types_Aztec, "barButtonItem_ScanSettings_BarCode_Types_Aztec");
            this.barButtonItem_ScanSettings_BarCode_Types_Aztec.CategoryGuid = new System.Guid("e4ce76a7-a818-40d1-9ca2-352f62ebe48e");
            this.barButtonItem_ScanSettings_BarCode_Types_Aztec.CloseSubMenuOnClickMode = DevExpress.Utils.DefaultBoolean.False;
            this.barButtonItem_ScanSettings_BarCode_Types_Aztec.Down = true;
            this.barButtonItem_ScanSettings_BarCode_Types_Aztec.Id = 64;
            this.barButtonItem_ScanSettings_BarCode_Types_Aztec.ImageOptions.Image = global::WelraNia.UI.MainForm.Properties.Resources.bar_code_aztec_16x16;
            this.barButtonItem_ScanSettings_BarCode_Types_Aztec.ImageOptions.LargeImage = global::WelraNia.UI.MainForm.Properties.Resources.bar_code_aztec_32x32;
            this.barButtonItem_ScanSettings_BarCode_Types_Aztec.Name = "barButtonItem_ScanSettings_BarCode_Types_Aztec";
            this.barButtonItem_ScanSettings_BarCode_Types_Codabar.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
            resources.ApplyResources(this.barButtonItem_ScanSettings_BarCode_Types_Codabar, "barButtonItem_ScanSettings_BarCode_Types_Codabar");
            this.barButtonItem_ScanSettings_BarCode_Types_Codabar.CategoryGuid = new System.Guid("e4ce76a7-a818-40d1-9ca2-352f62ebe48e");
            this.barButtonItem_ScanSettings_BarCode_Types_Codabar.CloseSubMenuOnClickMode = DevExpress.Utils.DefaultBoolean.False;
            this.barButtonItem_ScanSettings_BarCode_Types_Codabar.Id = 65;
            this.barButtonItem_ScanSettings_BarCode_Types_Codabar.ImageOptions.Image = global::WelraNia.UI.MainForm.Properties.Resources.bar_code_codabar_16x16;
            this.barButtonItem_ScanSettings_BarCode_Types_Codabar.ImageOptions.LargeImage = global::WelraNia.UI.MainForm.Properties.Resources.bar_code_codabar_32x32;
            this.barButtonItem_ScanSettings_BarCode_Types_Codabar.Name = "barButtonItem_ScanSettings_BarCode_Types_Codabar";
            this.barButtonItem_ScanSettings_BarCode_Types_Code39.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
            resources.ApplyResources(this.barButtonItem_ScanSettings_BarCode_Types_Code39, "barButtonItem_ScanSettings_BarCode_Types_Code39");
            this.barButtonItem_ScanSettings_BarCode_Types_Code39.CategoryGuid = new System.Guid("e4ce76a7-a818-40d1-9ca2-352f62ebe48e");
            this.barButtonItem_ScanSettings_BarCode_Types_Code39.CloseSubMenuOnClickMode = DevExpress.Utils.DefaultBoolean.False;
            this.barButtonItem_ScanSettings_BarCode_Types_Code39.Id = 66;
            this.barButtonItem_ScanSettings_BarCode_Types_Code39.ImageOptions.Image = global::WelraNia.UI.MainForm.Properties.Resources.bar_code_39_16x16;
            this.barButtonItem_ScanSettings_BarCode_Types_Code39.ImageOptions.LargeImage = global::WelraNia.UI.MainForm.Properties.Resources.bar_code_39_32x32;
            this.barButtonItem_ScanSettings_BarCode_Types_Code39.Name = "barButtonItem_ScanSettings_BarCode_Types_Code39";
            this.barButtonItem_ScanSettings_BarCode_Types_Code93.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
            resources.ApplyResources(this.barButtonItem_ScanSettings_BarCode_Types_Code93, "barButtonItem_ScanSettings_BarCode_Types_Code93");
            this.barButtonItem_ScanSettings_BarCode_Types_Code93.CategoryGuid = new System.Guid("e4ce76a7-a818-40d1-9ca2-352f62ebe48e");
            this.barButtonItem_ScanSettings_BarCode_Types_Code93.CloseSubMenuOnClickMode = DevExpress.Utils.DefaultBoolean.False;
            this.barButtonItem_ScanSettings_BarCode_Types_Code93.Id = 67;
            this.barButtonItem_ScanSettings_BarCode_Types_Code93.ImageOptions.Image = global::WelraNia.UI.MainForm.Properties.Resources.bar_code_93_16x16;
            this.barButtonItem_ScanSettings_BarCode_Types_Code93.ImageOptions.LargeImage = global::WelraNia.UI.MainForm.Properties.Resources.bar_code_93_32x32;
            this.barButtonItem_ScanSettings_BarCode_Types_Code93.Name = "barButtonItem_ScanSettings_BarCode_Types_Code93";
            this.barButtonItem_ScanSettings_BarCode_Types_Code128.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
            resources.ApplyResources(this.barButtonItem_ScanSettings_BarCode_Types_Code128, "barButtonItem_ScanSettings_BarCode_Types_Code128");
            this.barButtonItem_ScanSettings_BarCode_Types_Code128.CategoryGuid = new System.Guid("e4ce76a7-a818-40d1-9ca2-352f62ebe48e");
            this.barButtonItem_ScanSettings_BarCode_Types_Code128.CloseSubMenuOnClickMode = DevExpress.Utils.DefaultBoolean.False;
            this.barButtonItem_ScanSettings_BarCode_Types_Code128.Id = 68;
            this.barButtonItem_ScanSettings_BarCode_Types_Code128.ImageOptions.Image = global::WelraNia.UI.MainForm.Properties.Resources.bar_code_128_16x16;
            this.barButtonItem_ScanSettings_BarCode_Types_Code128.ImageOptions.LargeImage = global::WelraNia.UI.MainForm.Properties.Resources.bar_code_128_32x32;
            this.barButtonItem_ScanSettings_BarCode_Types_Code128.Name = "barButtonItem_ScanSettings_BarCode_Types_Code128";
            this.barButtonItem_ScanSettings_BarCode_Types_DataMatrix.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
            resources.ApplyResources(this.barButtonItem_ScanSettings_BarCode_Types_DataMatrix, "barButtonItem_ScanSettings_BarCode_Types_DataMatrix");
            this.barButtonItem_ScanSettings_BarCode_Types_DataMatrix.CategoryGuid = new System.Guid("e4ce76a7-a818-40d1-9ca2-352f62ebe48e");
            this.barButtonItem_ScanSettings_BarCode_Types_DataMatrix.CloseSubMenuOnClickMode = DevExpress.Utils.DefaultBoolean.False;
            this.barButtonItem_ScanSettings_BarCode_Types_DataMatrix.Id = 69;
            this.barButtonItem_ScanSettings_BarCode_Types_DataMatrix.ImageOptions.Image = global::WelraNia.UI.MainForm.Properties.Resources.bar_code_data_matrix_16x16;
            this.barButtonItem_ScanSettings_BarCode_Types_DataMatrix.ImageOptions.LargeImage = global::WelraNia.UI.MainForm.Properties.Resources.bar_code_data_matrix_32x32;
            this.barButtonItem_ScanSettings_BarCode_Types_DataMatrix.Name = "barButtonItem_ScanSettings_BarCode_Types_DataMatrix";
            this.barButtonItem_ScanSettings_BarCode_Types_EAN.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
            resources.ApplyResources(this.barButtonItem_ScanSettings_BarCode_Types_EAN, "barButtonItem_ScanSettings_BarCode_Types_EAN");
            this.barButtonItem_ScanSettings_BarCode_Types_EAN.CategoryGuid = new System.Guid("e4ce76a7-a818-40d1-9ca2-352f62ebe48e");
            this.barButtonItem_ScanSettings_BarCode_Types_EAN.CloseSubMenuOnClickMode = DevExpress.Utils.DefaultBoolean.False;
            this.barButtonItem_ScanSettings_BarCode_Types_EAN.Id = 70;
            this.barButtonItem_ScanSettings_BarCode_Types_EAN.ImageOptions.Image = global::WelraNia.UI.MainForm.Properties.Resources.bar_code_ean_16x16;
            this.barButtonItem_ScanSettings_BarCode_Types_EAN.ImageOptions.LargeImage = global::WelraNia.UI.MainForm.Properties.Resources.bar_code_ean_32x32;
            this.barButtonItem_ScanSettings_BarCode_Types_EAN.Name = "barButtonItem_ScanSettings_BarCode_Types_EAN";
            this.barButtonItem_ScanSettings_BarCode_Types_Interleaved2of5.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
            resources.ApplyResources(this.barButtonItem_ScanSettings_BarCode_Types_Interleaved2of5, "barButtonItem_ScanSettings_BarCode_Types_Interleaved2of5");
            this.barButtonItem_ScanSettings_BarCode_Types_Interleaved2of5.CategoryGuid = new System.Guid("e4ce76a7-a818-40d1-9ca2-352f62ebe48e");
            this.barButtonItem_ScanSettings_BarCode_Types_Interleaved2of5.CloseSubMenuOnClickMode = DevExpress.Utils.DefaultBoolean.False;
            this.barButtonItem_ScanSettings_BarCode_Types_Interleaved2of5.Id = 71;
            this.barButtonItem_ScanSettings_BarCode_Types_Interleaved2of5.ImageOptions.Image = global::WelraNia.UI.MainForm.Properties.Resources.bar_code_i25_16x16;
            this.barButtonItem_ScanSettings_BarCode_Types_Interleaved2of5.ImageOptions.LargeImage = global::WelraNia.UI.MainForm.Properties.Resources.bar_code_i25_32x32;
            this.barButtonItem_ScanSettings_BarCode_Types_Interleaved2of5.Name = "barButtonItem_ScanSettings_BarCode_Types_Interleaved2of5";
            this.barButtonItem_ScanSettings_BarCode_Types_PDF417.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
            resources.ApplyResources(this.barButtonItem_ScanSettings_BarCode_Types_PDF417, "barButtonItem_ScanSettings_BarCode_Types_PDF417");
            this.barButtonItem_ScanSettings_BarCode_Types_PDF417.CategoryGuid = new System.Guid("e4ce76a7-a818-40d1-9ca2-352f62ebe48e");
            this.barButtonItem_ScanSettings_BarCode_Types_PDF417.CloseSubMenuOnClickMode = DevExpress.Utils.DefaultBoolean.False;
            this.barButtonItem_ScanSettings_BarCode_Types_PDF417.Id = 72;
            this.barButtonItem_ScanSettings_BarCode_Types_PDF417.ImageOptions.Image = global::WelraNia.UI.MainForm.Properties.Resources.bar_code_pdf_417_16x16;
            this.barButtonItem_ScanSettings_BarCode_Types_PDF417.ImageOptions.LargeImage = global::WelraNia.UI.MainForm.Properties.Resources.bar_code_pdf_417_32x32;
            this.barButtonItem_ScanSettings_BarCode_Types_PDF417.Name = "barButtonItem_ScanSettings_BarCode_Types_PDF417";
            this.barButtonItem_ScanSettings_BarCode_Types_PostNet.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
            resources.ApplyResources(this.barButtonItem_ScanSettings_BarCode_Types_PostNet, "barButtonItem_ScanSettings_BarCode_Types_PostNet");
            this.barButtonItem_ScanSettings_BarCode_Types_PostNet.CategoryGuid = new System.Guid("e4ce76a7-a818-40d1-9ca2-352f62ebe48e");
            this.barButtonItem_ScanSettings_BarCode_Types_PostNet.CloseSubMenuOnClickMode = DevExpress.Utils.DefaultBoolean.False;
            this.barButtonItem_ScanSettings_BarCode_Types_PostNet.Id = 73;
            this.barButtonItem_ScanSettings_BarCode_Types_PostNet.ImageOptions.Image = global::WelraNia.UI.MainForm.Properties.Resources.bar_code_postnet_16x16;
            this.barButtonItem_ScanSettings_BarCode_Types_PostNet.ImageOptions.LargeImage = global::WelraNia.UI.MainForm.Properties.Resources.bar_code_postnet_32x32;
            this.barButtonItem_ScanSettings_BarCode_Types_PostNet.Name = "barButtonItem_ScanSettings_BarCode_Types_PostNet";
            this.barButtonItem_ScanSettings_BarCode_Types_QR.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
            resources.ApplyResources(this.barButtonItem_ScanSettings_BarCode_Types_QR, "barButtonItem_ScanSettings_BarCode_Types_QR");
            this.barButtonItem_ScanSettings_BarCode_Types_QR.CategoryGuid = new System.Guid("e4ce76a7-a818-40d1-9ca2-352f62ebe48e");
            this.barButtonItem_ScanSettings_BarCode_Types_QR.CloseSubMenuOnClickMode = DevExpress.Utils.DefaultBoolean.False;
            this.barButtonItem_ScanSettings_BarCode_Types_QR.Id = 74;
            this.barButtonItem_ScanSettings_BarCode_Types_QR.ImageOptions.Image = global::WelraNia.UI.MainForm.Properties.Resources.bar_code_qr_16x16;
            this.barButtonItem_ScanSettings_BarCode_Types_QR.ImageOptions.LargeImage = global::WelraNia.UI.MainForm.Properties.Resources.bar_code_qr_32x32;
            this.barButtonItem_ScanSettings_BarCode_Types_QR.Name = "barButtonItem_ScanSettings_BarCode_Types_QR";
            this.barButtonItem_ScanSettings_BarCode_Types_UPCA.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
            resources.ApplyResources(this.barButtonItem_ScanSettings_BarCode_Types_UPCA, "barButtonItem_ScanSettings_BarCode_Types_UPCA");
            this.barButtonItem_ScanSettings_BarCode_Types_UPCA.CategoryGuid = new System.Guid("e4ce76a7-a818-40d1-9ca2-352f62ebe48e");
            this.barButtonItem_ScanSettings_BarCode_Types_UPCA.CloseSubMenuOnClickMode = DevExpress.Utils.DefaultBoolean.False;
            this.barButtonItem_ScanSettings_BarCode_Types_UPCA.Id = 75;
            this.barButtonItem_ScanSettings_BarCode_Types_UPCA.ImageOptions.Image = global::WelraNia.UI.MainForm.Properties.Resources.bar_code_upc_16x16;
            this.barButtonItem_ScanSettings_BarCode_Types_UPCA.ImageOptions.LargeImage = global::WelraNia.UI.MainForm.Properties.Resources.bar_code_upc_32x32;
            this.barButtonItem_ScanSettings_BarCode_Types_UPCA.Name = "barButtonItem_ScanSettings_BarCode_Types_UPCA";
            this.barButtonItem_ScanSettings_BarCode_Types_UPCE.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
            resources.ApplyResources(this.barButtonItem_ScanSettings_BarCode_Types_UPCE, "barButtonItem_ScanSettings_BarCode_Types_UPCE");
            this.barButtonItem_ScanSettings_BarCode_Types_UPCE.CategoryGuid = new System.Guid("e4ce76a7-a818-40d1-9ca2-352f62ebe48e");
            this.barButtonItem_ScanSettings_BarCode_Types_UPCE.CloseSubMenuOnClickMode = DevExpress.Utils.DefaultBoolean.False;
            this.barButtonItem_ScanSettings_BarCode_Types_UPCE.Id = 76;
            this.barButtonItem_ScanSettings_BarCode_Types_UPCE.ImageOptions.Image = global::WelraNia.UI.MainForm.Properties.Resources.bar_code_upc_16x16;
            this.barButtonItem_ScanSettings_BarCode_Types_UPCE.ImageOptions.LargeImage = global::WelraNia.UI.MainForm.Properties.Resources.bar_code_upc_32x32;
            this.barButtonItem_ScanSettings_BarCode_Types_UPCE.Name = "barButtonItem_ScanSettings_BarCode_Types_UPCE";
            this.barButtonItem_ScanSettings_PatchCode_Types.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
            resources.ApplyResources(this.barButtonItem_ScanSettings_PatchCode_Types, "barButtonItem_ScanSettings_PatchCode_Types");
            this.barButtonItem_ScanSettings_PatchCode_Types.CloseSubMenuOnClickMode = DevExpress.Utils.DefaultBoolean.False;
            this.barButtonItem_ScanSettings_PatchCode_Types.Id = 26;
            this.barButtonItem_ScanSettings_PatchCode_Types.ImageOptions.Image = global::WelraNia.UI.MainForm.Properties.Resources.patch_code_ii_32x32;
            this.barButtonItem_ScanSettings_PatchCode_Types.ImageOptions.LargeImage = global::WelraNia.UI.MainForm.Properties.Resources.patch_code_ii_32x32;
            this.barButtonItem_ScanSettings_PatchCode_Types.Name = "barButtonItem_ScanSettings_PatchCode_Types";
            this.barButtonItem_ScanSettings_PatchCode_Types.DownChanged += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem_ScanSettings_PatchCode_Types_DownChanged);
            resources.ApplyResources(this.barButtonItem_Resources_Support_Help, "barButtonItem_Resources_Support_Help");
            this.barButtonItem_Resources_Support_Help.Id = 27;
            this.barButtonItem_Resources_Support_Help.ImageOptions.Image = global::WelraNia.UI.MainForm.Properties.Resources.help_16x16;
            this.barButtonItem_Resources_Support_Help.ImageOptions.LargeImage = global::WelraNia.UI.MainForm.Properties.Resources.help_32x32;
            this.barButtonItem_Resources_Support_Help.Name = "barButtonItem_Resources_Support_Help";
            resources.ApplyResources(this.barButtonItem_Resources_Support_About, "barButtonItem_Resources_Support_About");
            this.barButtonItem_Resources_Support_About.Id = 28;
            this.barButtonItem_Resources_Support_About.ImageOptions.Image = global::WelraNia.UI.MainForm.Properties.Resources.about_16x16;
            this.barButtonItem_Resources_Support_About.ImageOptions.LargeImage = global::WelraNia.UI.MainForm.Properties.Resources.about_32x32;
            this.barButtonItem_Resources_Support_About.ItemShortcut = new DevExpress.XtraBars.BarShortcut((System.Windows.Forms.Keys)(((((System.Windows.Forms.Keys.MButton | System.Windows.Forms.Keys.ShiftKey | System.Windows.Forms.Keys.Space)
                        | System.Windows.Forms.Keys.Shift)
                        | System.Windows.Forms.Keys.Control))));
            this.barButtonItem_Resources_Support_About.Name = "barButtonItem_Resources_Support_About";
            resources.ApplyResources(this.barButtonItem_Resources_Galtarix_LearnMore, "barButtonItem_Resources_Galtarix_LearnMore");
            this.barButtonItem_Resources_Galtarix_LearnMore.Id = 29;
            this.barButtonItem_Resources_Galtarix_LearnMore.ImageOptions.Image = global::WelraNia.UI.MainForm.Properties.Resources.learn_more_16x16;
            this.barButtonItem_Resources_Galtarix_LearnMore.ImageOptions.LargeImage = global::WelraNia.UI.MainForm.Properties.Resources.learn_more_32x32;
            this.barButtonItem_Resources_Galtarix_LearnMore.Name = "barButtonItem_Resources_Galtarix_LearnMore";
            this.barButtonItem_PageHeader_MinimizeRibbon.Id = 31;
            this.barButtonItem_PageHeader_MinimizeRibbon.ImageOptions.Image = global::WelraNia.UI.MainForm.Properties.Resources.up_24x24;
            this.barButtonItem_PageHeader_MinimizeRibbon.Name = "barButtonItem_PageHeader_MinimizeRibbon";
            this.barButtonItem_PageHeader_MinimizeRibbon.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            resources.ApplyResources(this.barButtonItem_Home_File_Delete, "barButtonItem_Home_File_Delete");
            this.barButtonItem_Home_File_Delete.Id = 32;
            this.barButtonItem_Home_File_Delete.ImageOptions.Image = global::WelraNia.UI.MainForm.Properties.Resources.delete_x_16x16;
            this.barButtonItem_Home_File_Delete.ImageOptions.LargeImage = global::WelraNia.UI.MainForm.Properties.Resources.delete_x_32x32;
            this.barButtonItem_Home_File_Delete.Name = "barButtonItem_Home_File_Delete";
            this.barButtonItem_Statusbar_FirstPage.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Left;
            this.barButtonItem_Statusbar_FirstPage.Enabled = false;
            this.barButtonItem_Statusbar_FirstPage.Id = 37;
            this.barButtonItem_Statusbar_FirstPage.ImageOptions.Image = global::WelraNia.UI.MainForm.Properties.Resources.first_16x16;
            this.barButtonItem_Statusbar_FirstPage.Name = "barButtonItem_Statusbar_FirstPage";
            this.barButtonItem_Statusbar_FirstPage.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem_Statusbar_FirstPage_ItemClick);
            this.barButtonItem_Statusbar_PreviousPage.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Left;
            this.barButtonItem_Statusbar_PreviousPage.Enabled = false;
            this.barButtonItem_Statusbar_PreviousPage.Id = 38;
            this.barButtonItem_Statusbar_PreviousPage.ImageOptions.Image = global::WelraNia.UI.MainForm.Properties.Resources.previous_16x16;
            this.barButtonItem_Statusbar_PreviousPage.Name = "barButtonItem_Statusbar_PreviousPage";
            this.barButtonItem_Statusbar_PreviousPage.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem_Statusbar_PreviousPage_ItemClick);
            this.barButtonItem_Statusbar_NextPage.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Left;
            this.barButtonItem_Statusbar_NextPage.Enabled = false;
            this.barButtonItem_Statusbar_NextPage.Id = 40;
            this.barButtonItem_Statusbar_NextPage.ImageOptions.Image = global::WelraNia.UI.MainForm.Properties.Resources.next_16x16;
            this.barButtonItem_Statusbar_NextPage.Name = "barButtonItem_Statusbar_NextPage";
            this.barButtonItem_Statusbar_NextPage.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem_Statusbar_NextPage_ItemClick);
            this.barButtonItem_Statusbar_LastPage.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Left;
            this.barButtonItem_Statusbar_LastPage.Enabled = false;
            this.barButtonItem_Statusbar_LastPage.Id = 41;
            this.barButtonItem_Statusbar_LastPage.ImageOptions.Image = global::WelraNia.UI.MainForm.Properties.Resources.last_16x16;
            this.barButtonItem_Statusbar_LastPage.Name = "barButtonItem_Statusbar_LastPage";
            this.barButtonItem_Statusbar_LastPage.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem_Statusbar_LastPage_ItemClick);
            this.barEditItem_Statusbar_PageWindow.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Left;
            this.barEditItem_Statusbar_PageWindow.Edit = this.repoItem_Statusbar_PageWindow;
            this.barEditItem_Statusbar_PageWindow.Enabled = false;
            this.barEditItem_Statusbar_PageWindow.Id = 42;
            this.barEditItem_Statusbar_PageWindow.Name = "barEditItem_Statusbar_PageWindow";
            this.repoItem_Statusbar_PageWindow.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repoItem_Statusbar_PageWindow.Buttons")))) });
            this.repoItem_Statusbar_PageWindow.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.repoItem_Statusbar_PageWindow.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.repoItem_Statusbar_PageWindow.Name = "repoItem_Statusbar_PageWindow";
            this.repoItem_Statusbar_PageWindow.EditValueChanging += new DevExpress.XtraEditors.Controls.ChangingEventHandler(this.repoItem_Statusbar_PageWindow_EditValueChanging);
            this.repoItem_Statusbar_PageWindow.Enter += new System.EventHandler(this.repoItem_Statusbar_PageWindow_Enter);
            this.repoItem_Statusbar_PageWindow.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.repoItem_Statusbar_PageWindow_KeyPress);
            this.repoItem_Statusbar_PageWindow.MouseUp += new System.Windows.Forms.MouseEventHandler(this.repoItem_Statusbar_PageWindow_MouseUp);
            this.repoItem_Statusbar_PageWindow.Validating += new System.ComponentModel.CancelEventHandler(this.repoItem_Statusbar_PageWindow_Validating);
            resources.ApplyResources(this.barStaticItem_Statusbar_ScannerName, "barStaticItem_Statusbar_ScannerName");
            this.barStaticItem_Statusbar_ScannerName.Id = 43;
            this.barStaticItem_Statusbar_ScannerName.ImageOptions.Image = global::WelraNia.UI.MainForm.Properties.Resources.adf_16x16;
            this.barStaticItem_Statusbar_ScannerName.Name = "barStaticItem_Statusbar_ScannerName";
            this.barStaticItem_Statusbar_ScannerName.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionInMenu;
            this.barStaticItem_Statusbar_ScannerName.ItemDoubleClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barStaticItem_Statusbar_ScannerName_ItemDoubleClick);
            resources.ApplyResources(this.barStaticItem_Statusbar_StatusMessage, "barStaticItem_Statusbar_StatusMessage");
            this.barStaticItem_Statusbar_StatusMessage.Id = 44;
            this.barStaticItem_Statusbar_StatusMessage.Name = "barStaticItem_Statusbar_StatusMessage";
            this.barButtonItem_Printing_Cancel.Id = 83;
            this.barButtonItem_Printing_Cancel.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("barButtonItem_Printing_Cancel.ImageOptions.Image")));
            this.barButtonItem_Printing_Cancel.Name = "barButtonItem_Printing_Cancel";
            this.barButtonItem_Printing_Cancel.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            this.barButtonItem_Printing_Cancel.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem_Printing_Cancel_ItemClick);
            resources.ApplyResources(this.barSkinGallery_Resources_Theme, "barSkinGallery_Resources_Theme");
            this.barSkinGallery_Resources_Theme.Id = 85;
            this.barSkinGallery_Resources_Theme.Name = "barSkinGallery_Resources_Theme";

            this.ribbonPage_Home.Groups.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPageGroup[] {
                this.ribbonPageGroup_Home_Scan,
                this.ribbonPageGroup_Home_File,
                this.ribbonPageGroup_Home_ImageQuality,
                this.ribbonPageGroup_Home_Scanner});
            this.ribbonPage_Home.KeyTip = "H";
            this.ribbonPage_Home.Name = "ribbonPage_Home";
            resources.ApplyResources(this.ribbonPage_Home, "ribbonPage_Home");

            this.ribbonPageGroup_Home_Scan.AllowTextClipping = false;
            this.ribbonPageGroup_Home_Scan.CaptionButtonVisible = DevExpress.Utils.DefaultBoolean.False;
            this.ribbonPageGroup_Home_Scan.ItemLinks.Add(this.barButtonItem_Home_Scan_ScanOne, "SA");
            this.ribbonPageGroup_Home_Scan.ItemLinks.Add(this.barButtonItem_Home_Scan_ScanAll, "SN");
            this.ribbonPageGroup_Home_Scan.ItemLinks.Add(this.barButtonItem_Home_Scan_Stop, "ST");
            this.ribbonPageGroup_Home_Scan.KeyTip = "SC";
            this.ribbonPageGroup_Home_Scan.Name = "ribbonPageGroup_Home_Scan";
            resources.ApplyResources(this.ribbonPageGroup_Home_Scan, "ribbonPageGroup_Home_Scan");

            this.ribbonPageGroup_Home_File.AllowTextClipping = false;
            this.ribbonPageGroup_Home_File.CaptionButtonVisible = DevExpress.Utils.DefaultBoolean.False;
            this.ribbonPageGroup_Home_File.ItemLinks.Add(this.barButtonItem_Home_File_Import, "IM");
            this.ribbonPageGroup_Home_File.ItemLinks.Add(this.barButtonItem_Home_File_SaveAll, true, "SV");
            this.ribbonPageGroup_Home_File.ItemLinks.Add(this.barButtonItem_Home_File_Type, "T");
            this.ribbonPageGroup_Home_File.ItemLinks.Add(this.barButtonItem_Home_File_Compression, "C");
            this.ribbonPageGroup_Home_File.ItemLinks.Add(this.barButtonItem_Home_File_Multipage, "M");
            this.ribbonPageGroup_Home_File.KeyTip = "F";
            this.ribbonPageGroup_Home_File.Name = "ribbonPageGroup_Home_File";
            resources.ApplyResources(this.ribbonPageGroup_Home_File, "ribbonPageGroup_Home_File");

            this.ribbonPageGroup_Home_ImageQuality.AllowTextClipping = false;
            this.ribbonPageGroup_Home_ImageQuality.CaptionButtonVisible = DevExpress.Utils.DefaultBoolean.False;
            this.ribbonPageGroup_Home_ImageQuality.ItemLinks.Add(this.barButtonItem_Home_ImageQuality_VRSProcessing, "P");
            this.ribbonPageGroup_Home_ImageQuality.ItemLinks.Add(this.barButtonItem_Home_ImageQuality_VRSSettings, "SE");
            this.ribbonPageGroup_Home_ImageQuality.KeyTip = "IA";
            this.ribbonPageGroup_Home_ImageQuality.Name = "ribbonPageGroup_Home_ImageQuality";
            resources.ApplyResources(this.ribbonPageGroup_Home_ImageQuality, "ribbonPageGroup_Home_ImageQuality");

            this.ribbonPageGroup_Home_Scanner.AllowTextClipping = false;
            this.ribbonPageGroup_Home_Scanner.CaptionButtonVisible = DevExpress.Utils.DefaultBoolean.False;
            this.ribbonPageGroup_Home_Scanner.ItemLinks.Add(this.barButtonItem_Home_Scanner_Select, "SL");
            this.ribbonPageGroup_Home_Scanner.KeyTip = "SR";
            this.ribbonPageGroup_Home_Scanner.Name = "ribbonPageGroup_Home_Scanner";
            resources.ApplyResources(this.ribbonPageGroup_Home_Scanner, "ribbonPageGroup_Home_Scanner");

            this.ribbonPage_ScanSettings.Groups.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPageGroup[] {
                this.ribbonPageGroup_ScanSettings_OutputColor,
                this.ribbonPageGroup_ScanSettings_Resolution,
                this.ribbonPageGroup_ScanSettings_Feeder,
                this.ribbonPageGroup_ScanSettings_Sides,
                this.ribbonPageGroup_ScanSettings_Paper,
                this.ribbonPageGroup_ScanSettings_ImprintingAnnotation,
                this.ribbonPageGroup_ScanSettings_BarCode,
                this.ribbonPageGroup_ScanSettings_PatchCode});
            this.ribbonPage_ScanSettings.KeyTip = "SS";
            this.ribbonPage_ScanSettings.Name = "ribbonPage_ScanSettings";
            resources.ApplyResources(this.ribbonPage_ScanSettings, "ribbonPage_ScanSettings");

            this.ribbonPageGroup_ScanSettings_OutputColor.AllowTextClipping = false;
            this.ribbonPageGroup_ScanSettings_OutputColor.CaptionButtonVisible = DevExpress.Utils.DefaultBoolean.False;
            this.ribbonPageGroup_ScanSettings_OutputColor.ItemLinks.Add(this.barButtonItem_ScanSettings_OutputColor_BW, "BW");
            this.ribbonPageGroup_ScanSettings_OutputColor.ItemLinks.Add(this.barButtonItem_ScanSettings_OutputColor_Grayscale, "G");
            this.ribbonPageGroup_ScanSettings_OutputColor.ItemLinks.Add(this.barButtonItem_ScanSettings_OutputColor_Color, "CO");
            this.ribbonPageGroup_ScanSettings_OutputColor.KeyTip = "OU";
            this.ribbonPageGroup_ScanSettings_OutputColor.Name = "ribbonPageGroup_ScanSettings_OutputColor";
            resources.ApplyResources(this.ribbonPageGroup_ScanSettings_OutputColor, "ribbonPageGroup_ScanSettings_OutputColor");

            this.ribbonPageGroup_ScanSettings_Resolution.AllowTextClipping = false;
            this.ribbonPageGroup_ScanSettings_Resolution.CaptionButtonVisible = DevExpress.Utils.DefaultBoolean.False;
            this.ribbonPageGroup_ScanSettings_Resolution.ItemLinks.Add(this.barEditItem_ScanSettings_Resolution_DPI, "DP");
            this.ribbonPageGroup_ScanSettings_Resolution.KeyTip = "R";
            this.ribbonPageGroup_ScanSettings_Resolution.Name = "ribbonPageGroup_ScanSettings_Resolution";
            resources.ApplyResources(this.ribbonPageGroup_ScanSettings_Resolution, "ribbonPageGroup_ScanSettings_Resolution");

            this.ribbonPageGroup_ScanSettings_Feeder.AllowTextClipping = false;
            this.ribbonPageGroup_ScanSettings_Feeder.CaptionButtonVisible = DevExpress.Utils.DefaultBoolean.False;
            this.ribbonPageGroup_ScanSettings_Feeder.ItemLinks.Add(this.barButtonItem_ScanSettings_Feeder_ADF, "AD");
            this.ribbonPageGroup_ScanSettings_Feeder.ItemLinks.Add(this.barButtonItem_ScanSettings_Feeder_Flatbed, "FL");
            this.ribbonPageGroup_ScanSettings_Feeder.KeyTip = "FE";
            this.ribbonPageGroup_ScanSettings_Feeder.Name = "ribbonPageGroup_ScanSettings_Feeder";
            resources.ApplyResources(this.ribbonPageGroup_ScanSettings_Feeder, "ribbonPageGroup_ScanSettings_Feeder");

            this.ribbonPageGroup_ScanSettings_Sides.AllowTextClipping = false;
            this.ribbonPageGroup_ScanSettings_Sides.CaptionButtonVisible = DevExpress.Utils.DefaultBoolean.False;
            this.ribbonPageGroup_ScanSettings_Sides.ItemLinks.Add(this.barButtonItem_ScanSettings_Sides_OneSide, "ON");
            this.ribbonPageGroup_ScanSettings_Sides.ItemLinks.Add(this.barButtonItem_ScanSettings_Sides_BothSides, "BO");
            this.ribbonPageGroup_ScanSettings_Sides.KeyTip = "SI";
            this.ribbonPageGroup_ScanSettings_Sides.Name = "ribbonPageGroup_ScanSettings_Sides";
            resources.ApplyResources(this.ribbonPageGroup_ScanSettings_Sides, "ribbonPageGroup_ScanSettings_Sides");

            this.ribbonPageGroup_ScanSettings_Paper.AllowTextClipping = false;
            this.ribbonPageGroup_ScanSettings_Paper.CaptionButtonVisible = DevExpress.Utils.DefaultBoolean.False;
            this.ribbonPageGroup_ScanSettings_Paper.ItemLinks.Add(this.barButtonItem_ScanSettings_Paper_PageSetup, "SE");
            this.ribbonPageGroup_ScanSettings_Paper.ItemLinks.Add(this.barButtonItem_ScanSettings_Paper_LongPaper, "L");
            this.ribbonPageGroup_ScanSettings_Paper.KeyTip = "PA";
            this.ribbonPageGroup_ScanSettings_Paper.Name = "ribbonPageGroup_ScanSettings_Paper";
            resources.ApplyResources(this.ribbonPageGroup_ScanSettings_Paper, "ribbonPageGroup_ScanSettings_Paper");

            this.ribbonPageGroup_ScanSettings_ImprintingAnnotation.AllowTextClipping = false;
            this.ribbonPageGroup_ScanSettings_ImprintingAnnotation.CaptionButtonVisible = DevExpress.Utils.DefaultBoolean.False;
            this.ribbonPageGroup_ScanSettings_ImprintingAnnotation.ItemLinks.Add(this.barButtonItem_ScanSettings_ImprintingAnnotation_Imprinter, "IP", "IR");
            this.ribbonPageGroup_ScanSettings_ImprintingAnnotation.ItemLinks.Add(this.barSubItem_ScanSettings_ImprintingAnnotation_Counter, "CU");
            this.ribbonPageGroup_ScanSettings_ImprintingAnnotation.ItemLinks.Add(this.barButtonItem_ScanSettings_ImprintingAnnotation_Annotation, "AN");
            this.ribbonPageGroup_ScanSettings_ImprintingAnnotation.KeyTip = "IM";
            this.ribbonPageGroup_ScanSettings_ImprintingAnnotation.Name = "ribbonPageGroup_ScanSettings_ImprintingAnnotation";
            resources.ApplyResources(this.ribbonPageGroup_ScanSettings_ImprintingAnnotation, "ribbonPageGroup_ScanSettings_ImprintingAnnotation");

            this.ribbonPageGroup_ScanSettings_BarCode.AllowTextClipping = false;
            this.ribbonPageGroup_ScanSettings_BarCode.CaptionButtonVisible = DevExpress.Utils.DefaultBoolean.False;
            this.ribbonPageGroup_ScanSettings_BarCode.ItemLinks.Add(this.barButtonItem_ScanSettings_BarCode_Types, "TY", "TP");
            this.ribbonPageGroup_ScanSettings_BarCode.KeyTip = "BA";
            this.ribbonPageGroup_ScanSettings_BarCode.Name = "ribbonPageGroup_ScanSettings_BarCode";
            resources.ApplyResources(this.ribbonPageGroup_ScanSettings_BarCode, "ribbonPageGroup_ScanSettings_BarCode");

            this.ribbonPageGroup_ScanSettings_PatchCode.AllowTextClipping = false;
            this.ribbonPageGroup_ScanSettings_PatchCode.CaptionButtonVisible = DevExpress.Utils.DefaultBoolean.False;
            this.ribbonPageGroup_ScanSettings_PatchCode.ItemLinks.Add(this.barButtonItem_ScanSettings_PatchCode_Types, "DE");
            this.ribbonPageGroup_ScanSettings_PatchCode.KeyTip = "PT";
            this.ribbonPageGroup_ScanSettings_PatchCode.Name = "ribbonPageGroup_ScanSettings_PatchCode";
            resources.ApplyResources(this.ribbonPageGroup_ScanSettings_PatchCode, "ribbonPageGroup_ScanSettings_PatchCode");

            this.ribbonPage_Resources.Groups.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPageGroup[] {
                this.ribbonPageGroup_Resources_Support,
                this.ribbonPageGroup_Resources_Galtarix,
                this.ribbonPageGroup_Resources_Theme});
            this.ribbonPage_Resources.KeyTip = "R";
            this.ribbonPage_Resources.Name = "ribbonPage_Resources";
            resources.ApplyResources(this.ribbonPage_Resources, "ribbonPage_Resources");

            this.ribbonPageGroup_Resources_Support.AllowTextClipping = false;
            this.ribbonPageGroup_Resources_Support.CaptionButtonVisible = DevExpress.Utils.DefaultBoolean.False;
            this.ribbonPageGroup_Resources_Support.ItemLinks.Add(this.barButtonItem_Resources_Support_Help, "H");
            this.ribbonPageGroup_Resources_Support.ItemLinks.Add(this.barButtonItem_Resources_Support_About, "A");
            this.ribbonPageGroup_Resources_Support.KeyTip = "S";
            this.ribbonPageGroup_Resources_Support.Name = "ribbonPageGroup_Resources_Support";
            resources.ApplyResources(this.ribbonPageGroup_Resources_Support, "ribbonPageGroup_Resources_Support");

            this.ribbonPageGroup_Resources_Galtarix.AllowTextClipping = false;
            this.ribbonPageGroup_Resources_Galtarix.CaptionButtonVisible = DevExpress.Utils.DefaultBoolean.False;
            this.ribbonPageGroup_Resources_Galtarix.ItemLinks.Add(this.barButtonItem_Resources_Galtarix_LearnMore, "L");
            this.ribbonPageGroup_Resources_Galtarix.KeyTip = "K";
            this.ribbonPageGroup_Resources_Galtarix.Name = "ribbonPageGroup_Resources_Galtarix";
            resources.ApplyResources(this.ribbonPageGroup_Resources_Galtarix, "ribbonPageGroup_Resources_Galtarix");

            this.ribbonPageGroup_Resources_Theme.AllowTextClipping = false;
            this.ribbonPageGroup_Resources_Theme.CaptionButtonVisible = DevExpress.Utils.DefaultBoolean.False;
            this.ribbonPageGroup_Resources_Theme.ItemLinks.Add(this.barSkinGallery_Resources_Theme, "TH");
            this.ribbonPageGroup_Resources_Theme.KeyTip = "TE";
            this.ribbonPageGroup_Resources_Theme.Name = "ribbonPageGroup_Resources_Theme";
            resources.ApplyResources(this.ribbonPageGroup_Resources_Theme, "ribbonPageGroup_Resources_Theme");

            this.galtarixRibbonStatusBar1.FitMode = WelraNia.Common.FitModeEnum.All;
            this.galtarixRibbonStatusBar1.ItemLinks.Add(this.barButtonItem_Statusbar_FirstPage);
            this.galtarixRibbonStatusBar1.ItemLinks.Add(this.barButtonItem_Statusbar_PreviousPage);
            this.galtarixRibbonStatusBar1.ItemLinks.Add(this.barEditItem_Statusbar_PageWindow);
            this.galtarixRibbonStatusBar1.ItemLinks.Add(this.barButtonItem_Statusbar_NextPage);
            this.galtarixRibbonStatusBar1.ItemLinks.Add(this.barButtonItem_Statusbar_LastPage);
            this.galtarixRibbonStatusBar1.ItemLinks.Add(this.barStaticItem_Statusbar_ScannerName, true);
            this.galtarixRibbonStatusBar1.ItemLinks.Add(this.barStaticItem_Statusbar_StatusMessage, true);
            this.galtarixRibbonStatusBar1.ItemLinks.Add(this.barButtonItem_Printing_Cancel);
            resources.ApplyResources(this.galtarixRibbonStatusBar1, "galtarixRibbonStatusBar1");
            this.galtarixRibbonStatusBar1.Name = "galtarixRibbonStatusBar1";
            this.galtarixRibbonStatusBar1.Ribbon = this.ribbon;
            this.galtarixRibbonStatusBar1.ViewMode = WelraNia.Common.ViewModeEnum.ImageView;
            this.galtarixRibbonStatusBar1.ViewOptions.ShowFitAll = true;
            this.galtarixRibbonStatusBar1.ViewOptions.ShowFitHeight = true;
            this.galtarixRibbonStatusBar1.ViewOptions.ShowFitOriginalSize = true;
            this.galtarixRibbonStatusBar1.ViewOptions.ShowFitWidth = true;
            this.galtarixRibbonStatusBar1.ViewOptions.ShowPan = true;
            this.galtarixRibbonStatusBar1.ViewOptions.ShowViewCompact = false;
            this.galtarixRibbonStatusBar1.ViewOptions.ShowViewSIV = true;
            this.galtarixRibbonStatusBar1.ViewOptions.ShowViewThumbnail = true;
            this.galtarixRibbonStatusBar1.ViewOptions.ShowZoomOnRectangle = true;
            this.galtarixRibbonStatusBar1.ViewOptions.ShowZoomScaleText = true;
            this.galtarixRibbonStatusBar1.ViewOptions.ShowZoomSlider = true;
            this.galtarixRibbonStatusBar1.ZoomingFunction = WelraNia.Common.ZoomingFunctionEnum.LineBeWtinRect;
            this.galtarixRibbonStatusBar1.ZoomMode = WelraNia.Common.ZoomModeEnum.FreeZoom;
            this.galtarixRibbonStatusBar1.ZoomScalePercentMax = 800;
            this.galtarixRibbonStatusBar1.ZoomScalePercentMin = 10;
            this.galtarixRibbonStatusBar1.ZoomScalePixelMax = 320;
            this.galtarixRibbonStatusBar1.ZoomScalePixelMin = 64;
            this.galtarixRibbonStatusBar1.ZoomScaleValue = 192;
            this.galtarixRibbonStatusBar1.EndZoomingByMouse += new System.EventHandler(this.galtarixRibbonStatusBar1_EndZoomingByMouse);
            this.galtarixRibbonStatusBar1.ViewModeChanged += new System.EventHandler<WelraNia.Common.ViewModeChangedEventArgs>(this.galtarixRibbonStatusBar1_ViewModeChanged);

            this.toolTipController1.GetActiveObjectInfo += new DevExpress.Utils.ToolTipControllerGetActiveObjectInfoEventHandler(this.toolTipController1_GetActiveObjectInfo);

            this.clientPanel.Controls.Add(this.viewer_singleImageViewer);
            resources.ApplyResources(this.clientPanel, "clientPanel");
            this.clientPanel.Name = "clientPanel";

            resources.ApplyResources(this.viewer_singleImageViewer, "viewer_singleImageViewer");
            this.viewer_singleImageViewer.Name = "viewer_singleImageViewer";

            resources.ApplyResources(this.viewer_batchThumbnailViewerUI, "viewer_batchThumbnailViewerUI");
            this.viewer_batchThumbnailViewerUI.Name = "viewer_batchThumbnailViewerUI";
            this.viewer_batchThumbnailViewerUI.ScrollToActive = true;
            this.viewer_batchThumbnailViewerUI.SingleDocument = false;

            this.dockPanel1_Container.Controls.Add(this.performanceUI1);
            resources.ApplyResources(this.dockPanel1_Container, "dockPanel1_Container");
            this.dockPanel1_Container.Name = "dockPanel1_Container";

            this.performanceUI1.AdvancedMode = false;
            this.performanceUI1.Caption = "Performance";
            resources.ApplyResources(this.performanceUI1, "performanceUI1");
            this.performanceUI1.Icon = ((System.Drawing.Image)(resources.GetObject("performanceUI1.Icon")));
            this.performanceUI1.Name = "performanceUI1";
            this.performanceUI1.ShowTitleBar = false;

            resources.ApplyResources(this.controlContainer1, "controlContainer1");
            this.controlContainer1.Name = "controlContainer1";

            this.panelControl_makeSmallSpace.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            resources.ApplyResources(this.panelControl_makeSmallSpace, "panelControl_makeSmallSpace");
            this.panelControl_makeSmallSpace.Name = "panelControl_makeSmallSpace";

            this.dockManager_Performance_ImageInfo.DockingOptions.HidePanelsImmediately = DevExpress.XtraBars.Docking.Helpers.HidePanelsImmediatelyMode.Always;
            this.dockManager_Performance_ImageInfo.DockModeVS2005FadeFramesCount = 1;
            this.dockManager_Performance_ImageInfo.DockModeVS2005FadeSpeed = 1;
            this.dockManager_Performance_ImageInfo.Form = this;
            this.dockManager_Performance_ImageInfo.RootPanels.AddRange(new DevExpress.XtraBars.Docking.DockPanel[] { this.panelContainer1 });
            this.dockManager_Performance_ImageInfo.TopZIndexControls.AddRange(new string[] { "DevExpress.XtraBars.BarDockControl", "System.Windows.Forms.StatusBar", "DevExpress.XtraBars.Ribbon.RibbonStatusBar", "DevExpress.XtraBars.Ribbon.RibbonControl", "WelraNia.Common.UI.GaltarixRibbonStatusBar" });
            this.dockManager_Performance_ImageInfo.StartDocking += new DevExpress.XtraBars.Docking.DockPanelCancelEventHandler(this.dockManager_Performance_ImageInfo_StartDocking);
            this.dockManager_Performance_ImageInfo.Sizing += new DevExpress.XtraBars.Docking.SizingEventHandler(this.dockManager_Performance_ImageInfo_Sizing);

            this.panelContainer1.Controls.Add(this.dockPanel_Performance);
            this.panelContainer1.Controls.Add(this.dockPanel_ImageInfo);
            this.panelContainer1.Dock = DevExpress.XtraBars.Docking.DockingStyle.Left;
            this.panelContainer1.ID = new System.Guid("83e30e04-da3c-427b-8ba9-3c42f3c8bc18");
            resources.ApplyResources(this.panelContainer1, "panelContainer1");
            this.panelContainer1.Name = "panelContainer1";
            this.panelContainer1.OriginalSize = new System.Drawing.Size(270, 389);

            this.dockPanel_Performance.Controls.Add(this.dockPanel1_Container);
            this.dockPanel_Performance.Dock = DevExpress.XtraBars.Docking.DockingStyle.Fill;
            this.dockPanel_Performance.ID = new System.Guid("a2dc625e-5d49-45cd-acc5-918bacae793e");
            resources.ApplyResources(this.dockPanel_Performance, "dockPanel_Performance");
            this.dockPanel_Performance.Name = "dockPanel_Performance";
            this.dockPanel_Performance.Options.ShowCloseButton = false;
            this.dockPanel_Performance.Options.ShowMaximizeButton = false;
            this.dockPanel_Performance.OriginalSize = new System.Drawing.Size(270, 196);

            this.dockPanel_ImageInfo.Controls.Add(this.controlContainer1);
            this.dockPanel_ImageInfo.Dock = DevExpress.XtraBars.Docking.DockingStyle.Fill;
            this.dockPanel_ImageInfo.ID = new System.Guid("4d60865d-3918-4b03-afce-810d755b2383");
            resources.ApplyResources(this.dockPanel_ImageInfo, "dockPanel_ImageInfo");
            this.dockPanel_ImageInfo.Name = "dockPanel_ImageInfo";
            this.dockPanel_ImageInfo.Options.ShowCloseButton = false;
            this.dockPanel_ImageInfo.Options.ShowMaximizeButton = false;
            this.dockPanel_ImageInfo.OriginalSize = new System.Drawing.Size(270, 196);

            resources.ApplyResources(this.repositoryItemComboBox1, "repositoryItemComboBox1");
            this.repositoryItemComboBox1.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemComboBox1.Buttons")))) });
            this.repositoryItemComboBox1.Name = "repositoryItemComboBox1";

            resources.ApplyResources(this.repositoryItemComboBox2, "repositoryItemComboBox2");
            this.repositoryItemComboBox2.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemComboBox2.Buttons")))) });
            this.repositoryItemComboBox2.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.repositoryItemComboBox2.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.repositoryItemComboBox2.Name = "repositoryItemComboBox2";

            resources.ApplyResources(this.repositoryItemTextEdit1, "repositoryItemTextEdit1");
            this.repositoryItemTextEdit1.Name = "repositoryItemTextEdit1";

            resources.ApplyResources(this.repositoryItemSpinEdit1, "repositoryItemSpinEdit1");
            this.repositoryItemSpinEdit1.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton() });
            this.repositoryItemSpinEdit1.Name = "repositoryItemSpinEdit1";

            resources.ApplyResources(this.repositoryItemSpinEdit2, "repositoryItemSpinEdit2");
            this.repositoryItemSpinEdit2.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton() });
            this.repositoryItemSpinEdit2.Name = "repositoryItemSpinEdit2";

            resources.ApplyResources(this.repositoryItemImageComboBox1, "repositoryItemImageComboBox1");
            this.repositoryItemImageComboBox1.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemImageComboBox1.Buttons")))) });
            this.repositoryItemImageComboBox1.Items.AddRange(new DevExpress.XtraEditors.Controls.ImageComboBoxItem[] {
                new DevExpress.XtraEditors.Controls.ImageComboBoxItem(resources.GetString("repositoryItemImageComboBox1.Items"), resources.GetObject("repositoryItemImageComboBox1.Items1"), ((int)(resources.GetObject("repositoryItemImageComboBox1.Items2")))),
                new DevExpress.XtraEditors.Controls.ImageComboBoxItem(resources.GetString("repositoryItemImageComboBox1.Items3"), resources.GetObject("repositoryItemImageComboBox1.Items4"), ((int)(resources.GetObject("repositoryItemImageComboBox1.Items5")))),
                new DevExpress.XtraEditors.Controls.ImageComboBoxItem(resources.GetString("repositoryItemImageComboBox1.Items6"), resources.GetObject("repositoryItemImageComboBox1.Items7"), ((int)(resources.GetObject("repositoryItemImageComboBox1.Items8")))),
                new DevExpress.XtraEditors.Controls.ImageComboBoxItem(resources.GetString("repositoryItemImageComboBox1.Items9"), resources.GetObject("repositoryItemImageComboBox1.Items10"), ((int)(resources.GetObject("repositoryItemImageComboBox1.Items11"))))
            });
            this.repositoryItemImageComboBox1.Name = "repositoryItemImageComboBox1";
            this.repositoryItemImageComboBox1.SmallImages = this.smallImages;

            resources.ApplyResources(this.repositoryItemImageComboBox2, "repositoryItemImageComboBox2");
            this.repositoryItemImageComboBox2.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemImageComboBox2.Buttons")))) });
            this.repositoryItemImageComboBox2.Items.AddRange(new DevExpress.XtraEditors.Controls.ImageComboBoxItem[] {
                new DevExpress.XtraEditors.Controls.ImageComboBoxItem(resources.GetString("repositoryItemImageComboBox2.Items"), resources.GetObject("repositoryItemImageComboBox2.Items1"), ((int)(resources.GetObject("repositoryItemImageComboBox2.Items2")))),
                new DevExpress.XtraEditors.Controls.ImageComboBoxItem(resources.GetString("repositoryItemImageComboBox2.Items3"), resources.GetObject("repositoryItemImageComboBox2.Items4"), ((int)(resources.GetObject("repositoryItemImageComboBox2.Items5")))),
                new DevExpress.XtraEditors.Controls.ImageComboBoxItem(resources.GetString("repositoryItemImageComboBox2.Items6"), resources.GetObject("repositoryItemImageComboBox2.Items7"), ((int)(resources.GetObject("repositoryItemImageComboBox2.Items8")))),
                new DevExpress.XtraEditors.Controls.ImageComboBoxItem(resources.GetString("repositoryItemImageComboBox2.Items9"), resources.GetObject("repositoryItemImageComboBox2.Items10"), ((int)(resources.GetObject("repositoryItemImageComboBox2.Items11"))))
            });
            this.repositoryItemImageComboBox2.Name = "repositoryItemImageComboBox2";
            this.repositoryItemImageComboBox2.SmallImages = this.smallImages;

            resources.ApplyResources(this.repositoryItemTextEdit3, "repositoryItemTextEdit3");
            this.repositoryItemTextEdit3.Name = "repositoryItemTextEdit3";

            resources.ApplyResources(this.repositoryItemSpinEdit3, "repositoryItemSpinEdit3");
            this.repositoryItemSpinEdit3.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton() });
            this.repositoryItemSpinEdit3.Name = "repositoryItemSpinEdit3";

            resources.ApplyResources(this.repositoryItemSpinEdit4, "repositoryItemSpinEdit4");
            this.repositoryItemSpinEdit4.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton() });
            this.repositoryItemSpinEdit4.Name = "repositoryItemSpinEdit4";

            resources.ApplyResources(this.repoItem_DPI, "repoItem_DPI");
            this.repoItem_DPI.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repoItem_DPI.Buttons")))) });
            this.repoItem_DPI.Name = "repoItem_DPI";

            resources.ApplyResources(this.repoItem_StatusBar_Page, "repoItem_StatusBar_Page");
            this.repoItem_StatusBar_Page.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repoItem_StatusBar_Page.Buttons")))) });
            this.repoItem_StatusBar_Page.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.repoItem_StatusBar_Page.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.repoItem_StatusBar_Page.Name = "repoItem_StatusBar_Page";

            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.clientPanel);
            this.Controls.Add(this.panelControl_makeSmallSpace);
            this.Controls.Add(this.panelContainer1);
            this.Controls.Add(this.galtarixRibbonStatusBar1);
            this.Controls.Add(this.ribbon);
            this.Name = "MainForm";
            this.Opacity = 0D;
            this.Ribbon = this.ribbon;
            this.StatusBar = this.galtarixRibbonStatusBar1;
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;

            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MainForm_FormClosing);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.MainForm_FormClosed);
            this.Load += new System.EventHandler(this.MainForm_Load);
            this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.MainForm_HelpRequested);
            this.Move += new System.EventHandler(this.MainForm_Move);
            this.Resize += new System.EventHandler(this.MainForm_Resize);
            ((System.ComponentModel.ISupportInitialize)(this.ribbon)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.applicationMenu)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.galleryDropDown_Home_File_Type)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupMenu_Home_File_Compression)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repoItem_ScanSettings_Resolution_DPI)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.galleryDropDown_ScanSettings_Paper_PaperSetup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupMenu_ScanSettings_ImprintingAnnotation_Imprinter)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repoItem_ScanSettings_ImprintingAnnotation_Imprinter_Prefix)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repoItem_ScanSettings_ImprintingAnnotation_VerticalOffset)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repoItem_ScanSettings_ImprintingAnnotation_LeftOffset)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repoItem_ScanSettings_ImprintingAnnotation_TextOrientation)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.smallImages)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repoItem_ScanSettings_ImprintingAnnotation_FontSize)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repoItem_ScanSettings_ImprintingAnnotation_Counter_Start)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repoItem_ScanSettings_ImprintingAnnotation_Counter_Step)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repoItem_ScanSettings_ImprintingAnnotation_Counter_Digits)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupMenu_ScanSettings_BarCode_Types)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repoItem_Statusbar_PageWindow)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.clientPanel)).EndInit();
            this.clientPanel.ResumeLayout(false);
            this.dockPanel1_Container.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelControl_makeSmallSpace)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dockManager_Performance_ImageInfo)).EndInit();
            this.panelContainer1.ResumeLayout(false);
            this.dockPanel_Performance.ResumeLayout(false);
            this.dockPanel_ImageInfo.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemComboBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemComboBox2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemSpinEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemSpinEdit2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemImageComboBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemImageComboBox2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemSpinEdit3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemSpinEdit4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repoItem_DPI)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repoItem_StatusBar_Page)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
