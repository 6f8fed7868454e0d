/*
 * Routes the main window's commands (scan, import, save, delete, print, page navigation, zoom,
 * theme and settings) to the scan, document and print managers, and keeps a small
 * application-state machine that decides which commands are allowed. Each command first checks its
 * Can... method, which tests m_currentState and sometimes asks DocumentManager. Long operations
 * move the state to SCANNING, IMPORT, SAVE, PRINT or SELECT_SCANNER through
 * OnApplicationStateChanged. Completion events or catch and finally blocks then move it back,
 * often to m_previousState. Failures are logged and shown in a message box and are not rethrown,
 * so callers see only the state change or a false result.
 */
using System;
using System.Collections.Generic;
using System.Drawing;


using System.IO;
using System.Windows.Forms;

using Galtarix.Eclipse.Toolkit;
using Galtarix.Eclipse.Toolkit.Pages;
using Galtarix.Eclipse.Toolkit.Storage;
using WelraNia.UI.ScanManagerFS;
using WelraNia.UI.ScanManagerFS.EventArguments;
using WelraNia.UI.DocumentManager;
using WelraNia.UI.Common.JobBaseManager;
using WelraNia.Common;
using WelraNia.Common.UI;
using WelraNia.JobBaseManager;
using WelraNia.Common.UI.Command;
using WelraNia.Common.Exceptions;
using Galtarix.Eclipse.Toolkit.ScannerSetting;
using WelraNia.UI.Common.Utilities;
using WelraNia.VSC.Shared;

namespace WelraNia.UI.CommandsManager
{
    /// <summary>
    /// Holds the state that gates commands and the two file dialogs, and subscribes to
    /// ScanCompleted, ScanPerformanceChanged and PrintCompleted in its constructor. State only
    /// changes through OnApplicationStateChanged, so handlers attached to ApplicationStateChanged
    /// see every transition.
    /// </summary>
    public class Commands
    {
        #region Private Member Attributes
        private PrintManager m_printManager = null;
        /// <summary>
        /// The state before the latest transition, one level deep. After PRODUCTION to IMPORT it
        /// holds PRODUCTION, so code that returns to m_previousState goes back to PRODUCTION. A
        /// second transition overwrites it, which is why each command returns before starting
        /// another.
        /// </summary>
        private ApplicationState m_previousState;
        /// <summary>
        /// Starts as EDITION. InitializeUIsState then moves it to PRODUCTION until a scanner is
        /// selected.
        /// </summary>
        private ApplicationState m_currentState = ApplicationState.EDITION;
        private string m_SelectedFilePathForSaveFileDialog;
        private string m_SelectedFolderPathForSaveFileDialog;
        private ImageFileTypes m_SelectedFileTypesForSaveFileDialog;

        /// <summary>
        /// Filled from the open dialog after the user presses OK, and put back into the dialog's
        /// FileName in Open so the last chosen file is preselected.
        /// </summary>
        private string m_SelectedFilePathForOpenFileDialog;
        private string m_SelectedFolderPathForOpenFileDialog;
        private ImageFileTypes m_SelectedFileTypesForOpenFileDialog;
        #endregion

        #region Method for determining the command enable / disable state

        /// <summary>
        /// Scanning is allowed only in EDITION, the state ShowScannerSelection enters when a
        /// scanner name is set. PRODUCTION, the state with no scanner, does not allow it.
        /// </summary>
        public bool CanScan()
        {
            return m_currentState == ApplicationState.EDITION;
        }
        /// <summary>
        /// Stopping applies to both scanning and import, because Open puts the application in
        /// IMPORT and ScanCompleted ends both states.
        /// </summary>
        public bool CanStopScan()
        {
            return m_currentState == ApplicationState.SCANNING
                || m_currentState == ApplicationState.IMPORT;
        }
        public bool CanOpen()
        {
            return m_currentState == ApplicationState.EDITION
                || m_currentState == ApplicationState.PRODUCTION;
        }
        /// <summary>
        /// Most document commands follow this pattern: the application must be idle in EDITION or
        /// PRODUCTION, and DocumentManager must also agree (for example, that there is something to
        /// save).
        /// </summary>
        public bool CanSave()
        {
            return (m_currentState == ApplicationState.EDITION
                || m_currentState == ApplicationState.PRODUCTION)
                && DocumentManager.CanSave();
        }
        public bool CanDelete()
        {
            return (m_currentState == ApplicationState.EDITION
                || m_currentState == ApplicationState.PRODUCTION)
                && DocumentManager.CanDelete();
        }
        public bool CanPrintSetup()
        {
            return m_currentState == ApplicationState.EDITION
                || m_currentState == ApplicationState.PRODUCTION;
        }
        public bool CanPrint()
        {
            return (m_currentState == ApplicationState.EDITION
                || m_currentState == ApplicationState.PRODUCTION)
                && DocumentManager.CanPrint();
        }
        /// <summary>
        /// Exit is blocked while a dialog-driven or background operation is running. SAVE is not in
        /// the list, so exit is still allowed during a save.
        /// </summary>
        public bool CanExitApplication()
        {
            return m_currentState != ApplicationState.SELECT_SCANNER
                && m_currentState != ApplicationState.PRINT
                && m_currentState != ApplicationState.SCANNING
                && m_currentState != ApplicationState.IMPORT;
        }
        public bool CanShowVIV()
        {
            return m_currentState == ApplicationState.EDITION;
        }
        public bool CanFirstPage()
        {
            return (m_currentState == ApplicationState.EDITION
                || m_currentState == ApplicationState.PRODUCTION)
                && DocumentManager.CanFirstPage();
        }
        public bool CanPreviousPage()
        {
            return (m_currentState == ApplicationState.EDITION
                || m_currentState == ApplicationState.PRODUCTION)
                && DocumentManager.CanPreviousPage();
        }
        public bool CanNextPage()
        {
            return (m_currentState == ApplicationState.EDITION
                || m_currentState == ApplicationState.PRODUCTION)
                && DocumentManager.CanNextPage();
        }
        public bool CanLastPage()
        {
            return (m_currentState == ApplicationState.EDITION
                || m_currentState == ApplicationState.PRODUCTION)
                && DocumentManager.CanLastPage();
        }
        public bool CanGotoPage()
        {
            return (m_currentState == ApplicationState.EDITION
                || m_currentState == ApplicationState.PRODUCTION)
                && DocumentManager.CanGotoPage();
        }
        public bool CanMove()
        {
            return (m_currentState == ApplicationState.EDITION
                || m_currentState == ApplicationState.PRODUCTION)
                && DocumentManager.CanMove();
        }
        public bool CanLassoSelection()
        {
            return (m_currentState == ApplicationState.EDITION
                || m_currentState == ApplicationState.PRODUCTION)
                && DocumentManager.CanLassoSelection();
        }
        /// <summary>
        /// View commands below need only an idle state and a current page, without asking
        /// DocumentManager for a specific check.
        /// </summary>
        public bool CanZoomOnRectangle()
        {
            return (m_currentState == ApplicationState.EDITION
                || m_currentState == ApplicationState.PRODUCTION)
                && DocumentManager.CurrentPage != null;
        }
        public bool CanPan()
        {
            return (m_currentState == ApplicationState.EDITION
                || m_currentState == ApplicationState.PRODUCTION)
                && DocumentManager.CurrentPage != null;
        }
        public bool CanFitPage()
        {
            return (m_currentState == ApplicationState.EDITION
                || m_currentState == ApplicationState.PRODUCTION)
                && DocumentManager.CurrentPage != null;
        }
        public bool CanVerticalFit()
        {
            return (m_currentState == ApplicationState.EDITION
                || m_currentState == ApplicationState.PRODUCTION)
                && DocumentManager.CurrentPage != null;
        }
        public bool CanHorizontalFit()
        {
            return (m_currentState == ApplicationState.EDITION
                || m_currentState == ApplicationState.PRODUCTION)
                && DocumentManager.CurrentPage != null;
        }
        public bool CanFullSize()
        {
            return (m_currentState == ApplicationState.EDITION
                || m_currentState == ApplicationState.PRODUCTION)
                && DocumentManager.CurrentPage != null;
        }

