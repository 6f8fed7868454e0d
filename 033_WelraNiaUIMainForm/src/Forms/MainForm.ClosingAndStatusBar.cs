/*
 * Handles closing, ribbon commands, saving and status bar refresh for the main scanning form.
 * Closing can be refused, deferred while a scan or import stops, or preceded by a save prompt;
 * once it goes ahead, the application images folder is deleted. Every ribbon click passes through
 * one handler, guarded by an interlocked flag so a click arriving while another is being handled
 * is dropped; most clicks are delegated to _commandsManager. Saving shows a save dialog whose
 * FileOk check handles long paths and existing files before _commandsManager.Save runs. Output
 * type, compression and multipage choices are kept in _applicationSettings, including its per-type
 * FileTypes list.
 */
using System;
using System.ComponentModel;
using System.Drawing.Drawing2D;
using System.IO;
using System.Threading;
using System.Windows.Forms;

using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraBars.Ribbon.ViewInfo;
using DevExpress.Skins;
using DevExpress.LookAndFeel;

using Galtarix.Eclipse.Toolkit;
using Galtarix.Eclipse.Toolkit.Storage;

using WelraNia.Common;
using WelraNia.UI.Common.Utilities;
using WelraNia.UI.MainForm.Properties;


namespace WelraNia.UI.MainForm.Forms
{
    /// <summary>
    /// The VRS main form class
    /// </summary>
    public partial class MainForm : RibbonForm, IKeyboardActor
    {
        #region Event Handlers

        /// <summary>
        /// Handles the Closing event of the MainForm control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.ComponentModel.CancelEventArgs"/> instance containing the event data.</param>
        private void MainForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Checks run in this order. A stop already in progress refuses the close.
            // _commandsManager may refuse exit. An active import or scan is asked to stop and the
            // close is cancelled. Only when the application is idle is the user asked to save.
            try
            {
                // A stop requested by an earlier close is still running, so this close is refused
                // at once.
                if ( _isStoppingActionBeforeExit )
                {
                    e.Cancel = true;
                    return;
                }
                if ( !_commandsManager.CanExitApplication())
                {
                    e.Cancel = true;
                    return;
                }

                ApplicationState appState = _commandsManager.GetCurrentApplicationState();
                if ( appState == ApplicationState.Converting )
                {
                    barStaticItem_Statusbar_StatusMessage.Caption = Resources.StatusBar_Wait_Stop_Importing;
                    _isStoppingActionBeforeExit = true;
                }
                else if ( appState == ApplicationState.Scanning )
                {
                    barStaticItem_Statusbar_StatusMessage.Caption = Resources.StatusBar_Wait_Stop_Scanning;
                    _isStoppingActionBeforeExit = true;
                }
                // Stop is disabled so it cannot be pressed again while StopActionBeforeExit runs,
                // and this close is cancelled.
                if ( _isStoppingActionBeforeExit )
                {
                    barButtonItem_Home_Scan_Stop.Enabled = false;
                    _commandsManager.StopActionBeforeExit();
                    e.Cancel = true;
                    return;
                }
                // AskForSaveAll fills resultAsk. Yes opens the save flow for all pages, and its
                // result replaces resultAsk, so cancelling that dialog also cancels closing. No
                // lets closing continue without saving.
                DialogResult resultAsk = DialogResult.None;
                _commandsManager.AskForSaveAll( ref resultAsk);
                if ( resultAsk == DialogResult.Yes )
                {
                    resultAsk = MainForm_SaveDocument(true );
                }
                if ( resultAsk == DialogResult.Cancel )
                {
                    e.Cancel = true;
                }
                // This is reached with Cancel set only from the save path, since the earlier
                // refusals return before it. The ribbon, quick access toolbar, menu, status bar
                // and page navigation are then refreshed.
                if ( e.Cancel)
                {
                    UpdateFileGroupItemsState();
                    UpdateQATItemsState();
                    UpdateApplicationMenuItemsState();
                    UpdateStatusBarControls(); 
                    UpdateStatusForPageNavigation();
                }
            }
            catch (Exception ex)
            {                
                // Any error is logged and shown, and closing is cancelled, which also keeps the
                // images folder in the finally block.
                LogManager.GetInstance().Log(this, ex, LogLevel.ERROR);
                MsgBox.ShowError(this, UtilityHelper.BuildMessageBasedOnRule(ex.Message));
                e.Cancel = true;
            }
            finally
            {
                // Runs on every path, including the early returns. The images folder and its
                // contents are deleted only when the close was not cancelled, and any failure
                // while deleting is ignored.
                try
                {
                    // delete images in case of exit and cannot cancel
                    if (Directory.Exists(_applicationSettings.ApplicationImagesPath) && !e.Cancel)
                    {
                        Directory.Delete(_applicationSettings.ApplicationImagesPath, true);
                    }
                }
                catch (Exception)
                {
                }
            }
        }

