/*
 * Maps scanner paper, font-size and text-orientation settings to ribbon images or image indices,
 * declares paired lists of bar items to disable and enable for each UI state, and builds and
 * initializes the main form. The constructor only creates the designer components and the balloon
 * tooltip controller. Initialize must be called afterwards: it resolves the shared resource and
 * settings singletons, loads settings, derives the dock-panel layout file path, runs the
 * Initialize helpers in a fixed sequence, refreshes the status bar and finally subscribes the
 * ribbon toolbar and editor events. All bar-item lists start empty when the form is constructed.
 */
using System;
using System.Windows.Forms;
using System.IO;
using System.Collections.Generic;
using WelraNia.VSC.Shared;
namespace WelraNia.UI.MainForm.Forms
{
    using WelraNia.UI.ScanManagerFS;
    using WelraNia.UI.Common.Utilities;

    /// <summary>
    /// Represents the main window of the VirtualScanConsoleApplication.
    /// </summary>
    public partial class MainForm : DevExpress.XtraBars.Ribbon.RibbonForm, IKeyboardActor
    {
        /// <summary>
        /// Picks an icon from two switches on size. The outer test selects the portrait set for
        /// Normal orientation, and any other orientation uses the landscape set. bLargeImage
        /// chooses the 32x32 variant when true and the 16x16 variant when false. For example, A4
        /// with Normal orientation and bLargeImage false yields a4_portrait_16x16, and the same
        /// size in any other orientation yields a4_landscape_16x16. Auto yields null, so callers
        /// must accept a missing image. A size not listed throws ArgumentOutOfRangeException, so a
        /// new PaperSize value needs a case in both switches.
        /// </summary>
        private System.Drawing.Image GetPaperImage(Paper paper, bool bLargeImage)
        {
            // Only Normal counts as portrait here; every other orientation value drops to the
            // landscape switch below.
            if (paper.Orientation == Galtarix.Eclipse.Toolkit.ScannerSetting.PaperOrientation.Normal) {
                switch (paper.Size) {
                    case Galtarix.Eclipse.Toolkit.ScannerSetting.PaperSize.Auto:
                        // Auto has no fixed dimensions to draw, so no image is returned and the
                        // caller receives null.
                        return null;
                    case Galtarix.Eclipse.Toolkit.ScannerSetting.PaperSize.A0:
                        return bLargeImage ? WelraNia.UI.Common.ImageResources.Paper.a0_portrait_32x32 : WelraNia.UI.Common.ImageResources.Paper.a0_portrait_16x16;
                    case Galtarix.Eclipse.Toolkit.ScannerSetting.PaperSize.A1:
                        return bLargeImage ? WelraNia.UI.Common.ImageResources.Paper.a1_portrait_32x32 : WelraNia.UI.Common.ImageResources.Paper.a1_portrait_16x16;
                    case Galtarix.Eclipse.Toolkit.ScannerSetting.PaperSize.A2:
                        return bLargeImage ? WelraNia.UI.Common.ImageResources.Paper.a2_portrait_32x32 : WelraNia.UI.Common.ImageResources.Paper.a2_portrait_16x16;
                    case Galtarix.Eclipse.Toolkit.ScannerSetting.PaperSize.A3:
                        return bLargeImage ? WelraNia.UI.Common.ImageResources.Paper.a3_portrait_32x32 : WelraNia.UI.Common.ImageResources.Paper.a3_portrait_16x16;
                    case Galtarix.Eclipse.Toolkit.ScannerSetting.PaperSize.A4:
                        return bLargeImage ? WelraNia.UI.Common.ImageResources.Paper.a4_portrait_32x32 : WelraNia.UI.Common.ImageResources.Paper.a4_portrait_16x16;
                    case Galtarix.Eclipse.Toolkit.ScannerSetting.PaperSize.A5:
                        return bLargeImage ? WelraNia.UI.Common.ImageResources.Paper.a5_portrait_32x32 : WelraNia.UI.Common.ImageResources.Paper.a5_portrait_16x16;
                    case Galtarix.Eclipse.Toolkit.ScannerSetting.PaperSize.A6:
                        return bLargeImage ? WelraNia.UI.Common.ImageResources.Paper.a6_portrait_32x32 : WelraNia.UI.Common.ImageResources.Paper.a6_portrait_16x16;
                    case Galtarix.Eclipse.Toolkit.ScannerSetting.PaperSize.B:
                        return bLargeImage ? WelraNia.UI.Common.ImageResources.Paper.b_portrait_32x32 : WelraNia.UI.Common.ImageResources.Paper.b_portrait_16x16;
                    case Galtarix.Eclipse.Toolkit.ScannerSetting.PaperSize.B0:
                        return bLargeImage ? WelraNia.UI.Common.ImageResources.Paper.b0_portrait_32x32 : WelraNia.UI.Common.ImageResources.Paper.b0_portrait_16x16;
                    case Galtarix.Eclipse.Toolkit.ScannerSetting.PaperSize.B1:
                        return bLargeImage ? WelraNia.UI.Common.ImageResources.Paper.b1_portrait_32x32 : WelraNia.UI.Common.ImageResources.Paper.b1_portrait_16x16;
                    case Galtarix.Eclipse.Toolkit.ScannerSetting.PaperSize.B2:
                        return bLargeImage ? WelraNia.UI.Common.ImageResources.Paper.b2_portrait_32x32 : WelraNia.UI.Common.ImageResources.Paper.b2_portrait_16x16;
                    case Galtarix.Eclipse.Toolkit.ScannerSetting.PaperSize.B3:
                        return bLargeImage ? WelraNia.UI.Common.ImageResources.Paper.b3_portrait_32x32 : WelraNia.UI.Common.ImageResources.Paper.b3_portrait_16x16;
                    case Galtarix.Eclipse.Toolkit.ScannerSetting.PaperSize.B4:
                        return bLargeImage ? WelraNia.UI.Common.ImageResources.Paper.b4_portrait_32x32 : WelraNia.UI.Common.ImageResources.Paper.b4_portrait_16x16;
                    case Galtarix.Eclipse.Toolkit.ScannerSetting.PaperSize.B5:
                        return bLargeImage ? WelraNia.UI.Common.ImageResources.Paper.b5_portrait_32x32 : WelraNia.UI.Common.ImageResources.Paper.b5_portrait_16x16;
                    case Galtarix.Eclipse.Toolkit.ScannerSetting.PaperSize.B6:
                        return bLargeImage ? WelraNia.UI.Common.ImageResources.Paper.b6_portrait_32x32 : WelraNia.UI.Common.ImageResources.Paper.b6_portrait_16x16;
                    case Galtarix.Eclipse.Toolkit.ScannerSetting.PaperSize.Legal:
                        return bLargeImage ? WelraNia.UI.Common.ImageResources.Paper.legal_portrait_32x32 : WelraNia.UI.Common.ImageResources.Paper.legal_portrait_16x16;
                    case Galtarix.Eclipse.Toolkit.ScannerSetting.PaperSize.Letter:
                        return bLargeImage ? WelraNia.UI.Common.ImageResources.Paper.letter_portrait_32x32 : WelraNia.UI.Common.ImageResources.Paper.letter_portrait_16x16;
                    case Galtarix.Eclipse.Toolkit.ScannerSetting.PaperSize.MinSize:
                        return bLargeImage ? WelraNia.UI.Common.ImageResources.Paper.min_portrait_32x32 : WelraNia.UI.Common.ImageResources.Paper.min_portrait_16x16;
                    case Galtarix.Eclipse.Toolkit.ScannerSetting.PaperSize.MaxSize:
                        return bLargeImage ? WelraNia.UI.Common.ImageResources.Paper.max_portrait_32x32 : WelraNia.UI.Common.ImageResources.Paper.max_portrait_16x16;
                    default:
                        // Reached for any PaperSize value without a case above; the exception
                        // carries no parameter name or message.
                        throw new ArgumentOutOfRangeException();
                }
            }
            // Only reached when orientation is not Normal. It lists the same sizes as the portrait
            // switch so that each size has a counterpart in both orientations.
            switch (paper.Size)
            {
                case Galtarix.Eclipse.Toolkit.ScannerSetting.PaperSize.Auto:
                    // As in the portrait branch, Auto returns null regardless of bLargeImage.
                    return null;
                case Galtarix.Eclipse.Toolkit.ScannerSetting.PaperSize.A0:
                    return bLargeImage ? WelraNia.UI.Common.ImageResources.Paper.a0_landscape_32x32 : WelraNia.UI.Common.ImageResources.Paper.a0_landscape_16x16;
                case Galtarix.Eclipse.Toolkit.ScannerSetting.PaperSize.A1:
                    return bLargeImage ? WelraNia.UI.Common.ImageResources.Paper.a1_landscape_32x32 : WelraNia.UI.Common.ImageResources.Paper.a1_landscape_16x16;
                case Galtarix.Eclipse.Toolkit.ScannerSetting.PaperSize.A2:
                    return bLargeImage ? WelraNia.UI.Common.ImageResources.Paper.a2_landscape_32x32 : WelraNia.UI.Common.ImageResources.Paper.a2_landscape_16x16;
                case Galtarix.Eclipse.Toolkit.ScannerSetting.PaperSize.A3:
                    return bLargeImage ? WelraNia.UI.Common.ImageResources.Paper.a3_landscape_32x32 : WelraNia.UI.Common.ImageResources.Paper.a3_landscape_16x16;
                case Galtarix.Eclipse.Toolkit.ScannerSetting.PaperSize.A4:
                    return bLargeImage ? WelraNia.UI.Common.ImageResources.Paper.a4_landscape_32x32 : WelraNia.UI.Common.ImageResources.Paper.a4_landscape_16x16;
                case Galtarix.Eclipse.Toolkit.ScannerSetting.PaperSize.A5:
                    return bLargeImage ? WelraNia.UI.Common.ImageResources.Paper.a5_landscape_32x32 : WelraNia.UI.Common.ImageResources.Paper.a5_landscape_16x16;
                case Galtarix.Eclipse.Toolkit.ScannerSetting.PaperSize.A6:
                    return bLargeImage ? WelraNia.UI.Common.ImageResources.Paper.a6_landscape_32x32 : WelraNia.UI.Common.ImageResources.Paper.a6_landscape_16x16;
                case Galtarix.Eclipse.Toolkit.ScannerSetting.PaperSize.B:
                    return bLargeImage ? WelraNia.UI.Common.ImageResources.Paper.b_landscape_32x32 : WelraNia.UI.Common.ImageResources.Paper.b_landscape_16x16;
                case Galtarix.Eclipse.Toolkit.ScannerSetting.PaperSize.B0:
                    return bLargeImage ? WelraNia.UI.Common.ImageResources.Paper.b0_landscape_32x32 : WelraNia.UI.Common.ImageResources.Paper.b0_landscape_16x16;
                case Galtarix.Eclipse.Toolkit.ScannerSetting.PaperSize.B1:
                    return bLargeImage ? WelraNia.UI.Common.ImageResources.Paper.b1_landscape_32x32 : WelraNia.UI.Common.ImageResources.Paper.b1_landscape_16x16;
                case Galtarix.Eclipse.Toolkit.ScannerSetting.PaperSize.B2:
                    return bLargeImage ? WelraNia.UI.Common.ImageResources.Paper.b2_landscape_32x32 : WelraNia.UI.Common.ImageResources.Paper.b2_landscape_16x16;
                case Galtarix.Eclipse.Toolkit.ScannerSetting.PaperSize.B3:
                    return bLargeImage ? WelraNia.UI.Common.ImageResources.Paper.b3_landscape_32x32 : WelraNia.UI.Common.ImageResources.Paper.b3_landscape_16x16;
                case Galtarix.Eclipse.Toolkit.ScannerSetting.PaperSize.B4:
                    return bLargeImage ? WelraNia.UI.Common.ImageResources.Paper.b4_landscape_32x32 : WelraNia.UI.Common.ImageResources.Paper.b4_landscape_16x16;
                case Galtarix.Eclipse.Toolkit.ScannerSetting.PaperSize.B5:
                    return bLargeImage ? WelraNia.UI.Common.ImageResources.Paper.b5_landscape_32x32 : WelraNia.UI.Common.ImageResources.Paper.b5_landscape_16x16;
                case Galtarix.Eclipse.Toolkit.ScannerSetting.PaperSize.B6:
                    return bLargeImage ? WelraNia.UI.Common.ImageResources.Paper.b6_landscape_32x32 : WelraNia.UI.Common.ImageResources.Paper.b6_landscape_16x16;
                case Galtarix.Eclipse.Toolkit.ScannerSetting.PaperSize.Legal:
                    return bLargeImage ? WelraNia.UI.Common.ImageResources.Paper.legal_landscape_32x32 : WelraNia.UI.Common.ImageResources.Paper.legal_landscape_16x16;
                case Galtarix.Eclipse.Toolkit.ScannerSetting.PaperSize.Letter:
                    return bLargeImage ? WelraNia.UI.Common.ImageResources.Paper.letter_landscape_32x32 : WelraNia.UI.Common.ImageResources.Paper.letter_landscape_16x16;
                case Galtarix.Eclipse.Toolkit.ScannerSetting.PaperSize.MinSize:
                    return bLargeImage ? WelraNia.UI.Common.ImageResources.Paper.min_landscape_32x32 : WelraNia.UI.Common.ImageResources.Paper.min_landscape_16x16;
                case Galtarix.Eclipse.Toolkit.ScannerSetting.PaperSize.MaxSize:
                    return bLargeImage ? WelraNia.UI.Common.ImageResources.Paper.max_landscape_32x32 : WelraNia.UI.Common.ImageResources.Paper.max_landscape_16x16;
                default:
                    // Unlisted sizes throw here too, so both switches must stay in step when sizes
                    // are added.
                    throw new ArgumentOutOfRangeException();
            }
        }

