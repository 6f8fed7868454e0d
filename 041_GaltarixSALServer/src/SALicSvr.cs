/*
 * Hosts one SALicInterface instance over the .NET Remoting HTTP channel, a WCF basic HTTP
 * endpoint, or both, as chosen in SALicSvrOptions. Calls must go Init, Start, Stop: Init and Start
 * refuse while running, and Stop refuses when not running. Start delegates to InitChannel, which
 * tries each transport separately and uses the mode to decide which failure to throw.
 */
using System;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Http;
using System.Runtime.Serialization.Formatters;
using System.ServiceModel;
using System.ServiceModel.Description;

using Galtarix.SAL.Inf;

namespace Galtarix.SAL.Server
{
	public enum eSALicSvrType
	{
		STANDALONE = 0, 
		ALLOWREMOTE = 1,
	};

	public enum eSALLicSvrWcfType
	{
		LEGACYONLY = 0, 
		BOTH = 1,
		WCFONLY = 2,
	};

	/// <summary>
	/// Port defaults match DEFAULT_PORT and WCF_DEFAULT_PORT; a ServerType of STANDALONE is passed
	/// to the interface's Init as true.
	/// </summary>
	public class SALicSvrOptions
	{
		public eSALicSvrType ServerType;
		public int MaxSessionsNonEnterprise = 2;
		public eSALLicSvrWcfType WcfServerType;
		public int WcfServerPort = 3581;
		public int LegacyServerPort = 2424;
	}

	[Serializable]
	[System.Runtime.Remoting.Metadata.SoapType(XmlNamespace="http://schemas.microsoft.com/clr/nsassem/Galtarix.ASBU.ACLicSrv/ACLicSrv%2C%20Version%3D6.0.0.0%2C%20Culture%3Dneutral%2C%20PublicKeyToken%3D2a06c44ecf114f0f")]
	public class SALicSvr
	{
		public void Init(SALicSvrOptions opts)
		{
			if (IsRunning())
				throw new InvalidOperationException("SALicSvr.Init must NOT be while the service is running.");
			m_bInitialized = true;
			m_WcfServerType = opts.WcfServerType;
			m_nWcfServerPort = opts.WcfServerPort;
			m_nLegacyServerPort = opts.LegacyServerPort;
			m_oLicInterface.Init(opts.ServerType == eSALicSvrType.STANDALONE, opts.MaxSessionsNonEnterprise);
		}
			
		/// <summary>
		/// Running means the WCF host or the channel field is set; Stop clears both.
		/// </summary>
		private bool IsRunning()
		{
			return m_WcfServiceHost != null || m_oChannel != null;
		}
		
		private void initWcfPort()
		{
			Uri hostAddress = new Uri(string.Format("http://localhost:{0}/SAL", m_nWcfServerPort));
			m_WcfServiceHost = new ServiceHost(m_oLicInterface, hostAddress);
			m_WcfServiceHost.AddServiceEndpoint(typeof(ISALicInterface), new BasicHttpBinding(), "ILicInterface");
			ServiceMetadataBehavior smb = new ServiceMetadataBehavior();
			smb.HttpGetEnabled = true;
			m_WcfServiceHost.Description.Behaviors.Add(smb);
			m_WcfServiceHost.Open();
		}
		
		private void initLegacyPort()
		{
			// An already registered channel named http is reused, and then m_nLegacyServerPort is
			// ignored; only a channel created here is marked for unregistering in Stop.
			m_oChannel = (HttpChannel)ChannelServices.GetChannel("http");
			if(m_oChannel == null)
			{
				m_oChannel = new HttpChannel(m_nLegacyServerPort);
				ChannelServices.RegisterChannel(m_oChannel, false);
				m_bWeRegisteredChannel = true;
			}

			// Publishes the instance under the URI LicInterface; the returned ObjRef is kept for
			// Stop.
			m_objRef = RemotingServices.Marshal(m_oLicInterface, "LicInterface");
		}

        private void InitChannel()
        {
			if (!m_bInitialized)
				throw new InvalidOperationException("SALicSvr.Init must be called before SALicSvr.InitChannel");

			Exception legacy = null;
			Exception wcf = null;
			try
			{
				if (m_WcfServerType == eSALLicSvrWcfType.LEGACYONLY || 
					m_WcfServerType == eSALLicSvrWcfType.BOTH)
				{
					initLegacyPort();
				}
			}
			catch (Exception e)
			{
				legacy = e;
			}
			try
			{
				if (m_WcfServerType == eSALLicSvrWcfType.BOTH || 
					m_WcfServerType == eSALLicSvrWcfType.WCFONLY)
				{
					initWcfPort();
				}
			}
			catch (Exception e)
			{
				wcf = e;
			}
			// In BOTH mode, the WCF exception is thrown only when both transports failed. A
			// legacy-only failure goes to standard error, and a WCF-only failure is neither thrown
			// nor logged. In the single modes, that transport's failure is thrown.
			if (m_WcfServerType == eSALLicSvrWcfType.BOTH)
			{
				if (wcf != null && legacy != null)
					throw wcf;
				if (legacy != null)
					Console.Error.WriteLine("Ignored exception starting legacy service: " + legacy.Message);
			}
			else if (m_WcfServerType == eSALLicSvrWcfType.WCFONLY)
			{
				if (wcf != null)
					throw wcf;
			}
			else if (m_WcfServerType == eSALLicSvrWcfType.LEGACYONLY)
			{
				if (legacy != null)
					throw legacy;
			}
		}

		public void Start()
		{
			if (!m_bInitialized)
				throw new InvalidOperationException("SALicSvr.Init must be called before SALicSvr.Start");
			if (IsRunning())
				throw new InvalidOperationException("SALicSvr.Start must NOT be while the service is running.");
			InitChannel();
		}

		/// <summary>
		/// Tears down in order: remoting publication, WCF host, the interface's Shutdown, then the
		/// channel registration.
		/// </summary>
		public void Stop()
		{
			if (!IsRunning())
				throw new InvalidOperationException("SALicSvr.Start must be called before SALicSvr.Stop");

			if (m_objRef != null)
			{
				RemotingServices.Unmarshal(m_objRef);
				m_objRef = null;
			}

			if (m_WcfServerType == eSALLicSvrWcfType.LEGACYONLY || 
				m_WcfServerType == eSALLicSvrWcfType.BOTH)
			{
				// Disconnect stops remote callers from reaching the marshalled instance.
				RemotingServices.Disconnect(m_oLicInterface);
			}

			if (m_WcfServiceHost != null)
			{
				m_WcfServiceHost.Close();
				m_WcfServiceHost = null;
			}

			m_oLicInterface.Shutdown();

			// Only unregister the channel if we are the ones who registered it and it has been registered:
			if (m_oChannel != null && m_bWeRegisteredChannel)
			{
				ChannelServices.UnregisterChannel(m_oChannel);
				m_bWeRegisteredChannel = false;
			}
			// Cleared even when another party owns the channel, so IsRunning reports stopped.
			m_oChannel = null;
		}


        public const int DEFAULT_PORT = 2424;
		public const int WCF_DEFAULT_PORT = 3581;
        private SALicInterface m_oLicInterface = new SALicInterface();
        private bool m_bInitialized = false;
		private HttpChannel m_oChannel = null;
		private eSALLicSvrWcfType m_WcfServerType;
		private int m_nWcfServerPort;
		private ServiceHost m_WcfServiceHost = null;
		private int m_nLegacyServerPort;
		private bool m_bWeRegisteredChannel = false;
		private ObjRef m_objRef = null;
	}
}
