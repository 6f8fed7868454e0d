/*
 * A WinForms user control for choosing the system's default scanner and its default source. A tree
 * lists manufacturers and their scanners, plus a fixed "Other" branch with a File Import entry.
 * The certified and configured-sources check boxes and the manufacturer combo filter that tree.
 * The host sets StartupSource first, which picks the UI layout, then calls LoadScannerInformation
 * to read the saved filter settings and build the tree, and finally calls SaveSettings. Event
 * handlers share a nesting counter (m_Suppresses), so changes the code makes itself while
 * rebuilding do not start another rebuild.
 */
using System.Collections;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;
using WelraNia.Administration.Console.ScannerConfiguration.Properties;
using WelraNia.Administration.Console.Tools;
using WelraNia.Common.UserSettings;
using System;
using System.Drawing;
using System.Text;


namespace WelraNia.Administration.Console.ScannerConfiguration
{
	public class UserControlScannerConfiguration : XtraUserControl
	{
		#region Variables
		/// <summary>
		/// Callbacks the hosting dialog assigns; CloseMainDialog and ShowScannerConfigurationHelp
		/// call them only when they are set.
		/// </summary>
		public CloseDialog closeDialog = null;
		public ShowHelp showHelp = null;

		/// <summary>
		/// Name of the system default scanner as reported by the native configuration library;
		/// empty when there is none. Icons, labels and the initial selection are all compared
		/// against it.
		/// </summary>
		private string m_CurrentDefaultScanner = String.Empty;
		private string m_CurrentDefaultSource = String.Empty;
		/// <summary>
		/// Manufacturer the combo is set to, or cm_strAll for no restriction. DisplayScanners and
		/// ManufacturerPassFilter read it.
		/// </summary>
		private string m_CurrentManufacturer = String.Empty;
		
		private bool m_RunFromCapture = false;
		/// <summary>
		/// Set after the first DoPersist, so the scanner data is serialized at most once for each
		/// control instance.
		/// </summary>
		private bool m_DonePersistence = false;
		private bool m_NewDefaultScanner = false;
		/// <summary>
		/// Set by DisplayAll when the remembered manufacturer is no longer in the combo.
		/// LoadScannerInformation checks and clears it and then calls RefreshScannerList.
		/// </summary>
		private bool m_LanguageChange = false;

		
		/// <summary>
		/// Sentinel stored as the combo item value for "all manufacturers". The visible text comes
		/// from Resources.Manufacturer_All, so comparisons use this value and not the displayed
		/// text.
		/// </summary>
		private readonly string cm_strAll = "All";

		/// <summary>
		/// Nesting depth of SuppressEvents calls. A handler runs its work only when its own
		/// increment takes the depth from 0 to 1. Every increment is matched by UnSuppressEvents,
		/// even when the work is skipped.
		/// </summary>
		private int m_Suppresses = 0;  // for removing recursive event calls
		private ScannerData m_ScannerData = null;
		
		private	ScannerConfig m_ScannerConfig = null;

		private TreeListNode m_SelectedNode = null;
		private WaitForm m_BusyForm = null;
		/// <summary>
		/// All manufacturers from ScannerData. m_QualifiedMfgList is the subset that passes
		/// ManufacturerPassFilter; both the combo and the tree are built from that subset.
		/// </summary>
		private ArrayList m_TotalMfgList = null;
		private ArrayList m_QualifiedMfgList = new ArrayList();
		private Tools.StartupSource m_StartupSource = Tools.StartupSource.Default;


		/// <summary>
		/// OEM scanner names read once from the native list by ScannerPassFilter and reused on
		/// every later call. Nothing in this class clears it.
		/// </summary>
		private StringCollection m_scScannerNames = null;
		private bool m_Scanner = false;

		/// <summary>
		/// Suffix for the scanner-list tooltip. When a scanner's support type matches no case, the
		/// tooltip keeps the previous suffix, which starts as 20 spaces.
		/// </summary>
		private string m_ScannerType = new string(' ', 20);

		private string m_CurrentOEMName = string.Empty;

		private System.ComponentModel.IContainer components;
		private DevExpress.XtraTreeList.TreeList treeListScanners;
		private DevExpress.XtraEditors.GroupControl groupLimitScannerList;
		private DevExpress.XtraEditors.SimpleButton simpleButtonSetDefault;
		private DevExpress.XtraEditors.CheckEdit checkEditVRSCertified;
		private DevExpress.XtraEditors.ComboBoxEdit comboBoxEditManufacturer;
		private DevExpress.XtraEditors.LabelControl labelManufacturer;
		private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumnScanners;
		private DevExpress.XtraEditors.CheckEdit checkEditConfiguredSources;
		private DevExpress.XtraEditors.SimpleButton simpleButtonConfigureSources;
		private DevExpress.XtraEditors.SimpleButton simpleButtonRestoreDefaults;
		private System.Windows.Forms.ImageList imageListScannerIcons;
		private DevExpress.Utils.ImageCollection imageCollectionScannerIcons;
		private DevExpress.Utils.ToolTipController toolTipScannerList;
		private DevExpress.XtraEditors.LabelControl labelCurrentDefaultScanner;
		private DevExpress.XtraEditors.LabelControl labelCurrentDefaultSource;
		private DevExpress.XtraEditors.LabelControl labelDefaultScanner;
		private DevExpress.XtraEditors.LabelControl labelDefaultSource;
		private DevExpress.XtraEditors.PanelControl panelControl1;

		#endregion Variables


			/// <summary>
			/// Builds the designer controls only. Scanner data is not read until
			/// LoadScannerInformation runs.
			/// </summary>
			public UserControlScannerConfiguration()
		{
			//
			// Required designer variable.
			//
			InitializeComponent();
		}

		#region Public Properties

		public string CurrentDefaultScanner
		{
			// Doubles each ampersand so a label shows it literally and does not treat it as an
			// access-key marker. For example, "A&B Scan" becomes "A&&B Scan".
			get { return this.m_CurrentDefaultScanner.Replace("&", "&&"); }
		}

		public string CurrentDefaultSource
		{
			get { return this.m_CurrentDefaultSource.Replace("&", "&&"); }
		}

		public Tools.StartupSource StartupSource
		{
			get { return this.m_StartupSource; }
			// Setting the startup source also derives RunFromCapture and applies the matching
			// layout right away. Later code that reads these values, such as ScannerPassFilter,
			// GetDefaultSource and the Set Default click, therefore sees the mode chosen here. Any
			// value not listed gets the full default layout.
			set 
			{ 
				this.m_StartupSource = value;

				this.m_RunFromCapture = (value == Tools.StartupSource.ConfigFromVrsCapture || 
							 value == Tools.StartupSource.ConfigFromPlugin);
				
				switch ( this.m_StartupSource )
				{
					case Tools.StartupSource.Installer :
						SetUpInstallerUI();
						break;
					
					case Tools.StartupSource.ConfigFromVrsAdmin :
						SetUpForDefaultUI();
						break;

					case Tools.StartupSource.ConfigFromVrsCapture :
						SetUpCaptureUI();
						break;

					case Tools.StartupSource.AddScanner :
					case Tools.StartupSource.ConfigFromPlugin :
						SetUpAddScannerUI();
						break;

					default : // same as Manage
						SetUpForDefaultUI();
						break;
				}
			}
		}	

		public bool Scanner
		{
			get { return m_Scanner; }
			set { m_Scanner = value; }
		}

		public bool RunFromCapture
		{
			get { return this.m_RunFromCapture; }
			set { this.m_RunFromCapture = value; }
		}

		public bool NewDefaultScanner
		{
			get { return m_NewDefaultScanner; }
			set { m_NewDefaultScanner = value; }
		}

		public string CurrentOEMName
		{
			set { this.m_CurrentOEMName = value; }
		}
		#endregion Properties

		#region Public Methods

