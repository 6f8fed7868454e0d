/*
 * WCF contract for the repository: fetch, upload, delete and list files described by
 * StorageFileInfo, plus password operations and a per-scanner last-publish time.
 */
using System;
using System.IO;
using System.ServiceModel;

namespace VRSRepositoryServer.Services
{
    [ServiceContract]
    public interface IVRSRepositoryService
    {
        [OperationContract]
        Stream GetFile(StorageFileInfo getFileInfo);

        /// <summary>
        /// Upload sends the target path as a must-understand header and the file bytes as the body
        /// stream.
        /// </summary>
        [OperationContract]
        void PutFile(FileUploadMessage msg);

        [OperationContract]
        void DeleteFile(StorageFileInfo deleteFileInfo);

        [OperationContract]
        StorageFileInfo[] List(string virtualPath);

        [OperationContract]
        bool IsPasswordProtected();

        [OperationContract]
        bool SetPassword(string password);

        [OperationContract]
        string CheckPassword(string password);

        [OperationContract]
        DateTime LastPublish(string scannerName);
    }


}
