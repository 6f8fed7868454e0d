/*
 * Part of the main ribbon window. It holds the scan, document, thumbnail and image managers, along
 * with the designer-created ribbon, status-bar and docking controls. It also decides which ribbon
 * and status-bar items are usable for each scanner state. Four pairs of methods cover the
 * no-scanner, scanner-selected, selecting-scanner and scanning states. Each call returns a new
 * disable list and a new enable list, and the two lists of every pair together cover the same 47
 * bar items, so applying both lists sets every one of those items. SetEnable applies one list,
 * returns only the items it actually changed, and refreshes page navigation whenever it enables.
 */
using DevExpress.XtraBars;
using DevExpress.XtraBars.Docking;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using WelraNia.UI.Common.BatchViewer;
using WelraNia.UI.Common.ImageResources.ImagesCollection;
using WelraNia.UI.Common.Utilities;
using WelraNia.UI.CommandsManagerFS;
using WelraNia.UI.DocumentManager;
using WelraNia.UI.ScanManagerFS;
using WelraNia.UI.SingleImageManagerFS;
using WelraNia.UI.ThumbnailManager;
using WelraNia.VSC.Shared;
using WelraNia.Common;
using WelraNia.Common.UI;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace WelraNia.UI.MainForm.Forms
{
    public partial class MainForm : RibbonForm, IKeyboardActor
    {
        #region Private Variables and Constants
        private WelraNia.UI.Common.OEMBase.OEMResourceManager m_oOemResourceManager;
        private PrintManager _printManager;
        private string _xmlDockPanelFile;
        private ApplicationState _newState;
        private int _lastPageCount;
        private int _startedPageCount;
        private bool _isStoppingActionBeforeExit;
        private BaseApplicationSettings _applicationSettings;
        private Commands _commandsManager;
        private PerformancePanelManager _performancePanelManager;

        // Managers
        private ScanSettings _scanSettings;
        private VscScanManager _scanMgr;
        private DocumentManager.DocumentManager _documentManager;
        private BatchThumbnailViewerManager _thumbnailManager;
        private ImageInformationPanelManager _imageInformationPanelManager;
        private SingleImageManagerFS.SingleImageManager _singleImageManager;
        #endregion

        #region Constructors
        /// <summary>
        /// Win32 GetCursorPos fills pt with the mouse cursor position in screen coordinates and
        /// returns false if the call fails, in which case pt should not be relied on.
        /// </summary>
        [DllImport("user32.dll")]
        public static extern bool GetCursorPos(out Point pt);

        /// <summary>
        /// Static, so one counter is shared by every MainForm instance rather than kept per window.
        /// </summary>
        private static int m_nDisableRibbonItemClickEvent;
        private bool m_bSaveMainFormSettings;
        private bool m_bDisposed;
        #endregion

        #region Designer Variables
        /// <summary>
        /// Designer container for non-visual components; in the usual WinForms pattern, components
        /// added to it are disposed together with the form.
        /// </summary>
        private IContainer components;
        private RibbonControl ribbon;
        private RibbonPage ribbonPage_Home;
        private PanelControl clientPanel;
        private DevExpress.LookAndFeel.DefaultLookAndFeel defaultLookAndFeel;
        private RibbonPage ribbonPage_ScanSettings;
        private RibbonPageGroup ribbonPageGroup_Home_Scan;
        private RibbonPageGroup ribbonPageGroup_Home_File;
        private RibbonPageGroup ribbonPageGroup_Home_ImageQuality;
        private RibbonPage ribbonPage_Resources;
        private RibbonPageGroup ribbonPageGroup_Home_Scanner;
        private RibbonPageGroup ribbonPageGroup_ScanSettings_OutputColor;
        private RibbonPageGroup ribbonPageGroup_ScanSettings_Resolution;
        private RibbonPageGroup ribbonPageGroup_ScanSettings_Feeder;
        private RibbonPageGroup ribbonPageGroup_ScanSettings_Sides;
        private RibbonPageGroup ribbonPageGroup_ScanSettings_Paper;
        private RibbonPageGroup ribbonPageGroup_ScanSettings_ImprintingAnnotation;
        private RibbonPageGroup ribbonPageGroup_ScanSettings_BarCode;
        private RibbonPageGroup ribbonPageGroup_ScanSettings_PatchCode;
        private RibbonPageGroup ribbonPageGroup_Resources_Support;
        private RibbonPageGroup ribbonPageGroup_Resources_Galtarix;
        private RibbonPageGroup ribbonPageGroup_Resources_Theme;
        private GaltarixRibbonStatusBar galtarixRibbonStatusBar1;
        private BarButtonItem barButtonItem_Home_Scan_ScanOne;
        private BarButtonItem barButtonItem_Home_Scan_ScanAll;
        private BarButtonItem barButtonItem_Home_Scan_Stop;
        private BarButtonItem barButtonItem_Home_File_Import;
        private BarButtonItem barButtonItem_Home_File_SaveAll;
        private BarButtonItem barButtonItem_Home_File_Type;
        private BarButtonItem barButtonItem_Home_File_Compression;
        private BarButtonItem barButtonItem_Home_File_Multipage;
        private BarButtonItem barButtonItem_Home_ImageQuality_VRSProcessing;
        private BarButtonItem barButtonItem_Home_ImageQuality_VRSSettings;
        private BarButtonItem barButtonItem_Home_Scanner_Select;
        private BarButtonItem barButtonItem_ScanSettings_OutputColor_BW;
        private BarButtonItem barButtonItem_ScanSettings_OutputColor_Grayscale;
        private BarButtonItem barButtonItem_ScanSettings_OutputColor_Color;
        /// <summary>
        /// The DPI BarEditItem is in every state list, but its paired RepositoryItemComboBox is
        /// not, because repository items hold editor settings and are not BarItem objects.
        /// </summary>
        private BarEditItem barEditItem_ScanSettings_Resolution_DPI;
        private RepositoryItemComboBox repoItem_ScanSettings_Resolution_DPI;
        private BarButtonItem barButtonItem_ScanSettings_Feeder_ADF;
        private BarButtonItem barButtonItem_ScanSettings_Feeder_Flatbed;
        private BarButtonItem barButtonItem_ScanSettings_Sides_OneSide;
        private BarButtonItem barButtonItem_ScanSettings_Sides_BothSides;
        private BarButtonItem barButtonItem_ScanSettings_Paper_PageSetup;
        private BarButtonItem barButtonItem_ScanSettings_Paper_LongPaper;
        private BarButtonItem barButtonItem_ScanSettings_ImprintingAnnotation_Imprinter;
        /// <summary>
        /// A BarSubItem opens a submenu; the state lists enable or disable it as one item, not the
        /// counter editors it may show.
        /// </summary>
        private BarSubItem barSubItem_ScanSettings_ImprintingAnnotation_Counter;
        private BarButtonItem barButtonItem_ScanSettings_ImprintingAnnotation_Annotation;
        /// <summary>
        /// Typed as BarHighlightDropdownButton but stored in the state lists as a BarItem, so
        /// SetEnable only reads and writes its Enabled property.
        /// </summary>
        private BarHighlightDropdownButton barButtonItem_ScanSettings_BarCode_Types;
        private BarButtonItem barButtonItem_ScanSettings_PatchCode_Types;
        /// <summary>
        /// The help, about, learn-more and minimize-ribbon buttons appear in no state list, so
        /// these methods never enable or disable them when the scanner state changes.
        /// </summary>
        private BarButtonItem barButtonItem_Resources_Support_Help;
        private BarButtonItem barButtonItem_Resources_Support_About;
        private BarButtonItem barButtonItem_Resources_Galtarix_LearnMore;
        private BarButtonItem barButtonItem_PageHeader_MinimizeRibbon;
        private BarButtonItem barButtonItem_Home_File_Delete;
        private ApplicationMenu applicationMenu;
        private BarButtonItem barButtonItem_ApplicationMenu_PrintSetup;
        private BarButtonItem barButtonItem_ApplicationMenu_Print;
        private BarButtonItem barButtonItem_ApplicationMenu_AdminConsole;
        private BarButtonItem barButtonItem_ApplicationMenu_Exit;
        /// <summary>
        /// The four page-navigation buttons and the page window editor are in every state list;
        /// whenever SetEnable enables, it follows with UpdateStatusForPageNavigation.
        /// </summary>
        private BarButtonItem barButtonItem_Statusbar_FirstPage;
        private BarButtonItem barButtonItem_Statusbar_PreviousPage;
        private BarButtonItem barButtonItem_Statusbar_NextPage;
        private BarButtonItem barButtonItem_Statusbar_LastPage;
        private BarEditItem barEditItem_Statusbar_PageWindow;
        private RepositoryItemComboBox repoItem_Statusbar_PageWindow;
        /// <summary>
        /// The scanner name and status message static items are in no state list, so these methods
        /// leave them unchanged.
        /// </summary>
        private BarStaticItem barStaticItem_Statusbar_ScannerName;
        private BarStaticItem barStaticItem_Statusbar_StatusMessage;
        private GalleryDropDown galleryDropDown_Home_File_Type;
        private PopupMenu popupMenu_Home_File_Compression;
        /// <summary>
        /// Ten file type buttons in total; every state list includes all ten, so they are switched
        /// together with barButtonItem_Home_File_Type.
        /// </summary>
        private BarButtonItem barButtonItem_Home_File_Type_CCITTGroup4;
        private BarButtonItem barButtonItem_Home_File_Type_Uncompressed;
        private BarButtonItem barButtonItem_Home_File_Type_CCITTGroup3;
        private BarButtonItem barButtonItem_Home_File_Type_CCITTGroup3_2D;
        private BarButtonItem barButtonItem_Home_File_Type_TIFF2;
        private BarButtonItem barButtonItem_Home_File_Type_LZW;
        private BarButtonItem barButtonItem_Home_File_Type_JPEG;
        private BarButtonItem barButtonItem_Home_File_Type_JPEGTN2;
        private BarButtonItem barButtonItem_Home_File_Type_PackBytes;
        private BarButtonItem barButtonItem_Home_File_Type_DeflateInflate;
        private GalleryDropDown galleryDropDown_ScanSettings_Paper_PaperSetup;
        /// <summary>
        /// The imprinter prefix, offset, orientation, font size and counter editors appear in no
        /// state list; only the Imprinter button and the counter submenu above them are switched.
        /// </summary>
        private BarEditItem barEditItem_ScanSettings_ImprintingAnnotation_Imprinter_Prefix;
        private RepositoryItemTextEdit repoItem_ScanSettings_ImprintingAnnotation_Imprinter_Prefix;
        private PopupMenu popupMenu_ScanSettings_ImprintingAnnotation_Imprinter;
        private BarEditItem barEditItem_ScanSettings_ImprintingAnnotation_VerticalOffset;
        private RepositoryItemSpinEditEx repoItem_ScanSettings_ImprintingAnnotation_VerticalOffset;
        private BarEditItem barEditItem_ScanSettings_ImprintingAnnotation_LeftOffset;
        private RepositoryItemSpinEditEx repoItem_ScanSettings_ImprintingAnnotation_LeftOffset;
        private BarEditItem barEditItem_ScanSettings_ImprintingAnnotation_TextOrientation;
        private RepositoryItemImageComboBoxEx repoItem_ScanSettings_ImprintingAnnotation_TextOrientation;
        private BarEditItem barEditItem_ScanSettings_ImprintingAnnotation_FontSize;
        private RepositoryItemImageComboBoxEx repoItem_ScanSettings_ImprintingAnnotation_FontSize;
        private BarEditItem barEditItem_ScanSettings_ImprintingAnnotation_Counter_Start;
        private BarEditItem barEditItem_ScanSettings_ImprintingAnnotation_Counter_Step;
        private RepositoryItemSpinEditEx repoItem_ScanSettings_ImprintingAnnotation_Counter_Step;
        private BarEditItem barEditItem_ScanSettings_ImprintingAnnotation_Counter_Digits;
        private RepositoryItemSpinEditEx repoItem_ScanSettings_ImprintingAnnotation_Counter_Digits;
        /// <summary>
        /// None of the thirteen bar-code type buttons appears in a state list; only
        /// barButtonItem_ScanSettings_BarCode_Types is switched, so these keep whatever Enabled
        /// value they already have.
        /// </summary>
        private BarButtonItem barButtonItem_ScanSettings_BarCode_Types_Aztec;
        private BarButtonItem barButtonItem_ScanSettings_BarCode_Types_Codabar;
        private BarButtonItem barButtonItem_ScanSettings_BarCode_Types_Code39;
        private BarButtonItem barButtonItem_ScanSettings_BarCode_Types_Code93;
        private BarButtonItem barButtonItem_ScanSettings_BarCode_Types_Code128;
        private BarButtonItem barButtonItem_ScanSettings_BarCode_Types_DataMatrix;
        private BarButtonItem barButtonItem_ScanSettings_BarCode_Types_EAN;
        private BarButtonItem barButtonItem_ScanSettings_BarCode_Types_Interleaved2of5;
        private BarButtonItem barButtonItem_ScanSettings_BarCode_Types_PDF417;
        private BarButtonItem barButtonItem_ScanSettings_BarCode_Types_PostNet;
        private BarButtonItem barButtonItem_ScanSettings_BarCode_Types_QR;
        private BarButtonItem barButtonItem_ScanSettings_BarCode_Types_UPCA;
        private BarButtonItem barButtonItem_ScanSettings_BarCode_Types_UPCE;
        private PopupMenu popupMenu_ScanSettings_BarCode_Types;
        /// <summary>
        /// dockPanel_Performance, panelContainer1 and dockPanel_ImageInfo are all DockPanel
        /// objects, and the ControlContainer fields are the content areas that DevExpress dock
        /// panels place their child controls in.
        /// </summary>
        private DockManager dockManager_Performance_ImageInfo;
        private DockPanel dockPanel_Performance;
        private ControlContainer dockPanel1_Container;
        private DockPanel panelContainer1;
        private DockPanel dockPanel_ImageInfo;
        private ControlContainer controlContainer1;
        private BatchThumbnailViewerUI viewer_batchThumbnailViewerUI;
        private SmallImages smallImages;
        /// <summary>
        /// Generically named repository items beside the named repoItem_ ones; as editor settings
        /// rather than BarItem objects, none of them can appear in the state lists.
        /// </summary>
        private RepositoryItemComboBox repositoryItemComboBox1;
        private RepositoryItemComboBox repositoryItemComboBox2;
        private RepositoryItemTextEdit repositoryItemTextEdit1;
        private RepositoryItemSpinEdit repositoryItemSpinEdit1;
        private RepositoryItemSpinEdit repositoryItemSpinEdit2;
        private RepositoryItemImageComboBox repositoryItemImageComboBox1;
        private RepositoryItemImageComboBox repositoryItemImageComboBox2;
        private RepositoryItemTextEdit repositoryItemTextEdit3;
        private RepositoryItemSpinEdit repositoryItemSpinEdit3;
        private RepositoryItemSpinEdit repositoryItemSpinEdit4;
        private RepositoryItemComboBox repoItem_DPI;
        private RepositoryItemComboBox repoItem_StatusBar_Page;
        private PanelControl panelControl_makeSmallSpace;
        private PerformanceUI performanceUI1;
        private GaltarixVSFSSIV viewer_singleImageViewer;
        private DevExpress.Utils.ToolTipController toolTipController1;
        private ImageInformationUI imageInformationUI;
        /// <summary>
        /// The print-cancel button is in no state list, so entering the scanning or
        /// selecting-scanner state leaves it as it was.
        /// </summary>
        private BarButtonItem barButtonItem_Printing_Cancel;
        private RepositoryItemSpinEditEx repoItem_ScanSettings_ImprintingAnnotation_Counter_Start;
        /// <summary>
        /// The skin gallery is in every state list: it is usable with or without a scanner and
        /// disabled while a scanner is being selected or a scan runs.
        /// </summary>
        private SkinRibbonGalleryBarItem barSkinGallery_Resources_Theme;
        private DevExpress.Utils.ToolTipController m_balloonToolTipController;
        #endregion

        #region Actions
        /// <summary>
        /// Sets Enabled to isEnabled on each item whose value differs and returns those items in
        /// list order. A later call with the returned list and the opposite value then restores
        /// exactly what this call changed. Example: with A enabled and B disabled, SetEnable([A,
        /// B], false) disables A and returns [A]; SetEnable([A], true) re-enables A and leaves B
        /// disabled. An empty list returns an empty list; a null list or null element throws.
        /// </summary>
        private List<BarItem> SetEnable(List<BarItem> barItems, bool isEnabled)
        {
            // Collects only the items this call flips. A duplicate in barItems is recorded once,
            // because its second occurrence already matches the target value.
            var OldState = new List<BarItem>();

            foreach (var BarItem in barItems)
            {
                // Comparing first keeps untouched items out of the returned list, so a restore
                // cannot flip items that were already in the target state before this call.
                if (BarItem.Enabled != isEnabled)
                {
                    OldState.Add(BarItem);
                    BarItem.Enabled = isEnabled;
                }
            }

            // Runs even when nothing changed, for example with the empty list from
            // GetEnabledBarItemsDuringSelectingScanner.
            if (isEnabled == true)
            {
                // Called after the loop, so whatever it sets on the status-bar page items is
                // applied last and is not overwritten by this blanket enable.
                UpdateStatusForPageNavigation();
            }

            // The returned list is a new one on every call; changing it does not alter barItems.
            return OldState;
        }

        /// <summary>
        /// Retrieves the collection of bar items to disable for no scanner state.
        /// </summary>
        /// <returns></returns>
        private List<BarItem> GetDisabledBarItemsDuringNoScanner()
        {
            // No-scanner state, disable side: 21 items. These are the scan buttons including Stop,
            // the two VRS image-quality buttons, the Scan Settings ribbon buttons with the DPI
            // editor, and the admin console. Together with the 26 items of
            // GetEnabledBarItemsDuringNoScanner, they make up the 47 items the state lists manage.
            return new List<BarItem>(new BarItem[] {
                barButtonItem_Home_ImageQuality_VRSProcessing,
                barButtonItem_Home_ImageQuality_VRSSettings,
                barButtonItem_Home_Scan_ScanAll,
                barButtonItem_Home_Scan_ScanOne,
                barButtonItem_Home_Scan_Stop,
                barButtonItem_ScanSettings_OutputColor_BW,
                barButtonItem_ScanSettings_OutputColor_Grayscale,
                barButtonItem_ScanSettings_OutputColor_Color,
                barEditItem_ScanSettings_Resolution_DPI,
                barButtonItem_ScanSettings_Feeder_ADF,
                barButtonItem_ScanSettings_Feeder_Flatbed,
                barButtonItem_ScanSettings_Sides_OneSide,
                barButtonItem_ScanSettings_Sides_BothSides,
                barButtonItem_ScanSettings_Paper_PageSetup,
                barButtonItem_ScanSettings_Paper_LongPaper,
                barButtonItem_ScanSettings_ImprintingAnnotation_Imprinter,
                barSubItem_ScanSettings_ImprintingAnnotation_Counter,
                barButtonItem_ScanSettings_ImprintingAnnotation_Annotation,
                barButtonItem_ScanSettings_BarCode_Types,
                barButtonItem_ScanSettings_PatchCode_Types,
                barButtonItem_ApplicationMenu_AdminConsole,
            });
        }

        /// <summary>
        /// Retrieves the collection of bar items to enable for no scanner state.
        /// </summary>
        /// <returns></returns>
        private List<BarItem> GetEnabledBarItemsDuringNoScanner()
        {
            // No-scanner state, enable side: file actions with all ten file types, import, scanner
            // selection, print, print setup, exit, page navigation and theme remain usable without
            // a scanner.
            return new List<BarItem>(new BarItem[] {
                barButtonItem_Home_File_Delete,
                barButtonItem_Home_File_SaveAll,
                barButtonItem_Home_File_Compression,
                barButtonItem_Home_File_Multipage,
                barButtonItem_Home_File_Type,
                barButtonItem_Home_File_Type_CCITTGroup3,
                barButtonItem_Home_File_Type_CCITTGroup3_2D,
                barButtonItem_Home_File_Type_CCITTGroup4,
                barButtonItem_Home_File_Type_DeflateInflate,
                barButtonItem_Home_File_Type_JPEG,
                barButtonItem_Home_File_Type_JPEGTN2,
                barButtonItem_Home_File_Type_LZW,
                barButtonItem_Home_File_Type_PackBytes,
                barButtonItem_Home_File_Type_TIFF2,
                barButtonItem_Home_File_Type_Uncompressed,
                barButtonItem_Home_File_Import,
                barButtonItem_Home_Scanner_Select,
                barButtonItem_ApplicationMenu_Exit,
                barButtonItem_ApplicationMenu_PrintSetup,
                barButtonItem_ApplicationMenu_Print,
                barButtonItem_Statusbar_FirstPage,
                barButtonItem_Statusbar_LastPage,
                barButtonItem_Statusbar_NextPage,
                barButtonItem_Statusbar_PreviousPage,
                barEditItem_Statusbar_PageWindow,
                barSkinGallery_Resources_Theme
            });
        }

        /// <summary>
        /// Retrieves the collection of bar items to disable for scanner selected state.
        /// </summary>
        /// <returns></returns>
        private List<BarItem> GetDisabledBarItemsDuringScannerSelected()
        {
            // With a scanner selected, only Stop is disabled; the matching enable list holds the
            // other 46 items.
            return new List<BarItem>(new BarItem[] {
                barButtonItem_Home_Scan_Stop,
            });
        }

        /// <summary>
        /// Retrieves the collection of bar items to enable for scanner selected state.
        /// </summary>
        /// <returns></returns>
        private List<BarItem> GetEnabledBarItemsDuringScannerSelected()
        {
            // The same 46 items as the scanning disable list, that is, every managed item except
            // Stop. When adding a ribbon item, keep all eight lists in step, because SetEnable
            // only touches listed items and an unlisted item keeps whatever state it had before.
            return new List<BarItem>(new BarItem[] {
                barButtonItem_Home_File_Compression,
                barButtonItem_Home_File_Delete,
                barButtonItem_Home_File_Multipage,
                barButtonItem_Home_File_Import,
                barButtonItem_Home_File_SaveAll,
                barButtonItem_Home_File_Type,
                barButtonItem_Home_File_Type_CCITTGroup3,
                barButtonItem_Home_File_Type_CCITTGroup3_2D,
                barButtonItem_Home_File_Type_CCITTGroup4,
                barButtonItem_Home_File_Type_DeflateInflate,
                barButtonItem_Home_File_Type_JPEG,
                barButtonItem_Home_File_Type_JPEGTN2,
                barButtonItem_Home_File_Type_LZW,
                barButtonItem_Home_File_Type_PackBytes,
                barButtonItem_Home_File_Type_TIFF2,
                barButtonItem_Home_File_Type_Uncompressed,
                barButtonItem_Home_ImageQuality_VRSProcessing,
                barButtonItem_Home_ImageQuality_VRSSettings,
                barButtonItem_Home_Scan_ScanAll,
                barButtonItem_Home_Scan_ScanOne,
                barButtonItem_Home_Scanner_Select,
                barButtonItem_ScanSettings_OutputColor_BW,
                barButtonItem_ScanSettings_OutputColor_Grayscale,
                barButtonItem_ScanSettings_OutputColor_Color,
                barEditItem_ScanSettings_Resolution_DPI,
                barButtonItem_ScanSettings_Feeder_ADF,
                barButtonItem_ScanSettings_Feeder_Flatbed,
                barButtonItem_ScanSettings_Sides_OneSide,
                barButtonItem_ScanSettings_Sides_BothSides,
                barButtonItem_ScanSettings_Paper_PageSetup,
                barButtonItem_ScanSettings_Paper_LongPaper,
                barButtonItem_ScanSettings_ImprintingAnnotation_Imprinter,
                barSubItem_ScanSettings_ImprintingAnnotation_Counter,
                barButtonItem_ScanSettings_ImprintingAnnotation_Annotation,
                barButtonItem_ScanSettings_BarCode_Types,
                barButtonItem_ScanSettings_PatchCode_Types,
                barButtonItem_ApplicationMenu_AdminConsole,
                barButtonItem_ApplicationMenu_Exit,
                barButtonItem_ApplicationMenu_Print,
                barButtonItem_ApplicationMenu_PrintSetup,
                barSkinGallery_Resources_Theme,
                barButtonItem_Statusbar_FirstPage,
                barButtonItem_Statusbar_LastPage,
                barButtonItem_Statusbar_NextPage,
                barButtonItem_Statusbar_PreviousPage,
                barEditItem_Statusbar_PageWindow
            });
        }

        /// <summary>
        /// Retrieves the collection of bar items to disable for selecting scanner state.
        /// </summary>
        /// <returns></returns>
        private List<BarItem> GetDisabledBarItemsDuringSelectingScanner()
        {
            // While a scanner is being selected, all 47 managed items are disabled, Stop and Exit
            // included; the enable side is empty.
            return new List<BarItem>(new BarItem[] {
                barButtonItem_Home_File_Compression,
                barButtonItem_Home_File_Delete,
                barButtonItem_Home_File_Multipage,
                barButtonItem_Home_File_Import,
                barButtonItem_Home_File_SaveAll,
                barButtonItem_Home_File_Type,
                barButtonItem_Home_File_Type_CCITTGroup3,
                barButtonItem_Home_File_Type_CCITTGroup3_2D,
                barButtonItem_Home_File_Type_CCITTGroup4,
                barButtonItem_Home_File_Type_DeflateInflate,
                barButtonItem_Home_File_Type_JPEG,
                barButtonItem_Home_File_Type_JPEGTN2,
                barButtonItem_Home_File_Type_LZW,
                barButtonItem_Home_File_Type_PackBytes,
                barButtonItem_Home_File_Type_TIFF2,
                barButtonItem_Home_File_Type_Uncompressed,
                barButtonItem_Home_ImageQuality_VRSProcessing,
                barButtonItem_Home_ImageQuality_VRSSettings,
                barButtonItem_Home_Scan_ScanAll,
                barButtonItem_Home_Scan_ScanOne,
                barButtonItem_Home_Scan_Stop,
                barButtonItem_Home_Scanner_Select,
                barButtonItem_ScanSettings_OutputColor_BW,
                barButtonItem_ScanSettings_OutputColor_Grayscale,
                barButtonItem_ScanSettings_OutputColor_Color,
                barEditItem_ScanSettings_Resolution_DPI,
                barButtonItem_ScanSettings_Feeder_ADF,
                barButtonItem_ScanSettings_Feeder_Flatbed,
                barButtonItem_ScanSettings_Sides_OneSide,
                barButtonItem_ScanSettings_Sides_BothSides,
                barButtonItem_ScanSettings_Paper_PageSetup,
                barButtonItem_ScanSettings_Paper_LongPaper,
                barButtonItem_ScanSettings_ImprintingAnnotation_Imprinter,
                barSubItem_ScanSettings_ImprintingAnnotation_Counter,
                barButtonItem_ScanSettings_ImprintingAnnotation_Annotation,
                barButtonItem_ScanSettings_BarCode_Types,
                barButtonItem_ScanSettings_PatchCode_Types,
                barButtonItem_ApplicationMenu_AdminConsole,
                barButtonItem_ApplicationMenu_Exit,
                barButtonItem_ApplicationMenu_Print,
                barButtonItem_ApplicationMenu_PrintSetup,
                barSkinGallery_Resources_Theme,
                barButtonItem_Statusbar_FirstPage,
                barButtonItem_Statusbar_LastPage,
                barButtonItem_Statusbar_NextPage,
                barButtonItem_Statusbar_PreviousPage,
                barEditItem_Statusbar_PageWindow
            });
        }

        /// <summary>
        /// Retrieves the collection of bar items to enable for selecting scanner state.
        /// </summary>
        /// <returns></returns>
        private List<BarItem> GetEnabledBarItemsDuringSelectingScanner()
        {
            // Passing this empty list to SetEnable with true changes no item and returns an empty
            // list, but still runs UpdateStatusForPageNavigation.
            return new List<BarItem>(new BarItem[] {
            });
        }

        /// <summary>
        /// Retrieves the collection of bar items to disable for scanning state.
        /// </summary>
        /// <returns></returns>
        private List<BarItem> GetDisabledBarItemsDuringScanning()
        {
            // Scanning disables the same 46 items that GetEnabledBarItemsDuringScannerSelected
            // enables, including Exit, Print and page navigation, so Stop is the only managed item
            // left usable.
            return new List<BarItem>(new BarItem[] {
                barButtonItem_Home_File_Compression,
                barButtonItem_Home_File_Delete,
                barButtonItem_Home_File_Multipage,
                barButtonItem_Home_File_Import,
                barButtonItem_Home_File_SaveAll,
                barButtonItem_Home_File_Type,
                barButtonItem_Home_File_Type_CCITTGroup3,
                barButtonItem_Home_File_Type_CCITTGroup3_2D,
                barButtonItem_Home_File_Type_CCITTGroup4,
                barButtonItem_Home_File_Type_DeflateInflate,
                barButtonItem_Home_File_Type_JPEG,
                barButtonItem_Home_File_Type_JPEGTN2,
                barButtonItem_Home_File_Type_LZW,
                barButtonItem_Home_File_Type_PackBytes,
                barButtonItem_Home_File_Type_TIFF2,
                barButtonItem_Home_File_Type_Uncompressed,
                barButtonItem_Home_ImageQuality_VRSProcessing,
                barButtonItem_Home_ImageQuality_VRSSettings,
                barButtonItem_Home_Scan_ScanAll,
                barButtonItem_Home_Scan_ScanOne,
                barButtonItem_Home_Scanner_Select,
                barButtonItem_ScanSettings_OutputColor_BW,
                barButtonItem_ScanSettings_OutputColor_Grayscale,
                barButtonItem_ScanSettings_OutputColor_Color,
                barEditItem_ScanSettings_Resolution_DPI,
                barButtonItem_ScanSettings_Feeder_ADF,
                barButtonItem_ScanSettings_Feeder_Flatbed,
                barButtonItem_ScanSettings_Sides_OneSide,
                barButtonItem_ScanSettings_Sides_BothSides,
                barButtonItem_ScanSettings_Paper_PageSetup,
                barButtonItem_ScanSettings_Paper_LongPaper,
                barButtonItem_ScanSettings_ImprintingAnnotation_Imprinter,
                barSubItem_ScanSettings_ImprintingAnnotation_Counter,
                barButtonItem_ScanSettings_ImprintingAnnotation_Annotation,
                barButtonItem_ScanSettings_BarCode_Types,
                barButtonItem_ScanSettings_PatchCode_Types,
                barButtonItem_ApplicationMenu_AdminConsole,
                barButtonItem_ApplicationMenu_Exit,
                barButtonItem_ApplicationMenu_Print,
                barButtonItem_ApplicationMenu_PrintSetup,
                barSkinGallery_Resources_Theme,
                barButtonItem_Statusbar_FirstPage,
                barButtonItem_Statusbar_LastPage,
                barButtonItem_Statusbar_NextPage,
                barButtonItem_Statusbar_PreviousPage,
                barEditItem_Statusbar_PageWindow
            });
        }

        /// <summary>
        /// Retrieves the collection of bar items to enable for scanning state.
        /// </summary>
        /// <returns></returns>
        private List<BarItem> GetEnabledBarItemsDuringScanning()
        {
            // Stop is the single item enabled while scanning, the reverse of the scanner-selected
            // state, where it is the single item disabled.
            return new List<BarItem>(new BarItem[] {
                barButtonItem_Home_Scan_Stop,
            });
        }
        #endregion
    }
}
