/*
 * Main ribbon window logic that reports scanning, importing and printing progress and keeps the
 * settings that survive between runs. Scan and print components raise events, often from worker
 * threads, so each such handler first re-posts itself to the UI thread with BeginInvoke and only
 * then updates the status bar or the performance panel. The shared fields _newState,
 * _lastPageCount and _startedPageCount tie those handlers together: the scanning handler starts a
 * session and the import handler counts pages. On load, window, ribbon, docking and viewer state
 * is restored from _applicationSettings. On exit, scan and application settings are saved first
 * and only then are the managers unsubscribed, shut down and set to null.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Docking;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraBars.Ribbon.Gallery;
using DevExpress.XtraEditors;
using Galtarix.Eclipse.Toolkit;
using Galtarix.Eclipse.Toolkit.Analysis;
using Galtarix.Eclipse.Toolkit.Storage;
using WelraNia.UI.CommandsManagerFS;
using WelraNia.UI.Common.JobBaseManager.Events;
using WelraNia.UI.Common.Utilities;
using WelraNia.UI.DocumentManager;
using WelraNia.UI.MainForm.Properties;
using WelraNia.UI.ScanManagerFS;
using WelraNia.UI.ScanManagerFS.EventArguments;
using WelraNia.UI.SingleImageManagerFS;
using WelraNia.UI.ThumbnailManager;
using WelraNia.VSC.Shared;
using WelraNia.Common;
using WelraNia.Common.UI;
using WelraNia.UI.Common.JobBaseManager;
using ScannerSetting = Galtarix.Eclipse.Toolkit.ScannerSetting;

namespace WelraNia.UI.MainForm.Forms
{
    using DocumentManager = WelraNia.UI.DocumentManager.DocumentManager;

    /// <summary>
    /// Code for the application's main form.
    /// </summary>
    ///<seealso cref="WelraNia.UI.Common.Utilities.IKeyboardActor" />
    public partial class MainForm : RibbonForm, IKeyboardActor
    {        
        #region Event Handlers

        /// <summary>
        /// Handles printing StartPaging event to display proper number of printed pages in status bar.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="PrintImageEventArgs"/> instance containing the event data.</param>
        private void MainForm_StartPaging(object sender, PrintImageEventArgs e)
        {
            // Print controller events can arrive off the UI thread, so the call is re-posted to
            // the form's thread before any bar item is touched.
            if (InvokeRequired)
            {
                // BeginInvoke queues the call without waiting, so the printing thread is not
                // blocked by the UI update.
                BeginInvoke(new EventHandler<PrintImageEventArgs>(MainForm_StartPaging), new object[] {sender, e});
                return;
            }


            // Only counts above one use the plural text; page 1, and also 0 or a negative number
            // if one arrives, fall to the singular resource.
            if (e.PageNumber > 1)
                barStaticItem_Statusbar_StatusMessage.Caption = string.Format(Resources.PrintingPluralPages, e.PageNumber);
            else
                barStaticItem_Statusbar_StatusMessage.Caption = string.Format(Resources.PrintingSingularPage, e.PageNumber);
            // The cancel button is shown on every page start, so it stays visible for the whole
            // print job.
            barButtonItem_Printing_Cancel.Visibility = BarItemVisibility.Always;
        }
        #endregion//Event Handlers       

        #region Methods

        /// <summary>
        /// Initializes the ImageInfoPanel controls
        /// </summary>
        private void InitializeImageInfoPanel()
        {
            // The info control is created in code and docked to fill controlContainer1, then
            // handed to the panel manager that fills it.
            imageInformationUI = new ImageInformationUI();
            controlContainer1.Controls.Add(imageInformationUI);
            imageInformationUI.Dock = DockStyle.Fill;
            _imageInformationPanelManager = new ImageInformationPanelManager(imageInformationUI);
        }

        /// <summary>
        /// Initializes the performance manager.
        /// </summary>
        private void InitializePerformanceManager()
        {
            // Seeds every row of the performance panel with zero values before any scan runs.
            _performancePanelManager = new PerformancePanelManager(performanceUI1);
            var info = _performancePanelManager.Info;
            info.SheetCount.Value = "0";
            info.PageCount.Value = "0";
            info.SheetsPerMinute.Value = "0";
            info.PagesPerMinute.Value = "0";
            // These zero values use the same format strings as ScanMgr_ScanPerformanceChanged, so
            // an idle panel reads "0.000", "0.0" or "0.0%" in the same shape as live data.
            info.SecondsPerSheet.Value = string.Format("{0:f3}", 0);
            info.SecondsPerPage.Value = string.Format("{0:f3}", 0);
            info.TotalTime.Value = string.Format("{0:f1}", 0);
            info.TotalCpuTime.Value = string.Format("{0:f1}", 0);
            info.PercentCPU.Value = string.Format("{0:f1}%", 0);
            info.ProcessorCores.Value = "0";
            info.ServerCount.Value ="0";
            info.ServerTotalTime.Value = string.Format("{0:f1}", 0);
            info.ServerTotalCpuTime.Value = string.Format("{0:f1}", 0);
            info.ServerPercentCPU.Value = string.Format("{0:f1}%", 0);
            info.ScanDPI.Value = "0";
            // The color mode, sides, paper size and orientation defaults are built with the same
            // helpers the performance handler uses, so labels match once real settings replace
            // them.
            info.MasterImageColorMode.Value = ToolkitManager.GetEnumString(ColorMode.BlackAndWhite);
            info.Sides.Value = Commands.SidesLabel(ScannerSetting.Sides.Front);
            info.OutputColorMode.Value = ToolkitManager.GetEnumString(ColorMode.BlackAndWhite);
            info.PaperSize.Value = ToolkitManager.GetEnumString(ScannerSetting.PaperSize.Letter);
            info.PaperOrientation.Value = ToolkitManager.GetEnumString(ScannerSetting.PaperOrientation.Portrait);
            
            // the options below are not persisted when Advance mode is off - so OK if they are not included here
            var ignore = new[] { info.TotalCpuTime, info.PercentCPU, info.ProcessorCores, info.ServerCount, info.ServerTotalTime, info.ServerTotalCpuTime, info.ServerPercentCPU, };
            // The advanced-only rows are passed here with false; every other row keeps the
            // manager's default handling.
            _performancePanelManager.SetPersistVisibility(false, ignore);
        }
       #endregion //Methods

        #region Scan Manager Event Handlers

        /// <summary>
        /// Handles the UpdateZoomScaleUI event of the _thumbnailManager control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void _thumbnailManager_RequestUpdateZoomScaleUI(object sender, EventArgs e)
        {
            // Copies the thumbnail manager's current display size into the status bar zoom
            // control, so the two stay in step when the thumbnails change size.
            galtarixRibbonStatusBar1.ZoomScaleValue = _thumbnailManager.ThumbnailDisplaySize;
        }
        
        /// <summary>
        /// Scan manager import error call-back.
        /// </summary>
        /// <param name="sender">The object initiating this call-back.</param>
        /// <param name="e">Call-back argument.</param>
        private void _scanMgr_ImportError(object sender, ImportErrorEventArgs e)
        {
            // Import errors can come from a background thread, so the handler re-posts itself to
            // the UI thread before logging and showing a dialog.
            if (InvokeRequired)
            {
                BeginInvoke(new EventHandler<ImportErrorEventArgs>(_scanMgr_ImportError), new object[] {sender, e});
                return;
            }

            // The exception is logged at Minimal level before the message box, so it is kept even
            // if the user closes the dialog at once.
            LogManager.GetInstance().Log(this, e.Exception, LogLevel.Minimal);
            // The user sees text from BuildMessageBasedOnRule applied to the exception message,
            // not the raw exception.
            MsgBox.ShowError(this, UtilityHelper.BuildMessageBasedOnRule(e.Exception.Message));
        }

        /// <summary>
        /// Scan error call-back.
        /// </summary>
        /// <param name="sender">The object initiating this call-back.</param>
        /// <param name="e">Call-back argument.</param>
        private void _scanMgr_ScanError(object sender, ScanErrorArgs e)
        {
            // Same UI-thread marshalling as the other scan callbacks, because this handler shows
            // either a balloon or a modal error box.
            if (InvokeRequired)
            {
                BeginInvoke(new EventHandler<ScanErrorArgs>(_scanMgr_ScanError), new object[] {sender, e});
                return;
            }
            // A KerrCode of -37 is shown as a balloon and returns early, so it is neither logged
            // nor shown in the error dialog.
            if(e.KerrCode == -37)
            {
               ShowBalloonEx(e.Message);
               return;
            }
            // All other codes are logged and shown as "code - message", for example "-12 - text".
            LogManager.GetInstance().Log(this, e.Message, LogLevel.Minimal);
            MsgBox.ShowError(this, string.Format("{0} - {1}", e.KerrCode, e.Message));
        }

        /// <summary>
        /// Scan manager new sheet available call-back.
        /// </summary>
        /// <param name="sender">The object initiating this call-back.</param>
        /// <param name="e">Call-back argument.</param>
        private void _scanMgr_NewSheetAvailable(object sender, NewSheetAvailableEventArgs e)
        {
            // Sheet notifications are re-posted to the UI thread because they update the status
            // bar caption.
            if (InvokeRequired)
            {
                BeginInvoke(new EventHandler<NewSheetAvailableEventArgs>(_scanMgr_NewSheetAvailable),
                    new object[] {sender, e});
                return;
            }

            // only change the status bar for page count at this time, scan performance handles the sheet count
            if (_newState == ApplicationState.Importing)
            {
                // A sheet with no back image adds one page and a two-sided sheet adds two. Three
                // sheets of which one is two-sided make four pages.
                if (e.Sheet.Back == null)
                    _lastPageCount++;
                else
                    _lastPageCount += 2;

                // The shown count is capped at the room left under MaximumDemoPages after the
                // _startedPageCount pages already held. If the maximum were 10 and 4 pages were
                // held, counts of 7 or more would show as 6.
                var docCountForDemoVersion = Math.Min(_lastPageCount, DocumentManager.MaximumDemoPages - _startedPageCount);
                // Exactly one page picks the singular import text; every other value, including
                // zero or a negative cap, picks the plural text.
                if (docCountForDemoVersion == 1)
                    barStaticItem_Statusbar_StatusMessage.Caption = string.Format(Resources.StatusBar_Importing_Singular,
                        docCountForDemoVersion);
                else
                    barStaticItem_Statusbar_StatusMessage.Caption = string.Format(Resources.StatusBar_Importing_Plural,
                        docCountForDemoVersion);
            }
               
        }

        /// <summary>
        /// Handles the ScanPerformanceChanged event of the ScanMgr control to update the performance panel and status bar.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="ScanPerformanceChangedEventArgs"/> instance containing the event data.</param>
        private void ScanMgr_ScanPerformanceChanged(object sender, ScanPerformanceChangedEventArgs e)
        {
            // Performance updates are marshalled to the UI thread because they change both the
            // status bar and the performance panel.
            if (InvokeRequired)
            {
                BeginInvoke(new EventHandler<ScanPerformanceChangedEventArgs>(ScanMgr_ScanPerformanceChanged), new object[] {sender, e});
                return;
            }

            // only change the status bar for page count at this time, scan performance handles the sheet count
            if (_newState == ApplicationState.Scanning)
            {
                // A value of -1 in _lastPageCount marks a new scan session. The document's current
                // page count is recorded once as _startedPageCount, so later updates measure the
                // cap against the pages present before this scan.
                if (_lastPageCount == -1) // scanning is starting a new scan session
                {
                    _lastPageCount = e.ScanPerformance.PageCount;
                    _startedPageCount = _documentManager.PageCount;
                }
                else
                {
                    // Later updates in the same session only take the scanner's cumulative page
                    // count; _startedPageCount keeps its session-start value.
                    _lastPageCount = e.ScanPerformance.PageCount;
                }

               
                // Same cap as in the import handler. With a maximum of 10 and 4 pages at start, a
                // scanner count of 9 is shown as 6.
                var docCountForDemoVersion = Math.Min(_lastPageCount, DocumentManager.MaximumDemoPages - _startedPageCount);
                if (docCountForDemoVersion == 1)  
                    barStaticItem_Statusbar_StatusMessage.Caption = string.Format(Resources.StatusBar_Scanning_Singular, docCountForDemoVersion);	
                else 
                    barStaticItem_Statusbar_StatusMessage.Caption = string.Format(Resources.StatusBar_Scanning_Plural, docCountForDemoVersion);	
            }

            // update the performance panel
            var info = _performancePanelManager.Info;
            // The panel is refreshed on every event whatever the application state, so it keeps
            // the last scan's figures after the status bar stops updating.
            info.SheetCount.Value = e.ScanPerformance.SheetCount.ToString();
            info.PageCount.Value = e.ScanPerformance.PageCount.ToString();
            // Rates are shown with no decimals, per-item seconds with three, and totals and
            // percentages with one, the same formats the panel is seeded with.
            info.SheetsPerMinute.Value = string.Format("{0:f0}", e.ScanPerformance.SheetsPerMinute);
            info.PagesPerMinute.Value = string.Format("{0:f0}", e.ScanPerformance.PagesPerMinute);
            info.SecondsPerSheet.Value = string.Format("{0:f3}", e.ScanPerformance.SecondsPerSheet);
            info.SecondsPerPage.Value = string.Format("{0:f3}", e.ScanPerformance.SecondsPerPage);
            info.TotalTime.Value = string.Format("{0:f1}", e.ScanPerformance.TotalTime);
            info.TotalCpuTime.Value = string.Format("{0:f1}", e.ScanPerformance.TotalCpuTime);
            info.PercentCPU.Value = string.Format("{0:f1}%", e.ScanPerformance.PercentCPU);
            // The processor and server counts come from static members of ScanPerformance, not
            // from the event's instance.
            info.ProcessorCores.Value = ScanPerformance.ProcessorCount.ToString();
            info.ServerCount.Value = ScanPerformance.VrsServerCount.ToString();
            info.ServerTotalTime.Value = string.Format("{0:f1}", e.ScanPerformance.ServerTotalTime);
            info.ServerTotalCpuTime.Value = string.Format("{0:f1}", e.ScanPerformance.ServerTotalCpuTime);
            info.ServerPercentCPU.Value = string.Format("{0:f1}%", e.ScanPerformance.ServerPercentCPU);
            // The scan setting rows are read from the scan manager's live settings at the time of
            // each event, not from the event data.
            info.ScanDPI.Value = _scanMgr.ScanSettings.DPI.Value.ToString();
            info.MasterImageColorMode.Value =
                ToolkitManager.GetEnumString(_scanMgr.ScanSettings.MasterImageColorMode.Value);
            info.Sides.Value = Commands.SidesLabel(_scanMgr.ScanSettings.Sides.Value);
            info.OutputColorMode.Value = ToolkitManager.GetEnumString(_scanMgr.ScanSettings.OuputColorMode.Value);
            info.PaperSize.Value = ToolkitManager.GetEnumString(_scanMgr.ScanSettings.PaperSize.Value);
            info.PaperOrientation.Value = ToolkitManager.GetEnumString(_scanMgr.ScanSettings.PaperOrientationController.Value);
        }
        #endregion//Scan Manager Event Handlers

        #region Exit

        /// <summary>
        /// Exits this instance.
        /// </summary>
        private void Exit()
        {
            // Both settings saves run before the managers are shut down. SaveApplicationSettings
            // reads _thumbnailManager and the viewer, and UninitializeManagersAndEvents sets
            // _thumbnailManager to null, so reversing the order would fail with a null reference.
            SaveScanSettings();
            SaveApplicationSettings();
            LogManager.GetInstance().Log(this, "Exiting all managers", LogLevel.VeryVerbose);
            // Only after settings are written are the managers unsubscribed and exited; the log
            // lines before and after bracket that phase.
            UninitializeManagersAndEvents();
            LogManager.GetInstance().Log(this, "All managers exited succssfully", LogLevel.VeryVerbose);
        }

        /// <summary>
        /// Saves the scan settings.
        /// </summary>
        private void SaveScanSettings()
        {
            // The scan settings file lives under the application data path with the name from
            // ScanSettings.DefaultFileName.
            var settingsPath = Path.Combine(_applicationSettings.ApplicationDataPath, ScanSettings.DefaultFileName);
            // Any existing file at that path is deleted first, so Save always starts with no file
            // there.
            if (File.Exists(settingsPath))
                File.Delete(settingsPath);
            _scanSettings.Save(settingsPath);
        }

        /// <summary>
        /// Saves the application settings.
        /// </summary>
        private void SaveApplicationSettings()
        {
            // Collects the ribbon, window, panel, thumbnail and viewer state into
            // _applicationSettings, then writes the settings once at the end.
            var qatStr = GetQATButtons();
            _applicationSettings.QuickAccessToolbar = qatStr;
            _applicationSettings.QuickAccessToolbarLocation = Ribbon.ToolbarLocation.ToString();
            // WindowState, Location and Size are stored as they are now. MainForm_Load applies
            // Location and Size again only when they differ from the defaults.
            _applicationSettings.WindowState = WindowState;
            _applicationSettings.Location = Location;
            _applicationSettings.Size = Size;
            _applicationSettings.IsRibbonMinimized = ribbon.Minimized;
            _applicationSettings.PerformanceAdvanced = performanceUI1.AdvancedMode;
            _applicationSettings.ThumbnailSize = _thumbnailManager.ThumbnailDisplaySize;
            _applicationSettings.ZoomScale = viewer_singleImageViewer.SingleImageViewer.ZoomScale;
            _applicationSettings.ZoomMode = viewer_singleImageViewer.SingleImageViewer.ZoomMode;
            _applicationSettings.BandingMode = viewer_singleImageViewer.SingleImageViewer.BandingMode;
            _applicationSettings.Theme = defaultLookAndFeel.LookAndFeel.SkinName;
            // The tab index is stored only when a page is selected; otherwise the earlier stored
            // index stays.
            if (ribbon.SelectedPage != null)
                _applicationSettings.SelectedTabIndex = ribbon.SelectedPage.PageIndex;
            // The dock layout goes to its own XML file, and a failure there is swallowed so the
            // remaining settings are still saved.
            try
            {
                dockManager_Performance_ImageInfo.SaveLayoutToXml(_xmlDockPanelFile);
            }
            catch (Exception)
            {
                //just continue on with the exit process
            }

            // SaveSettings runs last so every field assigned above is included in one write.
            _applicationSettings.SaveSettings();
        }

        /// <summary>
        /// Sets the output type of the file. e.g. Sets the tab on the Output ribbon (e.g. TIFF, RTF, etc.)
        /// </summary>
        /// <param name="outputType">Type of the output.</param>
        /// <param name="isMultiPage">If set to <c>true</c> [is multi page].</param>
        private void SetOutputFileType(OutputType outputType, bool isMultiPage)
        {
            // Only the first group of the file type gallery is searched, and the loop stops at the
            // first item it checks.
            foreach (GalleryItem galleryItem in galleryDropDown_Home_File_Type.Gallery.Groups[0].Items)
            {
                // An item is checked when its Tag maps to the requested output type;
                // UpdateFileGroupItemsState then updates the related file group controls for that
                // item.
                if (UtilityHelper.GetOutputType(galleryItem.Tag.ToString()) == outputType)
                {
                    galleryItem.Checked = true;
                    UpdateFileGroupItemsState(galleryItem);
                    break;
                }
                // For a multipage TIFF request, the icon item is also accepted. Whichever of the
                // TIFF or icon items comes first in the gallery is the one checked.
                if (UtilityHelper.GetOutputType(galleryItem.Tag.ToString())== OutputType.icon && isMultiPage && outputType== OutputType.tiff)
                {
                    galleryItem.Checked = true;
                    UpdateFileGroupItemsState(galleryItem);
                    break;
                }
                
            }
        }

        /// <summary>
        /// Gets the type of the file.
        /// </summary>
        /// <param name="outputType">Type of the output.</param>
        /// <returns></returns>
        private FileTypeInformation GetFileTypeInformation(OutputType outputType)
        {
            // Returns the first configured entry whose FileType matches; with no match, a newly
            // built FileTypeInformation is returned, so callers never get null.
            foreach (FileTypeInformation fileTypeInformation in _applicationSettings.FileTypes)
            {
                if (fileTypeInformation.FileType == outputType)
                    return fileTypeInformation;
            }

            return new FileTypeInformation();
        }
        #endregion//Exit

        #region Exiting

        /// <summary>
        /// Unsubscribes the manager events and exits all managers.
        /// </summary>
        private void UninitializeManagersAndEvents()
        {
            // Each manager has its handlers removed before Exit is called, so no callback reaches
            // this form during or after shutdown. Each field is then set to null, so a second call
            // skips that manager.
            if (_scanMgr != null)
            {
                _scanMgr.ScanPerformanceChanged -= ScanMgr_ScanPerformanceChanged;
                _scanMgr.NewSheetAvailable -= _scanMgr_NewSheetAvailable;
                _scanMgr.ScanError -= _scanMgr_ScanError;
                _scanMgr.ImportFileError -=_scanMgr_ImportError;

                LogManager.GetInstance().Log(this, "_scanMgr.Exit() (pre)", LogLevel.VeryVerbose);
                // The pre and post log lines around each Exit call show in the log which manager's
                // shutdown was underway if it does not return.
                _scanMgr.Exit();
                LogManager.GetInstance().Log(this, "_scanMgr.Exit() (post)", LogLevel.VeryVerbose);
                _scanMgr = null;
            }

            if (_documentManager != null)
            {
                // All five document event subscriptions are removed before the document manager
                // exits.
                _documentManager.DocumentError -= _documentManager_DocumentError;
                _documentManager.PagesUnselected -= DocumentManager_PagesUnselected;
                _documentManager.PagesSelected -= DocumentManager_PagesSelected;
                _documentManager.CurrentPageChanged -= DocumentManager_CurrentPageChanged;
                _documentManager.PagesListChanged -= DocumentManager_PagesListChanged;

                LogManager.GetInstance().Log(this, "_documentManager.Exit() (pre)", LogLevel.VeryVerbose);
                _documentManager.Exit();
                LogManager.GetInstance().Log(this, "_documentManager.Exit() (post)", LogLevel.VeryVerbose);
                _documentManager = null;
            }

            if (_commandsManager != null)
            {
                // Unsubscribing ApplicationStateChanged stops state changes from reaching this
                // form while the commands manager shuts down.
                _commandsManager.ApplicationStateChanged -= CommandsManager_ApplicationStateChanged;
                LogManager.GetInstance().Log(this, "_commandsManager.Exit() (pre)", LogLevel.VeryVerbose);
                _commandsManager.Exit();
                LogManager.GetInstance().Log(this, "_commandsManager.Exit() (post)", LogLevel.VeryVerbose);
                _commandsManager = null;
            }

            if (_thumbnailManager != null)
            {
                // The zoom request handler is removed first, since it reads _thumbnailManager,
                // which is set to null after Exit.
                _thumbnailManager.RequestUpdateZoomScaleUI -= _thumbnailManager_RequestUpdateZoomScaleUI;
                LogManager.GetInstance().Log(this, "_thumbnailManager.Exit() (pre)", LogLevel.VeryVerbose);
                _thumbnailManager.Exit();
                LogManager.GetInstance().Log(this, "_thumbnailManager.Exit() (post)", LogLevel.VeryVerbose);
                _thumbnailManager = null;
            }

            if (_singleImageManager != null)
            {
               
                // No event handlers are removed for the single image manager here before it exits.
                LogManager.GetInstance().Log(this, "_singleImageManager.Exit() (pre)", LogLevel.VeryVerbose);
                _singleImageManager.Exit();
                LogManager.GetInstance().Log(this, "_singleImageManager.Exit() (post)", LogLevel.VeryVerbose);
                _singleImageManager = null;
            }

            // The print controller is cast to PrintControllerWithStatusBar to remove the paging
            // handlers, so the cast throws if another controller type is installed. The print
            // manager is then disposed instead of exited.
            if (_printManager != null)
            {
                ((PrintControllerWithStatusBar)_printManager.PrintDocument.PrintController).EndPrinting -= MainForm_EndPrinting;
                ((PrintControllerWithStatusBar)_printManager.PrintDocument.PrintController).StartPaging -= MainForm_StartPaging;
                LogManager.GetInstance().Log(this, "_printManager.Exit() (pre)", LogLevel.VeryVerbose);
                _printManager.Dispose();
                LogManager.GetInstance().Log(this, "_printManager.Exit() (post)", LogLevel.VeryVerbose);
                _printManager = null;
            }

           
            // The settings change handler is removed last; _scanSettings is kept because
            // SaveScanSettings has already used it.
            if (_scanSettings != null)
                _scanSettings.ScanSettingsChanged -= ScanSettingsChanged;
            
        }
        #endregion//Exiting

        #region Form Events

     
        /// <summary>
        /// Provides keyboard access to the Font Size combo box.
        /// </summary>
        /// <param name="sender">The object that sent the event.</param>
        /// <param name="e">A KeyEventArgs that contains the event data.</param>
        private void repoItem_ScanSettings_ImprintingAnnotation_FontSize_KeyUp(object sender, KeyEventArgs e)
        {
            // KeyData must equal Up or Down exactly, so a modified key such as Shift+Up does not
            // open the list.
            if (e.KeyData == Keys.Up || e.KeyData == Keys.Down)
            {
                // The sender is cast to ImageComboBoxEdit, so this handler only works on editors
                // of that type.
                var fontSizeCombo = (ImageComboBoxEdit)sender;
                // The popup is opened only when closed, so holding an arrow key does not reopen
                // it.
                if (!fontSizeCombo.IsPopupOpen)
                    fontSizeCombo.ShowPopup();
            }
           
        }
        /// <summary>
        /// Provides keyboard access to the Text Orientation combo box.
        /// </summary>
        /// <param name="sender">The object that sent the event.</param>
        /// <param name="e">A KeyEventArgs that contains the event data.</param>
        private void repoItem_ScanSettings_ImprintingAnnotation_TextOrientation_KeyUp(object sender, KeyEventArgs e)
        {
            // Same rule as the font size handler: a plain Up or Down key opens the orientation
            // list if it is not already open.
            if (e.KeyData == Keys.Up ||
                e.KeyData == Keys.Down)
            {
                var textOrientationCombo = (ImageComboBoxEdit) sender;
                if (!textOrientationCombo.IsPopupOpen)
                    textOrientationCombo.ShowPopup();
            }
        }


        /// <summary>
        /// Turns off the delete buttons for built-in ribbon items (skins and built-in quick access toolbar buttons).
        /// </summary>
        /// <param name="sender">The object that sent the event.</param>
        /// <param name="e">A RibbonCustomizationMenuEventArgs that contains the event data.</param>
        private void ribbon_ShowCustomizationMenu(object sender, RibbonCustomizationMenuEventArgs e)
        {
            // Errors while adjusting the menu are logged and shown instead of escaping the ribbon
            // event.
            try
            {
                // Disabled when there is no hit info or item, when the item is a BarStaticItem, or
                // when the click is on an item that IsAllowedToAddorRemoveRibbonItemFromQAT
                // rejects. Clicks outside an item with a valid item link stay enabled.
                var selectable = !(e.HitInfo == null // Prevent exceptions from unexpected mouse clicks on the ribbon.
                                   || e.HitInfo.Item == null
                                   || e.HitInfo.Item.Item is BarStaticItem
                                   || (e.HitInfo.InItem && !IsAllowedToAddorRemoveRibbonItemFromQAT(e.HitInfo.Item.Item)));
                // Only the first two entries of the customization menu are switched; the others
                // are left as the ribbon built them.
                e.CustomizationMenu.ItemLinks[0].Item.Enabled = selectable;
                e.CustomizationMenu.ItemLinks[1].Item.Enabled = selectable;
            }
            catch (Exception ex)
            {
                LogManager.GetInstance().Log(this, ex, LogLevel.ErrorsOnly);
                MsgBox.ShowError(this, UtilityHelper.BuildMessageBasedOnRule(ex.Message));
            }
        }


        /// <summary>
        /// Process for creating Galtarix VRS UI class instances during the form's Load call-back.
        /// </summary>
        /// <param name="sender">The object that sent the event.</param>
        /// <param name="e">An EventArgs that contains the event data.</param>
        private void MainForm_Load(object sender, EventArgs e)
        {
            // Window State is persisted in the settings but might have been set state during command line validation so ignore until now
            WindowState = _applicationSettings.WindowState;
            // Location and Size are applied only when they differ from the defaults, so settings
            // that were never saved keep the designer placement.
            if (BaseApplicationSettings.DefaultLocation != _applicationSettings.Location)
                Location = _applicationSettings.Location;
            if (BaseApplicationSettings.DefaultSize != _applicationSettings.Size)
                Size = _applicationSettings.Size;
            // The skin gallery is adjusted before the quick access toolbar and ribbon state are
            // restored.
            DevExExtensions.GaltarixCustomizeSkinRibbonGallery(barSkinGallery_Resources_Theme);
            UpdateQuickAccessToolbar();
            ribbon.Minimized = _applicationSettings.IsRibbonMinimized;
            barButtonItem_Home_File_Multipage.Down = _applicationSettings.IsMultiPage;
            // The multipage toggle is set before the output type, and the same stored flag is
            // passed in, so a multipage TIFF setting can select the icon gallery item.
            SetOutputFileType(_applicationSettings.OutputFileType, _applicationSettings.IsMultiPage);
            // The thumbnail size is applied first and then read back for the zoom track, so the
            // track shows the size the manager actually holds.
            _thumbnailManager.ThumbnailDisplaySize = _applicationSettings.ThumbnailSize;
            _commandsManager.UpdateZoomTrack(_thumbnailManager.ThumbnailDisplaySize);
            // The stored tab is applied only when a page is selected, the index is in range (for
            // example index 2 needs at least 3 pages), and it differs from the current page.
            if (ribbon.SelectedPage != null &&
                ribbon.Pages.Count > _applicationSettings.SelectedTabIndex &&
                _applicationSettings.SelectedTabIndex >= 0 &&
                ribbon.SelectedPage.PageIndex != _applicationSettings.SelectedTabIndex)
                ribbon.SelectedPage = ribbon.Pages[_applicationSettings.SelectedTabIndex];
            performanceUI1.AdvancedMode = _applicationSettings.PerformanceAdvanced;
            try // try to restore the docking panel state
            {
                // The panel captions are saved before the layout is restored and put back after
                // it, so they stay as currently set and not as held in the stored layout.
                var perf = dockPanel_Performance.Text;
                var info = dockPanel_ImageInfo.Text;
                // If the layout file is missing or unreadable, the catch below keeps the
                // designer's default docking.
                dockManager_Performance_ImageInfo.RestoreLayoutFromXml(_xmlDockPanelFile);
                dockPanel_Performance.Text = perf;
                dockPanel_ImageInfo.Text = info;
            }
            catch (Exception) // if error due to missing file, etc. use the default
            {
            }

            // RestrictUpdateZoomMode is turned off while the stored zoom mode and scale are
            // applied, then set back to its earlier value.
            var oldLocked = viewer_singleImageViewer.SingleImageViewer.RestrictUpdateZoomMode;
            viewer_singleImageViewer.SingleImageViewer.RestrictUpdateZoomMode = false;
            viewer_singleImageViewer.SingleImageViewer.ZoomMode = _applicationSettings.ZoomMode;
            // A stored scale is applied only in ZoomPercent mode. A value the viewer rejects is
            // ignored and the viewer keeps its own scale.
            if(_applicationSettings.ZoomMode == ZoomMode.ZoomPercent)
                try
                {
                    viewer_singleImageViewer.SingleImageViewer.ZoomScale = _applicationSettings.ZoomScale;
                }
                catch (Exception)
                {
                    //Ignore error
                }
            viewer_singleImageViewer.SingleImageViewer.RestrictUpdateZoomMode = oldLocked;
            viewer_singleImageViewer.SingleImageViewer.OptionsBehavior.AllowPan = true;
            viewer_singleImageViewer.SingleImageViewer.BandingMode = _applicationSettings.BandingMode;
            ShowInTaskbar = true;
            // After a one second pause the form fades in from fully transparent, adding 0.1
            // opacity every 100 ms. Application.DoEvents lets the form repaint between steps, so
            // it takes about ten steps to become opaque.
            Thread.Sleep(1000);
            Opacity = .0;
            while (Opacity < 1)
            {
                Thread.Sleep(100);
                Application.DoEvents();
                Opacity += .1;
            }
           
        }
        #endregion//Form Events
    }
}