		/// <summary>
		/// Set StartupSource before calling this. When the installer runs with Scanner set, a new
		/// ScannerConfig replaces the saved one on disk; otherwise the saved one is loaded. Events
		/// stay suppressed while the check boxes are set from the config, so their
		/// CheckStateChanged handlers do not rebuild the tree before InitScannerData has created
		/// m_ScannerData.
		/// </summary>
		public void LoadScannerInformation()
		{
			using (ScannerConfigUtility scannerConfigFile = new ScannerConfigUtility())
			{
				if ( this.StartupSource == Tools.StartupSource.Installer && this.Scanner )
				{
					m_ScannerConfig = new ScannerConfig();
					scannerConfigFile.Save( m_ScannerConfig );
				}
				else
					m_ScannerConfig = scannerConfigFile.Load();
			}

			this.m_BusyForm = new WaitForm();
			m_BusyForm.Show(this);
			m_BusyForm.Refresh();

			SuppressEvents();

			checkEditVRSCertified.Checked = m_ScannerConfig.Certified;
			checkEditConfiguredSources.Checked = m_ScannerConfig.Configured;

			InitScannerData();

			// An empty saved manufacturer means no restriction, so the cm_strAll sentinel is used.
			m_CurrentManufacturer = (m_ScannerConfig.ManufacturerSelected.Equals(String.Empty))? 
									cm_strAll : m_ScannerConfig.ManufacturerSelected;

			DisplayAll( ScannerConfigUtils.DisplayReason.Init );

			UnSuppressEvents();

			m_BusyForm.Hide();
			m_BusyForm.Dispose();  // dispose called twice with Form.Handle...call it here instead just in case.

			// DisplayAll may have dropped a remembered manufacturer that no longer qualifies. A
			// full refresh then rebuilds the list with "All" selected.
			if (m_LanguageChange)
			{
				m_LanguageChange = false;
				RefreshScannerList();
			}
		}//LoadScannerInformation

		/// <summary>
		/// Copies the filter controls into the config and writes it, then serializes the scanner
		/// data through DoPersist. It casts the combo's selected item to NamedValuePair, so a
		/// selection is expected. When no config has been loaded, only the persistence step runs.
		/// </summary>
		public void SaveSettings()
		{
			if ( null != m_ScannerConfig )
			{
				m_ScannerConfig.Certified = checkEditVRSCertified.Checked;	
				m_ScannerConfig.Configured = checkEditConfiguredSources.Checked;
				NamedValuePair item = (NamedValuePair)comboBoxEditManufacturer.SelectedItem;
				m_ScannerConfig.ManufacturerSelected = item.Value;

				using (ScannerConfigUtility scannerConfigFile = new ScannerConfigUtility())
				{
					scannerConfigFile.Save( m_ScannerConfig );
				}
			}
			
			DoPersist();
		}

		/// <summary>
		/// Clears the default labels, reloads the scanner data and the manufacturer list, and
		/// redraws as if at startup. The Init path calls UpdateDefaults, which fills the labels
		/// again.
		/// </summary>
		public void RefreshScannerList()
		{
			labelDefaultScanner.Text = string.Empty;
			labelDefaultSource.Text = string.Empty;

			Cursor pCursor = Cursor.Current;
			Cursor.Current = Cursors.WaitCursor;

			SuppressEvents();

			this.m_ScannerData.DoRefresh();
			this.m_TotalMfgList = this.m_ScannerData.GetManufacturers();
			
			DisplayAll( ScannerConfigUtils.DisplayReason.Init );
			UnSuppressEvents();
			
			Cursor.Current = pCursor;
		}

		public void CloseMainDialog()
		{			
			if ( closeDialog != null )
				closeDialog();
		}

		public void ShowScannerConfigurationHelp(string child)
		{			
			if ( showHelp != null )
				showHelp(child);
		}
	
		/// <summary>
		/// Configures the named scanner with an empty driver string and zero for both the validate
		/// and update flags. The native return code is passed back unchanged; the Set Default
		/// handler treats 0 as success.
		/// </summary>
		public int ConfigureScanner(string defaultScanner)
		{
			int validateNetworkScanner = 0;
			int updateCheckBox = 0;
            return ScannerConfigUtils.ScannerConfig_ConfigScanner(defaultScanner, string.Empty, validateNetworkScanner, updateCheckBox, true);
		}

		/// <summary>
		/// Acts like a click on Set Default for the tree's current focus. Nothing is done when the
		/// focus is not on a scanner or the File Import node.
		/// </summary>
		public void ConfigureScanner()
		{
			this.simpleButtonSetDefault_Click( null, new EventArgs() );
		}

		#endregion Public Methods

		#region Private Methods
		/// <summary>
		/// Full layout: every action button and both filter check boxes are shown and enabled, and
		/// the Other/File Import branch is put back if it is missing.
		/// </summary>
		private void SetUpForDefaultUI()
		{
			this.SuspendLayout();

			simpleButtonConfigureSources.Enabled = true;
			simpleButtonConfigureSources.Visible = true;

			simpleButtonRestoreDefaults.Enabled = true;
			simpleButtonRestoreDefaults.Visible = true;
			
			simpleButtonSetDefault.Enabled = true;
			simpleButtonSetDefault.Visible = true;
			
			checkEditConfiguredSources.Enabled = true;
			checkEditConfiguredSources.Visible = true;
			
			checkEditVRSCertified.Enabled = true;
			checkEditVRSCertified.Visible = true;

			ShowOtherNode( true );

			this.ResumeLayout( true );
		}

		/// <summary>
		/// Shared base for the installer and add-scanner layouts. It hides Configure Sources,
		/// Restore Defaults and the configured-sources filter, and removes the Other branch.
		/// </summary>
		private void SetUpMinimalCommonUI()
		{
			this.SuspendLayout();

			simpleButtonConfigureSources.Enabled = false;
			simpleButtonConfigureSources.Visible = false;
			
			simpleButtonRestoreDefaults.Enabled = false;
			simpleButtonRestoreDefaults.Visible = false;
			
			checkEditConfiguredSources.Enabled = false;
			checkEditConfiguredSources.Visible = false;
			
			ShowOtherNode( false );

			this.ResumeLayout( true );
		}

		/// <summary>
		/// Leaves every control as the designer or an earlier layout set it; only a layout pass is
		/// forced.
		/// </summary>
		private void SetUpCaptureUI()
		{
			this.SuspendLayout();	
			this.ResumeLayout( true );
		}

		/// <summary>
		/// Builds on the minimal layout: hides Set Default and the default-source caption and
		/// value, and keeps the certified filter available.
		/// </summary>
		private void SetUpAddScannerUI()
		{
			SetUpMinimalCommonUI();
			this.SuspendLayout();

			simpleButtonSetDefault.Enabled = false;
			simpleButtonSetDefault.Visible = false;

			checkEditVRSCertified.Enabled = true;		// not for admin console
			checkEditVRSCertified.Visible = true;

			this.labelCurrentDefaultSource.Visible = false;
			this.labelDefaultSource.Enabled = false;
			this.labelDefaultSource.Visible = false;

			this.ResumeLayout( true );
		}

		/// <summary>
		/// Installer layout: also hides the filter group and the default-scanner labels. The tree
		/// is then moved to the top-left corner and given the control's full height.
		/// </summary>
		private void SetUpInstallerUI()
		{
			SetUpMinimalCommonUI();

			this.SuspendLayout();

			simpleButtonSetDefault.Enabled = false;
			simpleButtonSetDefault.Visible = false;

			this.groupLimitScannerList.Enabled = false;
			this.groupLimitScannerList.Visible = false;
			labelDefaultScanner.Enabled = false;
			labelDefaultScanner.Visible = false;
			labelDefaultSource.Enabled = false;
			labelDefaultSource.Visible = false;

			treeListScanners.Location = new System.Drawing.Point(0,0);
			treeListScanners.Height = this.Height;

			this.ResumeLayout( true );
		}

		/// <summary>
		/// Serializes only once and only after InitScannerData has created m_ScannerData. Later
		/// calls do nothing.
		/// </summary>
		private void DoPersist()
		{
			if ( this.m_ScannerData != null && !m_DonePersistence )
			{
				m_ScannerData.Serialize();
				m_DonePersistence = true;
			}			
		}

		// returns true if already suppressed
		private bool SuppressEvents()	
		{
			// Returns true when another suppression is already active. For example, at depth 1
			// (inside DisplayAll) a handler's call raises it to 2 and returns true, so the handler
			// skips its work and then brings the depth back to 1.
			bool retValue;
			m_Suppresses++;
			retValue = (m_Suppresses > 1);
			return retValue;
		}

		private void UnSuppressEvents()
		{
			m_Suppresses--;
		}

