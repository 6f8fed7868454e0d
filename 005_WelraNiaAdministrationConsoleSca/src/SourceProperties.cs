using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using WelraNia.Administration.Console.ScannerConfiguration.Properties;
using WelraNia.Administration.Console.Tools;
using System.Text;

namespace WelraNia.Administration.Console.ScannerConfiguration
{
	/// <summary>
	///  A dialog that allows you to set properties for a source. A source creates
	///  JPEG and TIFF uploads from a scanner. It contains settings like whether to
	///  use Twain Luminance or some other method to get a black/white image. This
	///  dialog displays those settings as well as some of the more important global
	///  settings. The settings that are related to the Twain interface at which your
	///  scanner is connected are NOT handled here, but are handled on the
	///  ScannerDialog.
	/// </summary>
	public class SourceProperties : DevExpress.XtraEditors.XtraForm
	{
		/// <summary>
		/// The constructor for the SourceProperties dialog. This class
		/// handles editing of source-specific settings as well as
		/// creation of new sources. If sourceName is empty then 
		/// this dialog will display the defaults for a new source
		/// and go into create mode.
		/// </summary>
		/// <param name="cs">Objects containing information about the current sources.</param>
		/// <param name="sourceName">Empty for source creation, else the name for the source to edit.</param>
		public SourceProperties( ConfigureSources cs, string sourceName )
		{
			InitializeComponent();

			m_ConfigureSources = cs;
			// This must be set before DisplaySourceProperties runs, because that method reads the
			// source by this name.
			m_SourceNameGiven = sourceName;

			// Set the Width Alignment Tooltip
			comboBoxWidthAlignment.SelectedIndex = 0;

			// Source creation
			if ( string.IsNullOrEmpty( sourceName ) )
			{
				Text = string.Format( Resources.UI_CreateSourceFor, this.m_ConfigureSources.ScannerInfo.Name );

				AddAllApplicableSourceTypes();
			}
				// Edit properties for existing source
			else
			{
				Text = string.Format( Resources.UI_SourcePropertiesFor, sourceName );
				DisplaySourceProperties();

				textSourceName.Text = sourceName;

				// Don't allow changing of fields that don't make sense
				textSourceName.Properties.ReadOnly = true;
				comboBoxSourceType.Properties.ReadOnly = true;
			}

			// This test matches SupportTypeIsTwain. Hiding the box here is also what stops
			// SaveSourceProperties from writing the Twain flag.
			if ( m_ConfigureSources.ScannerInfo.VrsSupportType != 2 &&
				m_ConfigureSources.ScannerInfo.VrsSupportType != 5 )
			{
				this.checkEditShowTwain.Visible = false;
			}
		}

		/// <summary>
		/// Accessor that returns whether or not a new source was created or not.
		/// </summary>
		public bool NewSourceCreated
		{
			get
			{
				return m_NewSourceCreated;
			}
		}

		/// <summary>
		/// Accessor that returns the current source name set in the dialog.
		/// </summary>
		public string SourceName
		{
			get
			{
				return textSourceName.Text;
			}
		}

		/// <summary>
		/// Accessor that returns the current source type set in the dialog.
		/// </summary>
		public string SourceType
		{
			get
			{
				return comboBoxSourceType.Text;
			}
		}

		private bool SupportTypeIsTwain
		{
			get
			{
				ScannerData.ScannerInfo scannerInfo = m_ConfigureSources.ScannerInfo;
				return scannerInfo.VrsSupportType == 2 ||
					scannerInfo.VrsSupportType == 5;
			}
		}

