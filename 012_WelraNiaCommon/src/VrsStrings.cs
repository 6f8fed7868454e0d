using WelraNia.Common.Properties;
using System;

namespace WelraNia.Common
{
    public class VrsStrings
    {
        private static VrsStrings sm_oInstance;
        public static VrsStrings GetInstance()
        {
            if (sm_oInstance == null)
            {
                sm_oInstance = new VrsStrings();
            }

            return sm_oInstance;
        }

        VrsStrings()
        {
        }

        /// <summary>
        /// Gets the caption-"Select a picture file(s)"
        /// </summary>
        /// <value>The import_ browse dialog title.</value>
        public string Caption_Import_BrowseDialogTitle
        {
            get
            {
                return Resources.Caption_Import_BrowseDialogTitle;
            }
        }
        /// <summary>
        /// BMP files
        /// </summary>
        /// <value>The file_ type_ BMP.</value>
        public string File_Type_BMP
        {
            get
            {
                return Resources.File_Type_BMP;
            }
        }
        /// <summary>
        /// JPG, JPEG files
        /// </summary>
        /// <value>The file_ type_ JP g_ JPEG.</value>
        public string File_Type_JPG_JPEG
        {
            get
            {
                return Resources.File_Type_JPG_JPEG;
            }
        }
        /// <summary>
        /// PDF files
        /// </summary>
        /// <value>The file_ type_ PDF.</value>
        public string File_Type_PDF
        {
            get
            {
                return Resources.File_Type_PDF;
            }
        }
        /// <summary>
        /// PNG files
        /// </summary>
        /// <value>The file_ type_ PNG.</value>
        public string File_Type_PNG
        {
            get
            {
                return Resources.File_Type_PNG;
            }
        }
        /// <summary>
        /// TIF files
        /// </summary>
        /// <value>The file_ type_ TIF.</value>
        public string File_Type_TIF
        {
            get
            {
                return Resources.File_Type_TIF;
            }
        }
        /// <summary>
        /// Microsoft Word Document 07 (.docx)
        /// </summary>
        /// <value>The file_ type_ DOCX.</value>
        public string File_Type_DOCX
        {
            get
            {
                return Resources.File_Type_DOCX;
            }
        }
        /// <summary>
        /// Microsoft PowerPoint Presentation 07 (.pptx)
        /// </summary>
        /// <value>The file_ type_ PPT.</value>
        public string File_Type_PPTX
        {
            get
            {
                return Resources.File_Type_PPTX;
            }
        }
        /// <summary>
        /// Microsoft Excel Spreadsheet 07 (.xlsx)
        /// </summary>
        /// <value>The file_ type_ XLS.</value>
        public string File_Type_XLSX
        {
            get
            {
                return Resources.File_Type_XLSX;
            }
        }

        /// <summary>
        /// Gets the import_ image label.
        /// </summary>
        /// <value>The import_ image label.</value>
        public string Import_ImageLabel
        {
            get
            {
                return Resources.Import_ImageLabel;
            }
        }

        /// <summary>
        /// Gets the import_ save_ file_ type.
        /// </summary>
        /// <value>The import_ save_ file_ type.</value>
        public string Import_Save_File_Type
        {
            get
            {
                return Resources.Import_Save_File_Type;
            }
        }

        /// <summary>
        /// Gets the message_ delete multiple images.
        /// </summary>
        /// <value>The message_ delete multiple images.</value>
        public string Message_DeleteMultipleImages
        {
            get
            {
                return Resources.Message_DeleteMultipleImages;
            }
        }

        /// <summary>
        /// Gets the message_ delete one image.
        /// </summary>
        /// <value>The message_ delete one image.</value>
        public string Message_DeleteOneImage
        {
            get
            {
                return Resources.Message_DeleteOneImage;
            }
        }
        /// <summary>
        /// Save Document &quot;{0}&quot; before it Closed?
        /// </summary>
        /// <value>The message_ save document before closed.</value>
        public string Message_SaveDocumentBeforeClosed
        {
            get
            {
                return Resources.Message_SaveDocumentBeforeClosed;
            }
        }
        /// <summary>
        /// Back Side
        /// </summary>
        /// <value>The page_ back_ side.</value>
        public string Page_Back_Side
        {
            get
            {
                return Resources.Page_Back_Side;
            }
        }
        /// <summary>
        /// Front Side
        /// </summary>
        /// <value>The page_ front_ side.</value>
        public string Page_Front_Side
        {
            get
            {
                return Resources.Page_Front_Side;
            }
        }

        /// <summary>
        /// Gets the settings display value for None.
        /// </summary>
        /// <value>The performance_ settings value_ none.</value>
        public string Performance_SettingsValue_None
        {
            get
            {
                return Resources.Performance_SettingsValue_None;
            }
        }

        /// <summary>
        /// Gets the settings display value for &quot;Rotate_000&quot;.
        /// </summary>
        /// <value>The performance_ settings value_ rotate_000.</value>
        public string Performance_SettingsValue_Rotate_000
        {
            get
            {
                return Resources.Performance_SettingsValue_Rotate_000;
            }
        }

        /// <summary>
        /// Gets the settings display value for &quot;Rotate_090&quot;.
        /// </summary>
        /// <value>The performance_ settings value_ rotate_090.</value>
        public string Performance_SettingsValue_Rotate_090
        {
            get
            {
                return Resources.Performance_SettingsValue_Rotate_090;
            }
        }

