using System;
using System.Collections.Generic;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using WelraNia.UI.Common.Utilities;
using WelraNia.UI.InteractiveViewer.Controls;
using WelraNia.UI.InteractiveViewer.Controls.VRSControlGroup;
using WelraNia.UI.InteractiveViewer.Properties;
using WelraNia.UI.InteractiveViewer.Utils;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraBars.Ribbon.ViewInfo;
using WelraNia.Common;
using WelraNia.Common.UI.UndoRedo;
using Galtarix.Eclipse.Toolkit;
using Galtarix.Eclipse.Toolkit.Controllers;
using Ribbon = DevExpress.XtraBars.Ribbon.RibbonForm;

namespace WelraNia.UI.InteractiveViewer.Forms
{
	#region class VIVForm

	/// <summary>
	/// Initializes the main form of the viewer application
	/// </summary>
	internal partial class VIVForm : Ribbon, IVRSControlGroupView, IKeyboardActor
	{
        #region Handlers for VIVRibbon events
        /// <summary>
        /// Associates a tool tip with the application menu (ie. the tool tip associated
        /// with the double-arrow icon at top-left of the ribbon)
        /// </summary>
        private void toolTipController_GetActiveObjectInfo(object sender, ToolTipControllerGetActiveObjectInfoEventArgs e)
		{
			RibbonHitInfo hitInfo = this.Ribbon.CalcHitInfo(e.ControlMousePosition);

			if (hitInfo != null)
			{
				// Specify a tooltip for the application button
				if (hitInfo.HitTest == RibbonHitTest.ApplicationButton && e.SelectedControl == VIVRibbon)
				{
					ToolTipControlInfo info = new ToolTipControlInfo(this.Ribbon, Resources.ApplicationMenu_ToolTip);
					info.ToolTipType = ToolTipType.SuperTip;
					info.SuperTip = new SuperToolTip();
					ToolTipItem item = new ToolTipItem();
					item.Text = Resources.ApplicationMenu_ToolTip;
					info.SuperTip.Items.Add(item);
					info.Object = VIVRibbon;
					e.Info = info;
				}
			}
		}

		#region Private methods

		/// <summary>
		/// Revises the tool tip of the given BarItem in two parts, it appends the tool tip text 
		/// with keyboard shortcut enclosed within parantheses
		/// </summary>
		/// <param name="barItem">Item to update the tooltip.</param>
		/// <param name="toolTip">Tooltip text.</param>
		/// <param name="shortcuts">Keyboard shortcut(s)</param>
		private void SetToolTip(BarItem barItem, string toolTip, params Keys[] shortcuts)
		{
			string[] sShortcuts = new string[shortcuts.Length];
			StringBuilder shortcutStringBuilder = new StringBuilder();
			string shortcutPlaceholders = String.Empty;

			if (shortcuts != null && shortcuts.Length > 0)
			{
				shortcutStringBuilder.Append("(");
				for (int i = 0; i < shortcuts.Length; i++)
				{
					shortcutStringBuilder.Append("{" + i.ToString() + "}");
					if (i < shortcuts.Length - 1)
					{
						shortcutStringBuilder.Append("/");
					}
					sShortcuts[i] = VIVForm.GetDisplayShortcutKey(shortcuts[i]);
				}
				shortcutStringBuilder.Append(")");

				shortcutPlaceholders = String.Format(shortcutStringBuilder.ToString(), sShortcuts);
			}

			string supertip = String.Empty;
			if (!String.IsNullOrEmpty(shortcutPlaceholders))
				supertip = String.Format("{0} {1}", toolTip, shortcutPlaceholders);
			else
				supertip = toolTip;

            TooltipHelper.SetSupertip(barItem, SupertipType.Description, supertip);
		}

