/*
 * Keeps the ribbon's barcode, patch-code, imprinter and annotation controls in step with the
 * scanner settings, in both directions. Each Update method takes a setting and its Changes and
 * refreshes the control's value, enabled state and disabled-message supertip. It rebuilds editor
 * ranges or combo items only when CapableChanged is set. The ItemClick and EditValueChanged
 * handlers write control values back through _scanSettings.SetSetting. Counter start and counter
 * digits are checked against each other: while the user types, a conflict shows a warning tooltip,
 * and on commit the conflicting value is reverted. SetBarcodeTypes folds the pressed barcode
 * buttons into one flags value and sets both barcode types and barcode reading from it.
 */
namespace WelraNia.UI.MainForm.Forms
{
    using DevExpress.XtraBars;
    using DevExpress.XtraBars.Ribbon;
    using DevExpress.XtraEditors.Controls;
    using DevExpress.XtraEditors.Repository;
    using DevExpress.Utils;
    using Galtarix.Eclipse.Toolkit;
    using Galtarix.Eclipse.Toolkit.Controllers;
    using Galtarix.Eclipse.Toolkit.ScannerSetting;
    using WelraNia.Common;
    using WelraNia.UI.Common;
    using WelraNia.UI.Common.Utilities;
    using WelraNia.UI.DocumentManager;
    using WelraNia.UI.MainForm.Properties;
    using WelraNia.UI.ScanManagerFS;
    using WelraNia.UI.ScanManagerFS.Enumeration;
    using WelraNia.UI.SingleImageManagerFS;
    using WelraNia.UI.ThumbnailManager;
    using WelraNia.Common;
    using System;
    using System.Drawing;
    using System.Linq;
    using System.Timers;
    using System.Windows.Forms;

    public partial class MainForm : RibbonForm, IKeyboardActor
    {
        #region Private methods
        /// <summary>
        /// A button is pressed when all of its flag's bits are set in the value. When barcode
        /// reading is on, each button's enabled state comes from ValueEnabled. When reading is off,
        /// every mapped button is enabled. The supertip is empty for enabled buttons and shows the
        /// setting's disabled message otherwise. None is also in the enum, but it maps to no button
        /// and is skipped.
        /// </summary>
        private void UpdateBarcodeTypes(FlagsSetting<BarcodeTypeFlags> setting)
        {
            foreach (BarcodeTypeFlags type in Enum.GetValues(typeof(BarcodeTypeFlags)))
            {
                var barButtonItem = GetBarcodeTypeItem(type);
                if (barButtonItem != null)
                {
                    barButtonItem.Down = (setting.Value & type) == type;
                    barButtonItem.Enabled = _scanSettings.BarcodeReading.Value ? setting.ValueEnabled(type) : true;
                    barButtonItem.SetSupertip(barButtonItem.Enabled ? string.Empty : setting.ValueDisabledMessage(type));
                }
            }
        }

        /// <summary>
        /// Maps one flag to its ribbon button. None, Custom0, Custom1 and any value not listed
        /// return null, and that includes a combination of several flags. SetBarcodeTypes relies on
        /// this null to detect a multiple selection.
        /// </summary>
        private BarButtonItem GetBarcodeTypeItem(BarcodeTypeFlags type)
        {
            switch (type)
            {
                case BarcodeTypeFlags.None:
                    return null;
                case BarcodeTypeFlags.Code3Of9:
                    return this.barButtonItem_ScanSettings_BarCode_Types_Code39;
                case BarcodeTypeFlags.Interleaved2of5:
                    return this.barButtonItem_ScanSettings_BarCode_Types_Interleaved2of5;
                case BarcodeTypeFlags.Code128:
                    return this.barButtonItem_ScanSettings_BarCode_Types_Code128;
                case BarcodeTypeFlags.EAN:
                    return this.barButtonItem_ScanSettings_BarCode_Types_EAN;
                case BarcodeTypeFlags.UPCA:
                    return this.barButtonItem_ScanSettings_BarCode_Types_UPCA;
                case BarcodeTypeFlags.UPCE:
                    return this.barButtonItem_ScanSettings_BarCode_Types_UPCE;
                case BarcodeTypeFlags.Codabar:
                    return this.barButtonItem_ScanSettings_BarCode_Types_Codabar;
                case BarcodeTypeFlags.Code93:
                    return this.barButtonItem_ScanSettings_BarCode_Types_Code93;
                case BarcodeTypeFlags.Postnet:
                    return this.barButtonItem_ScanSettings_BarCode_Types_PostNet;
                case BarcodeTypeFlags.Custom0:
                    return null;
                case BarcodeTypeFlags.Aztec:
                    return this.barButtonItem_ScanSettings_BarCode_Types_Aztec;
                case BarcodeTypeFlags.PDF417:
                    return this.barButtonItem_ScanSettings_BarCode_Types_PDF417;
                case BarcodeTypeFlags.DataMatrix:
                    return this.barButtonItem_ScanSettings_BarCode_Types_DataMatrix;
                case BarcodeTypeFlags.Custom1:
                    return null;
                case BarcodeTypeFlags.QR:
                    return this.barButtonItem_ScanSettings_BarCode_Types_QR;
                default:
                    return null;
            }
        }