		/// <summary>
		/// Builds the scanner list and the manufacturer list, sets the certified check box
		/// according to whether a certified list exists, and reads the default scanner. If that
		/// read fails, the not-found resource text is stored as the default name, so labels show
		/// that text and no node matches it.
		/// </summary>
		private void InitScannerData()
		{
			m_ScannerData = new ScannerData();

			m_ScannerData.BuildList();
			m_TotalMfgList = m_ScannerData.GetManufacturers();

			CheckCertifiedList();

			StringBuilder scannerName = new StringBuilder(100, 100);
			// The builder is fixed at 100 characters, and the native call is given a length of 99.
			int rc = ScannerConfigUtils.ScannerConfig_GetDefaultScanner(scannerName, 99);
			m_CurrentDefaultScanner = ((0 == rc)? scannerName.ToString(0, scannerName.Length) :
								   Resources.SectionTitle_ScannerNotFound);

			UpdateDefaults();
		} // InitScannerData

		/// <summary>
		/// Without a certified list the certified filter is turned off and locked. This runs while
		/// events are suppressed, so unchecking it does not rebuild the tree.
		/// </summary>
		private void CheckCertifiedList()
		{
			if ( !m_ScannerData.CertifiedListExists() )
			{
				checkEditVRSCertified.Checked = false;
				checkEditVRSCertified.Enabled = false;
			}
			else
				checkEditVRSCertified.Enabled = true;
		}

		/// <summary>
		/// Central redraw. Init and FilterChange re-qualify manufacturers and reload the combo;
		/// MfgChange only rebuilds the tree. For anything other than Init, the focused node's name
		/// and expanded state are saved, then restored after the rebuild by looking the name up
		/// again. Events stay suppressed throughout, so focus changes and combo index changes made
		/// here do not re-enter.
		/// </summary>
		private void DisplayAll(ScannerConfigUtils.DisplayReason reason)
		{
			SuppressEvents();
			string nodeName = null;
			
			bool bExpanded = false;

			bool bLoadMfgComboBox = (ScannerConfigUtils.DisplayReason.Init == reason ||
								reason == ScannerConfigUtils.DisplayReason.FilterChange );
			

			if (ScannerConfigUtils.DisplayReason.Init != reason)
			{
				// save off current selection before we clear the items
				if (treeListScanners.Selection.Count > 0)
				{
					TreeListNode treeListNodeSelected = treeListScanners.FocusedNode;
					nodeName = treeListNodeSelected.GetValue("name") as string;
					bExpanded = treeListNodeSelected.Expanded;
				}
			}
				
			if (bLoadMfgComboBox)
				FilterManufacturers();
			
			// BeginUpdate and EndUpdate group the clear and the appends of both root branches into
			// one repaint.
			treeListScanners.BeginUpdate();

			DisplayScanners();
			DisplayFileImport();
			
			treeListScanners.EndUpdate();

			if (ScannerConfigUtils.DisplayReason.Init == reason)
				ShowInitialSelection();

			// updates mfg combo
			if (bLoadMfgComboBox)
			{
				BuildManufacturerComboList();
				int i = 0;
				// Selects the combo entry whose value matches the current manufacturer, ignoring
				// case. Index 0 is always the "All" entry added by BuildManufacturerComboList.
				foreach (NamedValuePair item in comboBoxEditManufacturer.Properties.Items)
				{
					if (string.Compare(m_CurrentManufacturer, item.Value, true) == 0)
					{
						comboBoxEditManufacturer.SelectedIndex = i;
						break;
					}
					i++;
				}

				// The current manufacturer no longer qualifies under the filters, so the selection
				// falls back to "All", and the change flag is raised for LoadScannerInformation.
				if (comboBoxEditManufacturer.SelectedItem == null)
				{
					m_CurrentManufacturer = cm_strAll;
					comboBoxEditManufacturer.SelectedIndex = 0;
					m_LanguageChange = true;
				}
			}

			// put focus in same place
			TreeListNode treeListNode;
			if (!String.IsNullOrEmpty(nodeName))
			{
				treeListNode = treeListScanners.FindNodeByFieldValue("name", nodeName);
				if ( null != treeListNode )
				{
					treeListScanners.FocusedNode = treeListNode;
					treeListScanners.FocusedNode.Expanded = bExpanded;
				}
			}

			// When one manufacturer is selected, its node and the Scanners root above it are
			// opened. The node also takes focus if nothing is focused or only the root is.
			if (!this.m_CurrentManufacturer.Equals(this.cm_strAll))
			{
				treeListNode = treeListScanners.FindNodeByFieldValue("name", this.m_CurrentManufacturer);
				if ( null != treeListNode )
				{
					treeListNode.Expanded = true;
					treeListNode.ParentNode.Expanded = true;
					if ((treeListScanners.Selection.Count == 0) ||  
						(((string)treeListScanners.FocusedNode.GetValue("name")).Equals(Resources.TreeList_Scanners))) 
						treeListScanners.FocusedNode = treeListNode;
				}
			}
			// if init, make sure branch is open
			if (reason == ScannerConfigUtils.DisplayReason.Init)
			{
                // On startup the focus usually sits on the default scanner or the first node; the
                // Scanners root is opened only when it is the focused node itself.
                DeviceListNodeTag tag = (DeviceListNodeTag)treeListScanners.FocusedNode.Tag;
				if (tag.tagType == DeviceListNodeTag.Scanners)
					treeListScanners.FocusedNode.Expanded = true;
			}

			// The buttons follow the new focus here, because the AfterFocusNode handler is
			// suppressed during the rebuild.
			DoButtons();

			if (ScannerConfigUtils.DisplayReason.Init == reason)
				UpdateDefaults();

			UnSuppressEvents();
		}

		// puts mfgs plus ALL string inthe array list
		private void BuildManufacturerComboList()
		{
			DevExpress.XtraEditors.Controls.ComboBoxItemCollection items = comboBoxEditManufacturer.Properties.Items;
			items.Clear();
			// The "All" item shows localized text but carries the cm_strAll value, which is what
			// filtering and SaveSettings compare and store.
			items.Add(new NamedValuePair(Resources.Manufacturer_All, cm_strAll));
			foreach (ScannerData.Manufacturer manufacturer in m_QualifiedMfgList)
			{
                items.Add(new NamedValuePair(manufacturer.Name, manufacturer.Name));
			}
		}

		// qualify manufacturers with filters
		private void FilterManufacturers()
		{
			// Before InitScannerData has run there is nothing to qualify, and the previous
			// qualified list is left as it is.
			if (null == m_TotalMfgList)
				return;

			m_QualifiedMfgList.Clear();
	
			foreach (ScannerData.Manufacturer sdMfg in m_TotalMfgList)
			{
				if (ManufacturerPassFilter(sdMfg))
					m_QualifiedMfgList.Add(sdMfg);
			}
		}

		// make sure at least one of its scanners pass filter
		private bool ManufacturerPassFilter(ScannerData.Manufacturer sdMfg)
		{
			// Without an OEM name, or with the certified filter off, a manufacturer qualifies if
			// it is the currently selected one or if any of its scanners passes ScannerPassFilter.
			// Keeping the selected manufacturer lets the combo keep its selection even when all
			// its scanners are filtered out.
			if (String.IsNullOrEmpty(m_CurrentOEMName) || 
			    (!String.IsNullOrEmpty(m_CurrentOEMName) && !checkEditVRSCertified.Checked))
			{
				if (sdMfg.Name.Equals(m_CurrentManufacturer))
				{
					return true;
				}
				else
				{
					foreach (ScannerData.ScannerInfo si in sdMfg.ScannerList)
					{
						if (ScannerPassFilter(si))
						{
							return true;
						}
					}
					return false;
				}
			}
			else
			{
				bool pass = false;

				// With an OEM name and the certified filter on, only the single manufacturer
				// mapped from the OEM name qualifies. For example, "PFUPRO", "PFUCGA" and "PFU"
				// all map to "Fujitsu". An OEM name not listed here lets no manufacturer through.
				switch (this.m_CurrentOEMName)
					{
					case "PFUPRO":
					case "PFUCGA":
					case "PFU":
						if (sdMfg.Name.Equals("Fujitsu"))
							{pass = true;}
						break;
					case "HPPRO":
					case "HP":
						if (sdMfg.Name.Equals("HP"))
							{pass = true;}
						break;
					case "Kodak":
						if (sdMfg.Name.Equals("Kodak"))
							{pass = true;}
						break;
					case "Canon":
						if (sdMfg.Name.Equals("Canon"))
							{pass = true;}
						break;
					case "Avision":
						if (sdMfg.Name.Equals("Avision"))
							{pass = true;}
						break;
					default:
						pass = false;
						break;
					}
				
				return pass;
			}
		}