		/// <summary>
		/// Gets the Display Shortcut Key.
		/// </summary>
		/// <param name="key">Keyboard short cut key.</param>
		/// <returns>short cut key to display</returns>
		private static string GetDisplayShortcutKey(Keys key)
		{
			KeysConverter converter = new KeysConverter();
			string shortcutStr = converter.ConvertToString(key);

			if ((key & Keys.Add) != Keys.None)
				shortcutStr = shortcutStr.Replace(Keys.Add.ToString(), "+");
			if ((key & Keys.Oemplus) != Keys.None)
				shortcutStr = shortcutStr.Replace(Keys.Oemplus.ToString(), "+");
			if ((key & Keys.Subtract) != Keys.None)
				shortcutStr = shortcutStr.Replace(Keys.Subtract.ToString(), "-");
			if ((key & Keys.OemMinus) != Keys.None)
				shortcutStr = shortcutStr.Replace(Keys.OemMinus.ToString(), "-");

			return shortcutStr;
		}
	    #endregion

		#endregion

		#region Undo and redo
		/// <summary>
		/// Initializes Undo and redo related stuffs
		/// </summary>
		private void InitializeUndoRedo()
		{
			UndoRedoManager manager = UndoRedoManager.GetInstance();
			manager.BeginUndo += UndoRedoManagerBeginUndo;
			manager.BeginRedo += UndoRedoManagerBeginRedo;
			manager.ActionsCleared += UndoRedoManagerActionsCleared;
			manager.ActionsUndone += UndoRedoManagerActionsUndone;
			manager.ActionsRedone += UndoredoManagerActionsRedone;
			manager.ActionsDone += UndoRedoManagerActionsDone;

			UndoMenu.ItemsSelected += UndoMenuItemsSelected;
			UndoMenu.LabelClicked += UndoMenuLabelClicked;
			UndoMenu.HeightChanged += UndoMenuHeightChanged;
			UndoMenu.WidthChanged += UndoMenu_WidthChanged;

			RedoMenu.ItemsSelected += RedoMenuItemsSelected;
			RedoMenu.LabelClicked += RedoMenuLabelClicked;
			RedoMenu.HeightChanged += RedoMenuHeightChanged;
			RedoMenu.WidthChanged += RedoMenu_WidthChanged;

			popupControlContainerUndo.Popup += PopupControlContainerUndoPopup;
			popupControlContainerUndo.CloseUp += popupControlContainerUndo_CloseUp;

			popupControlContainerRedo.Popup += PopupControlContainerRedoPopup;
			popupControlContainerRedo.CloseUp += popupControlContainerRedo_CloseUp;

			btnUndo.ItemClick += btnUndo_ItemClick;
			btnRedo.ItemClick += btnRedo_ItemClick;
		}

		/// <summary>
		/// Performs redo when redo button is clicked
		/// </summary>
		/// <param name="sender">Sender</param>
		/// <param name="e">Event arguments</param>
		private void btnRedo_ItemClick(object sender, ItemClickEventArgs e)
		{
			UndoRedoManager manager = UndoRedoManager.GetInstance();
			manager.Redo(1);
		}

		/// <summary>
		/// Performs undo when undo button is clicked
		/// </summary>
		/// <param name="sender">Sender</param>
		/// <param name="e">Event arguments</param>
		private void btnUndo_ItemClick(object sender, ItemClickEventArgs e)
		{
			UndoRedoManager manager = UndoRedoManager.GetInstance();
			manager.Undo(1);
		}
    
		/// <summary>
        /// Handles the 'popup' event of the UndoRedo pop-up container
        /// </summary>
        /// <param name="sender">Event sender</param>
		/// <param name="e">Event data</param>
        private void PopupControlContainerRedoPopup(object sender, EventArgs e)
		{
            IsRedoMenuPopup = true;
            // BeginInvoke to allow popup window to get embedded into pop-up container before SetRedoMenuFocus is executed.
            BeginInvoke(new MethodInvoker(SetRedoMenuFocus));
		}

