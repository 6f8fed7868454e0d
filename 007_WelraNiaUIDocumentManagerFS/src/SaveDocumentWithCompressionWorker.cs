/*
 * Passes a save request to the archiver that fits its output type and returns the count that
 * archiver reports. BMP, GIF, JPEG, PNG and single TIFF go to SinglePageDocumentArchiver, one file
 * per page. Multi-page TIFF, Group 4 TIFF, XPS and PDF go to MultiPagesDocumentArchiver, one file
 * for all pages. A null request or any other output type writes nothing and returns 0.
 */
using System.Collections.Generic;
using System.ComponentModel;
using Galtarix.Eclipse.Toolkit.Storage;
using WelraNia.UI.Common.JobBaseManager;

namespace WelraNia.UI.DocumentManagerFS
{
    /// <summary>
    /// Holds the pages to save, the base file name, the destination folder, the target type and the
    /// compression, as handed to Convert.
    /// </summary>
    class SaveWithCompressionData
    {
        public IList<PageBase> Pages;
        public string OutputFileName, Destination;
        public OutputType OutputType;
        public CompressionFormat CompressionFormat;

    }
    class SaveDocumentWithCompressionWorker
    {
        SaveWithCompressionData m_oSaveWithCompressionData;

        public SaveDocumentWithCompressionWorker(SaveWithCompressionData oSaveWithCompressionData)
        {
            m_oSaveWithCompressionData = oSaveWithCompressionData;
        }

        public int DoWork(BackgroundWorker worker)
        {
            if (m_oSaveWithCompressionData != null)
            {

                // A new archiver is built for each call, wrapping the request's page list.
                if (m_oSaveWithCompressionData.OutputType == OutputType.BMP
                    || m_oSaveWithCompressionData.OutputType == OutputType.GIF
                    || m_oSaveWithCompressionData.OutputType == OutputType.JPEG
                    || m_oSaveWithCompressionData.OutputType == OutputType.PNG
                    || m_oSaveWithCompressionData.OutputType == OutputType.TIF_SINGLE)
                {
                    return new SinglePageDocumentArchiver(m_oSaveWithCompressionData.Pages).Convert(m_oSaveWithCompressionData.OutputFileName,
                        m_oSaveWithCompressionData.Destination,
                        m_oSaveWithCompressionData.OutputType,
                        m_oSaveWithCompressionData.CompressionFormat,
                        worker);
                }
                else if (m_oSaveWithCompressionData.OutputType == OutputType.TIF_MULTI
                    || m_oSaveWithCompressionData.OutputType == OutputType.Tiff_Group4
                    || m_oSaveWithCompressionData.OutputType == OutputType.Xps
                    || m_oSaveWithCompressionData.OutputType == OutputType.PDF)
                {
                    return new MultiPagesDocumentArchiver(m_oSaveWithCompressionData.Pages).Convert(m_oSaveWithCompressionData.OutputFileName,
                        m_oSaveWithCompressionData.Destination,
                        m_oSaveWithCompressionData.OutputType,
                        m_oSaveWithCompressionData.CompressionFormat,
                        worker);
                }
            }

            // Reached for null data or an output type outside both groups, so the caller sees 0
            // pages written.
            return 0;
        }
    }
}