        /// <summary>
        /// Returns a fixed image index for the four handled font sizes, for example Font14 gives
        /// 182 and Font8 gives 180. Unlike GetPaperImage, it never throws.
        /// </summary>
        private int GetFontSizeImageIndex(Galtarix.Eclipse.Toolkit.ScannerSetting.FontSize fontSize)
        {
            switch (fontSize)
            {
                // 24
                case Galtarix.Eclipse.Toolkit.ScannerSetting.FontSize.Font24:
                    return 184;
                // 14
                case Galtarix.Eclipse.Toolkit.ScannerSetting.FontSize.Font14:
                    return 182;
                // 18
                case Galtarix.Eclipse.Toolkit.ScannerSetting.FontSize.Font18:
                    return 183;
                // 8
                case Galtarix.Eclipse.Toolkit.ScannerSetting.FontSize.Font8:
                    return 180;
            }
            // Any font size without a case falls through to 0 instead of raising an exception.
            return 0;
        }

        /// <summary>
        /// Maps each of the eight handled orientation values to its own index in the range 160 to
        /// 167, for example OrientationNormal gives 163 and Orientation90 gives 161.
        /// </summary>
        private int GetTextOrientationImageIndex(Galtarix.Eclipse.Toolkit.ScannerSetting.TextOrientationIA value)
        {
            switch (value)
            {
                // 270
                case Galtarix.Eclipse.Toolkit.ScannerSetting.TextOrientationIA.Orientation270:
                    return 167;
                // bottomright
                case Galtarix.Eclipse.Toolkit.ScannerSetting.TextOrientationIA.OrientationBottomAndRight:
                    return 164;
                // 180
                case Galtarix.Eclipse.Toolkit.ScannerSetting.TextOrientationIA.Orientation180:
                    return 166;
                // rightandtop
                case Galtarix.Eclipse.Toolkit.ScannerSetting.TextOrientationIA.OrientationRightAndTop:
                    return 165;
                // normal
                case Galtarix.Eclipse.Toolkit.ScannerSetting.TextOrientationIA.OrientationNormal:
                    return 163;
                // lefttop
                case Galtarix.Eclipse.Toolkit.ScannerSetting.TextOrientationIA.OrientationTopAndLeft:
                    return 162;
                // leftbottom
                case Galtarix.Eclipse.Toolkit.ScannerSetting.TextOrientationIA.OrientationLeftAndBottom:
                    return 160;
                // 90
                case Galtarix.Eclipse.Toolkit.ScannerSetting.TextOrientationIA.Orientation90:
                    return 161;
            }
            // Any other orientation value returns 0, mirroring GetFontSizeImageIndex.
            return 0;
        }

