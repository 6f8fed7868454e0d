/*
 * Runs the helper's request loop. A worker thread takes a sheet request from the parent's remote
 * queue, writes the licence level into the native settings bag, processes or classifies the pages,
 * and sends back a response with timing figures. Meanwhile the main thread either runs the monitor
 * window or polls every 500 ms for the parent, and calls Stop when the window closes or the parent
 * is gone. Stop and the worker meet through a cancellation token and the volatile m_bWorkerExited
 * flag. The engine and log are shut down only after that flag is set.
 */
using System;
using System.IO;
using System.Threading;
using System.Diagnostics;
using System.Windows.Forms;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Ipc;
using System.Runtime.InteropServices;
using System.Text;

using Galtarix.Eclipse.Toolkit;
using Galtarix.Eclipse.Toolkit.Workflows;
using Galtarix.Eclipse.Toolkit.Pages;
using Galtarix.Eclipse.Toolkit.Storage;

namespace VrsServer
{
	/// <summary>
	/// This class performs all the work for the VRS Server application.
	/// </summary>
	internal class Server
	{
		#region Imports
		[DllImport("KSecMgr.dll")]
		private static extern int SecurityManager_GetCurrentStateEx(
			int eFeature,					// Eclipse.ESecurityProductFeature
			ref int bImportPermitted, 
			ref int dwState, 
			ref int dwImportLicenseFound,
			ref int dwLicenseRequired, 
			ref IntPtr hGlobalBag, 
			StringBuilder szScannerMake,
			StringBuilder szScannerModel);

		/// <summary>
		/// Writes one integer attribute of a named setting in the bag; SetLicense treats a nonzero
		/// return as failure.
		/// </summary>
		[DllImport("KAS.dll")]
		private static extern int KAS_SetSettingDword(IntPtr hGlobalBag, string szSettingName, string szAttributeName, int value);
		#endregion

		#region Class Members
		/// <summary>Handle to the DORVOLIN engine for setting the license.</summary>
		private IntPtr m_hGlobalBag = IntPtr.Zero;

		/// <summary>
		/// Take down the server application when this process exits.
		/// </summary>
		private int m_nParentProcessID;

		/// <summary>
		/// Created if the /show option is given on the server command line.
		/// </summary>
		public MainForm m_MainForm; // null when no main form is in play.

		/// <summary>
		/// Remote queue from which requests are received and to which responses are sent.
		/// </summary>
		private IVrsQueueRemote m_vrsQueueRemote;

		/// <summary>
		/// Used to process a guide sheet file.
		/// </summary>
		private VrsCmd m_vrsCmd;

		/// <summary>
		/// Used to classify a document.
		/// </summary>
		private VrsClassify m_vrsClassify;

		/// <summary>
		/// Opened by Program and shared with it; this class closes it in TerminateServer.
		/// </summary>
		private StreamWriter m_log = null;
		
		/// <summary>
		/// Controls the number of times each connection will be retried
		/// before we give up and declare the client process is dead.
		/// </summary>
		private const int remoteCallRetryLimit = 10;

		/// <summary>
		/// Runs the server loop in a different thread than the main UI thread.
		/// </summary>
		private Thread m_oThreadWorker;

		/// <summary>
		/// Signals that we reached the end of the loop and the worker thread is about to wrap up.
		/// </summary>
		private volatile bool m_bWorkerExited = false;

		/// <summary>
		/// Signals the worker thread to stop.
		/// </summary>
		private System.Threading.CancellationTokenSource m_oCTS;
		#endregion

		#region Construction
		/// <summary>
		/// Initializes a new instance of the Server class.
		/// 
		/// The parent's process id is kept so the server can stop when the parent dies.
		/// The requests are received from the remote queue at the given url.
		/// </summary>
		public Server(int parentPid, string vrsQueueURL, bool showMainForm, StreamWriter log, string callerId)
		{
			// Save the process id of the parent.  We use this to kill the server when the parent dies.
			m_nParentProcessID = parentPid;
			m_log = log;

			if (showMainForm)
			{
				m_MainForm = new MainForm(this);
			}

			// Register our remote component
			ChannelServices.RegisterChannel(new IpcChannel(), false);

			// Builds a proxy for the parent's queue object; remoting contacts the parent only on
			// the first call, so an unreachable parent shows up later as a RemotingException in
			// ProcessRequests.
			m_vrsQueueRemote = (IVrsQueueRemote)Activator.GetObject(typeof(IVrsQueueRemote), vrsQueueURL);
			if (m_vrsQueueRemote == null)
			{
				MessageBox.Show(Resources.FailedToConnectWithClientException, Resources.VrsServerErrorCaption);
				// After this early return the token source and worker thread stay null, so Run
				// starts no worker.
				return;
			}

			m_oCTS = new System.Threading.CancellationTokenSource();
			m_vrsCmd = new VrsCmd();

			// Initializes the VrsCmd. 
			string id = (callerId.Length > 0) ? callerId : "Eclipse";
			// An empty caller id is replaced by the fixed default on the line above before Init.
			m_vrsCmd.Init(id, "<MANIFEST_STAMP>");
			m_vrsCmd.OpenVrs();

			// Read once after OpenVrs and reused by every SetLicense call on the worker thread.
			m_hGlobalBag = m_vrsCmd.GetGlobalBag();

			m_vrsClassify = new VrsClassify();

			// Create a worker thread but don't start it yet.
			// This is so the form can handle its messages while the thread is running.
			m_oThreadWorker = new Thread(new ParameterizedThreadStart(ProcessRequests));
		}
		#endregion