		// determine and return correct image for an individual ScannerInfo object
		private int GetIconInx(ScannerData.ScannerInfo si)
		{
			// Icons come in pairs that differ only by whether the scanner is the current default.
			// Certified with a driver gives 4 or 5, certified without a driver 6 or 7, uncertified
			// with a driver 8 or 9, and uncertified without a driver 3 or 10; the second index of
			// each pair is the default. ToggleIcon switches within these same pairs.
			if (si.VRSCertified)
			{
				if (si.DriverInstalled)
				{
					if (!si.Name.Equals(this.m_CurrentDefaultScanner))
						return 4;
					else
						return 5;
				}

				// driver not installed
				if (!si.Name.Equals(this.m_CurrentDefaultScanner))
					return 6;
				else
					return 7;
			}
			else
			{
				if (si.DriverInstalled)
				{
					if (!si.Name.Equals(this.m_CurrentDefaultScanner))
						return 8;
					else
						return 9;
				}
				else
				{
					if (!si.Name.Equals(this.m_CurrentDefaultScanner))
						return 3;
					else
						return 10;
				}
			}
		}

		// determine whether a scanner will be shown or filtered out
		private bool ScannerPassFilter(ScannerData.ScannerInfo si)
		{
            // The first matching branch decides the result. For example, with both check boxes on,
            // a certified scanner reaches the configured-sources test, and the OEM name list below
            // is never consulted for it.
            bool rval = true;

			// always filter uncertified devices when starting from the installer
			if (this.m_StartupSource == Tools.StartupSource.Installer && si.VRSCertified == false)
			{
				rval = false;
			}
			// if certified checkbox is checked, only show certified
			else if (checkEditVRSCertified.Checked && !si.VRSCertified)
			{
				rval = false;
			}
			else if (checkEditConfiguredSources.Checked)
			{
				// A scanner with no configured sources, as reported by the native library, is
				// hidden while the configured-sources filter is on.
				if (0 == ScannerConfigUtils.ScannerConfig_DeviceHasSources(si.Name))
					rval = false;
			}
			else if (checkEditVRSCertified.Checked && !String.IsNullOrEmpty(this.m_CurrentOEMName)) // the OEM is installed let's only show its scanners
			{
				bool retVal = false;

				if (null == m_scScannerNames)
				{
					// The native call fills the byte buffer and updates iScannerCount through ref.
					// A nonzero result shows a warning, but whatever was returned is still parsed.
					int iScannerCount = 32767;	//maximum
					byte[] cScannerNames = new byte[32767]; // allocate enough to hold all certified scanners
					m_scScannerNames = new StringCollection();

					//Uses the mfg name as it shows in scanners.ini
					int res = ScannerConfigUtils.ScannerConfig_GetVRSScannerList( null, false, this.m_CurrentOEMName, cScannerNames, ref iScannerCount);
					if (res != 0)
						Tools.Utilities.ShowWarning(this, String.Format(Resources.Warning_TooManyOEMScannersToDisplay, this.m_CurrentOEMName), Resources.DialogTitle_ConfigurationError);

					if (iScannerCount > 0)
					{
						StringBuilder sbScannerName = new StringBuilder();
						// Reads the first iScannerCount bytes as zero-separated names, one byte
						// per character. For example, 'A','B',0,'C',0 yields "AB" and "C";
						// repeated zeros produce no empty names.
						for (int idx = 0; idx < iScannerCount; idx++)
						{
							if (0 != cScannerNames[idx])
							{
								sbScannerName.Append((char)cScannerNames[idx]);
							}
							else
							{
								if (sbScannerName.Length > 0)
								{
									m_scScannerNames.Add(sbScannerName.ToString());
									sbScannerName.Length = 0;
								}
							}
						}

						// special case for PFU which uses fcvrsK310

						if (m_CurrentOEMName.Equals("PFU"))
						{
							// For the "PFU" OEM, the names in ScannerConfigUtils.scannersPFU_HVRS
							// are added to the list as well.
							for (int iScnIdx = 0; iScnIdx < ScannerConfigUtils.scannersPFU_HVRS.Length; iScnIdx++)
								m_scScannerNames.Add(ScannerConfigUtils.scannersPFU_HVRS[iScnIdx].ToString());
						}					
					}
				}

				if (m_scScannerNames != null)
				{
					foreach (string strScannerName in m_scScannerNames)
					{
						if (si.Name.Equals(strScannerName))
						{
							retVal = true;
							break;
						}
					}
				}
				rval = retVal;
			}

			return rval;
		}

		/// <summary>
		/// Rebuilds the Scanners branch under a single root: manufacturer nodes, then the scanners
		/// of each that pass the filter. A manufacturer node is added even when none of its
		/// scanners pass. m_SelectedNode is reset here and then set to the default scanner's node
		/// if that node is shown; ShowInitialSelection uses it.
		/// </summary>
		private void DisplayScanners()
		{
			treeListScanners.ClearNodes();
			m_SelectedNode = null;

			TreeListNode scannerNode = treeListScanners.AppendNode(null, null, new DeviceListNodeTag(DeviceListNodeTag.Scanners, null, null));
			scannerNode.SetValue("name", Resources.TreeList_Scanners);
            scannerNode.ImageIndex = 0;
            scannerNode.SelectImageIndex = 1;
			
			// filter on manufacturer
			ArrayList displayedMfgList = new ArrayList();
			// With a specific manufacturer selected, only that entry is shown, and only if it is
			// in the qualified list; otherwise the branch stays empty.
			if (!String.IsNullOrEmpty(this.m_CurrentManufacturer) && !m_CurrentManufacturer.Equals(this.cm_strAll))
			{   // show only selected
				foreach (ScannerData.Manufacturer mfg in m_QualifiedMfgList)
				{
					if (mfg.Name.Equals(this.m_CurrentManufacturer))
					{
						displayedMfgList.Add(mfg);
						break;
					}
				}
			}
			else
			{	// show all
				displayedMfgList.AddRange(this.m_QualifiedMfgList.ToArray());
			}

			foreach (ScannerData.Manufacturer mfg in displayedMfgList)
			{
				TreeListNode mfgNode = treeListScanners.AppendNode(null, scannerNode,
																new DeviceListNodeTag(DeviceListNodeTag.ManufacturerNode, mfg, null));

				mfgNode.SetValue("name", mfg.Name);
				mfgNode.ImageIndex = 0;
				mfgNode.SelectImageIndex = 1;
				

				foreach (ScannerData.ScannerInfo si in mfg.ScannerList)
				{
					if (!ScannerPassFilter(si))
						continue;

					int scannerImageIndex = GetIconInx(si);

                    TreeListNode treeListNode = treeListScanners.AppendNode(null, mfgNode,
                        new DeviceListNodeTag(DeviceListNodeTag.ScannerOrConfiguredSourceNode, mfg, si));

					treeListNode.SetValue("name", si.Name);
					treeListNode.ImageIndex = scannerImageIndex;
					treeListNode.SelectImageIndex = scannerImageIndex;

					// set selected node to current default, if there is one
					if (!String.IsNullOrEmpty(m_CurrentDefaultScanner) && si.Name.Equals(m_CurrentDefaultScanner))
						m_SelectedNode = treeListNode;						
				}
			}
		}

		/// <summary>
		/// Adds the second root, "Other", with one File Import child. Its tag carries the
		/// FileImport object as the scanner, so the button and tooltip code handle it like a
		/// scanner. Icon 11 marks it as the default; otherwise icon 2 is used.
		/// </summary>
		private void DisplayFileImport()
		{
			ScannerData.FileImport fi = new ScannerData.FileImport();
			bool bDefaultScnr = fi.Name.Equals(this.m_CurrentDefaultScanner);

			TreeListNode tlRoot = treeListScanners.AppendNode(null, null, new DeviceListNodeTag(DeviceListNodeTag.Others, null, null));
			tlRoot.SetValue("name", Resources.TreeList_Other);
			tlRoot.ImageIndex = 0;
			tlRoot.SelectImageIndex = 1;

			TreeListNode treeListNode = treeListScanners.AppendNode(null,  tlRoot,
                        new DeviceListNodeTag(DeviceListNodeTag.FileImport, null, fi));

			treeListNode.SetValue("name", "File Import");
			treeListNode.ImageIndex = (bDefaultScnr)? 11 : 2;
			treeListNode.SelectImageIndex = (bDefaultScnr)? 11 : 2;

			if (bDefaultScnr)
				m_SelectedNode = treeListNode;						
		}

