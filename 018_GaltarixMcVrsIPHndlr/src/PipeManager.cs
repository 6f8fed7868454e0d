/*
 * Start runs Accept on a background thread, which parks each new pipe instance in m_Waiting while
 * it waits for a host, then moves it into m_Servers and gives it a Serve thread of its own. Serve
 * drains bytes until the host closes its end or reading fails, then removes and disposes its
 * instance, so GetServerCount counts hosts still connected. Stop clears m_Listen and, under the
 * lock on m_Servers, disposes the waiting instance and every connected one.
 */
using System.Collections.Generic;
using System.IO.Pipes;
using System.Threading;

namespace Galtarix.McVrsIPHndlr
{
    /// <summary>
    /// Serves the named pipe "McVrsIPHndlr" through which hosts hold the server: each connected host
    /// has a pipe server of its own until it disconnects.
    /// </summary>
    public class PipeManager
    {
        public const string PipeName = "McVrsIPHndlr";
        private readonly List<NamedPipeServerStream> m_Servers = new List<NamedPipeServerStream>();
        /// <summary>
        /// The listener thread reads this without a lock; volatile makes the false written by Stop
        /// visible to it.
        /// </summary>
        private volatile bool m_Listen = true;
        private NamedPipeServerStream m_Waiting;

        /// <summary>True until Stop.</summary>
        public bool Listen
        {
            get { return m_Listen; }
        }

        /// <summary>The number of connected hosts.</summary>
        public int GetServerCount()
        {
            lock (m_Servers)
            {
                return m_Servers.Count;
            }
        }

        public void Start()
        {
            new Thread(Accept) { IsBackground = true, Name = "McVrsIPHndlr pipe listener" }.Start();
        }

        public void Stop()
        {
            m_Listen = false;
            lock (m_Servers)
            {
                m_Waiting?.Dispose();
                m_Servers.ForEach(s => s.Dispose());
                m_Servers.Clear();
            }
        }

        private void Accept()
        {
            while (m_Listen)
            {
                // MaxAllowedServerInstances lets a new instance share the pipe name while earlier
                // instances stay connected to their hosts.
                var server = new NamedPipeServerStream(PipeName, PipeDirection.InOut, NamedPipeServerStream.MaxAllowedServerInstances);
                lock (m_Servers)
                {
                    m_Waiting = server;
                }
                try
                {
                    server.WaitForConnection();
                }
                catch (System.Exception)
                {
                    server.Dispose();
                    return;
                }
                lock (m_Servers)
                {
                    m_Waiting = null;
                    m_Servers.Add(server);
                }
                new Thread(() => Serve(server)) { IsBackground = true }.Start();
            }
        }

        /// <summary>Keeps the host's pipe until the host closes it.</summary>
        private void Serve(NamedPipeServerStream server)
        {
            try
            {
                // ReadByte returns -1 at end of stream, once the host closes its end; the bytes
                // read are discarded.
                while (server.ReadByte() >= 0)
                {
                }
            }
            catch (System.Exception)
            {
            }
            lock (m_Servers)
            {
                // The removal is locked so GetServerCount and Stop see a consistent list; after
                // Stop has cleared the list, Remove finds nothing.
                m_Servers.Remove(server);
            }
            server.Dispose();
        }
    }
}
