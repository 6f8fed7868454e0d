/*
 * Repaints a form at a fixed pace on a BackgroundWorker thread. Start launches a loop that calls
 * Refresh, pumps pending messages and sleeps Interval milliseconds on each pass until Stop sets
 * the shared RequestStop flag. Dispose asks the worker to cancel, waits briefly, then detaches the
 * handler and releases the worker.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Threading;

namespace WelraNia.UI.InteractiveViewer.Utils
{
	internal class FormBackgroundRefresher : IDisposable
	{
		#region Fields

		private bool m_bDisposed = false;
		private System.ComponentModel.BackgroundWorker m_oWorker;

		#endregion

		#region Constructors

		public FormBackgroundRefresher(Form form, int interval)
		{
			this.TargetForm = form;
			this.Interval = interval;

			m_oWorker = new BackgroundWorker();
			m_oWorker.WorkerSupportsCancellation = true;
			m_oWorker.DoWork += new DoWorkEventHandler(m_oWorker_DoWork);
		}

		#endregion

		#region Properties

		public Form TargetForm { get; set; }
        
        public int Interval { get; set; }

		#endregion

		#region Methods

		public void Start()
		{
			this.RequestStop = false;
			// RunWorkerAsync throws while the worker is still busy, and the empty catch ignores
			// that, so a second Start leaves the running loop in place with the flag reset.
			try
			{
				m_oWorker.RunWorkerAsync();
			}
			catch
			{
			}
		}

		public void Stop()
		{
			this.RequestStop = true;
		}

		private bool RequestStop { get; set; }

		#endregion

		#region Helpers
		
		private void m_oWorker_DoWork(object sender, DoWorkEventArgs e)
		{
			Debugger.Instance.Log(this, "Form Refresh Thread started.");
			// The loop ends when RequestStop turns true or cancellation is requested, and each pass
			// swallows any exception so one failed refresh doesn't end it; with Interval 100 it
			// repaints about ten times a second.
			while (!RequestStop && !((BackgroundWorker)sender).CancellationPending)
			{
				try
				{
					TargetForm.Invoke(new MethodInvoker(delegate
					{
						TargetForm.Refresh();
						System.Windows.Forms.Application.DoEvents();
					}));
				}
				catch
				{
				}
				Thread.Sleep(Interval);
			}
			RequestStop = false;
			Debugger.Instance.Log(this, "Form Refresh Thread stopped.");
		}
		
		#endregion

		#region IDisposable Members

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		protected void Dispose( bool disposing )
		{
			if( m_bDisposed ) return;

			if (m_oWorker != null)
			{
				if (m_oWorker.IsBusy && !m_oWorker.CancellationPending)
				{
					m_oWorker.CancelAsync();
				}

				System.Windows.Forms.Application.DoEvents();
				Thread.Sleep(50);
				using (m_oWorker)
				{
					m_oWorker.DoWork -= new DoWorkEventHandler(m_oWorker_DoWork);
				}
				m_oWorker = null;
			}
			
			m_bDisposed = true;
		}

		#endregion
	}
}
