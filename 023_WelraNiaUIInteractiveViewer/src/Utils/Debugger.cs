/*
 * Provides one process-wide trace logger. The first Instance access reads the trace flag and file
 * path through RegUtil and, when both are set, attaches a file listener to Trace.Listeners with
 * AutoFlush on. Log then writes timestamped lines under the category VIV, and Dispose detaches and
 * flushes the listener and turns logging off.
 */
using System;
using System.Diagnostics;


namespace WelraNia.UI.InteractiveViewer.Utils
{
	class Debugger : IDisposable
	{
		#region Static members and Methods

		private static Debugger m_oInstance = null;
		private static object sm_oLock = new object();

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		private static Debugger GetInstance()
		{
			// Both the Synchronized attribute and the lock serialize callers, so concurrent first
			// uses create a single instance.
			lock (sm_oLock ?? (sm_oLock = new object()))
			{
				if (m_oInstance == null)
				{
					m_oInstance = new Debugger();
				}
			}
			return m_oInstance;
		}

		public static Debugger Instance
		{
			get { return Debugger.GetInstance(); }
		}

		#endregion

		#region Fields

		private TextWriterTraceListener m_oDebugFile;
		private bool m_bDisposed = false;

		#endregion

		#region Constructor and Destructor

		private Debugger()
		{
			try
			{
                RegUtil oRegUtil = new RegUtil();
                this.TraceEnabled = oRegUtil.TraceEnabled;
                string strTraceFile = oRegUtil.TraceFilePath;

                // If tracing is enabled but no path is set, no listener is added, and Log writes
                // only to the listeners Trace.Listeners already holds; any exception in this block
                // turns tracing off.
                if (TraceEnabled && !string.IsNullOrEmpty(strTraceFile))
                {
                    m_oDebugFile = new TextWriterTraceListener(strTraceFile);
                }
            }
			catch
			{
				this.TraceEnabled = false;
			}

			this.Category = "VIV";
			if (this.TraceEnabled && m_oDebugFile != null)
			{
				Trace.Listeners.Add(m_oDebugFile);
				Trace.AutoFlush = true;
			}
		}

		~Debugger()
		{
			Dispose(false);
		}

		#endregion

		#region Properties

		public string Category { get; set; }

		public bool TraceEnabled { get; set; }

		#endregion

		#region Methods

		public void Log(object oSource, Exception exc)
		{
			if (this.TraceEnabled)
			{
				string msg = exc.GetType().ToString() + ":" + exc.ToString();
				this.Log(oSource, msg);
			}
		}

		/// <summary>
		/// A string source is written as is, any other object as its full type name and null as
		/// empty. Each line reads "[timestamp] source: message", with a month-day-year timestamp to
		/// the millisecond, and any failure while writing is swallowed.
		/// </summary>
		public void Log(object oSource, string msg)
		{
			if (this.TraceEnabled)
			{
				try
				{
					string strSource = string.Empty;
					if (oSource != null)
					{
						if (oSource is string)
						{
							strSource = (string)oSource;
						}
						else
						{
							strSource = oSource.GetType().ToString();
						}
					}
					string strMsg = string.Format("[{0}] {1}: {2}", DateTime.Now.ToString("MM-dd-yyyy HH:mm:ss.fff"), strSource, msg);
					Trace.WriteLine(strMsg, this.Category);
				}
				catch
				{
				}
			}
		}
		#endregion

		#region IDisposable Members

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		protected void Dispose(bool bDisposing)
		{
			if (m_bDisposed) return;

			if (this.TraceEnabled && m_oDebugFile != null)
			{
				Trace.Listeners.Remove(m_oDebugFile);
				using (m_oDebugFile)
				{ 
					m_oDebugFile.Flush();
				}
				m_oDebugFile = null;
			}

			this.TraceEnabled = false;
			sm_oLock = null;
			m_bDisposed = true;
		}

		#endregion
	}
}