		/// <summary>
		/// Add all the applicable source types to the source types
		/// combo box based on the support type for the device.
		/// </summary>
		private void AddAllApplicableSourceTypes()
		{
			string name;
			ScannerData.ScannerInfo scannerInfo = m_ConfigureSources.ScannerInfo;
			// Each support type offers its own list, and the first item added becomes the
			// selection. Support type 6 offers a single entry. Any support type not listed here
			// adds nothing, which leaves the combo empty.
			switch ( scannerInfo.VrsSupportType )
			{
			case 1:
				name = m_ConfigureSources.SourceTypeInt2String( 11 );
				comboBoxSourceType.Properties.Items.Add( name );
				comboBoxSourceType.Text = name;

				name = m_ConfigureSources.SourceTypeInt2String( 12 );
				comboBoxSourceType.Properties.Items.Add( name );
				name = m_ConfigureSources.SourceTypeInt2String( 13 );
				comboBoxSourceType.Properties.Items.Add( name );
				name = m_ConfigureSources.SourceTypeInt2String( 14 );
				comboBoxSourceType.Properties.Items.Add( name );

				return;

			case 2:
				name = m_ConfigureSources.SourceTypeInt2String( 21 );
				comboBoxSourceType.Properties.Items.Add( name );
				comboBoxSourceType.Text = name;

				name = m_ConfigureSources.SourceTypeInt2String( 22 );
				comboBoxSourceType.Properties.Items.Add( name );
				name = m_ConfigureSources.SourceTypeInt2String( 23 );
				comboBoxSourceType.Properties.Items.Add( name );
				name = m_ConfigureSources.SourceTypeInt2String( 24 );
				comboBoxSourceType.Properties.Items.Add( name );

				return;

			case 3:
				name = m_ConfigureSources.SourceTypeInt2String( 31 );
				comboBoxSourceType.Properties.Items.Add( name );
				comboBoxSourceType.Text = name;

				name = m_ConfigureSources.SourceTypeInt2String( 32 );
				comboBoxSourceType.Properties.Items.Add( name );

				return;

			case 4:
				name = m_ConfigureSources.SourceTypeInt2String( 12 );
				comboBoxSourceType.Properties.Items.Add( name );
				comboBoxSourceType.Text = name;

				name = m_ConfigureSources.SourceTypeInt2String( 14 );
				comboBoxSourceType.Properties.Items.Add( name );

				return;

			case 5:
				name = m_ConfigureSources.SourceTypeInt2String( 21 );
				comboBoxSourceType.Properties.Items.Add( name );
				comboBoxSourceType.Text = name;

				name = m_ConfigureSources.SourceTypeInt2String( 22 );
				comboBoxSourceType.Properties.Items.Add( name );

				return;

			case 6:
				name = m_ConfigureSources.SourceTypeInt2String( 13 );
				comboBoxSourceType.Properties.Items.Add( name );

				comboBoxSourceType.Text = name;
				
				return;

			case 7:
				name = m_ConfigureSources.SourceTypeInt2String( 71 );
				comboBoxSourceType.Properties.Items.Add( name );

				comboBoxSourceType.Text = name;

				name = m_ConfigureSources.SourceTypeInt2String( 72 );
				comboBoxSourceType.Properties.Items.Add( name );

				return;
			}
		}

		/// <summary>
		/// Display the settings for an existing (already created) source
		/// </summary>
		private void DisplaySourceProperties ()
		{
			ScannerData.ScannerInfo scannerInfo = m_ConfigureSources.ScannerInfo;

			// Get the attributes for the source and display them
			int nSourceType;
			int nWidthAlignment;
			int nWidthAlignmentType;
			int nCompressionQuality;
			int nTIFF_JPEG_Styles;

			int nRetValue = ScannerConfigUtils.ScannerConfig_GetSourceProperties( scannerInfo.Name, m_SourceNameGiven,
				out nSourceType, out nWidthAlignment, out nWidthAlignmentType, out nCompressionQuality, out nTIFF_JPEG_Styles );

			// The controls below are filled even when this call fails, using whatever values the
			// out parameters hold.
			if ( nRetValue != 0 )
			{
				// This is a problem because the user could change something and not realize that the
				// changes were not saved.
                string ErrorString = String.Format(Resources.Error_RetrieveSourceProperties, nRetValue.ToString());
				GaltarixMessageBox.ShowMessage( ErrorString, Resources.DialogTitle_ConfigurationError, MessageBoxButtons.OK, MessageBoxIcon.Error );
			}

			string sType = m_ConfigureSources.SourceTypeInt2String( nSourceType );
			comboBoxSourceType.Properties.Items.Add( sType );
			comboBoxSourceType.Text = sType;
			checkEditWidthAlignment.Checked = (nWidthAlignment == 1) ? true : false;
			// The stored width alignment type is 1-based and the combo index is 0-based, so a
			// stored 2 selects index 1, which the tooltip describes as padding to 16.
			// SaveSourceProperties and DoSourceCreation add the 1 back before storing.
			comboBoxWidthAlignment.SelectedIndex = nWidthAlignmentType - 1;
			SetTiffJpegStyleToUI ( nTIFF_JPEG_Styles );
			spinEditCompressionQuality.Value = (decimal) nCompressionQuality;

			// the TWAIN enable flag is a driver property (not a source one)
			if( SupportTypeIsTwain )
			{
				// We don't care about the return value. We'll assume the driver reg key
				// is not there because this scanner came after the upgrade.
				int nTwainSource;
				// The checkbox changes only when the read succeeds. Otherwise it keeps its
				// designer state.
				if( 0 == ScannerConfigUtils.ScannerConfig_GetSourceProperty_TwainSourceEnable( scannerInfo.Driver, out nTwainSource ) )
				{
					checkEditShowTwain.Checked = (nTwainSource == 1) ? true : false;
				}
			}
		}

