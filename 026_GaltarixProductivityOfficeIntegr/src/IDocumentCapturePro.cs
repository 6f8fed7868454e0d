namespace Galtarix.Productivity.Office.Integrations
{
    using System;
    using System.Windows.Forms;

    /// <summary>
    /// Fast Scan profile
    /// </summary>
    public enum VrsScanProfile
    {
        /// <summary>
        /// Color only scan
        /// </summary>
        ColorOnly = 0,

        /// <summary>
        /// Color or Black and White
        /// </summary>
        ColorOrBlackAndWhite,

        /// <summary>
        /// Black and White
        /// </summary>
        BlackAndWhite,

        vrsColorOnly = ColorOnly,
        vrsColorOrBlackAndWhite = ColorOrBlackAndWhite,
        vrsBlackAndWhiteOnly = BlackAndWhite,
    }

    /// <summary>
    /// Scan mode
    /// </summary>
    public enum VrsScanMode
    {
        /// <summary>
        /// Fast Scan mode
        /// </summary>
        FastScan,

        /// <summary>
        /// Scan With Preview mode
        /// </summary>
        ScanWithPreview,

        vrsScanResponsive = FastScan,
        vrsScanWithPreview = ScanWithPreview,
    }
    
    /// <summary>
    /// Microsoft Office version
    /// </summary>
    public enum OfficeVersion
    {
        /// <summary>
        /// Unknown.
        /// </summary>
        Unknown = 0,

        /// <summary>
        /// Office 2010.
        /// </summary>
        Office2010,

        /// <summary>
        /// Office 2013.
        /// </summary>
        Office2013,

        /// <summary>
        /// Office 2016.
        /// </summary>
        Office2016,

        /// <summary>
        /// Office 2019.
        /// </summary>
        Office2019,
    }

    /// <summary>
    /// Application type for Output Option
    /// </summary>
    public enum FastScanOutputAppType
    {
        /// <summary>
        /// Unknown Type
        /// </summary>
        Unknown = 0,

        /// <summary>
        /// Windows Explorer
        /// </summary>
        WindowExplorer = 1,

        /// <summary>
        /// Microsoft Excel
        /// </summary>
        MsExcel = 2,

        /// <summary>
        /// Microsoft Outlook
        /// </summary>
        MsOutlook = 3,

        /// <summary>
        /// Microsoft PowerPoint
        /// </summary>
        MsPowerPoint = 4,

        /// <summary>
        /// Microsoft Word
        /// </summary>
        MsWord = 5,
    }
}