        public bool CanSwitchTheme()
        {
            return m_currentState == ApplicationState.EDITION
                || m_currentState == ApplicationState.PRODUCTION;
        }

        public bool CanShowBarcodesRectangles()
        {
            return m_currentState == ApplicationState.EDITION
                || m_currentState == ApplicationState.PRODUCTION;
        }
        #endregion

        #region UI Commands Properties
        private VscScanManager ScanMgr { get; set; }
        private PerformancePanelManager PerformancePanelManager { get; set; }
        private GaltarixRibbonStatusBar StatusBar { get; set; }
        private DocumentManager.DocumentManager DocumentManager { get; set; }
        private Form m_mainForm; 

        #endregion
        #region public delegate & event

        // Handler delegates.
        public event EventHandler<ApplicationStateChangedEventArgs> ApplicationStateChanged;
        public event EventHandler<ThemeChangedEventArgs> ThemeChanged;

        /// <summary>
        /// The state fields are only updated when at least one handler is attached to
        /// ApplicationStateChanged. With no subscriber, a transition is ignored and m_currentState
        /// keeps its old value. The previous state is taken from m_currentState, not from
        /// e.OldState.
        /// </summary>
        protected virtual void OnApplicationStateChanged(ApplicationStateChangedEventArgs e)
        {
            if (ApplicationStateChanged != null)
            {
                // A transition to the same state is dropped. It neither overwrites m_previousState
                // nor raises the event, so a repeated request cannot lose the state to return to.
                if (e.OldState != e.NewState)
                {
                    m_previousState = m_currentState;
                    m_currentState = e.NewState;
                    ApplicationStateChanged(this, e);
                }
            }
        }

        /// <summary>
        /// Raises ThemeChanged without touching the application state. SwitchTheme is its only
        /// caller here.
        /// </summary>
        protected virtual void OnThemeChanged(ThemeChangedEventArgs e)
        {
            if (ThemeChanged != null)
            {
                ThemeChanged(this, e);
            }
        }

        #endregion
        #region CTOR
        /// <summary>
        /// Assigns the managers before the Initialize calls, because InitializeScanManager
        /// subscribes to ScanMgr events. scanManager and printManager are dereferenced here, so
        /// they must not be null.
        /// </summary>
        public Commands(
            VscScanManager scanManager,
            DocumentManager.DocumentManager documentManager,
            GaltarixRibbonStatusBar galtarixRibbonStatusBar,
            PerformancePanelManager performancePanelManager,
            Form mainForm,
            PrintManager printManager)
        {

            m_mainForm = mainForm;

            DocumentManager = documentManager;
            PerformancePanelManager = performancePanelManager;
            ScanMgr = scanManager;

            StatusBar = galtarixRibbonStatusBar;

            m_printManager = printManager;

            // Print is asynchronous from this class's view. The PRINT state entered in Print is
            // left only when PrintCompleted fires.
            m_printManager.PrintCompleted += new EventHandler(m_printManager_PrintCompleted);

            InitializeScanManager();
            InitializeSaveFileDialog();
            InitializeOpenFileDialog();
        }

        /// <summary>
        /// Requests PRODUCTION from the starting EDITION state. Because of the subscriber check in
        /// OnApplicationStateChanged, call it after ApplicationStateChanged handlers are attached,
        /// or the state stays EDITION.
        /// </summary>
        public void InitializeUIsState()
        {
            OnApplicationStateChanged(new ApplicationStateChangedEventArgs(m_currentState,
                                                        ApplicationState.PRODUCTION));
        }