		// only occurs at startup.  show or don't show "other" category
		private void ShowOtherNode( bool bShow )
		{
			treeListScanners.BeginUpdate();
			TreeListNode tlNode = treeListScanners.FindNodeByFieldValue("name", Resources.TreeList_Other);
			if (bShow && tlNode == null)
				DisplayFileImport();
			else if (!bShow && tlNode != null)
				treeListScanners.Nodes.Remove( tlNode );
			
			treeListScanners.EndUpdate();
		}

		/// <summary>
		/// Focuses the default scanner's node when it is displayed. When a default is named but
		/// ScannerData does not know it, the user is asked whether to clear it; the prompt defaults
		/// to No. A known default that is only filtered out leaves the selection alone.
		/// </summary>
		private void ShowInitialSelection()
		{
			if ( null != m_SelectedNode )
			{
				treeListScanners.SetFocusedNode( m_SelectedNode );
				return;
			}

			if (m_CurrentDefaultScanner.Equals((string.Empty)))
				return;

			if ( m_ScannerData.ScannerExists( this.m_CurrentDefaultScanner ) ) // default scanner found, nothing to clear
				return;

			// The busy form is the owner while LoadScannerInformation shows it; otherwise this
			// control is.
			DialogResult result = Tools.Utilities.AskQuestion( (m_BusyForm != null && !m_BusyForm.IsDisposed) ? (Control)m_BusyForm : this, string.Format(Resources.Warning_SystemClearDefaultScanner, m_CurrentDefaultScanner),
													Resources.DialogTitle_ConfigurationError, MessageBoxDefaultButton.Button2);
			
			// clear default scanner -- the entry in scanners.ini will be cleared in VRSCapture 
			if (result == DialogResult.Yes && ScannerConfigUtils.ScannerConfig_ResetDefaultScanner() == 0)
			{
				// The stored default is cleared only after the user answers Yes and the native
				// reset returns 0.
				m_CurrentDefaultScanner = string.Empty;
				UpdateDefaults();
			}
		}

		/// <summary>
		/// Depth-first search below treeListNode: each child is checked before its own subtree, and
		/// the first match in that order is returned. Returns null when nothing matches.
		/// </summary>
		private TreeListNode FindRecursive(TreeListNode treeListNode, string nodeName)
		{
			TreeListNode retNode = null;
			TreeListNode node = null;

			foreach ( TreeListNode tnode in treeListNode.Nodes )
			{
				if ( ((string)tnode.GetValue("name")).Equals( nodeName ) )
				{
					node = tnode;
					break;
				}

				retNode = FindRecursive( tnode, nodeName );
				if ( null != retNode )
				{
					node = retNode;
					break;
				}
			}

			return node;
		} // FindRecursive

		/// <summary>
		/// Same depth-first search, starting from the tree's root nodes.
		/// </summary>
		private TreeListNode FindNodeByName(String nodeName)
		{
			TreeListNode retNode = null;
			TreeListNode node = null;

			TreeListNodes nodes = treeListScanners.Nodes;

			foreach ( TreeListNode tnode in nodes )
			{
				if ( ((string)tnode.GetValue("name")).Equals( nodeName ) )
				{
					node = tnode;
					break;
				}

				retNode = FindRecursive( tnode, nodeName );
				if ( null != retNode )
				{
					node = retNode;
					break;
				}
			}

			return node;
		} // FindNodeByName

		// find at top level only
		private TreeListNode FindNodeByName(TreeListNodes treeListNodes, String nodeName)
		{
			TreeListNode node = null;
			foreach ( TreeListNode tnode in treeListNodes )
			{
				if ( ((string)tnode.GetValue("name")).Equals( nodeName ) )
				{
					node = tnode;
					break;
				}
			}
			return node;
		} // FindNodeByName

		/// <summary>
		/// With no selection, all three action buttons are disabled. Set Default and Configure
		/// Sources work on a scanner or the File Import node; Restore Defaults needs a scanner node
		/// for which the native library reports sources, meaning a return value of exactly 1.
		/// </summary>
		private void DoButtons()
		{
			if ( treeListScanners.Selection.Count == 0 ) 
			{
				simpleButtonSetDefault.Enabled = false;
				simpleButtonConfigureSources.Enabled = false;
				simpleButtonRestoreDefaults.Enabled = false;
				return;
			}

			DeviceListNodeTag tag = (DeviceListNodeTag)treeListScanners.FocusedNode.Tag;

			this.simpleButtonSetDefault.Enabled = (tag.tagType == DeviceListNodeTag.ScannerOrConfiguredSourceNode ||
												   tag.tagType == DeviceListNodeTag.FileImport);

            this.simpleButtonConfigureSources.Enabled = (tag.tagType == DeviceListNodeTag.ScannerOrConfiguredSourceNode ||
                                                        tag.tagType == DeviceListNodeTag.FileImport);

			if ( tag.tagType == DeviceListNodeTag.ScannerOrConfiguredSourceNode )
			{
				int bCanRestore = ScannerConfigUtils.ScannerConfig_DeviceHasSources(tag.tagScanner.Name); 
				this.simpleButtonRestoreDefaults.Enabled = ( bCanRestore == 1);
			}
			else
				this.simpleButtonRestoreDefaults.Enabled = false;
		} //DoButtons

		/// <summary>
		/// With no default scanner both labels are cleared; otherwise the source is read again each
		/// time through GetDefaultSource.
		/// </summary>
		private void UpdateDefaults()
		{
			if (String.IsNullOrEmpty(m_CurrentDefaultScanner))
			{
				labelDefaultScanner.Text = String.Empty;
				labelDefaultSource.Text = String.Empty;
				return;
			}

			labelDefaultScanner.Text = CurrentDefaultScanner;
			GetDefaultSource();
			labelDefaultSource.Text = String.IsNullOrEmpty(this.m_CurrentDefaultSource) ? string.Empty : CurrentDefaultSource;
		}

		private void GetDefaultSource()
		{
			// The default source is not looked up in the capture and add-scanner modes, where the
			// source label is left blank.
			if (String.IsNullOrEmpty(m_CurrentDefaultScanner) || 
				this.m_StartupSource == Tools.StartupSource.ConfigFromVrsCapture ||
				m_StartupSource == Tools.StartupSource.AddScanner)
			{
				m_CurrentDefaultSource = string.Empty;
				return;
			}

			StringBuilder		strSource = new StringBuilder(100, 100);
			// On failure or an empty result m_CurrentDefaultSource is cleared.
			int rc = ScannerConfigUtils.ScannerConfig_GetScannerDefaultSource(m_CurrentDefaultScanner, strSource, 99);
			if (rc == 0 && strSource.Length > 0)
				m_CurrentDefaultSource = strSource.ToString(0, strSource.Length);
			else
				m_CurrentDefaultSource = string.Empty;
		}
		
		/// <summary>
		/// Rebuilds the tree after a filter change unless a redraw is already running; it follows
		/// the same suppression pattern as the event handlers.
		/// </summary>
		private void FiltersChanged()
		{
			if (!SuppressEvents())
			{
				DisplayAll(ScannerConfigUtils.DisplayReason.FilterChange);
			}
			UnSuppressEvents();
		}

		private ScannerData.ScannerInfo GetSelectedScannerInfo()
		{
			// Only scanner and File Import nodes yield a ScannerInfo; root and manufacturer nodes
			// give null, which the button handlers treat as "do nothing".
			if (treeListScanners.Selection.Count > 0)
			{				
				TreeListNode node = treeListScanners.FocusedNode;
                DeviceListNodeTag tag = (DeviceListNodeTag)node.Tag;
				if (tag.tagType == DeviceListNodeTag.ScannerOrConfiguredSourceNode || tag.tagType == DeviceListNodeTag.FileImport)
					return tag.tagScanner;
			}
			return null;
		}

