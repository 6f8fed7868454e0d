/*
 * Watches the application's message queue for left, right and middle button press and double-click
 * messages, and turns each one into a MouseClick event that carries the cursor's screen position.
 * The event delegate is guarded by oEventLock in the add and remove accessors and again when it is
 * raised, so subscribers may attach or detach from other threads. Every message, matched or not,
 * is passed on unchanged, so clicks are observed without being consumed. Nothing is seen until an
 * instance is registered with Application.AddMessageFilter.
 */
using System;
using System.Windows.Forms;

namespace WelraNia.UI.InteractiveViewer.Forms
{
	/// <summary>
	/// Class provides IMessageFilter interface for listening for Mouse Click events.
	/// </summary>
	internal class MouseClickFilter : IMessageFilter
	{
		/// <summary>
		/// Raised when a mouse button is pressed or double clicked.
		/// </summary>
		private EventHandler<MouseClickEventArgs> m_MouseClick;

		/// <summary>
		/// Provide add/remove access for MouseClick event.
		/// </summary>
		public event EventHandler<MouseClickEventArgs> MouseClick
		{
			add
			{
				lock (oEventLock)
				{
					m_MouseClick += value;
				}
			}
			remove
			{
				lock (oEventLock)
				{
					m_MouseClick -= value;
				}
			}
		}

		/// <summary>
		/// Raise the MouseClick event to listeners.
		/// </summary>
		/// <param name="e">Event argument populated with values.</param>
		private void RaiseMouseClickEvent(MouseClickEventArgs e)
		{
			EventHandler<MouseClickEventArgs> handler;

			// Access MouseClick member under a lock. Value copied to prevent race condition.
			lock (oEventLock)
			{
				handler = m_MouseClick;
			}

			// A null copy means there are no subscribers; handlers run outside the lock, so a slow
			// handler does not block other threads that add or remove handlers.
			if (handler != null)
				handler(this, e);
		}

		/// <summary>
		/// Defines the Windows messages this filter intercepts.
		/// </summary>
		private int WM_LBUTTONDOWN = 513;
		private int WM_LBUTTONDBLCLK = 515;
		private int WM_RBUTTONDOWN = 516;
		private int WM_RBUTTONDBLCLK = 518;
		private int WM_MBUTTONDOWN = 519;
		private int WM_MBUTTONDBLCLK = 521;

		private readonly object oEventLock = new object();

		public MouseClickFilter()
		{
		}

		#region IMessageFilter Members

		/// <summary>
		/// This is called when a message has been removed from the Window's queue, but not processed yet. If we detect a 
		/// Mouse Down or Mouse Double Click message, then this will call the RaiseMouseClickEvent to broadcast a message.
		/// Returning false tells the framework not to discard the message.
		/// </summary>
		/// <param name="m">Message being dispatched</param>
		/// <returns>False to continue with message processing.</returns>
		bool IMessageFilter.PreFilterMessage(ref Message m)
		{
			if ((m.Msg == WM_LBUTTONDOWN) || (m.Msg == WM_LBUTTONDBLCLK) ||
				(m.Msg == WM_RBUTTONDOWN) || (m.Msg == WM_RBUTTONDBLCLK) ||
				(m.Msg == WM_MBUTTONDOWN) || (m.Msg == WM_MBUTTONDBLCLK))
			{
				MouseClickEventArgs e = new MouseClickEventArgs();

				// The position comes from Control.MousePosition when the filter runs, so it is in
				// screen coordinates and not taken from the message's LParam.
				e.MouseLocation = Control.MousePosition;

				RaiseMouseClickEvent(e);

				return false;
			}
			else {
				return false;
			}
		}

		#endregion

		private int LowWord(int value)
		{
			return value & 0xffff;
		}

		private int HighWord(int value)
		{
			return (value >> 16);
		}
	}
}