        #endregion
        #region Save File Dialog
        private System.Windows.Forms.SaveFileDialog m_saveDocumentDialog;
        /// <summary>
        /// RestoreDirectory makes the dialog put the process's current directory back after it
        /// closes. OverwritePrompt is off, so the dialog itself does not ask before replacing an
        /// existing file.
        /// </summary>
        private void InitializeSaveFileDialog()
        {
            m_saveDocumentDialog = new System.Windows.Forms.SaveFileDialog();
            m_saveDocumentDialog.RestoreDirectory = true;
            m_saveDocumentDialog.OverwritePrompt = false;
        }
        #endregion

        #region Open File Dialog

        private System.Windows.Forms.OpenFileDialog m_openDocumentDialog;

        /// <summary>
        /// Builds the import dialog once. It sets the localized title, a filter list that starts
        /// with all supported image types together, then one entry per type, and enables
        /// multi-select with path and file existence checks.
        /// </summary>
        private void InitializeOpenFileDialog()
        {
            m_openDocumentDialog = new System.Windows.Forms.OpenFileDialog();
            m_openDocumentDialog.Title = VrsStrings.GetInstance().Caption_Import_BrowseDialogTitle;
            ImageFileTypes wholeImageFilTypesFilter = 0;

            // ORs every ImageFileTypes value into one flag set. GetOpenFileFilter recognises the
            // combination only when it equals exactly TIF|JPG|BMP|PDF|PNG, so adding a member to
            // the enum would leave the first entry without a label.
            foreach (ImageFileTypes imageFileType in Enum.GetValues(typeof(ImageFileTypes)))
            {
                wholeImageFilTypesFilter = wholeImageFilTypesFilter | imageFileType;
            }

            // WinForms filters are label|pattern pairs joined by "|". This builds six pairs in
            // this order: all images, TIF, PDF, JPG, BMP, PNG.
            string openFileDlgFilter =
                string.Empty +
                // Import dialog does not support import of a file which has not an extension.Therefore the "All Files (*.*)|*.*" filter will be not shown.
                 GetOpenFileFilter(wholeImageFilTypesFilter)
                + "|" + GetOpenFileFilter(ImageFileTypes.TIF)
                + "|" + GetOpenFileFilter(ImageFileTypes.PDF)
                + "|" + GetOpenFileFilter(ImageFileTypes.JPG)
                + "|" + GetOpenFileFilter(ImageFileTypes.BMP)
                  + "|" + GetOpenFileFilter(ImageFileTypes.PNG);

            m_openDocumentDialog.Filter = openFileDlgFilter;
            // FilterIndex is one-based, so 1 preselects the combined all-images entry.
            m_openDocumentDialog.FilterIndex = 1;

            m_openDocumentDialog.CheckPathExists = true;
            m_openDocumentDialog.CheckFileExists = true;
            m_openDocumentDialog.Multiselect = true;
        }

        #endregion

        #region ScanManager
        /// <summary>
        /// Detaches the two ScanMgr handlers attached in InitializeScanManager. Removing a new
        /// delegate with the same target and method removes the one that was added.
        /// </summary>
        public void Exit()
        {
            ScanMgr.ScanCompleted -= new EventHandler(ScanMgr_ScanCompleted);
            ScanMgr.ScanPerformanceChanged -= new EventHandler<ScanPerformanceChangedEventArgs>(ScanMgr_ScanPerformanceChanged);
        }
        private void InitializeScanManager()
        {
            // Bind the handler to the events of the ScanManager class
            ScanMgr.ScanCompleted += new EventHandler(ScanMgr_ScanCompleted);
            ScanMgr.ScanPerformanceChanged += new EventHandler<ScanPerformanceChangedEventArgs>(ScanMgr_ScanPerformanceChanged);
        }

        void ScanMgr_ScanPerformanceChanged(object sender, WelraNia.UI.ScanManagerFS.EventArguments.ScanPerformanceChangedEventArgs e)
        {
        }

        /// <summary>
        /// Maps a Sides value to its localized label. Values other than Single and Dual give an
        /// empty string.
        /// </summary>
        public static string SidesLabel(Sides sides)
        {
            switch (sides)
            {
                case Sides.Single:
                    return VrsStrings.GetInstance().Performance_Sides_One;
                case Sides.Dual:
                    return VrsStrings.GetInstance().Performance_Sides_Both;
                default:
                    return string.Empty;
            }
        }

        /// <summary>
        /// Maps a rotation to its localized settings label. Auto is shown with the
        /// Performance_SettingsValue_None text, and unlisted values give an empty string.
        /// </summary>
        public static string RotationLabel(Rotation rotation)
        {
            VrsStrings strings = VrsStrings.GetInstance();
            switch (rotation)
            {
                case Rotation.Rotation_0:
                    return strings.Performance_SettingsValue_Rotate_000;
                case Rotation.Rotation_90:
                    return strings.Performance_SettingsValue_Rotate_090;
                case Rotation.Rotation_180:
                    return strings.Performance_SettingsValue_Rotate_180;
                case Rotation.Rotation_270:
                    return strings.Performance_SettingsValue_Rotate_270;
                case Rotation.Auto:
                    return strings.Performance_SettingsValue_None;
                default:
                    return string.Empty;
            }
        }

        /// <summary>
        /// Ends both scanning and import. SCANNING always returns to EDITION, the only state where
        /// scanning can start. IMPORT returns to m_previousState, so an import begun in PRODUCTION
        /// goes back to PRODUCTION. In any other state the event is ignored.
        /// </summary>
        private void ScanMgr_ScanCompleted(object sender, EventArgs e)
        {
            if (m_currentState == ApplicationState.SCANNING)
                OnApplicationStateChanged(new ApplicationStateChangedEventArgs(m_currentState
                                                          , ApplicationState.EDITION));
            else if (m_currentState == ApplicationState.IMPORT)
                OnApplicationStateChanged(new ApplicationStateChangedEventArgs(m_currentState
                                                          , m_previousState));

        }