		/// <summary>
		/// Reads the default scanner again after a configuration call. A failed read gives an empty
		/// name here, unlike the not-found text used in InitScannerData. When the name changed, the
		/// old and new nodes swap icons and NewDefaultScanner is raised for the host.
		/// </summary>
		private void CheckForNewDefaultDevice()
		{
			string oldDefaultDevice = m_CurrentDefaultScanner;

			StringBuilder scannerName = new StringBuilder(100, 100);
			int rc = ScannerConfigUtils.ScannerConfig_GetDefaultScanner(scannerName, 99);
			m_CurrentDefaultScanner = ((0 == rc)? scannerName.ToString(0, scannerName.Length) : string.Empty);
			
			// toggle icons of old and new devices
			if (!oldDefaultDevice.Equals(m_CurrentDefaultScanner))
			{
				if ( !string.IsNullOrEmpty(oldDefaultDevice) )
					ToggleIcon(oldDefaultDevice);
				if ( !string.IsNullOrEmpty(m_CurrentDefaultScanner) )
					ToggleIcon(m_CurrentDefaultScanner);

				m_NewDefaultScanner = true;
			}

			UpdateDefaults();
		}//CheckForNewDefaultDevice

		/// <summary>
		/// Switches a node between the default and non-default icon of its pair; for example, 4
		/// becomes 5 and 5 becomes 4. The icon is changed only when the node is a scanner or File
		/// Import node whose tagged name equals deviceName.
		/// </summary>
		private void ToggleIcon(string deviceName)
		{
			TreeListNode node = treeListScanners.FindNodeByFieldValue("name", deviceName);

			if ( null == node)
				return;

			DeviceListNodeTag tag = (DeviceListNodeTag)node.Tag;

			if (DeviceListNodeTag.ScannerOrConfiguredSourceNode != tag.tagType && 
				DeviceListNodeTag.FileImport != tag.tagType )
				return;

            if (tag.tagScanner.Name.Equals(deviceName))
			{
				int iconIndex = node.ImageIndex;
				int iNewIconInx = -1;
				switch (iconIndex)
				{
					case 3:
						iNewIconInx = 10;						
						break;

					case 4:
						iNewIconInx = 5;						
						break;
					
					case 5:
						iNewIconInx = 4;						
						break;
					
					case 6:
						iNewIconInx = 7;						
						break;
					
					case 7:
						iNewIconInx = 6;						
						break;
					
					case 8:
						iNewIconInx = 9;						
						break;
					
					case 9:
						iNewIconInx = 8;						
						break;
					
					case 10:
						iNewIconInx = 3;						
						break;

                    case 2:
                        iNewIconInx = 11;
                        break;

                    case 11:
                        iNewIconInx = 2;
                        break;
				}

				node.ImageIndex = iNewIconInx;
				node.SelectImageIndex = iNewIconInx;
			}
		}//ToggleIcon
		#endregion methods

		#region Events

		private void treeListScanners_CustomDrawNodeCell(object sender, CustomDrawNodeCellEventArgs e)
		{
			TreeList tl = sender as TreeList;

			// Draws only the focused node's cell itself. The cell is first filled with the window
			// colour, then only the measured text area (width plus 1) is highlighted, and Handled
			// stops the default drawing. Other nodes are drawn normally.
			if (e.Node == tl.FocusedNode)
			{
				e.Graphics.FillRectangle(SystemBrushes.Window, e.Bounds);

				Rectangle q;
				Rectangle r = e.EditViewInfo.ContentRect;
				q = new Rectangle(r.Left,
								  e.EditViewInfo.ContentRect.Top,
								  System.Convert.ToInt32(e.Graphics.MeasureString(e.CellText, treeListScanners.Font).Width +1),
								  System.Convert.ToInt32(e.Graphics.MeasureString(e.CellText, treeListScanners.Font).Height));

				e.Graphics.FillRectangle(System.Drawing.SystemBrushes.Highlight, q);
				e.Graphics.DrawString(e.CellText, treeListScanners.Font, System.Drawing.SystemBrushes.HighlightText, q);

				e.Handled = true;
			}
		}

		private void toolTipScannerList_GetActiveObjectInfo(object sender, DevExpress.Utils.ToolTipControllerGetActiveObjectInfoEventArgs e)
		{
			if(e.SelectedControl is TreeList)
			{
				TreeList tree = (TreeList)e.SelectedControl;
				TreeListHitInfo hit = tree.CalcHitInfo(e.ControlMousePosition);
				// The tooltip appears only over the cells of scanner and File Import nodes. Its
				// text is the name, the support-type suffix and the driver.
				if (hit.HitInfoType == HitInfoType.Cell)
				{
					object o = new DevExpress.XtraTreeList.ViewInfo.TreeListCellToolTipInfo(hit.Node, hit.Column, null);

                    DeviceListNodeTag tag = (DeviceListNodeTag)hit.Node.Tag;

					if (tag.tagType == DeviceListNodeTag.ScannerOrConfiguredSourceNode ||
						tag.tagType == DeviceListNodeTag.FileImport)
					{
                        switch (tag.tagScanner.VrsSupportType)
						{
							case ScannerData.ScannerInfo.VrsType_ISIS:
							case ScannerData.ScannerInfo.VrsType_VirtualISIS:
							case ScannerData.ScannerInfo.VrsType_VirtualISIS_Serial:
								m_ScannerType = " : ISIS";
								break;
							case ScannerData.ScannerInfo.VrsType_TWAIN:
							case ScannerData.ScannerInfo.VrsType_SDK:
                                m_ScannerType = " : TWAIN";
								break;
							case ScannerData.ScannerInfo.VrsType_KFXSCSI:
								m_ScannerType = " : HVRS KFXSCSI";
								break;
                            case ScannerData.ScannerInfo.VrsType_FileImport:
                                m_ScannerType = " : File Import";
                                break;

						}

                        e.Info = new ToolTipControlInfo(o, tag.tagScanner.Name + m_ScannerType + " " + tag.tagScanner.Driver.ToString());
					}
				}
			}
		}

		private void treeListScanners_DoubleClick(object sender, System.EventArgs e)
		{
			// In the installer layout the Configure Sources button is hidden, so double-clicking
			// does nothing there either.
			if (this.m_StartupSource != Tools.StartupSource.Installer)
				this.simpleButtonConfigureSources_Click(sender,e);
		}

		private void treeListScanners_AfterFocusNode(object sender, NodeEventArgs e)
		{
			// During a DisplayAll rebuild the buttons are refreshed at its end instead of on each
			// focus change.
			if (!SuppressEvents())
			{
				DoButtons();
			}
			UnSuppressEvents();
		}

		private void checkEditVRSCertified_CheckStateChanged(object sender, System.EventArgs e)
		{
			if (!SuppressEvents())
			{
				DisplayAll(ScannerConfigUtils.DisplayReason.FilterChange);
			}
			UnSuppressEvents();
		}

		private void checkEditConfiguredSources_CheckStateChanged(object sender, System.EventArgs e)
		{
			if (!SuppressEvents())
			{
				DisplayAll(ScannerConfigUtils.DisplayReason.FilterChange);
			}
			UnSuppressEvents();
		}

		private void comboBoxEditManufacturer_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (!SuppressEvents())
			{
				NamedValuePair item = (NamedValuePair)comboBoxEditManufacturer.SelectedItem;
				// Redraws only when a real item is selected and it differs from the current
				// manufacturer. MfgChange does not reload the combo, so this does not re-enter.
				if (comboBoxEditManufacturer.SelectedIndex >= 0 && !m_CurrentManufacturer.Equals(item.Value))
				{
					m_CurrentManufacturer = item.Value;
					DisplayAll(ScannerConfigUtils.DisplayReason.MfgChange);
				}
			}
			UnSuppressEvents();
		}

		
		/// <summary>
		/// A missing driver only produces a warning; configuration is still attempted. A nonzero
		/// native code is shown as an error and the method returns. After success, the buttons and
		/// the default name, icons and labels are refreshed.
		/// </summary>
		public void simpleButtonSetDefault_Click(object sender, System.EventArgs e)
		{			
			ScannerData.ScannerInfo si = GetSelectedScannerInfo();
			if (null == si)
				return;

			// do we have the driver? tell user we don't
			if (!si.DriverInstalled)
			{
				string strMessage = string.Format(Resources.Warning_ScannerDriverNotInstalledYet, si.Driver, si.Name);	
				string strCaption = Resources.DialogTitle_ScannerDriverNotFound;
				Utilities.ShowWarning(this, strMessage, strCaption);
			}

			Cursor pCursor = Cursor.Current;
			Cursor.Current = Cursors.WaitCursor;

			const int validateNetworkScanner = 0;
			const int updateCheckBox = 0;

			// HS92832.  
			int rc = m_RunFromCapture ? ScannerConfigUtils.ScannerConfig_ConfigScanner_ForAscent(si.Name,  
											si.Driver, validateNetworkScanner, updateCheckBox, false)
										:
										ScannerConfigUtils.ScannerConfig_ConfigScanner(si.Name, 
											si.Driver, validateNetworkScanner, updateCheckBox, false );
			if (0 != rc)
			{
				string strMessage = string.Format(Resources.Error_ConfigureScanner, rc.ToString());
				GaltarixMessageBox.ShowMessage( strMessage,
						new object[] {Resources.DialogTitle_ConfigurationError,
						MessageBoxButtons.OK,
						MessageBoxIcon.Hand});
				return;
			}

			DoButtons();
			CheckForNewDefaultDevice();
			Cursor.Current = pCursor;
		}//simpleButtonSetDefault_Click

		
		private void simpleButtonConfigureSources_Click(object sender, System.EventArgs e)
		{
			ScannerData.ScannerInfo si = GetSelectedScannerInfo();
			if (null == si)
				return;

			// The source dialog is modal and is disposed right away. Afterwards the labels and
			// buttons are refreshed, because the dialog may have changed the default source or the
			// configured sources.
			ConfigureSources configureSourcesDialog = new ConfigureSources(this, si);

			configureSourcesDialog.ShowDialog(this);
			configureSourcesDialog.Dispose();
			UpdateDefaults();
			DoButtons();
		}//simpleButtonConfigureSources_Click


