/*
 * Wraps the repository service contract in a WCF client whose endpoint settings come from a named
 * configuration and whose address the caller supplies. File transfer, listing and last-publish
 * calls run through WithoutContext, which clears the thread's synchronization context for the call
 * and restores it afterwards. The three password calls go straight to the channel. Disposal closes
 * an open channel and aborts a faulted one.
 */
using System;
using System.IO;
using System.ServiceModel;
using System.Threading;
using VRSRepositoryServer.Services;

namespace WelraNia.Administration.Console.VRSRepository
{
    public class VRSRepositoryServiceClient : ClientBase<IVRSRepositoryService>, IVRSRepositoryService, IDisposable
    {
        #region Constructors

        public VRSRepositoryServiceClient(EndpointAddress remoteAddress)
            :
            base(VRSRepositoryUtilities.c_epName, remoteAddress)
        {
        }

        #endregion // Constructors

        #region VRSRepositoryServiceClient Implementation

        public Stream GetFile(StorageFileInfo getFileInfo)
        {
            return WithoutContext(() => Channel.GetFile(getFileInfo));
        }

        public void PutFile(FileUploadMessage msg)
        {
            WithoutContext(() => { Channel.PutFile(msg); return true; });
        }

        public void DeleteFile(StorageFileInfo deleteFileInfo)
        {
            WithoutContext(() => { Channel.DeleteFile(deleteFileInfo); return true; });
        }

        public StorageFileInfo[] List()
        {
            // The null virtual path is handed unchanged to the service.
            return List(null);
        }

        public StorageFileInfo[] List(string virtualPath)
        {
            return WithoutContext(() => Channel.List(virtualPath));
        }

        public bool IsPasswordProtected()
        {
            return Channel.IsPasswordProtected();
        }

        public bool SetPassword(string password)
        {
            return Channel.SetPassword(password);
        }

        public string CheckPassword(string password)
        {
            return Channel.CheckPassword(password);
        }

        public DateTime LastPublish(string scannerName)
        {
            return WithoutContext(() => Channel.LastPublish(scannerName));
        }

        /// <summary>
        /// Dispose the service connection.
        /// </summary>
        void IDisposable.Dispose()
        {
            // Close throws on a faulted channel, so a faulted channel is aborted instead. In any
            // state other than Faulted or Opened, nothing is done.
            if (State == CommunicationState.Faulted) Abort();
            else if (State == CommunicationState.Opened) Close();
        }

        /// <summary>
        /// Makes a call of the service with no synchronization context on the thread: from a
        /// Windows Forms thread, Mono's HTTP channel may post the reply's completion to that thread,
        /// which is waiting for the reply, and the call then times out.
        /// </summary>
        private static T WithoutContext<T>(Func<T> call)
        {
            SynchronizationContext context = SynchronizationContext.Current;
            SynchronizationContext.SetSynchronizationContext(null);
            try
            {
                return call();
            }
            finally
            {
                // Restored in finally so the caller's context comes back even when the service
                // call throws.
                SynchronizationContext.SetSynchronizationContext(context);
            }
        }

        #endregion // VRSRepositoryServiceClient Implementation
    }
}