        /// <summary>
        /// Get the current Application State
        /// </summary>
        /// <returns></returns>
        public ApplicationState GetCurrentApplicationState()
        {
            return m_currentState;
        }

        /// <summary>
        ///  Scan the current selected document to finish 
        ///  the job on the scanner
        /// </summary>
        public void ScanOne()
        {
            // The page-limit check runs before the state changes to SCANNING, so the
            // PageLimitExceededException handler has no state to undo. The state is set before
            // ScanMgr.ScanOne so the UI is already locked if the scan raises events.
            try
            {
                if (CanScan())
                {
                    // With MaximumDemoPages at 50, a document of 50 pages is refused, because
                    // ExceedMaximumDemoPages uses >=.
                    if (ExceedMaximumDemoPages())
                    {
                        throw new PageLimitExceededException(DocumentManager.OEMResourceManager.ApplicationName, DocumentManager.MaximumDemoPages);
                    }

                    OnApplicationStateChanged(new ApplicationStateChangedEventArgs(m_currentState
                                                                , ApplicationState.SCANNING));

                    ScanMgr.ScanOne();
                }
            }
            catch (PageLimitExceededException please)
            {
                MsgBox.ShowError(m_mainForm, UtilityHelper.BuildMessageBasedOnRule(please.Message));
            }
            catch (Exception ex)
            {
                WelraNia.UI.Common.Utilities.LogManager.GetInstance().Log(this, ex, LogLevel.Error);
                // Rolls back only if the failure came after entering SCANNING. For example,
                // EDITION then SCANNING sets m_previousState to EDITION, and this transition
                // returns to it.
                if (m_currentState == ApplicationState.SCANNING)
                    OnApplicationStateChanged(new ApplicationStateChangedEventArgs(m_currentState
                                                                , m_previousState));
                MsgBox.ShowError(m_mainForm, UtilityHelper.BuildMessageBasedOnRule(ex.Message));
            }
        }
        #endregion

        #region Main Form UI
        public void SwitchToThumbnail()
        {
            StatusBar.ViewMode = ViewModeEnum.Thumbnail;
        }

        public void SwitchToSIV()
        {
            StatusBar.ViewMode = ViewModeEnum.SIV;
        }

        public void UpdateZoomTrack(int zoomScale)
        {

            StatusBar.ZoomScaleValue = zoomScale;
        }

        public void UpdatePanState(bool enabled)
        {
            StatusBar.EnableControl(DorvolinRibbonStatusBarControlEnum.PanningBtn, enabled);
        }
        /// <summary>
        /// Converts the document view's banding mode to the status bar zoom mode. Unknown disables
        /// the control, and any other value throws NotSupportedException, which this method does
        /// not catch.
        /// </summary>
        public void UpdateBandingMode(eBandingMode bandingMode)
        {
            switch (bandingMode)
            {
                case eBandingMode.NotBanding:
                    StatusBar.ZoomMode =  ZoomModeEnum.Normal;
                    break;
                case eBandingMode.Banding:
                    StatusBar.ZoomMode =  ZoomModeEnum.Banding;
                    break;
                case eBandingMode.Unknown:
                    StatusBar.ZoomMode = ZoomModeEnum.Disabled;
                    break;
                default:
                    throw new NotSupportedException();
            }
        } 
        
        /// <summary>
        /// Converts the view's zoom mode into the status bar fit mode. FIT_IN shows as Clear, and
        /// TWO_TO_ONE or any unlisted mode leaves the default UnKnown.
        /// </summary>
        public void UpdateZoomMode(ZoomMode zoomMode)
        {
            FitModeEnum fitMode = FitModeEnum.UnKnown;

            switch (zoomMode)
            {
                case ZoomMode.FIT_IN:
                    fitMode = FitModeEnum.Clear;
                    break;
                case ZoomMode.FIT_FULL:
                    fitMode = FitModeEnum.Full;
                    break;
                case ZoomMode.FIT_HORZ:
                    fitMode = FitModeEnum.Width;
                    break;
                case ZoomMode.FIT_VERT:
                    fitMode = FitModeEnum.Height;
                    break;
                case ZoomMode.TWO_TO_ONE:
                    break;
            }
            StatusBar.FitMode = fitMode;
        }

        #endregion

        #region Other Commands in the UI
        /// <summary>
        /// Same flow as ScanOne: the page-limit check, then SCANNING, then ScanMgr.ScanAll. The
        /// state is rolled back on failure, and ScanMgr_ScanCompleted ends it normally.
        /// </summary>
        public void ScanAll()
        {
            try
            {
                if (CanScan())
                {
                    if (ExceedMaximumDemoPages())
                    {
                        throw new PageLimitExceededException(DocumentManager.OEMResourceManager.ApplicationName, DocumentManager.MaximumDemoPages);
                    }

                    OnApplicationStateChanged(new ApplicationStateChangedEventArgs(m_currentState
                                                                    , ApplicationState.SCANNING));

                    ScanMgr.ScanAll();
                }
            }
            catch (PageLimitExceededException please)
            {
                MsgBox.ShowError(m_mainForm, UtilityHelper.BuildMessageBasedOnRule(please.Message));
            }
            catch (Exception ex)
            {
                WelraNia.UI.Common.Utilities.LogManager.GetInstance().Log(this, ex, LogLevel.Error);
                if (m_currentState == ApplicationState.SCANNING)
                    OnApplicationStateChanged(new ApplicationStateChangedEventArgs(m_currentState
                                                                , m_previousState));
                MsgBox.ShowError(m_mainForm, UtilityHelper.BuildMessageBasedOnRule(ex.Message));
            }
        }