		#region Business Logic

		/// <summary>
		/// This method starts the VrsServer.  It will not exit until the parent process exits or the main form is closed.
		/// </summary>
		public void Run()
		{
			// Start the worker thread.
			if (m_oThreadWorker != null && m_oCTS != null)
				m_oThreadWorker.Start(m_oCTS.Token);

			// Main form is called by the server and runs until the user closes the window
			if (m_MainForm != null)
			{
				// Blocks until the window closes; by then the form's closing handler has already
				// called Stop.
				Application.Run(m_MainForm);
			}
			else
			{
				bool running = true;
				int count = 0;
				while (running)
				{
					try
					{
						// GetProcessById throws ArgumentException once no process with that id is
						// running, which ends the loop; the Process object is only a probe and is
						// disposed at once.
						using (Process p = Process.GetProcessById(m_nParentProcessID))
						{
							count++;
						}
					}
					catch (ArgumentException)
					{
						running = false;
					}

					if (running)
					{
						// Pumps this thread's messages between checks, since in this mode no
						// message loop runs.
						Application.DoEvents();
						System.Threading.Thread.Sleep(500); // sleep to avoid taking all the resources.
					}

				}

				Stop();
			}
		}

		/// <summary>
		/// This method stops the VrsServer object.  It cancels the worker thread and waits for it to exit.
		/// Then it releases the vrsCmd object which destroys the license for the server.
		/// </summary>
		public void Stop()
		{
			// Null when the constructor returned early.
			if (m_oCTS != null)
				m_oCTS.Cancel();

			// Wait for the worker thread to call it quits
            while (!m_bWorkerExited)
            {
                Thread.Sleep(500);  // sleep to avoid taking all the resources.
                // Lets Invoke calls from the worker to the form complete while this thread waits;
                // otherwise the worker could stay blocked in Invoke and never set the flag.
                Application.DoEvents();
            }

            Thread.Sleep(2000);
			if (m_oCTS != null)
			{
				m_oCTS.Dispose();
				m_oCTS = null;
			}

			// Reached only after the worker has finished, so no sheet is in progress when the
			// engine is released.
			TerminateServer();
		}

