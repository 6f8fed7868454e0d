/*
 * Wraps a scanning toolkit's scan manager so a host can scan one sheet or a stack, import image
 * files and pick a scanner, and raises what happens as its own events. Initialize must run first:
 * it starts the toolkit, registers this project's dialogs, opens the toolkit scan manager and
 * subscribes to it, the scan processor, the performance tracker and the importer. Exit undoes all
 * of this. Scanned sheets come in through the scan processor and imported ones through the
 * importer, and both reach callers as NewSheetAvailable. Status is the shared state: toolkit and
 * importer callbacks move it through the finding, reserving, scanning and stopping stages, and
 * back to None when a scan or import ends.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

using DevExpress.XtraEditors;
using Galtarix.Eclipse.Toolkit;
using Galtarix.Eclipse.Toolkit.Analysis;
using Galtarix.Eclipse.Toolkit.Pages;
using WelraNia.UI.Common.Utilities;
using WelraNia.UI.ScanManagerFS.Dialog;
using WelraNia.UI.ScanManagerFS.Enumeration;
using WelraNia.UI.ScanManagerFS.EventArguments;

namespace WelraNia.UI.ScanManagerFS
{
    public class VscScanManager
    {
        #region Member variables
        /// <summary>
        /// Null until Initialize opens it, and the ScanSettings setter, scanning, stopping and
        /// selection all dereference it, so none of them may be called before Initialize.
        /// </summary>
        private Galtarix.Eclipse.Toolkit.ScanManager m_ToolkitScanManager = null;
        /// <summary>
        /// Handed to the toolkit scan manager in Initialize; scanned sheets reach callers through
        /// its NewSheetReady event, not through the toolkit's SheetAvailable event.
        /// </summary>
        private ScanProcessor m_ScanProcessor = null;
        /// <summary>
        /// Created before the scan processor because the processor is built around it; its Updated
        /// event becomes ScanPerformanceChanged, which always passes this same field.
        /// </summary>
        private ScanPerformance m_ScanPerformance = null;
        /// <summary>
        /// Imported files go out through the same NewSheetAvailable and ScanCompleted events as a
        /// scan, so callers can handle both in the same way.
        /// </summary>
        private ImageImporter m_Importer;
        private ScanStatusEnum _status;
        private ScanSettings _scanSettings;
        #endregion

        #region Events

        public event EventHandler<NewSheetAvailableEventArgs> NewSheetAvailable;
        private void OnNewSheetAvailable(Sheet sheet)
        {
            // Every public event goes through ToolkitManager.RaiseEvent with this object as
            // sender, so subscribers see the wrapper and not a toolkit object.
            ToolkitManager.RaiseEvent(NewSheetAvailable, this, new NewSheetAvailableEventArgs(sheet));
        }

        public event EventHandler StatusChanged;
        private void OnStatusChanged()
        {
            ToolkitManager.RaiseEvent(StatusChanged, this, EventArgs.Empty);
        }

        public event EventHandler<ScanPerformanceChangedEventArgs> ScanPerformanceChanged;
        private void OnScanPerformanceChanged()
        {
            ToolkitManager.RaiseEvent(ScanPerformanceChanged, this, new ScanPerformanceChangedEventArgs(m_ScanPerformance));
        }

        public event EventHandler ScanCompleted;
        private void OnScanCompleted()
        {
            ToolkitManager.RaiseEvent(ScanCompleted, this, EventArgs.Empty);
        }

        public event EventHandler<ScanErrorArgs> ScanError;
        private void OnScanError(ScanErrorArgs e)
        {
            ToolkitManager.RaiseEvent(ScanError, this, e);
        }

        public event EventHandler<ImportErrorEventArgs> ImportFileError;
        private void OnImportError(ImportErrorEventArgs eventArgs)
        {
            ToolkitManager.RaiseEvent(ImportFileError, this, eventArgs);
        }
        #endregion

        #region Properties

        /// <summary>
        /// StatusChanged is raised only on a real change; for example, AutoResolveFinished sets
        /// ScanStarted, and if the status is already ScanStarted nothing is raised.
        /// </summary>
        public ScanStatusEnum Status
        {
            get { return _status; }
            set
            {
                if (_status != value)
                {
                    _status = value;
                    OnStatusChanged();
                }
            }
        }

        /// <summary>
        /// The toolkit's scanner settings are replaced only when the new object is a different
        /// instance, while FolderScan is always copied. A null value throws when its
        /// ScannerSettings is read, and the setter dereferences m_ToolkitScanManager, so it only
        /// works after Initialize.
        /// </summary>
        public ScanSettings ScanSettings
        {
            get { return _scanSettings; }
            set
            {
                _scanSettings = value;
                if (m_ToolkitScanManager.ScannerSettingsManager != value.ScannerSettings)
                {
                    m_ToolkitScanManager.ScannerSettingsManager = value.ScannerSettings;
                }
                m_ToolkitScanManager.FolderScan = _scanSettings.FolderScan;

                string scannerName = value.GetSetting(ScanSettingsId.ScannerName).ToString();
                // The silent lookup runs only for a non-empty name that differs from the toolkit's
                // current preference; settings with an empty name, or one equal to
                // PreferredScannerName, leave the scanner choice alone, and the lookup's true or
                // false result is discarded.
                if (!string.IsNullOrEmpty(scannerName) && m_ToolkitScanManager.PreferredScannerName != scannerName)
                {
                    m_ToolkitScanManager.PreferredScannerName = scannerName;
                    SelectScannerSilent(scannerName);
                }
            }
        }

        #endregion

        #region Construction

        public VscScanManager()
        {
        }

        #endregion

        #region Nonpublic methods

        /// <summary>
        /// The steps run in a fixed order: the performance tracker and processor are built first,
        /// the toolkit is configured and initialized before the dialog factories and licensing are
        /// set, and the scan manager is opened only after that.
        /// </summary>
        public void Initialize(string callerId, Control currentControl, string logFolder, string appName, string toolkitImageFolder)
        {
            // initialize scan peformance stuff
            m_ScanPerformance = new ScanPerformance();
            m_ScanPerformance.Updated += ScanPerformanceUpdated;

            m_ScanProcessor = new ScanProcessor(m_ScanPerformance);
            m_ScanProcessor.NewSheetReady += m_ScanProcessor_NewSheetReady;

            // configure and initialize the toolkit
            ToolkitManager.CallerId = callerId;
            ToolkitManager.LogFolder = logFolder;
            ToolkitManager.ApplicationName = appName;
            ToolkitManager.CurrentControl = currentControl;
            ToolkitManager.ImageFolder = toolkitImageFolder;
            ToolkitManager.CondorMode = true;

            ToolkitManager.InitializeToolkit();

            // Any dialog the toolkit builds through these factories is one of this project's
            // forms, and its message boxes are shown through XtraMessageBox.Show.
            ToolkitManager.CreateSelectScannerDialog = manager => new SelectScannerDialog(manager);
            ToolkitManager.CreateAutoResolveDialog = manager => new AutoResolveDialog(manager);
            ToolkitManager.MessageBoxShowMethod = XtraMessageBox.Show;

            ToolkitManager.InitializeLicenseAndRegistration();

            // create and initialize the scan manager
            m_ToolkitScanManager = ScanManager.Open();

            m_ToolkitScanManager.ScanProcessor = m_ScanProcessor;
            // Each handler added here is removed again in Exit, so the two lists have to change
            // together.
            m_ToolkitScanManager.AutoResolveStarted += ToolkitScanManager_AutoResolveStarted;
            m_ToolkitScanManager.AutoResolveFinished += ToolkitScanManager_AutoResolveFinished;
            m_ToolkitScanManager.ScanCompleted += ToolkitScanManager_ScanCompleted;
            m_ToolkitScanManager.ScanError += ToolkitScanManager_ScanError;
            m_ToolkitScanManager.SheetAvailable += ToolkitScanManager_SheetAvailable;
            m_ToolkitScanManager.FindingScanners += ToolkitScanManager_FindingScanners;
            m_ToolkitScanManager.ReserveScannerFailed += ToolkitScanManager_ReserveScannerFailed;
            m_ToolkitScanManager.ScannerReserved += ToolkitScanManager_ScannerReserved;
            m_ToolkitScanManager.CapabilitiesChanged += ToolkitScanManager_CapabilitiesChanged;
            m_ToolkitScanManager.ReservingScanner += ToolkitScanManager_ReservingScanner;
            m_ToolkitScanManager.ScannerResolved += ToolkitScanManager_ScannerResolved;
            m_ToolkitScanManager.ScannerSelected += ToolkitScanManager_ScannerSelected;
            m_ToolkitScanManager.ScannerSelectionCanceled += ToolkitScanManager_ScannerSelectionCanceled;
            m_ToolkitScanManager.ScannersFound += ToolkitScanManager_ScannersFound;
            m_ToolkitScanManager.ScannerUnreserved += ToolkitScanManager_ScannerUnreserved;
            m_ToolkitScanManager.ScanStarted += ToolkitScanManager_ScanStarted;
            m_ToolkitScanManager.SelectingScanner += ToolkitScanManager_SelectingScanner;


            // Must come after ScanManager.Open, because the setter writes the new settings into
            // m_ToolkitScanManager and would throw on a null reference.
            ScanSettings = new ScanSettings();

            m_Importer = new ImageImporter();
            m_Importer.Completed += ImporterCompleted;
            m_Importer.NewSheetReady += ImporterNewSheetReady;
            m_Importer.ImportError += ImporterImportError;
        }

        /// <summary>
        /// Reverses Initialize. It unhooks the toolkit handlers, closes the scan manager, detaches
        /// the performance and processor handlers, terminates the toolkit and finally unhooks the
        /// importer. The scan manager is closed before TerminateToolkit, the reverse of opening it
        /// after InitializeToolkit.
        /// </summary>
        public void Exit()
        {
            m_ToolkitScanManager.AutoResolveStarted -= ToolkitScanManager_AutoResolveStarted;
            m_ToolkitScanManager.AutoResolveFinished -= ToolkitScanManager_AutoResolveFinished;
            m_ToolkitScanManager.ScanCompleted -= ToolkitScanManager_ScanCompleted;
            m_ToolkitScanManager.ScanError -= ToolkitScanManager_ScanError;
            m_ToolkitScanManager.SheetAvailable -= ToolkitScanManager_SheetAvailable;
            m_ToolkitScanManager.FindingScanners -= ToolkitScanManager_FindingScanners;
            m_ToolkitScanManager.ReserveScannerFailed -= ToolkitScanManager_ReserveScannerFailed;
            m_ToolkitScanManager.ScannerReserved -= ToolkitScanManager_ScannerReserved;
            m_ToolkitScanManager.CapabilitiesChanged -= ToolkitScanManager_CapabilitiesChanged;
            m_ToolkitScanManager.ReservingScanner -= ToolkitScanManager_ReservingScanner;
            m_ToolkitScanManager.ScannerResolved -= ToolkitScanManager_ScannerResolved;
            m_ToolkitScanManager.ScannerSelected -= ToolkitScanManager_ScannerSelected;
            m_ToolkitScanManager.ScannerSelectionCanceled -= ToolkitScanManager_ScannerSelectionCanceled;
            m_ToolkitScanManager.ScannersFound -= ToolkitScanManager_ScannersFound;
            m_ToolkitScanManager.ScannerUnreserved -= ToolkitScanManager_ScannerUnreserved;
            m_ToolkitScanManager.ScanStarted -= ToolkitScanManager_ScanStarted;
            m_ToolkitScanManager.SelectingScanner -= ToolkitScanManager_SelectingScanner;

            // The pre and post trace lines bracket Close and TerminateToolkit, so a log shows
            // whether each call returned.
            LogManager.GetInstance().Log(this, "_toolkitScanManager.Close() (pre)", LogLevel.Trace);
            m_ToolkitScanManager.Close();
            LogManager.GetInstance().Log(this, "_toolkitScanManager.Close() (post)", LogLevel.Trace);

            m_ScanPerformance.Updated -= ScanPerformanceUpdated;
            m_ScanProcessor.NewSheetReady -= m_ScanProcessor_NewSheetReady;

            LogManager.GetInstance().Log(this, "ToolkitManager.TerminateToolkit() (pre)", LogLevel.Trace);
            ToolkitManager.TerminateToolkit();
            LogManager.GetInstance().Log(this, "ToolkitManager.TerminateToolkit() (post)", LogLevel.Trace);

            m_Importer.ImportError -= ImporterImportError;
            m_Importer.Completed -= ImporterCompleted;
            m_Importer.NewSheetReady -= ImporterNewSheetReady;
        }

        /// <summary>
        /// Scan 1 sheet of paper.
        /// </summary>
        public void ScanOne()
        {
            Scan(false);
        }

        /// <summary>
        /// Scan entire stack of paper.
        /// </summary>
        public void ScanAll()
        {
            Scan(true);
        }

        /// <summary>
        /// Importing is set first because StopScan reads it to choose between stopping the importer
        /// and stopping the toolkit; ImporterCompleted later sets the status back to None.
        /// </summary>
        public void Import(string[] fileList)
        {
            Status = ScanStatusEnum.Importing;
            m_Importer.Import(fileList);
        }

        /// <summary>
        /// Both branches report ScanStopping; only the object told to stop differs, and any status
        /// other than Importing, None included, goes to the toolkit. The status goes back to None
        /// only in the toolkit's ScanCompleted or ScanError handler or in the importer's Completed
        /// handler.
        /// </summary>
        public void StopScan()
        {
            if(Status != ScanStatusEnum.Importing)
            {
                Status = ScanStatusEnum.ScanStopping;
                m_ToolkitScanManager.StopScan();
            }
            else
            {
                Status = ScanStatusEnum.ScanStopping;
                m_Importer.Stop();
            }
        }

        /// <summary>
        /// Commands the scanManager.Show a scanner selection dialog. The user will see a list of available scanners and select one.
        /// </summary>
        /// <returns>
        /// <see langword="true" /> if a scanner was successfully selected; <see langword="false" /> otherwise
        /// </returns>
        public bool SelectScanner()
        {
            return SelectScanner(string.Empty);
        }

        /// <summary>
        /// Commands the scanManager.Show a specific a scanner selection dialog. The user will see a list of available scanners and select one.
        /// </summary>
        /// <param name="scannerName">Specified scanner name</param>
        /// <returns>
        /// <see langword="true" /> if a scanner was successfully selected; <see langword="false" /> otherwise
        /// </returns>
        public bool SelectScanner(string scannerName)
        {
            // A null or empty name leaves the toolkit's current preference in place, which is what
            // the parameterless overload relies on. Any ScanStatus other than Successful returns
            // false.
            if (!string.IsNullOrEmpty(scannerName))
            {
                m_ToolkitScanManager.PreferredScannerName = scannerName;
            }
            return m_ToolkitScanManager.SelectScanner() == ScanStatus.Successful;
        }

        /// <summary>
        /// Select the scanner silently. 
        /// </summary>
        /// <param name="scannerName">Specified scanner name</param>
        /// <returns>
        /// <see langword="true" /> if a scanner was successfully selected; <see langword="false" /> otherwise
        /// </returns>
        public bool SelectScannerSilent(string scannerName)
        {
            // Unlike SelectScanner, this applies the name even when it is empty, replacing the
            // previous preference, and it calls FindScanner instead of SelectScanner.
            m_ToolkitScanManager.PreferredScannerName = scannerName;            
            return m_ToolkitScanManager.FindScanner() == ScanStatus.Successful;
        }

        public List<string> GetAllConnectedScanners()
        {
            // Asks ScannerSource.FindSources directly instead of going through
            // m_ToolkitScanManager, and keeps only each source's name, in the order the sources
            // are returned.
            return ScannerSource.FindSources().Select(scannerInfo => scannerInfo.ScannerName).ToList();
        }

        /// <summary>
        ///  Commands the manager to show the advanced scanner dialog.
        /// </summary>
        public void ShowAdvancedScannerDialog()
        {
            // These three commands push a controller on the ScannerSettings of the current
            // ScanSettings, which is the same object that the setter and Scan give to the toolkit.
            ScanSettings.ScannerSettings.DisplayDriverDialog.Push();
        }

        /// <summary>
        ///  Commands the manager to show the admin console dialog.
        /// </summary>
        public void ShowAdminConsole()
        {
            ScanSettings.ScannerSettings.DisplayAdminConsole.Push();
        }

        /// <summary>
        ///  Commands the manager to show the VIV dialog.
        /// </summary>
        public void ShowVIV()
        {
            ScanSettings.ScannerSettings.VrsSettings.Push();
        }

        private void ImporterImportError(object sender, ImportErrorEventArgs e)
        {
            OnImportError(e);
        }

        private void ImporterNewSheetReady(object sender, SheetReadyEventArgs e)
        {            
            OnNewSheetAvailable(e.Sheet);
        }

        /// <summary>
        /// Ends an import the way a finished scan ends: the status goes back to None and then
        /// ScanCompleted is raised.
        /// </summary>
        private void ImporterCompleted(object sender, EventArgs e)
        {
            Status = ScanStatusEnum.None;
            OnScanCompleted();
        }

        /// <summary>
        /// Starts a scan without a selection dialog. StartScanning is set first, so StatusChanged
        /// fires before any toolkit event moves the status on. Missing settings are replaced by
        /// defaults, and the saved scanner name is passed to the toolkit before the batch or sheet
        /// start.
        /// </summary>
        private void Scan(bool scanAll)
        {
            Status = ScanStatusEnum.StartScanning;

            if (ScanSettings == null)
            {
                // Assigning through the property instead of the field also pushes the new settings
                // and FolderScan into the toolkit.
                ScanSettings = new ScanSettings();
            }

            if (m_ToolkitScanManager.ScannerSettingsManager != ScanSettings.ScannerSettings)
            {
                m_ToolkitScanManager.ScannerSettingsManager = ScanSettings.ScannerSettings;
            }
            string scannerName = ScanSettings.GetSetting(ScanSettingsId.ScannerName).ToString();
            // Unlike the setter, this sets the preferred name even when it is empty or unchanged,
            // so the toolkit always holds the name now stored in the settings.
            m_ToolkitScanManager.PreferredScannerName = scannerName;
            
            if (scanAll)
            {
                m_ToolkitScanManager.StartScanBatchSilent();
            }
            else
            {
                m_ToolkitScanManager.StartScanSheetSilent();
            }
        }

        /// <summary>
        /// Fires when the scanning performance update event is fired for the toolkit. Forwards up
        /// the event with the sender of this class, not the toolkit.
        /// </summary>
        private void ScanPerformanceUpdated(object sender, EventArgs e)
        {
            OnScanPerformanceChanged();
        }

        /// <summary>
        /// Fires when the scan performance component of the toolkit reports that a new scanned sheet
        /// is available. Forwards up the sheet.
        /// </summary>
        private void m_ScanProcessor_NewSheetReady(object sender, SheetReadyEventArgs e)
        {
            Sheet sheet = e.Sheet;

            OnNewSheetAvailable(sheet);
        }
        #region Toolkit event handling


        /// <summary>
        /// The capabilities and name are stored before CustomizeForScanner, so the customization
        /// sees the reserved scanner. The status changes last, so StatusChanged listeners read
        /// settings that already match that scanner.
        /// </summary>
        private void ToolkitScanManager_ScannerReserved(object sender, ScannerSourceArgs e)
        {
            ScanSettings.ScannerCaps = e.ScannerSource.ScannerCapabilities;
            // Setting the current scanner name.
            ScanSettings.SetSetting(ScanSettingsId.ScannerName, e.ScannerName);
            ScanSettings.CustomizeForScanner();

            Status = ScanStatusEnum.ScannerReserved;
        }

        /// <summary>
        /// ReservingScanner, FindingScanners and SelectingScanner each set their own status, so
        /// callers can tell which stage of scanner setup is running.
        /// </summary>
        private void ToolkitScanManager_ReservingScanner(object sender, ScannerSourceArgs e)
        {
            Status = ScanStatusEnum.ReservingScanner;
        }

        private void ToolkitScanManager_FindingScanners(object sender, EventArgs e)
        {
            Status = ScanStatusEnum.FindingScanner;
        }

        static private void ToolkitScanManager_ReserveScannerFailed(object sender, ScannerSourceArgs e)
        {
        }

        /// <summary>
        /// The status goes to None before ScanError is raised, so a handler that starts a new scan
        /// is not overwritten: its StartScanning status stays in place.
        /// </summary>
        private void ToolkitScanManager_ScanError(object sender, ScanErrorArgs e)
        {
            Status = ScanStatusEnum.None;
            OnScanError(e);
        }

        /// <summary>
        /// Same order as the error path: the status becomes idle first, then ScanCompleted is
        /// raised.
        /// </summary>
        private void ToolkitScanManager_ScanCompleted(object sender, ScannerSourceArgs e)
        {
            Status = ScanStatusEnum.None;
            OnScanCompleted();
        }

        static private void ToolkitScanManager_SheetAvailable(object sender, SheetAvailableEventArgs e)
        {
        }

        /// <summary>
        /// Auto-resolve runs inside a scan, so when it finishes the status goes back to ScanStarted
        /// and not None; the scan still ends through ScanCompleted or ScanError.
        /// </summary>
        private void ToolkitScanManager_AutoResolveFinished(object sender, AutoResolveArgs e)
        {
            Status = ScanStatusEnum.ScanStarted; 
        }

        private void ToolkitScanManager_AutoResolveStarted(object sender, AutoResolveArgs e)
        {
            Status = ScanStatusEnum.AutoResolveStarted;
        }

        static private void ToolkitScanManager_ScannerUnreserved(object sender, ScannerSourceArgs e)
        {
        }

        static private void ToolkitScanManager_ScannersFound(object sender, ScannersFoundEventArgs e)
        {
        }

        static private void ToolkitScanManager_ScannerSelectionCanceled(object sender, EventArgs e)
        {
        }

        static private void ToolkitScanManager_ScannerSelected(object sender, ScannerSelectedArgs e)
        {
        }

        static private void ToolkitScanManager_ScannerResolved(object sender, ScannerSourceArgs e)
        {
        }

        private void ToolkitScanManager_SelectingScanner(object sender, EventArgs e)
        {
            Status = ScanStatusEnum.SelectingScanner;
        }

        private void ToolkitScanManager_ScanStarted(object sender, ScannerSourceArgs e)
        {
            Status = ScanStatusEnum.ScanStarted;
        }

        static private void ToolkitScanManager_CapabilitiesChanged(object sender, CapabilitiesArgs e)
        {
        }
        #endregion
        #endregion
    }
}
