/*
 * Keeps a set of toolbar and dialog buttons in step with one controller, and supplies the text,
 * icons and tooltip for one button type. The button type picks resource strings and images through
 * switch statements. The controller, when present, decides visibility, enabled state and tooltip
 * text. Each button registered with AddButton is refreshed at once and again whenever the
 * controller raises Changed, so the UI follows controller state without the caller polling it.
 * Without a controller every button ends up hidden and disabled, with an empty tooltip.
 */
using System;
using System.Collections.Generic;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;

using Galtarix.Eclipse.Toolkit;
using Galtarix.Eclipse.Toolkit.Controllers;
using WelraNia.UI.InteractiveViewer.Utils;
using System.Drawing;
using WelraNia.UI.Common;
using ImageResources = WelraNia.UI.Common.ImageResources;

namespace WelraNia.UI.InteractiveViewer.Modes
{
    internal class ButtonManager
    {
		/// <summary>
		/// Button type fixed at construction; every name and icon lookup below switches on it.
		/// </summary>
		ButtonType m_oType;
        /// <summary>
        /// May be null, in which case Visible, Enabled and Tooltip fall back to false, false and an
        /// empty string.
        /// </summary>
        Controller m_oController;
        /// <summary>
        /// A single regular-weight font, shared by every tooltip line that any instance builds.
        /// </summary>
        static readonly Font m_oToolTipFont = new Font(System.Drawing.SystemFonts.DefaultFont, System.Drawing.FontStyle.Regular);
		/// <summary>
		/// Held as object because both ribbon BarButtonItem and SimpleButton instances are stored
		/// here; UpdateButton tells them apart.
		/// </summary>
		List<object> m_oButtons = new List<object>();

		// constructors
		public ButtonManager(ButtonType type)
        {
            // Without a controller nothing subscribes to Changed, so registered buttons are only
            // set once, in AddButton.
            m_oType = type;
        }

        public ButtonManager(ButtonType type, Controller controller)
        {
			m_oButtons = new List<object>();

			m_oType = type;
            m_oController = controller;

            // This subscription is what pushes later controller changes to every registered
            // button; with a null controller there is nothing to listen to.
            if (m_oController != null)
            {
                m_oController.Changed += Controller_Changed;
            }
        }

		// public properties
		public ButtonType Type
        {
            get { return m_oType; }
        }

        public string Name
        {
            get 
            {
                string _Name = string.Empty;

                // Button types not listed here leave the name as an empty string.
                switch (m_oType)
                {
                    case ButtonType.ApplyToBatch:
						_Name = Resources.ApplyToBatchButton_Name;
                        break;
                    case ButtonType.ApplyToPage:
                        _Name = Resources.ApplyToPageButton_Name;
                        break;
                    case ButtonType.Cancel:
                        _Name = Resources.CancelButton_Name;
                        break;
                    case ButtonType.Stop:
                        _Name = Resources.StopButton_Name;
                        break;
                    case ButtonType.Train:
                        _Name = Resources.TrainButton_Name;
                        break;
                    case ButtonType.Save:
                        _Name = Resources.SaveButton_Name;
                        break;
                }

				return _Name;
            }
        }
        
        public string NameWithKeyTip
        {
            get
            {
                string _Name = string.Empty;

                // Same mapping as Name but using the key-tip variant of each string; SimpleButton
                // captions use this one.
                switch (m_oType)
                {
                    case ButtonType.ApplyToBatch:
						_Name = Resources.ApplyToBatchButton_Name_With_KeyTip;
                        break;
                    case ButtonType.ApplyToPage:
                        _Name = Resources.ApplyToPageButton_Name_With_KeyTip;
                        break;
                    case ButtonType.Cancel:
                        _Name = Resources.CancelButton_Name_With_KeyTip;
                        break;
                    case ButtonType.Stop:
                        _Name = Resources.StopButton_Name_With_KeyTip;
                        break;
                    case ButtonType.Train:
                        _Name = Resources.TrainButton_Name_With_KeyTip;
                        break;
                    case ButtonType.Save:
                        _Name = Resources.SaveButton_Name_With_KeyTip;
                        break;
                }

                return _Name;
            }
        }

		public string Tooltip
		{
			get
			{
				if (m_oController != null)
				{
					return m_oController.Tooltip;
				}
				else
				{
					return string.Empty;
				}
			}
		}

		public Image SmallIcon
        {
            get 
            {
                Image _Icon = null;

                // Unlisted types give a null image; UpdateButton never reads SmallIcon, only
                // LargeIcon.
                switch (m_oType)
                {
                    case ButtonType.ApplyToBatch:
						_Icon = ImageResources.File.apply_to_batch_16x16;
                        break;
                    case ButtonType.ApplyToPage:
                        _Icon = ImageResources.File.apply_to_single_image_16x16;
                        break;
                    case ButtonType.Cancel:
                        _Icon = ImageResources.File.cancel_x_16x16;
                        break;
                    case ButtonType.Stop:
                        _Icon = ImageResources.File.stop_16x16;
                        break;
                    case ButtonType.Train:
                        _Icon = ImageResources.File.training_16x16;
                        break;
                    case ButtonType.Save:
                        _Icon = ImageResources.File.save_16x16;
                        break;
                }

                return _Icon;
            }
        }

