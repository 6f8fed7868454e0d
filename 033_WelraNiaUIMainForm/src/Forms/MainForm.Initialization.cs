/*
 * Partial piece of the main ribbon window. It unhooks the form's event handlers on disposal,
 * repaints ribbon split-button skin frames, builds the thumbnail viewer, and caches per-state
 * lists of ribbon items to disable or enable. It also loads scan settings and wires the scan,
 * document, print, command, thumbnail and single-image managers together, and marshals error and
 * print-finished events onto the UI thread. Order matters: the thumbnail viewer must exist before
 * InitializeManagersAndEvents hands it to the thumbnail manager, and InitializeUIControlsState
 * needs the _commandsManager and _scanSettings created there.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.Skins;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Docking;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraBars.Ribbon.Gallery;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Mask;
using DevExpress.XtraEditors.Repository;
using Galtarix.Eclipse.Toolkit;
using WelraNia.UI.Common.BatchViewer;
using WelraNia.UI.Common.Utilities;
using WelraNia.UI.CommandsManagerFS;
using WelraNia.UI.DocumentManager;
using WelraNia.UI.ScanManagerFS;
using WelraNia.UI.ScanManagerFS.Enumeration;
using WelraNia.UI.ScanManagerFS.EventArguments;
using WelraNia.UI.ThumbnailManager;
using WelraNia.Common;

namespace WelraNia.UI.MainForm.Forms
{
	public partial class MainForm : RibbonForm, IKeyboardActor
	{
		#region protected methods

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// Guard so that a second Dispose call does nothing; the flag is set only after
			// base.Dispose returns, so an exception there leaves it false.
			if (m_bDisposed)
			{
				return;
			}

			if (m_balloonToolTipController != null)
			{
				// The empty using block only calls Dispose on the balloon controller; nulling the
				// field afterwards keeps later code from touching the disposed instance.
				using (m_balloonToolTipController)
				{
				}
				m_balloonToolTipController = null;
			}
			// Every handler the form attached is detached, on both the disposing and finalizer
			// paths, so events raised by ribbon items, editors, the dock manager or the status bar
			// during or after teardown no longer call into this form.
			barEditItem_Statusbar_PageWindow.EditValueChanged -= BarEditItem_Statusbar_PageWindow_EditValueChanged;
			barSkinGallery_Resources_Theme.GalleryItemClick -= BarSkinGallery_Resources_Theme_GalleryItemClick;
			repoItem_ScanSettings_ImprintingAnnotation_Counter_Digits.EditValueChanging -= repoItem_ScanSettings_ImprintingAnnotation_Counter_Digits_EditValueChanging;
			repoItem_ScanSettings_ImprintingAnnotation_Counter_Start.EditValueChanging -= repoItem_ScanSettings_ImprintingAnnotation_Counter_Start_EditValueChanging;
			repoItem_ScanSettings_ImprintingAnnotation_FontSize.KeyUp -= repoItem_ScanSettings_ImprintingAnnotation_FontSize_KeyUp;
			repoItem_ScanSettings_ImprintingAnnotation_TextOrientation.KeyUp -= repoItem_ScanSettings_ImprintingAnnotation_TextOrientation_KeyUp;
			barButtonItem_Home_ImageQuality_VRSProcessing.ItemClick -= barButtonItem_Home_ImageQuality_VRSProcessing_ItemClick;
			barButtonItem_Printing_Cancel.ItemClick -= barButtonItem_Printing_Cancel_ItemClick;
			barButtonItem_ScanSettings_BarCode_Types.DownChanged -= barButtonItem_ScanSettings_BarCode_Types_DownChanged;
			barButtonItem_ScanSettings_Feeder_ADF.ItemClick -= barButtonItem_ScanSettings_Feeder_ADF_ItemClick;
			barButtonItem_ScanSettings_Feeder_Flatbed.ItemClick -= barButtonItem_ScanSettings_Feeder_Flatbed_ItemClick;
			barButtonItem_ScanSettings_ImprintingAnnotation_Annotation.ItemClick -= barButtonItem_ScanSettings_ImprintingAnnotation_Annotation_ItemClick;
			barButtonItem_ScanSettings_ImprintingAnnotation_Imprinter.DownChanged -= barButtonItem_ScanSettings_ImprintingAnnotation_Imprinter_DownChanged;
			barButtonItem_ScanSettings_OutputColor_BW.ItemClick -= barButtonItem_ScanSettings_OutputColor_BW_ItemClick;
			barButtonItem_ScanSettings_OutputColor_Color.ItemClick -= barButtonItem_ScanSettings_OutputColor_Color_ItemClick;
			barButtonItem_ScanSettings_OutputColor_Grayscale.ItemClick -= barButtonItem_ScanSettings_OutputColor_Grayscale_ItemClick;
			barButtonItem_ScanSettings_Paper_LongPaper.ItemClick -= barButtonItem_ScanSettings_Paper_LongPaper_ItemClick;
			barButtonItem_ScanSettings_PatchCode_Types.DownChanged -= barButtonItem_ScanSettings_PatchCode_Types_DownChanged;
			barButtonItem_ScanSettings_Sides_BothSides.ItemClick -= barButtonItem_ScanSettings_Sides_BothSides_ItemClick;
			barButtonItem_ScanSettings_Sides_OneSide.ItemClick -= barButtonItem_ScanSettings_Sides_OneSide_ItemClick;
			barButtonItem_Statusbar_FirstPage.ItemClick -= barButtonItem_Statusbar_FirstPage_ItemClick;
			barButtonItem_Statusbar_LastPage.ItemClick -= barButtonItem_Statusbar_LastPage_ItemClick;
			barButtonItem_Statusbar_NextPage.ItemClick -= barButtonItem_Statusbar_NextPage_ItemClick;
			barButtonItem_Statusbar_PreviousPage.ItemClick -= barButtonItem_Statusbar_PreviousPage_ItemClick;
			barEditItem_ScanSettings_ImprintingAnnotation_Counter_Digits.EditValueChanged -= barEditItem_ScanSettings_ImprintingAnnotation_Counter_Digits_EditValueChanged;
			barEditItem_ScanSettings_ImprintingAnnotation_Counter_Start.EditValueChanged -= barEditItem_ScanSettings_ImprintingAnnotation_Counter_Start_EditValueChanged;
			barEditItem_ScanSettings_ImprintingAnnotation_Counter_Step.EditValueChanged -= barEditItem_ScanSettings_ImprintingAnnotation_Counter_Step_EditValueChanged;
			barEditItem_ScanSettings_ImprintingAnnotation_FontSize.EditValueChanged -= barEditItem_ScanSettings_ImprintingAnnotation_FontSize_EditValueChanged;
			barEditItem_ScanSettings_ImprintingAnnotation_Imprinter_Prefix.EditValueChanged -= barEditItem_ScanSettings_ImprintingAnnotation_Imprinter_Prefix_EditValueChanged;
			barEditItem_ScanSettings_ImprintingAnnotation_LeftOffset.EditValueChanged -= barEditItem_ScanSettings_ImprintingAnnotation_LeftOffset_EditValueChanged;
			barEditItem_ScanSettings_ImprintingAnnotation_TextOrientation.EditValueChanged -= barEditItem_ScanSettings_ImprintingAnnotation_TextOrientation_EditValueChanged;
			barEditItem_ScanSettings_ImprintingAnnotation_VerticalOffset.EditValueChanged -= barEditItem_ScanSettings_ImprintingAnnotation_VerticalOffset_EditValueChanged;
			barEditItem_ScanSettings_Resolution_DPI.EditValueChanged -= barEditItem_ScanSettings_Resolution_DPI_EditValueChanged;
			barStaticItem_Statusbar_ScannerName.ItemDoubleClick -= barStaticItem_Statusbar_ScannerName_ItemDoubleClick;
			dockManager_Performance_ImageInfo.Sizing -= dockManager_Performance_ImageInfo_Sizing;
			dockManager_Performance_ImageInfo.StartDocking -= dockManager_Performance_ImageInfo_StartDocking;
			galleryDropDown_Home_File_Type.GalleryItemClick -= galleryDropDown_Home_File_Type_GalleryItemClick;
			galleryDropDown_ScanSettings_Paper_PaperSetup.GalleryItemClick -= galleryDropDown_ScanSettings_Paper_PaperSetup_GalleryItemClick;
			HelpRequested -= MainForm_HelpRequested;
			galtarixRibbonStatusBar1.EndZoomingByMouse -= galtarixRibbonStatusBar1_EndZoomingByMouse;
			galtarixRibbonStatusBar1.ViewModeChanged -= galtarixRibbonStatusBar1_ViewModeChanged;
			repoItem_Statusbar_PageWindow.EditValueChanging -= repoItem_Statusbar_PageWindow_EditValueChanging;
			repoItem_Statusbar_PageWindow.Enter -= repoItem_Statusbar_PageWindow_Enter;
			repoItem_Statusbar_PageWindow.KeyPress -= repoItem_Statusbar_PageWindow_KeyPress;
			repoItem_Statusbar_PageWindow.MouseUp -= repoItem_Statusbar_PageWindow_MouseUp;
			repoItem_Statusbar_PageWindow.Validating -= repoItem_Statusbar_PageWindow_Validating;
			toolTipController1.GetActiveObjectInfo -= toolTipController1_GetActiveObjectInfo;
			ribbon.ItemClick -= ribbon_ItemClick;
			ribbon.Toolbar.ItemLinks.CollectionChanged -= ItemLinks_CollectionChanged;
			ribbon.ShowCustomizationMenu -= ribbon_ShowCustomizationMenu;
			Resize -= MainForm_Resize;
			FormClosing -= MainForm_FormClosing;
			Load -= MainForm_Load;
			Move -= MainForm_Move;
			FormClosed -= MainForm_FormClosed;

			// Child components are disposed only on the explicit disposing path, not when called
			// from a finalizer.
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
			m_bDisposed = true;
		}
		#endregion

		/// <summary>
		/// Jumps to the page typed into the status-bar page box. For example "3" goes to page 3 and
		/// then focuses the viewer, while "0", "-2", "abc", an empty value or a non-string
		/// EditValue (null after the as-cast) are ignored. Any exception from GotoPage or the focus
		/// call is swallowed.
		/// </summary>
		private void BarEditItem_Statusbar_PageWindow_EditValueChanged(object sender, EventArgs e)
		{
			if (sender is BarEditItem)
			{
				try
				{
					int pageNumber = -1;
					string strPagenumber = ((BarEditItem)sender).EditValue as string;
					if (!string.IsNullOrEmpty(strPagenumber))
					{
						if (int.TryParse(strPagenumber, out pageNumber))
						{
							if (pageNumber > 0)
							{
								// Go to the page
								_commandsManager.GotoPage(pageNumber);
								SetFocusOnCurrentViewer();
							}
						}
					}
				}
				catch (Exception)
				{
				}
			}
		}

		/// <summary>
		/// Copies one frame from the skin's LargeButton image strip into the LargeSplitButton2 and
		/// LargeSplitButton strips, then forces a look-and-feel refresh. The skin images are
		/// changed in place, so every ribbon control using those elements is affected.
		/// </summary>
		private void Default_StyleChanged(object sender, EventArgs e)
		{
			string skinName = UserLookAndFeel.Default.ActiveSkinName;

			SkinElement homeToolbar = SkinManager.GetSkinElement(SkinProductId.Ribbon, UserLookAndFeel.Default, "LargeSplitButton2");
			var largeButtonImage = SkinManager.GetSkinElement(SkinProductId.Ribbon, UserLookAndFeel.Default, "LargeButton").Image.GetImages().Images;

			var logo_imageListHome = homeToolbar.Image.GetImages().Images;

			// dispatchedIndex picks the fifth image of LargeButton's list, and normalIndex chooses
			// the target slot. With 22-pixel-high frames the copy lands at y = 2 * 22 = 44, which
			// is the third frame of the target strip.
			int dispatchedIndex = 4;
			var dispatched_imageListHome = largeButtonImage;

			int normalIndex = 2;
			Image imgDispatched = dispatched_imageListHome[dispatchedIndex];
			Size szDispatched = imgDispatched.Size;
			// We are painting one combined, button-looking customizable glyph.
			using (Graphics g = Graphics.FromImage(homeToolbar.Image.Image))
			{
				// SourceCopy overwrites the destination pixels, including alpha, instead of
				// blending over the old frame.
				g.CompositingMode = System.Drawing.Drawing2D.CompositingMode.SourceCopy;
				g.DrawImage(imgDispatched, new Point(0, normalIndex * szDispatched.Height));
			}
			// Same copy repeated for the second split-button element, using the same source frame
			// and slot.
			homeToolbar = SkinManager.GetSkinElement(SkinProductId.Ribbon, UserLookAndFeel.Default, "LargeSplitButton");

			var logo_imageListContacts = homeToolbar.Image.GetImages().Images;
			imgDispatched = dispatched_imageListHome[dispatchedIndex];
			szDispatched = imgDispatched.Size;
			// We are painting one combined, button-looking customizable glyph.
			using (Graphics g = Graphics.FromImage(homeToolbar.Image.Image))
			{
				g.CompositingMode = System.Drawing.Drawing2D.CompositingMode.SourceCopy;
				g.DrawImage(imgDispatched, new Point(0, normalIndex * szDispatched.Height));
			}

			// Notifies controls that the default look and feel changed, so they repaint with the
			// altered skin images.
			LookAndFeelHelper.ForceDefaultLookAndFeelChanged();
		}

		/// <summary>
		/// Creates the thumbnail viewer in code and docks it to fill clientPanel; because of
		/// Dock.Fill the Location and Size values are overridden by the layout. This must run
		/// before InitializeManagersAndEvents, which passes viewer_batchThumbnailViewerUI to the
		/// thumbnail manager.
		/// </summary>
		private void InitializeThumbnailControl()
		{
			viewer_batchThumbnailViewerUI = new BatchThumbnailViewerUI();
			viewer_batchThumbnailViewerUI.Initialize(new GaltarixToolTipController(), null, null, null, new GaltarixVScrollBar());
			viewer_batchThumbnailViewerUI.Dock = DockStyle.Fill;
			viewer_batchThumbnailViewerUI.Location = new Point(0, 0);
			viewer_batchThumbnailViewerUI.Name = "batchThumbnailViewerUI1";
			viewer_batchThumbnailViewerUI.ScrollToActive = true;
			viewer_batchThumbnailViewerUI.Size = new Size(418, 172);
			viewer_batchThumbnailViewerUI.TabIndex = 0;
			clientPanel.Controls.Add(viewer_batchThumbnailViewerUI);
			viewer_batchThumbnailViewerUI.SingleDocument = true;
		}

		/// <summary>
		/// Builds every state's disabled and enabled item lists once, so later state switches reuse
		/// the same lists. It captures the designer fields as they are at call time, so it must run
		/// after the ribbon items are created.
		/// </summary>
		private void InitializeBarItemsCollections()
		{
			m_disabledBarItemsDuringScanning = GetDisabledBarItemsDuringScanning();
			m_enabledBarItemsDuringScanning = GetEnabledBarItemsDuringScanning();
			m_disabledBarItemsDuringImporting = GetDisabledBarItemsDuringImporting();
			m_enabledBarItemsDuringImporting = GetEnabledBarItemsDuringImporting();
			m_disabledBarItemsDuringNoScanner = GetDisabledBarItemsDuringNoScanner();
			m_enabledBarItemsDuringNoScanner = GetEnabledBarItemsDuringNoScanner();
			m_disabledBarItemsDuringSelectingScanner = GetDisabledBarItemsDuringSelectingScanner();
			m_enabledBarItemsDuringSelectingScanner = GetEnabledBarItemsDuringSelectingScanner();
			m_disabledBarItemsDuringScannerSelected = GetDisabledBarItemsDuringScannerSelected();
			m_enabledBarItemsDuringScannerSelected = GetEnabledBarItemsDuringScannerSelected();
			m_disabledBarItemsDuringPrintingPreparation = GetDisabledBarItemsDuringPrintPreparing();
			m_enabledBarItemsDuringPrintingPreparation = GetEnabledBarItemsDuringPrintPreparing();
		}

		/// <summary>
		/// While a print job is being prepared, nearly every command is disabled, including file,
		/// scan and settings commands, theme selection, exit and page navigation.
		/// </summary>
		private List<BarItem> GetDisabledBarItemsDuringPrintPreparing()
		{
			return new List<BarItem>(new BarItem[]
				{
				this.barButtonItem_Home_File_Compression,
				this.barButtonItem_Home_File_Delete,
				this.barButtonItem_Home_File_Multipage,
				this.barButtonItem_Home_File_Import,
				this.barButtonItem_Home_File_SaveAll,
				this.barButtonItem_Home_File_Type,
				this.barButtonItem_Home_File_Type_CCITTGroup3,
				this.barButtonItem_Home_File_Type_CCITTGroup3_2D,
				this.barButtonItem_Home_File_Type_CCITTGroup4,
				this.barButtonItem_Home_File_Type_DeflateInflate,
				this.barButtonItem_Home_File_Type_JPEG,
				this.barButtonItem_Home_File_Type_JPEGTN2,
				this.barButtonItem_Home_File_Type_LZW,
				this.barButtonItem_Home_File_Type_PackBytes,
				this.barButtonItem_Home_File_Type_TIFF2,
				this.barButtonItem_Home_File_Type_Uncompressed,
				this.barButtonItem_Home_ImageQuality_VRSProcessing,
				this.barButtonItem_Home_ImageQuality_VRSSettings,
				this.barButtonItem_Home_Scan_ScanAll,
				this.barButtonItem_Home_Scan_ScanOne,
				this.barButtonItem_Home_Scan_Stop,
				this.barButtonItem_Home_Scanner_Select,
				this.barButtonItem_ScanSettings_OutputColor_BW,
				this.barButtonItem_ScanSettings_OutputColor_Grayscale,
				this.barButtonItem_ScanSettings_OutputColor_Color,
				this.barEditItem_ScanSettings_Resolution_DPI,
				this.barButtonItem_ScanSettings_Feeder_ADF,
				this.barButtonItem_ScanSettings_Feeder_Flatbed,
				this.barButtonItem_ScanSettings_Sides_OneSide,
				this.barButtonItem_ScanSettings_Sides_BothSides,
				this.barButtonItem_ScanSettings_Paper_PageSetup,
				this.barButtonItem_ScanSettings_Paper_LongPaper,
				this.barButtonItem_ScanSettings_ImprintingAnnotation_Imprinter,
				this.barSubItem_ScanSettings_ImprintingAnnotation_Counter,
				this.barButtonItem_ScanSettings_ImprintingAnnotation_Annotation,
				this.barButtonItem_ScanSettings_BarCode_Types,
				this.barButtonItem_ScanSettings_PatchCode_Types,
				this.barButtonItem_ApplicationMenu_AdminConsole,
				this.barButtonItem_ApplicationMenu_Exit,
				this.barButtonItem_ApplicationMenu_Print,
				this.barButtonItem_ApplicationMenu_PrintSetup,
				this.barSkinGallery_Resources_Theme,
				this.barButtonItem_Statusbar_FirstPage,
				this.barButtonItem_Statusbar_LastPage,
				this.barButtonItem_Statusbar_NextPage,
				this.barButtonItem_Statusbar_PreviousPage,
				this.barEditItem_Statusbar_PageWindow
				});
		}

		/// <summary>
		/// Cancel is the only item enabled during print preparation.
		/// </summary>
		private List<BarItem> GetEnabledBarItemsDuringPrintPreparing()
		{
			return new List<BarItem>(new BarItem[]
				{
				this.barButtonItem_Printing_Cancel
				});
		}

		/// <summary>
		/// Depends on InitializeManagersAndEvents having created _commandsManager and
		/// _scanSettings; called earlier, it would throw a NullReferenceException.
		/// </summary>
		private void InitializeUIControlsState()
		{
			_commandsManager.InitializeUIsState();
			_scanSettings.Enabled = false;
		}

		/// <summary>
		/// Applies the stored theme at startup. The saved name is first mapped to a skin name the
		/// skin manager accepts, and the skin is reassigned only when it differs from the current
		/// one (culture-sensitive, case-sensitive compare). SwitchTheme is always told the
		/// resulting skin name.
		/// </summary>
		private void InitializeUIControlsSkin()
		{
			this.barSkinGallery_Resources_Theme.GalleryItemClick += this.BarSkinGallery_Resources_Theme_GalleryItemClick;
			string theme = _applicationSettings.Theme;
			string validSkin = SkinManager.Default.GetValidSkinName(theme);
			if (string.Compare(defaultLookAndFeel.LookAndFeel.SkinName, validSkin) != 0)
			{
				defaultLookAndFeel.LookAndFeel.SkinName = validSkin;
				defaultLookAndFeel.LookAndFeel.SetSkinStyle(validSkin);
			}
			_commandsManager.SwitchTheme(defaultLookAndFeel.LookAndFeel.SkinName);
		}

		/// <summary>
		/// Takes the clicked theme name from the item's Tag, falling back to its Caption, and
		/// compares it to the stored theme without regard to case. A different theme is only
		/// written to _applicationSettings.Theme here; clicking the current theme again re-checks
		/// the item if the click unchecked it.
		/// </summary>
		private void BarSkinGallery_Resources_Theme_GalleryItemClick(object sender, GalleryItemClickEventArgs e)
		{
			string theme = _applicationSettings.Theme;
			string toSwitch = e.Item.Tag as string;
			if (string.IsNullOrEmpty(toSwitch))
			{
				toSwitch = e.Item.Caption;
			}
			if (string.Compare(toSwitch, theme, StringComparison.OrdinalIgnoreCase) != 0)
			{
				_applicationSettings.Theme = toSwitch;
			}
			else if (!e.Item.Checked)
			{
				e.Item.Checked = true;
				return;
			}
		}

		/// <summary>
		/// Creates the managers in dependency order. Scan settings feed the scan manager, which
		/// feeds the document manager, which feeds the print manager. All of these, plus the status
		/// bar and performance panel manager, go into Commands, and the commands and document
		/// managers then go to both viewer managers.
		/// </summary>
		private void InitializeManagersAndEvents()
		{
			ribbon.SelectedPage = ribbonPage_Home;

			//We need to create the performance manager before the scan settings
			InitializePerformanceManager();

			string scanSettingsFile = Path.Combine(_applicationSettings.ApplicationDataPath, ScanSettings.DefaultFileName);
			// If the saved settings file cannot be read, it is deleted (a failed delete is
			// ignored) and defaults are used, so a bad file does not fail every startup.
			try
			{
				this._scanSettings = (File.Exists(scanSettingsFile) ? ScanSettings.FromFile(scanSettingsFile) : new ScanSettings());
			}
			catch (Exception)
			{
				if (File.Exists(scanSettingsFile))
				{
					try
					{
						File.Delete(scanSettingsFile);
					}
					catch (Exception)
					{
					}
				}
				this._scanSettings = new ScanSettings();
			}
			// The change handler is attached before Initialize, so any ScanSettingsChanged raised
			// during initialization is received.
			this._scanSettings.ScanSettingsChanged += ScanSettingsChanged;
			this._scanSettings.Initialize();
			this._scanMgr = new VscScanManager();
			// Log and image folders are the Toolkit\Log and Toolkit\Image subfolders of the
			// application data path.
			this._scanMgr.Initialize("VrsEclipseApp", this, System.IO.Path.Combine(_applicationSettings.ApplicationDataPath, "Toolkit\\Log"), m_oOemResourceManager.ApplicationName, System.IO.Path.Combine(_applicationSettings.ApplicationDataPath, "Toolkit\\Image"));

			_scanMgr.ScanSettings = _scanSettings;
			_scanMgr.ScanPerformanceChanged += ScanMgr_ScanPerformanceChanged;
			_scanMgr.NewSheetAvailable += _scanMgr_NewSheetAvailable;
			_scanMgr.ScanError += _scanMgr_ScanError;
			_scanMgr.ImportFileError += _scanMgr_ImportError;

			// The document manager is a singleton, created once with the scan manager and then
			// fetched through GetInstance.
			WelraNia.UI.DocumentManager.DocumentManager.CreateInstance(_scanMgr, this, m_oOemResourceManager);
			_documentManager = WelraNia.UI.DocumentManager.DocumentManager.GetInstance();
			_documentManager.PagesListChanged += DocumentManager_PagesListChanged;
			_documentManager.CurrentPageChanged += DocumentManager_CurrentPageChanged;
			_documentManager.PagesSelected += DocumentManager_PagesSelected;
			_documentManager.PagesUnselected += DocumentManager_PagesUnselected;
			_documentManager.DocumentError += _documentManager_DocumentError;

			_printManager = new PrintManager();
			// The print controller is cast to PrintControllerWithStatusBar to hook page-start and
			// end-of-printing events; any other controller type would throw InvalidCastException
			// here.
			_printManager.Initialize(_documentManager);
			((PrintControllerWithStatusBar)(object)_printManager.PrintDocument.PrintController).StartPaging += MainForm_StartPaging;
			((PrintControllerWithStatusBar)(object)_printManager.PrintDocument.PrintController).EndPrinting += MainForm_EndPrinting;

			// Commands receives all managers built above, including _performancePanelManager,
			// which InitializePerformanceManager created at the top of this method.
			_commandsManager = new Commands(_scanMgr, _documentManager, galtarixRibbonStatusBar1, _performancePanelManager, this, _printManager, _applicationSettings);
			_commandsManager.ApplicationStateChanged += CommandsManager_ApplicationStateChanged;

			_thumbnailManager = BatchThumbnailViewerManager.CreateInstance();
			_thumbnailManager.Initialize(_commandsManager, _documentManager, viewer_batchThumbnailViewerUI, this, galtarixRibbonStatusBar1);
			_thumbnailManager.RequestUpdateZoomScaleUI += _thumbnailManager_RequestUpdateZoomScaleUI;
			_singleImageManager = new WelraNia.UI.SingleImageManagerFS.SingleImageManager();
			_singleImageManager.Initialize(_commandsManager, _documentManager, viewer_singleImageViewer, galtarixRibbonStatusBar1, _imageInformationPanelManager);
		}

		/// <summary>
		/// Document errors can arrive off the UI thread, so the handler re-posts itself with
		/// BeginInvoke and returns. On the UI thread it stops any scan unless the status is
		/// NO_SCANNER or NONE, then shows a message built from the exception text.
		/// </summary>
		private void _documentManager_DocumentError(object sender, DocumentErrorEventArgs e)
		{
			if (InvokeRequired)
			{
				BeginInvoke(new EventHandler<DocumentErrorEventArgs>(_documentManager_DocumentError), new object[] { sender, e });
				return;
			}

			if (_scanMgr.Status != ScanStatusEnum.NO_SCANNER && _scanMgr.Status != ScanStatusEnum.NONE)
			{
				_scanMgr.StopScan();
			}

			MsgBox.ShowError(this, UtilityHelper.BuildMessageBasedOnRule(e.Exception.Message));
		}

		/// <summary>
		/// Re-posts itself to the UI thread, then reports completion. A PageNumber of 3 uses the
		/// plural resource formatted with 3, while 1 or less uses the singular one. The cancel
		/// button is hidden either way.
		/// </summary>
		private void MainForm_EndPrinting(object sender, PrintImageEventArgs e)
		{
			if (InvokeRequired)
			{
				BeginInvoke(new EventHandler<PrintImageEventArgs>(MainForm_EndPrinting), new object[] { sender, e });
				return;
			}

			if (e.PageNumber > 1)
			{
				barStaticItem_Statusbar_StatusMessage.Caption = string.Format(Properties.Resources.PrintingPrulalCompleted, e.PageNumber);
			}
			else
			{
				barStaticItem_Statusbar_StatusMessage.Caption = string.Format(Properties.Resources.PrintingSingularCompleted, e.PageNumber);
			}
			barButtonItem_Printing_Cancel.Visibility = BarItemVisibility.Never;
		}
	}
}