		/// <summary>
		/// Get the request from the vrsQueueRemote object, process it and send the response back.
		/// This request contains fields from the guide sheet.
		/// </summary>
		public void ProcessRequests(object param)
		{
			// The token passed by Run. It is checked only after a receive or send attempt, so
			// cancellation takes effect between sheets.
			System.Threading.CancellationToken o_oCT = (System.Threading.CancellationToken)param;
			Galtarix.Eclipse.Toolkit.Workflows.Timer timer = new Galtarix.Eclipse.Toolkit.Workflows.Timer();
			int serverPid = Process.GetCurrentProcess().Id;
			// Paired with ImageStorage.Terminate after the loop; both run on this worker thread.
			ImageStorage.Initialize();

			while (true) // true means loop until the cancellation flag is true.
			{
				VrsRequest request = null;

				int rcvLoopCount = 0;
				bool doRetry;
				// Up to remoteCallRetryLimit attempts: attempts 1 to 9 each sleep one second after
				// a RemotingException, and a failed tenth attempt logs and gives up with doRetry
				// still true.
				do
				{
					rcvLoopCount++;
					doRetry = false;

					try
					{
						request = m_vrsQueueRemote.ReceiveRequest(serverPid); // Remote Method Call
					}
					catch (RemotingException e)
					{
						doRetry = true;
						m_log.WriteLine(String.Format("{2} : {3} : Server.ProcessRequests failed to ReceiveRequest, pid={0}, exception message={1}", serverPid, e.Message, DateTime.Now.ToShortDateString(), DateTime.Now.ToShortTimeString()));
						if (o_oCT.IsCancellationRequested)
							break;
						if (rcvLoopCount < remoteCallRetryLimit)
						{
							System.Threading.Thread.Sleep(1000);  // sleep to avoid taking all the resources.
						}
						else
						{
							m_log.WriteLine(String.Format("{2} : {3} : Server.ProcessRequests failed to ReceiveRequest {0} times, server pid {1} exiting.", rcvLoopCount, serverPid, DateTime.Now.ToShortDateString(), DateTime.Now.ToShortTimeString()));
							break;
						}
					}
				}
				while (doRetry);

				// doRetry still true means the retries ran out or cancellation arrived during a
				// retry; either one ends the worker.
				if (doRetry || o_oCT.IsCancellationRequested)
					break;

				// Started after the request has arrived, so time spent waiting for it is not
				// counted.
				timer.Reset();
				timer.Start();

				// inform the main form about the request
				if (m_MainForm != null)
				{
					m_MainForm.RequestReceived(request); // This turns the waiting indicator on.
				}

				// We need to determine and set license level BEFORE running all the detectors on the images
				SetLicense(request);

				// A ToolkitException from SetLicense, or any exception from ProcessSheet, is not
				// caught in this loop; it ends the worker thread and reaches Program's
				// unhandled-exception handler.
				VrsResponse response = null;
				// The front page's state chooses the work: open or start runs ProcessSheet on both
				// pages, close classifies the front page's classifier image, and any other state
				// gets no response.
				if (request.FrontInfo.AutoProfileState == Page.AutoProfileState.open ||
					request.FrontInfo.AutoProfileState == Page.AutoProfileState.start)
				{
					string responseStatusData;
					int fieldCount;

					m_vrsCmd.ProcessSheet(
						request.VrsCmdString,
						request.ProfilePath,
						request.FrontInfo.InputImageFilename,
						request.BackInfo.InputImageFilename,
						request.FrontInfo.OutputImageFilename,
						request.BackInfo.OutputImageFilename,
						request.FrontInfo.HVRSScanResult,
						request.BackInfo.HVRSScanResult,
						out responseStatusData,
						out fieldCount);

					// The second value is the field count here, while for a classify response the
					// same slot carries the chosen index.
					response = new VrsResponse(responseStatusData, fieldCount);
				}
				else if (request.FrontInfo.AutoProfileState == Page.AutoProfileState.close)
				{
					string responseStatusData;
					int actualIndex = 0;
					try
					{
						actualIndex = m_vrsClassify.classify(
							request.FrontInfo.ClassifierImageFilename,
							request.FrontInfo.ClassifierConfidenceThreshold,
							out responseStatusData);

						response = new VrsResponse(responseStatusData, actualIndex);
					}
					catch (ToolkitException exc)
					{
						string arg = "<>";
						// Falls back to "<>" when the exception carries no message arguments.
						if (exc.MessageArgs.GetLength(0) > 0)
						{
							arg = exc.MessageArgs[0].ToString();
						}
						m_log.WriteLine(String.Format("{3} : {4} : Classifier failed, pid={0}, exception message={1}, args={2}", serverPid, exc.Message, arg, DateTime.Now.ToShortDateString(), DateTime.Now.ToShortTimeString()));
						response = null; // forget about the response.  The client will timeout.
					}
				}
				else
				{
					// Dropped unrecognized state !!!
					m_log.WriteLine(String.Format("{0} {1} Resources.UnrecognizedAutoProfileStateException: {2}", DateTime.Now.ToShortDateString(), DateTime.Now.ToShortTimeString(), request.FrontInfo.AutoProfileState.ToString()));
					response = null; // forget about the response.  The client will timeout.
				}

				// Stopped before the response is filled in, so the CPU and elapsed times cover
				// licence setting and page work but not the send; the request's serial number is
				// copied onto the response with them.
				timer.Stop();

				if (response != null)
				{
					response.CPUTime = timer.TotalCPUTime;
					response.ElapsedTime = timer.ElapsedTime;
					response.SheetSerialNumber = request.SheetSerialNumber;

					timer.Reset();
					timer.Start();

					// Same retry rule as for receiving: at most remoteCallRetryLimit attempts, one
					// second apart.
					int sendLoopCount = 0;
					do
					{
						sendLoopCount++;
						doRetry = false;

						try
						{
							m_vrsQueueRemote.SendResponse(response, serverPid); // Remote Method Call
						}
						catch (RemotingException e)
						{
							doRetry = true;
							m_log.WriteLine(String.Format("{2} : {3} : Server.ProcessRequests failed to SendResponse, pid={0}, exception message={1}", serverPid, e.Message, DateTime.Now.ToShortDateString(), DateTime.Now.ToShortTimeString()));
							if (o_oCT.IsCancellationRequested)
								break;
							if (sendLoopCount < remoteCallRetryLimit)
							{
								System.Threading.Thread.Sleep(1000);  // sleep to avoid taking all the resources.
							}
							else
							{
								m_log.WriteLine(String.Format("{2} : {3} : Server.ProcessRequests failed to SendResponse {0} times, server pid {1} exiting.", sendLoopCount, serverPid, DateTime.Now.ToShortDateString(), DateTime.Now.ToShortTimeString()));
								break;
							}
						}
					}
					while (doRetry);

					timer.Stop();

					// A send that never succeeded ends the worker, and the form gets no timing
					// line for this sheet.
					if (doRetry || o_oCT.IsCancellationRequested)
						break;

					// inform the main form about the response
					if (m_MainForm != null)
					{
						// A CPUTime of 0.04 s shows here as 40 ms.
						m_MainForm.ResponseSent(response); // This displays the timing for this response.
					}
				}
			}

			ImageStorage.Terminate();
			// Set last, after ImageStorage.Terminate, so Stop goes on only once the worker's
			// cleanup is done.
			m_bWorkerExited = true;
		}

