using System.Threading;
using System.Windows.Forms;
using Galtarix.Eclipse.Toolkit.Storage;
using Galtarix.Vrs.Ocr;
using WelraNia.FSC.Shared;
using WelraNia.VSC.Shared;
using DevExpress.XtraBars.Ribbon;
using WelraNia.Common;
using WelraNia.UI.Common.Utilities;

namespace WelraNia.UI.MainForm.Forms
{
    /// <summary>
    /// The fast-scan form of the main window: the fast-scan app's settings, resources and help, the
    /// caller's file types, and Save All into the caller's output folder.
    /// </summary>
    public partial class MainForm
    {
        /// <summary>
        /// The OCR engine the fast-scan app loaded; it writes the text and searchable PDF outputs.
        /// </summary>
        private IOcrEngine m_oOcrEngine;

        private bool IsFastScan
        {
            get { return _applicationSettings is FscApplicationSettings; }
        }

        private VscApplicationSettings ScanConsoleSettings
        {
            get { return (VscApplicationSettings)_applicationSettings; }
        }

        /// <summary>
        /// Initialize the object for the fast-scan app.
        /// </summary>
        public void InitializeMainForm(ref IOcrEngine oOcrEngine)
        {
            m_oOcrEngine = oOcrEngine;
            m_oOemResourceManager = FastScanConsoleResources.GetInstance();
            _applicationSettings = FscApplicationSettings.GetInstance();
            Initialize();

            // The file type gallery offers the file types the caller asked for. The multi-page TIFF
            // item is "TIFF": its tag names that output type and matches the TIFF compressions' tags.
            GalleryItemCollection fileTypeItems = galleryDropDown_Home_File_Type.Gallery.Groups[0].Items;
            fileTypeItems.Clear();
            foreach (FileTypeInformation fileType in _applicationSettings.FileTypes)
            {
                string strExtension = UtilityHelper.GetFileTypeExtension(fileType.FileType).ToUpper();
                string strName = fileType.FileType == OutputType.MultiTIF ? "TIFF"
                                 : UtilityHelper.GetOutputType(strExtension) == fileType.FileType ? strExtension : fileType.FileType.ToString();
                fileTypeItems.Add(new GalleryItem { Caption = strName, Tag = strName });
            }
        }

        /// <summary>
        /// Saves all pages, named after the caller's file name, into the caller's output folder.
        /// </summary>
        private DialogResult SaveToOutputFolder()
        {
            bool bSaved = _commandsManager.SaveAll(_applicationSettings.OutputFileType, _applicationSettings.OutputFileCompression,
                                                   _applicationSettings.IsMultiPage, m_oOcrEngine, CancellationToken.None);
            _commandsManager.SaveCompletedOrCancelled();
            return bSaved ? DialogResult.OK : DialogResult.Cancel;
        }

        private static FscHelpTopic GetFastScanHelpID(ScanConsoleHelpTopic helpID)
        {
            switch (helpID)
            {
                case ScanConsoleHelpTopic.ApplicationButton:
                    return FscHelpTopic.GaltarixButton;
                case ScanConsoleHelpTopic.Home:
                    return FscHelpTopic.Home;
                case ScanConsoleHelpTopic.Scan:
                    return FscHelpTopic.ScanSettings;
                case ScanConsoleHelpTopic.View:
                    return FscHelpTopic.Resources;
                default:
                    return FscHelpTopic.MainHelp;
            }
        }
    }
}