        /// <summary>
        /// Returns the number of digits of the value (e.g. With value=12 GetNumberOfDigit would return 2)
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        private static int GetNumberOfDigits(int value)
        {
            // Counts characters of the default int formatting, so the result includes a leading
            // sign: 12 gives 2, 0 gives 1 and -12 gives 3 when the culture's negative sign is one
            // character.
            string number = value.ToString();

            // Int32.MinValue formats to eleven characters with the sign, so the result never
            // exceeds that for a single-character negative sign.
            return number.Length;
        }

        /// <summary>
        /// Starts empty; nothing in this file adds to or reads it or its disabled counterpart
        /// below.
        /// </summary>
        private List<DevExpress.XtraBars.BarItem> m_actualEnabledBarItems = new List<DevExpress.XtraBars.BarItem>();
        private List<DevExpress.XtraBars.BarItem> m_actualDisabledBarItems = new List<DevExpress.XtraBars.BarItem>();

        /// <summary>
        /// A list containing BarItem objects to occupy during no scanner available.
        /// </summary>
        private List<DevExpress.XtraBars.BarItem> m_disabledBarItemsDuringNoScanner = new List<DevExpress.XtraBars.BarItem>();

        /// <summary>
        /// A list containing BarItem objects to release during no scanner available.
        /// </summary>
        private List<DevExpress.XtraBars.BarItem> m_enabledBarItemsDuringNoScanner = new List<DevExpress.XtraBars.BarItem>();