        /// <summary>
        /// Handles the 'popup' event of the UndoRedo pop-up container
        /// </summary>
        /// <param name="sender">Event sender</param>
		/// <param name="e">Event data</param>
        private void PopupControlContainerUndoPopup(object sender, EventArgs e)
		{
            IsUndoMenuPopup = true;
            // BeginInvoke to allow popup window to get embedded into pop-up container before SetUndoMenuFocus is executed.
            BeginInvoke(new MethodInvoker(SetUndoMenuFocus));
		}

		/// <summary>
		/// Gets the flag value which indicate that whether the UndoRedoMenu
		/// popup window gets popped up or not
		/// </summary>
		private bool IsUndoMenuPopup
		{
			get;
			set;
		}

		/// <summary>
		/// Gets the flag value which indicate that whether the UndoRedoMenu
		/// popup window gets popped up or not
		/// </summary>
		private bool IsRedoMenuPopup
		{
			get;
			set;
		}

		/// <summary>
		/// Initiates when RedoMenu popup gets closed
		/// </summary>
		/// <param name="sender">Sender</param>
		/// <param name="e">Event arguments</param>
		private void popupControlContainerRedo_CloseUp(object sender, EventArgs e)
		{
			KeyDownFilter.IgnoreNextEscOrEnterKey = true;
			IsRedoMenuPopup = false;
		}

		/// <summary>
		/// Initiates when UndoMenu popup gets closed
		/// </summary>
		/// <param name="sender">Sender</param>
		/// <param name="e">Event Arguments</param>
		private void popupControlContainerUndo_CloseUp(object sender, EventArgs e)
		{
			KeyDownFilter.IgnoreNextEscOrEnterKey = true;
			IsUndoMenuPopup = false;
		}

		/// <summary>
		/// Undo redo manager notify us that some changes are done
		/// so that we need to add respective changes into the undo menu
		/// </summary>
		/// <param name="sender">Sender</param>
		/// <param name="e">Arguments</param>
		private void UndoRedoManagerActionsDone(object sender, ActionsEventArgs e)
		{
			if (InvokeRequired)
			{
				BeginInvoke(new EventHandler<ActionsEventArgs>(UndoRedoManagerActionsDone), sender, e);
				return;
			}

			UndoMenu.Add(e.Actions);
			RedoMenu.Empty();
			btnUndo.Enabled = true;
			btnRedo.Enabled = false;
			Cursor = Cursors.Default;
		}

		/// <summary>
		/// Undo redo manager notify us that some changes are redone from redo menu
		/// so that we need to add these changes into the undo menu and remove
		/// the same from the redo menu
		/// </summary>
		/// <param name="sender">Sender</param>
		/// <param name="e">Arguments</param>
		private void UndoredoManagerActionsRedone(object sender, ActionsEventArgs e)
		{
			if (InvokeRequired)
			{
				BeginInvoke(new EventHandler<ActionsEventArgs>(UndoredoManagerActionsRedone), sender, e);
				return;
			}

			UndoMenu.Add(e.Actions);
			RedoMenu.Remove(e.Actions.Count);
			btnUndo.Enabled = true;
			btnRedo.Enabled = ((UndoRedoManager)sender).IsRedoable;
			Cursor = Cursors.Default;
		}

		/// <summary>
		/// Undo redo manager notify us that some changes are undone from undo menu
		/// so that we need to remove these changes from undo menu and add
		/// the same into the redo menu
		/// </summary>
		/// <param name="sender">Sender</param>
		/// <param name="e">Arguments</param>
		private void UndoRedoManagerActionsUndone(object sender, ActionsEventArgs e)
		{
			if (InvokeRequired)
			{
				BeginInvoke(new EventHandler<ActionsEventArgs>(UndoRedoManagerActionsUndone), sender, e);
				return;
			}

			UndoMenu.Remove(e.Actions.Count);
			RedoMenu.Add(e.Actions);
			btnUndo.Enabled = ((UndoRedoManager)sender).IsUndoable;
			btnRedo.Enabled = true;
			Cursor = Cursors.Default;
		}