		/// <summary>
		/// Set the global license level so it will be consistent with the active KCP license level.
		/// </summary>
		/// <param name="request">A request object.</param>
		private void SetLicense(VrsRequest request)
		{
			// A sheet whose validators fail comes back as RecocalLicense; the next line then
			// narrows every level to one of two values: anything above RecocalLicense becomes
			// VelnetoOCRAccelerationLicense, everything else RecocalLicense.
			EclipseLicenseLevel eclipseLicenseLevelToSet = GetLicenseLevel(request);

			// This restricts valid output at the VRS level.  
			eclipseLicenseLevelToSet = eclipseLicenseLevelToSet > EclipseLicenseLevel.RecocalLicense ? EclipseLicenseLevel.VelnetoOCRAccelerationLicense : EclipseLicenseLevel.RecocalLicense;

			int nStatus = KAS_SetSettingDword(m_hGlobalBag, @"VRS.Master.Image.L.Level", "Attribute.Value", (int)eclipseLicenseLevelToSet);
			if (nStatus != 0)
			{
				// The status code goes into the exception's message arguments.
				throw new ToolkitException(this, Resources.LicenseLevelWriteFailedException, new object[] { nStatus.ToString() });
			}

			// Also set the DSO flag; the status of this call is not checked.
			nStatus = KAS_SetSettingDword(m_hGlobalBag, @"The.DSO.Flag", "Attribute.Value", (int)request._DSO);
		}

		private static EclipseLicenseLevel GetLicenseLevel(VrsRequest request)
		{
			// Both pages must pass; a single failing page drops the whole sheet to RecocalLicense.
			if (!(ValidateImageLicense(request.FrontInfo) && ValidateImageLicense(request.BackInfo)))
				return EclipseLicenseLevel.RecocalLicense;

			// The lower of the two page levels wins, so a sheet is licensed no higher than its
			// weaker page.
			return (EclipseLicenseLevel)Math.Min((int)LevelOf(request.FrontInfo), (int)LevelOf(request.BackInfo));
		}

		private static bool ValidateImageLicense(VrsRequest.PageInfo info)
		{
			// A page with no input image passes. Otherwise its stored validator must equal the
			// hash recomputed from that image's properties and its claimed level, so a changed
			// level or a different image fails.
			return info.InputImageFilename == null || info.EclipseLicenseValidator == LicenseValidation.GetImageValidator(new ImageInfo(info.InputImageFilename), info.EclipseLicenseLevel);
		}

		private static EclipseLicenseLevel LevelOf(VrsRequest.PageInfo info)
		{
			// A missing page contributes the fixed level VelnetoModifiedVelnetoOCRStamp to the
			// minimum above.
			return info.InputImageFilename == null ? EclipseLicenseLevel.VelnetoModifiedVelnetoOCRStamp : info.EclipseLicenseLevel;
		}

		/// <summary>
		/// Releases the VrsCmd object and closes the log.
		/// </summary>
		private void TerminateServer()
		{
			try
			{
				if (m_vrsCmd != null)
				{
					// If Term throws, the catch below skips the log close here, leaving it to
					// Program's CloseLog.
					m_vrsCmd.Term();
				}
                if (m_log != null)
                {
                    m_log.Close();
                    m_log = null;
                }
            }
            catch
            {
                // Ignore errors when trying to stop
            }
        }
		#endregion

		#region Delegates
		/// <summary>
		/// Delagate to handle the case where the Request needs to be invoked.
		/// </summary>
		/// <param name="request"></param>
		private delegate void RequestHandler(VrsRequest request);
		/// <summary>
		/// Delegate to handle the case where the Response needs to be invoked.
		/// </summary>
		/// <param name="response"></param>
		private delegate void ResponseHandler(VrsResponse response);
		#endregion
	}
}