        /// <summary>
        /// Only requests the stop. The state is not changed here and is left to the ScanCompleted
        /// handler.
        /// </summary>
        public void StopScan()
        {
            if (CanStopScan())
            {
                ScanMgr.StopScan(); 
            }
        }

        /// <summary>
        /// Import flow: the page-limit check, then the dialog, and only on OK the IMPORT state and
        /// the import of every selected file. Cancelling the dialog leaves the state untouched. On
        /// success IMPORT is left through ScanMgr_ScanCompleted, which returns to the previous
        /// state.
        /// </summary>
        public void Open()
        {
            try
            {
                if (CanOpen())
                {
                    if (ExceedMaximumDemoPages())
                    {
                        throw new PageLimitExceededException(DocumentManager.OEMResourceManager.ApplicationName, DocumentManager.MaximumDemoPages);
                    }

                    // Prefills the dialog with the last folder and file kept in the fields, so the
                    // user starts where they left off.
                    m_openDocumentDialog.InitialDirectory = m_SelectedFolderPathForOpenFileDialog;
                    m_openDocumentDialog.FileName = m_SelectedFilePathForOpenFileDialog;

                    DialogResult dr = m_openDocumentDialog.ShowDialog(m_mainForm);

                    if (DialogResult.OK == dr)
                    {
                        // Entered only after the user confirms, so the catch below must roll back
                        // only when the state really is IMPORT.
                        OnApplicationStateChanged(new ApplicationStateChangedEventArgs(m_currentState
                                                        , ApplicationState.IMPORT));

                        // FileName holds the first selected file, while FileNames holds every
                        // selection passed to ImportImages.
                        m_SelectedFilePathForOpenFileDialog = m_openDocumentDialog.FileName;
                        DocumentManager.ImportImages(m_openDocumentDialog.FileNames);
                    }
                }
            }
            catch (PageLimitExceededException please)
            {
                MsgBox.ShowError(m_mainForm, UtilityHelper.BuildMessageBasedOnRule(please.Message));
            }
            catch (Exception ex)
            {
                WelraNia.UI.Common.Utilities.LogManager.GetInstance().Log(this, ex, LogLevel.Error);
                if (m_currentState == ApplicationState.IMPORT)
                    OnApplicationStateChanged(new ApplicationStateChangedEventArgs(m_currentState
                                                                , m_previousState));
                MsgBox.ShowError(m_mainForm, UtilityHelper.BuildMessageBasedOnRule(ex.Message));
            }
        }

        /// <summary>
        /// True once the document already holds MaximumDemoPages pages or more. It is checked
        /// before adding pages by scan or import, not during them, so one operation can still go
        /// past the limit.
        /// </summary>
        private bool ExceedMaximumDemoPages()
        {
            return DocumentManager.PageCount >= DocumentManager.MaximumDemoPages;
        }

        /// <summary>
        /// Returns one "label|pattern" filter pair. The pattern comes from
        /// FolderScan.GetFileTypesExtensions unchanged, and only single types or the exact
        /// five-type combination get a label. Other flag combinations get an empty label.
        /// </summary>
        private string GetOpenFileFilter(ImageFileTypes imageFileTypes)
        {
            string filterExtenstion = FolderScan.GetFileTypesExtensions(imageFileTypes);

            VrsStrings strings = VrsStrings.GetInstance();
            string fileType = string.Empty;
            switch (imageFileTypes)
            {
                case ImageFileTypes.BMP:
                    fileType = strings.File_Type_BMP; 
                    break;
                case ImageFileTypes.JPG:
                    fileType = strings.File_Type_JPG_JPEG;
                    break;
                case ImageFileTypes.TIF:
                    fileType = strings.File_Type_TIF;
                    break;
                case ImageFileTypes.PDF:
                    fileType = strings.File_Type_PDF;
                    break;
                case ImageFileTypes.PNG:
                    fileType = strings.File_Type_PNG;
                    break;
                // The combined flag from InitializeOpenFileDialog, labelled with the general
                // import file type text.
                case (ImageFileTypes.TIF | ImageFileTypes.JPG | ImageFileTypes.BMP | ImageFileTypes.PDF | ImageFileTypes.PNG):
                    fileType = strings.Import_Save_File_Type;
                    break;
            }
            return fileType + "|" + filterExtenstion;
        }

        /// <summary>
        /// Like GetOpenFileFilter but for output types. It builds the pattern itself as "*." plus
        /// the extension from UtilityHelper, so an extension of tif gives "|*.tif". TIFF and
        /// TIFF_UNCOMP share one label.
        /// </summary>
        private string GetSaveFileFilter(OutputType imageFileTypes)
        {
            string filterExtenstion = UtilityHelper.GetFileTypeExtension(imageFileTypes);

            VrsStrings strings = VrsStrings.GetInstance();
            string fileType = string.Empty;
            switch (imageFileTypes)
            {
                case OutputType.BMP:
                    fileType = strings.File_Type_BMP;
                    break;
                case OutputType.JPEG:
                    fileType = strings.File_Type_JPG_JPEG;
                    break;
                case OutputType.TIFF:
                case OutputType.TIFF_UNCOMP:
                    fileType = strings.File_Type_TIF;
                    break;
                case OutputType.PDF:
                    fileType = strings.File_Type_PDF;
                    break;
                case OutputType.PNG:
                    fileType = strings.File_Type_PNG;
                    break;
            }
            return fileType + "|*." + filterExtenstion;
        }

        /// <summary>
        /// Same as Save with saveAll set, so DocumentManager.SaveAll is used instead of Save.
        /// </summary>
        public bool SaveAll(Galtarix.Eclipse.Toolkit.Storage.OutputType imageFileType, Galtarix.Eclipse.Toolkit.Storage.CompressionFormat compression, bool isMultipage)
        {
            return Save(imageFileType, compression, isMultipage, true);
        }