		/// <summary>
		/// Undo redo manager notify us that all undo and redo related actions are cleared
		/// </summary>
		/// <param name="sender">Sender</param>
		/// <param name="e">Arguments</param>
		private void UndoRedoManagerActionsCleared(object sender, EventArgs e)
		{
			UndoMenu.Empty();
			RedoMenu.Empty();
			btnUndo.Enabled = false;
			btnRedo.Enabled = false;
		}

		/// <summary>
		/// Undo redo manager raised BeginRedo event so that we need to update the cursor accordingly
		/// </summary>
		/// <param name="sender">Sender</param>
		/// <param name="e">Arguments</param>
		private void UndoRedoManagerBeginRedo(object sender, EventArgs e)
		{
			if (InvokeRequired)
			{
				BeginInvoke(new EventHandler(UndoRedoManagerBeginRedo), sender, e);
				return;
			}

			this.Cursor = Cursors.WaitCursor;
		}

		/// <summary>
		/// Undo redo manager raised BeginUndo event so that we need to update the cursor accordingly
		/// </summary>
		/// <param name="sender">Sender</param>
		/// <param name="e">Arguments</param>
		private void UndoRedoManagerBeginUndo(object sender, EventArgs e)
		{
			if (InvokeRequired)
			{
				BeginInvoke(new EventHandler(UndoRedoManagerBeginUndo), sender, e);
				return;
			}

			this.Cursor = Cursors.WaitCursor;
		}

		/// <summary>
		/// Undos the specified number of changes from the undo menu
		/// </summary>
		/// <param name="sender">Sender</param>
		/// <param name="e">UndoRedoMenuActionArgs</param>
		private void UndoMenuItemsSelected(object sender, UndoRedoMenuActionArgs e)
		{
			popupControlContainerUndo.HidePopup();
			Controller.ControllerAction undoAction = delegate
			{
				UndoRedoManager manager = UndoRedoManager.GetInstance();
				manager.Undo(e.ItemCount);
			};
			Manager.VRSImageManager.Transaction(undoAction);
		}

		/// <summary>
		/// Updates the height of the undo menu when its height is changed
		/// </summary>
		/// <param name="sender">Sender</param>
		/// <param name="e">Event arguments</param>
		private void UndoMenuHeightChanged(object sender, UndoRedoListHeightArgs e)
		{
			int itemHeight = UndoMenu.ItemHeight;
			popupControlContainerUndo.Height = Math.Min(e.RecommendedHeight,
			                                            ((2 * System.Windows.Forms.Screen.PrimaryScreen.WorkingArea.Height / 3) / itemHeight * itemHeight)
			                                            + 2);
		}

		/// <summary>
		/// Hides the undo menu popup when the menu label is clicked
		/// </summary>
		/// <param name="sender">Sender</param>
		/// <param name="e">Event arguments</param>
		private void UndoMenuLabelClicked(object sender, EventArgs e)
		{
			popupControlContainerUndo.HidePopup();
		}

		/// <summary>
		/// Updates the menu width when it is changed.
		/// </summary>
		/// <param name="sender">Source of event.</param>
		/// <param name="e">Width value.</param>
		private void UndoMenu_WidthChanged(object sender, UndoRedoListWidthArgs e)
		{
			popupControlContainerUndo.Width = e.RecommendedWidth;
		}

		/// <summary>
		/// Updates the height of the redo menu when its height is changed
		/// </summary>
		/// <param name="sender">Sender</param>
		/// <param name="e">Event arguments</param>
		private void RedoMenuHeightChanged(object sender, UndoRedoListHeightArgs e)
		{
			int itemHeight = RedoMenu.ItemHeight;
			popupControlContainerRedo.Height = Math.Min(e.RecommendedHeight,
			                                            ((2 * System.Windows.Forms.Screen.PrimaryScreen.WorkingArea.Height / 3) / itemHeight * itemHeight)
			                                            + 2);
		}