        /// <summary>
        /// Gets the settings display value for &quot;Rotate_180&quot;.
        /// </summary>
        /// <value>The performance_ settings value_ rotate_180.</value>
        public string Performance_SettingsValue_Rotate_180
        {
            get
            {
                return Resources.Performance_SettingsValue_Rotate_180;
            }
        }

        /// <summary>
        /// Gets the settings display value for &quot;Rotate_270&quot;.
        /// </summary>
        /// <value>The performance_ settings value_ rotate_270.</value>
        public string Performance_SettingsValue_Rotate_270
        {
            get
            {
                return Resources.Performance_SettingsValue_Rotate_270;
            }
        }

        /// <summary>
        /// Gets the settings display value for &quot;Rotate090&quot;.
        /// </summary>
        /// <value>The performance_ settings value_ rotat e090.</value>
        public string Performance_SettingsValue_Rotate090
        {
            get
            {
                return Resources.Performance_SettingsValue_Rotate090;
            }
        }

        /// <summary>
        /// Gets the settings display value for &quot;Rotate180&quot;.
        /// </summary>
        /// <value>The performance_ settings value_ rotat e180.</value>
        public string Performance_SettingsValue_Rotate180
        {
            get
            {
                return Resources.Performance_SettingsValue_Rotate180;
            }
        }

        /// <summary>
        /// Gets the settings display value for &quot;Rotate270&quot;.
        /// </summary>
        /// <value>The performance_ settings value_ rotat e270.</value>
        public string Performance_SettingsValue_Rotate270
        {
            get
            {
                return Resources.Performance_SettingsValue_Rotate270;
            }
        }

        /// <summary>
        /// Gets the settings display value for &quot;Both Sides&quot;.
        /// </summary>
        /// <value>The performance_ sides_ both.</value>
        public string Performance_Sides_Both
        {
            get
            {
                return Resources.Performance_Sides_Both;
            }
        }

        /// <summary>
        /// Gets the settings display value for &quot;Single Side&quot;.
        /// </summary>
        /// <value>The performance_ sides_ one.</value>
        public string Performance_Sides_One
        {
            get
            {
                return Resources.Performance_Sides_One;
            }
        }

        /// <summary>
        /// File &quot;{0}&quot; already existed in merge destination path, do you want to override it?
        /// </summary>
        /// <value>The process existed file.</value>
        public string ProcessExistedFile
        {
            get
            {
                return Resources.ProcessExistedFile;
            }
        }

        /// <summary>
        /// The following file(s) already existed in merge destination path, do you want to override it?
        /// </summary>
        /// <value>The process multi existed files.</value>
        public string ProcessMultiExistedFiles
        {
            get
            {
                return Resources.ProcessMultiExistedFiles;
            }
        }

        /// <summary>
        /// Gets the caption for an image view window, typically a format string expecting a path to the image in a View window.
        /// </summary>
        /// <value>The single image viewer_ title.</value>
        public string SingleImageViewer_Title
        {
            get
            {
                return Resources.SingleImageViewer_Title;
            }
        }

        /// <summary>
        /// Gets the caption for a View window when for when no image present, typically displayed in absence of a file path.
        /// </summary>
        /// <value>The single image viewer_ title_ no image.</value>
        public string SingleImageViewer_Title_NoImage
        {
            get
            {
                return Resources.SingleImageViewer_Title_NoImage;
            }
        }

        public string BatchThumbnailViewer_ZoomModeIsNotSupported => Resources.BatchThumbnailViewer_ZoomModeIsNotSupported;

        public string BatchThumbnailViewer_ZoomScaleFormat => Resources.BatchThumbnailViewer_ZoomScaleFormat;

        public string Title_DocumentFull_PluralTotal_PluralSelected => Resources.Title_DocumentFull_PluralTotal_PluralSelected;

        public string Title_DocumentFull_PluralTotal_SingularSelected => Resources.Title_DocumentFull_PluralTotal_SingularSelected;

        public string Title_DocumentFull_SingularTotal_PluralSelected => Resources.Title_DocumentFull_SingularTotal_PluralSelected;

        public string Title_DocumentFull_SingularTotal_SingularSelected => Resources.Title_DocumentFull_SingularTotal_SingularSelected;

        /// <summary>
        /// Gets the FilePathTooLong string.
        /// </summary>
        public string FilePathTooLong => Resources.FILE_PATH_TOO_LONG;

        public string FilePathTooLongTitle => Resources.DESTINATION_PATH_TOO_LONG_TITLE;

        /// <summary>
        /// Defines the message displayed when a user selects 'All Available Themes" as the Scan Theme
        /// </summary>
        public string All_Available_Themes => Resources.All_Available_Themes;

        public string Caption_VirtualReScan => Resources.Caption_VirtualReScan;
        /// <summary>
        /// Translation Resource: ERROR 0: {0}\nERROR 1: {1}
        /// </summary>
        public string ERROR_0_1_Format => Resources.ERROR_SYSTEM_ERROR;

        /// <summary>
        /// Translation Resource: Online help cannot be displayed due to system error.\n\nPlease see the separate technical documentation included with your Virtual ReScan download.
        /// </summary>
        public string ERROR_CANNOT_START_HELP => Resources.ERROR_CANNOT_START_HELP;
    }
}