        /// <summary>
        /// A list containing BarItem objects to occupy during scanner selected.
        /// </summary>
        private List<DevExpress.XtraBars.BarItem> m_disabledBarItemsDuringScannerSelected = new List<DevExpress.XtraBars.BarItem>();

        /// <summary>
        /// A list containing BarItem objects to release during scanner selected.
        /// </summary>
        private List<DevExpress.XtraBars.BarItem> m_enabledBarItemsDuringScannerSelected = new List<DevExpress.XtraBars.BarItem>();

        /// <summary>
        /// A list containing BarItem objects to occupy during scanning.
        /// </summary>
        private List<DevExpress.XtraBars.BarItem> m_disabledBarItemsDuringScanning = new List<DevExpress.XtraBars.BarItem>();

        /// <summary>
        /// A list containing BarItem objects to release during scanning.
        /// </summary>
        private List<DevExpress.XtraBars.BarItem> m_enabledBarItemsDuringScanning = new List<DevExpress.XtraBars.BarItem>();

        /// <summary>
        /// A list containing BarItem objects to occupy during importing.
        /// </summary>
        private List<DevExpress.XtraBars.BarItem> m_disabledBarItemsDuringImporting = new List<DevExpress.XtraBars.BarItem>();

        /// <summary>
        /// A list containing BarItem objects to release during importing.
        /// </summary>
        private List<DevExpress.XtraBars.BarItem> m_enabledBarItemsDuringImporting = new List<DevExpress.XtraBars.BarItem>();

