/*
 * Acts as the command layer between a scan-and-view main form and its collaborators: the scan
 * manager, the document manager, the ribbon status bar, the print manager and an image viewer. One
 * current-state field, plus the state held before the last raised change, gates every Can* check.
 * The command methods move that state through OnApplicationStateChanged before handing work to a
 * collaborator. Completion events from the scan and print managers, and the closing call
 * SaveCompletedOrCancelled, move it back so commands unlock again. Most commands catch their
 * exceptions, log them, and show an error box on the main form rather than rethrowing.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Galtarix.Eclipse.Toolkit;
using Galtarix.Eclipse.Toolkit.Pages;
using Galtarix.Eclipse.Toolkit.ScannerSetting;
using Galtarix.Eclipse.Toolkit.Storage;
using WelraNia.FSC.Shared;
using WelraNia.UI.Common.Utilities;
using WelraNia.UI.ScanManagerFS;
using WelraNia.UI.InteractiveViewer;
using WelraNia.UI.Common.JobBaseManager;
using Galtarix.Vrs.Ocr;
using WelraNia.Common;
using WelraNia.Common.Exceptions;
using WelraNia.Common.UI;

namespace WelraNia.UI.CommandsManagerFS
{
    /// <summary>
    /// Attach subscribers to ApplicationStateChanged before any command runs.
    /// OnApplicationStateChanged updates the state fields only while the event has a handler, so
    /// without one the state stays at its starting value of Ready.
    /// </summary>
    public class Commands
    {
        /// <summary>
        /// The ApplicationStateChanged event arises once the applications have entered the next state.
        /// </summary>
        public event EventHandler<ApplicationStateChangedEventArgs> ApplicationStateChanged;

        /// <summary>
        /// The ThemeChanged event fires if the Form theme are changed.
        /// </summary>
        public event EventHandler<ThemeChangedEventArgs> ThemeChanged;

        /// <summary>
        /// The constructor subscribes to PrintCompleted on this manager and Exit unsubscribes.
        /// Print and PrintSetup both show their dialogs through it, with the main form as owner.
        /// </summary>
        private PrintManager m_printManager;
        /// <summary>
        /// Starts at Ready, so the Ready-to-Initial change in InitializeUIsState passes the
        /// equal-state check in OnApplicationStateChanged.
        /// </summary>
        private ApplicationState m_currentState = ApplicationState.Ready;
        /// <summary>
        /// Holds the state that was current just before the last change raised through
        /// OnApplicationStateChanged. Failure handlers and the print-completed handler return to
        /// it. Until the first raised change it holds the enum's default value.
        /// </summary>
        private ApplicationState m_previousState;

        // Save file properties
        private string m_SelectedFilePathForSaveFileDialog = string.Empty;
        private string m_SelectedFolderPathForSaveFileDialog = string.Empty;
        private ImageFileTypes m_SelectedFileTypesForSaveFileDialog;
        /// <summary>
        /// Built once in the constructor. Its filter entries run PDF, BMP, JPEG, TIFF, PNG in that
        /// order.
        /// </summary>
        private SaveFileDialog m_saveDocumentDialog = null;

        // Open file properties
        private string m_SelectedFilePathForOpenFileDialog = string.Empty;
        private string m_SelectedFolderPathForOpenFileDialog = string.Empty;
        private ImageFileTypes m_SelectedFileTypesForOpenFileDialog;
        /// <summary>
        /// Built once and reused for every Open. It allows several files to be chosen, and each one
        /// must exist.
        /// </summary>
        private OpenFileDialog m_openDocumentDialog = null;

        /// <summary>
        /// Owner window for every dialog and message box. SwitchTheme also reads its default
        /// colours and font from it.
        /// </summary>
        private Form m_mainForm = null;
        // The settings of the program's main form: the scan console's or the fast-scan app's.
        private BaseApplicationSettings m_applicationSettings = null;
        /// <summary>
        /// Stays null until the first ShowVIV. A non-null value tells ShowVIV to skip viewer setup
        /// and tells Exit to call Terminate on the viewer facade.
        /// </summary>
        private VrsImageManager m_vrsImageManager = null;

        /// <summary>
        /// Dependencies are stored before the Initialize* calls because InitializeScanManager
        /// subscribes to ScanMgr. A null scanManager or printManager fails here, since both are
        /// dereferenced at once.
        /// </summary>
        public Commands(VscScanManager scanManager, WelraNia.UI.DocumentManager.DocumentManager documentManager,
                            GaltarixRibbonStatusBar galtarixRibbonStatusBar, PerformancePanelManager performancePanelManager,
                            Form mainForm, PrintManager printManager, BaseApplicationSettings applicationSettings)
        {
            m_mainForm = mainForm;
            m_applicationSettings = applicationSettings;

            DocumentManager = documentManager;
            ScanMgr = scanManager;
            StatusBar = galtarixRibbonStatusBar;

            // Print
            m_printManager = printManager;
            // Paired with the removal in Exit. While this stays subscribed, the print manager
            // keeps a reference to this instance through the delegate.
            m_printManager.PrintCompleted += m_printManager_PrintCompleted;

            InitializeScanManager();
            InitializeSaveFileDialog();
            InitializeOpenFileDialog();
        }

        #region Properties

        private WelraNia.UI.ScanManagerFS.VscScanManager ScanMgr { get; set; }
        private WelraNia.Common.UI.GaltarixRibbonStatusBar StatusBar { get; set; }
        private WelraNia.UI.DocumentManager.DocumentManager DocumentManager { get; set; }

        #endregion

        #region Manage Commands states

        /// <summary>
        /// Initialize the UI with the "first run" state.
        /// </summary>
        public void InitializeUIsState()
        {
            // Raised with old state Ready, the field's starting value, so the change is not
            // skipped as a no-op. Afterwards, provided a handler is attached, the current state is
            // Initial and the previous state is Ready.
            OnApplicationStateChanged(new ApplicationStateChangedEventArgs(m_currentState, ApplicationState.Initial));
        }

        public bool CanScan()
        {
            // Returns true in every state, so ScanOne and ScanAll are gated only by the demo page
            // limit.
            return true;
        }

        public bool CanStopScan()
        {
            // Scanning and Opening are the two states in which StopScan acts. StopActionBeforeExit
            // tests the same pair.
            return m_currentState == ApplicationState.Scanning || m_currentState == ApplicationState.Opening;
        }

        public bool CanOpen()
        {
            // Ready and Initial are the idle states. ShowScannerSelection sets Initial when no
            // scanner name comes back.
            return m_currentState == ApplicationState.Ready || m_currentState == ApplicationState.Initial;
        }

        public bool CanSave()
        {
            // Both the idle-state test and the document's own check must pass. The state test runs
            // first, so DocumentManager is not consulted while busy.
            return (m_currentState == ApplicationState.Ready || m_currentState == ApplicationState.Initial) && DocumentManager.CanSave();
        }

        public bool CanDelete()
        {
            return (m_currentState == ApplicationState.Ready || m_currentState == ApplicationState.Initial) && DocumentManager.CanDelete();
        }

        public bool CanPrintSetup()
        {
            return m_currentState == ApplicationState.Ready || m_currentState == ApplicationState.Initial;
        }

        public bool CanPrint()
        {
            return (m_currentState == ApplicationState.Ready || m_currentState == ApplicationState.Initial) && DocumentManager.CanPrint();
        }

        public bool CanExitApplication()
        {
            // Only GettingScanner and Printing block exit. During Scanning, Opening or Saving exit
            // is allowed, and StopActionBeforeExit stops an active scan or import.
            return m_currentState != ApplicationState.GettingScanner && m_currentState != ApplicationState.Printing;
        }

        public bool CanShowVIV()
        {
            // Unlike the other view checks, Initial is excluded here: the viewer opens only from
            // Ready.
            return m_currentState == ApplicationState.Ready;
        }

        #region Canvas page controls commands
        public bool CanFirstPage()
        {
            // Each page navigation check pairs the idle-state test with the matching
            // DocumentManager predicate. The command methods below call these checks and do
            // nothing when they fail.
            return (m_currentState == ApplicationState.Ready || m_currentState == ApplicationState.Initial) && DocumentManager.CanFirstPage();
        }

        public bool CanPreviousPage()
        {
            return (m_currentState == ApplicationState.Ready || m_currentState == ApplicationState.Initial) && DocumentManager.CanPreviousPage();
        }

        public bool CanNextPage()
        {
            return (m_currentState == ApplicationState.Ready || m_currentState == ApplicationState.Initial) && DocumentManager.CanNextPage();
        }

        public bool CanLastPage()
        {
            return (m_currentState == ApplicationState.Ready || m_currentState == ApplicationState.Initial) && DocumentManager.CanLastPage();
        }

        public bool CanGotoPage()
        {
            return (m_currentState == ApplicationState.Ready || m_currentState == ApplicationState.Initial) && DocumentManager.CanGotoPage();
        }

        public bool CanMove()
        {
            return (m_currentState == ApplicationState.Ready || m_currentState == ApplicationState.Initial) && DocumentManager.CanMove();
        }

        public bool CanLassoSelection()
        {
            return (m_currentState == ApplicationState.Ready || m_currentState == ApplicationState.Initial) && DocumentManager.CanLassoSelection();
        }

        public bool CanZoomOnRectangle()
        {
            // The zoom, pan and fit checks need a current page, not a document predicate. With no
            // current page they return false even when idle.
            return (m_currentState == ApplicationState.Ready || m_currentState == ApplicationState.Initial) && DocumentManager.CurrentPage != null;
        }

        public bool CanPan()
        {
            return (m_currentState == ApplicationState.Ready || m_currentState == ApplicationState.Initial) && DocumentManager.CurrentPage != null;
        }

        public bool CanFitPage()
        {
            return (m_currentState == ApplicationState.Ready || m_currentState == ApplicationState.Initial) && DocumentManager.CurrentPage != null;
        }

        public bool CanVerticalFit()
        {
            return (m_currentState == ApplicationState.Ready || m_currentState == ApplicationState.Initial) && DocumentManager.CurrentPage != null;
        }

        public bool CanHorizontalFit()
        {
            return (m_currentState == ApplicationState.Ready || m_currentState == ApplicationState.Initial) && DocumentManager.CurrentPage != null;
        }

        public bool CanFullSize()
        {
            return (m_currentState == ApplicationState.Ready || m_currentState == ApplicationState.Initial) && DocumentManager.CurrentPage != null;
        }

        public bool CanSwitchTheme()
        {
            return m_currentState == ApplicationState.Ready || m_currentState == ApplicationState.Initial;
        }
        #endregion

        public bool CanShowBarcodesRectangles()
        {
            return m_currentState == ApplicationState.Ready || m_currentState == ApplicationState.Initial;
        }
        #endregion

        #region Events

        /// <summary>
        /// The event is raised, and both fields are updated, only when a handler is attached and
        /// the args carry different old and new states. The comparison uses e.OldState, not the
        /// field, so callers pass m_currentState as the old state. Example: current Ready with args
        /// (Ready, Scanning) sets previous to Ready and current to Scanning before handlers run, so
        /// a handler calling a Can* check already sees Scanning.
        /// </summary>
        protected virtual void OnApplicationStateChanged(ApplicationStateChangedEventArgs e)
        {
            if (ApplicationStateChanged != null && e.OldState != e.NewState)
            {
                m_previousState = m_currentState;
                m_currentState = e.NewState;
                ApplicationStateChanged(this, e);
            }
        }

        protected virtual void OnThemeChanged(ThemeChangedEventArgs e)
        {
            // Raised only when a handler is attached. Unlike the state event, it stores nothing in
            // this class.
            if (ThemeChanged != null)
            {
                ThemeChanged(this, e);
            }
        }
        #endregion

        #region Saving file dialog
        /// <summary>
        /// Initialize the save document dialog.
        /// </summary>
        private void InitializeSaveFileDialog()
        {
            m_saveDocumentDialog = new SaveFileDialog();
            // RestoreDirectory puts the process working directory back after the dialog closes.
            // OverwritePrompt asks before an existing file is replaced.
            m_saveDocumentDialog.RestoreDirectory = true;
            m_saveDocumentDialog.OverwritePrompt = true;
            // WinForms filters alternate descriptions and patterns separated by '|'. Each
            // GetSaveFileFilter call returns one such pair, so joining the pairs with '|' keeps
            // the alternation. FilterIndex stays at its default of 1, which selects the PDF entry
            // first.
            m_saveDocumentDialog.Filter = GetSaveFileFilter(OutputType.PDF) + "|" +
                                          GetSaveFileFilter(OutputType.Bmp) + "|" +
                                          GetSaveFileFilter(OutputType.JPEG) + "|" +
                                          GetSaveFileFilter(OutputType.Tiff) + "|" +
                                          GetSaveFileFilter(OutputType.PNG);
        }
        #endregion

        #region Opening file dialog
        /// <summary>
        /// Initialize the open/import document dialog.
        /// </summary>
        private void InitializeOpenFileDialog()
        {
            m_openDocumentDialog = new OpenFileDialog();
            // The title comes from the localized string table, like every description in the
            // filters.
            m_openDocumentDialog.Title = VrsStrings.GetInstance().Caption_Import_BrowseDialogTitle;

            #region Generates a filter with all of the image file types

            // Starts at None and ORs in every enum value, giving one combined value for the
            // all-types entry. GetOpenFileFilter matches that value against its switch like a
            // single type, so its description is empty unless it equals one of the listed cases.
            ImageFileTypes mediaFileTypes = ImageFileTypes.None;
            foreach (ImageFileTypes mediaFileType in Enum.GetValues(typeof(ImageFileTypes)))
            {
                mediaFileTypes |= mediaFileType;
            }

            #endregion

            string filter = string.Empty;

            // The combined entry comes first, and FilterIndex is one-based, so the value 1 below
            // selects it.
            m_openDocumentDialog.Filter = filter +
                                          GetOpenFileFilter(mediaFileTypes) + "|" +
                                          GetOpenFileFilter(ImageFileTypes.Tiff) + "|" +
                                          GetOpenFileFilter(ImageFileTypes.Pdf) + "|" +
                                          GetOpenFileFilter(ImageFileTypes.Jpeg) + "|" +
                                          GetOpenFileFilter(ImageFileTypes.Bmp) + "|" +
                                          GetOpenFileFilter(ImageFileTypes.Png);
            m_openDocumentDialog.FilterIndex = 1;
            // CheckPathExists and CheckFileExists make the dialog refuse missing paths itself.
            // Multiselect lets Open pass several names to ImportImages at once.
            m_openDocumentDialog.CheckPathExists = true;
            m_openDocumentDialog.CheckFileExists = true;
            m_openDocumentDialog.Multiselect = true;
        }
        #endregion

        public void Exit()
        {
            // A freshly built delegate still removes the earlier subscription, because delegate
            // equality compares target and method. After Exit the instance no longer reacts to
            // scan or print completion.
            ScanMgr.ScanCompleted -= new EventHandler(ScanMgr_ScanCompleted);
            ScanMgr.ScanPerformanceChanged -= new EventHandler<WelraNia.UI.ScanManagerFS.EventArguments.ScanPerformanceChangedEventArgs>(ScanMgr_ScanPerformanceChanged);
            m_printManager.PrintCompleted -= m_printManager_PrintCompleted;
            // The field is set only once ShowVIV has created the viewer manager, so Terminate runs
            // only after ShowVIV got that far.
            if (m_vrsImageManager != null)
            {
                VIVFacade.GetInstance().Terminate();
            }
        }

        #region Scanning

        /// <summary>
        /// Initialize the scan manager with required values.
        /// </summary>
        private void InitializeScanManager()
        {
            // Scan completion is what returns the state to Ready after ScanOne or ScanAll. These
            // subscriptions match the removals in Exit.
            ScanMgr.ScanCompleted += new EventHandler(ScanMgr_ScanCompleted);
            ScanMgr.ScanPerformanceChanged += new EventHandler<WelraNia.UI.ScanManagerFS.EventArguments.ScanPerformanceChangedEventArgs>(ScanMgr_ScanPerformanceChanged);
        }

        private void ScanMgr_ScanPerformanceChanged(object sender, WelraNia.UI.ScanManagerFS.EventArguments.ScanPerformanceChangedEventArgs e)
        {
            // Not in use
        }

        /// <summary>
        /// Maps a sides setting to a localized label. One side and both sides have labels; any
        /// other value gives an empty string.
        /// </summary>
        public static string SidesLabel(Sides sides)
        {
            switch (sides)
            {
                case Sides.Side_1:
                    return VrsStrings.GetInstance().Performance_Sides_One;
                case Sides.Side_2:
                    return VrsStrings.GetInstance().Performance_Sides_Both;
                default:
                    return string.Empty;
            }
        }

        public static string RotationLabel(Rotation rotation)
        {
            // The string table is fetched once and reused by every case below.
            VrsStrings vrsStrings = VrsStrings.GetInstance();

            switch (rotation)
            {
                case Rotation.Rotation_000:
                    return vrsStrings.Performance_SettingsValue_Rotate_000;
                case Rotation.Rotation_090:
                    return vrsStrings.Performance_SettingsValue_Rotate_090;
                case Rotation.Rotation_180:
                    return vrsStrings.Performance_SettingsValue_Rotate_180;
                case Rotation.Rotation_270:
                    return vrsStrings.Performance_SettingsValue_Rotate_270;
                // Rotation_None has its own label, separate from the zero-degree one. Values not
                // listed give an empty string.
                case Rotation.Rotation_None:
                    return vrsStrings.Performance_SettingsValue_None;
                default:
                    return string.Empty;
            }
        }

        private void ScanMgr_ScanCompleted(object sender, EventArgs e)
        {
            // Returns to Ready after every completed scan, whatever state it came from. If the
            // state is already Ready, nothing is raised.
            OnApplicationStateChanged(new ApplicationStateChangedEventArgs(m_currentState, ApplicationState.Ready));
        }

        /// <summary>
        /// Gets the current application state.
        /// </summary>
        public ApplicationState GetCurrentApplicationState()
        {
            return m_currentState;
        }

        /// <summary>
        /// Sets the current application state.
        /// </summary>
        /// <param name="newState">The state to be set.</param>
        /// <returns>The previous app state.</returns>
        public ApplicationState SetCurrentApplicationState(ApplicationState newState)
        {
            // Writes the field directly. No event is raised, and the previous state is neither
            // checked nor updated. The value returned is the state recorded before the last raised
            // change.
            m_currentState = newState;

            return m_previousState;
        }

        /// <summary>
        /// Triggers the scan a single page command.
        /// </summary>
        public void ScanOne()
        {
            try
            {
                if (CanScan())
                {
                    // The page limit is checked before the state changes. A refused scan therefore
                    // leaves the state untouched and only shows the limit message.
                    if (ExceedMaximumDemoPages())
                    {
                        throw new PageLimitExceededException(DocumentManager.OEMResourceManager.ApplicationName, WelraNia.UI.DocumentManager.DocumentManager.MaximumDemoPages);
                    }

                    // Moving to Scanning before the scan manager starts means every Can* check
                    // reports busy while it runs. ScanMgr_ScanCompleted later brings the state
                    // back to Ready.
                    OnApplicationStateChanged(new ApplicationStateChangedEventArgs(m_currentState, ApplicationState.Scanning));
                    ScanMgr.ScanOne();
                }
            }
            catch (PageLimitExceededException ex)
            {
                // Not logged: reaching the demo limit is only reported to the user.
                MsgBox.ShowError(m_mainForm, UtilityHelper.BuildMessageBasedOnRule(ex.Message));
            }
            catch (Exception ex)
            {
                LogManager.GetInstance().Log(this, ex, LogLevel.Error);
                // Rolls back only if this call got as far as entering Scanning, and returns to
                // m_previousState as set by that same transition. Example: Ready to Scanning
                // stores Ready, so a throw from ScanMgr.ScanOne returns the state to Ready and
                // stores Scanning as previous.
                if (m_currentState == ApplicationState.Scanning)
                {
                    OnApplicationStateChanged(new ApplicationStateChangedEventArgs(m_currentState, m_previousState));
                }
                MsgBox.ShowError(m_mainForm, UtilityHelper.BuildMessageBasedOnRule(ex.Message));
            }
        }

        /// <summary>
        /// Switch from slider to thumbnail and also be sure to update the thumbnail of the current page.
        /// </summary>
        public void SwitchToThumbnail()
        {
            // Refreshing before the view switch makes the thumbnail list show the current page's
            // latest image. With no current page, only the view switch happens.
            DocumentManager.CurrentPage?.RefreshThumbnail();

            StatusBar.ViewMode = ViewModeEnum.Thumbnails;
        }
        public void SwitchToSIV()
        {
            StatusBar.ViewMode = ViewModeEnum.Image;
        }

        public void UpdateZoomTrack(int zoomScale)
        {
            // The value is forwarded unchanged; no range check is made here.
            StatusBar.ZoomScaleValue = zoomScale;
        }

        public void UpdatePanState(bool enabled)
        {
            StatusBar.EnableControl(DorvolinRibbonStatusBarControlEnum.Pan, enabled);
        }

        public void UpdateBandingMode(eBandingMode bandingMode)
        {
            // Each banding mode maps to one status-bar zoom mode. Any other value throws
            // NotSupportedException, which this method does not catch.
            switch (bandingMode)
            {
                case eBandingMode.BandedSIV:
                    StatusBar.ZoomMode = ZoomModeEnum.Zooming;
                    break;
                case eBandingMode.WholeSIV:
                    StatusBar.ZoomMode = ZoomModeEnum.Viewing;
                    break;
                case eBandingMode.Adaptive:
                    StatusBar.ZoomMode = ZoomModeEnum.Navigation;
                    break;
                default:
                    throw new NotSupportedException();
            }
        }

        public void UpdateZoomMode(ZoomMode zoomMode)
        {
            // Starts at None, so ZoomRectangle and any value not listed clear the status bar's fit
            // mode.
            FitModeEnum fitMode = FitModeEnum.None;

            switch (zoomMode)
            {
                case WelraNia.Common.ZoomMode.FitPage:
                    fitMode = FitModeEnum.Fit_Page;
                    break;
                case WelraNia.Common.ZoomMode.FitWidth:
                    fitMode = FitModeEnum.Fit_Width;
                    break;
                case WelraNia.Common.ZoomMode.FitHeight:
                    fitMode = FitModeEnum.Fit_Height;
                    break;
                case WelraNia.Common.ZoomMode.ActualSize:
                    fitMode = FitModeEnum.Actual_Size;
                    break;
                case WelraNia.Common.ZoomMode.ZoomRectangle:
                    break;
            }

            StatusBar.FitMode = fitMode;
        }

        /// <summary>
        /// Triggers the scan all pages command.
        /// </summary>
        public void ScanAll()
        {
            try
            {
                if (CanScan())
                {
                    if (ExceedMaximumDemoPages())
                    {
                        throw new PageLimitExceededException(DocumentManager.OEMResourceManager.ApplicationName, WelraNia.UI.DocumentManager.DocumentManager.MaximumDemoPages);
                    }

                    OnApplicationStateChanged(new ApplicationStateChangedEventArgs(m_currentState, ApplicationState.Scanning));
                    // Same flow as ScanOne: limit check, then the Scanning state, then the scan
                    // call, with a rollback on failure. Only the scan manager call differs.
                    ScanMgr.ScanAll();
                }
            }
            catch (PageLimitExceededException ex)
            {
                MsgBox.ShowError(m_mainForm, UtilityHelper.BuildMessageBasedOnRule(ex.Message));
            }
            catch (Exception ex)
            {
                LogManager.GetInstance().Log(this, ex, LogLevel.Error);
                if (m_currentState == ApplicationState.Scanning)
                {
                    OnApplicationStateChanged(new ApplicationStateChangedEventArgs(m_currentState, m_previousState));
                }
                MsgBox.ShowError(m_mainForm, UtilityHelper.BuildMessageBasedOnRule(ex.Message));
            }
        }

        /// <summary>
        /// Stops scanning process.
        /// </summary>
        public void StopScan()
        {
            // Outside Scanning and Opening the call does nothing. The state is not changed here;
            // the return to Ready depends on the scan manager's completion event.
            if (CanStopScan())
            {
                ScanMgr.StopScan();
            }
        }
        #endregion

        #region Setting new scan values

        public void SetOutFileType(OutputType imageFileType, CompressionFormat compression)
        {
            // Writes straight to the settings object given to the constructor. Nothing is
            // persisted or raised here.
            m_applicationSettings.OutputFileType = imageFileType;
            m_applicationSettings.OutputFileCompression = compression;
        }
        #endregion

        #region Manage File Open
        /// <summary>
        /// Occurs when user wants to open a file.
        /// </summary>
        public void Open()
        {
            try
            {
                if (CanOpen())
                {
                    // Checked before the dialog opens, so a full document never shows the file
                    // picker.
                    if (ExceedMaximumDemoPages())
                    {
                        throw new PageLimitExceededException(DocumentManager.OEMResourceManager.ApplicationName, WelraNia.UI.DocumentManager.DocumentManager.MaximumDemoPages);
                    }

                    // The dialog reopens at the last chosen file, because the file path is stored
                    // after each confirmed Open.
                    m_openDocumentDialog.InitialDirectory = m_SelectedFolderPathForOpenFileDialog;
                    m_openDocumentDialog.FileName = m_SelectedFilePathForOpenFileDialog;
                    DialogResult answer = m_openDocumentDialog.ShowDialog(m_mainForm);
                    // On Cancel nothing changes and the state stays idle.
                    if (DialogResult.OK == answer)
                    {
                        // Opening is entered only after the user confirms. It is the state that
                        // CanStopScan and StopActionBeforeExit look for while the import runs.
                        OnApplicationStateChanged(new ApplicationStateChangedEventArgs(m_currentState, ApplicationState.Opening));

                        m_SelectedFilePathForOpenFileDialog = m_openDocumentDialog.FileName;
                        // FileNames carries every selected file in one call, whereas FileName
                        // holds only one of them.
                        DocumentManager.ImportImages(m_openDocumentDialog.FileNames);
                    }
                }
            }
            catch (PageLimitExceededException ex)
            {
                MsgBox.ShowError(m_mainForm, UtilityHelper.BuildMessageBasedOnRule(ex.Message));
            }
            catch (Exception ex)
            {
                LogManager.GetInstance().Log(this, ex, LogLevel.Error);
                // Rolls back only if the Opening transition above already happened, in the same
                // way as the scan commands.
                if (m_currentState == ApplicationState.Opening)
                {
                    OnApplicationStateChanged(new ApplicationStateChangedEventArgs(m_currentState, m_previousState));
                }
                MsgBox.ShowError(m_mainForm, UtilityHelper.BuildMessageBasedOnRule(ex.Message));
            }
        }

        private bool ExceedMaximumDemoPages()
        {
            // Uses >=, so the limit is reached once the document already holds the maximum.
            // Example: with a maximum of 20, 19 pages allow another scan or import and 20 pages
            // refuse it.
            return DocumentManager.PageCount >= WelraNia.UI.DocumentManager.DocumentManager.MaximumDemoPages;
        }
        #endregion

        #region File dialogs filters
        /// <summary>
        /// Defines the open dialog filter.
        /// </summary>
        /// <param name="imageFileTypes">Type of file extension. <see cref="ImageFileTypes"/></param>
        /// <returns>The file type to be used in the open dialog box.</returns>
        private string GetOpenFileFilter(ImageFileTypes imageFileTypes)
        {
            // The extension pattern comes from the folder scanner's helper as a ready-made
            // pattern. The description comes from the localized strings.
            string multimediaFiles = FolderScan.GetFileTypesExtensions(imageFileTypes);
            VrsStrings vrsStrings = VrsStrings.GetInstance();
            string description = string.Empty;
            switch (imageFileTypes)
            {
                case ImageFileTypes.Bmp:
                    description = vrsStrings.File_Type_BMP;
                    break;
                case ImageFileTypes.Jpeg:
                    description = vrsStrings.File_Type_JPG_JPEG;
                    break;
                case ImageFileTypes.Tiff:
                    description = vrsStrings.File_Type_TIF;
                    break;
                case ImageFileTypes.Pdf:
                    description = vrsStrings.File_Type_PDF;
                    break;
                case ImageFileTypes.Png:
                    description = vrsStrings.File_Type_PNG;
                    break;
                case ImageFileTypes.ImageFilesExpectingExplicitAppType:
                    description = vrsStrings.Import_Save_File_Type;
                    break;
            }

            // Returns one "description|pattern" pair. A value outside the switch keeps an empty
            // description and yields "|pattern".
            return (description + "|" + multimediaFiles);
        }

        /// <summary>
        /// Returns the save file extension type.
        /// </summary>
        /// <param name="imageFileTypes">The output type whose title and extension are used. <see cref="OutputType"/></param>
        /// <returns>The save file extension.</returns>
        private string GetSaveFileFilter(OutputType imageFileTypes)
        {
            // The helper returns a bare extension, and the "*." prefix is added in the return
            // below. Example: an extension of "pdf" gives a pair ending in "|*.pdf".
            string multimediaFiles = UtilityHelper.GetFileTypeExtension(imageFileTypes);
            VrsStrings vrsStrings = VrsStrings.GetInstance();
            string description = string.Empty;

            switch (imageFileTypes)
            {
                case OutputType.Bmp:
                    description = vrsStrings.File_Type_BMP;
                    break;
                case OutputType.JPEG:
                    description = vrsStrings.File_Type_JPG_JPEG;
                    break;
                case OutputType.Tiff:
                    description = vrsStrings.File_Type_TIF;
                    break;
                case OutputType.PDF:
                    description = vrsStrings.File_Type_PDF;
                    break;
                case OutputType.PNG:
                    description = vrsStrings.File_Type_PNG;
                    break;
                // MTF reuses the TIFF description.
                case OutputType.MTF:
                    description = vrsStrings.File_Type_TIF;
                    break;
            }

            return (description + "|*." + multimediaFiles);
        }
        #endregion

        #region Save document

        /// <summary>
        /// Saves all pages of the document to the configured output location.
        /// </summary>
        /// <param name="imageFileType">The output file type. <see cref="OutputType"/></param>
        /// <returns>True if the document was saved.</returns>
        public bool SaveAll(OutputType imageFileType, CompressionFormat compression, bool isMultipage, IOcrEngine engine, System.Threading.CancellationToken cancellationToken)
        {
            // Forwards to the OCR-aware Save with saveAll set to true.
            return Save(imageFileType, compression, isMultipage, saveAll: true, engine, cancellationToken);
        }

        public bool Save(OutputType imageFileType, CompressionFormat compression, bool isMultipage, bool saveAll, IOcrEngine engine, System.Threading.CancellationToken cancellationToken)
        {
            // Evaluated before the state moves to Saving, so the idle-state test is not defeated
            // by this call's own transition.
            var isSavingAvailable = CanSave();

            try
            {
                if (isSavingAvailable)
                {
                    // This overload has no finally block, so the state stays at Saving after it
                    // returns or fails. SaveCompletedOrCancelled brings it back to Ready.
                    OnApplicationStateChanged(new ApplicationStateChangedEventArgs(m_currentState, ApplicationState.Saving));
                    // The path is the output folder joined with the default name and the extension
                    // of the requested type. Example: a folder of C:\Out, a name of Scan and PDF
                    // give C:\Out\Scan.pdf.
                    m_SelectedFilePathForSaveFileDialog = System.IO.Path.Combine(FscApplicationSettings.GetInstance().OutputScannedImagePath,
                                                                                 $"{FscApplicationSettings.GetInstance().DefaultOutputScannedImageName}.{UtilityHelper.GetFileTypeExtension(imageFileType)}");
                    // A multipage MTF request is written as TIFF, while a single-page MTF request
                    // keeps its type. The file path above was already built from the requested
                    // type.
                    if (isMultipage && imageFileType == OutputType.MTF)
                    {
                        imageFileType = OutputType.Tiff;
                    }

                    // The document is written through DocumentManager.SaveAll, and its boolean
                    // result is returned as is. The OCR engine and the cancellation token go to it
                    // unchanged.
                    var result = DocumentManager.SaveAll(m_SelectedFilePathForSaveFileDialog, imageFileType, compression, isMultipage, engine, cancellationToken);

                    return result;
                }
                return false;
            }
            catch (FileCreationFailedException ex)
            {
                // File creation and file saving failures are shown without logging; any other
                // exception is logged first. Every failure path returns false.
                MsgBox.ShowError(m_mainForm, UtilityHelper.BuildMessageBasedOnRule(ex.Message));
                return false;
            }
            catch (FileSavingFailedException ex)
            {
                MsgBox.ShowError(m_mainForm, UtilityHelper.BuildMessageBasedOnRule(ex.Message));
                return false;
            }
            catch (Exception ex)
            {
                LogManager.GetInstance().Log(this, ex, LogLevel.Error);
                MsgBox.ShowError(m_mainForm, UtilityHelper.BuildMessageBasedOnRule(ex.Message));
                return false;
            }
        }

        public bool SaveAll(OutputType imageFileType, CompressionFormat compression, bool isMultipage)
        {
            // Routes to the four-argument Save with saveAll set to true.
            return Save(imageFileType, compression, isMultipage, true);
        }

        /// <summary>
        /// Saves the selected (or all) pages to the file that the scan console's save dialog chose.
        /// </summary>
        public bool Save(OutputType imageFileType, CompressionFormat compression, bool isMultipage, bool saveAll)
        {
            // result starts as CanSave and also serves as the flag in the finally block. When
            // saving was allowed, the state returns to Ready whether the save succeeded, returned
            // false or threw.
            bool result = CanSave();
            try
            {
                if (result)
                {
                    OnApplicationStateChanged(new ApplicationStateChangedEventArgs(m_currentState, ApplicationState.Saving));

                    // Unlike the OCR overload, the path comes from VscApplicationSettings and uses
                    // its output name as given, with no extension added here.
                    WelraNia.VSC.Shared.VscApplicationSettings appSettings = WelraNia.VSC.Shared.VscApplicationSettings.GetInstance();

                    if (isMultipage && imageFileType == OutputType.MTF)
                    {
                        imageFileType = OutputType.Tiff;
                    }

                    string strFilename = System.IO.Path.Combine(appSettings.OutputScannedImagePath, appSettings.OutputScannedImageName);
                    // saveAll chooses between DocumentManager.SaveAll and DocumentManager.Save.
                    // Which pages the latter writes is decided by the document manager.
                    if (saveAll)
                        return DocumentManager.SaveAll(strFilename, imageFileType, compression, isMultipage);
                    else
                        return DocumentManager.Save(strFilename, imageFileType, compression, isMultipage);
                }
                return false;
            }
            catch (FileCreationFailedException fcfe)
            {
                MsgBox.ShowError(m_mainForm, UtilityHelper.BuildMessageBasedOnRule(fcfe.Message));
                return false;
            }
            catch (FileSavingFailedException fsfe)
            {
                MsgBox.ShowError(m_mainForm, UtilityHelper.BuildMessageBasedOnRule(fsfe.Message));
                return false;
            }
            catch (Exception ex)
            {
                LogManager.GetInstance().Log(this, ex, LogLevel.Error);
                MsgBox.ShowError(m_mainForm, UtilityHelper.BuildMessageBasedOnRule(ex.Message));
                return false;
            }
            finally
            {
                if (result)
                {
                    // Example: Ready to Saving stores Ready as previous; this transition then sets
                    // the current state to Ready and the previous state to Saving.
                    OnApplicationStateChanged(new ApplicationStateChangedEventArgs(m_currentState, ApplicationState.Ready));
                }
            }
        }

        public void SaveCompletedOrCancelled()
        {
            // Ends the Saving state left by the OCR Save overload. If the state is already Ready,
            // nothing is raised.
            OnApplicationStateChanged(new ApplicationStateChangedEventArgs(m_currentState, ApplicationState.Ready));
        }

        /// <summary>
        /// Ask the user to save document only if there are 
        /// changes that aren't saved.
        /// </summary>
        /// <param name="answer">DialogResult output parameter that holds two values "Cancel" or "No".</param>
        /// <returns>Returns true to indecate the user clicked Cancel.</returns>
        public bool AskForSaveAll(ref DialogResult answer)
        {
            // answer is written only when there are unsaved pages. Otherwise the caller's value is
            // left as it was and false is returned.
            bool cancel = false;
            try
            {
                // Both counts must be positive, so an empty document never prompts.
                if (DocumentManager.PageCount > 0 && DocumentManager.UnsavedPages.Count > 0)
                {
                    answer = MsgBox.ShowMessage(m_mainForm,
                                            VrsStrings.GetInstance().Message_SaveDocumentBeforeClosed,
                                            MessageBoxIcon.Question, MessageBoxButtons.YesNoCancel,
                                            MessageBoxDefaultButton.Button1);

                    // Yes and No both return false; the caller reads answer to tell them apart.
                    cancel = (answer == DialogResult.Cancel);
                }
            }
            catch (Exception ex)
            {
                LogManager.GetInstance().Log(this, ex, LogLevel.Error);
                MsgBox.ShowError(m_mainForm, UtilityHelper.BuildMessageBasedOnRule(ex.Message));
                // An error counts as Cancel, so a failing check stops the close the caller was
                // about to perform.
                cancel = true;
            }

            return cancel;
        }
        #endregion

        #region delete pages
        /// <summary>
        /// Delete the selected pages. 
        /// </summary>
        public void Delete()
        {
            try
            {
                if (CanDelete())
                {
                    VrsStrings vrsStrings = VrsStrings.GetInstance();

                    // Exactly one selected page uses the single-image message. Any other count,
                    // zero included, uses the multiple-image message.
                    if (DocumentManager.GetSelectedPages().Count == 1)
                    {
                        if (DialogResult.No == MsgBox.ShowMessage(m_mainForm,
                                                vrsStrings.Message_DeleteOneImage,
                                                MessageBoxIcon.Question, MessageBoxButtons.YesNo,
                                                MessageBoxDefaultButton.Button1))
                        {
                            return;
                        }
                    }
                    else if (DialogResult.No == MsgBox.ShowMessage(m_mainForm,
                                    vrsStrings.Message_DeleteMultipleImages,
                                    MessageBoxIcon.Question, MessageBoxButtons.YesNo,
                                    MessageBoxDefaultButton.Button1))
                    {
                        return;
                    }
                    // The selection is read again here, after the confirmation box has closed.
                    DocumentManager.DeletePages(DocumentManager.GetSelectedPages());
                }
            }
            catch (Exception ex)
            {
                LogManager.GetInstance().Log(this, ex, LogLevel.Error);
                MsgBox.ShowError(m_mainForm, UtilityHelper.BuildMessageBasedOnRule(ex.Message));
            }
        }
        #endregion

        #region Printing
        /// <summary>
        /// Occurs when print setting is invoked.
        /// </summary>
        public void PrintSetup()
        {
            try
            {
                if (CanPrintSetup())
                {
                    // Page setup makes no state change, unlike Print.
                    m_printManager.ShowPageSettings(m_mainForm);
                }
            }
            catch (Exception ex)
            {
                LogManager.GetInstance().Log(this, ex, LogLevel.Error);
                MsgBox.ShowError(m_mainForm, UtilityHelper.BuildMessageBasedOnRule(ex.Message));
            }
        }

        /// <summary>
        /// Occurs when print is invoked.
        /// </summary>
        public void Print()
        {
            try
            {
                if (CanPrint())
                {
                    // Printing blocks exit and every idle-only command until the print manager
                    // raises PrintCompleted, whose handler restores the previous state.
                    OnApplicationStateChanged(new ApplicationStateChangedEventArgs(m_currentState, ApplicationState.Printing));
                    m_printManager.ShowPrint(m_mainForm);
                }
            }
            catch (Exception ex)
            {
                LogManager.GetInstance().Log(this, ex, LogLevel.Error);
                // Rolls back only if the Printing transition above already took place.
                if (m_currentState == ApplicationState.Printing)
                {
                    OnApplicationStateChanged(new ApplicationStateChangedEventArgs(m_currentState, m_previousState));
                }
                MsgBox.ShowError(m_mainForm, UtilityHelper.BuildMessageBasedOnRule(ex.Message));
            }
        }

        /// <summary>
        /// Restores the previous application state once printing has completed.
        /// </summary>
        private void m_printManager_PrintCompleted(object sender, EventArgs e)
        {
            // Returns to m_previousState rather than to Ready. Example: Ready to Printing stores
            // Ready, so completion returns to Ready. If another transition ran during printing,
            // the target is that transition's old state instead.
            OnApplicationStateChanged(new ApplicationStateChangedEventArgs(m_currentState, m_previousState));
        }
        #endregion

        #region Admin Console
        public void ShowAdminConsole()
        {
            try
            {
                // Builds the startup options from the two toolkit settings objects, the main form
                // as owner, and the theme name currently stored in the settings. No state change
                // is made.
                AppStartupOptions startupOptions = new AppStartupOptions(ToolkitManager.CondorSettings, ToolkitManager.TrapSettings,
                                                                         m_mainForm, m_applicationSettings.Theme);

                WelraNia.Administration.Console.VACInvoker.GetInstance().Run(startupOptions);
            }
            catch (Exception ex)
            {
                LogManager.GetInstance().Log(this, ex, LogLevel.Error);
                MsgBox.ShowError(m_mainForm, UtilityHelper.BuildMessageBasedOnRule(ex.Message));
            }
        }
        #endregion

        #region Manage Image Preview
        public void ShowVIV()
        {
            try
            {
                if (CanShowVIV())
                {
                    // The scan manager is told first. The viewer manager is built on the first
                    // call only.
                    ScanMgr.ShowVIV();
                    if (m_vrsImageManager == null)
                    {
                        // The viewer loads its shortcut keys into the shared table: the console's keys stay, the viewer's others join them.
                        ShortcutKeysManager skManager = ShortcutKeysManager.GetInstance();
                        // Snapshot of the shared key table taken before the viewer initializes and
                        // loads its own keys.
                        var consoleKeys = skManager.ShortcutKeyMappings;
                        m_vrsImageManager = new VrsImageManager();
                        // Subscribed once, together with the manager's creation. ImageUpdated
                        // carries the viewer's edits back into the document.
                        m_vrsImageManager.ImageUpdated += VrsImageManager_ImageUpdated;
                        VIVFacade.GetInstance().Initialize(m_vrsImageManager);
                        var viewerKeys = skManager.ShortcutKeyMappings;
                        // The console's table is put back, and then each viewer mapping is added
                        // unless its actor already maps those keys. Example: the console maps an
                        // actor to K1, and the viewer maps the same actor to K1 and K2; only K2 is
                        // assigned.
                        skManager.ShortcutKeyMappings = consoleKeys;
                        foreach (var actor in viewerKeys)
                        {
                            foreach (var mapping in actor.Value)
                            {
                                // A mapping is added when the actor is absent, or when it is
                                // present without these keys. An existing console mapping for the
                                // same keys is never replaced.
                                if (!skManager.ContainActor(actor.Key) || !skManager.GetMappingListOf(actor.Key).Contains(mapping.Keys))
                                {
                                    skManager.Assign(actor.Key, mapping.Keys, mapping.Action);
                                }
                            }
                        }
                    }
                    // Set on every show, so the viewer opens on the current page. With no current
                    // page it receives null.
                    m_vrsImageManager.TargetPage.Value = DocumentManager.CurrentPage == null ? null : DocumentManager.CurrentPage.Page;
                    VIVFacade.GetInstance().Show(m_mainForm);
                }
            }
            catch (Exception ex)
            {
                LogManager.GetInstance().Log(this, ex, LogLevel.Error);
                MsgBox.ShowError(m_mainForm, UtilityHelper.BuildMessageBasedOnRule(ex.Message));
            }
        }

        /// <summary>
        /// The viewer changed its page (the toolkit rewrote its output image and thumbnail files) or
        /// deleted it: the document deletes the page, or makes it the current page and shows it again
        /// (the view modes read the current page's thumbnail and image when they are switched to).
        /// </summary>
        private void VrsImageManager_ImageUpdated(object sender, EventArgs e)
        {
            // The viewer's page leads back to the document through its Tag. A page without a
            // PageBase tag, or one no longer in the document, is ignored.
            Page page = m_vrsImageManager.TargetPage.Value;
            PageBase pageBase = page == null ? null : page.Tag as PageBase;
            if (pageBase == null || !DocumentManager.Contains(pageBase))
            {
                return;
            }
            if (m_vrsImageManager.PageDeleted.Value)
            {
                // Deletion is by page number and skips the confirmation box used by the delete
                // commands.
                DocumentManager.DeletePages(new List<int> { pageBase.Number });
                return;
            }
            // The thumbnail is refreshed first. The current page is refreshed only when it is this
            // page, because SetCurrentPage below may leave the same page current.
            pageBase.RefreshThumbnail();
            if (DocumentManager.CurrentPage == pageBase)
            {
                DocumentManager.RefreshCurrentPage();
            }
            DocumentManager.SetCurrentPage(pageBase.Number);
            // Switching the view focuses the console's view: the viewer's focused control gets the focus back
            Control focused = Form.ActiveForm != null && Form.ActiveForm != m_mainForm ? Form.ActiveForm.ActiveControl : null;
            // Switching to the other mode and back makes the status bar reload the current page's
            // view. Example: from Image mode it goes to Thumbnails and then back to Image.
            ViewModeEnum viewMode = StatusBar.ViewMode;
            StatusBar.ViewMode = viewMode == ViewModeEnum.Image ? ViewModeEnum.Thumbnails : ViewModeEnum.Image;
            StatusBar.ViewMode = viewMode;
            // focused is null when the main form, or no form, was active; then no focus is
            // restored.
            focused?.Focus();
        }
        #endregion

        #region Manage Scanner
        /// <summary>
        /// Shows the scanners selection dialog since the control got from the 
        /// toolkit to provide a list of connected scanners.
        /// </summary>
        public void ShowScannerSelection()
        {
            try
            {
                // GettingScanner blocks exit while the selection dialog is open.
                OnApplicationStateChanged(new ApplicationStateChangedEventArgs(m_currentState, ApplicationState.GettingScanner));
                ScanMgr.SelectScanner();
                // A non-empty scanner name after selection leads to Ready. Otherwise the state is
                // Initial, in which scanning is still allowed but the viewer is not.
                if (String.Empty != ScanMgr.ScanSettings.ScannerName.Value)
                {
                    OnApplicationStateChanged(new ApplicationStateChangedEventArgs(m_currentState, ApplicationState.Ready));
                }
                else
                {
                    OnApplicationStateChanged(new ApplicationStateChangedEventArgs(m_currentState, ApplicationState.Initial));
                }
            }
            catch (Exception ex)
            {
                LogManager.GetInstance().Log(this, ex, LogLevel.Error);
                // Rolls back only if the GettingScanner transition above already happened.
                if (m_currentState == ApplicationState.GettingScanner)
                {
                    OnApplicationStateChanged(new ApplicationStateChangedEventArgs(m_currentState, m_previousState));
                }
                MsgBox.ShowError(m_mainForm, UtilityHelper.BuildMessageBasedOnRule(ex.Message));
            }
        }
        #endregion

        #region Help and Learn more
        public void ShowHelp()
        {
            try
            {
                // No state check or state change is made for help or the learn-more link.
                FscHelpManager.GetInstance().ShowHelp(FscHelpTopic.Default, m_mainForm);
            }
            catch (Exception ex)
            {
                LogManager.GetInstance().Log(this, ex, LogLevel.Error);
                MsgBox.ShowError(m_mainForm, UtilityHelper.BuildMessageBasedOnRule(ex.Message));
            }
        }

        public void ShowLearnMore()
        {
            try
            {
                UtilityHelper.ShowGaltarixUrl(GaltarixUrl.LearnMore);
            }
            catch (Exception ex)
            {
                LogManager.GetInstance().Log(this, ex, LogLevel.Error);
                MsgBox.ShowError(m_mainForm, UtilityHelper.BuildMessageBasedOnRule(ex.Message));
            }
        }
        #endregion

        #region Page commands

        /// <summary>
        /// Set the context to the first (first likely to be an absolute minimum, depending on the VIV implementation).
        /// </summary>
        public void GotoFirstPage()
        {
            try
            {
                // When the check fails the command does nothing and shows no message; the other
                // page commands behave the same way.
                if (CanFirstPage())
                {
                    DocumentManager.GoToFirstPage();
                }
            }
            catch (Exception ex)
            {
                LogManager.GetInstance().Log(this, ex, LogLevel.Error);
                MsgBox.ShowError(m_mainForm, UtilityHelper.BuildMessageBasedOnRule(ex.Message));
            }
        }

        /// <summary>
        /// Set the context to the previous Single Image if there is previous page.
        /// </summary>
        public void GotoPreviousPage()
        {
            try
            {
                if (CanPreviousPage())
                {
                    DocumentManager.GoToPrevPage();
                }
            }
            catch (Exception ex)
            {
                LogManager.GetInstance().Log(this, ex, LogLevel.Error);
                MsgBox.ShowError(m_mainForm, UtilityHelper.BuildMessageBasedOnRule(ex.Message));
            }
        }

        /// <summary>
        /// Set the context to the next Single Image if there is next page.
        /// </summary>
        public void GotoNextPage()
        {
            try
            {
                if (CanNextPage())
                {
                    DocumentManager.GoToNextPage();
                }
            }
            catch (Exception ex)
            {
                LogManager.GetInstance().Log(this, ex, LogLevel.Error);
                MsgBox.ShowError(m_mainForm, UtilityHelper.BuildMessageBasedOnRule(ex.Message));
            }
        }

        /// <summary>
        /// Set the context to the last (again, possibly an absolute maximum) Single Image.
        /// </summary>
        public void GotoLastPage()
        {
            try
            {
                if (CanLastPage())
                {
                    DocumentManager.GoToLastPage();
                }
            }
            catch (Exception ex)
            {
                LogManager.GetInstance().Log(this, ex, LogLevel.Error);
                MsgBox.ShowError(m_mainForm, UtilityHelper.BuildMessageBasedOnRule(ex.Message));
            }
        }

        /// <summary>
        /// Set the context to the specific page (first likely to be an absolute minimum, 
        /// depending on the VIV implementation).
        /// </summary>
        /// <param name="pageNumber">The page number to go to.</param>
        public void GotoPage(int pageNumber)
        {
            try
            {
                if (CanGotoPage())
                {
                    DocumentManager.GoToPage(pageNumber);
                }
            }
            catch (Exception ex)
            {
                LogManager.GetInstance().Log(this, ex, LogLevel.Error);
                MsgBox.ShowError(m_mainForm, UtilityHelper.BuildMessageBasedOnRule(ex.Message));
            }
        }

        /// <summary>
        /// Move pages to different location.
        /// </summary>
        public void MovePages(List<int> pages, int dropPosition)
        {
            try
            {
                if (CanMove())
                {
                    // Errors here are shown through ShowException with the exception itself, not
                    // through the rule-built message the other commands use.
                    DocumentManager.MovePages(pages, dropPosition);
                }
            }
            catch (Exception ex)
            {
                LogManager.GetInstance().Log(this, ex, LogLevel.Error);
                MsgBox.ShowException(m_mainForm, ex);
            }
        }

        /// <summary>
        /// Called when Lasso selection is invoked
        /// the selection changes, so the selected page is not the same as
        /// before. And the SIV need to be refreshed.
        /// </summary>
        /// <param name="pages">Pages number selected</param>
        public void UnselectPages(List<int> pages)
        {
            try
            {
                // Selection changes have no state check, so they run even while a scan or print is
                // in progress.
                DocumentManager.UnselectPages(pages);
            }
            catch (Exception ex)
            {
                LogManager.GetInstance().Log(this, ex, LogLevel.Error);
                MsgBox.ShowError(m_mainForm, UtilityHelper.BuildMessageBasedOnRule(ex.Message));
            }
        }
        public void SelectPages(List<int> pages)
        {
            try
            {
                DocumentManager.SelectPages(pages);
            }
            catch (Exception ex)
            {
                LogManager.GetInstance().Log(this, ex, LogLevel.Error);
                MsgBox.ShowError(m_mainForm, UtilityHelper.BuildMessageBasedOnRule(ex.Message));
            }
        }

        /// <summary>
        /// Delete specific pages. 
        /// </summary>
        /// <param name="pages">Collection of pages, each page represented by index of page, to delete.</param>
        public void DeletePages(List<int> pages)
        {
            try
            {
                if (CanDelete())
                {
                    VrsStrings vrsStrings = VrsStrings.GetInstance();
                    // The message is chosen from the given list, not from the document's
                    // selection; otherwise the flow is the same as Delete.
                    if (pages.Count == 1)
                    {
                        if (DialogResult.No == MsgBox.ShowMessage(m_mainForm,
                                                vrsStrings.Message_DeleteOneImage,
                                                MessageBoxIcon.Question, MessageBoxButtons.YesNo,
                                                MessageBoxDefaultButton.Button1))
                        {
                            return;
                        }
                    }
                    else if (DialogResult.No == MsgBox.ShowMessage(m_mainForm,
                                    vrsStrings.Message_DeleteMultipleImages,
                                    MessageBoxIcon.Question, MessageBoxButtons.YesNo,
                                    MessageBoxDefaultButton.Button1))
                    {
                        return;
                    }
                    DocumentManager.DeletePages(pages);
                }
            }
            catch (Exception ex)
            {
                LogManager.GetInstance().Log(this, ex, LogLevel.Error);
                MsgBox.ShowError(m_mainForm, UtilityHelper.BuildMessageBasedOnRule(ex.Message));
            }
        }

        /// <summary>
        /// Switch scaning page view 
        /// </summary>
        public void SetCurrentPage(int pageNumber)
        {
            try
            {
                // Gated by CanGotoPage, like GotoPage, but calls SetCurrentPage instead of
                // GoToPage.
                if (CanGotoPage())
                {
                    DocumentManager.SetCurrentPage(pageNumber);
                }
            }
            catch (Exception ex)
            {
                LogManager.GetInstance().Log(this, ex, LogLevel.Error);
                MsgBox.ShowError(m_mainForm, UtilityHelper.BuildMessageBasedOnRule(ex.Message));
            }
        }
        #endregion

        #region Switch themes


        /// <summary>
        /// Switches the skin theme in the whole application, including Ribbon Toolbar Skin and Status Bar Skin
        /// </summary>
        /// <param name="themeName">Theme name.</param>
        public void SwitchTheme(string themeName)
        {
            if (CanSwitchTheme())
            {
                // The theme name is stored in the settings before the event, so handlers and a
                // later ShowAdminConsole read the new name.
                m_applicationSettings.Theme = themeName;

                // The current form values are defaults passed by ref. GetSkinColors may replace
                // any of them, and any it leaves keep the form's values. The second colour
                // defaults to white and the border colour to the back colour.
                Color formColor1 = m_mainForm.BackColor;
                Color formColor2 = Color.White;
                Color formTextColor = m_mainForm.ForeColor;
                Font formFont = m_mainForm.Font;
                Color formBorderColor = m_mainForm.BackColor;

                SkinHelper.GetSkinColors(themeName, ref formColor1, ref formColor2,
                                         ref formTextColor, ref formFont, ref formBorderColor);

                OnThemeChanged(new ThemeChangedEventArgs(themeName, formColor1, formColor2,
                                                        formTextColor, formFont, formBorderColor));
            }
        }

        public void SetCompressionFormatType(CompressionFormat compression)
        {
            // Writes only the compression setting; the output type is left as it was.
            m_applicationSettings.OutputFileCompression = compression;
        }

        public void SetMutltiPageType(bool isMultipage)
        {
            // Stored in the settings; nothing here reads it back.
            m_applicationSettings.IsMultiPage = isMultipage;
        }

        #endregion

        public void StopActionBeforeExit()
        {
            // Same pair of states as CanStopScan. The return to Ready is left to the scan
            // manager's completion event.
            if (m_currentState == ApplicationState.Opening || m_currentState == ApplicationState.Scanning)
            {
                StopScan();
            }
        }
    }
}
