/*
 * Exception type the viewer facade throws to its callers; it keeps its own message string, which
 * Message returns instead of the base message.
 */
using System;
using WelraNia.UI.InteractiveViewer.Utils;

namespace WelraNia.UI.InteractiveViewer
{
    // VIV in this context is an abbreviation of Vrs Interactive Viewer
    public class VIVException : System.Exception
    {
        protected string m_strMessage;

        protected VIVException()
			: base ()
        {
        }

        public VIVException(string strMessage)
			: base ()
        {
            m_strMessage = strMessage;
        }

        public VIVException(System.Exception oInnerException)
            : base(null, oInnerException)
        {
            // Wrapping copies the inner exception's message, so Message reads the same as the
            // wrapped error.
            m_strMessage = oInnerException.Message;
        }

        public override string Message
        {
            get
            {
                return m_strMessage;
            }
        }
    }
}