        public Image LargeIcon
        {
            get 
            {
                Image _Icon = null;

                // The 32x32 variant of the same mapping, which SimpleButton shows; unlisted types
                // give null.
                switch (m_oType)
                {
                    case ButtonType.ApplyToBatch:
						_Icon = ImageResources.File.apply_to_batch_32x32;
                        break;
                    case ButtonType.ApplyToPage:
                        _Icon = ImageResources.File.apply_to_single_image_32x32;
                        break;
                    case ButtonType.Cancel:
                        _Icon = ImageResources.File.cancel_32x32;
                        break;
                    case ButtonType.Stop:
                        _Icon = ImageResources.File.stop_32x32;
                        break;
                    case ButtonType.Train:
                        _Icon = ImageResources.File.training_32x32;
                        break;
                    case ButtonType.Save:
                        _Icon = ImageResources.File.save_32x32;
                        break;
                }

                return _Icon;
            }
        }

        public SuperToolTip SuperTip
        {
            // Builds a new SuperToolTip on every read, with the controller tooltip as its only
            // possible line; an empty tooltip yields a tooltip with no items.
            get { return CreateSuperToolTip(null, null, Tooltip, null, null, null); }
        }

		// private methods
		private ToolTipTitleItem CreateToolTipTitle(string text, Image image, int leftIndent)
        {
            ToolTipTitleItem _ToolTipTitleItem = new ToolTipTitleItem();
            _ToolTipTitleItem.Appearance.Font = m_oToolTipFont;
            _ToolTipTitleItem.Text = text;
			// Zero means no indent, so the item's default LeftIndent is kept; header and footer
			// lines pass 6, the content line passes 0.
			if (leftIndent != 0)
			{
				_ToolTipTitleItem.LeftIndent = leftIndent;
			}
            if (image != null)
            {
                _ToolTipTitleItem.Image = image;
            }
            return _ToolTipTitleItem;
        }

        private SuperToolTip CreateSuperToolTip(string header, Image headerImage, string content, Image contentImage, string footer, Image footerImage)
        {
            SuperToolTip _SuperToolTip = new SuperToolTip();
            
            // Each part is added only when its text is non-empty, so header null, content "Save"
            // and footer null yields one unindented line.
            if (!string.IsNullOrEmpty(header))
            {
                _SuperToolTip.Items.Add(CreateToolTipTitle(header, headerImage, 6));
            }

            if (!string.IsNullOrEmpty(content))
            {
                _SuperToolTip.Items.Add(CreateToolTipTitle(content, contentImage, 0));
            }

            if (!string.IsNullOrEmpty(footer))
            {
                _SuperToolTip.Items.Add(CreateToolTipTitle(footer, footerImage, 6));
            }

            return _SuperToolTip;
        }

        public bool Visible
        {
            get
            {
                if (m_oController == null)
                {
                    return false;
                }

                return m_oController.Capable;
            }
        }

        public bool Enabled
        {
            get
            {
                if (m_oController == null)
                {
                    return false;
                }

                return m_oController.Enabled;
            }
        }

        public void AddButton(object button)
        {
            // Guards a null list even though both constructors leave one in place.
            if (m_oButtons == null)
            {
                m_oButtons = new List<object>();
            }

			m_oButtons.Add(button);
            
            // Refreshing immediately means a button added after the last Changed event still shows
            // the current state.
            UpdateButton(button);
        }

		public void ClearButtons()
        {
            if (m_oButtons == null)
            {
                m_oButtons = new List<object>();
            }

            // Only forgets the buttons; each keeps the visibility, enabled state and tooltip it
            // was last given.
            m_oButtons.Clear();
        }

        private void UpdateButton(object button)
        {
            // Ribbon items get visibility, enabled state and tooltip only; their caption and image
            // are left as they are.
            if (button is BarButtonItem)
            {
                BarButtonItem _Button = (BarButtonItem)button;

                // Capable maps to Always and not capable to Never.
                _Button.Visibility = Visible ? BarItemVisibility.Always : BarItemVisibility.Never;
                _Button.Enabled = Enabled;
                _Button.SuperTip = SuperTip;
            }
            else if (button is SimpleButton)
            {
                // Plain buttons also get the key-tip caption and the large icon; any other object
                // type is ignored.
                SimpleButton _Button = (SimpleButton)button;

                _Button.Text = NameWithKeyTip;
                _Button.Image = LargeIcon;

                _Button.Visible = Visible;
                _Button.Enabled = Enabled;
                _Button.SuperTip = SuperTip;
            }
        }

        private void Controller_Changed(object sender, ChangedEventArgs e)
        {
            // Runs on whichever thread raises Changed and refreshes every registered button from
            // the controller's current values.
            foreach (var button in m_oButtons)
            {
                UpdateButton(button);
            }
        }

    }
}