        private void UpdatePatchcodeReading(ToggleSetting setting, Changes changes)
        {
            UpdateToggleSetting(setting, this.barButtonItem_ScanSettings_PatchCode_Types, changes);
        }

        private void UpdateAnnotation(ToggleSetting setting, Changes changes)
        {
            UpdateToggleSetting(setting, this.barButtonItem_ScanSettings_ImprintingAnnotation_Annotation, changes);
        }

        private void UpdateImprinter(ToggleSetting setting, Changes changes)
        {
            UpdateToggleSetting(setting, this.barButtonItem_ScanSettings_ImprintingAnnotation_Imprinter, changes);
        }

        private void UpdateImprinterCounterStart(RangeSetting setting, Changes changes)
        {
            // The spin editor's limits are rebuilt only when the capability changed. The value,
            // enabled state and the counter submenu are refreshed on every call.
            if (changes.CapableChanged)
            {
                this.repoItem_ScanSettings_ImprintingAnnotation_Counter_Start.MaxValue = setting.Range.Max;
                this.repoItem_ScanSettings_ImprintingAnnotation_Counter_Start.MinValue = setting.Range.Min;
            }
            UpdateCommonSetting(setting, this.barEditItem_ScanSettings_ImprintingAnnotation_Counter_Start, changes);
            UpdateImprinterCounter();
        }

        private void UpdateImprinterCounterStep(RangeSetting setting, Changes changes)
        {
            if (changes.CapableChanged)
            {
                this.repoItem_ScanSettings_ImprintingAnnotation_Counter_Step.MaxValue = setting.Range.Max;
                this.repoItem_ScanSettings_ImprintingAnnotation_Counter_Step.MinValue = setting.Range.Min;
            }
            UpdateCommonSetting(setting, this.barEditItem_ScanSettings_ImprintingAnnotation_Counter_Step, changes);
            UpdateImprinterCounter();
        }

        private void UpdateImprinterCounterDigits(RangeSetting setting, Changes changes)
        {
            if (changes.CapableChanged)
            {
                this.repoItem_ScanSettings_ImprintingAnnotation_Counter_Digits.MaxValue = setting.Range.Max;
                this.repoItem_ScanSettings_ImprintingAnnotation_Counter_Digits.MinValue = setting.Range.Min;
            }
            UpdateCommonSetting(setting, this.barEditItem_ScanSettings_ImprintingAnnotation_Counter_Digits, changes);
            UpdateImprinterCounter();

            // More counter digits leave less room for the prefix, so the prefix limit is
            // recalculated. A stored prefix longer than the new limit is cut and written back. For
            // example, a limit of 3 turns "ABCDE" into "ABC". A limit of zero skips the cut.
            Setting<int> imprinterMaxLength = (Setting<int>)_scanSettings.GetController(ScanSettingsId.ImprinterPrefixMaxLength);
            UpdateImprinterCounterPrefixMaxLength(imprinterMaxLength);
            if (_scanSettings.ImprinterPrefix.Value.Length > repoItem_ScanSettings_ImprintingAnnotation_Imprinter_Prefix.MaxLength
                && repoItem_ScanSettings_ImprintingAnnotation_Imprinter_Prefix.MaxLength > 0)
            {
                string prefixValue = string.Empty;
                prefixValue = _scanSettings.ImprinterPrefix.Value.Substring(0, repoItem_ScanSettings_ImprintingAnnotation_Imprinter_Prefix.MaxLength);
                _scanSettings.SetSetting(ScanSettingsId.ImprinterPrefix, prefixValue);
            }
        }