		/// <summary>
		/// Sets the UI according to the style that was set in the .ini file.
		/// 
		/// If Mixed or BlockMixed is set, then it also puts the image into 
		/// 3 separate blocks of rows. If no style was specified (it was 
		/// possible for us to leave out this .ini file key). Then it sets
		/// the default to Mixed, since this was the only behavior before.
		/// </summary>
		private void SetTiffJpegStyleToUI ( int nTIFF_JPEG_Style )
		{
			// The stored style and the radio index are not in the same order: stored 1 maps to
			// index 0, stored 0 to index 1, and stored 2 to index 2. Any unknown stored value also
			// falls to index 0, so it is saved back as 1.
			switch( nTIFF_JPEG_Style )
			{
				case 2:
					radioGroupTIFFJPEGStyle.SelectedIndex = 2;
					break;
				case 0:
					radioGroupTIFFJPEGStyle.SelectedIndex = 1;
					break;
				case 1:
				default:
					radioGroupTIFFJPEGStyle.SelectedIndex = 0;
					break;
			}
		}

        /// <summary>
        /// This is the inverse of SetTiffJpegStyleToUI. Both switches must be changed together, or
        /// a style will not survive a load and save.
        /// </summary>
        private int GetTiffJpegStyleFromUI()
        {
            int nRetValue;
            switch( radioGroupTIFFJPEGStyle.SelectedIndex )
			{
                case 2:
					nRetValue = 2;
					break;
				case 1:
					nRetValue = 0;
					break;
				case 0:
				default:
                    nRetValue = 1;
					break;
			}
            return nRetValue;
        }

		/// <summary>
		/// Check the source name for validity. Valid means:
		///  Not empty
		///  VRS QC Later
		///  Does not contain invalid chars
		///  Is not already registered for any scanner
		/// </summary>
		/// <returns></returns>
		private bool ValidSourceName()
		{
			// The name is trimmed before every check, so a name made only of spaces counts as
			// blank.
			string name = textSourceName.Text.Trim();
			if( string.IsNullOrEmpty( name ) )
			{
				GaltarixMessageBox.ShowMessage( Resources.Error_BlankSourceName,
					Resources.DialogTitle_InvalidSourceName, MessageBoxButtons.OK, MessageBoxIcon.Error );
				return false;
			}

			// This is an exact, case-sensitive match after trimming, so other spellings or letter
			// cases of the reserved name pass this check.
			if( name.Equals( "VRS QC Later" ) )
			{
				string errorString = String.Format( Resources.Error_CannotUseSourceName, "VRS QC Later" );
				GaltarixMessageBox.ShowMessage( errorString,
					Resources.DialogTitle_InvalidSourceName, MessageBoxButtons.OK, MessageBoxIcon.Error );
				return false;
			}

			// These characters are refused in a source name. The same array must be updated if the
			// stored format changes what it accepts.
			if( name.IndexOfAny( new char[] { '[', ']', '|', '=', ';' } ) != -1 )
			{
				GaltarixMessageBox.ShowMessage( Resources.Error_InvalidCharsInSourceName,
					Resources.DialogTitle_InvalidSourceName, MessageBoxButtons.OK, MessageBoxIcon.Error );
				return false;
			}

			// The capacity and the maximum are both 100, and the same 100 is passed as the buffer
			// size. All three must stay equal so the call cannot write past what the builder can
			// hold.
			var deviceName = new StringBuilder( 100, 100 );
			// See if there are any other sources with this name.
			int nRetValue = ScannerConfigUtils.ScannerConfig_SourceExists( name, deviceName, 100 );
			// Only a result of 1 counts as a duplicate. Any other value lets the name through.
			if( nRetValue == 1 )
			{
				// When the call names no device, the generic duplicate message is shown instead.
				var errorString = ( deviceName.Length > 0 ) ? 
					string.Format( Resources.Error_SourceExistsDevice, deviceName.ToString( 0, deviceName.Length ) ) : 
					Resources.Error_SourceExists;
				GaltarixMessageBox.ShowMessage( errorString,
					Resources.DialogTitle_DuplicateSourceName, MessageBoxButtons.OK, MessageBoxIcon.Error );
				return false;
			}

			// Use the trimmed version, trimmed spaces at the end may have been valid to get
			// rid of an existing name but should not be invalid for the actual source name. We
			// probably would never see this unless small validation code in this method changed.
			textSourceName.Text = name;

			return true;
		}