        /// <summary>
        /// Saving the image 
        /// </summary>
        public bool Save(Galtarix.Eclipse.Toolkit.Storage.OutputType imageFileType, Galtarix.Eclipse.Toolkit.Storage.CompressionFormat compression, bool isMultipage, bool saveAll)
        {
            // Captured before the try so the finally block restores the state only when this call
            // really entered SAVE.
            bool result = CanSave();
            try
            {
                if (result)
                {
                    OnApplicationStateChanged(new ApplicationStateChangedEventArgs(m_currentState
                                                                , ApplicationState.SAVE));

                    VscApplicationSettings appSettings = VscApplicationSettings.GetInstance();

                    // Multi-page output with uncompressed TIFF is saved as regular TIFF. The
                    // change is local to this call and the caller's settings are not modified.
                    if (isMultipage && imageFileType == OutputType.TIFF_UNCOMP)
                    {
                        imageFileType = OutputType.TIFF;
                    }

                    // The target path always comes from the application settings folder and name;
                    // no save dialog is shown here. The return inside the try still runs the
                    // finally block, so the state is restored after both save branches.
                    string strFilename = Path.Combine(appSettings.OutputScannedImagePath, appSettings.OutputScannedImageName);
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
                WelraNia.UI.Common.Utilities.LogManager.GetInstance().Log(this, ex, LogLevel.Error);
                MsgBox.ShowError(m_mainForm, UtilityHelper.BuildMessageBasedOnRule(ex.Message));
                return false;
            }
            finally
            {
                // Returns to the state before SAVE. For example, EDITION then SAVE stores EDITION
                // in m_previousState, and this moves back to EDITION. It also runs after a caught
                // exception, so no catch block restores the state itself.
                if (result)
                {

                    OnApplicationStateChanged(new ApplicationStateChangedEventArgs(m_currentState
                                                                , m_previousState));
                }
            }
        }

        /// <summary>
        /// Asks whether to save only when the document has pages and some of them are unsaved.
        /// answer is written only when the question is shown; otherwise the caller's value is left
        /// as is.
        /// </summary>
        public bool AskForSaveAll(ref DialogResult answer)
        {
            bool result = false;
            try
            {
                if (DocumentManager.PageCount > 0
                    && DocumentManager.UnsavedPages.Count > 0)
                {
                    answer = MsgBox.ShowMessage(m_mainForm
                        , VrsStrings.GetInstance().Message_SaveDocumentBeforeClosed
                        , MessageBoxIcon.Question, MessageBoxButtons.YesNoCancel, MessageBoxDefaultButton.Button1);
                    // True only for Cancel, so Yes and No both return false and the caller reads
                    // answer to tell them apart.
                    result = answer == DialogResult.Cancel;
                }
            }
            catch (Exception ex)
            {
                WelraNia.UI.Common.Utilities.LogManager.GetInstance().Log(this, ex, LogLevel.Error);
                MsgBox.ShowError(m_mainForm, UtilityHelper.BuildMessageBasedOnRule(ex.Message));
                // An error while asking is treated like Cancel, so the caller does not go on
                // without a decision.
                result = true;
            }
            return result;
        }

        /// <summary>
        /// Deletes the currently selected pages after a confirmation. It is gated by CanDelete, and
        /// errors are logged and shown.
        /// </summary>
        public void Delete()
        {
            try
            {
                if (CanDelete())
                {
                    // Exactly one selected page uses the single-image message. Any other count,
                    // including zero, uses the multiple-images message.
                    if (DocumentManager.GetSelectedPages().Count == 1)
                    {
                        if (DialogResult.No == MsgBox.ShowMessage(m_mainForm
                                            , VrsStrings.GetInstance().Message_DeleteOneImage
                                            , MessageBoxIcon.Question, MessageBoxButtons.YesNo, MessageBoxDefaultButton.Button1))
                            return;
                    }
                    else
                    {
                        if (DialogResult.No == MsgBox.ShowMessage(m_mainForm
                                            , VrsStrings.GetInstance().Message_DeleteMultipleImages
                                            , MessageBoxIcon.Question, MessageBoxButtons.YesNo, MessageBoxDefaultButton.Button1))
                            return;
                    }

                    // GetSelectedPages is read again after the prompt, so the pages deleted are
                    // the selection at this moment.
                    DocumentManager.DeletePages(DocumentManager.GetSelectedPages());
                }
            }
            catch (Exception ex)
            {
                WelraNia.UI.Common.Utilities.LogManager.GetInstance().Log(this, ex, LogLevel.Error);
                MsgBox.ShowError(m_mainForm, UtilityHelper.BuildMessageBasedOnRule(ex.Message));
            }

        }

        public void PrintSetup()
        {
            try
            {
                if (CanPrintSetup())
                {
                    m_printManager.ShowPageSettings(m_mainForm);
                }
            }
            catch (Exception ex)
            {
                WelraNia.UI.Common.Utilities.LogManager.GetInstance().Log(this, ex, LogLevel.Error);
                MsgBox.ShowError(m_mainForm, UtilityHelper.BuildMessageBasedOnRule(ex.Message));
            }

        }

        /// <summary>
        /// Enters PRINT before showing the print dialog. The state is left only through
        /// m_printManager_PrintCompleted or the rollback in the catch block.
        /// </summary>
        public void Print()
        {
            try
            {
                if (CanPrint())
                {
                    OnApplicationStateChanged(new ApplicationStateChangedEventArgs(m_currentState
                                                             , ApplicationState.PRINT));

                    m_printManager.ShowPrint(m_mainForm);
                }
            }
            catch (Exception ex)
            {
                WelraNia.UI.Common.Utilities.LogManager.GetInstance().Log(this, ex, LogLevel.Error);
                if (m_currentState == ApplicationState.PRINT)
                    OnApplicationStateChanged(new ApplicationStateChangedEventArgs(m_currentState
                                                             , m_previousState));
                MsgBox.ShowError(m_mainForm, UtilityHelper.BuildMessageBasedOnRule(ex.Message));
            }
        }

        /// <summary>
        /// Returns to the state before printing, whatever the current state is. A second
        /// PrintCompleted with no print running would move to whatever m_previousState holds then.
        /// </summary>
        private void m_printManager_PrintCompleted(object sender, EventArgs e)
        {
            OnApplicationStateChanged(new ApplicationStateChangedEventArgs(m_currentState
                                                     , m_previousState));
        }
        #endregion

        /// <summary>
        /// Starts the administration console with the toolkit settings, the main form and the
        /// current theme. It is not gated by the application state.
        /// </summary>
        public void ShowAdminConsole()
        {
            try
            {
                VscApplicationSettings appSettings = VscApplicationSettings.GetInstance();

                var startupOptions = new WelraNia.UI.Common.Utilities.AppStartupOptions(Galtarix.Eclipse.Toolkit.ToolkitManager.CondorSettings, Galtarix.Eclipse.Toolkit.ToolkitManager.TrapSettings, m_mainForm, appSettings.Theme);
                WelraNia.Administration.Console.VACInvoker.GetInstance().Run(startupOptions);
            }
            catch (Exception ex)
            {
                WelraNia.UI.Common.Utilities.LogManager.GetInstance().Log(this, ex, LogLevel.Error);
                MsgBox.ShowError(m_mainForm, UtilityHelper.BuildMessageBasedOnRule(ex.Message));
            }
        }

        public void ShowVIV()
        {
            try
            {
                if (CanShowVIV())
                {
                    ScanMgr.ShowVIV();
                }
            }
            catch (Exception ex)
            {
                WelraNia.UI.Common.Utilities.LogManager.GetInstance().Log(this, ex, LogLevel.Error);
                MsgBox.ShowError(m_mainForm, UtilityHelper.BuildMessageBasedOnRule(ex.Message));
            }
        }

        /// <summary>
        /// Always enters SELECT_SCANNER, then chooses EDITION or PRODUCTION from the scanner name
        /// alone, so the next state depends on the result of the selection and not on the state
        /// before it.
        /// </summary>
        public void ShowScannerSelection()
        {
            try
            {
                OnApplicationStateChanged(new ApplicationStateChangedEventArgs(m_currentState
                                                             , ApplicationState.SELECT_SCANNER));

                ScanMgr.SelectScanner();

                // A non-empty name allows scanning through EDITION, and an empty name falls back
                // to PRODUCTION. A null name is not equal to string.Empty, so it would also lead
                // to EDITION.
                if (string.Empty != ScanMgr.ScanSettings.ScannerName.Value)
                {
                    OnApplicationStateChanged(new ApplicationStateChangedEventArgs(m_currentState
                                                             , ApplicationState.EDITION));
                }
                else
                {
                    OnApplicationStateChanged(new ApplicationStateChangedEventArgs(m_currentState
                                                             , ApplicationState.PRODUCTION));
                }
            }
            catch (Exception ex)
            {
                WelraNia.UI.Common.Utilities.LogManager.GetInstance().Log(this, ex, LogLevel.Error);
                if (m_currentState == ApplicationState.SELECT_SCANNER)
                    OnApplicationStateChanged(new ApplicationStateChangedEventArgs(m_currentState
                                                             , m_previousState));
                MsgBox.ShowError(m_mainForm, UtilityHelper.BuildMessageBasedOnRule(ex.Message));
            }

        }

        public void ShowHelp()
        {
            try
            {
                HelpManager.GetInstance().ShowHelp(ScanConsoleHelpTopic.Documentation);
            }
            catch (Exception ex)
            {
                WelraNia.UI.Common.Utilities.LogManager.GetInstance().Log(this, ex, LogLevel.Error);
                MsgBox.ShowError(m_mainForm, UtilityHelper.BuildMessageBasedOnRule(ex.Message));
            }
        }

        public void ShowLearnMore()
        {
            try
            {
                UtilityHelper.ShowGaltarixUrl(GaltarixUrl.OverView);
            }
            catch (Exception ex)
            {
                WelraNia.UI.Common.Utilities.LogManager.GetInstance().Log(this, ex, LogLevel.Error);
                MsgBox.ShowError(m_mainForm, UtilityHelper.BuildMessageBasedOnRule(ex.Message));
            }
        }

        public void GotoFirstPage()
        {
            try
            {
                if (CanFirstPage())
                {
                    DocumentManager.GoToFirstPage();
                }
            }
            catch (Exception ex)
            {
                WelraNia.UI.Common.Utilities.LogManager.GetInstance().Log(this, ex, LogLevel.Error);
                MsgBox.ShowError(m_mainForm, UtilityHelper.BuildMessageBasedOnRule(ex.Message));
            }
        }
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
                WelraNia.UI.Common.Utilities.LogManager.GetInstance().Log(this, ex, LogLevel.Error);
                MsgBox.ShowError(m_mainForm, UtilityHelper.BuildMessageBasedOnRule(ex.Message));
            }
        }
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
                WelraNia.UI.Common.Utilities.LogManager.GetInstance().Log(this, ex, LogLevel.Error);
                MsgBox.ShowError(m_mainForm, UtilityHelper.BuildMessageBasedOnRule(ex.Message));
            }
        }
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
                WelraNia.UI.Common.Utilities.LogManager.GetInstance().Log(this, ex, LogLevel.Error);
                MsgBox.ShowError(m_mainForm, UtilityHelper.BuildMessageBasedOnRule(ex.Message));
            }
        }

        public void GotoPage(Int32 pageNumber)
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
                WelraNia.UI.Common.Utilities.LogManager.GetInstance().Log(this, ex, LogLevel.Error);
                MsgBox.ShowError(m_mainForm, UtilityHelper.BuildMessageBasedOnRule(ex.Message));
            }
        }

        /// <summary>
        /// Moves the given pages to dropPosition when CanMove allows it. Unlike the other commands,
        /// an error is shown with ShowException instead of a rule-based message.
        /// </summary>
        public void MovePages(List<int> pages, int dropPosition)
        {
            try
            {
                if (CanMove())
                {
                    DocumentManager.MovePages(pages, dropPosition);
                }
            }
            catch (Exception ex)
            {
                WelraNia.UI.Common.Utilities.LogManager.GetInstance().Log(this, ex, LogLevel.Error);
                MsgBox.ShowException(m_mainForm, ex);
            }
        }

        /// <summary>
        /// Selection changes are not gated by any Can... check, so they work in every application
        /// state.
        /// </summary>
        public void UnselectPages(List<int> pages)
        {
            try
            {
                DocumentManager.UnselectPages(pages);

            }
            catch (Exception ex)
            {
                WelraNia.UI.Common.Utilities.LogManager.GetInstance().Log(this, ex, LogLevel.Error);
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
                WelraNia.UI.Common.Utilities.LogManager.GetInstance().Log(this, ex, LogLevel.Error);
                MsgBox.ShowError(m_mainForm, UtilityHelper.BuildMessageBasedOnRule(ex.Message));
            }
        }

        /// <summary>
        /// Same confirmation as Delete, but for an explicit page list. The page count picks the
        /// message, and an empty list also gets the multiple-images prompt.
        /// </summary>
        public void DeletePages(List<int> pages)
        {
            try
            {
                if (CanDelete())
                {
                    if (pages.Count == 1)
                    {
                        if (DialogResult.No == MsgBox.ShowMessage(m_mainForm
                                            , VrsStrings.GetInstance().Message_DeleteOneImage
                                            , MessageBoxIcon.Question, MessageBoxButtons.YesNo, MessageBoxDefaultButton.Button1))
                            return;
                    }
                    else
                    {
                        if (DialogResult.No == MsgBox.ShowMessage(m_mainForm
                                            , VrsStrings.GetInstance().Message_DeleteMultipleImages
                                            , MessageBoxIcon.Question, MessageBoxButtons.YesNo, MessageBoxDefaultButton.Button1))
                            return;
                    }

                    DocumentManager.DeletePages(pages);
                }
            }
            catch (Exception ex)
            {
                WelraNia.UI.Common.Utilities.LogManager.GetInstance().Log(this, ex, LogLevel.Error);
                MsgBox.ShowError(m_mainForm, UtilityHelper.BuildMessageBasedOnRule(ex.Message));
            }
        }

        /// <summary>
        /// Uses the same gate as GotoPage, so setting the current page follows the same state rules
        /// as navigation.
        /// </summary>
        public void SetCurrentPage(int pageNumber)
        {
            try
            {
                if (CanGotoPage())
                {
                    DocumentManager.SetCurrentPage(pageNumber);
                }
            }
            catch (Exception ex)
            {
                WelraNia.UI.Common.Utilities.LogManager.GetInstance().Log(this, ex, LogLevel.Error);
                MsgBox.ShowError(m_mainForm, UtilityHelper.BuildMessageBasedOnRule(ex.Message));
            }
        }

        /// <summary>
        /// Saves the theme name to the settings first, then works out the colors and raises
        /// ThemeChanged. The colors start from the main form's current values (corner white) and
        /// are passed by ref so SkinHelper can replace them for the chosen theme.
        /// </summary>
        public void SwitchTheme(String themeName)
        {
            if (CanSwitchTheme())
            {
                WelraNia.VSC.Shared.VscApplicationSettings.GetInstance().Theme = themeName;
                System.Drawing.Color color = m_mainForm.BackColor;
                System.Drawing.Color cornerColor = System.Drawing.Color.White;
                System.Drawing.Color fontColor = m_mainForm.ForeColor;
                System.Drawing.Font editColorVRSRibbonFont = m_mainForm.Font;                
                System.Drawing.Color editColorVRSRibbon_BackColor = m_mainForm.BackColor;

                SkinHelper.GetSkinColors(themeName, ref color, ref cornerColor, ref fontColor, ref editColorVRSRibbonFont, ref editColorVRSRibbon_BackColor);
                OnThemeChanged(new ThemeChangedEventArgs(themeName, color, cornerColor, fontColor, editColorVRSRibbonFont, editColorVRSRibbon_BackColor));
            }
        }


        /// <summary>
        /// Only writes the shared settings. Save and SaveAll take the type, compression and
        /// multi-page flag as arguments and do not read these values back.
        /// </summary>
        public void SetOutFileType(Galtarix.Eclipse.Toolkit.Storage.OutputType imageFileType, Galtarix.Eclipse.Toolkit.Storage.CompressionFormat compression)
        {
            VscApplicationSettings.GetInstance().OutputFileType = imageFileType;
            VscApplicationSettings.GetInstance().OutputFileCompression = compression; 
        }

        public void SetCompressionFormatType(Galtarix.Eclipse.Toolkit.Storage.CompressionFormat compression)
        {
            VscApplicationSettings.GetInstance().OutputFileCompression = compression;
        }

        public void SetMutltiPageType(bool isMultipage)
        {
            VscApplicationSettings.GetInstance().IsMultiPage = isMultipage;
        }

        /// <summary>
        /// Asks a running scan or import to stop before exit. StopScan checks the same two states
        /// again through CanStopScan, and the state itself only changes when ScanCompleted arrives.
        /// </summary>
        public void StopActionBeforeExit()
        {
            if (m_currentState == ApplicationState.SCANNING || m_currentState == ApplicationState.IMPORT)
            {
                StopScan();
            }
        }
    }
}