		/// <summary>
		/// Hides the redo menu popup when the menu label is clicked
		/// </summary>
		/// <param name="sender">Sender</param>
		/// <param name="e">Event arguments</param>
		private void RedoMenuLabelClicked(object sender, EventArgs e)
		{
			popupControlContainerRedo.HidePopup();
		}

		/// <summary>
		/// Redos the specified number of changes from the redo menu
		/// </summary>
		/// <param name="sender">Sender</param>
		/// <param name="e">UndoRedoMenuActionArgs</param>
		private void RedoMenuItemsSelected(object sender, UndoRedoMenuActionArgs e)
		{
			popupControlContainerRedo.HidePopup();
			Controller.ControllerAction undoAction = delegate
			{
				UndoRedoManager manager = UndoRedoManager.GetInstance();
				manager.Redo(e.ItemCount);
			};
			Manager.VRSImageManager.Transaction(undoAction);
		}

		/// <summary>
		/// Updates the menu width when it is changed.
		/// </summary>
		/// <param name="sender">Source of event.</param>
		/// <param name="e">Width value.</param>
		private void RedoMenu_WidthChanged(object sender, UndoRedoListWidthArgs e)
		{
			popupControlContainerRedo.Width = e.RecommendedWidth;
		}

		/// <summary>
		/// Sets some focus tricks for undo menu
		/// </summary>
		private void SetUndoMenuFocus()
		{
			UndoMenu.Focus();
			UndoMenu.UndoRedoActionList.SelectedIndex = -1;
			UndoMenu.CurrentIndex = -1;
		}

		/// <summary>
		/// Sets some focus tricks for redo menu
		/// </summary>
		private void SetRedoMenuFocus()
		{
			RedoMenu.Focus();
			RedoMenu.UndoRedoActionList.SelectedIndex = -1;
			RedoMenu.CurrentIndex = -1;
		}
		#endregion

		#region Implements IVRSControlGroupView

		/// <summary>
		/// Backing event of VRSControlValueChanged
		/// </summary>
		private event EventHandler<VRSControlValueChangedEventArgs> m_VRSControlValueChanged;
		
		/// <summary>
		/// Triggered when a settings property is modified
		/// </summary>
		public event EventHandler<VRSControlValueChangedEventArgs> VRSControlValueChanged		
		{
			add
			{
                m_VRSControlValueChanged += value;
            }
			remove
			{
				m_VRSControlValueChanged -= value;
			}
		}

		/// <summary>
		/// Raises the ControlValueChanged event, notifying any event observers.
		/// </summary>
		/// <param name="e">The ControllerChangedEventArgs instance containing the event data.</param>
		protected void RaiseControlValueChangedEvent(VRSControlValueChangedEventArgs e)
		{
			try
			{
				if (m_VRSControlValueChanged == null)
				{
					return;
				}
				m_VRSControlValueChanged(this, e);
			}
			catch (Exception excX)
			{
				Debugger.Instance.Log(this, excX);
				MsgBox.ShowException(this, excX);
			}
		}