        private void UpdateImprinterCounter()
        {
            // The counter submenu stays enabled while any one of the start, step or digits editors
            // is enabled. Its supertip always comes from the counter-start setting's disabled
            // message.
            this.barSubItem_ScanSettings_ImprintingAnnotation_Counter.Enabled =
                this.barEditItem_ScanSettings_ImprintingAnnotation_Counter_Start.Enabled ||
                this.barEditItem_ScanSettings_ImprintingAnnotation_Counter_Step.Enabled ||
                this.barEditItem_ScanSettings_ImprintingAnnotation_Counter_Digits.Enabled;
            this.barSubItem_ScanSettings_ImprintingAnnotation_Counter.SetSupertip(
                _scanSettings.GetController(ScanSettingsId.ImprinterCounterStart).DisabledMessage);
        }

        private void UpdateImprinterCounterFontSize(DiscreteSetting<FontSize> setting, Changes changes)
        {
            // The combo items are rebuilt from EnabledValues only when the capability changed.
            // Each item's Value is the int form of the enum, so EditValue is set as an int to
            // match.
            if (changes.CapableChanged)
            {
                this.repoItem_ScanSettings_ImprintingAnnotation_FontSize.Items.Clear();

                foreach (var fontSizeValue in setting.EnabledValues)
                {
                    this.repoItem_ScanSettings_ImprintingAnnotation_FontSize.Items.Add(new ImageComboBoxItem
                    {
                        Value = (int)fontSizeValue,
                        Description = ToolkitManager.GetEnumString(fontSizeValue),
                        ImageIndex = this.GetFontSizeImageIndex(fontSizeValue)
                    });
                }
            }
            this.barEditItem_ScanSettings_ImprintingAnnotation_FontSize.EditValue = (int)setting.Value;
            this.barEditItem_ScanSettings_ImprintingAnnotation_FontSize.Enabled = setting.Enabled;
            this.barEditItem_ScanSettings_ImprintingAnnotation_FontSize.SetSupertip(setting.DisabledMessage);
        }

        private void UpdateImprinterCounterLeftOffset(RangeSetting setting, Changes changes)
        {
            if (changes.CapableChanged)
            {
                this.repoItem_ScanSettings_ImprintingAnnotation_LeftOffset.MaxValue = setting.Range.Max;
                this.repoItem_ScanSettings_ImprintingAnnotation_LeftOffset.MinValue = setting.Range.Min;
            }
            UpdateCommonSetting(setting, this.barEditItem_ScanSettings_ImprintingAnnotation_LeftOffset, changes);
        }

        private void UpdateImprinterCounterPrefix(Setting<string> setting, Changes changes)
        {
            UpdateCommonSetting(setting, this.barEditItem_ScanSettings_ImprintingAnnotation_Imprinter_Prefix, changes);
        }

        /// <summary>
        /// The prefix may use whatever the total maximum length leaves after the counter digits,
        /// and never less than zero. For example, a maximum of 10 with 4 digits gives 6, and a
        /// maximum of 6 with 8 digits gives 0.
        /// </summary>
        private void UpdateImprinterCounterPrefixMaxLength(Setting<int> setting)
        {
            int length = setting.Value - _scanSettings.ImprinterCounterDigits.Value;
            if (length < 0)
            {
                length = 0;
            }

            this.repoItem_ScanSettings_ImprintingAnnotation_Imprinter_Prefix.MaxLength = length;
        }

        private void UpdateImprinterCounterTextOrientation(DiscreteSetting<TextOrientationIA> setting, Changes changes)
        {
            // The combo items are rebuilt only when the capability changes, and EditValue is
            // stored as an int to match the items' Value.
            if (changes.CapableChanged)
            {
                this.repoItem_ScanSettings_ImprintingAnnotation_TextOrientation.Items.Clear();
                foreach (var textOrientationValue in setting.EnabledValues)
                {
                    this.repoItem_ScanSettings_ImprintingAnnotation_TextOrientation.Items.Add(new ImageComboBoxItem
                    {
                        Value = (int)textOrientationValue,
                        Description = ToolkitManager.GetEnumString(textOrientationValue),
                        ImageIndex = this.GetTextOrientationImageIndex(textOrientationValue)
                    });
                }
            }
            this.barEditItem_ScanSettings_ImprintingAnnotation_TextOrientation.EditValue = (int)setting.Value;
            this.barEditItem_ScanSettings_ImprintingAnnotation_TextOrientation.Enabled = setting.Enabled;
            this.barEditItem_ScanSettings_ImprintingAnnotation_TextOrientation.SetSupertip(setting.DisabledMessage);
        }

