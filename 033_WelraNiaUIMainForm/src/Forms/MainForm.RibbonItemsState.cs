/*
 * Keeps the main form's ribbon buttons, galleries and status bar in step with application state
 * and scanner settings. Scanner setting changes arrive through ScanSettingsChanged, which moves
 * itself onto the UI thread and then picks, by setting id, an Update method that casts the
 * controller to its concrete setting type and sets the Down, Enabled and warning tooltips of the
 * matching controls. Clicks on those controls go the other way and write the chosen value back
 * through _scanSettings.SetSetting. The file type gallery and the compression popup menu are
 * linked: the checked file type decides which compression buttons are enabled and which one is
 * pressed. The quick access toolbar is rebuilt from, and turned back into, a comma separated list
 * of ribbon item ids.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Docking;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraBars.Ribbon.Gallery;
using Galtarix.Eclipse.Toolkit;
using Galtarix.Eclipse.Toolkit.Controllers;
using ScannerSetting = Galtarix.Eclipse.Toolkit.ScannerSetting;
using WelraNia.UI.Common.Utilities;
using WelraNia.UI.MainForm.Properties;
using WelraNia.UI.ScanManagerFS;
using WelraNia.UI.ScanManagerFS.Enumeration;
using WelraNia.UI.ScanManagerFS.EventArguments;
using WelraNia.Common;

namespace WelraNia.UI.MainForm.Forms
{
	public partial class MainForm : RibbonForm, IKeyboardActor
	{
		/// <summary>
		/// Returns the ribbon items turned off while an import runs. The array size 46 must equal
		/// the number of initializers or the code does not compile, so adding or removing an item
		/// means changing the size as well.
		/// </summary>
		private List<BarItem> GetDisabledBarItemsDuringImporting()
		{
			return new List<BarItem>(new BarItem[46]
			{
				barButtonItem_Home_File_Compression,
				barButtonItem_Home_File_Delete,
				barButtonItem_Home_File_Multipage,
				barButtonItem_Home_File_Import,
				barButtonItem_Home_File_SaveAll,
				barButtonItem_Home_File_Type,
				barButtonItem_Home_File_Type_CCITTGroup3,
				barButtonItem_Home_File_Type_CCITTGroup3_2D,
				barButtonItem_Home_File_Type_CCITTGroup4,
				barButtonItem_Home_File_Type_DeflateInflate,
				barButtonItem_Home_File_Type_JPEG,
				barButtonItem_Home_File_Type_JPEGTN2,
				barButtonItem_Home_File_Type_LZW,
				barButtonItem_Home_File_Type_PackBytes,
				barButtonItem_Home_File_Type_TIFF2,
				barButtonItem_Home_File_Type_Uncompressed,
				barButtonItem_Home_ImageQuality_VRSProcessing,
				barButtonItem_Home_ImageQuality_VRSSettings,
				barButtonItem_Home_Scan_ScanAll,
				barButtonItem_Home_Scan_ScanOne,
				barButtonItem_Home_Scanner_Select,
				barButtonItem_ScanSettings_OutputColor_BW,
				barButtonItem_ScanSettings_OutputColor_Grayscale,
				barButtonItem_ScanSettings_OutputColor_Color,
				barEditItem_ScanSettings_Resolution_DPI,
				barButtonItem_ScanSettings_Feeder_ADF,
				barButtonItem_ScanSettings_Feeder_Flatbed,
				barButtonItem_ScanSettings_Sides_OneSide,
				barButtonItem_ScanSettings_Sides_BothSides,
				barButtonItem_ScanSettings_Paper_PageSetup,
				barButtonItem_ScanSettings_Paper_LongPaper,
				barButtonItem_ScanSettings_ImprintingAnnotation_Imprinter,
				barSubItem_ScanSettings_ImprintingAnnotation_Counter,
				barButtonItem_ScanSettings_ImprintingAnnotation_Annotation,
				barButtonItem_ScanSettings_BarCode_Types,
				barButtonItem_ScanSettings_PatchCode_Types,
				barButtonItem_ApplicationMenu_AdminConsole,
				barButtonItem_ApplicationMenu_Exit,
				barButtonItem_ApplicationMenu_Print,
				barButtonItem_ApplicationMenu_PrintSetup,
				barSkinGallery_Resources_Theme,
				barButtonItem_Statusbar_FirstPage,
				barButtonItem_Statusbar_LastPage,
				barButtonItem_Statusbar_NextPage,
				barButtonItem_Statusbar_PreviousPage,
				barEditItem_Statusbar_PageWindow
			});
		}

		/// <summary>
		/// Counterpart to the list above: only the stop button is enabled during an import.
		/// </summary>
		private List<BarItem> GetEnabledBarItemsDuringImporting()
		{
			return new List<BarItem>(new BarItem[1] { barButtonItem_Home_Scan_Stop });
		}

		/// <summary>
		/// Only marks the clicked theme item as checked; a null item is ignored and no other item
		/// is unchecked here.
		/// </summary>
		private void UpdateThemeGroupItemsState(GalleryItem clickedItem)
		{
			if (clickedItem != null)
			{
				clickedItem.Checked = true;
			}
		}

		private void UpdateApplicationMenuItemsState()
		{
			// Each menu item's Enabled copies the commands manager's answer at the time of the
			// call, so the method has to run again whenever those answers may change.
			barButtonItem_ApplicationMenu_Print.Enabled = _commandsManager.CanPrint();
			barButtonItem_ApplicationMenu_PrintSetup.Enabled = _commandsManager.CanPrintSetup();
			barButtonItem_ApplicationMenu_Exit.Enabled = _commandsManager.CanExitApplication();
		}

		private void UpdateQATItemsState()
		{
			barButtonItem_Home_File_Delete.Enabled = _commandsManager.CanDelete();
		}

		private void UpdateQuickAccessToolbar()
		{
			// An unset or empty setting returns before anything is cleared, so the toolbar keeps
			// its designer links and its location is left unchanged.
			string quickAccessToolbar = _applicationSettings.QuickAccessToolbar;
			if (quickAccessToolbar == null || quickAccessToolbar.Equals(string.Empty))
			{
				return;
			}
			List<string> qATButtons = GetQATButtons(quickAccessToolbar);
			// Existing links are cleared before the stored ids are added, so the toolbar ends up
			// with exactly the stored items, in stored order.
			Ribbon.Toolbar.ItemLinks.Clear();
			foreach (string item2 in qATButtons)
			{
				int result;
				// Pieces that are not integers are skipped; "12,abc,30" adds items 12 and 30 only.
				if (item2 != null && !item2.Equals(string.Empty) && int.TryParse(item2, out result))
				{
					BarItem barItem = Ribbon.Items.FindById(result);
					// An id that no longer matches a ribbon item is skipped as well.
					if (barItem != null)
					{
						Ribbon.Toolbar.ItemLinks.Add(barItem);
					}
				}
			}
			// The stored strings match the enum's ToString output written on exit: "Above" and
			// "Below" map to their values, "Hidden" to Hidden, and any other string, null
			// included, to Default.
			string quickAccessToolbarLocation = _applicationSettings.QuickAccessToolbarLocation;
			if (!(quickAccessToolbarLocation == "Above"))
			{
				if (quickAccessToolbarLocation == "Below")
				{
					Ribbon.ToolbarLocation = RibbonQuickAccessToolbarLocation.Below;
				}
				else if (quickAccessToolbarLocation != "Hidden")
				{
					Ribbon.ToolbarLocation = RibbonQuickAccessToolbarLocation.Default;
				}
				else
				{
					Ribbon.ToolbarLocation = RibbonQuickAccessToolbarLocation.Hidden;
				}
			}
			else
			{
				Ribbon.ToolbarLocation = RibbonQuickAccessToolbarLocation.Above;
			}
		}

		/// <summary>
		/// Splits on commas and drops empty pieces, so "5,,7," gives the two entries "5" and "7".
		/// </summary>
		private List<string> GetQATButtons(string sQATButtons)
		{
			List<string> list = new List<string>();
			string[] array = sQATButtons.Split(new char[1] { ',' });
			foreach (string text in array)
			{
				if (text != null && !text.Equals(string.Empty))
				{
					list.Add(text);
				}
			}
			return list;
		}

		/// <summary>
		/// Builds the saved form: each link's item id followed by a comma, so three links give
		/// something like "5,7,9,". The trailing comma leaves an empty piece that the parser drops.
		/// An empty toolbar gives an empty string, which UpdateQuickAccessToolbar treats as nothing
		/// stored.
		/// </summary>
		private string GetQATButtons()
		{
			string text = string.Empty;
			foreach (BarItemLink itemLink in Ribbon.Toolbar.ItemLinks)
			{
				text = text + itemLink.ItemId.ToString() + ",";
			}
			return text;
		}

		private void UpdateFileGroupItemsState(GalleryItem clickedItem)
		{
			if (clickedItem == null)
			{
				return;
			}
			// Only items in the first gallery group are unchecked; items in any other group keep
			// their state.
			foreach (GalleryItem item in galleryDropDown_Home_File_Type.Gallery.Groups[0].Items)
			{
				item.Checked = false;
			}
			clickedItem.Checked = true;
			// The file type button shows the chosen item's image at both sizes.
			barButtonItem_Home_File_Type.LargeGlyph = clickedItem.Image;
			barButtonItem_Home_File_Type.Glyph = clickedItem.Image;
			barButtonItem_Home_File_Multipage.Enabled = false;
			// Multipage is offered only for items tagged "pdf" or "tif", compared
			// case-insensitively, so "TIF" also matches.
			if (clickedItem.Tag.ToString().ToLower() == "pdf".ToLower() || clickedItem.Tag.ToString().ToLower() == "tif".ToLower())
			{
				// Even for those types the button is enabled only while the application is idle or
				// a VRS session is active, and its pressed state comes from the saved IsMultiPage
				// setting.
				barButtonItem_Home_File_Multipage.Enabled = _commandsManager.GetCurrentApplicationState() == ApplicationState.VRS_SESSION_ACTIVE || _commandsManager.GetCurrentApplicationState() == ApplicationState.IDLE;
				barButtonItem_Home_File_Multipage.Down = _applicationSettings.IsMultiPage;
			}
			else
			{
				// Other types force the button off and released; the saved IsMultiPage setting is
				// not changed here.
				barButtonItem_Home_File_Multipage.Enabled = false;
				barButtonItem_Home_File_Multipage.Down = false;
			}
			// Runs after the file type is checked because it reads clickedItem.Tag to decide which
			// compressions apply.
			UpdateCompressFormatGroupItemsState(clickedItem);
		}

		private void UpdateCompressFormatGroupItemsState(GalleryItem clickedItem)
		{
			foreach (BarItemLink itemLink in popupMenu_Home_File_Compression.ItemLinks)
			{
				BarButtonItem barButtonItem = (BarButtonItem)itemLink.Item;
				// A compression button is enabled when its own Tag string contains the file type
				// tag as a substring; a button tagged "tif,pdf" is enabled for "tif". Every button
				// is released first so at most one ends up pressed.
				barButtonItem.Enabled = ((string)barButtonItem.Tag).Contains(clickedItem.Tag.ToString());
				barButtonItem.Down = false;
			}
			bool flag = false;
			// The second pass presses the button whose Name equals the UI name of the saved
			// compression, but only if that button is enabled for this file type.
			string name = UtilityHelper.GetCompressionFormatItemUIName(_applicationSettings.OutputFileCompression);
			foreach (BarItemLink itemLink2 in popupMenu_Home_File_Compression.ItemLinks)
			{
				BarButtonItem barButtonItem2 = (BarButtonItem)itemLink2.Item;
				if (name.Equals(barButtonItem2.Name) && barButtonItem2.Enabled)
				{
					barButtonItem2.Down = true;
					flag = true;
					break;
				}
			}
			// When the saved compression is not available, the third pass presses the first
			// enabled button in menu order; if none is enabled, none stays pressed.
			if (flag)
			{
				return;
			}
			foreach (BarItemLink itemLink3 in popupMenu_Home_File_Compression.ItemLinks)
			{
				BarButtonItem barButtonItem3 = (BarButtonItem)itemLink3.Item;
				if (barButtonItem3.Enabled)
				{
					barButtonItem3.Down = true;
					break;
				}
			}
		}

		/// <summary>
		/// Returns the first button that is both pressed and enabled, or null when there is none.
		/// </summary>
		private BarItem GetCheckedCompressionFormat()
		{
			BarItem result = null;
			foreach (BarItemLink itemLink in popupMenu_Home_File_Compression.ItemLinks)
			{
				BarButtonItem barButtonItem = (BarButtonItem)itemLink.Item;
				if (barButtonItem.Down && barButtonItem.Enabled)
				{
					result = barButtonItem;
					break;
				}
			}
			return result;
		}

		/// <summary>
		/// Returns the first checked item of the first gallery group, or null if none is checked.
		/// </summary>
		private GalleryItem GetCheckedFileType()
		{
			GalleryItem result = null;
			foreach (GalleryItem item in galleryDropDown_Home_File_Type.Gallery.Groups[0].Items)
			{
				if (item.Checked)
				{
					result = item;
					break;
				}
			}
			return result;
		}

		private void UpdateFileGroupItemsState()
		{
			// This overload takes no item and only refreshes import and save-all from the commands
			// manager.
			barButtonItem_Home_File_Import.Enabled = _commandsManager.CanOpen();
			barButtonItem_Home_File_SaveAll.Enabled = _commandsManager.CanSave();
		}

		private void UpdateImageQualityGroupItemState(ToggleSetting setting)
		{
			// The button's pressed state and availability come from the setting, and its warning
			// tooltip carries the setting's disabled message.
			barButtonItem_Home_ImageQuality_VRSProcessing.Down = setting.Value;
			barButtonItem_Home_ImageQuality_VRSProcessing.Enabled = setting.Enabled;
			TooltipHelper.SetSupertip(barButtonItem_Home_ImageQuality_VRSProcessing, SupertipType.Warning, setting.DisabledMessage);
		}

		private void UpdateRibbonControlState()
		{
			// Flips the minimized state rather than setting it, then picks the glyph for the new
			// state: the down arrow when minimized, the up arrow otherwise.
			Ribbon.Minimized = !Ribbon.Minimized;
			barButtonItem_PageHeader_MinimizeRibbon.Glyph = (Ribbon.Minimized ? Resources.down_24x24 : Resources.up_24x24);
		}

		private void UpdateColorGroupSetingsState(DiscreteSetting<ColorMode> setting)
		{
			ColorMode value = setting.Value;
			// At most one of the three buttons is pressed, the one equal to the current value;
			// each button is enabled by whether the setting accepts its value, and each tooltip
			// gets that value's disabled message.
			barButtonItem_ScanSettings_OutputColor_BW.Down = value == ColorMode.BlackAndWhite;
			barButtonItem_ScanSettings_OutputColor_Grayscale.Down = value == ColorMode.Grayscale;
			barButtonItem_ScanSettings_OutputColor_Color.Down = value == ColorMode.Color;
			barButtonItem_ScanSettings_OutputColor_BW.Enabled = setting.ValueEnabled(ColorMode.BlackAndWhite);
			barButtonItem_ScanSettings_OutputColor_Grayscale.Enabled = setting.ValueEnabled(ColorMode.Grayscale);
			barButtonItem_ScanSettings_OutputColor_Color.Enabled = setting.ValueEnabled(ColorMode.Color);
			TooltipHelper.SetSupertip(barButtonItem_ScanSettings_OutputColor_BW, SupertipType.Warning, setting.ValueDisabledMessage(ColorMode.BlackAndWhite));
			TooltipHelper.SetSupertip(barButtonItem_ScanSettings_OutputColor_Grayscale, SupertipType.Warning, setting.ValueDisabledMessage(ColorMode.Grayscale));
			TooltipHelper.SetSupertip(barButtonItem_ScanSettings_OutputColor_Color, SupertipType.Warning, setting.ValueDisabledMessage(ColorMode.Color));
		}

		private void UpdateFeederGroupSettingsState(DiscreteSetting<ScannerSetting.Feeder> setting)
		{
			ScannerSetting.Feeder value = setting.Value;
			// Only Flatbed and Document are compared, so any other feeder value leaves both
			// buttons released.
			barButtonItem_ScanSettings_Feeder_Flatbed.Down = value == ScannerSetting.Feeder.Flatbed;
			barButtonItem_ScanSettings_Feeder_ADF.Down = value == ScannerSetting.Feeder.Document;
			barButtonItem_ScanSettings_Feeder_Flatbed.Enabled = setting.ValueEnabled(ScannerSetting.Feeder.Flatbed);
			barButtonItem_ScanSettings_Feeder_ADF.Enabled = setting.ValueEnabled(ScannerSetting.Feeder.Document);
			TooltipHelper.SetSupertip(barButtonItem_ScanSettings_Feeder_Flatbed, SupertipType.Warning, setting.ValueDisabledMessage(ScannerSetting.Feeder.Flatbed));
			TooltipHelper.SetSupertip(barButtonItem_ScanSettings_Feeder_ADF, SupertipType.Warning, setting.ValueDisabledMessage(ScannerSetting.Feeder.Document));
		}

		private void UpdateSidesGroupSettingsState(DiscreteSetting<ScannerSetting.Sides> setting)
		{
			ScannerSetting.Sides value = setting.Value;
			// Only OneSided and TwoSided are compared, so another sides value leaves both buttons
			// released.
			barButtonItem_ScanSettings_Sides_OneSide.Down = value == ScannerSetting.Sides.OneSided;
			barButtonItem_ScanSettings_Sides_BothSides.Down = value == ScannerSetting.Sides.TwoSided;
			barButtonItem_ScanSettings_Sides_OneSide.Enabled = setting.ValueEnabled(ScannerSetting.Sides.OneSided);
			barButtonItem_ScanSettings_Sides_BothSides.Enabled = setting.ValueEnabled(ScannerSetting.Sides.TwoSided);
			TooltipHelper.SetSupertip(barButtonItem_ScanSettings_Sides_OneSide, SupertipType.Warning, setting.ValueDisabledMessage(ScannerSetting.Sides.OneSided));
			TooltipHelper.SetSupertip(barButtonItem_ScanSettings_Sides_BothSides, SupertipType.Warning, setting.ValueDisabledMessage(ScannerSetting.Sides.TwoSided));
		}

		private void UpdatePaperListSettingState(DiscreteSetting<Paper> setting)
		{
			// The gallery is rebuilt from scratch on every change: group 0 gets portrait papers
			// and group 1 all other orientations, and only enabled values are listed.
			GalleryItemGroup galleryItemGroup = galleryDropDown_ScanSettings_Paper_PaperSetup.Gallery.Groups[0];
			GalleryItemGroup galleryItemGroup2 = galleryDropDown_ScanSettings_Paper_PaperSetup.Gallery.Groups[1];
			galleryItemGroup.Items.Clear();
			galleryItemGroup2.Items.Clear();
			int num = 0;
			int num2 = 0;
			foreach (Paper enabledValue in setting.EnabledValues)
			{
				GalleryItem galleryItem = new GalleryItem
				{
					Caption = enabledValue.GetName(),
					Description = enabledValue.GetDescription(),
					Checked = false,
					Image = GetPaperImage(enabledValue, bLargeImage: true),
					HoverImage = GetPaperImage(enabledValue, bLargeImage: false)
				};
				// The current value's item is checked and its large and small images become the
				// page setup button's glyphs. If the current value is not among the enabled
				// values, no item is checked and the glyphs stay as they were.
				if (enabledValue == setting.Value)
				{
					galleryItem.Checked = true;
					barButtonItem_ScanSettings_Paper_PageSetup.LargeGlyph = galleryItem.Image;
					barButtonItem_ScanSettings_Paper_PageSetup.Glyph = galleryItem.HoverImage;
				}
				// The Paper is kept in Tag so the gallery click handler can send it back as the
				// new setting.
				galleryItem.Tag = enabledValue;
				if (enabledValue.Orientation == ScannerSetting.PaperOrientation.Portrait)
				{
					galleryItemGroup.Items.Add(galleryItem);
					num++;
				}
				else
				{
					galleryItemGroup2.Items.Add(galleryItem);
					num2++;
				}
			}
			barButtonItem_ScanSettings_Paper_PageSetup.Enabled = setting.Enabled;
			// Each group's count is rounded up to even and the two are added. With 5 portrait and
			// 2 landscape papers the total is 6 + 2 = 8, giving RowCount 8 / 2 + 1 = 5 with the
			// scrollbar always shown.
			if (num % 2 == 1)
			{
				num++;
			}
			if (num2 % 2 == 1)
			{
				num2++;
			}
			int num3 = num + num2;
			if (num3 < 24)
			{
				galleryDropDown_ScanSettings_Paper_PaperSetup.Gallery.ShowScrollBar = ShowScrollBar.Show;
				galleryDropDown_ScanSettings_Paper_PaperSetup.Gallery.SizeMode = GallerySizeMode.Vertical;
				galleryDropDown_ScanSettings_Paper_PaperSetup.Gallery.RowCount = num3 / 2 + 1;
			}
			else
			{
				// From 24 upwards the gallery uses an automatic scrollbar, sizes in both
				// directions and keeps a fixed 13 rows.
				galleryDropDown_ScanSettings_Paper_PaperSetup.Gallery.ShowScrollBar = ShowScrollBar.Auto;
				galleryDropDown_ScanSettings_Paper_PaperSetup.Gallery.SizeMode = GallerySizeMode.Both;
				galleryDropDown_ScanSettings_Paper_PaperSetup.Gallery.RowCount = 13;
			}
		}

		private void UpdateLongPaperSettingState(ToggleSetting setting, Changes changes)
		{
			// The shared UpdateToggleSetting helper applies the setting to the long paper button,
			// with the change flags passed along.
			UpdateToggleSetting(setting, barButtonItem_ScanSettings_Paper_LongPaper, changes);
		}

		private void UpdateDPIGroupSettingsState(DiscreteSetting<int> setting, Changes changes)
		{
			// The DPI list is rebuilt only when CapableChanged is set; otherwise only
			// UpdateCommonSetting runs against the existing list.
			if (changes.CapableChanged)
			{
				repoItem_ScanSettings_Resolution_DPI.Items.Clear();
				if (setting.EnabledValues != null && setting.EnabledValues.Count > 0)
				{
					List<int> enabledValues = setting.EnabledValues;
					// Values are sorted ascending before being added, so 300, 150 and 600 appear
					// as 150, 300, 600. A null or empty list leaves the combo empty.
					enabledValues.Sort();
					repoItem_ScanSettings_Resolution_DPI.Items.AddRange(enabledValues);
				}
			}
			UpdateCommonSetting(setting, barEditItem_ScanSettings_Resolution_DPI, changes);
		}

		private void barButtonItem_Home_ImageQuality_VRSProcessing_ItemClick(object sender, ItemClickEventArgs e)
		{
			// Sends the button's pressed state, so both turning it on and turning it off reach the
			// settings.
			_scanSettings.SetSetting(ScanSettingsId.VRSProcessing, ((BarButtonItem)e.Item).Down);
		}

		private void barButtonItem_ScanSettings_OutputColor_BW_ItemClick(object sender, ItemClickEventArgs e)
		{
			// The output color, feeder and sides buttons send a value only when the click leaves
			// them pressed; a click that releases a button sends nothing.
			if (((BarButtonItem)e.Item).Down)
			{
				_scanSettings.SetSetting(ScanSettingsId.OuputColorMode, ColorMode.BlackAndWhite);
			}
		}

		private void barButtonItem_ScanSettings_OutputColor_Grayscale_ItemClick(object sender, ItemClickEventArgs e)
		{
			if (((BarButtonItem)e.Item).Down)
			{
				_scanSettings.SetSetting(ScanSettingsId.OuputColorMode, ColorMode.Grayscale);
			}
		}

		private void barButtonItem_ScanSettings_OutputColor_Color_ItemClick(object sender, ItemClickEventArgs e)
		{
			if (((BarButtonItem)e.Item).Down)
			{
				_scanSettings.SetSetting(ScanSettingsId.OuputColorMode, ColorMode.Color);
			}
		}

		private void barButtonItem_ScanSettings_Feeder_ADF_ItemClick(object sender, ItemClickEventArgs e)
		{
			if (((BarButtonItem)e.Item).Down)
			{
				_scanSettings.SetSetting(ScanSettingsId.Feeder, ScannerSetting.Feeder.Document);
			}
		}

		private void barButtonItem_ScanSettings_Feeder_Flatbed_ItemClick(object sender, ItemClickEventArgs e)
		{
			if (((BarButtonItem)e.Item).Down)
			{
				_scanSettings.SetSetting(ScanSettingsId.Feeder, ScannerSetting.Feeder.Flatbed);
			}
		}

		private void barButtonItem_ScanSettings_Sides_OneSide_ItemClick(object sender, ItemClickEventArgs e)
		{
			if (((BarButtonItem)e.Item).Down)
			{
				_scanSettings.SetSetting(ScanSettingsId.Sides, ScannerSetting.Sides.OneSided);
			}
		}

		private void barButtonItem_ScanSettings_Sides_BothSides_ItemClick(object sender, ItemClickEventArgs e)
		{
			if (((BarButtonItem)e.Item).Down)
			{
				_scanSettings.SetSetting(ScanSettingsId.Sides, ScannerSetting.Sides.TwoSided);
			}
		}

		private void barButtonItem_ScanSettings_Paper_LongPaper_ItemClick(object sender, ItemClickEventArgs e)
		{
			// Unlike the one-of-many groups, long paper sends both true and false.
			_scanSettings.SetSetting(ScanSettingsId.LongPaper, ((BarButtonItem)e.Item).Down);
		}

		private void barEditItem_ScanSettings_Resolution_DPI_EditValueChanged(object sender, EventArgs e)
		{
			// EditValue is unboxed straight to int, which matches the int values
			// UpdateDPIGroupSettingsState puts in the list.
			_scanSettings.SetSetting(ScanSettingsId.DPI, (int)barEditItem_ScanSettings_Resolution_DPI.EditValue);
		}

		private void galleryDropDown_ScanSettings_Paper_PaperSetup_GalleryItemClick(object sender, GalleryItemClickEventArgs e)
		{
			// Reads back the Paper that UpdatePaperListSettingState stored in the item's Tag.
			Paper setting = e.Item.Tag as Paper;
			_scanSettings.SetSetting(ScanSettingsId.Paper, setting);
		}

		private void barButtonItem_ScanSettings_BarCode_Types_DownChanged(object sender, ItemClickEventArgs e)
		{
			// Barcode and patch code reading both send the button's pressed state, on or off.
			_scanSettings.SetSetting(ScanSettingsId.BarcodeReading, ((BarButtonItem)e.Item).Down);
		}

		private void barButtonItem_ScanSettings_PatchCode_Types_DownChanged(object sender, ItemClickEventArgs e)
		{
			_scanSettings.SetSetting(ScanSettingsId.PatchCodeReading, ((BarButtonItem)e.Item).Down);
		}

		private void UpdateBarcodeReading(ToggleSetting setting, Changes changes)
		{
			UpdateToggleSetting(setting, barButtonItem_ScanSettings_BarCode_Types, changes);
		}

		/// <summary>
		/// Shows a change of a scanner setting on the Scan Settings page, in the group that edits it.
		/// </summary>
		private void ScanSettingsChanged(object sender, ScanSettingChangedEventArgs e)
		{
			// Setting changes can be raised off the UI thread, so the handler re-posts itself with
			// BeginInvoke and returns; the switch below only runs on the UI thread.
			if (InvokeRequired)
			{
				BeginInvoke(new EventHandler<ScanSettingChangedEventArgs>(ScanSettingsChanged), sender, e);
				return;
			}
			Controller controller = e.Controller;
			// Each case casts the controller to the type its id implies, so a controller of
			// another type throws InvalidCastException. Ids without a case are ignored.
			switch (e.Id)
			{
				case ScanSettingsId.OuputColorMode:
					UpdateColorGroupSetingsState((DiscreteSetting<ColorMode>)controller);
					break;
				case ScanSettingsId.DPI:
					// The DPI, toggle and imprinter handlers also get e.Changes, so they can act
					// on what changed; DPI, for example, rebuilds its list only when
					// CapableChanged is set.
					UpdateDPIGroupSettingsState((DiscreteSetting<int>)controller, e.Changes);
					break;
				case ScanSettingsId.Feeder:
					UpdateFeederGroupSettingsState((DiscreteSetting<ScannerSetting.Feeder>)controller);
					break;
				case ScanSettingsId.Sides:
					UpdateSidesGroupSettingsState((DiscreteSetting<ScannerSetting.Sides>)controller);
					break;
				case ScanSettingsId.Paper:
					UpdatePaperListSettingState((DiscreteSetting<Paper>)controller);
					break;
				case ScanSettingsId.LongPaper:
					UpdateLongPaperSettingState((ToggleSetting)controller, e.Changes);
					break;
				case ScanSettingsId.BarcodeReading:
					UpdateBarcodeReading((ToggleSetting)controller, e.Changes);
					break;
				case ScanSettingsId.BarcodeTypes:
					UpdateBarcodeTypes((FlagsSetting<BarcodeTypeFlags>)controller);
					break;
				case ScanSettingsId.PatchCodeReading:
					UpdatePatchcodeReading((ToggleSetting)controller, e.Changes);
					break;
				case ScanSettingsId.ScannerName:
					// The scanner name needs no control group and is written straight to the
					// status bar.
					barStaticItem_Statusbar_ScannerName.Caption = ((Setting<string>)controller).Value;
					break;
				case ScanSettingsId.VRSProcessing:
					UpdateImageQualityGroupItemState((ToggleSetting)controller);
					break;
				case ScanSettingsId.Annotation:
					UpdateAnnotation((ToggleSetting)controller, e.Changes);
					break;
				case ScanSettingsId.Imprinter:
					UpdateImprinter((ToggleSetting)controller, e.Changes);
					break;
				case ScanSettingsId.ImprinterCounterStart:
					UpdateImprinterCounterStart((RangeSetting)controller, e.Changes);
					break;
				case ScanSettingsId.ImprinterCounterStep:
					UpdateImprinterCounterStep((RangeSetting)controller, e.Changes);
					break;
				case ScanSettingsId.ImprinterCounterDigits:
					UpdateImprinterCounterDigits((RangeSetting)controller, e.Changes);
					break;
				case ScanSettingsId.ImprinterFontSize:
					UpdateImprinterCounterFontSize((DiscreteSetting<ScannerSetting.FontSize>)controller, e.Changes);
					break;
				case ScanSettingsId.ImprinterLeftOffset:
					UpdateImprinterCounterLeftOffset((RangeSetting)controller, e.Changes);
					break;
				case ScanSettingsId.ImprinterPrefix:
					UpdateImprinterCounterPrefix((Setting<string>)controller, e.Changes);
					break;
				case ScanSettingsId.ImprinterPrefixMaxLength:
					UpdateImprinterCounterPrefixMaxLength((Setting<int>)controller);
					break;
				case ScanSettingsId.ImprinterTextOrientation:
					UpdateImprinterCounterTextOrientation((DiscreteSetting<ScannerSetting.TextOrientationIA>)controller, e.Changes);
					break;
				case ScanSettingsId.ImprinterTopOffset:
					UpdateImprinterCounterTopOffset((RangeSetting)controller, e.Changes);
					break;
			}
		}
	}
}
