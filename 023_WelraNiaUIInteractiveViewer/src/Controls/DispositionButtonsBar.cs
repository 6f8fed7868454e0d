/*
 * Hosts up to three buttons whose look and behaviour are set by ButtonManager objects, and reports
 * clicks as ButtonClicked events that carry the clicked button's manager. Each initialization
 * hides every button and clears its Tag, then hands the buttons to the managers in order and
 * stores each manager in its button's Tag for the click handler. Because disabled buttons raise no
 * mouse events, the panel watches the mouse and shows a disabled button's SuperTip through its own
 * ToolTipController. The hint is hidden when the pointer leaves such a button, leaves the panel,
 * or the panel's visibility changes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.Utils;
using WelraNia.UI.InteractiveViewer.Modes;
using System.Drawing;

namespace WelraNia.UI.InteractiveViewer.Controls
{
	/// <summary>
	/// Bar of up to three buttons, each driven by a button manager. Disabled buttons show their tooltip on hover.
	/// </summary>
	internal partial class DispositionButtonsBar : XtraUserControl
	{
		/// <summary>
		/// Allows a form's event handler to respond to custom button click events.
		/// </summary>
		[Browsable(true)]
		public event EventHandler<ButtonClickedEventArgs> ButtonClicked;

		private SimpleButton[] buttons;
		/// <summary>
		/// Identity passed to the tooltip controller: it stays the same while the hint is showing
		/// and is replaced by a new Guid on every hide, so the next show counts as a new hint.
		/// </summary>
		private object m_oToolTipActiveObject = Guid.NewGuid();
		private ToolTipController m_oToolTip;

		/// <summary>
		/// Constructor
		/// </summary>
		public DispositionButtonsBar()
		{
			InitializeComponent();

			MapButtons();

			m_oToolTip = new ToolTipController();
			m_oToolTip.ToolTipType = ToolTipType.SuperTip;

			panelControl1.MouseMove += new MouseEventHandler(panelControl1_MouseMove);
			panelControl1.MouseLeave += new EventHandler(panelControl1_MouseLeave);
			panelControl1.VisibleChanged += new EventHandler(panelControl1_VisibleChanged);

		}

		/// <summary>
		/// Constructor with button info values.
		/// </summary>
		/// <param name="buttonInfos"></param>
		public DispositionButtonsBar(IList<ButtonManager> buttonInfos) : this()
		{
			GetButtonInfos(buttonInfos);
		}

		/// <summary>
		/// Button initialization call.
		/// </summary>
		/// <param name="buttonInfos"></param>
		public void Initialize(List<ButtonManager> buttonInfos)
		{
			GetButtonInfos(buttonInfos);
		}

		private void UninitializeButton(SimpleButton btn)
		{
			btn.Visible = false;
			btn.Tag = null;
		}

		private void GetButtonInfos(IList<ButtonManager> buttonInfos)
		{
			ResetButtons();

			// Null or empty input leaves all three buttons hidden.
			if (buttonInfos == null || buttonInfos.Count == 0)
			{
				return;
			}

			// The list must hold at most three managers; a fourth would index past the buttons
			// array and throw IndexOutOfRangeException.
			for (int i = 0; i < buttonInfos.Count; i++)
			{
				buttonInfos[i].AddButton(buttons[i]);
				buttons[i].Tag = buttonInfos[i];
			}
		}

		private void MapButtons()
		{
			// Slot order differs from the designer numbering: the first manager goes to
			// btnButton2, the second to btnButton1 and the third to btnButton3.
			buttons = new SimpleButton[3];
			buttons[0] = btnButton2;
			buttons[1] = btnButton1;
			buttons[2] = btnButton3;
		}

		private void ResetButtons()
		{
			foreach (SimpleButton button in this.buttons)
			{
				UninitializeButton(button);
			}
		}

		private void button_Click(object sender, EventArgs e)
		{
			SimpleButton btn = sender as SimpleButton;

			if (btn != null)
			{
				if (ButtonClicked != null)
				{
					// The Tag holds the manager set in GetButtonInfos; the clicked button, not
					// this bar, is passed as the event sender.
					ButtonClicked(sender, new ButtonClickedEventArgs((ButtonManager)btn.Tag));
				}
			}
		}

		private void panelControl1_MouseMove(object sender, MouseEventArgs e)
		{
			// The point is already in panel coordinates, which is what GetChildAtPoint expects; a
			// hidden or enabled button, or empty space, hides the hint.
			SimpleButton button = panelControl1.GetChildAtPoint(new Point(e.X, e.Y)) as SimpleButton;

			if (button != null && button.Visible && !button.Enabled)
			{
				ShowTooltipForDisabledButton(button);
			}
			else
			{
				HideTooltipForDisabledButton();
			}
		}

		// Suppress tooltip when mouse leaves the control.
		private void panelControl1_MouseLeave(object sender, EventArgs e)
		{
			HideTooltipForDisabledButton();
		}

		// Suppress tooltip if the control is invisible.
		private void panelControl1_VisibleChanged(object sender, EventArgs e)
		{
			HideTooltipForDisabledButton();
		}

		private void ShowTooltipForDisabledButton(SimpleButton button)
		{
			ToolTipControlInfo info = new ToolTipControlInfo();

			info.ToolTipType = ToolTipType.SuperTip;
			info.SuperTip = button.SuperTip;
			// Control.MousePosition is in screen coordinates, and the hint appears after a 500 ms
			// delay.
			info.ToolTipPosition = Control.MousePosition;
			info.Object = m_oToolTipActiveObject;
			info.Interval = 500;

			m_oToolTip.ShowHint(info);
		}

		private void HideTooltipForDisabledButton()
		{
			m_oToolTip.HideHint();
			m_oToolTipActiveObject = Guid.NewGuid();
		}

		protected override void Dispose(bool disposing)
		{
			btnButton3.Click -= new System.EventHandler(this.button_Click);
			btnButton2.Click -= new System.EventHandler(this.button_Click);
			btnButton1.Click -= new System.EventHandler(this.button_Click);
			if (disposing && (m_oToolTip != null))
			{
				m_oToolTip.Dispose();
			}
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
	}

	/// <summary>
	/// Button clicked event arguments.
	/// </summary>
	internal class ButtonClickedEventArgs : EventArgs
	{
		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="button">Button manager that was clicked to produce this event object.</param>
		public ButtonClickedEventArgs(ButtonManager button)
		{
			Button = button;
		}

		/// <summary>
		/// Button manager.
		/// </summary>
		public ButtonManager Button { get; private set; }
	}
}
