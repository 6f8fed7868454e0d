/*
 * Turns ribbon item changes into VRSControlValueChangedEventArgs, each pairing a VRSControlID with
 * a value, and passes them to RaiseControlValueChangedEvent. Toggle buttons report their Down
 * state, check items their Checked state, and command buttons a null value. The profile combo
 * raises a profile index in two ways: from a mouse click in its open list, or from Enter pressed
 * on a known name. InitializeRibbonItemEvents attaches the handlers, and
 * MapVRSControlIDsToRibbonItems fills m_RibbonBarItems for GetRibbonBarItem lookups; the
 * constructor calls each of them once.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using DevExpress.XtraBars;
using System.Windows.Forms;
using Galtarix.Eclipse.Toolkit;
using Galtarix.Eclipse.Toolkit.ScannerSetting;
using DevExpress.XtraEditors;
using WelraNia.UI.InteractiveViewer.Controls;
using WelraNia.UI.InteractiveViewer.Controls.VRSControlGroup;
using WelraNia.UI.InteractiveViewer.Utils;
using WelraNia.UI.Common.Utilities;
using WelraNia.UI.Common;

#endregion

namespace WelraNia.UI.InteractiveViewer.Forms
{
    /// <summary>
    /// Main Form for the Visual Interactive Viewer
    /// </summary>
    internal partial class VIVForm : DevExpress.XtraBars.Ribbon.RibbonForm, IVRSControlGroupView, IKeyboardActor
    {

        #region ribbon event handlers

        /// <summary>
        /// Reads chkAutoDeskew.Down inside the handler, so the value sent is the button's state
        /// after the change. Pressing it sends true and releasing it sends false.
        /// </summary>
        private void chkAutoDeskew_DownChanged(object sender, ItemClickEventArgs e)
        {
            VRSControlValueChangedEventArgs args = new VRSControlValueChangedEventArgs(
                VRSControlID.AutoDeskew, chkAutoDeskew.Down);

            RaiseControlValueChangedEvent(args);
        }

        /// <summary>
        /// Check items raise CheckedChanged and send Checked. Each handler reads the same property
        /// that its event in InitializeRibbonItemEvents tracks.
        /// </summary>
        private void chkDeskewByPage_CheckedChanged(object sender, ItemClickEventArgs e)
        {
            VRSControlValueChangedEventArgs args = new VRSControlValueChangedEventArgs(
                VRSControlID.DeskewByPage, chkDeskewByPage.Checked);

            RaiseControlValueChangedEvent(args);
        }

        private void chkDeskewByContent_CheckedChanged(object sender, ItemClickEventArgs e)
        {
            VRSControlValueChangedEventArgs args = new VRSControlValueChangedEventArgs(
                VRSControlID.DeskewByContent, chkDeskewByContent.Checked);

            RaiseControlValueChangedEvent(args);        
        }

        private void chkAutoCrop_DownChanged(object sender, ItemClickEventArgs e)
        {
            VRSControlValueChangedEventArgs args = new VRSControlValueChangedEventArgs(
                VRSControlID.AutoCrop, chkAutoCrop.Down);

            RaiseControlValueChangedEvent(args);
        }

        private void chkEdgeCleanup_CheckedChanged(object sender, ItemClickEventArgs e)
        {
            VRSControlValueChangedEventArgs args = new VRSControlValueChangedEventArgs(
                VRSControlID.EdgeCleanup, chkEdgeCleanup.Checked);

            RaiseControlValueChangedEvent(args);
        }

        /// <summary>
        /// The handler name says FillEdges but it reads chkFillEdge. That is the same item the map
        /// pairs with VRSControlID.FillEdges.
        /// </summary>
        private void chkFillEdges_CheckedChanged(object sender, ItemClickEventArgs e)
        {
            VRSControlValueChangedEventArgs args = new VRSControlValueChangedEventArgs(
                VRSControlID.FillEdges, chkFillEdge.Checked);

            RaiseControlValueChangedEvent(args);
        }

        /// <summary>
        /// The AutoOrientation ID is driven by chkAutoRotate, which matches the pairing in
        /// MapVRSControlIDsToRibbonItems.
        /// </summary>
        private void chkAutoRotate_CheckedChanged(object sender, ItemClickEventArgs e)
        {
                VRSControlValueChangedEventArgs args = new VRSControlValueChangedEventArgs(
                VRSControlID.AutoOrientation, chkAutoRotate.Checked);

            RaiseControlValueChangedEvent(args);
        }

        private void chkHoleFill_CheckedChanged(object sender, ItemClickEventArgs e)
        {
            VRSControlValueChangedEventArgs args = new VRSControlValueChangedEventArgs(
                VRSControlID.FillHoles, chkHoleFill.Checked);

            RaiseControlValueChangedEvent(args);
        }

        private void chkDetectBlankPage_CheckedChanged(object sender, ItemClickEventArgs e)
        {
                 VRSControlValueChangedEventArgs args = new VRSControlValueChangedEventArgs(
                VRSControlID.BlankPageDetection, chkDetectBlankPage.Checked);

            RaiseControlValueChangedEvent(args);
        }

        private void chkDeleteBlankPage_CheckedChanged(object sender, ItemClickEventArgs e)
        {
            VRSControlValueChangedEventArgs args = new VRSControlValueChangedEventArgs(
                VRSControlID.BlankPageDeletion, chkDeleteBlankPage.Checked);

            RaiseControlValueChangedEvent(args);
        }

        private void chkAutoBrightness_CheckedChanged(object sender, ItemClickEventArgs e)
        {
            VRSControlValueChangedEventArgs args = new VRSControlValueChangedEventArgs(
                VRSControlID.AutoBrightness, chkAutoBrightness.Checked);

            RaiseControlValueChangedEvent(args);
        }

        private void chkAutoContrast_DownChanged(object sender, ItemClickEventArgs e)
        {
            VRSControlValueChangedEventArgs args = new VRSControlValueChangedEventArgs(
                VRSControlID.AutoContrast, chkAutoContrast.Down);

            RaiseControlValueChangedEvent(args);
        }

        private void chkHalftonePics_DownChanged(object sender, ItemClickEventArgs e)
        {
            VRSControlValueChangedEventArgs args = new VRSControlValueChangedEventArgs(
                VRSControlID.HalftonePictures, chkHalftonePics.Down);

            RaiseControlValueChangedEvent(args);
        }

        /// <summary>
        /// Unlike the other toggles, this one also refreshes part of the status bar after the value
        /// is raised.
        /// </summary>
        private void chkDetectColor_DownChanged(object sender, ItemClickEventArgs e)
        {
            VRSControlValueChangedEventArgs args = new VRSControlValueChangedEventArgs(
                VRSControlID.ColorDetect, chkDetectColor.Down);

            RaiseControlValueChangedEvent(args);

            // Runs on every ColorDetect change, whether the button was pressed or released, so the
            // colour-confidence display follows the toggle.
            UpdateStatusBar_ColorConfidenceVisibility();
        }

        private void chkBckgrndSmooth_DownChanged(object sender, ItemClickEventArgs e)
        {
            VRSControlValueChangedEventArgs args = new VRSControlValueChangedEventArgs(
                VRSControlID.BackgroundSmoothing, chkBckgrndSmooth.Down);

            RaiseControlValueChangedEvent(args);
        }

        /// <summary>
        /// Same pattern as the other toggles, with the event args built inline.
        /// </summary>
        private void chkMergeSides_DownChanged(object sender, ItemClickEventArgs e)
        {
            RaiseControlValueChangedEvent(new VRSControlValueChangedEventArgs(
                VRSControlID.MergeSides, chkMergeSides.Down));
        }

        private void galleryDropDown_MergeSides_MaxPaperSize_GalleryItemClick(object sender, DevExpress.XtraBars.Ribbon.GalleryItemClickEventArgs e)
        {
        }

        /// <summary>
        /// The three output-colour items share this shape. If a click leaves the clicked item
        /// unchecked, it is set back to checked, so the chosen mode always shows as selected. The
        /// event is raised on every click, even when that mode was already active.
        /// </summary>
        private void chkConvertToBW_ItemClicked(object sender, ItemClickEventArgs e)
        {
            if (!chkConvertToBW.Checked)
            {
                chkConvertToBW.Checked = true;
            }
            // The value is a ColorMode rather than a bool, so handlers of OutputColor must read it
            // as a colour mode.
            VRSControlValueChangedEventArgs args = new VRSControlValueChangedEventArgs(
                VRSControlID.OutputColor, ColorMode.BWDetect);

            RaiseControlValueChangedEvent(args);
        }

        private void chkConvertToColor_ItemClicked(object sender, ItemClickEventArgs e)
        {
            if (!chkConvertToColor.Checked)
            {
                chkConvertToColor.Checked = true;
            }
            VRSControlValueChangedEventArgs args = new VRSControlValueChangedEventArgs(
                VRSControlID.OutputColor, ColorMode.ColorFull);

            RaiseControlValueChangedEvent(args);
        }

        private void chkConvertToGrayscale_ItemClicked(object sender, ItemClickEventArgs e)
        {
            if (!chkConvertToGrayscale.Checked)
            {
                chkConvertToGrayscale.Checked = true;
            }
            VRSControlValueChangedEventArgs args = new VRSControlValueChangedEventArgs(
                VRSControlID.OutputColor, ColorMode.GrayScale);

            RaiseControlValueChangedEvent(args);
        }

        /// <summary>
        /// A command with no payload: the null value only marks that the button was pressed.
        /// </summary>
        private void btnOrigSettings_ItemClick(object sender, ItemClickEventArgs e)
        {
            VRSControlValueChangedEventArgs args = new VRSControlValueChangedEventArgs(
                VRSControlID.OriginalSettings, null);

            RaiseControlValueChangedEvent(args);
        }

        /// <summary>
        /// Disables the form while the driver-settings request is handled, and keeps it refreshed
        /// through FormBackgroundRefresher. The using block disposes the refresher when the method
        /// leaves.
        /// </summary>
        private void btnDriverSettings_ItemClick(object sender, ItemClickEventArgs e)
        {
            using (FormBackgroundRefresher refresher = new FormBackgroundRefresher(this,
                2000))
            {
                VRSControlValueChangedEventArgs args = new
                    VRSControlValueChangedEventArgs(VRSControlID.DriverSettings, null);

                // Disabling first keeps ribbon and viewer input out while the driver settings are
                // open. BringToFront keeps this form visible underneath them.
                Enabled = false;
                BringToFront();

                // The event is raised between Start and Stop, so the refresher stays active for as
                // long as the handlers take to return.
                refresher.Start();
                RaiseControlValueChangedEvent(args);
                refresher.Stop();

                // Setting TopMost and pumping pending messages with DoEvents lifts the form back
                // above other windows before input is re-enabled. Clearing TopMost afterwards
                // keeps the form from staying above every window.
                TopMost = true;
                System.Windows.Forms.Application.DoEvents();
                Enabled = true;
                TopMost = false;
            }
        }

        private void cboEditProfiles_Popup(object sender, EventArgs e)
        {
            // Assumes the popup window is a PopupListBoxForm; the next line uses its ListBox
            // without a null check.
            DevExpress.XtraEditors.Popup.PopupListBoxForm popupContainer = (sender as DevExpress.Utils.Win.IPopupControl).PopupWindow as DevExpress.XtraEditors.Popup.PopupListBoxForm;
            // Paired with the removal in cboEditProfiles_CloseUp, so the click handler is attached
            // only while the list is open.
            popupContainer.ListBox.MouseClick += cboEditProfilesPopup_MouseClick;
        }

        private void cboEditProfiles_CloseUp(object sender, DevExpress.XtraEditors.Controls.CloseUpEventArgs e)
        {
            DevExpress.XtraEditors.Popup.PopupListBoxForm popupContainer = (sender as DevExpress.Utils.Win.IPopupControl).PopupWindow as DevExpress.XtraEditors.Popup.PopupListBoxForm;
            popupContainer.ListBox.MouseClick -= cboEditProfilesPopup_MouseClick;
            // After the list closes, keyboard focus goes back to the viewer instead of staying in
            // the combo.
            SetFocusOnCurrentViewer();
        }

        private void cboEditProfilesPopup_MouseClick(object sender, MouseEventArgs e)
        {
            DevExpress.XtraEditors.Popup.PopupListBox listBox = sender as DevExpress.XtraEditors.Popup.PopupListBox;

            DevExpress.XtraEditors.ViewInfo.BaseListBoxViewInfo viewInfo = listBox.GetViewInfo() as DevExpress.XtraEditors.ViewInfo.BaseListBoxViewInfo;

            // Finds the list entry under the click point. A click on empty list space yields null,
            // and nothing is raised.
            DevExpress.XtraEditors.ViewInfo.BaseListBoxViewInfo.ItemInfo itemInfo = viewInfo.GetItemInfoByPoint(e.Location);

            // Only an entry drawn as selected counts. A click on the already-selected profile
            // therefore raises its index again, which reloads it.
            if (itemInfo != null && itemInfo.State == DrawItemState.Selected)
            {
                VRSControlValueChangedEventArgs args = new VRSControlValueChangedEventArgs(
                    VRSControlID.VRSProfileActiveIndex, itemInfo.Index);
                RaiseControlValueChangedEvent(args);
            }
        }

        private void cboEditProfiles_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                // BeginInvoke posts the check to the message queue, so it runs after KeyDown
                // returns and the editor has finished handling Enter.
                this.BeginInvoke(new MethodInvoker(CheckToReloadProfile));
            }
        }

        private void CheckToReloadProfile()
        {
            // Looks the shown profile name up in cboEditProfiles with any trailing asterisk
            // removed. For example, "Scan*" is searched as "Scan", and a name not in the list
            // gives -1 and raises nothing.
            int index = cboEditProfiles.Items.IndexOf(GetProfileNameWithoutAsterisk());
            if (index >= 0)
            {
                // the "Enter" key was pressed on a currently-selected profile name
                // so there must have been changes
                // so, force a re-load
                VRSControlValueChangedEventArgs args = new VRSControlValueChangedEventArgs(
                    VRSControlID.VRSProfileActiveIndex, index);
                RaiseControlValueChangedEvent(args);
            }
        }

        private void SelectProfile(int index)
        {
            // Ignores the request when index is below 1, above the item count, the profile box is
            // disabled, or the manager is in Preview mode.
            if ((index > cboEditProfiles.Items.Count) || (index < 1) || (!cboProfiles.Enabled) || 
                Manager.Mode.Type.Equals(ModeType.Preview))
            {
                return;
            }

            // -1 since the "N/A" entry is translated out of the list, but affects
            // everything else coming from the UI.
            VRSControlValueChangedEventArgs args = new VRSControlValueChangedEventArgs(
                VRSControlID.VRSProfileActiveIndex, index - 1);

            // Worked example: index 3 passes the checks and is raised as profile index 2.
            RaiseControlValueChangedEvent(args);
        }

        private void btnSaveProfile_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Save and Save As are commands, so they carry a null value like OriginalSettings and
            // DriverSettings.
            VRSControlValueChangedEventArgs args = new VRSControlValueChangedEventArgs(
                VRSControlID.VRSProfileSave, null);

            RaiseControlValueChangedEvent(args);           
        }

        private void btnSaveProfileAs_ItemClick(object sender, ItemClickEventArgs e)
        {
            VRSControlValueChangedEventArgs args = new VRSControlValueChangedEventArgs(
                VRSControlID.VRSProfileSaveAs, null);

            RaiseControlValueChangedEvent(args);
        }
        #endregion

        #region ribbon maintenance
        /// <summary>
        /// Must run only once. A second call would attach every handler again, and each change
        /// would then be raised twice.
        /// </summary>
        private void InitializeRibbonItemEvents()
        {
            // checkbox items
            chkAutoDeskew.DownChanged += new ItemClickEventHandler(chkAutoDeskew_DownChanged);
            // Which event is wired (DownChanged or CheckedChanged) decides which property the
            // matching handler reads. Changing an item's type means changing both places.
            chkDeskewByContent.CheckedChanged += new ItemClickEventHandler(chkDeskewByContent_CheckedChanged);
            chkDeskewByPage.CheckedChanged += new ItemClickEventHandler(chkDeskewByPage_CheckedChanged);
            chkAutoCrop.DownChanged += new ItemClickEventHandler(chkAutoCrop_DownChanged);
            chkEdgeCleanup.CheckedChanged += new ItemClickEventHandler(chkEdgeCleanup_CheckedChanged);
            chkFillEdge.CheckedChanged += new ItemClickEventHandler(chkFillEdges_CheckedChanged);
            chkAutoRotate.CheckedChanged += new ItemClickEventHandler(chkAutoRotate_CheckedChanged);
            chkHoleFill.CheckedChanged += new ItemClickEventHandler(chkHoleFill_CheckedChanged);
            chkDetectBlankPage.CheckedChanged += new ItemClickEventHandler(chkDetectBlankPage_CheckedChanged);
            chkDeleteBlankPage.CheckedChanged += new ItemClickEventHandler(chkDeleteBlankPage_CheckedChanged);
            chkAutoBrightness.CheckedChanged += new ItemClickEventHandler(chkAutoBrightness_CheckedChanged);
            chkAutoContrast.DownChanged += new ItemClickEventHandler(chkAutoContrast_DownChanged);
            chkHalftonePics.DownChanged += new ItemClickEventHandler(chkHalftonePics_DownChanged);
            chkDetectColor.DownChanged += new ItemClickEventHandler(chkDetectColor_DownChanged);
            chkBckgrndSmooth.DownChanged += new ItemClickEventHandler(chkBckgrndSmooth_DownChanged);

            // common item click
            chkConvertToGrayscale.ItemClick += new ItemClickEventHandler(chkConvertToGrayscale_ItemClicked);
            chkConvertToColor.ItemClick += new ItemClickEventHandler(chkConvertToColor_ItemClicked);
            chkConvertToBW.ItemClick += new ItemClickEventHandler(chkConvertToBW_ItemClicked);
            btnOrigSettings.ItemClick += new ItemClickEventHandler(btnOrigSettings_ItemClick);
            btnDriverSettings.ItemClick += new ItemClickEventHandler(btnDriverSettings_ItemClick);

            // checkbox items
            chkDelete.DownChanged += new ItemClickEventHandler(btnDelete_DownChanged);

            // checkbox/command item
            btnCrop.DownChanged += new ItemClickEventHandler(btnCrop_DownChanged);

            // checkbox items
            chkMergeSides.DownChanged += new ItemClickEventHandler(chkMergeSides_DownChanged);

            // gallery buttons
            galleryDropDown_MergeSides_MaxPaperSize.GalleryItemClick += new DevExpress.XtraBars.Ribbon.GalleryItemClickEventHandler(galleryDropDown_MergeSides_MaxPaperSize_GalleryItemClick);

            // profile functions
            btnSaveProfile.ItemClick += new ItemClickEventHandler(btnSaveProfile_ItemClick);
            btnSaveProfileAs.ItemClick += new ItemClickEventHandler(btnSaveProfileAs_ItemClick);

            // The display format belongs to cboEditProfiles; the asterisk helpers read and write
            // cboProfiles.EditValue.
            this.cboEditProfiles.DisplayFormat.Format =
                new ProfileNameDisplayFormat();
            this.cboEditProfiles.Popup += new EventHandler(this.cboEditProfiles_Popup);
            this.cboEditProfiles.CloseUp += new DevExpress.XtraEditors.Controls.CloseUpEventHandler(this.cboEditProfiles_CloseUp);
            // Enter is caught here because pressing it on an unchanged selection raises no
            // selection change.
            this.cboEditProfiles.KeyDown += new KeyEventHandler(cboEditProfiles_KeyDown);
        }

        /// <summary>
        /// Returns null for any ID without an entry. For example, OutputColor and
        /// VRSProfileActiveIndex are not mapped, so callers must handle null.
        /// </summary>
        private DevExpress.XtraBars.BarBaseButtonItem GetRibbonBarItem(VRSControlID controlID)
        {
            DevExpress.XtraBars.BarBaseButtonItem item = null;
            // ContainsKey is checked before the indexer, so an unmapped ID gives null instead of a
            // KeyNotFoundException.
            if (m_RibbonBarItems.ContainsKey(controlID))
            {
                item = m_RibbonBarItems[controlID];
            }
            return item;
        }

        /// <summary>
        /// Fills m_RibbonBarItems with 27 pairs. Dictionary.Add throws ArgumentException on a
        /// repeated key, so this runs once and each ID may appear only once. The output-colour
        /// items and the profile combo are not mapped.
        /// </summary>
        private void MapVRSControlIDsToRibbonItems()
        {
            m_RibbonBarItems.Add(VRSControlID.AutoDeskew, chkAutoDeskew);
            m_RibbonBarItems.Add(VRSControlID.DeskewByPage, chkDeskewByPage);
            m_RibbonBarItems.Add(VRSControlID.DeskewByContent, chkDeskewByContent);
            m_RibbonBarItems.Add(VRSControlID.AutoCrop, chkAutoCrop);
            m_RibbonBarItems.Add(VRSControlID.EdgeCleanup, chkEdgeCleanup);
            m_RibbonBarItems.Add(VRSControlID.FillEdges, chkFillEdge);
            m_RibbonBarItems.Add(VRSControlID.AutoOrientation, chkAutoRotate);
            m_RibbonBarItems.Add(VRSControlID.FillHoles, chkHoleFill);
            m_RibbonBarItems.Add(VRSControlID.MergeSides, chkMergeSides);
            m_RibbonBarItems.Add(VRSControlID.BlankPageDetection, chkDetectBlankPage);
            m_RibbonBarItems.Add(VRSControlID.BlankPageDeletion, chkDeleteBlankPage);
            // Group IDs map to the buttons that open their settings panels, not to toggles.
            m_RibbonBarItems.Add(VRSControlID.BlankPageSettingsGroup, btnSetupBlankPage);
            m_RibbonBarItems.Add(VRSControlID.BrightnessContrastGroup, btnBrightCont);
            m_RibbonBarItems.Add(VRSControlID.AutoBrightness, chkAutoBrightness);
            m_RibbonBarItems.Add(VRSControlID.AutoContrast, chkAutoContrast);
            m_RibbonBarItems.Add(VRSControlID.LineWeightGroup, btnLineWeight);
            m_RibbonBarItems.Add(VRSControlID.SpeckleFilterGroup, btnSpeckleFilter);
            m_RibbonBarItems.Add(VRSControlID.HalftonePictures, chkHalftonePics);
            m_RibbonBarItems.Add(VRSControlID.ColorDetect, chkDetectColor);
            m_RibbonBarItems.Add(VRSControlID.BackgroundSmoothing, chkBckgrndSmooth);
            m_RibbonBarItems.Add(VRSControlID.RelativeRotateAngle, btnStraighten);
            // Crop, delete and straighten are mapped too, although they are ribbon buttons rather
            // than check items.
            m_RibbonBarItems.Add(VRSControlID.CropRectangle, btnCrop);
            m_RibbonBarItems.Add(VRSControlID.PageDeleted, chkDelete);
            m_RibbonBarItems.Add(VRSControlID.OriginalSettings, btnOrigSettings);
            m_RibbonBarItems.Add(VRSControlID.DriverSettings, btnDriverSettings);
            m_RibbonBarItems.Add(VRSControlID.VRSProfileSave, btnSaveProfile);
            m_RibbonBarItems.Add(VRSControlID.VRSProfileSaveAs, btnSaveProfileAs);
        }

        private void UpdatePaperGallery(IEnumerable<PaperSize> paperSizeList)
        {
            // With double.MaxValue as the maximum, no gallery item is checked unless a paper size
            // converts to exactly that value.
            UpdatePaperGallery(paperSizeList, double.MaxValue);
        }
        #endregion
    }
}
