/*
 * Event arguments that carry an exception, which only the constructor assigns.
 */
using System;

namespace WelraNia.UI.DocumentManager
{
	public class DocumentErrorEventArgs : EventArgs
	{
		public Exception Exception { get; private set; }

		public DocumentErrorEventArgs(Exception exception)
		{
			// Stored as passed, null included.
			Exception = exception;
		}
	}
}
