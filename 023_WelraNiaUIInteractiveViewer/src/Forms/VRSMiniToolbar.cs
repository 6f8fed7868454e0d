using WelraNia.UI.Common.SingleImageViewer.Common;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Ribbon;
using WelraNia.Common;
using WelraNia.Common.UI;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace WelraNia.UI.InteractiveViewer.Forms
{
    public class VrsMiniToolbar : MiniToolBar, IMiniToolbar
    {
        private event EventHandler<ToolbarItemClickedEventArgs> m_ItemClicked;
        private bool isPopupShowing = false;
        public VrsMiniToolbar()
        {
            base.ItemClicked += new EventHandler<ItemClickEventArgs>(VrsMiniToolbar_ItemClicked);
        }

        /// <summary>
        /// Event handler, when VRS Mini Toolbar Item is clicked
        /// </summary>
        /// <param name="sender">object sender</param>
        /// <param name="e">ItemClickEventArgs</param>
        private void VrsMiniToolbar_ItemClicked(object sender, ItemClickEventArgs e)
        {
            if (m_ItemClicked != null)
            {
                // these are the standard events that are exposed out
                m_ItemClicked(sender, new ToolbarItemClickedEventArgs(e.Item.Name));
            }
        }

        /// <summary>
        ///  Exposed event to subscribe to the itemclicked event of the minitoolbar
        /// </summary>
        public event EventHandler<ToolbarItemClickedEventArgs> ItemClicked
        {
            add
            {
                m_ItemClicked += value;
            }
            remove
            {
                m_ItemClicked -= value;
            }
        }

        // Not used
        public event EventHandler<ToolbarItemDownChangedEventArgs> ItemDownChanged;

        event EventHandler<KeyEventArgs> IMiniToolbar.KeyPressed
        {
            add
            {
                base.KeyPressed += value;
            }
            remove
            {
                base.KeyPressed -= value;
            }
        }

        Point IMiniToolbar.Location
        {
            get
            {
                return base.Location;
            }
            set
            {
                base.Location = value;
            }
        }

        public Form ParentForm { get; set; }
        /// <summary>
        /// Toggle the Down button of the MInitoolbar
        /// </summary>
        /// <param name="itemName">itemName</param>
        /// <param name="down">true if down</param>
        public void ToggleDown(string itemName, bool down)
        {
            BarItem item = GetItemByName(itemName);
            if (item is BarButtonItem)
            {
                BarButtonItem barButtonItem = item as BarButtonItem;

                // set the down only if we are processing selectable buttons
                // if we set toggle down property for any other generic buttons of the MiniToolbar,
                // the iamge of the button is not loaded and is throwing an error.
                if (barButtonItem.ButtonStyle == BarButtonStyle.Check)
                {
                    barButtonItem.Down = down;
                }
            }
        }

        /// <summary>
        /// Toggle the Enable button of the MInitoolbar
        /// </summary>
        /// <param name="itemName">itemName</param>
        /// <param name="enabled">true if enabled</param>
        public void ToggleEnabled(string itemName, bool enabled)
        {
            BarItem item = GetItemByName(itemName);
            item.Enabled = enabled;
        }

        private BarItem GetItemByName(string itemName)
        {
            foreach (BarItem item in ToolBarManager.Items)
            {
                if (item.Name == itemName)
                {
                    return item;
                }
            }
            return null;
        }

        /// <summary>
        /// Toggling the visbility of the MinitoolBar Item based on the Item Visbility
        /// </summary>
        /// <param name="itemName">itemName</param>
        /// <param name="visible">true if visibile</param>
        public void ToggleVisible(string itemName, bool visible)
        {
            BarItem item = GetItemByName(itemName);
            item.Visibility = visible ? BarItemVisibility.Always : BarItemVisibility.Never;
        }

        /// <summary>
        /// Toggle the feature of the MInitoolbar
        /// </summary>
        /// <param name="featureStringId">featureStringId</param>
        /// <param name="enabled">true if enabled</param>
        public void ToggleFeature(string featureStringId, bool enabled)
        {
            // Used to find out whether to show Line Break Item or not
            bool isLineVisible = true;
            VIVForm vivForm = ParentForm as VIVForm;
            if (vivForm != null)
            {
                #region Toggle Feature Basic Code
                // Turn off all the group visibilties except the undo/redo group setting
                SetCategoryVisibility(MiniToolBarCategory.Orginal, false);
                SetCategoryVisibility(MiniToolBarCategory.Straighten, false);
                SetCategoryVisibility(MiniToolBarCategory.Crop, false);
                SetCategoryVisibility(MiniToolBarCategory.Rotate, false);
                SetCategoryVisibility(MiniToolBarCategory.ZoomIn, false);
                SetCategoryVisibility(MiniToolBarCategory.Marquee, false);
                #endregion

                // Based on the featureStringId turn on/ turn off only the necessary groups.
                switch (featureStringId)
                {
                    case MiniToolbarFeatureStringId.MANUAL_WITH_CROP:
                        SetCategoryVisibility(MiniToolBarCategory.Undo, true);
                        SetCategoryVisibility(MiniToolBarCategory.CropRedo, true);
                        Crop.Visibility = BarItemVisibility.Never;
                        ToggleVisible("ExecuteCrop", true);
                        ToggleEnabled("ExecuteCrop", vivForm.singleImageViewer.ImageViewer.OrignalRectCrop != Rectangle.Empty);
                        ToggleVisible("CancelCrop", true);
                        break;

                    case MiniToolbarFeatureStringId.MANUAL_WITHOUT_CROP:
                        SetCategoryVisibility(MiniToolBarCategory.Undo, true);
                        SetCategoryVisibility(MiniToolBarCategory.CropRedo, true);
                        Crop.Visibility = BarItemVisibility.Never;
                        ToggleVisible("ExecuteCrop", false);
                        ToggleVisible("CancelCrop", false);
                        break;

                    case MiniToolbarFeatureStringId.NORMAL:
                        SetCategoryVisibility(MiniToolBarCategory.Undo, false);
                        SetCategoryVisibility(MiniToolBarCategory.CropRedo, false);
                        isLineVisible = false;
                        LineBreakItem = null;
                        break;
                }

                if (isLineVisible)
                {
                    // based on the above changed settings, adding the links to new ToolBar Items
                    int qatActualIndex = CopyItemLinksFromQat(vivForm, true);
                    CopyItemLinksFromManualAdjustmentGroup(vivForm, qatActualIndex);
                }
                else
                {
                    // if the line break item and other manual adjustment items are present, then remove them.
                    // this is done, when the image is loaded completely - scenario - upon load of the image, 
                    // the visibility of undo/ remove images are calculated based on the author/user view. During the same,
                    // the underlying minitoolbar may contain those undo/redo buttons. so removing them completely
                    RemoveManualAdjustmentLinkItems(vivForm);

                    // copy the link items from QAT to minitoolbar.
                    CopyItemLinksFromQat(vivForm, false);
                }
            }
        }

        /// <summary>
        /// This method is used to remove the manual adjustment group items from the minitoolbar if it was copied to the minitoolbar
        /// </summary>
        private void RemoveManualAdjustmentLinkItems(VIVForm form)
        {
            // get the list of minitoolbaritems from the internal link collection
            List<BarItem> toolbarItems = MiniToolBarItems[ToolBarType];

            //locate the manadjust group from the ribbon page
            RibbonPageGroup manAdjustGroup = form.Ribbon.GetGroupByName("groupManualAdjustment");
            if (manAdjustGroup != null)
            {
                foreach (BarItemLink groupItem in manAdjustGroup.ItemLinks)
                {
                    // if the corresponding item is present in the toolbaritems list, then remove it from minitoolbar.
                    if (toolbarItems.Contains(groupItem.Item))
                    {
                        toolbarItems.Remove(groupItem.Item);
                    }
                }
            }
        }

        /// <summary>
        /// This method is used to copy only the necessary items from QAT to Minitoolbar.
        /// scenariosupported - cropping enabled/ disabled/manual adjustment off
        /// </summary>
        private int CopyItemLinksFromQat(VIVForm form, bool useNewBreakLine)
        {
            bool bUseFirstBreakLine = true;
            List<string> items = new List<string>();
            items.Add("btnUndo");
            items.Add("btnRedo");
            items.Add("btnDispositionTrain");
            items.Add("btnDispositionApplyToPage");
            items.Add("btnDispositionApplyToBatch");
            items.Add("btnDispositionSave");
            items.Add("btnDispositionCancel");
            items.Add("btnDispositionStop");
            items.Add("btnOrigSettings");

            List<BarItem> toolbarItems = MiniToolBarItems[ToolBarType];
            Guid barItemGuidId = Guid.NewGuid();

            // travering the rawlinks to get the proper barItem
            foreach (BarItemLink rawLink in form.Ribbon.Toolbar.ItemLinks)
            {
                if (rawLink.BeginGroup)
                {
                    barItemGuidId = Guid.NewGuid();
                }

                if (!toolbarItems.Contains(rawLink.Item))
                {
                    // only copy the necessary items
                    if (items.Contains(rawLink.Item.Name))
                    {
                        rawLink.Item.CategoryGuid = barItemGuidId;
                        if (rawLink.Item is BarButtonItem)
                        {
                            //register the events for dropdown buttons
                            BarButtonItem button = rawLink.Item as BarButtonItem;
                            if (button.ButtonStyle == BarButtonStyle.DropDown)
                            {
                                if (button.DropDownControl != null)
                                {
                                    button.DropDownControl.Popup += DropDownControl_Popup;
                                    button.DropDownControl.CloseUp += DropDownControl_CloseUp;
                                }
                            }
                        }
                        toolbarItems.Add(rawLink.Item);
                    }
                }

                if (bUseFirstBreakLine && useNewBreakLine)
                {
                    LineBreakItem = rawLink.Item;
                    bUseFirstBreakLine = false;
                }
            }

            // setting linebreak item index to the mini toolbar manual adjustment items from here..
            if (LineBreakItem == null)
            {
                return 0;
            }
            return toolbarItems.IndexOf(LineBreakItem);
        }

        /// <summary>
        /// setting flag when the dropdown items in the minitoolbar is closed
        /// </summary>
        protected override void OnLostFocus(EventArgs e)
        {
            if(!isPopupShowing)
                base.OnLostFocus(e);
        }
        private void DropDownControl_CloseUp(object sender, EventArgs e)
        {
            isPopupShowing = false;
        }

        /// <summary>
        /// setting the flag if the minitoolbar drop down item is shown
        /// </summary>
        private void DropDownControl_Popup(object sender, EventArgs e)
        {
            isPopupShowing = true;
        }

        /// <summary>
        /// Method to copy the Manual Adjustment Links to Minitoolbar
        /// using the begin group of the manual adjustment, we separate the each group in the minitoolbar using the new guid 
        /// </summary>
        private void CopyItemLinksFromManualAdjustmentGroup(VIVForm form, int startQATIndex)
        {
            List<BarItem> toolbarItems = MiniToolBarItems[ToolBarType];
            Guid barItemGuidId = Guid.NewGuid();
            RibbonPageGroup manAdjustGroup = form.Ribbon.GetGroupByName("groupManualAdjustment");
            int itemIndex = 0;
            if (manAdjustGroup != null)
            {
                // traversing itemLinks collection
                foreach (BarItemLink groupItem in manAdjustGroup.ItemLinks)
                {
                    // this item will not come in the popup, instead directly executed the action - crop execution.
                    if (groupItem.Item.Name == "btnStraighten")
                    {
                        continue;
                    }
                    else if (groupItem.Item.Name == "btnCrop")
                    {
                        // it shoud not be inserted on the zero index - hence the index that is maintaining is being
                        // used - this is specifically done for localization in arabic languages
                        // the ordering of the button is messed up
                        if (!toolbarItems.Contains(groupItem.Item))
                        {
                            groupItem.Item.CategoryGuid = barItemGuidId;
                            toolbarItems.Insert(itemIndex, groupItem.Item);
                            itemIndex++;
                        }
                    }
                    else
                    {
                        // to maintain the split button functionality, we are using the Guid to split the group items.
                        if (groupItem.BeginGroup)
                        {
                            barItemGuidId = Guid.NewGuid();
                        }
                        if (!toolbarItems.Contains(groupItem.Item))
                        {
                            groupItem.Item.CategoryGuid = barItemGuidId;
                            toolbarItems.Insert(startQATIndex + itemIndex, groupItem.Item);
                            itemIndex++;
                        }
                    }
                }
            }
        }
        #region Public Methods

        /// <summary>
        /// Showing up based on the view mode
        /// </summary>
        public new void Show()
        {
            VIVForm vivForm = ParentForm as VIVForm;
            if (vivForm != null)
            {
                // In cloud mode, minitoolbar should not be populated and hence returning.
                if (vivForm.Manager.Mode.Type == Galtarix.Eclipse.Toolkit.ModeType.Cloud)
                {
                    return;
                }

                // based on the user's feature set, reordering the items in the minitoolbar
                if (vivForm.ManualAdjustmentsEnabled == true)
                {
                    if (vivForm.BandingMode == eBandingMode.Both)
                    {
                        ToggleFeature(MiniToolbarFeatureStringId.MANUAL_WITH_CROP, true);
                    }
                    else
                    {
                        ToggleFeature(MiniToolbarFeatureStringId.MANUAL_WITHOUT_CROP, true);
                    }
                }
                else
                {
                    ToggleFeature(MiniToolbarFeatureStringId.NORMAL, true);
                }
            }

            base.ShowToolBar(this.Location, ParentForm);
        }

        public new void Hide()
        {
            base.HideToolBar();
        }

        event EventHandler IMiniToolbar.VisibleChanged
        {
            add
            {
                VisibleChanged += value;
            }

            remove
            {
                VisibleChanged -= value;
            }
        }
        #endregion
    }

    /// <summary>
    /// Class for storing MinitToolbarFeatureStringId constants.
    /// </summary>
    public class MiniToolbarFeatureStringId
    {
        #region Public Constants
        /// <summary>
        /// Feature string id for Manual Adjustment With Cropping enabled.
        /// </summary>
        public const string MANUAL_WITH_CROP = "ViewerFeature:ManualAdjustmentWithCropping";

        /// <summary>
        /// Feature string id for Manual Adjustment With Cropping disabled.
        /// </summary>
        public const string MANUAL_WITHOUT_CROP = "ViewerFeature:ManualAdjustmentWithoutCropping";

        /// <summary>
        /// Feature string id for Manual Adjustment turned off.
        /// </summary>
        public const string NORMAL = "ViewerFeature:WithoutManualAdjustment";

        #endregion
    }
}
