namespace WelraNia.Administration.Console.VRSRepository
{
    /// <summary>
    /// Possible repository action result codes.
    /// </summary>
    public enum RepositoryActionResult
    {
        /// <summary>
        /// Initial value, no action performed yet.
        /// </summary>
        Initial,

        /// <summary>
        /// Server publish/download successful.
        /// </summary>
        SuccessServer,

        /// <summary>
        /// Local publish/download successful.
        /// </summary>
        SuccessLocal,

        /// <summary>
        /// No files on server when trying to publish.
        /// </summary>
        NoServerFiles,

        /// <summary>
        /// No local files when trying to download to server (QA Service Backup service needed to publish from workstation local).
        /// </summary>
        NoLocalFiles,

        /// <summary>
        /// Server download failed
        /// </summary>
        ServerDownloadFailed,

        /// <summary>
        /// Server publish failed.
        /// </summary>
        ServerPublishFailed,

        /// <summary>
        /// Local download failed.
        /// </summary>
        LocalDownloadFailed,

        /// <summary>
        /// Local publish failed.
        /// </summary>
        LocalPublishFailed,

        /// <summary>
        /// Local data source is not set in the QA Service options.
        /// </summary>
        LocalFolderUndefined,

        /// <summary>
        /// Profile for a trigger pattern exists on both source and destination and user
        /// doesn't want to overwrite it.
        /// </summary>
        ProfileNotOverwritten,

        /// <summary>
        /// Source folder for a given product version does not exist.
        /// </summary>
        FolderNotFound,

        /// <summary>
        /// No files were found in the source folder for a given product version.
        /// </summary>
        FilesNotFound,

        /// <summary>
        /// Copy failed.
        /// </summary>
        CopyException,

        /// <summary>
        /// Could not connect to the service for communicate (publish or download to local machine).
        /// </summary>
        ServiceException,

        // The names the profile manager (004) uses for the same results.
        SUCCESS = SuccessServer,
        FAILURE_SERVERPROFILESNOTFOUND = NoServerFiles,
        FAILURE_FOLDERNOTFOUND = FolderNotFound,
        FAILURE_NOFILESFOUND = FilesNotFound,
        FAILURE_FILEOPERATIONFAILED = ServerPublishFailed,
        FAILURE_SYSTEMEXCEPTION = ServiceException
    }
}
