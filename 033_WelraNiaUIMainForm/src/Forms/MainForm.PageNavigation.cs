using DevExpress.XtraBars;
using DevExpress.XtraBars.Docking;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Galtarix.Eclipse.Toolkit;
using Galtarix.Eclipse.Toolkit.Pages;
using Galtarix.Eclipse.Toolkit.Storage;
using WelraNia.UI.Common.JobBaseManager.Events;
using WelraNia.UI.Common.Utilities;
using WelraNia.UI.MainForm.Properties;
using WelraNia.Common;
using Orientation = Galtarix.Eclipse.Toolkit.Orientation;

namespace WelraNia.UI.MainForm.Forms
{
    public partial class MainForm : DevExpress.XtraBars.Ribbon.RibbonForm, IKeyboardActor
    {
        /// <summary>
        ///  This method will detect the applicaiton state that has entered. Based on the new state, update the state
        /// based user interface accordingly.
        /// </summary>
        /// <param name="sender">Object which invokes this method.</param>
        /// <param name="e">The state change sent with the event.</param>
        private void CommandsManager_ApplicationStateChanged(object sender, ApplicationStateChangedEventArgs e)
        {
            this._newState = e.NewState;

            if (e.NewState == ApplicationState.PrintingPreparation)
            {
                this._scanMgr.ScanSettings.Enabled = false;

                this.m_actualDisabledBarItems = this.SetEnable(this.m_disabledBarItemsDuringPrintingPreparation, false);
                this.m_actualEnabledBarItems = this.SetEnable(this.m_enabledBarItemsDuringPrintingPreparation, true);
                this.SetSuperTip(this.m_disabledBarItemsDuringPrintingPreparation, SupertipType.None, Properties.TooltipResources.Not_Available_During_Printing_Preparation);
            }
            else if (e.NewState == ApplicationState.SelectingScanner)
            {
                this._scanMgr.ScanSettings.Enabled = false;

                this.m_actualDisabledBarItems = this.SetEnable(this.m_disabledBarItemsDuringSelectingScanner, false);
                this.m_actualEnabledBarItems = this.SetEnable(this.m_enabledBarItemsDuringSelectingScanner, true);
                this.barStaticItem_Statusbar_StatusMessage.Caption = Resources.StatusBar_SelectingScanner;
                SetSuperTip(this.m_disabledBarItemsDuringSelectingScanner, SupertipType.None, Properties.TooltipResources.Not_Available_During_Reserving_Scanner);
            }
            else if (e.NewState == ApplicationState.SelectScannerCompleted) // Again, this is a very important state
            {
                if (e.OldState == ApplicationState.PrintingPreparation)
                {
                    this.SetEnable(this.m_actualDisabledBarItems, true);
                    this.SetEnable(this.m_actualEnabledBarItems, false);
                    this.SetSuperTip(m_actualDisabledBarItems, SupertipType.None, String.Empty);
                    this._scanMgr.ScanSettings.Enabled = true;
                }
                else if (e.OldState == ApplicationState.SelectingScanner)
                {
                    SetEnable(this.m_disabledBarItemsDuringScannerSelected, false);
                    SetEnable(this.m_enabledBarItemsDuringScannerSelected, true);
                    this.barStaticItem_Statusbar_StatusMessage.Caption = Resources.StatusBar_Normal;
                    this.SetSuperTip(this.m_actualDisabledBarItems, SupertipType.None, String.Empty);
                    this._scanMgr.ScanSettings.Enabled = true;
                }
                else if (e.OldState == ApplicationState.Scanning)
                {
                    this.SetEnable(this.m_actualDisabledBarItems, true);
                    this.SetEnable(this.m_actualEnabledBarItems, false);
                    this.viewer_batchThumbnailViewerUI.Enabled = true;
                    this.viewer_singleImageViewer.Enabled = true;
                    this.imageInformationUI.Enabled = true;
                    this.performanceUI1.Enabled = true;

                    int pageCount = _lastPageCount;
                    if (pageCount == 1)
                    {
                        this.barStaticItem_Statusbar_StatusMessage.Caption = string.Format(Resources.StatusBar_ScanCompleted_Singular, pageCount);
                    }
                    else
                    {
                        this.barStaticItem_Statusbar_StatusMessage.Caption = string.Format(Resources.StatusBar_ScanCompleted_Plural, pageCount);
                    }

                    this._lastPageCount = -1;
                    this.SetSuperTip(m_actualDisabledBarItems, SupertipType.None, String.Empty);
                    this._scanMgr.ScanSettings.Enabled = true;
                }
                else if (e.OldState == ApplicationState.Importing)
                {
                    this.SetEnable(this.m_actualDisabledBarItems, true);
                    this.SetEnable(this.m_actualEnabledBarItems, false);
                    this.viewer_batchThumbnailViewerUI.Enabled = true;
                    this.viewer_singleImageViewer.Enabled = true;
                    this.imageInformationUI.Enabled = true;
                    this.performanceUI1.Enabled = true;

                    int pageCount = _lastPageCount;
                    if (pageCount == 1)
                    {
                        this.barStaticItem_Statusbar_StatusMessage.Caption = string.Format(Resources.StatusBar_ImportCompleted_Singular, pageCount);
                    }
                    else
                    {
                        this.barStaticItem_Statusbar_StatusMessage.Caption = string.Format(Resources.StatusBar_ImportCompleted_Plural, pageCount);
                    }

                    this._lastPageCount = -1;
                    this.SetSuperTip(m_actualDisabledBarItems, SupertipType.None, String.Empty);
                    this._scanMgr.ScanSettings.Enabled = true;
                }
            }
            else if (e.NewState == ApplicationState.NoScanner)
            {
                if (e.OldState == ApplicationState.Importing)
                {
                    this.SetEnable(this.m_actualDisabledBarItems, true);
                    this.SetEnable(this.m_actualEnabledBarItems, false);
                    this.viewer_batchThumbnailViewerUI.Enabled = true;
                    this.viewer_singleImageViewer.Enabled = true;
                    this.imageInformationUI.Enabled = true;
                    this.performanceUI1.Enabled = true;

                    int pageCount = _lastPageCount;
                    if (pageCount == 1)
                    {
                        this.barStaticItem_Statusbar_StatusMessage.Caption = string.Format(Resources.StatusBar_ImportCompleted_Singular, pageCount);
                    }
                    else
                    {
                        this.barStaticItem_Statusbar_StatusMessage.Caption = string.Format(Resources.StatusBar_ImportCompleted_Plural, pageCount);
                    }

                    this._lastPageCount = -1;
                    this.barStaticItem_Statusbar_StatusMessage.Caption = Resources.StatusBar_Normal;
                }
                else if (e.OldState == ApplicationState.PrintingPreparation)
                {
                    this.SetEnable(this.m_actualDisabledBarItems, true);
                    this.SetEnable(this.m_actualEnabledBarItems, false);
                }
                else
                {
                    this.SetEnable(this.m_disabledBarItemsDuringNoScanner, false);
                    this.SetEnable(this.m_enabledBarItemsDuringNoScanner, true);
                    this.barStaticItem_Statusbar_StatusMessage.Caption = Resources.StatusBar_Normal;
                }

                this._scanMgr.ScanSettings.Enabled = false;
                this.SetSuperTip(this.m_disabledBarItemsDuringNoScanner, SupertipType.None, Properties.TooltipResources.Not_Available_When_No_Scanner);
                this.SetSuperTip(this.m_actualDisabledBarItems, SupertipType.None, String.Empty);
            }
            else if (e.NewState == ApplicationState.Scanning)
            {
                this._scanMgr.ScanSettings.Enabled = false;
                this.m_actualDisabledBarItems = this.SetEnable(this.m_disabledBarItemsDuringScanning, false);
                this.m_actualEnabledBarItems = this.SetEnable(this.m_enabledBarItemsDuringScanning, true);
                this.viewer_batchThumbnailViewerUI.Enabled = false;
                this.viewer_singleImageViewer.Enabled = false;
                this.imageInformationUI.Enabled = false;
                this.performanceUI1.Enabled = false;
                this.barStaticItem_Statusbar_StatusMessage.Caption = String.Format(Resources.StatusBar_OnScanStarted);
                this.SetSuperTip(this.m_disabledBarItemsDuringScanning, SupertipType.None, Properties.TooltipResources.Not_Available_During_Scanning);
            }
            else if (e.NewState == ApplicationState.Importing)
            {
                if (this._lastPageCount == -1)
                {
                    this._lastPageCount = 0;
                    this._startedPageCount = this._documentManager.PageCount;
                }

                if (e.OldState == ApplicationState.SelectScannerCompleted)
                {
                    this._scanMgr.ScanSettings.Enabled = false;
                }

                this.m_actualDisabledBarItems = this.SetEnable(this.m_disabledBarItemsDuringImporting, false);
                this.m_actualEnabledBarItems = this.SetEnable(this.m_enabledBarItemsDuringImporting, true);
                this.viewer_batchThumbnailViewerUI.Enabled = false;
                this.viewer_singleImageViewer.Enabled = false;
                this.imageInformationUI.Enabled = false;
                this.performanceUI1.Enabled = false;
                this.barStaticItem_Statusbar_StatusMessage.Caption = String.Format(Resources.StatusBar_OnImportStarted);
                this.SetSuperTip(this.m_disabledBarItemsDuringImporting, SupertipType.None, Properties.TooltipResources.Not_Available_During_Importing);
            }

            if (this._isStoppingActionBeforeExit)
            {
                this._isStoppingActionBeforeExit = false;
                Close();
            }
            else
            {
                this.UpdateFileGroupItemsState();
                this.UpdateFileGroupItemsState(this.GetCheckedFileType());
                this.UpdateQATItemsState();
                this.UpdateApplicationMenuItemsState();
                this.UpdateStatusBarControls();
                this.UpdateStatusForPageNavigation();
                ClearSuperTipTailForExceptionBarItems();
            }
        }

