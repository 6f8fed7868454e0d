/*
 * Connects keyboard shortcuts and tooltips to the main ribbon form, and shows balloon status
 * messages. InitializeShortcutKeys loads the default key mapping from a resource into the shared
 * ShortcutKeysManager instance, then copies the mapped keys onto ribbon buttons and status bar
 * items. ProcessCmdKey offers every command key to that manager first, passing the form as the
 * keyboard actor, and HandleKeyboardAction sends zoom in and zoom out to either the single image
 * viewer or the thumbnail manager. InitializeTooltips builds tooltip text from resource strings
 * named after each bar item and from scan setting descriptions, adding shortcut text from keys
 * already assigned. The balloon helpers move themselves onto the UI thread, and the Ex variants
 * also show or clear the same text in the status bar caption.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.Skins;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraBars.Ribbon.ViewInfo;
using DevExpress.XtraEditors;
using Galtarix.Eclipse.Toolkit;
using Galtarix.Eclipse.Toolkit.Controllers;
using Galtarix.Eclipse.Toolkit.ScannerSetting;
using WelraNia.Common;
using WelraNia.Common.UI;
using WelraNia.UI.Common.Utilities;
using WelraNia.UI.MainForm.Properties;
using WelraNia.UI.ScanManagerFS.Enumeration;

namespace WelraNia.UI.MainForm.Forms
{
    public partial class MainForm : RibbonForm, IKeyboardActor
    {
        #region Keyboard shortcuts methods

        /// <summary>
        /// Gets the keyboard shortcuts manager.
        /// </summary>
        /// <value>The SK manager.</value>
        public ShortcutKeysManager SKManager
        {
            // Nothing is cached on the form, so each read goes back to
            // ShortcutKeysManager.GetInstance.
            get
            {
                // Every use of SKManager in this form and the local skManager in ProcessCmdKey
                // read this same instance.
                return ShortcutKeysManager.GetInstance();
            }
        }

        /// <summary>
        /// Initializes the shortcut keys.
        /// </summary>
        private void InitializeShortcutKeys()
        {
            //Shortcuts of status bar are default keys.
            using (TextReader trReader = new StringReader(WelraNia.UI.MainForm.Properties.Resources.DefaultKeysMapping))
            {
                // Load has to finish before the two assign steps below, because both ask the
                // manager for keys by action. The using block disposes the reader right after Load
                // returns.
                SKManager.Load(trReader); //assume SKManager was created already
            }

            // The bool overload of SetToolTip reads barItem.ItemShortcut, so tooltips built before
            // these assignments would not include the shortcut text.
            AssignRibbonShortcutKeys();
            // Status bar items are handled separately because the custom status bar control
            // applies their shortcuts through SetBarItemShortcut.
            AssignStatusBarItemShorcutKeys();
        }

        /// <summary>
        /// Assigns the ribbon shortcut keys.
        /// </summary>
        private void AssignRibbonShortcutKeys()
        {
            // Each call pairs a ribbon button with a KeyboardAction. If the loaded mapping has no
            // key for that action, the button keeps whatever shortcut it already had.
            AssignRibbonShortcutKey(barButtonItem_Home_Scan_ScanOne, KeyboardAction.ScanOne);
            AssignRibbonShortcutKey(barButtonItem_Home_Scan_ScanAll, KeyboardAction.ScanAll);
            // The Stop button has no action of its own and reuses EscapeCommand, so its shortcut
            // is the key mapped to that action.
            AssignRibbonShortcutKey(barButtonItem_Home_Scan_Stop, KeyboardAction.EscapeCommand);
            AssignRibbonShortcutKey(barButtonItem_Home_File_Import, KeyboardAction.Home_File_Import);
            AssignRibbonShortcutKey(barButtonItem_Home_File_SaveAll, KeyboardAction.Home_File_SaveAll);
            AssignRibbonShortcutKey(barButtonItem_Home_File_Multipage, KeyboardAction.Home_File_Multipage);
            AssignRibbonShortcutKey(barButtonItem_Home_ImageQuality_VRSSettings, KeyboardAction.Home_ImageQuality_VRSSettings);
            AssignRibbonShortcutKey(barButtonItem_Home_Scanner_Select, KeyboardAction.Home_Scanner_Select);
            AssignRibbonShortcutKey(barButtonItem_ScanSettings_OutputColor_BW, KeyboardAction.Settings_ColorMode_BW);
            AssignRibbonShortcutKey(barButtonItem_ScanSettings_OutputColor_Color, KeyboardAction.Settings_ColorMode_Color);
            AssignRibbonShortcutKey(barButtonItem_ScanSettings_OutputColor_Grayscale, KeyboardAction.Settings_ColorMode_GrayScale);
            AssignRibbonShortcutKey(barButtonItem_ScanSettings_Feeder_ADF, KeyboardAction.Settings_Feeder_ADF);
            AssignRibbonShortcutKey(barButtonItem_ScanSettings_Feeder_Flatbed, KeyboardAction.Settings_Feeder_Flatbed);
            AssignRibbonShortcutKey(barButtonItem_ScanSettings_Sides_BothSides, KeyboardAction.Settings_Sides_BothSides);
            AssignRibbonShortcutKey(barButtonItem_ScanSettings_Sides_OneSide, KeyboardAction.Settings_Sides_OneSide);
            //No use to assign shortcuts of several items because these has no equivalent actions related to keyboard
            //such as Help menu item, barStaticItem_Statusbar_Image_Size

            AssignRibbonShortcutKey(barButtonItem_ApplicationMenu_Exit, KeyboardAction.Menu_Exit);
            // Delete uses the general Delete action rather than a Home_File_ prefixed one.
            AssignRibbonShortcutKey(barButtonItem_Home_File_Delete, KeyboardAction.Delete);
        }

        /// <summary>
        /// Assigns the ribbon shortcut key.
        /// </summary>
        /// <param name="barItem">The bar item.</param>
        /// <param name="action">The action.</param>
        private void AssignRibbonShortcutKey(BarItem barItem, KeyboardAction action)
        {
            // The ribbon lookup returns Keys.None when the mapping has no key for this action.
            Keys rssKey = SKManager.GetRibbonShortcutKey(action);

            // On Keys.None the method returns without touching the item, so an existing shortcut
            // is left as it was rather than cleared.
            if (rssKey != Keys.None)
            {
                //new BarShortcutEx is a workaroud for DevExpress ribbon bug that can not process shortcut key like Shift+A, Shift+B etc.
                barItem.ItemShortcut = new BarShortcutEx(rssKey);
            }
        }

        /// <summary>
        /// Assigns the status bar item short cut key.
        /// </summary>
        /// <param name="controlEnum">The control enum.</param>
        /// <param name="action">The action.</param>
        private void AssignStatusBarItemShortcutKey(DorvolinRibbonStatusBarControlEnum controlEnum, KeyboardAction action)
        {
            // Status bar items use the same ribbon lookup as the ribbon buttons, so both read keys
            // from one mapping.
            Keys rssKey = SKManager.GetRibbonShortcutKey(action);

            // As with ribbon buttons, Keys.None leaves the status bar item unchanged.
            if (rssKey != Keys.None)
            {
                // The status bar control finds the item from the enum value and applies the key
                // itself.
                galtarixRibbonStatusBar1.SetBarItemShortcut(controlEnum, rssKey);
            }
        }

        /// <summary>
        /// Assigns the status bar item shorcut keys.
        /// </summary>
        private void AssignStatusBarItemShorcutKeys()
        {
            // Only these eight status bar items get keys here. ZoomIn and ZoomOut are not assigned
            // to any item; their keys appear only in the zoom track bar tooltip built in
            // InitializeTooltips.
            AssignStatusBarItemShortcutKey(DorvolinRibbonStatusBarControlEnum.TrackBarPageFit, KeyboardAction.PageFit);
            AssignStatusBarItemShortcutKey(DorvolinRibbonStatusBarControlEnum.TrackBarVerticalFit, KeyboardAction.VerticalFit);
            AssignStatusBarItemShortcutKey(DorvolinRibbonStatusBarControlEnum.TrackBarHorizontalFit, KeyboardAction.HorizontalFit);
            AssignStatusBarItemShortcutKey(DorvolinRibbonStatusBarControlEnum.TrackBarFullSize, KeyboardAction.FulSize);
            AssignStatusBarItemShortcutKey(DorvolinRibbonStatusBarControlEnum.Pan, KeyboardAction.Pan);
            AssignStatusBarItemShortcutKey(DorvolinRibbonStatusBarControlEnum.ZoomRectangle, KeyboardAction.ZoomOnRectangle);
            AssignStatusBarItemShortcutKey(DorvolinRibbonStatusBarControlEnum.SingleImageView, KeyboardAction.SingleImageView);
            AssignStatusBarItemShortcutKey(DorvolinRibbonStatusBarControlEnum.ThumbnailView, KeyboardAction.ThumbnailView);
        }

        #region IKeyboardActor Members

        /// <summary>
        /// Gets the name of the actor.
        /// </summary>
        /// <returns></returns>
        public string GetActorName()
        {
            // The actor that has a shortcut key as the same as the keys of Ctrl+A, Ctrl+C, Ctrl+V, Ctrl+X is global actor
            return "Global";
        }

        /// <summary>
        /// Handles the keyboard action.
        /// </summary>
        /// <param name="action">The action.</param>
        /// <returns></returns>
        public bool HandleKeyboardAction(KeyboardAction action)
        {
            // If the viewer or thumbnail manager throws, the exception is logged, shown to the
            // user and reported as false.
            try
            {
                // The status bar's ViewMode picks the target. Single image mode goes to the image
                // viewer; any other mode goes to the thumbnail manager. For example, ZoomIn in
                // thumbnail view calls _thumbnailManager.Zoom_ZoomIn(true).
                if (action == KeyboardAction.ZoomIn)
                {
                    // The viewer's Zoom takes true for zoom in and false for zoom out.
                    if (galtarixRibbonStatusBar1.ViewMode == ViewModeEnum.ViewModeEnumSingleImage)
                    {
                        // Call zoom in method of SIV
                        viewer_singleImageViewer.ImageViewer.Zoom(true);
                    }
                    else
                    {
                        // Call zoom in method of TNV
                        _thumbnailManager.Zoom_ZoomIn(true);
                    }
                }

                // This is a separate if rather than else-if. An action equals only one value, so
                // at most one branch runs.
                if (action == KeyboardAction.ZoomOut)
                {
                    // ZoomOut makes the same view mode choice as ZoomIn, with false for the viewer
                    // and Zoom_ZoomOut for thumbnails.
                    if (galtarixRibbonStatusBar1.ViewMode == ViewModeEnum.ViewModeEnumSingleImage)
                    {
                        // Call zoom out method of SIV
                        viewer_singleImageViewer.ImageViewer.Zoom(false);
                    }
                    else
                    {
                        // Call zoom out method of TNV
                        _thumbnailManager.Zoom_ZoomOut(true);
                    }
                }

                // True is returned for every action that reaches this point, including actions
                // other than ZoomIn and ZoomOut, which do nothing here.
                return true;
            }
            catch (Exception ex)
            {
                // The exception is logged before the modal error box opens.
                LogManager.GetInstance().Log(this, ex, LogLevel.Error);
                // The text shown comes from ex.Message after BuildMessageBasedOnRule processes it.
                MsgBox.ShowError(this, UtilityHelper.BuildMessageBasedOnRule(ex.Message));
                // False tells the caller that the action failed.
                return false;
            }
        }
        #endregion

        /// <summary>
        /// Processes cmd key.
        /// </summary>
        /// <param name="msg">The MSG.</param>
        /// <param name="keyData">The key data.</param>
        /// <returns></returns>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            // This is the same singleton that SKManager returns.
            ShortcutKeysManager skManager = ShortcutKeysManager.GetInstance();

            // The form itself is passed as the actor. If the manager reports the key as handled,
            // returning true stops further processing of that key.
            if (skManager.ProcessCmdKeys(this, keyData))
            {
                // A handled key never reaches the base class, so ribbon and DevExpress processing
                // do not see it.
                return true;
            }

            // Keys the manager does not handle fall through to normal form and ribbon processing.
            return base.ProcessCmdKey(ref msg, keyData);
        }
        #endregion Keyboard shortcuts methods

        #region Tool tips

        /// <summary>
        /// Handles the GetActiveObjectInfo event of the toolTipController1 control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="DevExpress.Utils.ToolTipControllerGetActiveObjectInfoEventArgs"/> instance containing the event data.</param>
        private void toolTipController1_GetActiveObjectInfo(object sender, ToolTipControllerGetActiveObjectInfoEventArgs e)
        {
            // Define the ToolTip only for the Ribbon Application menu.
            RibbonHitInfo hitInfo = Ribbon.CalcHitInfo(e.ControlMousePosition);
            // A tooltip is built only when the mouse is over the application button and the
            // selected control is the ribbon. In every other case e.Info is left unchanged.
            if (hitInfo != null && hitInfo.HitTest == RibbonHitTest.ApplicationButton && e.SelectedControl == Ribbon)
            {
                // The resource text is passed here as the plain tooltip text, and the same text is
                // used again for the super tip below.
                ToolTipControlInfo ttci = new ToolTipControlInfo(Ribbon, TooltipResources.ApplicationMenu);
                // Setting the type to SuperTip makes the controller show the SuperTip object
                // rather than the plain text.
                ttci.ToolTipType = DevExpress.Utils.ToolTipType.SuperTip;

                // The super tip holds a single item with the application menu text.
                SuperToolTip superTip = new SuperToolTip();
                ToolTipItem ti = new ToolTipItem();

                ti.Text = TooltipResources.ApplicationMenu;
                superTip.Items.Add(ti);

                ttci.SuperTip = superTip;
                // Object marks which element the tooltip belongs to, so the controller can tell
                // when the mouse moves to a different element.
                ttci.Object = Ribbon;

                // Assigning e.Info is what makes the controller show this tooltip.
                e.Info = ttci;
            }
        }

        /// <summary>
        /// Initializes the tooltip of each control.
        /// </summary>
        private void InitializeTooltips()
        {
            // Ribbon tabs, groups and bar items.
            foreach (BarItem barItem in this.Ribbon.Items)
            {
                // Every ribbon item gets the resource text matched by its Name, plus its own
                // shortcut if it has one.
                InitTooltipForBarItem(barItem);
            }

            // Status bar item
            foreach (BarItemLink itemLink in galtarixRibbonStatusBar1.ItemLinks)
            {
                // Status bar items go through the same resource lookup as the ribbon items.
                InitTooltipForBarItem(itemLink.Item);

                // Set associating keyboard shortcut of Zoomin/Zoomout into tooltip of TrackBar.
                BarItem triackBarItem = galtarixRibbonStatusBar1.GetBarItem(DorvolinRibbonStatusBarControlEnum.ZoomTrackBar);
                // This runs once for each status bar link, and each time it rewrites the zoom
                // track bar tooltip with the same text. Each [0] takes the first key mapped to the
                // action, so both actions need at least one mapped key. The result has the form
                // "text (zoom-in key/zoom-out key)".
                SetToolTip(triackBarItem,
                           GetTooltipFromTooltipResources(triackBarItem),
                           SKManager.GetShortcutKeyOf(this, KeyboardAction.ZoomIn)[0],
                           SKManager.GetShortcutKeyOf(this, KeyboardAction.ZoomOut)[0]);
            }

            // Get the color mode.
            DiscreteSetting<ColorMode> colorMode = _scanSettings.GetController(ScanSettingsId.OuputColorMode) as DiscreteSetting<ColorMode>;
            // The color mode setting stores the resource text for each value, and the three calls
            // below read it back through ValueTooltip. The as cast gives null if the controller is
            // not a DiscreteSetting<ColorMode>, and the next call would then throw.
            colorMode.SetValueTooltip(ColorMode.Color, GetTooltipFromTooltipResources(barButtonItem_ScanSettings_OutputColor_Color));
            colorMode.SetValueTooltip(ColorMode.GrayScale, GetTooltipFromTooltipResources(barButtonItem_ScanSettings_OutputColor_Grayscale));
            colorMode.SetValueTooltip(ColorMode.BlackWhite, GetTooltipFromTooltipResources(barButtonItem_ScanSettings_OutputColor_BW));
            // Passing true adds each button's own shortcut, such as the Settings_ColorMode_ keys
            // assigned in AssignRibbonShortcutKeys.
            SetToolTip(barButtonItem_ScanSettings_OutputColor_Color, colorMode.ValueTooltip(ColorMode.Color), true);
            SetToolTip(barButtonItem_ScanSettings_OutputColor_Grayscale, colorMode.ValueTooltip(ColorMode.GrayScale), true);
            SetToolTip(barButtonItem_ScanSettings_OutputColor_BW, colorMode.ValueTooltip(ColorMode.BlackWhite), true);

            // Get the DPI.
            Controller dpi = _scanSettings.GetController(ScanSettingsId.DPI);
            // The DPI tooltip is the controller's Description with no shortcut added, because the
            // flag is false.
            SetToolTip(barEditItem_ScanSettings_Resolution_DPI, dpi.Description, false);

            // Get the Feeder.
            DiscreteSetting<Feeder> feeder = _scanSettings.GetController(ScanSettingsId.Feeder) as DiscreteSetting<Feeder>;
            // Feeder tooltips come from the setting's own value tooltips, not from
            // TooltipResources.
            SetToolTip(barButtonItem_ScanSettings_Feeder_ADF, feeder.ValueTooltip(Feeder.ADF), true);
            SetToolTip(barButtonItem_ScanSettings_Feeder_Flatbed, feeder.ValueTooltip(Feeder.Flatbed), true);

            // Get the sides.
            DiscreteSetting<Sides> sides = _scanSettings.GetController(ScanSettingsId.Sides) as DiscreteSetting<Sides>;
            // The Sides enum value TwoSides matches the BothSides button.
            SetToolTip(barButtonItem_ScanSettings_Sides_BothSides, sides.ValueTooltip(Sides.TwoSides), true);
            SetToolTip(barButtonItem_ScanSettings_Sides_OneSide, sides.ValueTooltip(Sides.OneSide), true);

            // Get the Scan job settings
            SetToolTip(barButtonItem_ScanSettings_Paper_LongPaper, _scanSettings.GetController(ScanSettingsId.LongPaper).Description, true);
            SetToolTip(barButtonItem_ScanSettings_ImprintingAnnotation_Imprinter, _scanSettings.GetController(ScanSettingsId.Imprinter).Description, true);
            SetToolTip(barButtonItem_ScanSettings_ImprintingAnnotation_Annotation, _scanSettings.GetController(ScanSettingsId.Annotation).Description, true);
            SetToolTip(barEditItem_ScanSettings_ImprintingAnnotation_Counter_Start, _scanSettings.GetController(ScanSettingsId.ImprinterCounterStart).Description, true);
            SetToolTip(barEditItem_ScanSettings_ImprintingAnnotation_Counter_Step, _scanSettings.GetController(ScanSettingsId.ImprinterCounterStep).Description, true);
            SetToolTip(barEditItem_ScanSettings_ImprintingAnnotation_Counter_Digits, _scanSettings.GetController(ScanSettingsId.ImprinterCounterDigits).Description, true);
            SetToolTip(barEditItem_ScanSettings_ImprintingAnnotation_FontSize, _scanSettings.GetController(ScanSettingsId.ImprinterFontSize).Description, true);
            SetToolTip(barEditItem_ScanSettings_ImprintingAnnotation_Imprinter_Prefix, _scanSettings.GetController(ScanSettingsId.ImprinterPrefix).Description, true);
            SetToolTip(barEditItem_ScanSettings_ImprintingAnnotation_LeftOffset, _scanSettings.GetController(ScanSettingsId.ImprinterLeftOffset).Description, true);
            SetToolTip(barEditItem_ScanSettings_ImprintingAnnotation_TextOrientation, _scanSettings.GetController(ScanSettingsId.ImprinterTextOrientation).Description, true);
            SetToolTip(barEditItem_ScanSettings_ImprintingAnnotation_VerticalOffset, _scanSettings.GetController(ScanSettingsId.ImprinterTopOffset).Description, true);
            SetToolTip(barButtonItem_ScanSettings_BarCode_Types, _scanSettings.GetController(ScanSettingsId.BarcodeReading).Description, true);
            // This is a direct cast, so it throws InvalidCastException if the controller is a
            // different type, unlike the as casts above.
            FlagsSetting<BarcodeTypeFlags> flgBarcodeTypeFlags = (FlagsSetting<BarcodeTypeFlags>)_scanSettings.GetController(ScanSettingsId.BarcodeTypes);
            // BarcodeReading is switched on while the barcode type tooltips are built and set to
            // false afterwards. It therefore ends false whatever its value was before this method
            // ran.
            _scanSettings.BarcodeReading.Value = true;
            // Enum.GetValues returns every defined value of the flags enum. Values with no
            // matching menu button return null and are skipped.
            foreach (BarcodeTypeFlags flgBarCodeType in Enum.GetValues(typeof(BarcodeTypeFlags)))
            {
                BarButtonItem barcodeTypeMenuItem = GetBarcodeTypeItem(flgBarCodeType);
                if(barcodeTypeMenuItem != null)
                {
                    // The resource format string gets the localized barcode type name as {0}.
                    string tooltipMessage = string.Format(TooltipResources.BarcodeType_Tooltip, GetLocalizedBarCodeType(flgBarCodeType));
                    SetToolTip(barcodeTypeMenuItem, tooltipMessage, true);
                }
            }
            // This sets BarcodeReading back to false after the loop, as described above.
            _scanSettings.BarcodeReading.Value = false;
            var patchCodeReading = _scanSettings.GetController(ScanSettingsId.PatchCodeReading);
            SetToolTip(barButtonItem_ScanSettings_PatchCode_Types, patchCodeReading.Description, true);
            // After its tooltip is set, the patch code controller's Name is replaced with the
            // button's caption.
            patchCodeReading.Name = barButtonItem_ScanSettings_PatchCode_Types.Caption;

            // This uses the params overload with the first key mapped to Help, so Help needs at
            // least one mapped key.
            SetToolTip(barButtonItem_Resources_Support_Help, GetTooltipFromTooltipResources(barButtonItem_Resources_Support_Help), SKManager.GetShortcutKeyOf(this, KeyboardAction.Resources_Support_Help)[0]);
        }

        /// <summary>
        /// Initializes the tooltip for bar item.
        /// </summary>
        /// <param name="barItem">The bar item.</param>
        private static void InitTooltipForBarItem(BarItem barItem)
        {
            // Passing true adds the item's ItemShortcut text when the item has a shortcut.
            SetToolTip(barItem, GetTooltipFromTooltipResources(barItem), true);
        }

        /// <summary>
        /// Gets the tooltip from TooltipResources according to name of bar item.
        /// </summary>
        /// <param name="item">The item.</param>
        /// <returns></returns>
        private static string GetTooltipFromTooltipResources(BarItem item)
        {
            // The resource key is the bar item's Name, looked up in TooltipResources.Culture.
            string tooltip = TooltipResources.ResourceManager.GetString(item.Name, TooltipResources.Culture);

            // Both a missing resource (null) and an empty string come back as string.Empty, so
            // callers never receive null.
            if (string.IsNullOrEmpty(tooltip))
            {
                return string.Empty;
            }

            return tooltip;
        }

        /// <summary>
        /// Sets the tooltip.
        /// </summary>
        /// <param name="barItem">The bar item.</param>
        /// <param name="toolTip">The tool tip.</param>
        /// <param name="appendKeyboardShortcut">If set to <c>true</c> [append keyboard shortcut]. If set to true then the keyboard shortcut will be added at the end of the tooltip</param>
        private static void SetToolTip(BarItem barItem, string toolTip, bool appendKeyboardShortcut)
        {

            // The shortcut text stays empty unless the flag is set and the item has a real
            // shortcut.
            string strShortcut = string.Empty;

            // Comparing against BarShortcut.Empty skips items that have no shortcut.
            if (appendKeyboardShortcut && barItem.ItemShortcut != BarShortcut.Empty)
            {
                strShortcut = barItem.ItemShortcut.ToString();
            }

            // For example, the text "Scan all" with a shortcut rendered as "F5" becomes "Scan all
            // (F5)". With no shortcut, the text is used unchanged.
            string strToolTip = string.IsNullOrEmpty(strShortcut) ? toolTip : string.Format("{0} ({1})", toolTip, strShortcut);
            // Only the Head part of the super tip is set here; the Tail part is cleared separately
            // in ClearSuperTipTailForExceptionBarItems.
            TooltipHelper.SetSupertip(barItem, SupertipType.Head, strToolTip);
        }

        /// <summary>
        /// Sets the super tip.
        /// </summary>
        /// <param name="barItems">The bar items.</param>
        /// <param name="eSupertipType">Type of the supertip.</param>
        /// <param name="tooltip">The tooltip.</param>
        private void SetSuperTip(IEnumerable<BarItem> barItems, SupertipType eSupertipType, string tooltip)
        {
            // The same type and text are applied to every item, with no filtering.
            foreach (var barItem in barItems)
            {
                TooltipHelper.SetSupertip(barItem, eSupertipType, tooltip);
            }
        }

        /// <summary>
        /// Sets the tool tip.
        /// </summary>
        /// <param name="barItem">The bar item.</param>
        /// <param name="toolTip">The tool tip.</param>
        /// <param name="shortcuts">The shortcuts.</param>
        private void SetToolTip(BarItem barItem, string toolTip, params Keys[] shortcuts)
        {
            // Each key's display string is stored here and passed to string.Format as an argument.
            // Key names therefore never go into the template itself, so braces in them cannot
            // break the format.
            string[] strShortcutKeys = new string[shortcuts.Length];

            StringBuilder sbTemplate = new StringBuilder();
            string strShortcut = string.Empty;

            // With no keys, the shortcut text stays empty and the tooltip is used unchanged.
            if (shortcuts.Length > 0)
            {
                sbTemplate.Append("(");
                // For two keys the template becomes "({0}/{1})", and the loop fills in the display
                // string for each key.
                for (int i = 0; i < shortcuts.Length; i++)
                {
                    sbTemplate.Append("{" + i + "}");
                    // A slash goes between keys but not after the last one.
                    if (i < shortcuts.Length - 1)
                    {
                        sbTemplate.Append("/");
                    }

                    strShortcutKeys[i] = GetDisplayShortcutKey(shortcuts[i]);
                }
                sbTemplate.Append(")");

                // The filled-in template gives text such as "(Ctrl+X/Ctrl+Y)" for two keys.
                strShortcut = string.Format(sbTemplate.ToString(), strShortcutKeys);
            }

            // The result looks the same as the bool overload's: the text, a space, then the
            // parenthesized shortcut.
            string strToolTip = string.IsNullOrEmpty(strShortcut) ? toolTip : string.Format("{0} {1}", toolTip, strShortcut);
            // As in the other overload, only the Head of the super tip is written.
            TooltipHelper.SetSupertip(barItem, SupertipType.Head, strToolTip);
        }

        /// <summary>
        /// Gets the display shortcut key.
        /// </summary>
        /// <param name="key">The key.</param>
        /// <returns></returns>
        private static string GetDisplayShortcutKey(Keys key)
        {
            // The converter produces the modifier and key name text, which the steps below then
            // adjust.
            KeysConverter converter = new KeysConverter();
            BarShortcut shortcut = new BarShortcut(key);
            string strKeys = converter.ConvertToString(key);

            // Each check tests whether the key value contains the key code's bits. If it does,
            // that key's enum name in the converter text is replaced with a symbol. For Ctrl with
            // Subtract, converter text of Ctrl+Subtract becomes Ctrl+-.
            if ((key & Keys.Add) == Keys.Add)
            {
                strKeys = strKeys.Replace(Keys.Add.ToString(), "+");
            }

            // The main keyboard plus key is shown as "+", the same as the number pad Add key.
            if ((key & Keys.Oemplus) == Keys.Oemplus)
            {
                strKeys = strKeys.Replace(Keys.Oemplus.ToString(), "+");
            }

            // The number pad minus key is shown as "-".
            if ((key & Keys.Subtract) == Keys.Subtract)
            {
                strKeys = strKeys.Replace(Keys.Subtract.ToString(), "-");
            }

            // The main keyboard minus key is shown as "-", the same as Subtract.
            if ((key & Keys.OemMinus) == Keys.OemMinus)
            {
                strKeys = strKeys.Replace(Keys.OemMinus.ToString(), "-");
            }

            return strKeys;
        }

        /// <summary>
        /// Clears the super tip tail for bar items which need to show super tip even they are disabled.
        /// </summary>
        private void ClearSuperTipTailForExceptionBarItems()
        {
            // The loop checks every item in the ribbon's Items collection.
            foreach (BarItem barItem in Ribbon.Items)
            {
                // Enabled items always have their super tip tail cleared.
                if (barItem.Enabled == true)
                {
                    TooltipHelper.SetSupertip(barItem, SupertipType.Tail, string.Empty);
                }
                else
                {
                    // Disabled items are cleared only when the application state is scanning or
                    // idle. The state is read again for each disabled item.
                    if (_commandsManager.GetCurrentApplicationState() == ApplicationState.ApsScanning ||
                        _commandsManager.GetCurrentApplicationState() == ApplicationState.ApsIdle)
                    {
                        // Only the listed disabled items have their tail cleared. Every other
                        // disabled item keeps whatever tail text it already has.
                        if (barItem == barButtonItem_Home_File_Delete ||
                            barItem == barButtonItem_Home_File_SaveAll ||
                            barItem == barButtonItem_Home_File_Compression ||
                            barItem == barButtonItem_Home_File_Multipage ||
                            barItem == barButtonItem_Home_File_Type ||
                            barItem == barButtonItem_Home_File_Type_CCITTGroup3 ||
                            barItem == barButtonItem_Home_File_Type_CCITTGroup3_2D ||
                            barItem == barButtonItem_Home_File_Type_CCITTGroup4 ||
                            barItem == barButtonItem_Home_File_Type_DeflateInflate ||
                            barItem == barButtonItem_Home_File_Type_JPEG ||
                            barItem == barButtonItem_Home_File_Type_LZW ||
                            barItem == barButtonItem_Home_File_Type_PackBytes ||
                            barItem == barButtonItem_Home_File_Type_TIFF2 ||
                            barItem == barButtonItem_Home_File_Type_Uncompressed ||
                            barItem == barButtonItem_Home_Scan_Stop ||
                            barItem == barButtonItem_Home_File_Import ||
                            barItem == barButtonItem_Home_Scanner_Select ||
                            barItem == barButtonItem_ApplicationMenu_Exit ||
                            barItem == barButtonItem_ApplicationMenu_PrintSetup ||
                            barItem == barButtonItem_ApplicationMenu_Print ||
                            barItem == barButtonItem_Statusbar_FirstPage ||
                            barItem == barButtonItem_Statusbar_LastPage ||
                            barItem == barButtonItem_Statusbar_NextPage ||
                            barItem == barButtonItem_Statusbar_PreviousPage ||
                            barItem == barEditItem_Statusbar_PageWindow ||
                            barItem == barSkinGallery_Resources_Theme)
                        {
                            // Use TooltipHelper.SetSupertip to clear supertip of BarItemLink of type BarButtonItem and BarSkinGalleryItem Gallery Drop Down
                            TooltipHelper.SetSupertip(barItem, SupertipType.Tail, string.Empty);
                        }
                    }
                }
            }
        }

        #endregion Tool tips

        #region Balloon message

        /// <summary>
        /// Delegate Functions which allow us to invoke controls from within threads that don't own the control
        /// </summary>
        /// <param name="message">The message.</param>
        private delegate void ShowBalloonCallBack(string message);

        /// <summary>
        /// Creates the balloon tool tip controller.
        /// </summary>
        /// <returns></returns>
        private ToolTipController CreateBalloonToolTipController()
        {
            // The controller is added to the form's components container. AutoPopDelay is in
            // milliseconds, so 10000 hides the balloon after ten seconds. Rounded and ShowBeak
            // give it a rounded callout shape with a pointer.
            return new ToolTipController(components)
            {
                AutoPopDelay = 10000,
                Rounded = true,
                ShowBeak = true
            };
        }

        /// <summary>
        /// Shows the balloon.
        /// </summary>
        /// <param name="message">The message.</param>
        private void ShowBalloon(string message)
        {
            // Invoke runs the same method on the UI thread and waits for it to finish. Returning
            // afterwards stops the body from also running on the calling thread.
            if (InvokeRequired)
            {
                ShowBalloonCallBack delegShowBalloonCallBack = ShowBalloon;
                Invoke(delegShowBalloonCallBack, new object[] { message });
                return;
            }

            // If there is no balloon controller, nothing is shown and focus is not changed.
            if (m_balloonToolTipController != null)
            {
                // The balloon is placed 200 pixels to the right of the status bar's location. For
                // example, a status bar at (0, 600) gives (200, 600), which PointToScreen then
                // converts as a form client point.
                Point ptBalloonLocation = new Point(StatusBar.Location.X + 200, StatusBar.Location.Y);
                Point p = PointToScreen(new Point(ptBalloonLocation.X, ptBalloonLocation.Y));
                ToolTipControllerShowEventArgs e = m_balloonToolTipController.CreateShowArgs();
                // The status bar is set as the object the hint belongs to.
                e.SelectedObject = galtarixRibbonStatusBar1;
                e.Title = "";
                e.ToolTip = message;
                // BottomRight sets which way the hint opens from the given point.
                e.ToolTipLocation = ToolTipLocation.BottomRight;
                // The hint is shown at the screen point p, not at the object's own bounds.
                m_balloonToolTipController.ShowHint(e, p);

                // Focus is set back on the form after the hint appears, as HideBalloon also does.
                Focus();
            }
        }

        /// <summary>
        /// Hides the balloon.
        /// </summary>
        private void HideBalloon()
        {
            // This follows the same thread pattern as ShowBalloon, using MethodInvoker because the
            // method has no arguments.
            if (InvokeRequired)
            {
                Invoke(new MethodInvoker(HideBalloon));
                return;
            }
            // A null controller skips hiding the hint, but the focus call below still runs.
            if (m_balloonToolTipController != null)
            {
                m_balloonToolTipController.HideHint();
            }

            // Unlike ShowBalloon, focus is set back even when there is no controller.
            Focus();
        }

        /// <summary>
        /// Shows the balloon ex.
        /// </summary>
        /// <param name="message">The message.</param>
        private void ShowBalloonEx(string message)
        {
            // The error number is removed once, so the balloon and the status bar show the same
            // text.
            string errorMessageWithoutCode = UtilityHelper.BuildMessageWithoutErrorNumber(message);
            ShowBalloon(errorMessageWithoutCode);
            // The caption keeps the message after the balloon disappears on its own after ten
            // seconds.
            barStaticItem_Statusbar_StatusMessage.Caption = errorMessageWithoutCode;
        }

        /// <summary>
        /// Hides the balloon ex.
        /// </summary>
        private void HideBalloonEx()
        {
            // This hides the balloon, marshalled to the UI thread if needed.
            HideBalloon();
            // This clears the status bar caption that ShowBalloonEx set.
            barStaticItem_Statusbar_StatusMessage.Caption = string.Empty;
        }
        #endregion Balloon message

    }
}
