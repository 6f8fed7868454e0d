/*
 * Keeps the image information panel and the ribbon state in step with the document manager, and
 * turns a help request into a help topic. UpdateImageInfoPanel fills the panel's fields from a
 * page's recognition results, or blanks them when the page number finds no page. The
 * document-manager event handlers refresh the page list, ribbon file group, quick-access toolbar,
 * application menu and status bar. Moving or resizing the form hides the balloon, and resizing
 * also caps the docked panels at half the form width. A help request picks a topic from the
 * hovered application button or the selected ribbon page, then sends it to the fast-scan help
 * manager or the general one.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraBars.Docking;
using System.Windows.Forms;
using System.IO;
using WelraNia.UI.MainForm;
using WelraNia.UI.MainForm.Properties;
using WelraNia.UI.Common.JobBaseManager;
using WelraNia.UI.Common.JobBaseManager.Events;
using WelraNia.UI.Common.Utilities;
using WelraNia.Common;
using WelraNia.Common.Data;
using WelraNia.UI.DocumentManager;
using WelraNia.VSC.Shared;
using WelraNia.FSC.Shared;
using System.Runtime.ExceptionServices;
using WelraNia.UI.MainForm.Forms;
using System.Resources;

namespace WelraNia.UI.MainForm.Forms
{
    public partial class MainForm : RibbonForm, IKeyboardActor
    {

        /// <summary>
        /// Only two cases change the panel: no page for the number, which blanks it, or a page with
        /// both Page and VrsResults set, which fills it. A page without those leaves whatever the
        /// panel showed before.
        /// </summary>
        private void UpdateImageInfoPanel(int pageNumber)
        {
            var page = _documentManager.GetPage(pageNumber);

            // Blanking every field keeps the previous page's values from staying on screen. The
            // Info null check skips this when the panel has no information object yet.
            if (page == null)
            {
                if (_imageInformationPanelManager.Info != null)
                {
                    DorvolinImageInformation imageInfo = _imageInformationPanelManager.Info;

                    imageInfo.ImageInfo.Value = string.Empty;
                    imageInfo.ImageInfo.Side.Value = string.Empty;
                    imageInfo.ImageInfo.Size.Value = string.Empty;
                    imageInfo.ImageInfo.Compression.Value = string.Empty;
                    imageInfo.ImageInfo.Width.Value = string.Empty;
                    imageInfo.ImageInfo.Height.Value = string.Empty;
                    imageInfo.ImageInfo.Resolution.Value = string.Empty;
                    imageInfo.ImageInfo.ImprintedText.Value = string.Empty;
                    imageInfo.ImageInfo.PathName.Value = string.Empty;
                    imageInfo.PatchCode.Value = string.Empty;
                    imageInfo.PatchCode.Orientation.Value = string.Empty;
                    // Initialize(0) sizes the barcode list to no entries, so barcodes from the
                    // previous page disappear too.
                    imageInfo.BarcodeItems.Initialize(0);
                }
            }
            else if (page.Page != null && page.Page.VrsResults != null)
            {
                // The file size and full path come from the output image file, not from the
                // recognition results.
                FileInfo fileInfo = new FileInfo(page.Page.OutputImage.Filename);
                DorvolinImageInformation imageInfo = _imageInformationPanelManager.Info;

                imageInfo.ImageInfo.Value = GetLocalizedOutputColor(page.Page.VrsResults.ColorMode);
                imageInfo.ImageInfo.Side.Value = GetLocalizedSide(page.Page.TypeOf);
                // Integer division gives whole kilobytes, rounded down: a 5000-byte file shows as
                // 4.
                imageInfo.ImageInfo.Size.Value = string.Format(Resources.Image_Info_Image_Size_Value, (fileInfo.Length / 1024L).ToString());
                imageInfo.ImageInfo.Compression.Value = GetLocalizedCompressionFormat(page.Page.VrsResults.ImageCompressionFormat);
                imageInfo.ImageInfo.Width.Value = string.Format(Resources.Image_Info_Image_Width_Value, page.Page.VrsResults.ImageWidth.ToString());
                imageInfo.ImageInfo.Height.Value = string.Format(Resources.Image_Info_Image_Width_Value, page.Page.VrsResults.ImageHeight.ToString());
                imageInfo.ImageInfo.Resolution.Value = string.Format(Resources.Image_Info_Image_Resolution_Value, page.Page.VrsResults.ImageVDPI.ToString(), page.Page.VrsResults.ImageHDPI.ToString());
                imageInfo.ImageInfo.ImprintedText.Value = page.Page.VrsResults.ImprintedText;
                imageInfo.ImageInfo.PathName.Value = fileInfo.FullName;

                imageInfo.PatchCode.Value = GetLocalizedPatchCodeType(page.Page.VrsResults.PatchCode);
                imageInfo.PatchCode.Orientation.Value = GetLocalizedOrientation(page.Page.VrsResults.PatchCodeOrientation);


                // BarcodeNumFound sets how many entries the list gets. The loop then reads
                // BarcodesDetected[0] to [num-1], so that array must hold at least num entries.
                int num = page.Page.VrsResults.BarcodeNumFound;
                imageInfo.BarcodeItems.Initialize(num);

                for (int i = 0; i < num; i++)
                {
                    DorvolinBarcodeInfo currentBarcode = (DorvolinBarcodeInfo)(object)imageInfo.BarcodeItems.Items[i];
                    currentBarcode.Value = page.Page.VrsResults.BarcodesDetected[i].Value;
                    currentBarcode.Type.Value = GetLocalizedBarCodeType(page.Page.VrsResults.BarcodesDetected[i].BarcodeType);
                    currentBarcode.X.Value = page.Page.VrsResults.BarcodesDetected[i].X.ToString();
                    currentBarcode.Y.Value = page.Page.VrsResults.BarcodesDetected[i].Y.ToString();
                    currentBarcode.Width.Value = page.Page.VrsResults.BarcodesDetected[i].Width.ToString();
                    currentBarcode.Height.Value = page.Page.VrsResults.BarcodesDetected[i].Height.ToString();
                }
            }
        }
        /// <summary>
        /// A change in the page list can change which commands apply, so every command area is
        /// refreshed along with the page count.
        /// </summary>
        private void DocumentManager_PagesListChanged(object sender, PagesListChangedEventArgs e)
        {
            UpdatePageList(e.Pages.Count);
            UpdateFileGroupItemsState();
            UpdateQATItemsState();
            UpdateApplicationMenuItemsState();
            UpdateStatusBarControls();
        }

       

        /// <summary>
        /// Selecting pages refreshes only the file group and quick-access toolbar items.
        /// </summary>
        private void DocumentManager_PagesSelected(object sender, PagesSelectedEventArgs e)
        {
            UpdateFileGroupItemsState();
            UpdateQATItemsState();
        }

        private void DocumentManager_PagesUnselected(object sender, PagesUnselectedEventArgs e)
        {
            UpdateFileGroupItemsState();
            UpdateQATItemsState();
        }


        private void MainForm_Move(object sender, EventArgs e)
        {
            HideBalloon();
        }

        /// <summary>
        /// The balloon is hidden on every resize, including a minimize. The early return skips the
        /// width check while the form is minimized.
        /// </summary>
        private void MainForm_Resize(object sender, EventArgs e)
        {
            HideBalloon();

            // minimizing
            if (WindowState == FormWindowState.Minimized)
                return; // nothing to do here

            // When the image info panel is wider than half the form, every panel in the dock
            // manager is set to half the form width. For example, a 1200-wide form with a 700-wide
            // panel sets all panels to 600.
            if (dockPanel_ImageInfo.Width > (this.Width / 2))
            {
                foreach (DockPanel panel in dockManager_Performance_ImageInfo.Panels)
                    panel.Width = this.Width / 2;
            }
        }

        private void barButtonItem_Printing_Cancel_ItemClick(object sender, ItemClickEventArgs e)
        {
            _printManager.CancelPrinting();
        }

        /// <summary>
        /// Only added elements that are BarItemLinks are handled. A link to the delete button
        /// always gets "D". Any other new link copies the first non-empty key tip among its item's
        /// links, or gets an empty key tip when none has one.
        /// </summary>
        private void ItemLinks_CollectionChanged(object sender, System.ComponentModel.CollectionChangeEventArgs e)
        {
            if (e.Action == CollectionChangeAction.Add)
            {
                if (e.Element is BarItemLink)
                {
                    BarItemLink link = e.Element as BarItemLink;
                    if (link.Item == barButtonItem_Home_File_Delete)
                    {
                        link.KeyTip = "D";
                        return;
                    }

                    string keyTip = string.Empty;
                    if (link.Item != null)
                    {
                        foreach (BarItemLink currentLink in link.Item.Links)
                        {
                            if (!string.IsNullOrEmpty(currentLink.KeyTip))
                            {
                                keyTip = currentLink.KeyTip;
                                break;
                            }
                        }
                    }
                    link.KeyTip = keyTip;
                }
            }
        }

 

        #region New context menu part

        #region Help

        /// <summary>
        /// A hovered application button wins over the selected ribbon page. Ribbon page indexes 0,
        /// 1 and 2 map to Home, Scan and View, and any other index keeps AboutBatchscan.
        /// </summary>
        private ScanConsoleHelpTopic GetHelpID()
        {
            ScanConsoleHelpTopic helpID = ScanConsoleHelpTopic.AboutBatchscan;
            if (ApplicationButtonIsHovered())
            {
                helpID = ScanConsoleHelpTopic.ApplicationButton;
            }
            else
            {
                switch (Ribbon.SelectedPage.PageIndex)
                {
                    case 0:
                        helpID = ScanConsoleHelpTopic.Home;
                        break;
                    case 1:
                        helpID = ScanConsoleHelpTopic.Scan;
                        break;
                    case 2:
                        helpID = ScanConsoleHelpTopic.View;
                        break;
                }
            }
            return helpID;
        }

        private bool ApplicationButtonIsHovered()
        {
            Point point;
            // GetCursorPos gives screen coordinates, and PointToClient converts them to the form's
            // client coordinates before the ribbon hit test.
            GetCursorPos(out point);
            return this.Ribbon.CalcHitInfo(this.PointToClient(point)).HitTest == DevExpress.XtraBars.Ribbon.ViewInfo.RibbonHitTest.ApplicationButton;
        }



        /// <summary>
        /// Any exception from choosing the topic or opening help is logged at Error level and shown
        /// in a message box, so it does not escape the event handler.
        /// </summary>
        private void MainForm_HelpRequested(object sender, HelpEventArgs hlpevent)
        {
            try
            {
                ScanConsoleHelpTopic helpID = GetHelpID();
                // The return keeps the general help from opening after the fast-scan help.
                if (IsFastScan)
                {
                    FscHelpManager.GetInstance().ShowHelp(GetFastScanHelpID(helpID), null);
                    return;
                }
                var helpManager = HelpManager.GetInstance();
                helpManager.ShowHelp(helpID, null);
            }
            catch (Exception ex)
            {
                WelraNia.UI.Common.Utilities.LogManager.GetInstance().Log(this, ex, WelraNia.UI.Common.Utilities.LogLevel.Error);
                MsgBox.ShowError(this, UtilityHelper.BuildMessageBasedOnRule(ex.Message));
            }
        }


        // help region end
        #endregion

        #endregion

    }
}
