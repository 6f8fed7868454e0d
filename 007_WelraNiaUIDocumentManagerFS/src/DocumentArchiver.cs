/*
 * Converts the pages of a scanned document into files on disk, either one file per page or one
 * file that holds every page. A caller picks SinglePageDocumentArchiver or
 * MultiPagesDocumentArchiver. Its Convert builds each target path, deletes any old file there,
 * calls one of the shared SaveAs methods and reports progress through a BackgroundWorker. Every
 * SaveAs method copies its inputs into a fresh temporary folder and runs a native or image-storage
 * conversion while holding the shared ImageStorage.Lock. It then moves the result to the target
 * and deletes the temporary folder, and any failure along the way reaches the caller as a
 * FileSavingFailedException.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using Galtarix.Eclipse.Toolkit.Storage;
using WelraNia.UI.Common.JobBaseManager;
using WelraNia.Common;
using WelraNia.Common.Exceptions;
using Galtarix.Eclipse.Toolkit;
using System.Runtime.InteropServices;

namespace WelraNia.UI.DocumentManagerFS
{
    /// <summary>
    /// Binds the native conversion entry point used by SaveAsBMP and SaveAsPNG; those callers treat
    /// a return of 0 as success and any other value as a status code to turn into an error.
    /// </summary>
    class NativeImgConv
    {
        /// <summary>
        /// Called with the StdCall convention, and the DLL is looked for only in the directory of
        /// this assembly, so it has to be deployed next to it.
        /// </summary>
        [DllImport("ImgConv.dll", EntryPoint = "ImgConvSameNameFastScan", CallingConvention = CallingConvention.StdCall)]
        [DefaultDllImportSearchPaths(DllImportSearchPath.AssemblyDirectory)]
        public static extern int ImgConvSameNameFastScan(string strInFilename,
            string strOutDirname, int nOutType, int nCompressionQuality, int nNameType, string strOutputFileName);

    }


    /// <summary>
    /// Progress payload handed to BackgroundWorker.ReportProgress as the user state, so a handler
    /// can show the page position beside the percentage.
    /// </summary>
    class ImageSavedReport
    {
        /// <summary>
        /// Pages finished so far as counted by the caller: 1-based in SinglePageDocumentArchiver,
        /// and 0 and then the total in MultiPagesDocumentArchiver.
        /// </summary>
        public int CurrentPage;
        public int PageCount;
    }


    /// <summary>
    /// Base for the archivers: holds the page list and supplies path building, removal of old
    /// output, progress reporting and one save routine per format, while each subclass decides in
    /// Convert how pages map to files and returns how many pages it counts as written.
    /// </summary>
    abstract class DocumentArchiver
    {
        /// <summary>
        /// Stored as the reference passed to the constructor, so changes the caller makes to the
        /// list before Convert runs are seen by Convert.
        /// </summary>
        protected IList<PageBase> m_oPageBases;

        /// <summary>
        /// Writes into destination with strFileName as the base name and returns a page count;
        /// worker may be null, in which case ReportProgress sends nothing.
        /// </summary>
        public abstract int Convert(string strFileName, string destination, OutputType outputType, CompressionFormat compressionFormat, BackgroundWorker worker);

        protected DocumentArchiver(IList<PageBase> pageBases)
        {
            m_oPageBases = pageBases;
        }

        /**
        * Build output file name
        */
        protected string BuildOutputFileName(string outputPath, string fileName)
        {
            // Path.Combine returns fileName alone when it is rooted, so outputPath only applies to
            // relative names; for example "out" and "scan0001.png" give "out\scan0001.png".
            return Path.Combine(outputPath, fileName);
        }

        /// <summary>
        /// Deletes any file already at the target path before a save writes there, so a failed save
        /// leaves no earlier file under that name; returns true in every case, whether or not a
        /// file existed.
        /// </summary>
        protected bool EnsureOutput(string strFilePath)
        {
            if (File.Exists(strFilePath))
            {
                File.Delete(strFilePath);
            }
            return true;
        }

        /// <summary>
        /// Turns a page position into a whole percentage by integer division and sends it with an
        /// ImageSavedReport; for example page 3 of 8 gives 300 / 8 = 37. Nothing is sent when
        /// worker is null or does not report progress.
        /// </summary>
        protected void ReportProgress(BackgroundWorker worker, int nCurrentPage, int nPageCount)
        {
            if (worker != null && worker.WorkerReportsProgress)
            {
                int nPercentage = 0;
                // A zero page count would divide by zero, so an empty document reports 0 percent.
                if (nPageCount != 0)
                {
                    nPercentage = nCurrentPage * 100 / nPageCount;
                }

                ImageSavedReport oImgSavedReport = new ImageSavedReport { CurrentPage = nCurrentPage, PageCount = nPageCount };

                worker.ReportProgress(nPercentage, oImgSavedReport);
            }
        }

        /// <summary>
        /// Copies one page into a temporary folder, converts it with the native converter into an
        /// Output subfolder and moves the result to outputFileName. The converter does not return
        /// the produced name, so it is derived as the copied file's base name with a .bmp
        /// extension: a copy named p1.tif is expected as Output\p1.bmp.
        /// </summary>
        protected void SaveAsBMP(string inputFileName, string outputFileName, CompressionFormat compressionFormat)
        {
            try
            {
                string strNewImagePath;
                // The random name under the system temp folder keeps concurrent saves apart; the
                // folder is created before the lock is taken but deleted inside it.
                string tempFolder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());

                if (!Directory.Exists(tempFolder))
                {
                    Directory.CreateDirectory(tempFolder);
                }

                //Avoid accessing to extracted component Object concurrently in multi threads.
                lock (ImageStorage.Lock)
                {
                    // The finally below removes the temporary folder whether the copy, the
                    // conversion or the move fails, and it ignores errors from that removal so
                    // they cannot replace the real outcome.
                    try
                    {
                        // Copy the file to target folder.
                        string pageFilePath = Path.Combine(tempFolder, Path.GetFileName(inputFileName));
                        File.Copy(inputFileName, pageFilePath);

                        // The converter receives the string returned by ToShortPathName, and the
                        // expected output name below is derived from that same string, so the two
                        // stay in step.
                        string[] files = new string[] { DocumentManager.DocumentManager.ToShortPathName(pageFilePath) };
                        string outputFolder = Path.Combine(tempFolder, "Output");
                        if (!Directory.Exists(outputFolder))
                        {
                            Directory.CreateDirectory(outputFolder);
                        }
                        outputFolder = DocumentManager.DocumentManager.ToShortPathName(outputFolder);
                        // The last argument is the copied file's name, and success is judged only
                        // by a zero return.
                        int nRet = NativeImgConv.ImgConvSameNameFastScan(files[0], outputFolder,
                            5, 0, 1, Path.GetFileName(files[0]));

                        if (nRet == 0)
                        {
                            strNewImagePath = Path.GetFileNameWithoutExtension(files[0]) + ".bmp";
                            strNewImagePath = Path.Combine(outputFolder, strNewImagePath);
                            UtilityHelper.MoveFile(strNewImagePath, outputFileName);
                        }
                        else
                        {
                            // A non-zero status becomes a FileCreationFailedException carrying the
                            // code and its text, which the outer catch then wraps again.
                            throw new FileCreationFailedException(outputFileName, nRet, ToolkitManager.StatusToErrorText(nRet));
                        }
                    }
                    finally
                    {
                        try
                        {
                            if (Directory.Exists(tempFolder))
                            {
                                System.IO.Directory.Delete(tempFolder, true);
                            }
                        }
                        catch (Exception)
                        {
                        }
                    }
                }
            }
            catch (Exception exp)
            {
                // Every exception from the steps above, including the FileCreationFailedException,
                // reaches the caller as a FileSavingFailedException built from the target path and
                // the original message.
                throw new FileSavingFailedException(outputFileName, exp.Message);
            }


        }

        /// <summary>
        /// Same flow as SaveAsBMP, but the conversion goes through
        /// ImageStorage.ConvertToOutputWithCompr with compressionFormat, and the produced file name
        /// comes back from that call instead of being derived.
        /// </summary>
        protected void SaveAsGIF(string inputFileName, string outputFileName, CompressionFormat compressionFormat)
        {
            try
            {
                int nTotalPages;
                string strNewImagePath;
                string tempFolder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());

                if (!Directory.Exists(tempFolder))
                {
                    Directory.CreateDirectory(tempFolder);
                }

                //Avoid accessing to extracted component Object concurrently in multi threads.
                lock (ImageStorage.Lock)
                {
                    try
                    {
                        // Copy the file to target folder.
                        string pageFilePath = Path.Combine(tempFolder, Path.GetFileName(inputFileName));
                        File.Copy(inputFileName, pageFilePath);

                        string[] files = new string[] { DocumentManager.DocumentManager.ToShortPathName(pageFilePath) };
                        string outputFolder = Path.Combine(tempFolder, "Output");
                        if (!Directory.Exists(outputFolder))
                        {
                            Directory.CreateDirectory(outputFolder);
                        }
                        outputFolder = DocumentManager.DocumentManager.ToShortPathName(outputFolder);
                        // The name returned in strNewImagePath is joined to outputFolder below
                        // before the move.
                        int nRet = ImageStorage.ConvertToOutputWithCompr(files, outputFolder, OutputType.GIF,
                            0, Galtarix.Eclipse.Toolkit.Rotation.COUNTERCLOCKWISE_0, out nTotalPages, out strNewImagePath, compressionFormat);

                        // Success needs both a zero status and a non-empty name; a zero status
                        // with no name still raises FileCreationFailedException, carrying status
                        // 0.
                        if (nRet == 0 && !string.IsNullOrEmpty(strNewImagePath))
                        {
                            strNewImagePath = Path.Combine(outputFolder, strNewImagePath);
                            UtilityHelper.MoveFile(strNewImagePath, outputFileName);
                        }
                        else
                        {
                            throw new FileCreationFailedException(outputFileName, nRet, ToolkitManager.StatusToErrorText(nRet));
                        }
                    }
                    finally
                    {
                        try
                        {
                            if (Directory.Exists(tempFolder))
                            {
                                System.IO.Directory.Delete(tempFolder, true);
                            }
                        }
                        catch (Exception)
                        {
                        }
                    }
                }
            }
            catch (Exception exp)
            {
                // As in SaveAsBMP, callers only ever see FileSavingFailedException from this
                // method.
                throw new FileSavingFailedException(outputFileName, exp.Message);
            }
        }

        /// <summary>
        /// Same flow as SaveAsGIF, but with JPEG as the target and ImageStorage.ConvertToOutput,
        /// which takes no compression argument.
        /// </summary>
        protected void SaveAsJPG(string inputFileName, string outputFileName, CompressionFormat compression)
        {
            try
            {
                int nTotalPages;
                string strNewImagePath;
                string tempFolder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());

                if (!Directory.Exists(tempFolder))
                {
                    Directory.CreateDirectory(tempFolder);
                }

                //Avoid accessing to extracted component Object concurrently in multi threads.
                lock (ImageStorage.Lock)
                {
                    try
                    {
                        // Copy the file to target folder.
                        string pageFilePath = Path.Combine(tempFolder, Path.GetFileName(inputFileName));
                        File.Copy(inputFileName, pageFilePath);

                        OutputType outputImageFormat = OutputType.JPEG;

                        string[] files = new string[] { DocumentManager.DocumentManager.ToShortPathName(pageFilePath) };
                        string outputFolder = Path.Combine(tempFolder, "Output");
                        if (!Directory.Exists(outputFolder))
                        {
                            Directory.CreateDirectory(outputFolder);
                        }
                        outputFolder = DocumentManager.DocumentManager.ToShortPathName(outputFolder);
                        int nRet = ImageStorage.ConvertToOutput(files, outputFolder, outputImageFormat,
                            0, Galtarix.Eclipse.Toolkit.Rotation.COUNTERCLOCKWISE_0, out nTotalPages, out strNewImagePath);

                        if (nRet == 0 && !string.IsNullOrEmpty(strNewImagePath))
                        {
                            strNewImagePath = Path.Combine(outputFolder, strNewImagePath);
                            UtilityHelper.MoveFile(strNewImagePath, outputFileName);
                        }
                        else
                        {
                            throw new FileCreationFailedException(outputFileName, nRet, ToolkitManager.StatusToErrorText(nRet));
                        }
                    }
                    finally
                    {
                        try
                        {
                            if (Directory.Exists(tempFolder))
                            {
                                System.IO.Directory.Delete(tempFolder, true);
                            }
                        }
                        catch (Exception)
                        {
                        }
                    }
                }
            }
            catch (Exception exp)
            {
                throw new FileSavingFailedException(outputFileName, exp.Message);
            }
        }

        /// <summary>
        /// Same flow as SaveAsBMP with a different native output code; the result is expected as
        /// the copied file's base name with a .png extension, so a copy named p1.tif becomes
        /// Output\p1.png.
        /// </summary>
        protected void SaveAsPNG(string inputFileName, string outputFileName, CompressionFormat compressionFormat)
        {
            try
            {
                string strNewImagePath;
                string tempFolder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());

                if (!Directory.Exists(tempFolder))
                {
                    Directory.CreateDirectory(tempFolder);
                }

                //Avoid accessing to extracted component Object concurrently in multi threads.
                lock (ImageStorage.Lock)
                {
                    try
                    {
                        // Copy the file to target folder.
                        string pageFilePath = Path.Combine(tempFolder, Path.GetFileName(inputFileName));
                        File.Copy(inputFileName, pageFilePath);

                        string[] files = new string[] { DocumentManager.DocumentManager.ToShortPathName(pageFilePath) };
                        string outputFolder = Path.Combine(tempFolder, "Output");
                        if (!Directory.Exists(outputFolder))
                        {
                            Directory.CreateDirectory(outputFolder);
                        }
                        outputFolder = DocumentManager.DocumentManager.ToShortPathName(outputFolder);
                        int nRet = NativeImgConv.ImgConvSameNameFastScan(files[0], outputFolder,
                            6, 0, 1, Path.GetFileName(files[0]));

                        if (nRet == 0)
                        {
                            strNewImagePath = Path.GetFileNameWithoutExtension(files[0]) + ".png";
                            strNewImagePath = Path.Combine(outputFolder, strNewImagePath);
                            UtilityHelper.MoveFile(strNewImagePath, outputFileName);
                        }
                        else
                        {
                            throw new FileCreationFailedException(outputFileName, nRet, ToolkitManager.StatusToErrorText(nRet));
                        }
                    }
                    finally
                    {
                        try
                        {
                            if (Directory.Exists(tempFolder))
                            {
                                System.IO.Directory.Delete(tempFolder, true);
                            }
                        }
                        catch (Exception)
                        {
                        }
                    }
                }
            }
            catch (Exception exp)
            {
                throw new FileSavingFailedException(outputFileName, exp.Message);
            }
        }

        /// <summary>
        /// Writes all inputs into one multi-page TIFF; SaveAsTIF takes the output path before the
        /// inputs, the reverse of this method.
        /// </summary>
        protected void SaveAsMultiTIF(string[] inputFileNames, string outputFileName, CompressionFormat compression)
        {
            SaveAsTIF(outputFileName, inputFileNames, OutputType.TIF_MULTI, compression);
        }
        /// <summary>
        /// Wraps the single input in a one-element array so SaveAsTIF handles the one-page case.
        /// </summary>
        protected void SaveAsSingleTIF(string inputFileName, string outputFileName, CompressionFormat compressionFormat)
        {
            SaveAsTIF(outputFileName, new string[] { inputFileName }, OutputType.TIF_SINGLE, compressionFormat);
        }

        /// <summary>
        /// Copies every input into one temporary folder and passes them to a single ImageStorage
        /// call in the order given, with outputType choosing the container;
        /// MultiPagesDocumentArchiver also calls it directly for Group 4 TIFF and XPS.
        /// </summary>
        protected void SaveAsTIF(string outputFileName, string[] inputFileNames,
                OutputType outputType, CompressionFormat compressionFormat)
        {
            try
            {
                int nTotalPages;
                string strNewImagePath;
                string tempFolder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());

                if (!Directory.Exists(tempFolder))
                {
                    Directory.CreateDirectory(tempFolder);
                }

                List<string> filesWithoutAnno = new List<string>();

                //Avoid accessing to extracted component Object concurrently in multi threads.
                lock (ImageStorage.Lock)
                {
                    try
                    {
                        // Copy the page files to target folder.
                        for (int i = 0; i < inputFileNames.Length; i++)
                        {
                            // Inputs keep their own file names, and File.Copy without overwrite
                            // throws when two inputs share one, such as a\p1.tif and b\p1.tif; the
                            // whole save then fails with FileSavingFailedException.
                            string pageFilePath = Path.Combine(tempFolder, Path.GetFileName(inputFileNames[i]));
                            File.Copy(inputFileNames[i], pageFilePath);

                            string shortPath = DocumentManager.DocumentManager.ToShortPathName(pageFilePath);
                            filesWithoutAnno.Add(shortPath);
                        }

                        string outputFolder = Path.Combine(tempFolder, "Output");
                        if (!Directory.Exists(outputFolder))
                        {
                            Directory.CreateDirectory(outputFolder);
                        }
                        outputFolder = DocumentManager.DocumentManager.ToShortPathName(outputFolder);
                        int nRet = ImageStorage.ConvertToOutputWithCompr(filesWithoutAnno.ToArray(), outputFolder, outputType,
                            0, Galtarix.Eclipse.Toolkit.Rotation.COUNTERCLOCKWISE_0, out nTotalPages, out strNewImagePath, compressionFormat);

                        if (nRet == 0 && !string.IsNullOrEmpty(strNewImagePath))
                        {
                            strNewImagePath = Path.Combine(outputFolder, strNewImagePath);
                            UtilityHelper.MoveFile(strNewImagePath, outputFileName);
                        }
                        else
                        {
                            throw new FileCreationFailedException(outputFileName, nRet, ToolkitManager.StatusToErrorText(nRet));
                        }
                    }
                    finally
                    {
                        try
                        {
                            if (Directory.Exists(tempFolder))
                            {
                                System.IO.Directory.Delete(tempFolder, true);
                            }
                        }
                        catch (Exception)
                        {
                        }
                    }
                }
            }
            catch (Exception exp)
            {
                throw new FileSavingFailedException(outputFileName, exp.Message);
            }
        }

        /// <summary>
        /// Same flow as SaveAsTIF with PDF as the target type, plus one adjustment of the
        /// compression value before the conversion.
        /// </summary>
        protected void SaveAsPDF(string[] inputFileNames, string outputFileName, CompressionFormat compressionFormat)
        {
            try
            {
                int nTotalPages;
                string strNewImagePath;
                string tempFolder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());

                if (!Directory.Exists(tempFolder))
                {
                    Directory.CreateDirectory(tempFolder);
                }

                List<string> filesWithoutAnno = new List<string>();

                //Avoid accessing to extracted component Object concurrently in multi threads.
                lock (ImageStorage.Lock)
                {
                    try
                    {
                        // Copy the page files to target folder.
                        for (int i = 0; i < inputFileNames.Length; i++)
                        {
                            // The same rule on shared file names holds here as in SaveAsTIF.
                            string pageFilePath = Path.Combine(tempFolder, Path.GetFileName(inputFileNames[i]));
                            File.Copy(inputFileNames[i], pageFilePath);

                            string shortPath = DocumentManager.DocumentManager.ToShortPathName(pageFilePath);
                            filesWithoutAnno.Add(shortPath);
                        }

                        string[] files = filesWithoutAnno.ToArray();

                        string outputFolder = Path.Combine(tempFolder, "Output");
                        if (!Directory.Exists(outputFolder))
                        {
                            Directory.CreateDirectory(outputFolder);
                        }
                        outputFolder = DocumentManager.DocumentManager.ToShortPathName(outputFolder);

                        // A compression value of 8192 is replaced by COMPRESSION_NONE for PDF
                        // output only; compressionFormat is a parameter, so the caller's value
                        // does not change.
                        if ((int)compressionFormat == 8192)
                        {
                            compressionFormat = CompressionFormat.COMPRESSION_NONE;
                        }
                        int nRet = ImageStorage.ConvertToOutputWithCompr(files, outputFolder, OutputType.PDF,
                            0, Galtarix.Eclipse.Toolkit.Rotation.COUNTERCLOCKWISE_0, out nTotalPages, out strNewImagePath,
                            compressionFormat);

                        if (nRet == 0 && !string.IsNullOrEmpty(strNewImagePath))
                        {
                            strNewImagePath = Path.Combine(outputFolder, strNewImagePath);
                            UtilityHelper.MoveFile(strNewImagePath, outputFileName);
                        }
                        else
                        {
                            throw new FileCreationFailedException(outputFileName, nRet, ToolkitManager.StatusToErrorText(nRet));
                        }
                    }
                    finally
                    {
                        try
                        {
                            if (Directory.Exists(tempFolder))
                            {
                                System.IO.Directory.Delete(tempFolder, true);
                            }
                        }
                        catch (Exception)
                        {
                        }
                    }
                }
            }
            catch (Exception exp)
            {
                throw new FileSavingFailedException(outputFileName, exp.Message);
            }
        }
    }

    /// <summary>
    /// Writes each page to its own file, all named from one base name.
    /// </summary>
    class SinglePageDocumentArchiver : DocumentArchiver
    {
        public SinglePageDocumentArchiver(IList<PageBase> pageBases)
            : base(pageBases)
        {
        }

        /// <summary>
        /// Walks the pages in list order and, for each one, builds a target path, deletes any old
        /// file there, saves with the matching SaveAs method and reports progress. Pages get a
        /// four-digit 1-based suffix only when there is more than one: base name scan with three
        /// pages gives scan0001, scan0002 and scan0003, each followed by the extension from
        /// GetFileTypeExtension, while a single page gives scan alone with that extension.
        /// </summary>
        public override int Convert(string strFileName, string destination, OutputType outputType, CompressionFormat compressionFormat, BackgroundWorker worker)
        {
            int nCurentPage = 0;
            int nTotalPage = m_oPageBases.Count;
            bool bIsMultiPages = (m_oPageBases != null && nTotalPage > 1);
            string strPageIndex = string.Empty;
            int scannedImagesWritten = 0;

            foreach (PageBase oPageBase in m_oPageBases)
            {
                nCurentPage++;

                if (bIsMultiPages)
                {
                    strPageIndex = nCurentPage.ToString("D4");
                }

                string strOutputFielPath = BuildOutputFileName(destination, 
                    strFileName + strPageIndex + "." + UtilityHelper.GetFileTypeExtension(outputType));

                // The old file is removed even for an output type the switch does not handle, and
                // then nothing is written in its place.
                EnsureOutput(strOutputFielPath);

                // Only BMP, JPEG, PNG, single TIFF and GIF are saved; any other type skips both
                // the save and the counter but still reports progress.
                switch (outputType)
                {
                    case OutputType.BMP:
                        SaveAsBMP(oPageBase.OutputFileName, strOutputFielPath, compressionFormat);
                        scannedImagesWritten++;
                        break;
                    case OutputType.JPEG:
                        SaveAsJPG(oPageBase.OutputFileName, strOutputFielPath, compressionFormat);
                        scannedImagesWritten++;
                        break;
                    case OutputType.PNG:
                        SaveAsPNG(oPageBase.OutputFileName, strOutputFielPath, compressionFormat);
                        scannedImagesWritten++;
                        break;
                    case OutputType.TIF_SINGLE:
                        SaveAsSingleTIF(oPageBase.OutputFileName, strOutputFielPath, compressionFormat);
                        scannedImagesWritten++;
                        break;
                    case OutputType.GIF:
                        SaveAsGIF(oPageBase.OutputFileName, strOutputFielPath, compressionFormat);
                        scannedImagesWritten++;
                        break;
                }

                // Sent after the page is saved, so page 1 of 4 shows 25 percent and the last page
                // shows 100.
                ReportProgress(worker, nCurentPage, nTotalPage);
            }

            // Counts only pages actually saved; a save that throws ends the loop and the exception
            // propagates, so no count is returned in that case.
            return scannedImagesWritten;

        }
    }

    /// <summary>
    /// Writes every page into one file named from the base name and the extension of the output
    /// type.
    /// </summary>
    class MultiPagesDocumentArchiver : DocumentArchiver
    {
        public MultiPagesDocumentArchiver(IList<PageBase> pageBases)
            : base(pageBases)
        {
        }

        /// <summary>
        /// Collects every page's OutputFileName in list order and hands them to a single save call.
        /// Only TIF_MULTI, Tiff_Group4, Xps and PDF produce a file; for any other type the old file
        /// at the target path is still deleted, no progress is reported and 0 is returned.
        /// </summary>
        public override int Convert(string strFileName, string destination, OutputType outputType, CompressionFormat compressionFormat, BackgroundWorker worker)
        {
            int nTotalPage = m_oPageBases.Count;
            string strOutputFilePath = BuildOutputFileName(destination, strFileName + "." + UtilityHelper.GetFileTypeExtension(outputType));

            EnsureOutput(strOutputFilePath);

            int scannedImagesWritten = 0;
            if (outputType == OutputType.TIF_MULTI || outputType == OutputType.Tiff_Group4 || outputType == OutputType.Xps || outputType == OutputType.PDF)
            {
                List<string> filesList = new List<string>();
                foreach (PageBase oPageBase in m_oPageBases)
                {
                    filesList.Add(oPageBase.OutputFileName);
                }

                // The count is set to the number of pages before saving; if the save throws, the
                // exception propagates and no count is returned.
                scannedImagesWritten = filesList.Count;
                string[] files = filesList.ToArray();
                // Progress is sent only around the single save, as 0 of 5 pages and then 5 of 5
                // for a five-page document, which shows 0 and then 100 percent.
                ReportProgress(worker, 0, nTotalPage);
                if (outputType == OutputType.PDF)
                    SaveAsPDF(files, strOutputFilePath, compressionFormat);
                else if (outputType == OutputType.TIF_MULTI)
                    SaveAsMultiTIF(files, strOutputFilePath, compressionFormat);
                else
                    // Group 4 TIFF and XPS: one file of all pages, as the image storage writes it.
                    SaveAsTIF(strOutputFilePath, files, outputType, compressionFormat);
                ReportProgress(worker, nTotalPage, nTotalPage);
            }

            return scannedImagesWritten;
        }
    }

}
