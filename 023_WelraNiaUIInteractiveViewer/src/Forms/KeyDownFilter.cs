/*
 * Gives the viewer form first look at every key-down and system key-down message in the
 * application and passes the key code to HandleKeys, whose result decides whether the message is
 * discarded. A static flag lets one Escape or Enter press slip past the form.
 */
using System.Windows.Forms;
using WelraNia.UI.InteractiveViewer.Modes;

namespace WelraNia.UI.InteractiveViewer.Forms
{
	/// <summary>
	/// First class to receive a message to process of any kind. ESC and Enter are encountered before the key events
	/// are routed to other classes.
	/// </summary>
	internal class KeyDownFilter : IMessageFilter
	{
		/// <summary>
		/// Windows message values.
		/// </summary>
		private int WM_KEYDOWN = 0x100;
		private uint WM_SYSKEYDOWN = 0x104;

		private VIVForm m_oVIVForm;

		public KeyDownFilter(VIVForm owner)
		{
			m_oVIVForm = owner;
		}

		public static bool IgnoreNextEscOrEnterKey { get; set; }

		#region IMessageFilter Members

		bool IMessageFilter.PreFilterMessage(ref Message m)
		{
			if (IgnoreNextEscOrEnterKey)
			{
				// The flag is cleared by the next key-down, so it covers the key that follows and
				// no other message clears it.
				if (m.Msg == WM_KEYDOWN || m.Msg == WM_SYSKEYDOWN)
				{
					IgnoreNextEscOrEnterKey = false;
					Keys key = (Keys)((int)m.WParam & 0xffff);
					if (key == Keys.Escape || key == Keys.Return)
					{
						return false;
					}
				}
			}

			if ((m.Msg == WM_KEYDOWN) || (m.Msg == WM_SYSKEYDOWN))
			{
				return m_oVIVForm.HandleKeys((Keys)((int)m.WParam & 0xffff));
			}
			else
			{
				return false;
			}
		}

		#endregion
	}
}
