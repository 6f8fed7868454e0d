/*
 * Stand-in for the imaging toolkit's side of its VRS server processes (027, VrsServer.exe): the
 * queue the servers call over .NET Remoting IPC (IVrsQueueRemote), the request and the response
 * they carry, and VrsServerComponent, the workflow step that starts VrsServer.exe (beside the
 * toolkit) with this process's id and the queue's URL, queues each sheet put into it as a request,
 * and hands the sheet on with the server's response once it comes back; VRS, the servers' side
 * shared by the components that an image-processing pipeline builds, cancels queued sheets.
 */
using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Ipc;
using System.Threading;
using Galtarix.Eclipse.Toolkit.Pages;

namespace Galtarix.Eclipse.Toolkit
{
    /// <summary>The queue a VRS server process takes its requests from and sends its responses to.</summary>
    public interface IVrsQueueRemote
    {
        /// <summary>Waits for the next request; serverPid is the calling server's process id.</summary>
        VrsRequest ReceiveRequest(int serverPid);

        void SendResponse(VrsResponse response, int serverPid);
    }

    /// <summary>One sheet for a VRS server: its two sides and the settings to process them with.</summary>
    [Serializable]
    public class VrsRequest
    {
        [Serializable]
        public class PageInfo
        {
            public Page.AutoProfileState AutoProfileState { get; set; }
            /// <summary>Null for a side with no page.</summary>
            public string InputImageFilename { get; set; }
            public string OutputImageFilename { get; set; }
            public string HVRSScanResult { get; set; }
            public string ClassifierImageFilename { get; set; }
            public int ClassifierConfidenceThreshold { get; set; }
            /// <summary>Binds EclipseLicenseLevel to the input image; null from an unlicensed toolkit.</summary>
            public string EclipseLicenseValidator { get; set; }
            public EclipseLicenseLevel EclipseLicenseLevel { get; set; }
        }

        private PageInfo m_FrontInfo = new PageInfo();
        private PageInfo m_BackInfo = new PageInfo();

        public PageInfo FrontInfo { get { return m_FrontInfo; } }
        public PageInfo BackInfo { get { return m_BackInfo; } }
        public string VrsCmdString { get; set; }
        public string ProfilePath { get; set; }
        public int SheetSerialNumber { get; set; }
        public int _DSO { get; set; }
    }

    /// <summary>What a VRS server did with a request, and how long it took (in seconds).</summary>
    [Serializable]
    public class VrsResponse
    {
        /// <summary>statusData: the results; value: the number of fields read, or the class index of a classification.</summary>
        public VrsResponse(string statusData, int value)
        {
            StatusData = statusData;
            Value = value;
        }

        public string StatusData { get; private set; }
        public int Value { get; private set; }
        public float CPUTime { get; set; }
        public float ElapsedTime { get; set; }
        public int SheetSerialNumber { get; set; }
    }

    /// <summary>The queue object the servers reach through Remoting; it lives as long as its component.</summary>
    internal class VrsQueue : MarshalByRefObject, IVrsQueueRemote
    {
        private readonly BlockingCollection<VrsRequest> m_Requests = new BlockingCollection<VrsRequest>();
        private readonly Action<VrsResponse> m_Respond;

        public VrsQueue(Action<VrsResponse> respond)
        {
            m_Respond = respond;
        }

        public void Put(VrsRequest request)
        {
            m_Requests.Add(request);
        }

        public VrsRequest ReceiveRequest(int serverPid)
        {
            return m_Requests.Take();
        }

        public void SendResponse(VrsResponse response, int serverPid)
        {
            m_Respond(response);
        }

        /// <summary>The requests that no server has taken yet, taken out of the queue.</summary>
        public List<VrsRequest> TakeQueued()
        {
            var queued = new List<VrsRequest>();
            VrsRequest request;
            while (m_Requests.TryTake(out request))
            {
                queued.Add(request);
            }
            return queued;
        }

        public void Close()
        {
            m_Requests.CompleteAdding();
        }

        public override object InitializeLifetimeService()
        {
            return null;
        }
    }
}

namespace Galtarix.Eclipse.Toolkit.Workflows
{
    /// <summary>
    /// Sends each sheet to a VRS server process, started with the first sheet, and hands it on with
    /// the server's response (Sheet.VrsResponse). Each page's master image is its input and its
    /// output image its output. Disposing it stops the server.
    /// </summary>
    public class VrsServerComponent : InputOutput, IDisposable
    {
        private static int s_Count;
        private readonly Dictionary<int, Sheet> m_Pending = new Dictionary<int, Sheet>();
        private VrsQueue m_Queue;
        private IChannel m_Channel;
        private Process m_Server;
        private int m_SerialNumber;

        public VrsServerComponent()
        {
            Input.Delegate = Queue;
        }

        /// <summary>A component of the VRS shared by a pipeline's components, which can cancel its queued sheets.</summary>
        public VrsServerComponent(VRS vrs)
            : this()
        {
            vrs.Add(this);
        }

