/*
 * Handler delegate and event-argument type for server events, each carrying one read-only text
 * string set only through the constructor.
 */
using System;

namespace VRSRepositoryServer.Services
{
    public delegate void VRSRepositoryServerEventHandler(object sender, VRSRepositoryServerEventArgs e);

    public class VRSRepositoryServerEventArgs : EventArgs
    {
        private string _Info;
        public string Info { get { return _Info; } }

        public VRSRepositoryServerEventArgs(string info)
        {
            _Info = info;
        }
    }
}