        /// <summary>
        /// A list containing BarItem objects to occupy during selecting scanner.
        /// </summary>
        private List<DevExpress.XtraBars.BarItem> m_disabledBarItemsDuringSelectingScanner = new List<DevExpress.XtraBars.BarItem>();

        /// <summary>
        /// A list containing BarItem objects to release during selecting scanner.
        /// </summary>
        private List<DevExpress.XtraBars.BarItem> m_enabledBarItemsDuringSelectingScanner = new List<DevExpress.XtraBars.BarItem>();

        /// <summary>
        /// A list containing BarItem objects to occupy during prepare printing.
        /// </summary>
        private List<DevExpress.XtraBars.BarItem> m_disabledBarItemsDuringPrintingPreparation = new List<DevExpress.XtraBars.BarItem>();

        /// <summary>
        /// A list containing BarItem objects to release during prepare printing.
        /// </summary>
        private List<DevExpress.XtraBars.BarItem> m_enabledBarItemsDuringPrintingPreparation = new List<DevExpress.XtraBars.BarItem>();

        /// <summary>
        /// The constructor.
        /// </summary>
        public MainForm()
        {
            // Must come first, because it creates the designer-generated controls that Initialize
            // later configures and subscribes to.
            InitializeComponent();
            // Created once per form instance here rather than in Initialize, so repeated
            // Initialize calls reuse the same controller.
            m_balloonToolTipController = CreateBalloonToolTipController();
        }