		/// <summary>
		/// Listens for VRSControlGroup Controller "Changed" events
		/// </summary>
		/// <param name="controlID">ControllerID of the controller whose "Changed" event is captured</param>
		/// <param name="e">Event Argument</param>
		public void HandleControllerChanged(VRSControlID controlID, ChangedEventArgs e)
		{
			try
			{
				this.SettingsChanged = true;

				//Toggle settings are Controllers that have a boolean true/false value.
				if (e.Controller is ToggleSetting)
				{
					BarBaseButtonItem matchingButtonItem = GetRibbonBarItem(controlID);
					if (matchingButtonItem == null)
					{
						return;
					}

					if (e.Changes.EnabledChanged)
					{
						matchingButtonItem.Enabled = e.Controller.Enabled;
					}

					if (e.Changes.ValueChanged)
					{
						if (matchingButtonItem is BarCheckItem)
						{
							((BarCheckItem) matchingButtonItem).Checked = ((ToggleSetting) e.Controller).Value;
						}
						else if (matchingButtonItem is BarButtonItem)
						{
							((BarButtonItem) matchingButtonItem).Down = ((ToggleSetting) e.Controller).Value;
						}
					}
										
					this.UpdateSuperTips(matchingButtonItem, e.Controller);
				}
				else if (e.Controller is DiscreteSetting<ColorMode>)
				{
					DiscreteSetting<ColorMode> cm = (DiscreteSetting<ColorMode>)e.Controller;

					if (e.Changes.EnabledChanged)
					{
						chkConvertToColor.Enabled = cm.EnabledValues.Contains(ColorMode.Color24Bit);
						chkConvertToGrayscale.Enabled = cm.EnabledValues.Contains(ColorMode.Grayscale);
						chkConvertToBW.Enabled = cm.EnabledValues.Contains(ColorMode.BlackAndWhite);
					}

					if (e.Changes.ValueChanged)
					{
						chkConvertToColor.Checked = (cm.Value == ColorMode.Color24Bit);
						chkConvertToGrayscale.Checked = (cm.Value == ColorMode.Grayscale);
						chkConvertToBW.Checked = (cm.Value == ColorMode.BlackAndWhite);
					}

					UpdateSuperTips(cm);
				}
				//ButtonSettings are Controllers that can simply perform an action (no values).
				else if (e.Controller is ButtonController
						|| e.Controller is GroupEnableStateWatcher)
				{
					BarBaseButtonItem matchingButtonItem = GetRibbonBarItem(controlID);
					if (matchingButtonItem == null)
					{
						return;
					}

					if (e.Changes.EnabledChanged)
					{
						matchingButtonItem.Enabled = e.Controller.Enabled;
					}
					
					this.UpdateSuperTips(matchingButtonItem, e.Controller);

				}
				else if (controlID.Equals(VRSControlID.RelativeRotateAngle))
				{
					BarBaseButtonItem matchingButtonItem = GetRibbonBarItem(controlID);
					if (e.Changes.EnabledChanged)
					{
						matchingButtonItem.Enabled = e.Controller.Enabled;
						this.siV_Toolbar.Rotate180.Enabled = e.Controller.Enabled;
						this.siV_Toolbar.Rotate90Left.Enabled = e.Controller.Enabled;
						this.siV_Toolbar.Rotate90Right.Enabled = e.Controller.Enabled;
					}
					this.UpdateSuperTips(matchingButtonItem, e.Controller);

				}

				else if (controlID == VRSControlID.CropRectangle)
				{
					BarBaseButtonItem matchingButtonItem = GetRibbonBarItem(controlID);

					if (matchingButtonItem == null)
					{
						return;
					}

					if (e.Changes.EnabledChanged)
					{
						matchingButtonItem.Enabled = e.Controller.Enabled;
					}

					this.UpdateSuperTips(matchingButtonItem, e.Controller);

					if (((Galtarix.Eclipse.Toolkit.Controllers.Setting<System.Drawing.Rectangle>)e.Controller).Value == System.Drawing.Rectangle.Empty)
					{
						singleImageViewer.ImageViewer.Cropped = false;
					}
					else
					{
						singleImageViewer.ImageViewer.Cropped = true;
						ReleaseCropButton();
					}
				}
				else if (e.Controller is Galtarix.Eclipse.Toolkit.Controllers.Setting<ErrorTrap>)
				{
					string msgText = Manager.Mode.ShortDescription;
					if (!String.IsNullOrEmpty(Manager.CurrentError))
					{
						msgText = String.Format(msgText, Manager.CurrentError);
					}
					MsgBar.UpdateMessage(msgText);
				}
				else if (controlID.Equals(VRSControlID.VRSProfileList))
				{
					if (e.Changes.EnabledChanged)
					{
						cboProfiles.Enabled = e.Controller.Enabled;
					}

					if (e.Changes.ValueChanged)
					{
						cboEditProfiles.Items.Clear();
						List<string> profileNames = ((Galtarix.Eclipse.Toolkit.Controllers.Setting<List<string>>)e.Controller).Value;
						if (profileNames != null)
						{
							cboEditProfiles.Items.AddRange(profileNames);
							int index = m_oVIVMan.VRSImageManager.VrsActiveProfile.Value;
							if (index >= 0 && index < cboEditProfiles.Items.Count)
							{
								object item = cboEditProfiles.Items[index];
								cboProfiles.EditValue = item;
							}
						}
					}

					this.UpdateSuperTips(cboProfiles, e.Controller);
				}
				else if (controlID.Equals(VRSControlID.VrsSettingsMatchActiveProfile))
				{
					if (e.Changes.ValueChanged)
					{
						var setting = (Galtarix.Eclipse.Toolkit.Controllers.Setting<bool>)e.Controller;
						if (setting.Value)
						{
							HideAsteriskForCurrentProfile();
						}
						else
						{
							ShowAsteriskForCurrentProfile();
						}
					}
				}
				else if (controlID.Equals(VRSControlID.VRSProfileActiveIndex))
				{
					if (e.Changes.ValueChanged)
					{
						UndoRedoManager.GetInstance().Clear();
						int index = ((Galtarix.Eclipse.Toolkit.Controllers.Setting<int>)e.Controller).Value;
						if (index >= 0 && index < cboEditProfiles.Items.Count)
						{
							object item = cboEditProfiles.Items[index];
							cboProfiles.EditValue = item;
						}
						else
						{
							cboProfiles.EditValue = string.Empty;
						}
					}
				}
			}
			catch (Exception excX)
			{
				Debugger.Instance.Log(this, excX);
				MsgBox.ShowException(this, excX);				
			}
		}