        private void UpdateImprinterCounterTopOffset(RangeSetting setting, Changes changes)
        {
            if (changes.CapableChanged)
            {
                this.repoItem_ScanSettings_ImprintingAnnotation_VerticalOffset.MaxValue = setting.Range.Max;
                this.repoItem_ScanSettings_ImprintingAnnotation_VerticalOffset.MinValue = setting.Range.Min;
            }
            UpdateCommonSetting(setting, this.barEditItem_ScanSettings_ImprintingAnnotation_VerticalOffset, changes);
        }

        private void SetBarcodeTypes()
        {
            // Starts from None and ORs in the flag of every pressed button, so pressing Code128
            // and QR gives Code128 | QR. With nothing pressed, the result stays None.
            var first =
                Enum.GetValues(typeof(BarcodeTypeFlags)).Cast<BarcodeTypeFlags>()
                    .Select(item => new { item, barButtonItem = GetBarcodeTypeItem(item) })
                    .Where(e => e.barButtonItem != null && e.barButtonItem.Down)
                    .Select(e => e.item)
                    .Aggregate(BarcodeTypeFlags.None, (current, item) => current == BarcodeTypeFlags.None ? item : (current | item));

            // The lookup finds a button only when exactly one type is selected. None gets the
            // plain barcode glyph. A combination gets null from the lookup and so shows the
            // multiple-selection glyph. A single type shows its own button's glyphs.
            var barButton = GetBarcodeTypeItem(first);
            Image glyph;
            Image largeGlyph;
            if (first == BarcodeTypeFlags.None)
            {
                glyph = global::WelraNia.UI.MainForm.Properties.Resources.bar_code_16x16;
                largeGlyph = global::WelraNia.UI.MainForm.Properties.Resources.bar_code_32x32;
            }
            else if (barButton == null)
            {
                glyph = global::WelraNia.UI.MainForm.Properties.Resources.multiple_selected_barcodes_16x16;
                largeGlyph = global::WelraNia.UI.MainForm.Properties.Resources.multiple_selected_barcodes_32x32;
            }
            else
            {
                glyph = barButton.Glyph;
                largeGlyph = barButton.LargeGlyph;
            }

            this.barButtonItem_ScanSettings_BarCode_Types.Glyph = glyph;
            this.barButtonItem_ScanSettings_BarCode_Types.LargeGlyph = largeGlyph;

            _scanSettings.SetSetting(ScanSettingsId.BarcodeTypes, first);

            // Barcode reading is switched on exactly when at least one type is selected, and the
            // main barcode button is highlighted to match.
            bool barcodeReadingEnabled = first != BarcodeTypeFlags.None;
            this.barButtonItem_ScanSettings_BarCode_Types.Highlighted = barcodeReadingEnabled;

            _scanSettings.SetSetting(ScanSettingsId.BarcodeReading, barcodeReadingEnabled);

            // With no type selected, the Aztec, DataMatrix, PDF417 and QR buttons are enabled only
            // at the License or Pro licence level. If the licence query throws, the four buttons
            // keep their current enabled state.
            if (first == BarcodeTypeFlags.None)
            {
                try
                {
                    EclipseLicenseLevel securityManagerLevel = EclipseLicenseLevel.CapButton;
                    securityManagerLevel = EclipseLicensing.GetSecurityManagerLicense();
                    bool extendedBarcodeTypeEnabled = true;

                    if (securityManagerLevel != EclipseLicenseLevel.License
                        && securityManagerLevel != EclipseLicenseLevel.Pro)
                    {
                        extendedBarcodeTypeEnabled = false;
                    }

                    this.barButtonItem_ScanSettings_BarCode_Types_Aztec.Enabled = extendedBarcodeTypeEnabled;
                    this.barButtonItem_ScanSettings_BarCode_Types_DataMatrix.Enabled = extendedBarcodeTypeEnabled;
                    this.barButtonItem_ScanSettings_BarCode_Types_PDF417.Enabled = extendedBarcodeTypeEnabled;
                    this.barButtonItem_ScanSettings_BarCode_Types_QR.Enabled = extendedBarcodeTypeEnabled;
                }
                catch (Exception)
                {
                }
            }
        }