		private void simpleButtonRestoreDefaults_Click(object sender, System.EventArgs e)
		{
			ScannerData.ScannerInfo si = GetSelectedScannerInfo();
			if (null == si)
				return;

			Cursor pCursor = Cursor.Current;
			Cursor.Current = Cursors.WaitCursor;
	
			// The native call restores the sources for this scanner and driver. On success the
			// default may have changed, so it is read again before the buttons are updated.
			int rc = ScannerConfigUtils.ScannerConfig_RestoreDefaults(si.Name, si.Driver);

			if (0 != rc)
			{
				string strMessage = string.Format(Resources.Error_RestoreDefaults, rc.ToString());
				GaltarixMessageBox.ShowMessage( strMessage, 
					new object[] {Resources.DialogTitle_ConfigurationError, 
					MessageBoxButtons.OK,
					MessageBoxIcon.Hand});
				return;
			}

			CheckForNewDefaultDevice();
			DoButtons();

			Cursor.Current = pCursor;
		}//simpleButtonRestoreDefaults_Click

		#endregion events

		#region Designer generated code
		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Disposes the designer-created components (image list, tooltip controller and image
			// collection) only when called from Dispose(), and not from a finalizer.
			if( disposing )
			{
				if( components != null )
					components.Dispose();
			}
			base.Dispose( disposing );
		}
		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UserControlScannerConfiguration));
			DevExpress.Utils.SuperToolTip superToolTip1 = new DevExpress.Utils.SuperToolTip();
			DevExpress.Utils.ToolTipItem toolTipItem1 = new DevExpress.Utils.ToolTipItem();
			DevExpress.Utils.SuperToolTip superToolTip2 = new DevExpress.Utils.SuperToolTip();
			DevExpress.Utils.ToolTipItem toolTipItem2 = new DevExpress.Utils.ToolTipItem();
			DevExpress.Utils.SuperToolTip superToolTip3 = new DevExpress.Utils.SuperToolTip();
			DevExpress.Utils.ToolTipItem toolTipItem3 = new DevExpress.Utils.ToolTipItem();
			DevExpress.Utils.SuperToolTip superToolTip4 = new DevExpress.Utils.SuperToolTip();
			DevExpress.Utils.ToolTipItem toolTipItem4 = new DevExpress.Utils.ToolTipItem();
			DevExpress.Utils.SuperToolTip superToolTip5 = new DevExpress.Utils.SuperToolTip();
			DevExpress.Utils.ToolTipItem toolTipItem5 = new DevExpress.Utils.ToolTipItem();
			DevExpress.Utils.SuperToolTip superToolTip6 = new DevExpress.Utils.SuperToolTip();
			DevExpress.Utils.ToolTipItem toolTipItem6 = new DevExpress.Utils.ToolTipItem();
			this.treeListScanners = new DevExpress.XtraTreeList.TreeList();
			this.treeListColumnScanners = new DevExpress.XtraTreeList.Columns.TreeListColumn();
			this.imageListScannerIcons = new System.Windows.Forms.ImageList(this.components);
			this.toolTipScannerList = new DevExpress.Utils.ToolTipController(this.components);
			this.groupLimitScannerList = new DevExpress.XtraEditors.GroupControl();
			this.checkEditConfiguredSources = new DevExpress.XtraEditors.CheckEdit();
			this.labelManufacturer = new DevExpress.XtraEditors.LabelControl();
			this.comboBoxEditManufacturer = new DevExpress.XtraEditors.ComboBoxEdit();
			this.checkEditVRSCertified = new DevExpress.XtraEditors.CheckEdit();
			this.simpleButtonSetDefault = new DevExpress.XtraEditors.SimpleButton();
			this.simpleButtonConfigureSources = new DevExpress.XtraEditors.SimpleButton();
			this.simpleButtonRestoreDefaults = new DevExpress.XtraEditors.SimpleButton();
			this.imageCollectionScannerIcons = new DevExpress.Utils.ImageCollection(this.components);
			this.labelCurrentDefaultScanner = new DevExpress.XtraEditors.LabelControl();
			this.labelCurrentDefaultSource = new DevExpress.XtraEditors.LabelControl();
			this.labelDefaultScanner = new DevExpress.XtraEditors.LabelControl();
			this.labelDefaultSource = new DevExpress.XtraEditors.LabelControl();
			this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
			((System.ComponentModel.ISupportInitialize)(this.treeListScanners)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.groupLimitScannerList)).BeginInit();
			this.groupLimitScannerList.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.checkEditConfiguredSources.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.comboBoxEditManufacturer.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.checkEditVRSCertified.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.imageCollectionScannerIcons)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
			this.panelControl1.SuspendLayout();
			this.SuspendLayout();
			// 
			// treeListScanners
			// 
			this.treeListScanners.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
            this.treeListColumnScanners});
			resources.ApplyResources(this.treeListScanners, "treeListScanners");
			this.treeListScanners.Name = "treeListScanners";
			this.treeListScanners.OptionsBehavior.Editable = false;
			this.treeListScanners.OptionsView.ShowColumns = false;
			this.treeListScanners.OptionsView.ShowHorzLines = false;
			this.treeListScanners.OptionsView.ShowIndicator = false;
			this.treeListScanners.OptionsView.ShowVertLines = false;
			this.treeListScanners.SelectImageList = this.imageListScannerIcons;
			this.treeListScanners.ToolTipController = this.toolTipScannerList;
			this.treeListScanners.TreeLineStyle = DevExpress.XtraTreeList.LineStyle.None;
			this.treeListScanners.CustomDrawNodeCell += new DevExpress.XtraTreeList.CustomDrawNodeCellEventHandler(this.treeListScanners_CustomDrawNodeCell);
			this.treeListScanners.AfterFocusNode += new DevExpress.XtraTreeList.NodeEventHandler(this.treeListScanners_AfterFocusNode);
			this.treeListScanners.DoubleClick += new System.EventHandler(this.treeListScanners_DoubleClick);
			// 
			// treeListColumnScanners
			// 
			resources.ApplyResources(this.treeListColumnScanners, "treeListColumnScanners");
			this.treeListColumnScanners.FieldName = "name";
			this.treeListColumnScanners.Name = "treeListColumnScanners";
			// 
			// imageListScannerIcons
			// 
			this.imageListScannerIcons.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListScannerIcons.ImageStream")));
			this.imageListScannerIcons.TransparentColor = System.Drawing.Color.Transparent;
			this.imageListScannerIcons.Images.SetKeyName(0, "");
			this.imageListScannerIcons.Images.SetKeyName(1, "");
			this.imageListScannerIcons.Images.SetKeyName(2, "");
			this.imageListScannerIcons.Images.SetKeyName(3, "");
			this.imageListScannerIcons.Images.SetKeyName(4, "");
			this.imageListScannerIcons.Images.SetKeyName(5, "");
			this.imageListScannerIcons.Images.SetKeyName(6, "");
			this.imageListScannerIcons.Images.SetKeyName(7, "");
			this.imageListScannerIcons.Images.SetKeyName(8, "");
			this.imageListScannerIcons.Images.SetKeyName(9, "");
			this.imageListScannerIcons.Images.SetKeyName(10, "");
			this.imageListScannerIcons.Images.SetKeyName(11, "");
			// 
			// toolTipScannerList
			// 
			this.toolTipScannerList.ToolTipType = DevExpress.Utils.ToolTipType.SuperTip;
			this.toolTipScannerList.GetActiveObjectInfo += new DevExpress.Utils.ToolTipControllerGetActiveObjectInfoEventHandler(this.toolTipScannerList_GetActiveObjectInfo);
			// 
			// groupLimitScannerList
			// 
			this.groupLimitScannerList.Controls.Add(this.checkEditConfiguredSources);
			this.groupLimitScannerList.Controls.Add(this.labelManufacturer);
			this.groupLimitScannerList.Controls.Add(this.comboBoxEditManufacturer);
			this.groupLimitScannerList.Controls.Add(this.checkEditVRSCertified);
			resources.ApplyResources(this.groupLimitScannerList, "groupLimitScannerList");
			this.groupLimitScannerList.Name = "groupLimitScannerList";
			// 
			// checkEditConfiguredSources
			// 
			resources.ApplyResources(this.checkEditConfiguredSources, "checkEditConfiguredSources");
			this.checkEditConfiguredSources.Name = "checkEditConfiguredSources";
			this.checkEditConfiguredSources.Properties.Caption = resources.GetString("checkEditConfiguredSources.Properties.Caption");
			resources.ApplyResources(toolTipItem1, "toolTipItem1");
			superToolTip1.Items.Add(toolTipItem1);
			this.checkEditConfiguredSources.SuperTip = superToolTip1;
			this.checkEditConfiguredSources.ToolTipController = this.toolTipScannerList;
			this.checkEditConfiguredSources.CheckStateChanged += new System.EventHandler(this.checkEditConfiguredSources_CheckStateChanged);
			// 
			// labelManufacturer
			// 
			resources.ApplyResources(this.labelManufacturer, "labelManufacturer");
			this.labelManufacturer.Name = "labelManufacturer";
			// 
			// comboBoxEditManufacturer
			// 
			resources.ApplyResources(this.comboBoxEditManufacturer, "comboBoxEditManufacturer");
			this.comboBoxEditManufacturer.Name = "comboBoxEditManufacturer";
			this.comboBoxEditManufacturer.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("comboBoxEditManufacturer.Properties.Buttons"))))});
			resources.ApplyResources(toolTipItem2, "toolTipItem2");
			superToolTip2.Items.Add(toolTipItem2);
			this.comboBoxEditManufacturer.SuperTip = superToolTip2;
			this.comboBoxEditManufacturer.ToolTipController = this.toolTipScannerList;
			this.comboBoxEditManufacturer.SelectedIndexChanged += new System.EventHandler(this.comboBoxEditManufacturer_SelectedIndexChanged);
			// 
			// checkEditVRSCertified
			// 
			resources.ApplyResources(this.checkEditVRSCertified, "checkEditVRSCertified");
			this.checkEditVRSCertified.Name = "checkEditVRSCertified";
			this.checkEditVRSCertified.Properties.Appearance.Options.UseTextOptions = true;
			this.checkEditVRSCertified.Properties.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
			this.checkEditVRSCertified.Properties.Caption = resources.GetString("checkEditVRSCertified.Properties.Caption");
			resources.ApplyResources(toolTipItem3, "toolTipItem3");
			superToolTip3.Items.Add(toolTipItem3);
			this.checkEditVRSCertified.SuperTip = superToolTip3;
			this.checkEditVRSCertified.ToolTipController = this.toolTipScannerList;
			this.checkEditVRSCertified.CheckStateChanged += new System.EventHandler(this.checkEditVRSCertified_CheckStateChanged);
			// 
			// simpleButtonSetDefault
			// 
			this.simpleButtonSetDefault.Appearance.Options.UseTextOptions = true;
			this.simpleButtonSetDefault.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
			resources.ApplyResources(this.simpleButtonSetDefault, "simpleButtonSetDefault");
			this.simpleButtonSetDefault.Name = "simpleButtonSetDefault";
			resources.ApplyResources(toolTipItem4, "toolTipItem4");
			superToolTip4.Items.Add(toolTipItem4);
			this.simpleButtonSetDefault.SuperTip = superToolTip4;
			this.simpleButtonSetDefault.ToolTipController = this.toolTipScannerList;
			this.simpleButtonSetDefault.Click += new System.EventHandler(this.simpleButtonSetDefault_Click);
			// 
			// simpleButtonConfigureSources
			// 
			this.simpleButtonConfigureSources.Appearance.Options.UseTextOptions = true;
			this.simpleButtonConfigureSources.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
			resources.ApplyResources(this.simpleButtonConfigureSources, "simpleButtonConfigureSources");
			this.simpleButtonConfigureSources.Name = "simpleButtonConfigureSources";
			resources.ApplyResources(toolTipItem5, "toolTipItem5");
			superToolTip5.Items.Add(toolTipItem5);
			this.simpleButtonConfigureSources.SuperTip = superToolTip5;
			this.simpleButtonConfigureSources.ToolTipController = this.toolTipScannerList;
			this.simpleButtonConfigureSources.Click += new System.EventHandler(this.simpleButtonConfigureSources_Click);
			// 
			// simpleButtonRestoreDefaults
			// 
			this.simpleButtonRestoreDefaults.Appearance.Options.UseTextOptions = true;
			this.simpleButtonRestoreDefaults.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
			resources.ApplyResources(this.simpleButtonRestoreDefaults, "simpleButtonRestoreDefaults");
			this.simpleButtonRestoreDefaults.Name = "simpleButtonRestoreDefaults";
			resources.ApplyResources(toolTipItem6, "toolTipItem6");
			superToolTip6.Items.Add(toolTipItem6);
			this.simpleButtonRestoreDefaults.SuperTip = superToolTip6;
			this.simpleButtonRestoreDefaults.ToolTipController = this.toolTipScannerList;
			this.simpleButtonRestoreDefaults.Click += new System.EventHandler(this.simpleButtonRestoreDefaults_Click);
			// 
			// imageCollectionScannerIcons
			// 
			this.imageCollectionScannerIcons.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("imageCollectionScannerIcons.ImageStream")));
			// 
			// labelCurrentDefaultScanner
			// 
			resources.ApplyResources(this.labelCurrentDefaultScanner, "labelCurrentDefaultScanner");
			this.labelCurrentDefaultScanner.Name = "labelCurrentDefaultScanner";
			// 
			// labelCurrentDefaultSource
			// 
			resources.ApplyResources(this.labelCurrentDefaultSource, "labelCurrentDefaultSource");
			this.labelCurrentDefaultSource.Name = "labelCurrentDefaultSource";
			// 
			// labelDefaultScanner
			// 
			resources.ApplyResources(this.labelDefaultScanner, "labelDefaultScanner");
			this.labelDefaultScanner.Name = "labelDefaultScanner";
			// 
			// labelDefaultSource
			// 
			resources.ApplyResources(this.labelDefaultSource, "labelDefaultSource");
			this.labelDefaultSource.Name = "labelDefaultSource";
			// 
			// panelControl1
			// 
			this.panelControl1.Controls.Add(this.labelDefaultScanner);
			this.panelControl1.Controls.Add(this.labelDefaultSource);
			this.panelControl1.Controls.Add(this.labelCurrentDefaultScanner);
			this.panelControl1.Controls.Add(this.labelCurrentDefaultSource);
			resources.ApplyResources(this.panelControl1, "panelControl1");
			this.panelControl1.Name = "panelControl1";
			// 
			// UserControlScannerConfiguration
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.simpleButtonRestoreDefaults);
			this.Controls.Add(this.simpleButtonConfigureSources);
			this.Controls.Add(this.simpleButtonSetDefault);
			this.Controls.Add(this.groupLimitScannerList);
			this.Controls.Add(this.treeListScanners);
			this.Controls.Add(this.panelControl1);
			this.Name = "UserControlScannerConfiguration";
			((System.ComponentModel.ISupportInitialize)(this.treeListScanners)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.groupLimitScannerList)).EndInit();
			this.groupLimitScannerList.ResumeLayout(false);
			this.groupLimitScannerList.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.checkEditConfiguredSources.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.comboBoxEditManufacturer.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.checkEditVRSCertified.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.imageCollectionScannerIcons)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
			this.panelControl1.ResumeLayout(false);
			this.panelControl1.PerformLayout();
			this.ResumeLayout(false);

		}
		#endregion
		#endregion Designer generated code
	}
}
