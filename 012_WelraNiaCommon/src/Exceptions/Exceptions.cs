/*
 * Defines the application's exceptions. Each one builds its message from a localized resource
 * string filled with the constructor's arguments.
 */
using System;
using System.IO;
using WelraNia.Common.Properties;

namespace WelraNia.Common.Exceptions {
    public class InvalidFirstCharException : Exception {
        public InvalidFirstCharException () : base (Resources.Error_InvalidFirstChar) {
        }
    }

    public class InvalidLastCharException : Exception {
        public InvalidLastCharException () : base (Resources.Error_InvalidLastChar) {
        }
    }

    public class InvalidNameException : Exception {
        public InvalidNameException () : base (Resources.Error_NameNotAllowed) {
        }
    }

    /// <summary>
    /// Derives from FileNotFoundException, so handlers for that type or for IOException also catch
    /// it. The message constructor does not set the base FileName property.
    /// </summary>
    public class FileDoesNotExistException : FileNotFoundException {
        public FileDoesNotExistException () : base () {
        }

        public FileDoesNotExistException (string strFileName)
            : base (string.Format (Resources.Error_FileDoesNotExist, strFileName)) {
        }
    }

    public class HelpDirectoryNotFoundException : DirectoryNotFoundException {
        public HelpDirectoryNotFoundException () {
        }

        /// <summary>
        /// A line break is passed as the first format argument, ahead of the directory, so the
        /// resource text can put the path on its own line.
        /// </summary>
        public HelpDirectoryNotFoundException (string strDirectory)
            : base (string.Format (Resources.Error_HelpDirectoryNotFoundException, Environment.NewLine, strDirectory)) {
        }
    }

    public class FileCreationFailedException : Exception {
        public FileCreationFailedException () : base () {
        }

        /// <summary>
        /// Arguments go to the resource format in the order file name, error code, error message.
        /// </summary>
        public FileCreationFailedException(string strFileName, int nErrorCode, string strErrorMsg)
            : base(string.Format(Resources.Error_FileCreationFailed,
                strFileName, nErrorCode, strErrorMsg)) {
        }
    }

    public class FileSavingFailedException : Exception {
        public FileSavingFailedException(string fileName, string errorMessage)
            : base (string.Format (Resources.Error_FileSaveFailed, fileName, errorMessage)) {
        }
    }

    public class PageLimitExceededException : Exception {
        /// <summary>
        /// Arguments go to the resource format in the order application name, then page limit.
        /// </summary>
        public PageLimitExceededException (string strApplicationName, int nMaximumDemoPages)
            : base(string.Format(Resources.Error_PageLimitExceeded, strApplicationName,
                                nMaximumDemoPages)) {
        }
    }
}