        /// <summary>
        /// Writes the annotation button's pressed state to the Annotation setting.
        /// </summary>
        private void barButtonItem_ScanSettings_ImprintingAnnotation_Annotation_ItemClick(object sender, ItemClickEventArgs e)
        {
            _scanSettings.SetSetting(ScanSettingsId.Annotation, this.barButtonItem_ScanSettings_ImprintingAnnotation_Annotation.Down);
        }

        /// <summary>
        /// Writes the imprinter button's pressed state to the Imprinter setting.
        /// </summary>
        private void barButtonItem_ScanSettings_ImprintingAnnotation_Imprinter_DownChanged(object sender, ItemClickEventArgs e)
        {
            _scanSettings.SetSetting(ScanSettingsId.Imprinter, this.barButtonItem_ScanSettings_ImprintingAnnotation_Imprinter.Down);
        }

        /// <summary>
        /// On commit, a start value for which GetNumberOfDigits exceeds the digits setting is not
        /// saved. The editor is instead restored to the stored start value. For example, with 3
        /// digits, entering 1000 is reverted.
        /// </summary>
        private void barEditItem_ScanSettings_ImprintingAnnotation_Counter_Start_EditValueChanged(object sender, EventArgs e)
        {
            int value = Convert.ToInt32(this.barEditItem_ScanSettings_ImprintingAnnotation_Counter_Start.EditValue);
            if (GetNumberOfDigits(value) > _scanSettings.ImprinterCounterDigits.Value)
            {
                this.barEditItem_ScanSettings_ImprintingAnnotation_Counter_Start.EditValue = _scanSettings.ImprinterCounterStart.Value;
            }
            else
            {
                _scanSettings.SetSetting(ScanSettingsId.ImprinterCounterStart, value);
            }
        }

        private void barEditItem_ScanSettings_ImprintingAnnotation_Counter_Step_EditValueChanged(object sender, EventArgs e)
        {
            _scanSettings.SetSetting(ScanSettingsId.ImprinterCounterStep, Convert.ToInt32(this.barEditItem_ScanSettings_ImprintingAnnotation_Counter_Step.EditValue));
        }

        /// <summary>
        /// This mirrors the start check: a digit count below GetNumberOfDigits of the stored start
        /// value is reverted rather than saved. For example, a start of 250 rejects a digit count
        /// of 2.
        /// </summary>
        private void barEditItem_ScanSettings_ImprintingAnnotation_Counter_Digits_EditValueChanged(object sender, EventArgs e)
        {
            int value = Convert.ToInt32(this.barEditItem_ScanSettings_ImprintingAnnotation_Counter_Digits.EditValue);
            if (GetNumberOfDigits(_scanSettings.ImprinterCounterStart.Value) > value)
            {
                this.barEditItem_ScanSettings_ImprintingAnnotation_Counter_Digits.EditValue = _scanSettings.ImprinterCounterDigits.Value;
            }
            else
            {
                _scanSettings.SetSetting(ScanSettingsId.ImprinterCounterDigits, value);
            }
        }

        private void barEditItem_ScanSettings_ImprintingAnnotation_Imprinter_Prefix_EditValueChanged(object sender, EventArgs e)
        {
            // The prefix editor's value is passed through as an object, without the int conversion
            // the numeric editors use.
            _scanSettings.SetSetting(ScanSettingsId.ImprinterPrefix, this.barEditItem_ScanSettings_ImprintingAnnotation_Imprinter_Prefix.EditValue);
        }

        private void barEditItem_ScanSettings_ImprintingAnnotation_VerticalOffset_EditValueChanged(object sender, EventArgs e)
        {
            _scanSettings.SetSetting(ScanSettingsId.ImprinterTopOffset, Convert.ToInt32(this.barEditItem_ScanSettings_ImprintingAnnotation_VerticalOffset.EditValue));
        }

        private void barEditItem_ScanSettings_ImprintingAnnotation_LeftOffset_EditValueChanged(object sender, EventArgs e)
        {
            _scanSettings.SetSetting(ScanSettingsId.ImprinterLeftOffset, Convert.ToInt32(this.barEditItem_ScanSettings_ImprintingAnnotation_LeftOffset.EditValue));
        }