        /// <summary>Starts the server with its window (/show), which logs the requests and responses.</summary>
        public bool ShowServer { get; set; }

        private void Queue(object item)
        {
            Sheet sheet = (Sheet)item;
            var request = new VrsRequest { VrsCmdString = string.Empty };
            Describe(sheet.Front, request.FrontInfo);
            Describe(sheet.Back, request.BackInfo);
            request._DSO = (int)sheet._DSO;
            lock (m_Pending)
            {
                if (m_Server == null)
                {
                    Start();
                }
                request.SheetSerialNumber = ++m_SerialNumber;
                m_Pending.Add(request.SheetSerialNumber, sheet);
            }
            m_Queue.Put(request);
        }

        /// <summary>
        /// Hands on, unprocessed and with no response, the sheets that no server has taken yet (on a
        /// thread of its own, since the steps after this one may wait for the caller).
        /// </summary>
        internal void CancelQueued()
        {
            List<VrsRequest> queued = m_Queue == null ? new List<VrsRequest>() : m_Queue.TakeQueued();
            if (queued.Count > 0)
            {
                ThreadPool.QueueUserWorkItem(_ => queued.ForEach(r => Hand(r.SheetSerialNumber, null)));
            }
        }

        /// <summary>Returns once every sheet put in has come back.</summary>
        public override void Flush()
        {
            lock (m_Pending)
            {
                while (m_Pending.Count > 0)
                {
                    Monitor.Wait(m_Pending);
                }
            }
        }

        public void Dispose()
        {
            if (m_Server != null)
            {
                if (!m_Server.HasExited)
                {
                    m_Server.Kill();
                }
                m_Server.Dispose();
                m_Server = null;
            }
            if (m_Queue != null)
            {
                m_Queue.Close();
                RemotingServices.Disconnect(m_Queue);
                m_Queue = null;
            }
            if (m_Channel != null)
            {
                ChannelServices.UnregisterChannel(m_Channel);
                m_Channel = null;
            }
        }

        /// <summary>
        /// The toolkit holds no licence, so a page carries no licence validator and claims the
        /// lowest level.
        /// </summary>
        private static void Describe(Page page, VrsRequest.PageInfo info)
        {
            if (page == null)
            {
                return;
            }
            info.AutoProfileState = page.AutoProfileStateOf;
            info.InputImageFilename = page.MasterImage.Filename;
            info.OutputImageFilename = page.OutputImage.Filename;
            info.EclipseLicenseLevel = EclipseLicenseLevel.RecocalLicense;
        }

        /// <summary>Serves the queue on an IPC port and object URI of its own (a process shares its URIs) and starts VrsServer.exe for it.</summary>
        private void Start()
        {
            int pid = Process.GetCurrentProcess().Id;
            string portName = string.Format("VrsQueue{0}_{1}", pid, Interlocked.Increment(ref s_Count));
            m_Channel = new IpcChannel(new Hashtable { { "name", portName }, { "portName", portName } }, null, null);
            ChannelServices.RegisterChannel(m_Channel, false);
            m_Queue = new VrsQueue(Complete);
            RemotingServices.Marshal(m_Queue, portName, typeof(IVrsQueueRemote));

            var arguments = new List<string> { pid.ToString() };
            if (ShowServer)
            {
                arguments.Add("/show");
            }
            if (!string.IsNullOrEmpty(ToolkitManager.CallerId))
            {
                arguments.Add("\"/id" + ToolkitManager.CallerId + "\"");
            }
            if (!string.IsNullOrEmpty(ToolkitManager.LogFolder))
            {
                arguments.Add("\"/log" + ToolkitManager.LogFolder + "\"");
            }
            arguments.Add("ipc://" + portName + "/" + portName);
            string exe = Path.Combine(Path.GetDirectoryName(typeof(VrsServerComponent).Assembly.Location), "VrsServer.exe");
            m_Server = Process.Start(new ProcessStartInfo(exe, string.Join(" ", arguments)) { UseShellExecute = false });
        }

        private void Complete(VrsResponse response)
        {
            Hand(response.SheetSerialNumber, response);
        }

        /// <summary>Hands the sheet on with the response; each page's results XML is the sheet's status data.</summary>
        private void Hand(int serialNumber, VrsResponse response)
        {
            Sheet sheet;
            lock (m_Pending)
            {
                if (!m_Pending.TryGetValue(serialNumber, out sheet))
                {
                    return;
                }
            }
            sheet.VrsResponse = response;
            if (response != null)
            {
                foreach (Page page in sheet.Pages)
                {
                    (page.VrsResults ?? (page.VrsResults = new VrsResults())).ResultsXML = response.StatusData;
                }
            }
            Send(sheet);
            lock (m_Pending)
            {
                m_Pending.Remove(serialNumber);
                Monitor.PulseAll(m_Pending);
            }
        }
    }
}
