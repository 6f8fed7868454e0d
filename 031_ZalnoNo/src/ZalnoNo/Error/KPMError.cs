/*
 * Turns a failing native status into a thrown KCIOException whose Error is that status and whose
 * Module is the given module name. The message comes either from the text Kcl310.dll reports for
 * the status or, when auto text is off, from the stored description. The three-argument
 * constructor turns auto text on, so a description passed through it does not reach the message.
 */
using System.Text;
using MiveZa.Exception;
using KPMAPI;

namespace ZalnoNo.Error
{
	public class KPMError
	{
		private int m_nStatus;
		private string m_strModuleName;
		private string m_strDescription;
		private bool m_bAutoText;
		private bool m_bDisplayMessageBox;

		public KPMError(int nStatus, string strModuleName, string strDescription) : this(nStatus, strModuleName, strDescription, true)
		{
		}

		public KPMError(int nStatus, string strModuleName, string strDescription, bool bAutoText)
		{
			m_nStatus = nStatus;
			m_strModuleName = strModuleName;
			m_strDescription = strDescription;
			m_bAutoText = bAutoText;
			m_bDisplayMessageBox = false;
		}

		public void Throw()
		{
			string strErrorMessage = "";
			int nBufSize = 999;
			if (m_bAutoText == true)
			{
				StringBuilder lpReturnedString = new StringBuilder("",nBufSize);
				int nOutputStatus = 0;
				int nTextLength = KPM.KCLGetKERRStatusText(m_nStatus, lpReturnedString, nBufSize, ref nOutputStatus);
				
				// The looked-up text is used if the lookup reports KER_OK or returned a positive
				// length; otherwise the message stays empty.
				if (nOutputStatus == KPM.KER_OK || nTextLength > 0)
				{
					strErrorMessage = lpReturnedString.ToString();
				}
			}
			else
			{
				strErrorMessage = m_strDescription;
			}
			KCIOException kcioException = new KCIOException(m_strModuleName, m_nStatus, strErrorMessage);
			
			throw kcioException;
		}
	}
}