        private void barEditItem_ScanSettings_ImprintingAnnotation_TextOrientation_EditValueChanged(object sender, EventArgs e)
        {
            _scanSettings.SetSetting(ScanSettingsId.ImprinterTextOrientation, this.barEditItem_ScanSettings_ImprintingAnnotation_TextOrientation.EditValue);
        }

        private void barEditItem_ScanSettings_ImprintingAnnotation_FontSize_EditValueChanged(object sender, EventArgs e)
        {
            _scanSettings.SetSetting(ScanSettingsId.ImprinterFontSize, this.barEditItem_ScanSettings_ImprintingAnnotation_FontSize.EditValue);
        }

        /// <summary>
        /// Runs while the value is being edited, before commit. Text that does not parse as an int
        /// is ignored. When the new digit count is too small for the start value, a warning tooltip
        /// that does not auto-hide is anchored at the top-right of the editor's first link.
        /// HideHint first replaces any hint already showing.
        /// </summary>
        private void repoItem_ScanSettings_ImprintingAnnotation_Counter_Digits_EditValueChanging(object sender, ChangingEventArgs e)
        {
            int tempValue = 0;
            if (int.TryParse(e.NewValue.ToString(), out tempValue))
            {
                int startDigits = GetNumberOfDigits(_scanSettings.ImprinterCounterStart.Value);
                if (startDigits > tempValue)
                {
                    var args = new ToolTipControllerShowEventArgs();
                    args.AutoHide = false;
                    args.ToolTipLocation = ToolTipLocation.RightCenter;
                    args.IconType = ToolTipIconType.Warning;
                    args.ToolTipType = ToolTipType.SuperTip;
                    args.ToolTip = Resources.Tooltip_InsufficientDigits;
                    args.Rounded = true;
                    args.ShowBeak = true;

                    var position = this.barEditItem_ScanSettings_ImprintingAnnotation_Counter_Digits.Links[0].ScreenBounds;
                    var anchorPoint = new Point(position.Right, position.Top);
                    toolTipController1.HideHint();
                    toolTipController1.ShowHint(args, anchorPoint);
                }
                else
                {
                    toolTipController1.HideHint();
                }
            }
        }

        /// <summary>
        /// This is the start-value counterpart of the digits check, anchored at RightTop. It warns
        /// when the typed start needs more digits than the current digits setting allows.
        /// </summary>
        private void repoItem_ScanSettings_ImprintingAnnotation_Counter_Start_EditValueChanging(object sender, ChangingEventArgs e)
        {
            int tempValue = 0;
            if (int.TryParse(e.NewValue.ToString(), out tempValue))
            {
                int startDigits = GetNumberOfDigits(tempValue);
                if (startDigits > _scanSettings.ImprinterCounterDigits.Value)
                {
                    var args = new ToolTipControllerShowEventArgs();
                    args.AutoHide = false;
                    args.ToolTipLocation = ToolTipLocation.RightTop;
                    args.IconType = ToolTipIconType.Warning;
                    args.ToolTipType = ToolTipType.SuperTip;
                    args.ToolTip = Resources.Tooltip_InsufficientDigits;
                    args.Rounded = true;
                    args.ShowBeak = true;

                    var position = this.barEditItem_ScanSettings_ImprintingAnnotation_Counter_Start.Links[0].ScreenBounds;
                    var anchorPoint = new Point(position.Right, position.Top);
                    toolTipController1.HideHint();
                    toolTipController1.ShowHint(args, anchorPoint);
                }
                else
                {
                    toolTipController1.HideHint();
                }
            }
        }

        /// <summary>
        /// Shared refresh for bar edit items: it writes the setting's value object, enabled state
        /// and disabled-message supertip.
        /// </summary>
        private void UpdateCommonSetting(Setting setting, BarEditItem barEditItem, Changes changes)
        {
            barEditItem.EditValue = setting.ValueObject;
            barEditItem.Enabled = setting.Enabled;
            barEditItem.SetSupertip(setting.DisabledMessage);
        }

        /// <summary>
        /// Shared refresh for toggle buttons: it writes the pressed state, enabled state and
        /// disabled-message supertip from the setting.
        /// </summary>
        private void UpdateToggleSetting(ToggleSetting setting, BarButtonItem barItem, Changes changes)
        {
            barItem.Down = setting.Value;
            barItem.Enabled = setting.Enabled;
            barItem.SetSupertip(setting.DisabledMessage);
        }
        #endregion
    }
}