        /// <summary>
        /// Initialize the object.
        /// </summary>
        public void Initialize()
        {
            // The null-coalescing keeps a resource manager that was already set and only fetches
            // the shared instance when the field is still null.
            m_oOemResourceManager = m_oOemResourceManager ?? ScanConsoleResources.GetInstance();
            // Keeps the main window out of the taskbar.
            ShowInTaskbar = false;

            // Same pattern as the resource manager: an existing settings object is kept and only a
            // null field takes the shared instance.
            _applicationSettings = _applicationSettings ?? VscApplicationSettings.GetInstance();
            // Settings are loaded before ApplicationDataPath is read on the next step, so the
            // dock-panel path is derived from loaded values.
            _applicationSettings.LoadSettings();

            // Path.Combine joins the folder and file name with the platform separator, so an
            // application data folder of C:\Data yields C:\Data\DockPanel.xml.
            _xmlDockPanelFile = Path.Combine(_applicationSettings.ApplicationDataPath, "DockPanel.xml");

            LogManager.GetInstance().Log(this, "Initializing all managers", LogLevel.Verbose);
            // The form starts fully transparent; nothing in this method raises the opacity again.
            Opacity = 0;
            // Requires the resource manager to be set, which the first step of this method
            // guarantees.
            Icon = m_oOemResourceManager.WinFormIcon;

            // The Initialize helpers run in this sequence: shortcut keys, thumbnail control, image
            // info panel, managers and events, bar-item collections, tooltips, control state, then
            // skin.
            InitializeShortcutKeys();
            InitializeThumbnailControl();
            InitializeImageInfoPanel();
            InitializeManagersAndEvents();
            InitializeBarItemsCollections();
            InitializeTooltips();
            InitializeUIControlsState();
            InitializeUIControlsSkin();

            // Runs after all Initialize helpers, so the status bar reflects the state they have
            // set up.
            UpdateStatusBarControls();

            // These subscriptions use +=, so calling Initialize a second time on the same form
            // attaches each handler again and it will run twice per event.
            Ribbon.Toolbar.ItemLinks.CollectionChanged += this.ItemLinks_CollectionChanged;
            // EditValueChanging fires before a new value is committed, which lets the handlers
            // inspect the proposed counter start and digit values before they are accepted.
            repoItem_ScanSettings_ImprintingAnnotation_Counter_Start.EditValueChanging += repoItem_ScanSettings_ImprintingAnnotation_Counter_Start_EditValueChanging;
            repoItem_ScanSettings_ImprintingAnnotation_Counter_Digits.EditValueChanging += repoItem_ScanSettings_ImprintingAnnotation_Counter_Digits_EditValueChanging;

            // Key-up handlers are attached to the text-orientation and font-size editors only; the
            // other repository items in this block only get styling.
            repoItem_ScanSettings_ImprintingAnnotation_TextOrientation.KeyUp += repoItem_ScanSettings_ImprintingAnnotation_TextOrientation_KeyUp;
            repoItem_ScanSettings_ImprintingAnnotation_FontSize.KeyUp += repoItem_ScanSettings_ImprintingAnnotation_FontSize_KeyUp;
            // Sets the Standard highlight style on the text-orientation and font-size editors; the
            // DPI and page-window editors get the same style below.
            repoItem_ScanSettings_ImprintingAnnotation_TextOrientation.HighlightedItemStyle = DevExpress.XtraEditors.HighlightStyle.Standard;
            repoItem_ScanSettings_ImprintingAnnotation_FontSize.HighlightedItemStyle = DevExpress.XtraEditors.HighlightStyle.Standard;
            // Fixes the text-orientation drop-down popup at 130 pixels wide.
            repoItem_ScanSettings_ImprintingAnnotation_TextOrientation.PopupFormWidth = 130;
            repoItem_ScanSettings_Resolution_DPI.HighlightedItemStyle = DevExpress.XtraEditors.HighlightStyle.Standard;
            repoItem_Statusbar_PageWindow.HighlightedItemStyle = DevExpress.XtraEditors.HighlightStyle.Standard;
            // Unlike the counter editors, the page-window item reacts after a value is committed
            // rather than while it is changing.
            barEditItem_Statusbar_PageWindow.EditValueChanged += BarEditItem_Statusbar_PageWindow_EditValueChanged;
            // Logged only after every step above finished without throwing, so its presence marks
            // a complete Initialize run.
            LogManager.GetInstance().Log(this, "All managers initialized successfully", LogLevel.Verbose);
        }
    }
}