		/// <summary>
		/// Updates the superticp for color mode controls
		/// </summary>
		/// <param name="cm">DiscreteSetting</param>
		private void UpdateSuperTips(DiscreteSetting<ColorMode> cm)
		{
			this.SetToolTip(chkConvertToBW, cm.Description + " - " + Resources.ColorMode_BW, true);
			this.SetToolTip(chkConvertToGrayscale, cm.Description + " - " + Resources.ColorMode_Grayscale, true);
			this.SetToolTip(chkConvertToColor, cm.Description + " - " + Resources.ColorMode_Color, true);

			//Exclude superTip should be displayed only when the command is disabled. Not when hidden.
			string bwDisabedMessage = !cm.EnabledValues.Contains(ColorMode.BlackAndWhite) ? cm.ValueDisabledMessage(ColorMode.BlackAndWhite) : String.Empty;
			string grayscaleDisabledMessage = !cm.EnabledValues.Contains(ColorMode.Grayscale) ? cm.ValueDisabledMessage(ColorMode.Grayscale) : String.Empty;
			string colorDisabledMessage = !cm.EnabledValues.Contains(ColorMode.Color24Bit) ? cm.ValueDisabledMessage(ColorMode.Color24Bit) : String.Empty;

            TooltipHelper.SetSupertip(chkConvertToBW, SupertipType.Description_exclude, bwDisabedMessage);
            TooltipHelper.SetSupertip(chkConvertToGrayscale, SupertipType.Description_exclude, grayscaleDisabledMessage);
			TooltipHelper.SetSupertip(chkConvertToColor, SupertipType.Description_exclude, colorDisabledMessage);
		}

		/// <summary>
		/// Updates the tooltips on a BarBaseButtonItem. Including the superTips and the regular tooltips.
		/// </summary>
		/// <param name="item">Instance of a BarItem.</param>
		/// <param name="controller">Instance of a Controller.</param>
		private void UpdateSuperTips(BarItem item, Controller controller)
		{
			this.SetToolTip(item, controller.Description, true);
            TooltipHelper.SetSupertip(item, SupertipType.Description_exclude, controller.DisabledMessage);
		}

