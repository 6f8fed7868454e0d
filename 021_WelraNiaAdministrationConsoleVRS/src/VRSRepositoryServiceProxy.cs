/*
 * Keeps one process-wide proxy that moves scanner profiles and training data between the local
 * install and the repository service. CreateInstance builds it, GetInstance fetches it, and
 * Initialize records the installation type and tries to create the service client. Download,
 * publish and delete operations first run CheckServiceClient, which rebuilds a missing or faulted
 * client; if none can be made they return ServiceException with the stored creation message.
 * Downloads write under ProfilesFolder and record the server's last publish time in a per-scanner
 * .download file, which DownloadRequired compares against. Server-supplied paths pass
 * IsInsideFolder before anything is written or deleted. Errors go to the event log and the out
 * message rather than being thrown.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.IO;
using System.ServiceModel;
using System.ServiceProcess;
using System.Windows.Forms;
using VRSRepositoryServer.Services;

using WelraNia.Administration.Console.VRSRepository.Properties;

namespace WelraNia.Administration.Console.VRSRepository
{
    public class VRSRepositoryServiceProxy
    {
        /// <summary>
        /// Replaces any earlier instance. A caller still holding the old reference keeps using it,
        /// while GetInstance returns the new one.
        /// </summary>
        public static VRSRepositoryServiceProxy CreateInstance()
        {
            m_ProxyManager = new VRSRepositoryServiceProxy();
            return m_ProxyManager;
        }

        /// <summary>
        /// Throws until CreateInstance has run. It does not initialize the instance, so Initialize
        /// must still be called before a service client exists.
        /// </summary>
        public static VRSRepositoryServiceProxy GetInstance()
        {
            if (m_ProxyManager == null)
            {
                throw new Exception(Resources.ServiceProxy_Error_NotInitialized);
            }

            return m_ProxyManager;
        }

        public void Initialize(InstallationType installType)
        {
            // The workstation flag makes CreateServiceClient connect even when no local service is
            // found running.
            m_Workstation = InstallationType.Workstation == installType;
            m_Server = InstallationType.Server == installType;
            m_Standalone = InstallationType.Standalone == installType;
            // Creation failures are not thrown. They leave the client null and the reason in
            // m_ServiceExceptionMessage for later operations to report.
            CreateServiceClient();
        }

        public void Terminate()
        {
            // If Close throws, the error is logged and the client is aborted. Either way the field
            // is cleared, so the next CheckServiceClient builds a new client.
            try
            {
                if (m_ServiceClient != null)
                {
                    m_ServiceClient.Close();
                }
            }
            catch (Exception e)
            {
                VRSRepositoryUtilities.WriteToEventLog(VRSRepositoryUtilities.c_VRS_REP
                    , string.Format("Terminate(): {0}", e.Message), EventLogEntryType.Error);
                m_ServiceClient.Abort();
            }
            finally
            {
                m_ServiceClient = null;
            }
        }

        /// <summary>
        /// Returns true when the scanner has no marker file, when the marker cannot be parsed, or
        /// when the server's last publish time is later than the stored one. Example: a marker
        /// holding the ticks of 10:00 and a server publish at 11:00 give true, while equal times
        /// give false. A failed service call returns false with the error in excMessage.
        /// </summary>
        public bool DownloadRequired(string scannerName, out string excMessage)
        {
            bool retVal = false;

            excMessage = string.Empty;
            // Same path StoreLastPublished writes: <ProfilesFolder>\<scanner>.download.
            string fileName = string.Format("{0}\\{1}{2}"
                , VRSRepositoryUtilities.ProfilesFolder, scannerName, VRSRepositoryUtilities.c_DownloadExt);
            string serverProfileFolder = string.Empty;

            // get server profile folder from the configuration
            serverProfileFolder = VRSRepositoryUtilities.GetConfigParamString(VRSRepositoryUtilities.c_VirtualRescanCategory
                , VRSRepositoryUtilities.c_ServerProfileFolder);
            // An unset or whitespace-only setting falls back to the folder name Profiles on the
            // server. Every method here that builds a server path repeats this fallback.
            if (string.IsNullOrEmpty(serverProfileFolder) || serverProfileFolder.Trim().Length == 0)
            {
                serverProfileFolder = VRSRepositoryUtilities.c_Profiles;
            }

            if (File.Exists(fileName))
            {
                string strTicks = File.ReadAllText(fileName);
                long ticks;
                if (long.TryParse(strTicks, out ticks))
                {
                    DateTime lastDownload = new DateTime(ticks);
                    try
                    {
                        // Asks about <server folder>\<scanner>, e.g. Profiles\Scanner1, which is
                        // the same folder the profiles are listed from.
                        DateTime lastPublish = m_ServiceClient.LastPublish(Path.Combine(serverProfileFolder, scannerName));
                        retVal = lastPublish > lastDownload;
                    }
                    catch (Exception exc)
                    {
                        excMessage = exc.Message;
                        VRSRepositoryUtilities.WriteToEventLog(VRSRepositoryUtilities.c_VRS_REP
                            , excMessage, EventLogEntryType.Error);
                    }
                }
                else
                {
                    // bad format
                    retVal = true;
                }
            }
            else
            {
                // no file, supposed to download
                retVal = true;
            }

            return retVal;
        }

        /// <summary>
        /// After a successful server download the server's publish time is stored, so
        /// DownloadRequired reports false until the next publish. In that case excMessage carries
        /// any error from storing the time, not from the download.
        /// </summary>
        public RepositoryActionResult DownloadProfiles(string defaultScannerName, out string excMessage)
        {
            RepositoryActionResult result;

            excMessage = string.Empty;
            if (CheckServiceClient())
            {
                result = DownloadServerProfiles(defaultScannerName, out excMessage);
                if (RepositoryActionResult.SuccessServer == result)
                {
                    StoreLastPublished(defaultScannerName, out excMessage);
                }
            }
            else
            {
                // Prefers the reason recorded while creating the client. An empty reason, as when
                // the service was simply not found running, gives the generic resource message.
                excMessage = string.IsNullOrEmpty(m_ServiceExceptionMessage) ?
                    Resources.Error_CannotCreateDownloadService : m_ServiceExceptionMessage;
                result = RepositoryActionResult.ServiceException;
            }

            return result;
        }

        public RepositoryActionResult PublishProfile(ArrayList profileNames, string profilePath
            , string defaultScannerName, out string excMessage)
        {
            RepositoryActionResult result;

            excMessage = string.Empty;
            if (CheckServiceClient())
            {
                result = PublishServerProfile(profileNames, profilePath, defaultScannerName, out excMessage);
            }
            else
            {
                excMessage = string.IsNullOrEmpty(m_ServiceExceptionMessage) ?
                    Resources.Error_CannotCreatePublishService : m_ServiceExceptionMessage;
                result = RepositoryActionResult.ServiceException;
            }

            return result;
        }

        /// <summary>
        /// Same flow as DownloadProfiles, writing the same per-scanner publish marker after a
        /// successful training data download.
        /// </summary>
        public RepositoryActionResult DownloadTrainingData(string defaultScannerName, out string excMessage)
        {
            RepositoryActionResult result;

            excMessage = string.Empty;
            if (CheckServiceClient())
            {
                result = DownloadServerTrainingData(defaultScannerName, out excMessage);
                if (RepositoryActionResult.SuccessServer == result)
                {
                    StoreLastPublished(defaultScannerName, out excMessage);
                }
            }
            else
            {
                excMessage = string.IsNullOrEmpty(m_ServiceExceptionMessage) ?
                    Resources.Error_CannotCreateDownloadService : m_ServiceExceptionMessage;
                result = RepositoryActionResult.ServiceException;
            }

            return result;
        }

        /// <summary>
        /// Publishing does not touch the .download marker; only downloads update it.
        /// </summary>
        public RepositoryActionResult PublishTrainingData(string defaultScannerName, out string excMessage)
        {
            RepositoryActionResult result;

            excMessage = string.Empty;
            if (CheckServiceClient())
            {
                result = PublishServerTrainingData(defaultScannerName, out excMessage);
            }
            else
            {
                excMessage = string.IsNullOrEmpty(m_ServiceExceptionMessage) ?
                    Resources.Error_CannotCreatePublishService : m_ServiceExceptionMessage;
                result = RepositoryActionResult.ServiceException;
            }

            return result;
        }

        /// <summary>
        /// Sends a VirtualPath of &lt;profile&gt;.cps:&lt;machine&gt;:&lt;domain&gt;:&lt;user&gt;,
        /// e.g. Invoice.cps:HOST:DOMAIN:user. When no client can be created, the result stays
        /// Initial and excMessage stays empty, because only an exception sets ServiceException.
        /// </summary>
        public RepositoryActionResult DeletePublishedProfile(string scannerName, string profileToDelete
            , out string excMessage)
        {
            RepositoryActionResult result = RepositoryActionResult.Initial;
            excMessage = string.Empty;

            try
            {
                string profileName;
                string lockStamp = Environment.MachineName + ":" + Environment.UserDomainName
                    + ":" + Environment.UserName;

                profileName = profileToDelete + VRSRepositoryUtilities.c_ProfileExt;
                if (CheckServiceClient())
                {
                    m_ServiceClient.DeleteFile(new StorageFileInfo()
                    {
                        Profile = true,
                        VirtualPath = profileName + ":" + lockStamp,
                        ScannerName = scannerName
                    });
                    result = RepositoryActionResult.SuccessServer;
                }
            }
            catch (Exception exc)
            {
                excMessage = exc.Message;
                result = RepositoryActionResult.ServiceException;
                VRSRepositoryUtilities.WriteToEventLog(VRSRepositoryUtilities.c_VRS_REP
                        , string.Format("DeletePublishedProfile(): {0}", excMessage), EventLogEntryType.Error);
            }

            return result;
        }

        #region Private Members

        /// <summary>
        /// Creates the client when it is missing. A faulted channel cannot be reused, so a faulted
        /// client is aborted and recreated. Returns false when creation left the field null, either
        /// because creation threw or because the service was not found running on a non-workstation
        /// install.
        /// </summary>
        private bool CheckServiceClient()
        {
            if (m_ServiceClient == null)
            {
                CreateServiceClient();
            }
            else if (CommunicationState.Faulted == m_ServiceClient.State)
            {
                m_ServiceClient.Abort();
                CreateServiceClient();
            }

            return m_ServiceClient != null;
        }

        private void CreateServiceClient()
        {
            bool serviceRunning = false;
            try
            {
                // Cleared first so a failed or skipped creation leaves no stale client or message
                // from an earlier attempt.
                m_ServiceClient = null;
                m_ServiceExceptionMessage = string.Empty;
                ServiceController[] services;
                try
                {
                    services = ServiceController.GetServices();
                }
                catch (NotImplementedException)
                {
                    // no service control manager (Mono): the service is not known to run
                    services = new ServiceController[0];
                }
                // Only the first service with exactly the configured name is checked. A stopped or
                // paused service leaves serviceRunning false.
                foreach (ServiceController service in services)
                {
                    if (service.ServiceName.Equals(VRSRepositoryUtilities.c_ServiceName))
                    {
                        serviceRunning = service.Status == ServiceControllerStatus.Running;
                        break;
                    }
                }

                // always connect to the service if client is running on shared element server
                if (serviceRunning || m_Workstation)
                {
                    string host = string.IsNullOrEmpty(VRSRepositoryUtilities.SharedElementServer) ?
                        VRSRepositoryUtilities.c_localhost : VRSRepositoryUtilities.SharedElementServer;
                    string address = string.Format(VRSRepositoryUtilities.c_epAddress, host);
                    EndpointAddress epAddress = new EndpointAddress(address);
                    // Constructing the client does not contact the service, so an unreachable host
                    // shows up only on the first call.
                    m_ServiceClient = new VRSRepositoryServiceClient(epAddress);
                }
            }
            catch (Exception exc)
            {
                m_ServiceExceptionMessage = exc.Message;
                VRSRepositoryUtilities.WriteToEventLog(VRSRepositoryUtilities.c_VRS_REP
                        , string.Format("CreateServiceClient(): {0}", m_ServiceExceptionMessage), EventLogEntryType.Error);
            }
        }

        /// <summary>
        /// Stores the server's LastPublish ticks rather than the local clock, so DownloadRequired
        /// compares one server time with another. The value is written as a decimal string to
        /// &lt;ProfilesFolder&gt;\&lt;scanner&gt;.download. On failure the message is logged and
        /// returned, and the marker is left as it was.
        /// </summary>
        private void StoreLastPublished(string scannerName, out string excMessage)
        {
            excMessage = string.Empty;
            try
            {
                string serverProfileFolder = VRSRepositoryUtilities.GetConfigParamString(VRSRepositoryUtilities.c_VirtualRescanCategory
                    , VRSRepositoryUtilities.c_ServerProfileFolder);
                if (string.IsNullOrEmpty(serverProfileFolder) || serverProfileFolder.Trim().Length == 0)
                {
                    serverProfileFolder = VRSRepositoryUtilities.c_Profiles;
                }
                DateTime published = m_ServiceClient.LastPublish(Path.Combine(serverProfileFolder, scannerName));
                string filepath =
                    string.Format(@"{0}\{1}{2}", VRSRepositoryUtilities.ProfilesFolder
                            , scannerName, VRSRepositoryUtilities.c_DownloadExt);
                File.WriteAllText(filepath, published.Ticks.ToString());
            }
            catch (Exception exc)
            {
                excMessage = exc.Message;
                VRSRepositoryUtilities.WriteToEventLog(VRSRepositoryUtilities.c_VRS_REP
                        , string.Format("StoreLastPublished(): {0}", excMessage), EventLogEntryType.Error);
            }
        }

        /// <summary>
        /// Uploads every file under TrainingDataFolder, recursively, keeping each file's path
        /// relative to ProfilesFolder. Returns FilesNotFound when the folder holds no files.
        /// Returns ServiceException when the folder is missing, a file cannot be read or an upload
        /// fails; files sent before the failure remain on the server.
        /// </summary>
        private RepositoryActionResult PublishServerTrainingData(string scannerName, out string excMessage)
        {
            RepositoryActionResult result = RepositoryActionResult.Initial;
            excMessage = string.Empty;
            Cursor currentCursor = Cursor.Current;
            string serverProfileFolder = string.Empty;

            // get server profile folder from the configuration
            serverProfileFolder = VRSRepositoryUtilities.GetConfigParamString(VRSRepositoryUtilities.c_VirtualRescanCategory
                , VRSRepositoryUtilities.c_ServerProfileFolder);
            if (string.IsNullOrEmpty(serverProfileFolder) || serverProfileFolder.Trim().Length == 0)
            {
                serverProfileFolder = VRSRepositoryUtilities.c_Profiles;
            }

            try
            {
                string[] fileList = Directory.GetFiles(VRSRepositoryUtilities.TrainingDataFolder, "*.*", SearchOption.AllDirectories);
                if (fileList.Length > 0)
                {
                    int startIndex;
                    string virtualPath;
                    string lockStamp = Environment.MachineName + ":" + Environment.UserDomainName
                        + ":" + Environment.UserName;

                    // The original cursor is put back both after the loop and in the catch block.
                    Cursor.Current = Cursors.WaitCursor;
                    foreach (string fileName in fileList)
                    {
                        // Cuts off everything up to and including ProfilesFolder and the separator
                        // after it. Example: with ProfilesFolder C:\VR\bin\Profiles, the file
                        // C:\VR\bin\Profiles\APC\a\b.dat yields APC\a\b.dat. That becomes
                        // Profiles\Scanner1\APC\a\b.dat for scanner Scanner1 with the default
                        // server folder.
                        startIndex = fileName.IndexOf(VRSRepositoryUtilities.ProfilesFolder)
                            + VRSRepositoryUtilities.ProfilesFolder.Length + 1;
                        virtualPath = fileName.Substring(startIndex, fileName.Length - startIndex);

                        virtualPath = Path.Combine(scannerName, virtualPath);
                        virtualPath = Path.Combine(serverProfileFolder, virtualPath);
                        // The stream is disposed only after PutFile returns, so the upload reads
                        // it while it is still open.
                        using (Stream stream = new FileStream(fileName, FileMode.Open, FileAccess.Read))
                        {
                            m_ServiceClient.PutFile(new FileUploadMessage()
                            {
                                VirtualPath = virtualPath,
                                DataStream = stream
                            });
                        }
                    }

                    Cursor.Current = currentCursor;
                    result = RepositoryActionResult.SuccessServer;
                }
                else
                {
                    result = RepositoryActionResult.FilesNotFound;
                }
            }
            catch (Exception exc)
            {
                Cursor.Current = currentCursor;
                excMessage = exc.Message;
                result = RepositoryActionResult.ServiceException;
                VRSRepositoryUtilities.WriteToEventLog(VRSRepositoryUtilities.c_VRS_REP
                        , string.Format("PublishServerTrainingData(): {0}", excMessage), EventLogEntryType.Error);
            }

            return result;
        }

        /// <summary>
        /// Replaces local training data with the server's APC listing for the scanner. The local
        /// folder is deleted only when that listing is non-empty; an empty listing returns
        /// NoServerFiles and keeps the local data. A failed delete is only logged, and the download
        /// then writes over whatever remains.
        /// </summary>
        private RepositoryActionResult DownloadServerTrainingData(string scannerName, out string excMessage)
        {
            RepositoryActionResult result = RepositoryActionResult.Initial;
            excMessage = string.Empty;
            Cursor currentCursor = Cursor.Current;
            string serverProfileFolder = string.Empty;

            // get server profile folder from the configuration
            serverProfileFolder = VRSRepositoryUtilities.GetConfigParamString(VRSRepositoryUtilities.c_VirtualRescanCategory
                , VRSRepositoryUtilities.c_ServerProfileFolder);
            if (string.IsNullOrEmpty(serverProfileFolder) || serverProfileFolder.Trim().Length == 0)
            {
                serverProfileFolder = VRSRepositoryUtilities.c_Profiles;
            }

            try
            {
                StorageFileInfo[] fileList = m_ServiceClient.List(Path.Combine(
                    Path.Combine(serverProfileFolder, scannerName), VRSRepositoryUtilities.c_APC));
                if (fileList.Length > 0)
                {
                    if (Directory.Exists(VRSRepositoryUtilities.TrainingDataFolder))
                    {
                        try
                        {
                            Directory.Delete(VRSRepositoryUtilities.TrainingDataFolder, true);
                        }
                        catch (Exception e)
                        {
                            VRSRepositoryUtilities.WriteToEventLog(VRSRepositoryUtilities.c_VRS_REP
                                       , e.Message, EventLogEntryType.Error);
                        }
                    }
                    if (!Directory.Exists(VRSRepositoryUtilities.TrainingDataFolder))
                    {
                        Directory.CreateDirectory(VRSRepositoryUtilities.TrainingDataFolder);
                    }

                    string fileName;
                    Cursor.Current = Cursors.WaitCursor;
                    foreach (StorageFileInfo file in fileList)
                    {
                        // The server's VirtualPath is taken relative to TrainingDataFolder. A
                        // rooted path, or one with .. that resolves outside that folder, is
                        // skipped with a warning instead of being written.
                        fileName = Path.Combine(VRSRepositoryUtilities.TrainingDataFolder, file.VirtualPath);
                        if (!IsInsideFolder(VRSRepositoryUtilities.TrainingDataFolder, fileName))
                        {
                            VRSRepositoryUtilities.WriteToEventLog(VRSRepositoryUtilities.c_VRS_REP
                                , string.Format("DownloadServerTrainingData(): skipped invalid path {0}", file.VirtualPath)
                                , EventLogEntryType.Warning);
                            continue;
                        }

                        string directoryName = Path.GetDirectoryName(fileName);
                        if (!Directory.Exists(directoryName))
                        {
                            Directory.CreateDirectory(directoryName);
                        }

                        using (Stream stream = m_ServiceClient.GetFile(file))
                        {
                            // A file missing on the server marks the result FilesNotFound, which
                            // the check after the loop keeps instead of SuccessServer. The
                            // remaining files are still downloaded.
                            if (null == stream)
                            {
                                result = RepositoryActionResult.FilesNotFound;
                                continue;
                            }

                            using (var fileStream = new FileStream(fileName, FileMode.Create))
                            {
                                StreamExtensions.CopyTo(stream, fileStream);
                            }
                        }
                    }

                    Cursor.Current = currentCursor;
                    if (RepositoryActionResult.FilesNotFound != result)
                    {
                        result = RepositoryActionResult.SuccessServer;
                    }
                }
                else
                {
                    result = RepositoryActionResult.NoServerFiles;
                }
            }
            catch (Exception exc)
            {
                Cursor.Current = currentCursor;
                excMessage = exc.Message;
                result = RepositoryActionResult.ServiceException;
                VRSRepositoryUtilities.WriteToEventLog(VRSRepositoryUtilities.c_VRS_REP
                        , string.Format("DownloadServerTrainingData(): {0}", excMessage), EventLogEntryType.Error);
            }

            return result;
        }

        private RepositoryActionResult PublishServerProfile(ArrayList profilesToPublish, string profilePath
            , string scannerName, out string excMessage)
        {
            RepositoryActionResult result = RepositoryActionResult.Initial;
            excMessage = string.Empty;
            string serverProfileFolder = string.Empty;

            // get server profile folder from the configuration
            serverProfileFolder = VRSRepositoryUtilities.GetConfigParamString(VRSRepositoryUtilities.c_VirtualRescanCategory
                , VRSRepositoryUtilities.c_ServerProfileFolder);
            if (string.IsNullOrEmpty(serverProfileFolder) || serverProfileFolder.Trim().Length == 0)
            {
                serverProfileFolder = VRSRepositoryUtilities.c_Profiles;
            }

            try
            {
                string fileName;
                string filePath;

                string lockStamp = Environment.MachineName + ":" + Environment.UserDomainName
                    + ":" + Environment.UserName;

                foreach (string profileToPublish in profilesToPublish)
                {
                    fileName = profileToPublish + VRSRepositoryUtilities.c_ProfileExt;
                    filePath = Path.Combine(profilePath, fileName);
                    fileName = Path.Combine(scannerName, fileName);
                    fileName = Path.Combine(serverProfileFolder, fileName);

                    using (Stream stream = new FileStream(filePath, FileMode.Open, FileAccess.Read))
                    {
                        m_ServiceClient.PutFile(new FileUploadMessage()
                        {
                            VirtualPath = fileName,
                            DataStream = stream
                        });
                    }
                }

                result = RepositoryActionResult.SuccessServer;
            }
            catch (Exception exc)
            {
                excMessage = exc.Message;
                result = RepositoryActionResult.ServiceException;
                VRSRepositoryUtilities.WriteToEventLog(VRSRepositoryUtilities.c_VRS_REP
                        , string.Format("PublishServerProfile(): {0}", excMessage), EventLogEntryType.Error);
            }

            return result;
        }

        /// <summary>
        /// Copies each listed server profile to &lt;ProfilesFolder&gt;\&lt;name&gt;.cps, plus a
        /// &lt;name&gt;.shared file, unless &lt;name&gt;.local exists locally. It then removes
        /// local copies of profiles named in the server's .deleted listing. The result reflects the
        /// last profile handled: SuccessServer after a written profile, FilesNotFound after a
        /// missing stream. Skipped or locally kept profiles set FilesNotFound only while the result
        /// is still Initial. Example: A written, B missing, C written gives SuccessServer.
        /// </summary>
        private RepositoryActionResult DownloadServerProfiles(string scannerName, out string excMessage)
        {
            RepositoryActionResult result = RepositoryActionResult.Initial;
            excMessage = string.Empty;
            string serverProfileFolder = string.Empty;

            // get server profile folder from the configuration
            serverProfileFolder = VRSRepositoryUtilities.GetConfigParamString(VRSRepositoryUtilities.c_VirtualRescanCategory
                , VRSRepositoryUtilities.c_ServerProfileFolder);
            if (string.IsNullOrEmpty(serverProfileFolder) || serverProfileFolder.Trim().Length == 0)
            {
                serverProfileFolder = VRSRepositoryUtilities.c_Profiles;
            }

            try
            {
                // Created up front because the .cps and .shared files are written directly into
                // this folder.
                if (!Directory.Exists(VRSRepositoryUtilities.ProfilesFolder))
                {
                    Directory.CreateDirectory(VRSRepositoryUtilities.ProfilesFolder);
                }

                // write downloaded profiles
                string fileName;
                StorageFileInfo[] profileList = m_ServiceClient.List(Path.Combine(serverProfileFolder, scannerName));
                if (profileList.Length > 0)
                {
                    foreach (StorageFileInfo profile in profileList)
                    {
                        // Checked against all three local names the profile can take, so none of
                        // the later writes or deletes can land outside ProfilesFolder.
                        if (!IsProfilePathInsideFolder(profile.VirtualPath))
                        {
                            VRSRepositoryUtilities.WriteToEventLog(VRSRepositoryUtilities.c_VRS_REP
                                , string.Format("DownloadServerProfiles(): skipped invalid path {0}", profile.VirtualPath)
                                , EventLogEntryType.Warning);
                            if (RepositoryActionResult.Initial == result)
                            {
                                result = RepositoryActionResult.FilesNotFound;
                            }
                            continue;
                        }

                        fileName = Path.Combine(VRSRepositoryUtilities.ProfilesFolder, profile.VirtualPath
                            + VRSRepositoryUtilities.c_LocalExt);
                        if (!File.Exists(fileName))
                        {
                            fileName = Path.Combine(VRSRepositoryUtilities.ProfilesFolder, profile.VirtualPath
                                + VRSRepositoryUtilities.c_ProfileExt);

                            using (Stream stream = m_ServiceClient.GetFile(profile))
                            {
                                if (null == stream)
                                {
                                    result = RepositoryActionResult.FilesNotFound;
                                    continue;
                                }
                                else
                                {
                                    using (var fileStream = new FileStream(fileName, FileMode.Create))
                                    {
                                        StreamExtensions.CopyTo(stream, fileStream);
                                    }
                                }
                            }

                            fileName = Path.Combine(VRSRepositoryUtilities.ProfilesFolder, profile.VirtualPath
                                + VRSRepositoryUtilities.c_SharedExt);
                            // Holds the local download time in the current culture's full
                            // date/time pattern; this class only writes it and does not read it
                            // back.
                            File.WriteAllText(fileName, DateTime.Now.ToString("F"));
                            result = RepositoryActionResult.SuccessServer;
                        }
                        else
                        {
                            // don't overwrite local profiles with the same name
                            if (RepositoryActionResult.Initial == result)
                            {
                                result = RepositoryActionResult.FilesNotFound;
                            }
                        }
                    }
                }

                // delete profiles
                StorageFileInfo[] deleteFileList = m_ServiceClient.List(Path.Combine(Path.Combine(serverProfileFolder
                    , scannerName), VRSRepositoryUtilities.c_DeletedProfileExt));
                if (deleteFileList.Length > 0)
                {
                    fileName = string.Empty;
                    foreach (StorageFileInfo profile in deleteFileList)
                    {
                        if (!IsProfilePathInsideFolder(profile.VirtualPath))
                        {
                            VRSRepositoryUtilities.WriteToEventLog(VRSRepositoryUtilities.c_VRS_REP
                                , string.Format("DownloadServerProfiles(): skipped invalid path {0}", profile.VirtualPath)
                                , EventLogEntryType.Warning);
                            continue;
                        }

                        fileName = Path.Combine(VRSRepositoryUtilities.ProfilesFolder, profile.VirtualPath
                            + VRSRepositoryUtilities.c_LocalExt);
                        // A profile with a .local file is left in place, matching the download
                        // rule that local profiles are not overwritten.
                        if (!File.Exists(fileName))
                        {
                            fileName = Path.Combine(VRSRepositoryUtilities.ProfilesFolder, profile.VirtualPath
                                + VRSRepositoryUtilities.c_ProfileExt);
                            DeleteFile(fileName);

                            fileName = Path.Combine(VRSRepositoryUtilities.ProfilesFolder, profile.VirtualPath
                                + VRSRepositoryUtilities.c_SharedExt);
                            DeleteFile(fileName);
                        }
                    }
                }

                // Overrides any per-profile result: two empty listings mean the server has nothing
                // for this scanner.
                if (profileList.Length == 0 && deleteFileList.Length == 0)
                {
                    result = RepositoryActionResult.NoServerFiles;
                }
            }
            catch (Exception exc)
            {
                excMessage = exc.Message;
                result = RepositoryActionResult.ServiceException;
                VRSRepositoryUtilities.WriteToEventLog(VRSRepositoryUtilities.c_VRS_REP
                        , string.Format("DownloadServerProfiles(): {0}", excMessage), EventLogEntryType.Error);
            }

            return result;
        }

        /// <summary>
        /// Requires all three derived names to pass, so a single escaping name rejects the whole
        /// profile.
        /// </summary>
        private static bool IsProfilePathInsideFolder(string virtualPath)
        {
            string folder = VRSRepositoryUtilities.ProfilesFolder;
            return IsInsideFolder(folder, Path.Combine(folder, virtualPath + VRSRepositoryUtilities.c_LocalExt))
                && IsInsideFolder(folder, Path.Combine(folder, virtualPath + VRSRepositoryUtilities.c_ProfileExt))
                && IsInsideFolder(folder, Path.Combine(folder, virtualPath + VRSRepositoryUtilities.c_SharedExt));
        }

        /// <summary>
        /// Both paths are made absolute and normalized, and the base gets a trailing separator so a
        /// sibling such as ...\ProfilesOld does not match ...\Profiles. Example: base
        /// C:\VR\bin\Profiles with C:\VR\bin\Profiles\..\x.cps resolves to C:\VR\bin\x.cps, which
        /// fails. The comparison ignores case.
        /// </summary>
        private static bool IsInsideFolder(string baseFolder, string filePath)
        {
            string basePath = Path.GetFullPath(baseFolder);
            if (!basePath.EndsWith(Path.DirectorySeparatorChar.ToString()))
            {
                basePath += Path.DirectorySeparatorChar;
            }

            string fullPath = Path.GetFullPath(filePath);
            return fullPath.StartsWith(basePath, StringComparison.OrdinalIgnoreCase);
        }

        private void DeleteFile(string strFilePath)
        {
            if (File.Exists(strFilePath))
            {
                FileAttributes fileAttr = File.GetAttributes(strFilePath);
                // File.Delete refuses read-only files, so that attribute is cleared first. A file
                // that does not exist is ignored.
                File.SetAttributes(strFilePath, fileAttr & ~FileAttributes.ReadOnly);
                File.Delete(strFilePath);
            }
        }

        #endregion // Private Members

        #region Private Fields

        /// <summary>
        /// Instance returned by GetInstance; only CreateInstance sets it.
        /// </summary>
        private static VRSRepositoryServiceProxy m_ProxyManager = null;
        /// <summary>
        /// Null before creation, after Terminate, or while the service is unavailable. The
        /// download, publish and delete operations go through CheckServiceClient first, while
        /// DownloadRequired uses the field as it stands.
        /// </summary>
        private VRSRepositoryServiceClient m_ServiceClient = null;
        /// <summary>
        /// Last creation error; empty when creation succeeded or was skipped.
        /// </summary>
        private string m_ServiceExceptionMessage = string.Empty;
        private bool m_Workstation = false;
        private bool m_Server = false;
        private bool m_Standalone = false;

        #endregion // Private Fields
    }
}