        /// <summary>
        ///   Right now, the available keys are 0 - 9. No negative number can be typed, so this will prevent those
        ///   minus numbers, or any other special character from being typed into the combobox.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void repoItem_Statusbar_PageWindow_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                ComboBoxEdit item  = sender as ComboBoxEdit;
                if (e.KeyChar == 13)
                {
                    item.DoValidate(); // Handle return.
                }
                else if (e.KeyChar > 31)
                {
                    if (e.KeyChar < '0' || e.KeyChar > '9')
                    {
                        e.Handled = true;
                    }
                }
            }
            catch (Exception ex)
            {
                e.Handled = true;
                throw ex;
            }
        }

        private void repoItem_Statusbar_PageWindow_Enter(object sender, EventArgs e)
        {
            ComboBoxEdit item = sender as ComboBoxEdit;
            if (item == null) return;
            item.Tag = "Entering";
        }

        // The ability to select the total text in this control when using tabbing to get to the control, and also
        // get the global default selection of the text when it is clicked on.

        /// <summary>
        ///   Handle the text validation for the combobox within the page nav box.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void repoItem_Statusbar_PageWindow_Validating(object sender, CancelEventArgs e)
        {
            ComboBoxEdit control = sender as ComboBoxEdit;
            int number = -1;
            int.TryParse(control.Text, out number);
            if (number > ((RepositoryItemComboBox)this.barEditItem_Statusbar_PageWindow.Edit).Items.Count || number < 1)
            {
                if (barEditItem_Statusbar_PageWindow.EditValue != null)
                {
                    control.Text = barEditItem_Statusbar_PageWindow.EditValue.ToString();
                }
                else
                {
                    control.Text = string.Empty;
                }
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Update control status for the page navigation controls.
        /// </summary>
        private void UpdateStatusForPageNavigation()
        {
            this.barButtonItem_Statusbar_PreviousPage.Enabled = this._commandsManager.CanPreviousPage();
            this.barButtonItem_Statusbar_NextPage.Enabled = this._commandsManager.CanNextPage();
            this.barButtonItem_Statusbar_FirstPage.Enabled = this._commandsManager.CanFirstPage();
            this.barButtonItem_Statusbar_LastPage.Enabled = this._commandsManager.CanLastPage();
            this.barEditItem_Statusbar_PageWindow.Enabled = this._commandsManager.CanGotoPage();
        }

        /// <summary>
        ///   Method will force the combobox to select all text on the first click because normal you click it, and then
        ///   you have to click it again to get the text. So the idea is you click it once, and it sets a flag that we
        ///   are the correct state to select all text. After the flag is set, we will grab the text and select
        ///   it on the mouse up event.
        /// </summary>
        private void repoItem_Statusbar_PageWindow_MouseUp(object sender, MouseEventArgs e)
        {
            ComboBoxEdit control = sender as ComboBoxEdit;
            if (control.Tag != null && control.Tag.ToString().Equals("Entering"))
            {
                control.SelectAll();
                control.Tag = "Entered";
            }
        }

        private void repoItem_Statusbar_PageWindow_EditValueChanging(object sender, ChangingEventArgs e)
        {
            try
            {
                if (e.NewValue == null || e.NewValue.ToString() == "") return;

                string input = e.NewValue.ToString();
                int number = 0;
                if (!int.TryParse(input, out number))
                {
                    e.Cancel = true;
                }
            }
            catch (Exception)
            {
                e.Cancel = true;
            }
        }

        private void barButtonItem_Statusbar_LastPage_ItemClick(object sender, ItemClickEventArgs e)
        {
            this._commandsManager.GotoLastPage();
        }

        private void barButtonItem_Statusbar_NextPage_ItemClick(object sender, ItemClickEventArgs e)
        {
            this._commandsManager.GotoNextPage();
        }

        private void barButtonItem_Statusbar_PreviousPage_ItemClick(object sender, ItemClickEventArgs e)
        {
            this._commandsManager.GotoPreviousPage();
        }

        private void barButtonItem_Statusbar_FirstPage_ItemClick(object sender, ItemClickEventArgs e)
        {
            this._commandsManager.GotoFirstPage();
        }

        /// <summary>
        ///   Update page combobox list in the page navigation controls.
        /// </summary>
        /// <param name="pages">The number of pages available to be displayed in the combobox.</param>
        public void UpdatePageList(int pages)
        {
            ComboBoxItemCollection items = null;
            try
            {
                items = ((RepositoryItemComboBox)this.barEditItem_Statusbar_PageWindow.Edit).Items;
                items.BeginUpdate();
                items.Clear();
                for (int i = 1; i <= pages; i++)
                {
                    items.Add(i.ToString());
                }
            }
            finally
            {
                if (items != null)
                    items.EndUpdate();
            }
            this.barEditItem_Statusbar_PageWindow.EditValue = "";
        }

        /// <summary>
        /// Select the page to be displayed in the combobox within the page navigation controls.
        /// </summary>
        /// <param name="pageNumber"></param>
        public void SetCurrentPage(int pageNumber)
        {
            int result = -1;
            if (pageNumber == -1)
            {
                this.barEditItem_Statusbar_PageWindow.EditValue = "";
            }
            else
            {
                string editValue = this.barEditItem_Statusbar_PageWindow.EditValue as string;

                if (!string.IsNullOrEmpty(editValue) && int.TryParse(editValue, out result))
                {
                    if (result != pageNumber)
                    {
                        this.barEditItem_Statusbar_PageWindow.EditValue = pageNumber.ToString();
                    }
                }
                else
                {
                    this.barEditItem_Statusbar_PageWindow.EditValue = pageNumber.ToString();
                }
            }

            this.UpdateStatusForPageNavigation();
        }

        /// <summary>
        /// Determines is the command item is allowed to be added or removed from the main ribbon. Some
        /// items do not make sense to place up on the QAT, but should always be in the main ribbon. This function
        /// is used by the runtime customization option, and the dialog to determine which tabs can be customized.
        /// </summary>
        /// <param name="item">The item to be either added to the main ribbon QAT, or to be removed from the QAT group.</param>
        /// <returns></returns>
        private bool IsAllowedToAddorRemoveRibbonItemFromQAT(BarItem item)
        {
            bool result = true;
            if (item == this.barButtonItem_Home_Scan_ScanAll ||
                item == this.barButtonItem_Home_Scan_ScanOne ||
                item == this.barButtonItem_Home_Scan_Stop    ||
                item == this.barButtonItem_Home_File_Delete  ||
                item == this.barButtonItem_Home_ImageQuality_VRSProcessing)
            {
                result = false;
            }
            else
            {
                result = true;
            }

            return result;
        }

        /// <summary>
        /// Set predined focus on current viewer.
        /// </summary>
        private void SetFocusOnCurrentViewer()
        {
            if (this.galtarixRibbonStatusBar1.ViewMode == ViewModeEnum.SingleImageViewerMode)
            {
                this.viewer_singleImageViewer.Focus();
            }
            else
            {
                this.viewer_batchThumbnailViewerUI.Focus();
            }
        }

        /// <summary>
        /// Fix the width of a docked panel(dockPanel_Performance_ImageInfo). Stop undocking the panel.
        /// </summary>
        /// <param name="sender">Object which invokes this method.</param>
        /// <param name="e">The DockPanel sizing state change sent with the event.</param>
        private void dockManager_Performance_ImageInfo_Sizing(object sender, SizingEventArgs e)
        {
            if (e.NewSize.Width > this.Width / 2)
            {
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Fix the width of a docked panel(dockPanel_Performance_ImageInfo). Stop undocking the panel.
        /// </summary>
        /// <param name="sender">Object which invokes this method.</param>
        /// <param name="e">The DockPanel start docking state change sent with the event.</param>
        private void dockManager_Performance_ImageInfo_StartDocking(object sender, DockPanelCancelEventArgs e)
        {
            e.Cancel = true;
        }

        /// <summary>
        ///   Method to update the scan status. This method will open up the scanner created in the scan settings if it is not
        ///   opened already. If it is opened already, then it will just display the scanner.
        /// </summary>
        /// <param name="sender">Who called this method</param>
        /// <param name="e">The event argument arguments containing the event occurrence.</param>
        private void barStaticItem_Statusbar_ScannerName_ItemDoubleClick(object sender, ItemClickEventArgs e)
        {
            this._scanMgr.ShowAdvancedScannerDialog();
            Focus();
        }
        /// <summary>
        /// Gets the localized value of the side of a page.
        /// </summary>
        /// <param name="type">The side of the page</param>
        /// <returns>The localized value of the side of the page</returns>
        private string GetLocalizedSide(Page.Type type)
        {
            string localizedValue = string.Empty;
            switch (type)
            {
                case Page.Type.Front:
                    localizedValue = Properties.Resources.Image_Info_Image_Side_Value_Front;
                    break;

                case Page.Type.Back:
                    localizedValue = Properties.Resources.Image_Info_Image_Side_Value_Back;
                    break;

                default:
                    localizedValue = Properties.Resources.Image_Info_Value_None;
                    break;
            }
            return localizedValue;
        }

        /// <summary>
        /// Gets the localized value of the output color of an image.
        /// </summary>
        /// <param name="colorMode">The output color</param>
        /// <returns>The localized value of the output color.</returns>
        private string GetLocalizedOutputColor(ColorMode colorMode)
        {
            string localizedValue = string.Empty;
            switch (colorMode)
            {
                case ColorMode.Bitonal:
                    localizedValue = Properties.Resources.Image_Info_Image_OuputColor_Value_BW;
                    break;

                case ColorMode.Color:
                    localizedValue = Properties.Resources.Image_Info_Image_OuputColor_Value_Color;
                    break;

                case ColorMode.Grayscale:
                    localizedValue = Properties.Resources.Image_Info_Image_OuputColor_Value_Grayscale;
                    break;

                default:
                    localizedValue = Properties.Resources.Image_Info_Value_None;
                    break;
            }
            return localizedValue;
        }

        /// <summary>
        /// Gets the localized value of the compression format of an image.
        /// </summary>
        /// <param name="compressionFormat">The compression format</param>
        /// <returns>The localized value of the compression format.</returns>
        private string GetLocalizedCompressionFormat(CompressionFormat compressionFormat)
        {
            string localizedValue = string.Empty;
            switch (compressionFormat)
            {
                case CompressionFormat.CCITTGroup3:
                    localizedValue = this.barButtonItem_Home_File_Type_CCITTGroup3.Caption;
                    break;

                case CompressionFormat.CCITTGroup3_2D:
                    localizedValue = this.barButtonItem_Home_File_Type_CCITTGroup3_2D.Caption;
                    break;

                case CompressionFormat.CCITTGroup4:
                    localizedValue = this.barButtonItem_Home_File_Type_CCITTGroup4.Caption;
                    break;

                case CompressionFormat.JPEG:
                    localizedValue = this.barButtonItem_Home_File_Type_JPEG.Caption;
                    break;

                case CompressionFormat.JPEGTN2:
                    localizedValue = this.barButtonItem_Home_File_Type_JPEGTN2.Caption;
                    break;

                case CompressionFormat.LZW:
                    localizedValue = this.barButtonItem_Home_File_Type_LZW.Caption;
                    break;

                case CompressionFormat.PackBytes:
                    localizedValue = this.barButtonItem_Home_File_Type_PackBytes.Caption;
                    break;

                case CompressionFormat.Uncompressed:
                    localizedValue = this.barButtonItem_Home_File_Type_Uncompressed.Caption;
                    break;

                case CompressionFormat.TIFF2:
                    localizedValue = this.barButtonItem_Home_File_Type_TIFF2.Caption;
                    break;

                case CompressionFormat.DeflateInflate:
                    localizedValue = this.barButtonItem_Home_File_Type_DeflateInflate.Caption;
                    break;

                default:
                    localizedValue = Properties.Resources.Image_Info_Value_None;
                    break;
            }
            return localizedValue;
        }

        /// <summary>
        /// Gets the localized value of a patch code type.
        /// </summary>
        /// <param name="patchCodeType">The patch code type</param>
        /// <returns>The localized value of the patch code type</returns>
        private string GetLocalizedPatchCodeType(PatchCodeType patchCodeType)
        {
            string localizedValue = string.Empty;
            switch (patchCodeType)
            {
                case PatchCodeType.AT:
                    localizedValue = Properties.Resources.PatchCode_PatchI_Name;
                    break;

                case PatchCodeType.T:
                    localizedValue = Properties.Resources.PatchCode_PatchII_Name;
                    break;

                case PatchCodeType.U:
                    localizedValue = Properties.Resources.PatchCode_PatchIII_Name;
                    break;

                case PatchCodeType.DV:
                    localizedValue = Properties.Resources.PatchCode_PatchIV_Name;
                    break;

                case PatchCodeType.SingleSheet:
                    localizedValue = Properties.Resources.PatchCode_PatchVI_Name;
                    break;

                case PatchCodeType.BlankPage:
                    localizedValue = Properties.Resources.PatchCode_PatchT_Name;
                    break;

                default:
                    localizedValue = Properties.Resources.Image_Info_Value_None;
                    break;
            }
            return localizedValue;
        }

        /// <summary>
        /// Gets the localized value of a barcode type.
        /// </summary>
        /// <param name="barCodeType">The barcode type</param>
        /// <returns>The localized value of the barcode type</returns>
        private string GetLocalizedBarCodeType(BarcodeTypeFlags barCodeType)
        {
            string localizedValue = string.Empty;
            switch (barCodeType)
            {
                case BarcodeTypeFlags.Aztec:
                    localizedValue = this.barButtonItem_ScanSettings_BarCode_Types_Aztec.Caption;
                    break;

                case BarcodeTypeFlags.Codabar:
                    localizedValue = this.barButtonItem_ScanSettings_BarCode_Types_Codabar.Caption;
                    break;

                case BarcodeTypeFlags.Code93:
                    localizedValue = this.barButtonItem_ScanSettings_BarCode_Types_Code93.Caption;
                    break;

                case BarcodeTypeFlags.Code128:
                    localizedValue = this.barButtonItem_ScanSettings_BarCode_Types_Code128.Caption;
                    break;

                case BarcodeTypeFlags.Code39:
                    localizedValue = this.barButtonItem_ScanSettings_BarCode_Types_Code39.Caption;
                    break;

                case BarcodeTypeFlags.DataMatrix:
                    localizedValue = this.barButtonItem_ScanSettings_BarCode_Types_DataMatrix.Caption;
                    break;

                case BarcodeTypeFlags.EAN:
                    localizedValue = this.barButtonItem_ScanSettings_BarCode_Types_EAN.Caption;
                    break;

                case BarcodeTypeFlags.Interleaved2of5:
                    localizedValue = this.barButtonItem_ScanSettings_BarCode_Types_Interleaved2of5.Caption;
                    break;

                case BarcodeTypeFlags.PDF417:
                    localizedValue = this.barButtonItem_ScanSettings_BarCode_Types_PDF417.Caption;
                    break;

                case BarcodeTypeFlags.PostNet:
                    localizedValue = this.barButtonItem_ScanSettings_BarCode_Types_PostNet.Caption;
                    break;

                case BarcodeTypeFlags.QR:
                    localizedValue = this.barButtonItem_ScanSettings_BarCode_Types_QR.Caption;
                    break;

                case BarcodeTypeFlags.UPCA:
                    localizedValue = this.barButtonItem_ScanSettings_BarCode_Types_UPCA.Caption;
                    break;

                case BarcodeTypeFlags.UPCE:
                    localizedValue = this.barButtonItem_ScanSettings_BarCode_Types_UPCE.Caption;
                    break;

                default:
                    localizedValue = Properties.Resources.Image_Info_Value_None;
                    break;
            }
            return localizedValue;
        }

        /// <summary>
        /// Gets the orientation of a patch code.
        /// </summary>
        /// <param name="orientation">The patch code orientation</param>
        /// <returns>The patch code orientation</returns>
        private string GetLocalizedOrientation(Orientation orientation)
        {
            string localizedValue = string.Empty;
            switch (orientation)
            {
                case Orientation.Down:
                    localizedValue = Properties.Resources.Image_Info_PatchCode_Orientation_Value_Down;
                    break;

                case Orientation.Left:
                    localizedValue = Properties.Resources.Image_Info_PatchCode_Orientation_Value_Left;
                    break;

                case Orientation.Right:
                    localizedValue = Properties.Resources.Image_Info_PatchCode_Orientation_Value_Right;
                    break;

                case Orientation.Up:
                    localizedValue = Properties.Resources.Image_Info_PatchCode_Orientation_Value_Up;
                    break;

                default:
                    localizedValue = Properties.Resources.Image_Info_Value_None;
                    break;
            }
            return localizedValue;
        }


        /// <summary>
        /// This method will detect the page whether current page of document  is changed.
        /// </summary>
        /// <param name="sender">Object which invokes this method.</param>
        /// <param name="e">Current page number changed.</param>
        private void DocumentManager_CurrentPageChanged(object sender, CurrentPageChangedEventArgs e)
        {
            // pop information of current Page
            if (this.InvokeRequired)
            {
                BeginInvoke(new EventHandler<CurrentPageChangedEventArgs>(DocumentManager_CurrentPageChanged), sender, e);
                return;
            }

            this.SetCurrentPage(e.CurrentPageNumber);
            this.UpdateStatusBarControls();
            this.UpdateImageInfoPanel(e.CurrentPageNumber);

            // Give the application some extra time to process the current page change.
            if (_commandsManager.GetCurrentApplicationState() == ApplicationState.Importing)
            {
                Application.DoEvents();
            }
        }

   }
}
