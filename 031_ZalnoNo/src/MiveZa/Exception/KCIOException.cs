/*
 * Carries a numeric error code and a module name alongside the message, and builds display strings
 * with the code, or the module and code, prefixed.
 */
using System;

namespace MiveZa.Exception
{

	// Class that deals with configuration I/O exceptions.
	public class KCIOException : System.ApplicationException
	{
		private int m_nError;
		private string m_strModuleName;

		public KCIOException(string strModuleName, int nError, string strErrorMsg) : base(strErrorMsg)
		{
			m_nError = nError;
			m_strModuleName = strModuleName;
		}

		public string Module
		{
			get 
			{
				return m_strModuleName;
			}
		}

		public int Error
		{
			get 
			{
				return m_nError;
			}
		}

		public string MessageUnformatted
		{
			get 
			{
				return base.Message;
			}
		}

		public string MessageWithNumber
		{
			get 
			{
				// For example, Error 30 with message "x" gives "[30] x", and
				// MessageWithModuleAndNumber for module KPMAPI gives "KPMAPI: [30] x".
				return("[" + Error.ToString() + "]" + " " + Message);
			}
		}

		public string MessageWithModuleAndNumber
		{
			get 
			{
				return(Module + ": " + "[" + Error.ToString() + "]" + " " + Message);
			}
		}
	}
}
