using System;
using System.IO;
using System.ServiceModel;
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
            return Channel.GetFile(getFileInfo);
        }

        public void PutFile(FileUploadMessage msg)
        {
            Channel.PutFile(msg);
        }

        public void DeleteFile(StorageFileInfo deleteFileInfo)
        {
            Channel.DeleteFile(deleteFileInfo);
        }

        public StorageFileInfo[] List()
        {
            return List(null);
        }

        public StorageFileInfo[] List(string virtualPath)
        {
            return Channel.List(virtualPath);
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
            return Channel.LastPublish(scannerName);
        }

        /// <summary>
        /// Dispose the service connection.
        /// </summary>
        void IDisposable.Dispose()
        {
            if (State == CommunicationState.Opened) Close();
        }

        #endregion // VRSRepositoryServiceClient Implementation
    }
}