		/// <summary>
		/// This method handles creation of the source when we're in create mode.
		/// Settings not available to the user at this point will be initialized 
		/// to their default values.
		/// </summary>
		private void DoSourceCreation()
		{
			var scannerInfo = m_ConfigureSources.ScannerInfo;

			// create the source
			var sourceType = m_ConfigureSources.SourceTypeString2Int( this.comboBoxSourceType.Text );
			// The certified flag is passed as 1 or 0.
			int nRetValue = ScannerConfigUtils.ScannerConfig_CreateSource( scannerInfo.Name, this.textSourceName.Text, scannerInfo.Driver,
				sourceType, ( scannerInfo.VRSCertified == true ) ? 1 : 0 );

			// catch defaults
			bool defaultValues =	this.checkEditWidthAlignment.Checked == false			&&
									this.comboBoxWidthAlignment.SelectedIndex == 0			&&
									this.GetTiffJpegStyleFromUI() == 1	&&  
									this.spinEditCompressionQuality.Value == 82;

			// Properties are written only after the create call returned 0, because they are
			// addressed by scanner and source name.
			if( 0 == nRetValue && !defaultValues )
			{
				var widthAlignment = this.checkEditWidthAlignment.Checked ? 1 : 0;
				var widthAlignmentType = this.comboBoxWidthAlignment.SelectedIndex + 1;
				// The spin edit accepts only integers up to 100, so this cast drops no fraction.
				var quality = (int) this.spinEditCompressionQuality.Value;
                var nTIFFJpegStyle = GetTiffJpegStyleFromUI();

				// store the non-default settings
				var nSetRetValue = ScannerConfigUtils.ScannerConfig_SetSourceProperties( scannerInfo.Name, this.textSourceName.Text, widthAlignment, widthAlignmentType, quality, nTIFFJpegStyle );
				if( 0 != nSetRetValue )
				{
					// user has to know they won't get their new settings
					string SetErrorString = String.Format( Resources.Error_SaveSourceProperties, nSetRetValue.ToString() );
					GaltarixMessageBox.ShowMessage( SetErrorString, Resources.DialogTitle_ConfigurationError, MessageBoxButtons.OK, MessageBoxIcon.Error );
				}
			}

            if (0 == nRetValue)
            {
				// The Twain source enable flag is a driver setting (not a source one).
				if( SupportTypeIsTwain == true && this.checkEditShowTwain.Checked == true )
				{
					ScannerConfigUtils.ScannerConfig_SetSourceProperty_TwainSourceEnable( scannerInfo.Driver, 
						( this.checkEditShowTwain.Checked == true ) ? 1 : 0 );
				}
              
                DialogResult = DialogResult.OK;
                // This is set only after a successful create, so callers can tell whether a source
                // was added.
                m_NewSourceCreated = true;
				
				// we're done here
				this.Close();  
			}
			else
			{
                string ErrorString = String.Format(Resources.Error_CreateSource, nRetValue.ToString());
                GaltarixMessageBox.ShowMessage(ErrorString, Resources.DialogTitle_ConfigurationError, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		/// <summary>
		/// Save the properties of an existing (or just created) source
		/// </summary>
		private void SaveSourceProperties()
		{
			var scannerInfo = m_ConfigureSources.ScannerInfo;

			var width_type = this.comboBoxWidthAlignment.SelectedIndex + 1;
            var nTIFFJpegStyle = GetTiffJpegStyleFromUI();
			int width = this.checkEditWidthAlignment.Checked ? 1 : 0;
			int quality = (int) this.spinEditCompressionQuality.Value;
			var nRetValue = ScannerConfigUtils.ScannerConfig_SetSourceProperties( scannerInfo.Name, this.textSourceName.Text, width, width_type, quality, nTIFFJpegStyle );
            // The Twain flag is written only when the checkbox is visible, which is only for
            // support types 2 and 5. For other scanners the result counts as 0, so it never raises
            // the error below.
            var nTwainRetValue = ( checkEditShowTwain.Visible == true) ? ScannerConfigUtils.ScannerConfig_SetSourceProperty_TwainSourceEnable( scannerInfo.Driver,
                ( this.checkEditShowTwain.Checked == true )  ? 1 : 0 ) : 0;

			// When both calls fail, the message shows the properties error code rather than the
			// Twain one.
			if (0 != nRetValue || 0 != nTwainRetValue )
			{
				// user has to know they won't get their new settings
				string ErrorString = String.Format(Resources.Error_SaveSourceProperties,
					( nRetValue != 0 ) ? nRetValue.ToString() : nTwainRetValue.ToString());
                GaltarixMessageBox.ShowMessage(ErrorString, Resources.DialogTitle_ConfigurationError, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}

			// The dialog still closes with OK after a save failure. The message above is the only
			// sign that the settings were not stored.
			DialogResult = DialogResult.OK;
			this.Close();
		}

		private void simpleButtonOk_Click( object sender, System.EventArgs e )
		{
		    // The name is validated only in create mode. In edit mode the name box is read-only
		    // and the name is taken as given.
		    if (string.IsNullOrEmpty(m_SourceNameGiven))
		    {
                if (!ValidSourceName())
                {
                    return;
                }
                DoSourceCreation();
		    }
		    else
		    {
			    SaveSourceProperties();
		    }
		}

		private void simpleButtonCancel_Click( object sender, System.EventArgs e )
		{
			this.Close();
		}

		private void checkEditWidthAlignment_CheckedChanged(object sender, System.EventArgs e)
		{
			// The alignment choice can be edited only while padding is turned on.
			comboBoxWidthAlignment.Properties.ReadOnly = !checkEditWidthAlignment.Checked;
		}

		private void simpleButtonHelp_Click( object sender, System.EventArgs e )
		{
			if( m_ConfigureSources != null )
			{
				m_ConfigureSources.ScannerConfiguration.ShowScannerConfigurationHelp( "SourceProperties" );
			}
			else
			{
				GaltarixMessageBox.ShowMessage( Resources.DialogTitle_Error,
					Resources.Error_NoHelp, MessageBoxButtons.OK, MessageBoxIcon.Error );
			}
		}

		private void SourceProperties_HelpRequested(object sender, System.Windows.Forms.HelpEventArgs hlpevent)
		{
			// Setting Handled stops the same F1 request from raising help a second time.
			simpleButtonHelp_Click( sender, hlpevent );

			// this is a bit confusing, but handled = false will result in another event; when this is a
			// f1 key or other outside event; if it was thissimplebuttonHelp then handled = true will
			// start the help and prevent it from coming back (undisplay & redisplay)
			hlpevent.Handled = true;
		}

		private void comboBoxWidthAlignment_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (this.comboBoxWidthAlignment.SelectedIndex > -1)
			{
				// Create the tool tip.
				DevExpress.Utils.SuperToolTip superToolTip = new DevExpress.Utils.SuperToolTip();

				DevExpress.Utils.ToolTipItem toolTipItem;
				toolTipItem = new DevExpress.Utils.ToolTipItem();

				// Index 0 means 8 and any other index means 16. This must stay in step with the
				// two combo items.
				string widthAlignmentVal = this.comboBoxWidthAlignment.SelectedIndex == 0 ? "8" : "16";
				toolTipItem.Text = string.Format( Resources.SuperTip_PadWidth, widthAlignmentVal);

				superToolTip.Items.Add(toolTipItem);

				// Set the combobox tooltip.
				this.comboBoxWidthAlignment.SuperTip = superToolTip;
			}
		}

		#region Class cleanup
		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SourceProperties));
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
			DevExpress.Utils.SuperToolTip superToolTip7 = new DevExpress.Utils.SuperToolTip();
			DevExpress.Utils.ToolTipItem toolTipItem7 = new DevExpress.Utils.ToolTipItem();
			DevExpress.Utils.SuperToolTip superToolTip8 = new DevExpress.Utils.SuperToolTip();
			DevExpress.Utils.ToolTipItem toolTipItem8 = new DevExpress.Utils.ToolTipItem();
			DevExpress.Utils.SuperToolTip superToolTip9 = new DevExpress.Utils.SuperToolTip();
			DevExpress.Utils.ToolTipItem toolTipItem9 = new DevExpress.Utils.ToolTipItem();
            this.toolTipSourceProperties = new DevExpress.Utils.ToolTipController(this.components);
            this.labelSourceName = new DevExpress.XtraEditors.LabelControl();
            this.labelSourceType = new DevExpress.XtraEditors.LabelControl();
            this.textSourceName = new DevExpress.XtraEditors.TextEdit();
            this.comboBoxSourceType = new DevExpress.XtraEditors.ComboBoxEdit();
            this.checkEditShowTwain = new DevExpress.XtraEditors.CheckEdit();
            this.simpleButtonOk = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButtonCancel = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButtonHelp = new DevExpress.XtraEditors.SimpleButton();
            this.groupControlFormatting = new DevExpress.XtraEditors.GroupControl();
            this.radioGroupTIFFJPEGStyle = new DevExpress.XtraEditors.RadioGroup();
            this.spinEditCompressionQuality = new DevExpress.XtraEditors.SpinEdit();
            this.labelTIFFJPEGStyle = new DevExpress.XtraEditors.LabelControl();
            this.labelCompressionQuality = new DevExpress.XtraEditors.LabelControl();
            this.comboBoxWidthAlignment = new DevExpress.XtraEditors.ComboBoxEdit();
            this.checkEditWidthAlignment = new DevExpress.XtraEditors.CheckEdit();
            ((System.ComponentModel.ISupportInitialize)(this.textSourceName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxSourceType.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditShowTwain.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControlFormatting)).BeginInit();
            this.groupControlFormatting.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.radioGroupTIFFJPEGStyle.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinEditCompressionQuality.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxWidthAlignment.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditWidthAlignment.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // toolTipSourceProperties
            // 
            this.toolTipSourceProperties.ToolTipType = DevExpress.Utils.ToolTipType.SuperTip;
            // 
            // labelSourceName
            // 
            resources.ApplyResources(this.labelSourceName, "labelSourceName");
            this.labelSourceName.Name = "labelSourceName";
            // 
            // labelSourceType
            // 
            resources.ApplyResources(this.labelSourceType, "labelSourceType");
            this.labelSourceType.Name = "labelSourceType";
            // 
            // textSourceName
            // 
            resources.ApplyResources(this.textSourceName, "textSourceName");
            this.textSourceName.Name = "textSourceName";
            this.textSourceName.Properties.MaxLength = 78;
            resources.ApplyResources(toolTipItem1, "toolTipItem1");
            superToolTip1.Items.Add(toolTipItem1);
            this.textSourceName.SuperTip = superToolTip1;
            this.textSourceName.ToolTipController = this.toolTipSourceProperties;
            // 
            // comboBoxSourceType
            // 
            resources.ApplyResources(this.comboBoxSourceType, "comboBoxSourceType");
            this.comboBoxSourceType.Name = "comboBoxSourceType";
            this.comboBoxSourceType.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("comboBoxSourceType.Properties.Buttons"))))});
            this.comboBoxSourceType.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            resources.ApplyResources(toolTipItem2, "toolTipItem2");
            superToolTip2.Items.Add(toolTipItem2);
            this.comboBoxSourceType.SuperTip = superToolTip2;
            this.comboBoxSourceType.ToolTipController = this.toolTipSourceProperties;
            // 
            // checkEditShowTwain
            // 
            resources.ApplyResources(this.checkEditShowTwain, "checkEditShowTwain");
            this.checkEditShowTwain.Name = "checkEditShowTwain";
            this.checkEditShowTwain.Properties.Caption = resources.GetString("checkEditShowTwain.Properties.Caption");
            resources.ApplyResources(toolTipItem3, "toolTipItem3");
            superToolTip3.Items.Add(toolTipItem3);
            this.checkEditShowTwain.SuperTip = superToolTip3;
            this.checkEditShowTwain.ToolTipController = this.toolTipSourceProperties;
            // 
            // simpleButtonOk
            // 
            resources.ApplyResources(this.simpleButtonOk, "simpleButtonOk");
            this.simpleButtonOk.Name = "simpleButtonOk";
            resources.ApplyResources(toolTipItem4, "toolTipItem4");
            superToolTip4.Items.Add(toolTipItem4);
            this.simpleButtonOk.SuperTip = superToolTip4;
            this.simpleButtonOk.Click += new System.EventHandler(this.simpleButtonOk_Click);
            // 
            // simpleButtonCancel
            // 
            this.simpleButtonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.simpleButtonCancel, "simpleButtonCancel");
            this.simpleButtonCancel.Name = "simpleButtonCancel";
            resources.ApplyResources(toolTipItem5, "toolTipItem5");
            superToolTip5.Items.Add(toolTipItem5);
            this.simpleButtonCancel.SuperTip = superToolTip5;
            this.simpleButtonCancel.Click += new System.EventHandler(this.simpleButtonCancel_Click);
            // 
            // simpleButtonHelp
            // 
            resources.ApplyResources(this.simpleButtonHelp, "simpleButtonHelp");
            this.simpleButtonHelp.Name = "simpleButtonHelp";
            resources.ApplyResources(toolTipItem6, "toolTipItem6");
            superToolTip6.Items.Add(toolTipItem6);
            this.simpleButtonHelp.SuperTip = superToolTip6;
            this.simpleButtonHelp.Click += new System.EventHandler(this.simpleButtonHelp_Click);
            // 
            // groupControlFormatting
            // 
            this.groupControlFormatting.Controls.Add(this.radioGroupTIFFJPEGStyle);
            this.groupControlFormatting.Controls.Add(this.spinEditCompressionQuality);
            this.groupControlFormatting.Controls.Add(this.labelTIFFJPEGStyle);
            this.groupControlFormatting.Controls.Add(this.labelCompressionQuality);
            this.groupControlFormatting.Controls.Add(this.comboBoxWidthAlignment);
            this.groupControlFormatting.Controls.Add(this.checkEditWidthAlignment);
            resources.ApplyResources(this.groupControlFormatting, "groupControlFormatting");
            this.groupControlFormatting.Name = "groupControlFormatting";
            // 
            // radioGroupTIFFJPEGStyle
            // 
            resources.ApplyResources(this.radioGroupTIFFJPEGStyle, "radioGroupTIFFJPEGStyle");
            this.radioGroupTIFFJPEGStyle.Name = "radioGroupTIFFJPEGStyle";
            this.radioGroupTIFFJPEGStyle.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.radioGroupTIFFJPEGStyle.Properties.Appearance.Options.UseBackColor = true;
            this.radioGroupTIFFJPEGStyle.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.radioGroupTIFFJPEGStyle.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem(null, resources.GetString("radioGroupTIFFJPEGStyle.Properties.Items")),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(null, resources.GetString("radioGroupTIFFJPEGStyle.Properties.Items1")),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(null, resources.GetString("radioGroupTIFFJPEGStyle.Properties.Items2"))});
            resources.ApplyResources(toolTipItem7, "toolTipItem7");
            superToolTip7.Items.Add(toolTipItem7);
            this.radioGroupTIFFJPEGStyle.SuperTip = superToolTip7;
            this.radioGroupTIFFJPEGStyle.ToolTipController = this.toolTipSourceProperties;
            // 
            // spinEditCompressionQuality
            // 
            resources.ApplyResources(this.spinEditCompressionQuality, "spinEditCompressionQuality");
            this.spinEditCompressionQuality.Name = "spinEditCompressionQuality";
            this.spinEditCompressionQuality.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.spinEditCompressionQuality.Properties.IsFloatValue = false;
            this.spinEditCompressionQuality.Properties.Mask.EditMask = resources.GetString("spinEditCompressionQuality.Properties.Mask.EditMask");
            this.spinEditCompressionQuality.Properties.MaxLength = 3;
            this.spinEditCompressionQuality.Properties.MaxValue = new decimal(new int[] {
            100,
            0,
            0,
            0});
            resources.ApplyResources(toolTipItem8, "toolTipItem8");
            superToolTip8.Items.Add(toolTipItem8);
            this.spinEditCompressionQuality.SuperTip = superToolTip8;
            this.spinEditCompressionQuality.ToolTipController = this.toolTipSourceProperties;
            // 
            // labelTIFFJPEGStyle
            // 
            resources.ApplyResources(this.labelTIFFJPEGStyle, "labelTIFFJPEGStyle");
            this.labelTIFFJPEGStyle.Name = "labelTIFFJPEGStyle";
            // 
            // labelCompressionQuality
            // 
            resources.ApplyResources(this.labelCompressionQuality, "labelCompressionQuality");
            this.labelCompressionQuality.Name = "labelCompressionQuality";
            // 
            // comboBoxWidthAlignment
            // 
            resources.ApplyResources(this.comboBoxWidthAlignment, "comboBoxWidthAlignment");
            this.comboBoxWidthAlignment.Name = "comboBoxWidthAlignment";
            this.comboBoxWidthAlignment.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("comboBoxWidthAlignment.Properties.Buttons"))))});
            this.comboBoxWidthAlignment.Properties.Items.AddRange(new object[] {
            resources.GetString("comboBoxWidthAlignment.Properties.Items"),
            resources.GetString("comboBoxWidthAlignment.Properties.Items1")});
            this.comboBoxWidthAlignment.Properties.ReadOnly = true;
            this.comboBoxWidthAlignment.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.comboBoxWidthAlignment.ToolTipController = this.toolTipSourceProperties;
            this.comboBoxWidthAlignment.SelectedIndexChanged += new System.EventHandler(this.comboBoxWidthAlignment_SelectedIndexChanged);
            // 
            // checkEditWidthAlignment
            // 
            resources.ApplyResources(this.checkEditWidthAlignment, "checkEditWidthAlignment");
            this.checkEditWidthAlignment.Name = "checkEditWidthAlignment";
            this.checkEditWidthAlignment.Properties.Caption = resources.GetString("checkEditWidthAlignment.Properties.Caption");
            resources.ApplyResources(toolTipItem9, "toolTipItem9");
            superToolTip9.Items.Add(toolTipItem9);
            this.checkEditWidthAlignment.SuperTip = superToolTip9;
            this.checkEditWidthAlignment.ToolTipController = this.toolTipSourceProperties;
            this.checkEditWidthAlignment.CheckedChanged += new System.EventHandler(this.checkEditWidthAlignment_CheckedChanged);
            // 
            // SourceProperties
            // 
            this.AcceptButton = this.simpleButtonOk;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.simpleButtonCancel;
            this.Controls.Add(this.groupControlFormatting);
            this.Controls.Add(this.simpleButtonHelp);
            this.Controls.Add(this.simpleButtonCancel);
            this.Controls.Add(this.simpleButtonOk);
            this.Controls.Add(this.checkEditShowTwain);
            this.Controls.Add(this.comboBoxSourceType);
            this.Controls.Add(this.textSourceName);
            this.Controls.Add(this.labelSourceType);
            this.Controls.Add(this.labelSourceName);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SourceProperties";
            this.ShowInTaskbar = false;
            this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.SourceProperties_HelpRequested);
            ((System.ComponentModel.ISupportInitialize)(this.textSourceName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxSourceType.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditShowTwain.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControlFormatting)).EndInit();
            this.groupControlFormatting.ResumeLayout(false);
            this.groupControlFormatting.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.radioGroupTIFFJPEGStyle.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinEditCompressionQuality.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxWidthAlignment.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditWidthAlignment.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

		}
		#endregion

		private DevExpress.Utils.ToolTipController toolTipSourceProperties;

		// Property members
		private ConfigureSources	m_ConfigureSources;
        private bool m_NewSourceCreated = false;

		// The source name passed to the dialog constructor.
		// Empty for source creation, otherwise the name for the source to edit.
		private string m_SourceNameGiven = String.Empty;

		#region Class UI Members
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		private DevExpress.XtraEditors.LabelControl labelSourceName;
		private DevExpress.XtraEditors.LabelControl labelSourceType;
		private DevExpress.XtraEditors.TextEdit textSourceName;
		private DevExpress.XtraEditors.ComboBoxEdit comboBoxSourceType;
		private DevExpress.XtraEditors.CheckEdit checkEditShowTwain;
		private DevExpress.XtraEditors.SimpleButton simpleButtonOk;
		private DevExpress.XtraEditors.SimpleButton simpleButtonCancel;
		private DevExpress.XtraEditors.SimpleButton simpleButtonHelp;
		private DevExpress.XtraEditors.GroupControl groupControlFormatting;
		private DevExpress.XtraEditors.CheckEdit checkEditWidthAlignment;
		private DevExpress.XtraEditors.ComboBoxEdit comboBoxWidthAlignment;
		private DevExpress.XtraEditors.LabelControl labelTIFFJPEGStyle;
		private DevExpress.XtraEditors.LabelControl labelCompressionQuality;
		private DevExpress.XtraEditors.SpinEdit spinEditCompressionQuality;
		private DevExpress.XtraEditors.RadioGroup radioGroupTIFFJPEGStyle;
		#endregion

	}
}
