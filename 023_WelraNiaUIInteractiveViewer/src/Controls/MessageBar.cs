/*
 * Draws a skinned bar that shows a mode's name, description and large icon, with a single close
 * button kept at the right edge. The close button lives in a FormButtonGroup created in the
 * constructor; its click is raised again as HideButtonClicked, and its state changes trigger a
 * repaint. Resizing the bar or the mode name label reruns the layout, which places the close
 * button and moves the description text past the name. The description can be replaced from any
 * thread through UpdateMessage.
 */
using System.Drawing;
using System;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.Skins;
using DevExpress.Utils.Drawing;
using WelraNia.UI.InteractiveViewer.Properties;
using Resources = WelraNia.UI.InteractiveViewer.Properties.Resources;
using WelraNia.UI.InteractiveViewer.Utils;
using WelraNia.UI.InteractiveViewer.Modes;
using WelraNia.UI.Common;

namespace WelraNia.UI.InteractiveViewer.Controls
{
	/// <summary>
	/// Message bar control. Shows the name, description and icon of a mode and a close button on the right side.
	/// It positions text and buttons on the bar and reacts to window Resize events.
	/// </summary>
	internal partial class MessageBar : XtraUserControl
	{
		/// <summary>
		/// Deleagte for invoke call for message update.
		/// </summary>
		/// <param name="message"></param>
		private delegate void UpdateMessageDelegate(string message);

		private FormButtonGroup m_oControlBox;
		/// <summary>
		/// Constructor.
		/// </summary>
		public MessageBar()
		{
			InitializeComponent();

			m_oControlBox = new FormButtonGroup(this);
			m_oControlBox.ButtonSize = new Size(20, 20);

			m_oControlBox.ButtonClicked += new EventHandler<ButtonEventArgs>(m_oControlBox_ButtonClicked);
			m_oControlBox.ButtonStateChanged += new EventHandler<ButtonEventArgs>(m_oControlBox_ButtonStateChanged);

			m_oControlBox.Add(new FormButtonInfo(Resources.MessageBar_Close_Tooltip, DevExpress.Skins.FormSkins.SkinFormButtonClose));
		}

		/// <summary>
		/// Raised when the hide button is clicked.
		/// </summary>
		[Browsable(true)]
		public event EventHandler HideButtonClicked;

		/// <summary>
		/// Raise the HideButtonClicked event.
		/// </summary>
		private void RaiseHideButtonClickedEvent()
		{
			if (HideButtonClicked != null)
				HideButtonClicked(this, EventArgs.Empty);
		}

		/// <summary>
		/// Displays the name, description and icon of a mode.
		/// </summary>
		/// <param name="info">Mode information to display on the message bar.</param>
		/// <param name="error">Value formatted into the short description, if any.</param>
		public void DisplayModeInfo(ModeInfo info, string error)
		{
			lblModeName.Text = info.Name;

			// When an error is given, ShortDescription acts as a format string, e.g. "Failed: {0}"
			// with error "timeout" shows "Failed: timeout"; with no error the text is shown as is,
			// placeholders included.
			if (string.IsNullOrEmpty(error))
			{
				lblDesription.Text = info.ShortDescription;
			}
			else
			{
				lblDesription.Text = string.Format(info.ShortDescription, error);
			}

			pictureEditButtonIcon.Image = info.LargeIcon;
		}

		public void UpdateMessage(string message)
		{
			// BeginInvoke queues the call on the UI thread and returns at once, so the label may
			// still show the old text when the caller continues.
			if (InvokeRequired)
			{
				BeginInvoke(new UpdateMessageDelegate(UpdateMessage), message);

				return;
			}

			lblDesription.Text = message;
		}

		private void m_oControlBox_ButtonStateChanged(object sender, ButtonEventArgs e)
		{
			this.Refresh();
		}

		private void m_oControlBox_ButtonClicked(object sender, ButtonEventArgs e)
		{
			RaiseHideButtonClickedEvent();
		}

		#region Form Events

		private void MessageBar_Resize(object sender, EventArgs e)
		{
			LayoutMessageBar();
		}

		private void lblModeName_SizeChanged(object sender, EventArgs e)
		{
			LayoutMessageBar();
		}

		private void LayoutMessageBar()
		{
			int nControlRightMargin = 3;
			int nGroupSpace = 20;

			// Handlers wired in InitializeComponent can fire before the constructor creates
			// m_oControlBox, so layout waits until it exists.
			if (m_oControlBox != null)
			{
				// Right-aligns the close button with a 1 pixel margin and centres it vertically: a
				// 400 by 30 bar with a group 20 pixels wide and tall puts it at (379, 5).
				m_oControlBox.Location = new Point(this.Width - m_oControlBox.Width - 1, (this.Height - m_oControlBox.Height) / 2);

				this.Refresh();

				lblModeName.Left = pictureEditButtonIcon.Right + nGroupSpace;
				// The description label keeps its own position and uses left padding to start its
				// text 20 pixels after the mode name's right edge, so the two texts never overlap.
				Padding rPadding = lblDesription.Padding;
				rPadding.Left	= lblModeName.Right + nGroupSpace;
				rPadding.Right = nGroupSpace;
				lblDesription.Top = -2;
				lblDesription.Padding = rPadding;

				// The width is the bar width less the group width and a 3 pixel margin: a 400
				// pixel bar with a 20 pixel group gives 377.
				lblDesription.Width = this.Width - (m_oControlBox.Width + nControlRightMargin);
			}
		}

		private void MessageBar_Paint(object sender, PaintEventArgs e)
		{
			Skin rSkin = NavPaneSkins.GetSkin(LookAndFeel);
			SkinElement rSkinElement = rSkin[NavPaneSkins.SkinGroupButton];

			GraphicsCache rCache = new GraphicsCache(e.Graphics);

			SkinElementInfo rInfo = new SkinElementInfo(rSkinElement);
			Rectangle rRectangle = ClientRectangle;
			// The skin element is drawn 2 pixels larger than the client area on every side, which
			// pushes its outer border out of view.
			rRectangle.Offset(-2, -2);
			rRectangle.Width += 4;
			rRectangle.Height += 4;
			rInfo.Bounds = rRectangle;
			rInfo.ImageIndex = 1;

			ObjectPainter.DrawObject(rCache, SkinElementPainter.Default, rInfo);
			rCache.Dispose();

			// Label colours are refreshed on every paint so the text follows the current skin.
			lblDesription.ForeColor = rSkinElement.Color.ForeColor;
			lblModeName.ForeColor = rSkinElement.Color.ForeColor;
		}
		#endregion

		/// <summary>
		/// Unhooks the event handlers to avoid potential memory leaks.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			this.Resize -= new System.EventHandler(this.MessageBar_Resize);
			this.Paint -= new System.Windows.Forms.PaintEventHandler(this.MessageBar_Paint);
			lblModeName.SizeChanged -= new System.EventHandler(this.lblModeName_SizeChanged);

			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
	}
}