        /// <summary>
        /// Handles the FormClosed event of the MainForm control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.Forms.FormClosedEventArgs"/> instance containing the event data.</param>
        private void MainForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Called once the form has actually closed, after FormClosing allowed it.
            Exit();
        }

        /// <summary>
        /// Handles the GalleryItemClick event of the galleryDropDown_Resources_Themes control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="DevExpress.XtraBars.Ribbon.GalleryItemClickEventArgs"/> instance containing the event data.</param>
        private void galleryDropDown_Resources_Themes_GalleryItemClick(object sender, DevExpress.XtraBars.Ribbon.GalleryItemClickEventArgs e)
        {
             // The clicked caption is translated to a DevExpress skin name, applied to the form's
             // look and feel, and passed to _commandsManager.
             UpdateThemeGroupItemsState(e.Item);
             defaultLookAndFeel.LookAndFeel.SetSkinStyle (SkinNameTranslator.ToDevXThemeName(e.Item.Caption));

             
             _commandsManager.SwitchTheme(SkinNameTranslator.ToDevXThemeName(e.Item.Caption));
        }

        /// <summary>
        /// Handles the GalleryItemClick event of the galleryDropDown_Home_File_Type control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="DevExpress.XtraBars.Ribbon.GalleryItemClickEventArgs"/> instance containing the event data.</param>
        private void galleryDropDown_Home_File_Type_GalleryItemClick(object sender, DevExpress.XtraBars.Ribbon.GalleryItemClickEventArgs e)
        {
            // The gallery item's Tag holds the output type text. That type's stored
            // FileTypeInformation restores compression and multipage into _applicationSettings
            // before the ribbon is updated.
            OutputType sOutputType = UtilityHelper.GetOutputType( e.Item.Tag.ToString());

            FileTypeInformation fileType = GetFileTypeInformation( sOutputType);
            _applicationSettings.OutputFileCompression = fileType.CompressionFormat;
            _applicationSettings.IsMultiPage = fileType.IsMultiPage;

            UpdateFileGroupItemsState(e.Item);
            BarItem compressionBarItem = GetCheckedCompressionFormat();
            // The commands manager gets the checked compression button's format, or Default when
            // none is checked, and then the multipage button's state.
            _commandsManager.SetOutFileType( UtilityHelper.GetOutputType( e.Item.Tag.ToString()), 
                                            (compressionBarItem != null) ? UtilityHelper.GetCompressionFormat( compressionBarItem.Name) : CompressionFormat.Default);
            _commandsManager.SetMutltiPageType( barButtonItem_Home_File_Multipage.Down != false);
        }

        /// <summary>
        /// Handles the ItemClick event of the ribbon control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="DevExpress.XtraBars.ItemClickEventArgs"/> instance containing the event data.</param>
        private void ribbon_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Exchange sets the flag to 1 and returns the old value, so the click is handled only
            // when the old value was 0. A click raised while another is still being handled is
            // dropped. The finally block resets the flag to 0 even if a command throws.
            if ( Interlocked.Exchange(ref m_nDisableRibbonItemClickEvent, 1) == 0 )
            {
                try
                {
                    if (e.Item == barButtonItem_PageHeader_MinimizeRibbon)
                    {
                        UpdateRibbonControlState();
                    }
                    else if (e.Item == barButtonItem_Home_Scan_ScanOne)
                    {
                        _commandsManager.ScanOne();
                    }
                    else if (e.Item == barButtonItem_Home_Scan_ScanAll)
                    {
                        _commandsManager.ScanAll();
                    }
                    else if (e.Item == barButtonItem_Home_Scan_Stop)
                    {
                        _commandsManager.StopScan();
                        // Stop is disabled as soon as the stop is requested.
                        barButtonItem_Home_Scan_Stop.Enabled = false;
                    }
                    else if (e.Item == barButtonItem_Home_File_Delete)
                    {
                        _commandsManager.Delete();
                    }
                    else if (e.Item == barButtonItem_Home_File_Import)
                    {
                        _commandsManager.Open();
                    }
                    else if (e.Item == barButtonItem_Home_File_Type_CCITTGroup4 ||
                             e.Item == barButtonItem_Home_File_Type_Uncompressed ||
                             e.Item == barButtonItem_Home_File_Type_CCITTGroup3 ||
                             e.Item == barButtonItem_Home_File_Type_CCITTGroup3_2D ||
                             e.Item == barButtonItem_Home_File_Type_TIFF2 ||
                             e.Item == barButtonItem_Home_File_Type_LZW ||
                             e.Item == barButtonItem_Home_File_Type_JPEG ||
                             e.Item == barButtonItem_Home_File_Type_JPEGTN2 ||
                             e.Item == barButtonItem_Home_File_Type_PackBytes ||
                             e.Item == barButtonItem_Home_File_Type_DeflateInflate)
                    {
                        // Compression buttons act as toggles: a pressed button sets its format,
                        // and an unpressed one sets Default. The checked file type's ribbon state
                        // and FileTypes entry are then updated.
                        _commandsManager.SetCompressionFormatType((e.Item as BarButtonItem).Down ? UtilityHelper.GetCompressionFormat(e.Item.Name)
                                                                            : CompressionFormat.Default);
                        GalleryItem fileType = GetCheckedFileType();
                        UpdateCompressFormatGroupItemsState(fileType );
                        UpdateFileTypes(fileType );
                    }
                    else if (e.Item == barButtonItem_Home_File_Multipage)
                    {
                        _commandsManager.SetMutltiPageType(barButtonItem_Home_File_Multipage.Down);
                        GalleryItem fileType = GetCheckedFileType();
                        UpdateFileTypes(fileType );
                    }
                    else if (e.Item == barButtonItem_Home_File_SaveAll)
                    {
                        int nSelectedPageCount = _documentManager.GetSelectedPages().Count;
                        // All pages are saved when every page is selected or none is. For example,
                        // with 5 pages, 2 selected saves only those 2, and 0 selected saves all 5.
                        // The dialog result is not used here.
                        this.MainForm_SaveDocument(_documentManager.PageCount == nSelectedPageCount || 0 == nSelectedPageCount);
                    }
                    else if (e.Item == barButtonItem_Home_ImageQuality_VRSSettings)
                    {
                        _commandsManager.ShowVIV();
                    }
                    else if (e.Item == barButtonItem_Home_Scanner_Select)
                    {
                        _commandsManager.ShowScannerSelection();
                    }
                    else if (e.Item == barButtonItem_ScanSettings_BarCode_Types_Aztec ||
                             e.Item == barButtonItem_ScanSettings_BarCode_Types_Codabar ||
                             e.Item == barButtonItem_ScanSettings_BarCode_Types_Code128 ||
                             e.Item == barButtonItem_ScanSettings_BarCode_Types_Code39 ||
                             e.Item == barButtonItem_ScanSettings_BarCode_Types_Code93 ||
                             e.Item == barButtonItem_ScanSettings_BarCode_Types_DataMatrix ||
                             e.Item == barButtonItem_ScanSettings_BarCode_Types_EAN ||
                             e.Item == barButtonItem_ScanSettings_BarCode_Types_Interleaved2of5 ||
                             e.Item == barButtonItem_ScanSettings_BarCode_Types_PDF417 ||
                             e.Item == barButtonItem_ScanSettings_BarCode_Types_PostNet ||
                             e.Item == barButtonItem_ScanSettings_BarCode_Types_QR ||
                             e.Item == barButtonItem_ScanSettings_BarCode_Types_UPCA ||
                             e.Item == barButtonItem_ScanSettings_BarCode_Types_UPCE ||
                             e.Item == barButtonItem_ScanSettings_BarCode_Types)
                    {
                        this.SetBarcodeTypes();
                    }
                    else if (e.Item == barButtonItem_Resources_Support_Help)
                    {
                        _commandsManager.ShowHelp();
                    }
                    else if (e.Item == barButtonItem_Resources_Support_About)
                    {
                        OEMAboutDialog oem = new OEMAboutDialog();
                        oem.ShowDialog(this);
                    }
                    else if (e.Item == barButtonItem_Resources_Galtarix_LearnMore)
                    {
                        _commandsManager.ShowLearnMore();
                    }
                    else if (e.Item == barButtonItem_ApplicationMenu_PrintSetup)
                    {
                        _commandsManager.PrintSetup();
                    }
                    else if (e.Item == barButtonItem_ApplicationMenu_Print)
                    {
                        _commandsManager.Print();
                    }
                    else if (e.Item == barButtonItem_ApplicationMenu_AdminConsole)
                    {
                        _commandsManager.ShowAdminConsole();
                    }
                    else if (e.Item == barButtonItem_ApplicationMenu_Exit)
                    {
                        // Close runs MainForm_FormClosing, which may cancel it.
                        Close();
                    }
                }
                finally
                {
                    Interlocked.Exchange(ref m_nDisableRibbonItemClickEvent, 0);
                }
            }
        }
        /// <summary>
        /// Saves the document.
        /// </summary>
        /// <param name="bSaveAllPage">if set to <c>true</c> [b save all page].</param>
        /// <returns></returns>
        private DialogResult MainForm_SaveDocument(bool bSaveAllPage)
        {
            // Fast scan skips the dialog and returns SaveToOutputFolder's result directly.
            if (IsFastScan)
            {
                return SaveToOutputFolder();
            }

            DialogResult nDialogResult = DialogResult.None;
            bool bProceedSave = false;

            // The suggested extension is a dot plus the checked file type's Tag, lower-cased. For
            // example, a Tag of PDF gives .pdf.
            GalleryItem fileType = GetCheckedFileType();
            string strSaveFileDialogExtenion = string.Format(".{0}", fileType.Tag);
            strSaveFileDialogExtenion = strSaveFileDialogExtenion.ToLower();

            // Save Dialog
            using (SaveFileDialog saveFileDialog = new SaveFileDialog())
            {
                // The dialog's own overwrite prompt is off. Existing files are checked in
                // MainForm_SaveDialog_FileOk instead, including the numbered per-page names.
                saveFileDialog.AddExtension = false;
                saveFileDialog.RestoreDirectory = true;
                saveFileDialog.OverwritePrompt = false;

                // Append actual file extension
                VrsStrings strings = VrsStrings.GetInstance();
                string strFilter;
                // The filter lists one file type matching the extension. Anything other than pdf,
                // tif, jpg or png uses the BMP label, with the pattern repeated in brackets.
                if (string.Compare(".pdf", strSaveFileDialogExtenion, StringComparison.OrdinalIgnoreCase) == 0)
                {
                    strFilter = string.Format("{0}|*{1}", strings.File_Type_PDF, strSaveFileDialogExtenion);
                }
                else if (string.Compare(".tif", strSaveFileDialogExtenion, StringComparison.OrdinalIgnoreCase) == 0)
                {
                    strFilter = string.Format("{0}|*{1}", strings.File_Type_TIF, strSaveFileDialogExtenion);
                }
                else if (string.Compare(".jpg", strSaveFileDialogExtenion, StringComparison.OrdinalIgnoreCase) == 0)
                {
                    strFilter = string.Format("{0}|*{1}", strings.File_Type_JPG_JPEG, strSaveFileDialogExtenion);
                }
                else if (string.Compare(".png", strSaveFileDialogExtenion, StringComparison.OrdinalIgnoreCase) == 0)
                {
                    strFilter = string.Format("{0}|*{1}", strings.File_Type_PNG, strSaveFileDialogExtenion);
                }
                else
                {
                    strFilter = string.Format("{0} (*{1})|*{2}", strings.File_Type_BMP, strSaveFileDialogExtenion, strSaveFileDialogExtenion);
                }

                saveFileDialog.Filter = strFilter;                                
                saveFileDialog.InitialDirectory = ScanConsoleSettings.OutputScannedImagePath;

                // The suggestion is the last saved name with the checked type's extension, in the
                // last saved folder.
                string strFilename = Path.GetFileNameWithoutExtension(ScanConsoleSettings.OutputScannedImageName);
                strFilename = strFilename + strSaveFileDialogExtenion;
                saveFileDialog.FileName = strFilename;
                saveFileDialog.DefaultExt = strSaveFileDialogExtenion;

                saveFileDialog.FileOk += new System.ComponentModel.CancelEventHandler(MainForm_SaveDialog_FileOk);
              
                bProceedSave = false;
                nDialogResult = saveFileDialog.ShowDialog(this);
                // On OK, the chosen folder and name are stored for next time. Cancel leaves
                // settings unchanged, and nothing is saved.
                if (DialogResult.OK == nDialogResult)
                {
                    bProceedSave = true;                    
                    ScanConsoleSettings.OutputScannedImagePath = Path.GetDirectoryName(saveFileDialog.FileName);
                    ScanConsoleSettings.OutputScannedImageName = Path.GetFileName(saveFileDialog.FileName);

                    string strExtension = Path.GetExtension(saveFileDialog.FileName);
                    // Only pdf and tif keep the multipage button's state; every other type is
                    // saved one page per file.
                    if (string.Compare(".pdf", strExtension, StringComparison.OrdinalIgnoreCase)== 0 ||
                            string.Compare(".tif", strExtension, StringComparison.OrdinalIgnoreCase)== 0)
                    {
                        _applicationSettings.IsMultiPage = (barButtonItem_Home_File_Multipage.Down != false);
                    }
                    else
                    {
                        _applicationSettings.IsMultiPage = false;
                    }

                    // The extension the user actually typed, trimmed of spaces and dots, sets
                    // OutputFileType, so it takes precedence over the gallery choice.
                    strExtension = strExtension.Trim(" .".ToCharArray());
                    _applicationSettings.OutputFileType = UtilityHelper.GetOutputType(strExtension);
                }
                // The FileOk handler is removed before the dialog is disposed.
                saveFileDialog.FileOk -= new System.ComponentModel.CancelEventHandler(MainForm_SaveDialog_FileOk);
            }

            //Save dialog
            if (bProceedSave)
            {                
                // Save runs only after OK and with the settings chosen above. The dialog result is
                // returned either way, so a caller such as closing can see Cancel.
                _commandsManager.Save(
                    _applicationSettings.OutputFileType,
                    _applicationSettings.OutputFileCompression,
                    _applicationSettings.IsMultiPage,
                    bSaveAllPage);
            }
            return nDialogResult;
        }

        /// <summary>
        /// Check whether the file name is already existed or the full path is too long.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void MainForm_SaveDialog_FileOk(object sender, CancelEventArgs e)
        {
            // Runs when the user confirms a name, and setting e.Cancel keeps the dialog open. pdf
            // and tif are saved as one file. Other types are saved as one file per page, named
            // with the base name plus a four-digit page number.
            FileDialog fileDialog = sender as FileDialog;

            try
            {
                int nPageCount = _documentManager.PageCount;

                string strSelectedFilePath = fileDialog.FileName;
                string strSavedPath = Path.GetDirectoryName(strSelectedFilePath);
                string strFileNameOnlyWithouthExtention = Path.GetFileNameWithoutExtension(strSelectedFilePath);
                string strExtention = Path.GetExtension(strSelectedFilePath);

                // Tell whether the user want to overwrite existed file or not
                bool bShouldSave = false;

                string strFilename;
                string strTotalPath;
                int nCountingFileOverwritten = 0;

                string strTotalPathOfAllFilesToBeProcessed;
                char cSeparator = Path.DirectorySeparatorChar;
                string cSeparatorAsString = cSeparator.ToString();

                strTotalPathOfAllFilesToBeProcessed = string.Empty;

                // The folder is expanded by Utils.ToLongPathName before any length is measured.
                strSavedPath = Utils.ToLongPathName(strSavedPath);

                if (string.Compare(".pdf", strExtention, StringComparison.OrdinalIgnoreCase) == 0 ||
                    string.Compare(".tif", strExtention, StringComparison.OrdinalIgnoreCase) == 0)
                {
                    if (strSavedPath.EndsWith(cSeparatorAsString))
                    {
                        strTotalPathOfAllFilesToBeProcessed = strSavedPath + strFileNameOnlyWithouthExtention + strExtention;
                    }
                    else
                    {
                        strTotalPathOfAllFilesToBeProcessed = strSavedPath + cSeparator + strFileNameOnlyWithouthExtention + strExtention;
                    }

                    //  Maximum length allowed by Win32 for the file path + file name is 255 
                    if (strTotalPathOfAllFilesToBeProcessed.Length > 255)
                    {
                        string strFilePathTooLongTitle = VrsStrings.GetInstance().FilePathTooLongTitle;
                        ICustomMsgBox msgBox = new DorvolinDevXMessageBox(VrsStrings.GetInstance().FilePathTooLong, strFilePathTooLongTitle);
                        msgBox.Show(this);

                        e.Cancel = true;
                        return;
                    }

                    // An existing file is overwritten only after a Yes answer. No leaves
                    // bShouldSave false, and the dialog stays open.
                    strFilename = string.Format("{0}{1}", strFileNameOnlyWithouthExtention, strExtention);
                    strTotalPath = Path.Combine(strSavedPath, strFilename);
                    if (File.Exists(strTotalPath))
                    {
                        string strMsg = string.Format(VrsStrings.GetInstance().ProcessExistedFile, strTotalPath);
                        if (System.Windows.Forms.DialogResult.Yes == MsgBox.ShowMessage( this, strMsg, MessageBoxIcon.Question, MessageBoxButtons.YesNo, MessageBoxDefaultButton.Button1))
                        {
                            bShouldSave = true;
                        }
                    }
                    else
                    {
                        bShouldSave = true;
                    }
                }
                else
                {
                    string strFileNameWithFirstFoundNumber = string.Empty;

                    // The length check uses the last page's name, the longest one. For example,
                    // base scan with .jpg and 12 pages gives scan0012.jpg. D4 pads to at least
                    // four digits, so 12345 pages would give five.
                    strFilename = string.Format("{0}{1}{2}", strFileNameOnlyWithouthExtention, nPageCount.ToString("D4"), strExtention);

                    if (strSavedPath.EndsWith(cSeparatorAsString))
                    {
                        strTotalPathOfAllFilesToBeProcessed = strSavedPath + strFilename;
                    }
                    else
                    {
                        strTotalPathOfAllFilesToBeProcessed = strSavedPath + cSeparator + strFilename;
                    }

                    //  Maximum length allowed by Win32 for the file path + file name is 255 charactors
                    if (strTotalPathOfAllFilesToBeProcessed.Length > 255)
                    {
                        string strFilePathTooLongTitle = VrsStrings.GetInstance().FilePathTooLongTitle;
                        ICustomMsgBox msgBox = new DorvolinDevXMessageBox(VrsStrings.GetInstance().FilePathTooLong, strFilePathTooLongTitle);
                        msgBox.Show(this);
                        e.Cancel = true;
                        return;
                    }

                    // Checks every page name from 0001 up to the page count. A single prompt
                    // covers all existing ones and names only the first found.
                    for (int i = 1; i <= nPageCount; ++i)
                    {
                        strFilename = string.Format("{0}{1}{2}", strFileNameOnlyWithouthExtention, i.ToString("D4"), strExtention);
                        strTotalPath = Path.Combine(strSavedPath, strFilename);

                        if (File.Exists(strTotalPath))
                        {
                            ++nCountingFileOverwritten;
                            if ( string.IsNullOrEmpty( strFileNameWithFirstFoundNumber))
                                strFileNameWithFirstFoundNumber = strTotalPath;
                        }
                    }

                    if (nCountingFileOverwritten > 0)
                    {
                        string strMsg = string.Format(VrsStrings.GetInstance().ProcessExistedFile, strFileNameWithFirstFoundNumber);
                        if (System.Windows.Forms.DialogResult.Yes == MsgBox.ShowMessage(this, strMsg, MessageBoxIcon.Question, MessageBoxButtons.YesNo, MessageBoxDefaultButton.Button1))
                        {
                            bShouldSave = true;
                        }
                    }
                    else
                    {
                        bShouldSave = true;
                    }
                }

                if (!bShouldSave)
                {
                    e.Cancel = true;
                }
            }
            catch (NotSupportedException)
            {
                // A path that Path methods reject as unsupported is reported with the same
                // too-long message and keeps the dialog open.
                string strFilePathTooLongTitle = VrsStrings.GetInstance().FilePathTooLongTitle;
                ICustomMsgBox msgBox = new DorvolinDevXMessageBox(VrsStrings.GetInstance().FilePathTooLong, strFilePathTooLongTitle);
                msgBox.Show(this);
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Updates the file types.
        /// </summary>
        /// <param name="checkedItem">The checked item.</param>
        private void UpdateFileTypes(GalleryItem checkedItem)
        {
            // Finds the FileTypes entry for the gallery item's output type and stores the current
            // compression and multipage settings in it. Only the first match is updated, and a new
            // entry is appended when none exists.
            bool bFileFound = false;
            OutputType outputType = UtilityHelper.GetOutputType(checkedItem.Tag.ToString());
            for(int i=0; i<_applicationSettings.FileTypes.Count;i++)
            {
                if( _applicationSettings.FileTypes[i].FileType == outputType)
                {
                    _applicationSettings.FileTypes[i].CompressionFormat = _applicationSettings.OutputFileCompression;
                    _applicationSettings.FileTypes[i].IsMultiPage = _applicationSettings.IsMultiPage;
                    bFileFound = true;
                    break;
                }
            }

            if (bFileFound == false)
            {
                FileTypeInformation newFileType = new FileTypeInformation();
                newFileType.FileType = outputType;
                newFileType.CompressionFormat = _applicationSettings.OutputFileCompression;
                newFileType.IsMultiPage = _applicationSettings.IsMultiPage;
                _applicationSettings.FileTypes.Add( newFileType);
            }        
        }

        #endregion Event Handlers

        #region StatusBar

        /// <summary>
        /// Handles the ViewModeChanged event of the galtarixRibbonStatusBar1 control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="WelraNia.Common.ViewModeChangedEventArgs"/> instance containing the event data.</param>
        private void galtarixRibbonStatusBar1_ViewModeChanged(object sender, ViewModeChangedEventArgs e)
        {
            // A view mode change alters which manager supplies zoom and shortcuts, so all status
            // bar controls are refreshed.
            UpdateStatusBarControls();
        }

        /// <summary>
        /// Handles the EndZoomingByMouse event of the galtarixRibbonStatusBar control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void galtarixRibbonStatusBar1_EndZoomingByMouse(object sender, EventArgs e)
        {
            // Returns focus to the current viewer after a mouse-driven zoom on the status bar
            // ends.
            SetFocusOnCurrentViewer();
        }

        /// <summary>
        /// Updates the status bar controls.
        /// </summary>
        private void UpdateStatusBarControls()
        {
            // Each control is enabled by its matching _commandsManager check. Pan additionally
            // needs the image to be pannable horizontally or vertically.
            galtarixRibbonStatusBar1.EnableControl(DorvolinRibbonStatusBarControlEnum.FIT_PAGE, _commandsManager.CanFitPage());
            galtarixRibbonStatusBar1.EnableControl(DorvolinRibbonStatusBarControlEnum.FIT_HEIGHT, _commandsManager.CanVerticalFit());
            galtarixRibbonStatusBar1.EnableControl(DorvolinRibbonStatusBarControlEnum.FIT_WIDTH, _commandsManager.CanHorizontalFit());
            galtarixRibbonStatusBar1.EnableControl(DorvolinRibbonStatusBarControlEnum.FULLSCALE, _commandsManager.CanFullSize());
            galtarixRibbonStatusBar1.EnableControl(DorvolinRibbonStatusBarControlEnum.SAVE1, _commandsManager.CanSave());
            galtarixRibbonStatusBar1.EnableControl(DorvolinRibbonStatusBarControlEnum.ZOOM_ON_RECTANGLE, _commandsManager.CanZoomOnRectangle());
            galtarixRibbonStatusBar1.EnableControl(DorvolinRibbonStatusBarControlEnum.PAN, _commandsManager.CanPan() && (viewer_singleImageViewer.ImageViewer.IsHorizalPanable() || viewer_singleImageViewer.ImageViewer.IsVerticalPanable()));

            // In single image mode, a None zoom mode becomes FitPage and a None banding mode
            // becomes Enabled before being reported, so the commands manager never receives None
            // from here. Navigation tooltips then use _singleImageManager's shortcuts.
            if (galtarixRibbonStatusBar1.ViewMode == ViewModeEnum.SINGLE_IMAGE)
            {
                if (viewer_singleImageViewer.ImageViewer.ZoomMode == ZoomMode.None)
                {
                    viewer_singleImageViewer.ImageViewer.ZoomMode = ZoomMode.FitPage;
                }
                if (viewer_singleImageViewer.ImageViewer.BandingMode == eBandingMode.None)
                {
                    viewer_singleImageViewer.ImageViewer.BandingMode = eBandingMode.Enabled;
                }
                _commandsManager.UpdateZoomMode(viewer_singleImageViewer.ImageViewer.ZoomMode);
                _commandsManager.UpdateBandingMode(viewer_singleImageViewer.ImageViewer.BandingMode);
                _commandsManager.UpdateZoomTrack(viewer_singleImageViewer.ImageViewer.ZoomScale);
                this.SetToolTip(barButtonItem_Statusbar_FirstPage, GetTooltipFromTooltipResources(barButtonItem_Statusbar_FirstPage), new Keys[] { SKManager.GetShortcutKeyOf(_singleImageManager, KeyboardAction.GotoBeginOfDocument)[0] });
                this.SetToolTip(barButtonItem_Statusbar_LastPage, GetTooltipFromTooltipResources(barButtonItem_Statusbar_LastPage), new Keys[] { SKManager.GetShortcutKeyOf(_singleImageManager, KeyboardAction.GotoEndOfDocument)[0] });
                this.SetToolTip(barButtonItem_Statusbar_NextPage, GetTooltipFromTooltipResources(barButtonItem_Statusbar_NextPage), new Keys[] { SKManager.GetShortcutKeyOf(_singleImageManager, KeyboardAction.GotoNextPage)[0] });
                this.SetToolTip(barButtonItem_Statusbar_PreviousPage, GetTooltipFromTooltipResources(barButtonItem_Statusbar_PreviousPage), new Keys[] { SKManager.GetShortcutKeyOf(_singleImageManager, KeyboardAction.GotoPreviousPage)[0] });
            }
            else
            {
                // In the other view modes, the zoom track shows the thumbnail display size and the
                // navigation shortcuts come from _thumbnailManager.
                _commandsManager.UpdateZoomTrack(_thumbnailManager.ThumbnailDisplaySize);
                this.SetToolTip(barButtonItem_Statusbar_FirstPage, GetTooltipFromTooltipResources(barButtonItem_Statusbar_FirstPage), new Keys[] { SKManager.GetShortcutKeyOf(_thumbnailManager, KeyboardAction.GotoBeginOfDocument)[0] });
                this.SetToolTip(barButtonItem_Statusbar_LastPage, GetTooltipFromTooltipResources(barButtonItem_Statusbar_LastPage), new Keys[] { SKManager.GetShortcutKeyOf(_thumbnailManager, KeyboardAction.GotoEndOfDocument)[0] });
                this.SetToolTip(barButtonItem_Statusbar_NextPage, GetTooltipFromTooltipResources(barButtonItem_Statusbar_NextPage), new Keys[] { SKManager.GetShortcutKeyOf(_thumbnailManager, KeyboardAction.GotoNextPage)[0] });
                this.SetToolTip(barButtonItem_Statusbar_PreviousPage, GetTooltipFromTooltipResources(barButtonItem_Statusbar_PreviousPage), new Keys[] { SKManager.GetShortcutKeyOf(_thumbnailManager, KeyboardAction.GotoPreviousPage)[0] });
            }
        }

        #endregion StatusBar
    }
}
