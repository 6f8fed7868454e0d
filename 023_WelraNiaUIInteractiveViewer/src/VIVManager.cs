namespace WelraNia.UI.InteractiveViewer
{
	using System;
	using System.Collections.Generic;
	using Galtarix.Eclipse.Toolkit;
	using Galtarix.Eclipse.Toolkit.Controllers;
	using Galtarix.Eclipse.Toolkit.Pages;

	using WelraNia.Common;
	using WelraNia.Common.UI.UndoRedo;

	using WelraNia.UI.InteractiveViewer.Controls.Docking;
	using WelraNia.UI.InteractiveViewer.Controls.VRSControlGroup;
	using WelraNia.UI.InteractiveViewer.Forms;
	using WelraNia.UI.InteractiveViewer.Modes;
	using WelraNia.UI.InteractiveViewer.Utils;

	using System.Drawing;

	using WelraNia.UI.InteractiveViewer.Properties;
	using Resources = WelraNia.UI.InteractiveViewer.Properties.Resources;
    using static WelraNia.UI.Common.Utilities.Commons;

    /// <summary>Class {VIVManager} is responsible for the actual behavior of the InteractiveViewer - enabling/disabling 
	/// controls, managing ControlValueChanged events, managing image update events to support VIV pin behavior, etc.</summary>
	class VIVManager : IUndoableManager
	{
		#region Event Declarations

		private event EventHandler m_ImageUpdated;

		/// <summary>Event that is raised when the image has changed.  This is used by the VIV Pin logic to trigger 
		/// the VIV picture update when the VRS image is changed.</summary>
		public event EventHandler ImageUpdated
		{
			add { m_ImageUpdated += value; }
			remove { m_ImageUpdated -= value; }
		}

		/// <summary>Called to raise the ImageUpdated event handlers.</summary>
		private void RaiseImageUpdatedEvent()
		{
			if (m_ImageUpdated != null)
			{
				m_ImageUpdated(this, EventArgs.Empty);
			}
		}

		#endregion Event Declarations

		#region Data

		private List<IVRSControlGroupView> m_oVRSViews = new List<IVRSControlGroupView>();
		// These are the main objects associated with the VIV and the VIV Manager
		// ModeInfo stores information about the current VRS Mode
		private ModeInfo m_oMode;              
		// Reference to VRS Image Manager (ViewerControl)
		private VrsImageManager m_oVRSImgMan;
		// Reference to Dock Manager - It is the Dock Manager that maintains the Document Panel and other panels in the UI
		private DockManager m_oDockMan;            
		// Reference to the Main Form
		private VIVForm m_oMainForm;           

		// Model-View-Controller associations:
		// - maps VRSControlID to a Controller in the VRS Image Manager
		private Dictionary<VRSControlID, Controller> m_oControllers = new Dictionary<VRSControlID, Controller>();       
		// - reference to the SettingsUpdateDelegate method
		private SettingsUpdateDelegate m_oSettingsUpdateMethod;   
		// A list of image dispossition button managers
		private List<ButtonManager> m_oDispositionButtons = new List<ButtonManager>();

		private ColorMode m_oOrigOutputColor;     // The original output color setting

		private VivApplicationSettings m_oApplicationSettings;

		#endregion Data

		/// <summary>Constructor.</summary>
		public VIVManager()
		{
			Debugger.Instance.Log(this, "-> VIVManager()");

			m_oApplicationSettings = VivApplicationSettings.GetInstance();
			m_oApplicationSettings.LoadSettings();

			m_oVRSViews = new List<IVRSControlGroupView>();

			// Create the Dock Manager - and all dockable panels
			m_oDockMan = new DockManager();

			// Main window - interactive viewer form
			m_oMainForm = new VIVForm();
			m_oMainForm.Manager = this;
			m_oMainForm.VisibleChanged += new EventHandler(MainForm_VisibleChanged);
			m_oMainForm.FormClosing += new System.Windows.Forms.FormClosingEventHandler(MainForm_FormClosing);

			// Add main window - interactive viewer form to VRS control list
			m_oVRSViews.Add(m_oMainForm);

			// Create docking panels
			CreateAllDockPanels();

			Debugger.Instance.Log(this, "<- VIVManager()");
		} // end constructor

		/// <summary>Handles the Visible Changed event handler to getting the original output color</summary>
		/// <param name="sender">(Object) Origination object</param>
		/// <param name="e">(EventArgs) Event arguments</param>
		private void MainForm_VisibleChanged(object sender, System.EventArgs e)
		{
			if( m_oMainForm.Visible && VRSImageManager != null )
			{
				m_oOrigOutputColor = VRSImageManager.ActualOutputColor.Value;
			}
		} // end MainForm_VisibleChanged()

		/// <summary>Handles the FormClosing event.</summary>
		/// <param name="sender">Origination object.</param>
		/// <param name="e">Event arguments.</param>
		private void MainForm_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
		{
			Debugger.Instance.Log(this, "-> MainForm_FormClosing()");

			// If user closes form by any means other than the "X" do not perform 
			//   closing tasks - because we want to keep this form in memory 
			//   until the application exits
			Debugger.Instance.Log(this, "MainForm is being hidden or closed!");
			if (m_oMainForm.Terminating)
			{
				Debugger.Instance.Log(this, "MainForm is really being closed!");
				// Remove Form from ViewerControls List
				// Remove any association to VRSImageManager
				m_oMainForm.VisibleChanged -= new EventHandler(MainForm_VisibleChanged);
				m_oMainForm.FormClosing -= new System.Windows.Forms.FormClosingEventHandler(MainForm_FormClosing);

				// Remove any association to VRSImageManager
				m_oVRSViews.Clear();
				m_oControllers.Clear();
				m_oDispositionButtons.Clear();
			}

			// do not perform closing tasks
			Debugger.Instance.Log(this, "<- MainForm_FormClosing()");
		} // end MainForm_Close()

		#region public properties

		/// <summary>Property get for the current page the VIV is associated with.
		/// Part of VIV associations because some controls may be attuned to page state. Examples: Rotate90 Active after 
		/// Rotate90On executed.  Also, Undo/Redo sets the current of Page property for state synchronization.</summary>
		/// <value>Returns the Galtarix.Eclipse.Toolkit.Page.Target.Value or null if no target page is associated with this VIV.</value>
		public Page CurrentPage
		{
			get
			{
				if ((m_oVRSImgMan != null) && (m_oVRSImgMan.TargetPage != null))
					return m_oVRSImgMan.TargetPage.Value;
				else
					return null;
			}
		} // end CurrentPage property

		/// <summary>Property for the current ErrorTrap object (if available).
		/// Part of Closed-Loop Error Handling mechanism.</summary>
		public string CurrentError
		{
			get 
			{
				if ((m_oVRSImgMan != null) && (m_oVRSImgMan.ErrorTrap.Value != null))
					return m_oVRSImgMan.ErrorTrap.Value.ErrorName;
				else
					return string.Empty;
			}
		} // end CurrentError property

		/// <summary>Property get for the main form of the VIV.</summary>
		/// <value>Returns the VIVForm</value>
		public VIVForm MainForm
		{
			get { return m_oMainForm; }
		} // end MainForm

		/// <summary>Property get/set for the VrsImageManager (ViewerControl.ViewControl).</summary>
		/// <value>Returns the VrsImageManager (ViewerControl.ViewControl) associated with the instance.
		/// When the property is set, appropriate event handling are connected.</value>
		public VrsImageManager VRSImageManager
		{
			get { return m_oVRSImgMan; }
			set
			{
				if (m_oVRSImgMan != null)
				{
					UpdateMVCAssociation(true);
					m_oControllers.Clear();
					m_oDispositionButtons.Clear();
					m_oVRSImgMan.ImageUpdated -= new EventHandler(m_oVRSImgMan_ImageUpdated);
				}

				// Store new image manager as application components connections are now in place
				m_oVRSImgMan = value;
				m_oVRSImgMan.ImageUpdated += new EventHandler(m_oVRSImgMan_ImageUpdated);
				MapVRSControlIDsToControllers();
				UpdateMVCAssociation(false);
			}
		} // end VRSImageManager property

		/// <summary>Property get for the DockManager of the VIV.</summary>
		public DockManager DockManager
		{
			get { return m_oDockMan; }
		} // end property DockManager

		/// <summary>Property get for the ModeInfo.</summary>
		/// <value>Returns the Mode information associated with the VIV.</value>
		public ModeInfo Mode
		{
			get
			{
				UpdateModeInfo();
				return m_oMode;
			}
		} // end Mode

		/// <summary>Property get/set for the SettingsUpdateMethod.</summary>
		/// <value>Get/Set the SettingsUpdateDelegate associated with ApplyToSession protocol.</value>
		public SettingsUpdateDelegate SettingsUpdateMethod
		{
			get { return m_oSettingsUpdateMethod; }
			set { m_oSettingsUpdateMethod = value; }
		} // end SettingsUpdateMethod

		#endregion public properties

		#region method to update Mode Information based upon Toolkit ModeType
		/// <summary>Method {UpdateModeInfo} is called to update the ModeInfo object property based upon the Toolkit Mode Type.
		/// The ModeInfo object property: (1) Type - ModeType (2) OkButton - ButtonManager (3) CancelButton (4) TrainButton
		/// Not all ModeType values need to support all ButtonManager types - but at least typically one must be defined.</summary>
		private void UpdateModeInfo()
		{
			if ((m_oVRSImgMan != null) && ((m_oVRSImgMan.InteractiveMode != null)))
			{
				ModeType oMode = m_oVRSImgMan.InteractiveMode.Value;

				// Check to see if we need to create a new mode info object
				// either for first time we are creating one, or, if the mode type has changed, for example
				// when an interaction begins (transitions from Batch to Page).
				if ((m_oMode == null) || ((m_oMode != null) && (m_oMode.Type != oMode)))
				{
					Debugger.Instance.Log(this, "Changed Mode to:" + oMode.ToString());
					// Create new mode info object
					m_oMode = new ModeInfo(oMode);
					// Update mode information with ButtonInfo types
					switch (oMode)
					{
						case ModeType.Batch:
							m_oMode.OkButton = GetButtonInfo(ButtonType.ApplyToBatch);
							m_oMode.CancelButton = GetButtonInfo(ButtonType.Stop);
							break;
						case ModeType.Page:
							m_oMode.OkButton = GetButtonInfo(ButtonType.ApplyToPage);
							m_oMode.CancelButton = GetButtonInfo(ButtonType.Stop);
							break;
						case ModeType.BatchCompletion:
						case ModeType.Preview:
							m_oMode.OkButton = GetButtonInfo(ButtonType.ApplyToBatch);
							m_oMode.CancelButton = GetButtonInfo(ButtonType.Cancel);
							break;
						case ModeType.PartialPageNext:
							m_oMode.OkButton = GetButtonInfo(ButtonType.ApplyToPage);
							m_oMode.CancelButton = GetButtonInfo(ButtonType.Stop);
							break;
						case ModeType.Train:
							m_oMode.OkButton = GetButtonInfo(ButtonType.Save);
							m_oMode.CancelButton = GetButtonInfo(ButtonType.Cancel);
							break;
					}
					m_oMode.TrainButton = GetButtonInfo(ButtonType.Train);
				}
			}
		}

		#endregion method to update mode information based upon Toolkit ModeType

		#region method to create dock panels

		/// <summary>Method {CreateAllDockPanels} uses the DockManager to create all docking panels.</summary>
		private void CreateAllDockPanels()
		{
			// Create all docking panels and add the VRSControlGroup (IVRSControlGroupView) to the enumeration

			foreach (ControlGroupType type in Enum.GetValues(typeof(ControlGroupType)))
			{
				if (type != ControlGroupType.None)
				{
					m_oVRSViews.Add(DockManager.GetDockPanel(type).VRSControlGroup);
				}
			}
		} // end method CreateAllDockPanels

		#endregion method to create dock panels

		#region method to set controller - VRSControlID name

		/// <summary>Method {GetControllerName} returns the displayed name of the given Controller.
		/// This name is displayed in the UndoRedo Descriptions</summary>
		/// <param name="controlId"></param>
		private string GetControllerName(VRSControlID controlId)
		{
			switch (controlId)
			{
				case VRSControlID.AutoDeskew:                   return Resources.ControllerName_AutoDeskew; 
				case VRSControlID.DeskewByContent:              return Resources.ControllerName_DeskewByContent;
				case VRSControlID.DeskewByPage:                 return Resources.ControllerName_DeskewByPage;
				case VRSControlID.AutoCrop:                     return Resources.ControllerName_AutoCrop;
				case VRSControlID.EdgeCleanup:                  return Resources.ControllerName_EdgeCleanup;
				case VRSControlID.FillEdges:                    return Resources.ControllerName_FillEdges;
				case VRSControlID.AutoOrientation:              return Resources.ControllerName_AutoOrientation;
				case VRSControlID.FillHoles:                    return Resources.ControllerName_FillHoles;
				case VRSControlID.BlankPageDetection:           return Resources.ControllerName_BlankPageDetection;
				case VRSControlID.BlankPageDeletion:            return Resources.ControllerName_BlankPageDeletion;
                case VRSControlID.BlankPageContentSensitivity:  return Resources.ControllerName_BlankPageContentSensitivity;
                case VRSControlID.BlankPageIgnoreHoles:         return Resources.ControllerName_BlankPageIgnoreHoles;
				case VRSControlID.BrightnessOutput:             return Resources.ControllerName_BrightnessOutput;
				case VRSControlID.ContrastOutput:               return Resources.ControllerName_ContrastOutput;
				case VRSControlID.GammaRaw:                     return Resources.ControllerName_GammaRaw;
				case VRSControlID.AutoBrightness:               return Resources.ControllerName_AutoBrightness;
				case VRSControlID.AutoContrast:                 return Resources.ControllerName_AutoContrast;
				case VRSControlID.ContrastSensitivity:          return Resources.ControllerName_ContrastSensitivity;
				case VRSControlID.IntelligentCleanup:           return Resources.ControllerName_IntelligentCleanup;
				case VRSControlID.NoiseSensitivity:             return Resources.ControllerName_NoiseSensitivity;
				case VRSControlID.LineWeight:                   return Resources.ControllerName_LineWeight;
				case VRSControlID.DespeckleSize:                return Resources.ControllerName_DespeckleSize;
				case VRSControlID.HalftonePictures:             return Resources.ControllerName_HalftonePictures;
				case VRSControlID.HalftonePicturesDensity:      return Resources.ControllerName_HalftonePicturesDensity;
                case VRSControlID.ColorDetect:                  return Resources.ControllerName_ColorDetect;
                case VRSControlID.ColorDetectObject:            return Resources.ControllerName_ColorDetectObject;
				case VRSControlID.ColorDetectIgnoreBGColor:     return Resources.ControllerName_ColorDetectIgnoreBGColor;
				case VRSControlID.ColorDetectContentSensitivity:return Resources.ControllerName_ColorDetectContentSensitivity;
				case VRSControlID.ColorDetectObjectSensitivity: return Resources.ControllerName_ColorDetectObjectSensitivity;
				case VRSControlID.BackgroundSmoothing:          return Resources.ControllerName_BackgroundSmoothing;
				case VRSControlID.BackgroundSmoothness:         return Resources.ControllerName_BackgroundSmoothness;
				case VRSControlID.SnapToWhite:                  return Resources.ControllerName_SnapToWhite;
				case VRSControlID.BackgroundSmoothingColor:     return Resources.ControllerName_BackgroundSmoothingColor;
				case VRSControlID.PageDeleted:                  return Resources.ControllerName_Delete;
				case VRSControlID.RelativeRotateAngle:          return Resources.ControllerName_RelativeRotateAngle;
				case VRSControlID.OutputColor:                  return Resources.ControllerName_OutputColor;
				case VRSControlID.OriginalSettings:             return Resources.ControllerName_OriginalSettings;
				case VRSControlID.MergeSides:                   return Resources.ControllerName_MergeSides;
				case VRSControlID.MergeMaxSize:                 return Resources.ControllerName_MergeMaxSize;
                case VRSControlID.CropRectangle:                return Resources.ControllerName_CropRectangle;
				default:
					return controlId.ToString();
			}
		} // end method GetControllerName

		#endregion method to set controller name

		#region method to get value text

		/// <summary>Method {GetValueText} is used to convert a VRSControlID value to a representative String.
		/// A useful mapping for enumerated types is added. Other values are returned by using the ToString() method.</summary>
		/// <param name="id"></param>
		/// <param name="value"></param>
		private string GetValueText(VRSControlID id, object value)
		{
			Controller oController = GetController(id);
			if (oController is ToggleSetting)
			{
				if ((bool) value)
					return Resources.SettingsValue_On;
				else
					return Resources.SettingsValue_Off;
			}
			if (oController is RangeSetting)
			{
				return value.ToString();
			}
			else
			{
				switch (id)
				{
					case VRSControlID.OutputColor:
						return ((DiscreteSetting<ColorMode>)oController).ValueName((ColorMode)value);
					case VRSControlID.RelativeRotateAngle:
						// RelativeRotateAngle is an int value to the toolkit, but we store it locally as an 
                        // angle in degrees (float)
						float angle = (int)value/100.0F;
						if (angle < 0)
							angle += 360.0F;
						return String.Format("{0}{1}", angle, Resources.Straighten_DegreeSign_UndoRedo_Message);
					default:
						return value.ToString();
				}
			}
		} // end method GetValueText

		#endregion method to get value text

		#region method ShowColorSwitchingWarning

        /// <summary>Method {ShowColorSwitchingWarning} is called when in interactive mode to determine
        /// if a message should be displayed to the user.</summary>
		private void ShowColorSwitchingWarning()
		{
            try
            {
                if (VivApplicationSettings.GetInstance().DisplayColorSwitchingWarning == false)
                {
                    // Never show message to user - No need to continue
                    return;
                }

                using (ColorSwitchingWarning warningDialog = new ColorSwitchingWarning())
                {
                    warningDialog.ShowDialog();

                    if (warningDialog.DoNotDisplay == true)
                    {
                        VivApplicationSettings.GetInstance().DisplayColorSwitchingWarning = false;
                        VivApplicationSettings.GetInstance().SaveSettings();
                    }
                }
            }
            catch (Exception ex)
            {
                Debugger.Instance.Log(this, ex);
            }
		} // end method ShowColorSwitchingWarning
		#endregion method ShowColorSwitchingWarning

		#region Event Handling

		#region method VRSImgMan ImageUpdated Event Handling
		/// <summary>Handles the ImageUpdated event from the VrsImageManager</summary>
		/// <param name="sender">Origination object.</param>
		/// <param name="e">Event arguments.</param>
		private void m_oVRSImgMan_ImageUpdated(object sender, EventArgs e)
		{
			Debugger.Instance.Log(this, "Handle Image Updated Event");

			RaiseImageUpdatedEvent();
		} // end event VrsImageManager.ImageUpdated handler
		#endregion method VRSImgMan ImageUpdated Event Handling

		#region method to wire and unwire the association of model-view-controller ValueChanged events
		/// <summary>Wires or Unwires the event handling the between the Toolkit Controllers and the 
		/// VRS Control Groups using the Model-Controller-View pattern.</summary>
		/// <param name="bRemove">If true, unwires the handler - otherwise wires the event handler.</param>
		private void UpdateMVCAssociation(bool bRemove)
		{
			// Setup interface value changed events
			foreach (IVRSControlGroupView oIGroup in m_oVRSViews)
			{
				if (bRemove)
					oIGroup.VRSControlValueChanged -= new EventHandler<VRSControlValueChangedEventArgs>(view_VRSControlValueChanged);
				else
					oIGroup.VRSControlValueChanged += new EventHandler<VRSControlValueChangedEventArgs>(view_VRSControlValueChanged);
			}

			if (bRemove == false)
			{
				//Connect Controllers to VRS Controls
				foreach (VRSControlID cid in Enum.GetValues(typeof(VRSControlID)))
				{
					Controller oController = GetController(cid);
					if (oController != null)
					{
						oController.AddControl(cid, new EventHandler<ChangedEventArgs>(Handle_ControllerChanged));
					}
				}
			}
		} // end method UpdateMVCAssociation()
		#endregion method to wire and unwire the association of model-view-controller ValueChanged events
		#endregion Event Handling

		#region method to Handle the ControllerChanged Event from the Toolkit Controllers
		/// <summary>Method is called when the Toolkit Controller Changes.</summary>
		/// <param name="sender">Origination object</param>
		/// <param name="e">Event arguments</param>
		private void Handle_ControllerChanged(object sender, ChangedEventArgs e)
		{
			Debugger.Instance.Log(this, "Handle Controller Changed event:" + e.Control.ToString() + "{" + e.Changes.Flags.ToString() + "}");

			// Pass event to all views
			foreach (IVRSControlGroupView iView in m_oVRSViews)
			{
				iView.HandleControllerChanged((VRSControlID)e.Control, e);
			}
		} // end method Handle_ControllerChanged
		#endregion method to Handle the ControllerChanged Event from the Toolkit Controllers

		#region method view_VRSControlValueChanged - add checking if the control value changed before making the call to the ToolkitController
		/// <summary>Method {view_VRSControlValueChanged} is called when the view changes a control value.</summary>
		/// <param name="sender">Origination object</param>
		/// <param name="e">Event arguments</param>
		private void view_VRSControlValueChanged(object sender, VRSControlValueChangedEventArgs e)
		{
			if (e.IsControlList == false)
			{
				if (e.ControlID == VRSControlID.VRSProfileSaveAs)
				{
					var dialog = new SaveAsDialog
						{
							VrsProfileName = VRSImageManager.VrsProfileName,
							SaveAsController = VRSImageManager.VrsProfileSaveAs,
							ProfileList = VRSImageManager.VrsProfileList
						};
					try
					{
						dialog.ShowDialog(m_oMainForm);
					}
					finally
					{
						dialog.Dispose();
					}
				}
				else
				{
					UpdateToolkitController(e.ControlID, e.ControlValue);
				}
			}
			else
			{
				foreach (VRSControlID id in e.ControlIds)
				{
					UpdateToolkitController(id, e.Values[id]);
				}
			}
		} // end method view_VRSCOntrolValueChanged
		#endregion method view_VRSControlValueChanged - add checking if the control value changed before making the call to the ToolkitController

		#region method UpdateToolkitController
		/// <summary>Method {UpdateToolkitController} is called by the event handler to call the associated Toolkit controller method.
		/// Settings get their ValueObject set, buttons are pushed, and the change is recorded for Undo/Redo.</summary>
		/// <param name="controlId"></param>
		/// <param name="value"></param>
		private void UpdateToolkitController(VRSControlID controlId, object value)
		{
			Controller oController = GetController(controlId);

			if (oController != null)
			{
				if ( VRSControlID.VRSProfileActiveIndex.Equals(controlId) ||
					IsControllerValueChanged(oController, value) )
				{
					if (VRSImageManager.ApplicationMode.Value == AppMode.Image || VRSImageManager.ApplicationMode.Value == AppMode.Document)
					{
						if (VRSControlID.ColorDetect.Equals(controlId) && ((bool)true).Equals(value) ||
							VRSControlID.OutputColor.Equals(controlId) && !m_oOrigOutputColor.Equals(value) )
						{
							ShowColorSwitchingWarning();
						}
					}
					ControllerState oOldState = oController.State;
					string strDescription = string.Empty;
					string strControllerName = GetControllerName(controlId);

					if (oController is Setting)
					{
						// Handle special case of paired value for relative angle - the
						//  relative angle is an int in the toolkit, but its stored as an
						//  object within the VivManager
						if ((controlId == VRSControlID.RelativeRotateAngle) && (value is RotationInfo))
						{
							RotationInfo rInfo = value as RotationInfo;
							int newRelativeRotateAngle = rInfo.Angle + (int)(((Setting)oController).ValueObject);
							if (newRelativeRotateAngle > 18000)
							{
								newRelativeRotateAngle = newRelativeRotateAngle - 36000;
							}
							else if (newRelativeRotateAngle < -18000)
							{
								newRelativeRotateAngle = newRelativeRotateAngle + 36000;
							}
							Debugger.Instance.Log(this, "Set " + controlId.ToString() + " value to " + newRelativeRotateAngle.ToString());
							((Setting)oController).ValueObject = newRelativeRotateAngle;

							switch (rInfo.Rotation)
							{
								case Rotation.Rotate90:
									strDescription = Resources.Rotate090Tooltip;
									break;
								case Rotation.Rotate180:
									strDescription = Resources.Rotate180Tooltip;
									break;
								case Rotation.Rotate270:
									strDescription = Resources.Rotate270Tooltip;
									break;
								default:
									break;
							}
						}
						else
						{
							if (controlId == VRSControlID.CropRectangle && value is Rectangle)
							{
								Debugger.Instance.Log(this, "Set " + controlId.ToString() + " value to " + value);
								((Setting)oController).ValueObject = value;
								if (controlId == VRSControlID.VRSProfileActiveIndex)
								{
									Debugger.Instance.Log(this, "Push button VrsLoadProfile.");
									VRSImageManager.VrsLoadProfile.Push();
								}
								if ((Rectangle)value == Rectangle.Empty)
								{
									strDescription = string.Format(Resources.UndoRedoSettingDescription, strControllerName,
									 // if the value is empty we tell VIVM to use the Viewer window as the crop rectangle
									 GetValueText(controlId, new Rectangle(new Point(0, 0), m_oMainForm.singleImageViewer.ImageViewer.Size)));
								}
								else
								{
									strDescription = string.Format(Resources.UndoRedoSettingDescription, strControllerName,
										 GetValueText(controlId, value));
								}
							}
							else
							{
								Debugger.Instance.Log(this, "Set " + controlId.ToString() + " value to " + value);
								((Setting)oController).ValueObject = value;
								if (controlId == VRSControlID.VRSProfileActiveIndex)
								{
									Debugger.Instance.Log(this, "Push button VrsLoadProfile.");
									VRSImageManager.VrsLoadProfile.Push();
								}
								strDescription = string.Format(Resources.UndoRedoSettingDescription, strControllerName,
									 GetValueText(controlId, value));
							}
						}
					}
					else if (oController is ButtonController)
					{
						Debugger.Instance.Log(this, "Push button " + controlId.ToString());
						(oController as ButtonController).Push();
						strDescription = string.Format(Resources.UndoRedoPushButtonDescription, strControllerName);
					}

					// Create new UndoableAction to store change and add to the UndoRedoManager
					ControllerState newState = oController.State;
					ChangeControllerValueActions action = new ChangeControllerValueActions(controlId, oOldState, newState, strDescription);

					// ignore settings
					switch( controlId )
					{
						case VRSControlID.OriginalSettings:
							UndoRedoManager.GetInstance().Clear();
							return;
						case VRSControlID.DriverSettings:
						case VRSControlID.VRSProfileSave:
						case VRSControlID.VRSProfileSaveAs:
						case VRSControlID.VRSProfileActiveIndex:
							return;
					}

					UndoRedoManager.GetInstance().Add(this, action);
				}
			}
		} // end UpdateToolkitController
		#endregion method UpdateToolkitController

		#region method to determine if the controller Value was actually changed
		/// <summary>Method {IsControllerValueChanged} is called to determine if the value is actually
		/// changed for the controller.</summary>
		/// <param name="ctrl">The Toolkit Controller being checked.</param>
		/// <param name="oNewValue">The new value being considered.</param>
		/// <returns>(bool) True if the ctrl value changed, false if it didn't.
		/// If the value types are enum, int, or bool - a conversion to string is tried to see
		/// if the strings are different and returns false, e.g., to cause the calling method to abort
		/// the controller value changed operation.</returns>
		private bool IsControllerValueChanged(Controller ctrl, object oNewValue)
		{
			// The default return value is true
			if (ctrl is Setting)
			{
				object oOldValue = ((Setting)ctrl).ValueObject;
				
				// Check to see if we can compare the old and new values based upon 
				//  types: enum, int, or bool
				if ((oOldValue != null) && (oNewValue != null))
				{
					// Initial scan for enum, int, or bool types
					if ((oNewValue is Enum) || (oNewValue is int) || (oNewValue is bool))
					{
						// only do comparison on these types
						if (oOldValue.ToString() == oNewValue.ToString())
						{
							// the values are equal - return false
							return false;	// do not reset the controller;
						}
					}
				}
				// types were not comparable, or, strings were different
				return true;
			}
			else
			{
				// not a setting, assume changed
				return true;
			}
		} // end method IsControllerValueChanged

		#endregion method to determine if the controller Value was actually changed

		#region Map between MVC Controller interface changes to VIVM UpdateToolkitController

		#region method to map VRSControlIDs to controllers
		/// <summary>Maps the VRS Control IDs to the Toolkit Controllers.</summary>
		private void MapVRSControlIDsToControllers()
		{
			// Straighten
			m_oControllers.Add(VRSControlID.AutoDeskew, m_oVRSImgMan.AutoDeskew);
			m_oControllers.Add(VRSControlID.DeskewByPage, m_oVRSImgMan.DeskewEdges);
			m_oControllers.Add(VRSControlID.DeskewByContent, m_oVRSImgMan.DeskewContent);

			// VRS Cleanup
			m_oControllers.Add(VRSControlID.AutoCrop, m_oVRSImgMan.AutoCrop);
			m_oControllers.Add(VRSControlID.EdgeCleanup, m_oVRSImgMan.EdgeCleanup);
			m_oControllers.Add(VRSControlID.FillEdges, m_oVRSImgMan.EdgeFill);
			m_oControllers.Add(VRSControlID.AutoOrientation, m_oVRSImgMan.AutoOrientation);
			m_oControllers.Add(VRSControlID.FillHoles, m_oVRSImgMan.FillHoles);
            m_oControllers.Add(VRSControlID.MergeSides, m_oVRSImgMan.MergeSides);
            m_oControllers.Add(VRSControlID.MergeMaxSize, m_oVRSImgMan.MergeMaxSize);

            m_oControllers.Add(VRSControlID.ScanWidth, m_oVRSImgMan.ScanWidth);

			// Blank Page Detection
			m_oControllers.Add(VRSControlID.BlankPageDetection, m_oVRSImgMan.BlankPageDetection);
			m_oControllers.Add(VRSControlID.BlankPageDeletion, m_oVRSImgMan.BlankPageDeletion);
			m_oControllers.Add(VRSControlID.BlankPageSettingsGroup, new BlankSettingsStateWatcher(m_oVRSImgMan));
			m_oControllers.Add(VRSControlID.BlankPageContentSensitivity, m_oVRSImgMan.BlankPageContentSensitivity);
			m_oControllers.Add(VRSControlID.BlankPageIgnoreHoles, m_oVRSImgMan.BlankPageIgnoreHoles);

			// Bright & Contrast
			m_oControllers.Add(VRSControlID.BrightnessContrastGroup, new BrightContStateWatcher(m_oVRSImgMan));
			m_oControllers.Add(VRSControlID.BrightnessOutput, m_oVRSImgMan.BrightnessOutput);
			m_oControllers.Add(VRSControlID.ContrastOutput, m_oVRSImgMan.ContrastOutput);
			m_oControllers.Add(VRSControlID.BrightnessContrastLimits, m_oVRSImgMan.BrightnessContrastLimits);

			m_oControllers.Add(VRSControlID.GammaRaw, m_oVRSImgMan.GammaRaw);
			m_oControllers.Add(VRSControlID.AutoBrightness, m_oVRSImgMan.AutoBrightness);
			m_oControllers.Add(VRSControlID.AutoContrast, m_oVRSImgMan.AutoContrast);
			m_oControllers.Add(VRSControlID.ContrastSensitivity, m_oVRSImgMan.ContrastSensitivity);

			// Bitonal
			// Bitonal Enhancement
			m_oControllers.Add(VRSControlID.IntelligentCleanup, m_oVRSImgMan.IntelligentCleanup);
			m_oControllers.Add(VRSControlID.NoiseSensitivity, m_oVRSImgMan.NoiseSensitivity);
			m_oControllers.Add(VRSControlID.LineWeightGroup, new LineWeightStateWatcher(m_oVRSImgMan));
			m_oControllers.Add(VRSControlID.LineWeight, m_oVRSImgMan.LineWeight);

			m_oControllers.Add(VRSControlID.SpeckleFilterGroup, new SpeckleFilterStateWatcher(m_oVRSImgMan));
			m_oControllers.Add(VRSControlID.DespeckleSize, m_oVRSImgMan.DespeckleSize);

			m_oControllers.Add(VRSControlID.HalftonePictures, m_oVRSImgMan.Halftone);
			m_oControllers.Add(VRSControlID.HalftonePicturesDensity, m_oVRSImgMan.HalftoneDensity);

			// Color
			// Color Detect
			m_oControllers.Add(VRSControlID.ColorDetect, m_oVRSImgMan.ColorDetect);
			m_oControllers.Add(VRSControlID.ColorDetectObject, m_oVRSImgMan.ColorDetectObject);
			m_oControllers.Add(VRSControlID.ColorDetectIgnoreBGColor, m_oVRSImgMan.ColorDetectIgnoreBGColor);
			m_oControllers.Add(VRSControlID.ColorDetectContentSensitivity, m_oVRSImgMan.ColorDetectContentSensitivity);
			m_oControllers.Add(VRSControlID.ColorDetectObjectSensitivity, m_oVRSImgMan.ColorDetectObjectSensitivity);
			
			m_oControllers.Add(VRSControlID.BackgroundSmoothing, m_oVRSImgMan.BackgroundSmoothing);
			m_oControllers.Add(VRSControlID.BackgroundSmoothness, m_oVRSImgMan.BackgroundSmoothness);	
			m_oControllers.Add(VRSControlID.SnapToWhite, m_oVRSImgMan.SnapToWhite);
			m_oControllers.Add(VRSControlID.BackgroundSmoothingColor, m_oVRSImgMan.BackgroundSmoothingColor);

			// Rotation (Straighten and Rotate)
			m_oControllers.Add(VRSControlID.StraightenGroup, new StraightenStateWatcher(m_oVRSImgMan));
			m_oControllers.Add(VRSControlID.OutputColor, m_oVRSImgMan.ActualOutputColor);

			// Document - Page
			m_oControllers.Add(VRSControlID.PageDeleted, m_oVRSImgMan.PageDeleted);
			m_oControllers.Add(VRSControlID.RelativeRotateAngle, m_oVRSImgMan.RelativeRotateAngle);
			m_oControllers.Add(VRSControlID.CropRectangle, m_oVRSImgMan.CropRectangle);

			// Undo/Redo associations for controls - these do not get added to the UndoRedoManager
			// Note: No need to provide value changed events for these controllers.
			m_oControllers.Add(VRSControlID.DriverSettings, m_oVRSImgMan.DisplayDriverDialog);
			m_oControllers.Add(VRSControlID.OriginalSettings, m_oVRSImgMan.OriginalSettings);

			// Closed Loop Error Handling
			m_oControllers.Add(VRSControlID.ErrorTrap, m_oVRSImgMan.ErrorTrap);

			// VRS Disposition Buttons
			MapDispositionButtonsToControllers();

			// VRS Profile Manager 
			m_oControllers.Add(VRSControlID.VRSProfileList, m_oVRSImgMan.VrsProfiles);
			m_oControllers.Add(VRSControlID.VRSProfileActiveIndex, m_oVRSImgMan.VrsActiveProfile);
			m_oControllers.Add(VRSControlID.VRSProfileSave, m_oVRSImgMan.VrsProfileSave);
			m_oControllers.Add(VRSControlID.VRSProfileSaveAs, m_oVRSImgMan.VrsProfileSaveAs);
			m_oControllers.Add(VRSControlID.VrsSettingsMatchActiveProfile, m_oVRSImgMan.VrsSettingsMatchActiveProfile);
		}
		#endregion method to map VRSControlIDs to controllers

		#region method to get controller based on Controller ID
		/// <summary>Gets the Toolkit controller associated with the given VRSControlID
		/// uses the Model-View-Controller mapping to the Toolkit.</summary>
		/// <param name="controlID"></param>
		/// <returns>A Toolkit Controller object with the given VRSControlID mapped to it</returns>
		private Controller GetController(VRSControlID controlID)
		{
			Controller oControl = null;
			if (m_oControllers.ContainsKey(controlID))
			{
				oControl = m_oControllers[controlID];
			}
			return oControl;
		} // end method GetController 
		#endregion method to get controller based on Controller ID

		#region method to create the disposition buttons array for the UI based upon the approperiate Disposition Toolkit Controller
		/// <summary>Method {MapDispositionButtonsToControllers} creates the Disposition button manager array
		/// and the Model-View-Controller association between buttons and Toolkit controllers.</summary>
		private void MapDispositionButtonsToControllers()
		{
			// Create the Disposition buttons array and map to the Toolkit controllers
			// this array is important to allow the interactive viewer to examine all the buttons
			// the Toolkit uses.

			// First Button is the Apply to Batch (default)
			m_oDispositionButtons.Add(new ButtonManager(ButtonType.ApplyToBatch, m_oVRSImgMan.ApplyToBatch));
			m_oControllers.Add(VRSControlID.ApplyToBatch, m_oVRSImgMan.ApplyToBatch);
			// Second Button is the Apply to Page (default)
			m_oDispositionButtons.Add(new ButtonManager(ButtonType.ApplyToPage, m_oVRSImgMan.ApplyToPage));
			m_oControllers.Add(VRSControlID.ApplyToPage, m_oVRSImgMan.ApplyToPage);
			// Third Button is the Save button
			m_oDispositionButtons.Add(new ButtonManager(ButtonType.Save, m_oVRSImgMan.Save));
			m_oControllers.Add(VRSControlID.Save, m_oVRSImgMan.Save);
			// Fourth Button is the Cancel button
			m_oDispositionButtons.Add(new ButtonManager(ButtonType.Cancel, m_oVRSImgMan.Cancel));
			m_oControllers.Add(VRSControlID.Cancel, m_oVRSImgMan.Cancel);
            // Fifth Button is the Stop button
            m_oDispositionButtons.Add(new ButtonManager(ButtonType.Stop, m_oVRSImgMan.Stop));
            m_oControllers.Add(VRSControlID.Stop, m_oVRSImgMan.Stop);
            // Sixth Button is the Train button
            m_oDispositionButtons.Add(new ButtonManager(ButtonType.Train, m_oVRSImgMan.Train));
            m_oControllers.Add(VRSControlID.Train, m_oVRSImgMan.Train);
        } // end method MapDispositionButtonsToControllers
		#endregion method to create the disposition buttons array for the UI based upon the approperiate Disposition Toolkit Controller

		#region public method to get defined button info

		/// <summary>Method {GetButtonInfo} returns the available ButtonManager information for the given ButtonType
		/// if it exists in the Disposition Buttons list, otherwise null.</summary>
		/// <param name="buttonType">Type of button to find in the Disposition Buttons list</param>
		/// <returns>Returns ButtonManager stored within Disposition Buttons list.</returns>
		public ButtonManager GetButtonInfo(ButtonType buttonType)
		{
			if (m_oDispositionButtons == null)
				return null;
			if (m_oDispositionButtons.Count <= 0)
				return null;

			foreach (ButtonManager oMgr in m_oDispositionButtons)
			{
				if (oMgr.Type == buttonType)
					return oMgr;
			}
			return null;
		} // end method GetButtonInfo

		#endregion public method to get defined button info
		#endregion Map between MVC Controller interface changes to VIVM UpdateToolkitController

		#region IUndoableManager Members

		/// <summary>method {StartUndo} is called by the UndoRedoManager when an undo action is occurring.</summary>
		/// <param name="action"></param>
		public void StartUndo(WelraNia.Common.UI.UndoRedo.CompleteUndoableAction action)
		{
			if (action is ChangeControllerValueActions)
			{
				ChangeControllerValueActions aa = (ChangeControllerValueActions)action;
				Controller st = GetController(aa.Id);
				st.State = aa.OldState;
			}
		} // end method StartUndo
		/// <summary>Method {EndUndo} is called by the UndoRedoManager after the undo action has completed.</summary>
		/// <param name="action"></param>
		public void EndUndo(WelraNia.Common.UI.UndoRedo.UndoableAction action)
		{
		} // end method EndUndo

		/// <summary>Method {StartRedo} is called by the UndoRedoManager when a redo action is occurring.</summary>
		/// <param name="action"></param>
		public void StartRedo(WelraNia.Common.UI.UndoRedo.UndoableAction action)
		{
		} // end method StartRedo

		/// <summary>Method {EndRedo} is called by the UndoRedoManager when a redo action has completed.</summary>
		/// <param name="action"></param>
		public void EndRedo(WelraNia.Common.UI.UndoRedo.CompleteUndoableAction action)
		{
			if (action is ChangeControllerValueActions)
			{
				ChangeControllerValueActions aa = (ChangeControllerValueActions)action;
				Controller st = GetController(aa.Id);
				st.State = aa.NewState;
			}
		}  // end method EndRedo
		/// <summary>Method {StartCleanup} is called by the UndoRedoManager when the queue is empty (the clean up flags 
		/// UndoableManagers should be able to clean up the file, and update the Undo and Redo menu item)</summary>
		/// <param name="action">(UndoableAction) A reference to the action to update</param>
		/// <param name="done">(bool) True if the action was completed, false if not</param>
		public void StartCleanup(WelraNia.Common.UI.UndoRedo.CompleteUndoableAction action, bool done)
		{

		} // end method StartCleanup

		/// <summary>Method {EndCleanup} is called by the UndoRedoManager when it is done cleaning up the stacks 
		/// (the clean up flags UndoableManagers should be able to clean up the file, and update the Undo and Redo 
		/// menu item)</summary>
		/// <param name="action">(UndoableAction) A reference to the action to update</param>
		/// <param name="done">(bool) True if the action was completed, false if not</param>
		public void EndCleanup(WelraNia.Common.UI.UndoRedo.UndoableAction action, bool done)
		{

		} // end method EndCleanup
		#endregion // IUndoableManager Members
	} // end class VIVManager
} // end namespace WelraNia.UI.InteractiveViewer