		/// <summary>
		/// Sets the tooltip.
		/// </summary>
		/// <param name="barItem">Item to update the tooltip.</param>
		/// <param name="toolTip">Tooltip text.</param>
		/// <param name="appendKeyboardShortcut">if set to <c>true</c> [append keyboard shortcut].</param>
		private void SetToolTip(BarItem barItem, string toolTip, bool appendKeyboardShortcut)
		{
			string shortcut = string.Empty;

			if (appendKeyboardShortcut)
			{
				if (barItem.ItemShortcut != BarShortcut.Empty)
				{
					shortcut = barItem.ItemShortcut.ToString();
					string tooltip = string.IsNullOrEmpty(shortcut) ? toolTip : string.Format("{0} ({1})", toolTip, shortcut);
					TooltipHelper.SetSupertip(barItem, SupertipType.Description, tooltip);
				}
				else if (barItem == btnCrop)
				{
					this.SetToolTip(barItem, toolTip, SKManager.GetShortcutKeyOf(this, KeyboardAction.Crop)[0]);
				}
				else if (barItem == chkDelete)
				{
					this.SetToolTip(barItem, toolTip, SKManager.GetShortcutKeyOf(this, KeyboardAction.Delete)[0]);
				}
				else if (barItem == chkConvertToBW)
				{
					this.SetToolTip(barItem, toolTip, SKManager.GetShortcutKeyOf(this, KeyboardAction.SwitchToBW)[0]);
				}
				else if (barItem == chkConvertToGrayscale)
				{
					this.SetToolTip(barItem, toolTip, SKManager.GetShortcutKeyOf(this, KeyboardAction.SwitchToGrayscale)[0]);
				}
				else if (barItem == chkConvertToColor)
				{
					this.SetToolTip(barItem, toolTip, SKManager.GetShortcutKeyOf(this, KeyboardAction.SwitchToColor)[0]);
				}
				else
				{
					TooltipHelper.SetSupertip(barItem, SupertipType.Description, toolTip);
				}
			}
			else
			{
				TooltipHelper.SetSupertip(barItem, SupertipType.Description, toolTip);
				return;
			}

		}

		#endregion

		#region Event handling

		/// <summary>
		/// Handles the DownChanged event of the chkDelete control.
		/// </summary>
		/// <param name="sender">The source of the event.</param>
		/// <param name="e">The <see cref="EventArgs">EventArgs</see> instance containing the event data.</param>
		private void btnDelete_DownChanged(object sender, ItemClickEventArgs e)
		{
			VRSControlValueChangedEventArgs args = new VRSControlValueChangedEventArgs(VRSControlID.PageDeleted, chkDelete.Down);
			this.RaiseControlValueChangedEvent(args);
		}

		/// <summary>
		/// Handles the click event for the crop button.
		/// </summary>
		/// <param name="sender">The control that fired this event.</param>
		/// <param name="e">Click Event Arguments.</param>
		private void btnCrop_DownChanged(object sender, ItemClickEventArgs e)
		{
			this.siV_Toolbar.HideToolBar();
			if (btnCrop.Down)
			{
				//When Crop button is clicked, make the current crop rect empty and hide the crop pin-cushions if visible.
				if (this.singleImageViewer.ImageViewer.Cropped)
				{
					VRSControlValueChangedEventArgs controllerEvent =
						new VRSControlValueChangedEventArgs(VRSControlID.CropRectangle, Rectangle.Empty);
					this.RaiseControlValueChangedEvent(controllerEvent);
					this.singleImageViewer.ImageViewer.Cropped = false;
				}
				singleImageViewer.BeginCrop();
			}
			else
			{
				singleImageViewer.EndCrop();
			}
		}

		#endregion
	}

	#endregion
}
