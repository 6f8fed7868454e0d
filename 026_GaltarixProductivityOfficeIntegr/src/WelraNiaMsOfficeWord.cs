namespace Galtarix.Productivity.Office.Integrations
{
    using System;
    using System.IO;
    using System.Windows.Forms;
    using System.Runtime.InteropServices;

    using Microsoft.Office.Interop.Word;
    
    /// <summary>
    /// This class to handle for ribbon command from Microsoft Office Word
    /// </summary>
    internal class WelraNiaMsOfficeWord : WelraNiaMsOfficeHost
    {
        private Microsoft.Office.Interop.Word.Application m_oWordApp = null;

        /// <summary>
        /// Constructor of <b>WelraNiaMsOfficeWord</b>
        /// </summary>
        /// <param name="strRibbonApplicationID">application id for each Microsoft Office application</param>
        /// <param name="oWordApp">Main window of Microsoft Office Word application</param>
        internal WelraNiaMsOfficeWord(string strRibbonApplicationID, ref Object oWordApp)
            : base(strRibbonApplicationID)
        {
            this.m_oWordApp = oWordApp as Microsoft.Office.Interop.Word.Application;
        }
        
        /// <summary>
        /// Override <b>ProcessScanedImages</b> method
        /// </summary>
        /// <param name="strFiles">Collection of scanned file image paths</param>
        /// <returns>0: success, other: error</returns>
        protected override int ProcessScanedImages(string[] strFiles)
        {
            this.InsertToWordDocument(strFiles);

            return 0;
        }

        /// <summary>
        /// get application id for Microsoft Word application
        /// </summary>
        /// <returns>Microsoft Office Word application Id</returns>
        protected override int GetAppId()
        {
            return (int)FastScanOutputAppType.MsWord;
        }

        /// <summary>
        /// Returns whether the file is OCR processed.
        /// </summary>
        /// <param name="strFilePath">File path</param>
        /// <returns>True if OCR processed, false otherwise.</returns>
        protected override bool IsOcredDocument(string strFilePath)
        {
            if (string.IsNullOrEmpty(strFilePath))
            {
                return false;
            }

            if (!File.Exists(strFilePath) || !Path.HasExtension(strFilePath))
            {
                return false;
            }

            string strExt = Path.GetExtension(strFilePath);

            // Accept docx only.
            return string.Compare(".docx", strExt, StringComparison.OrdinalIgnoreCase) == 0;
        }

        /// <summary>
        /// Walks through the given image files while a Word document is active.
        /// </summary>
        /// <param name="strFiles">Image file paths</param>
        private void CreateDocumentAndAddImages(string[] strFiles)
        {
            Document doc = this.m_oWordApp.ActiveDocument;

            if (doc == null) return;

            foreach (string strNewImage in strFiles)
            {
                if (string.IsNullOrEmpty(strNewImage))
                {
                    continue;
                }

                if (File.Exists(strNewImage))
                {
                    FileInfo fileNewImage = new FileInfo(strNewImage);
                }
            }
        }

        /// <summary>
        /// Inserts files into Microsoft Word application.
        /// </summary>
        /// <param name="strFiles">File paths</param>
        private void InsertToWordDocument(string[] strFiles)
        {
            Document doc = null;
            Paragraph oLastParagraph = null;
            Object oMissing = System.Type.Missing;

            try
            {
                doc = this.m_oWordApp.ActiveDocument;
                doc.Activate();

                doc.Application.ScreenUpdating = false;

                for (int i = 0; i < strFiles.Length; i++)
                {
                    string file = strFiles[i];

                    if (!File.Exists(file))
                    {
                        continue;
                    }

                    if (this.IsImageFile(file))
                    {
                        // Add new blank page.
                        this.AddNewWordBlankPage(ref doc, true, true);

                        // Move insert point to the end of the new page.
                        this.MoveToEndWordDocument(ref doc);

                        // Use InlineShapes instead.
                        doc.Application.Selection.InlineShapes.AddPicture(file, ref oMissing, ref oMissing, ref oMissing);
                    }
                    else if (this.IsOcredDocument(file))
                    {
                        // Add new blank page.
                        this.AddNewWordBlankPage(ref doc, true, true);

                        // Move insert point to the end of the new page.
                        this.MoveToEndWordDocument(ref doc);

                        if (doc.Paragraphs.Count == 0)
                        {
                            doc.Paragraphs.Add(ref oMissing);
                        }

                        // Pick the last paragraph to determine to insert to a new blank page in Word.
                        oLastParagraph = doc.Paragraphs.Last;
                        Range range = oLastParagraph.Range;
                        if (doc.Paragraphs.Count > 1 && !(this.IsEmptyWordRange(ref range) && "\r".Equals(range.Text)))
                        {
                            // Insert section break starting on a new page.
                            Object oWordBreakTypePageBreak = WdBreakType.wdSectionBreakNextPage;
                            oLastParagraph.Range.InsertBreak(ref oWordBreakTypePageBreak);
                        }

                        // Use 'oLastParagraph' instead of document.range(ref oMissing, ref oMissing)
                        // because of doc.range(ref oMissing, ref oMissing) range covers 2 pages after insert-break.
                        // and that causes "Fix Docx" to be directed to insert into 2nd page not empty page ( e.g. title exists).
                        range = oLastParagraph.Range;
                        
                        // Copy paste from existing docx file to doc file by Microsoft Word application.
                        this.CopyPasteWordDocument(ref doc, ref range, file);

                        // Copy the file to My Documents.
                        this.CopyFileToMyDocuments(file);
                    }
                    else
                    {
                        // Copy the file to My Documents.
                        this.CopyFileToMyDocuments(file);
                    }
                }

                this.MoveToEndWordDocument(ref doc);

                return;
            }
            catch
            {
                throw;
            }
            finally
            {
                // Release the COM object
                if (doc != null)
                {
                    doc.Application.ScreenUpdating = true;
                    ReleaseComObject(doc);
                }
            }
        }

        /// <summary>
        /// Adds blank work page to the end of active Word document.
        /// </summary>
        /// <param name="document">Active Word document</param>
        /// <param name="bFormatPage">true: format page</param>
        /// <param name="bFormatMarginOnly">true: format margin only, false: all formattings</param>
        private void AddNewWordBlankPage(ref Document document, bool bFormatPage, bool bFormatMarginOnly)
        {
            if (document.Content.End <= 1)
            {
                // There is no particular page in this document.
                return;
            }

            this.MoveToEndWordDocument(ref document);

            // Insert new section at the insert point.
            // WdSectionStart.wdSectionNewPage = new page
            Object start = document.Application.Selection.Start;
            Microsoft.Office.Interop.Word.Range rangeMissing = null;
            Microsoft.Office.Interop.Word.Section secMissing = null;
            Object wdSectionStart = Microsoft.Office.Interop.Word.WdSectionStart.wdSectionNewPage;
            try
            {
                rangeMissing = document.Range(ref start, ref start);
                Object oRange = rangeMissing;
                secMissing = document.Sections.Add(ref oRange, ref wdSectionStart);

                // Format the page to the default.
                if (bFormatPage)
                {
                    if (bFormatMarginOnly)
                    {
                        // Just format all margins to be 1 inch.
                        secMissing.PageSetup.TopMargin = document.Application.InchesToPoints(1);
                        secMissing.PageSetup.BottomMargin = document.Application.InchesToPoints(1);
                        secMissing.PageSetup.LeftMargin = document.Application.InchesToPoints(1);
                        secMissing.PageSetup.RightMargin = document.Application.InchesToPoints(1);
                        secMissing.PageSetup.Gutter = document.Application.InchesToPoints(0);
                        secMissing.PageSetup.GutterPos = WdGutterStyle.wdGutterPosLeft;

                        return;
                    }

                    secMissing.PageSetup.LineNumbering.Active = 0;
                    secMissing.PageSetup.Orientation = WdOrientation.wdOrientPortrait;
                    secMissing.PageSetup.HeaderDistance = document.Application.InchesToPoints(0.5f);
                    secMissing.PageSetup.FooterDistance = document.Application.InchesToPoints(0.5f);
                    secMissing.PageSetup.PageWidth = document.Application.InchesToPoints(8.5f);
                    secMissing.PageSetup.PageHeight = document.Application.InchesToPoints(11f);
                    secMissing.PageSetup.FirstPageTray = WdPaperTray.wdPrinterDefaultBin;
                    secMissing.PageSetup.OtherPagesTray = WdPaperTray.wdPrinterDefaultBin;
                    secMissing.PageSetup.SectionStart = WdSectionStart.wdSectionNewPage;
                    secMissing.PageSetup.OddAndEvenPagesHeaderFooter = 0;
                    secMissing.PageSetup.DifferentFirstPageHeaderFooter = 0;
                    secMissing.PageSetup.VerticalAlignment = WdVerticalAlignment.wdAlignVerticalTop;
                    secMissing.PageSetup.SuppressEndnotes = 0;
                    secMissing.PageSetup.MirrorMargins = 0;
                    secMissing.PageSetup.TwoPagesOnOne = false;
                    secMissing.PageSetup.BookFoldPrinting = false;
                    secMissing.PageSetup.BookFoldRevPrinting = false;
                    secMissing.PageSetup.BookFoldPrintingSheets = 1;
                }
            }
            finally
            {
                if (rangeMissing != null)
                {
                    ReleaseComObject(rangeMissing);
                }

                if (secMissing != null)
                {
                    ReleaseComObject(secMissing);
                }
            }
        }

        /// <summary>
        /// Move insert point to the end of Word document.
        /// </summary>
        /// <param name="document">Active Word document</param>
        private void MoveToEndWordDocument(ref Document document)
        {
            Object Unit = Microsoft.Office.Interop.Word.WdUnits.wdStory;
            Object Extend = Microsoft.Office.Interop.Word.WdMovementType.wdMove;
            document.Application.Selection.EndKey(ref Unit, ref Extend);
        }

        /// <summary>
        /// Copies from the source file and paste to the destination Word document.
        /// </summary>
        /// <param name="document">Destination Word document</param>
        /// <param name="range">Range in the destination document that will be pasted to</param>
        /// <param name="filePath">Source document file path</param>
        private void CopyPasteWordDocument(ref Document document, ref Range range, string filePath)
        {
            Document docSrc = null;
            Object oMissing = System.Type.Missing;
            Object oFalse = false;
            Object oWordDocPath = filePath;
            try
            {
                docSrc = this.m_oWordApp.Documents.Open(
                    ref oWordDocPath,
                    ref oFalse,
                    ref oFalse,
                    ref oFalse,
                    ref oMissing,
                    ref oMissing,
                    ref oMissing,
                    ref oMissing,
                    ref oMissing,
                    ref oMissing,
                    ref oMissing,
                    ref oFalse,
                    ref oMissing,
                    ref oMissing,
                    ref oMissing,
                    ref oMissing);
                docSrc.Activate();
                docSrc.Application.Selection.WholeStory();
                docSrc.Application.Selection.Copy();

                document.Activate();
                range.PasteAndFormat(WdRecoveryType.wdFormatOriginalFormatting);
            }
            finally
            {
                // Close the source document when it was opened
                if (docSrc != null)
                {
                    docSrc.Close(ref oFalse, ref oMissing, ref oMissing);
                    ReleaseComObject(docSrc);
                }

                document.Activate();
            }
        }

        /// <summary>
        /// Removes blank page from the end of the document.
        /// </summary>
        /// <param name="document">Active Word document</param>
        private void RemoveWordLastBlankPage(ref Document document)
        {
            if (document.Sections.Count < 1)
            {
                return;
            }

            Section sec = null;
            Object oMissing = System.Type.Missing;
            try
            {
                sec = document.Sections.Last;

                // Check the section for shapes, tables, frames, fields, hyperlinks, equations, etc
                Range secRange = sec.Range;
                if (this.IsEmptyWordRange(ref secRange))
                {
                    bool bDeleteAll = true;
                    for (int i = sec.Range.Paragraphs.Count; i > 0; i--)
                    {
                        Range rangeNew = sec.Range.Paragraphs[i].Range;
                        if (!this.IsEmptyWordRange(ref rangeNew) || !"\r".Equals(sec.Range.Paragraphs[i].Range.Text))
                        {
                            bDeleteAll = false;
                            break;
                        }
                    }

                    // Start to delete
                    if (bDeleteAll)
                    {
                        for (int i = sec.Range.Paragraphs.Count; i > 0; i--)
                        {
                            sec.Range.Paragraphs[i].Range.Delete(ref oMissing, ref oMissing);
                        }
                    }
                }
            }
            finally
            {
                // Release the COM object
                if (sec != null)
                {
                    ReleaseComObject(sec);
                }
            }
        }

        /// <summary>
        /// Checks that given Range object is empty.
        /// </summary>
        /// <param name="range">input Word range</param>
        /// <returns>True if the range has no shapes, tables, frames, fields, hyperlinks, equations or subdocuments.</returns>
        private bool IsEmptyWordRange(ref Range range)
        {
            bool bEmpty = false;
            if (range.InlineShapes.Count == 0
                   && range.Tables.Count == 0
                   && range.ShapeRange.Count == 0
                   && range.Frames.Count == 0
                   && range.Fields.Count == 0
                   && range.FormFields.Count == 0
                   && range.Hyperlinks.Count == 0
                   && range.OMaths.Count == 0
                   && range.Subdocuments.Count == 0)
            {
                bEmpty = true;
            }

            return bEmpty;
        }
    }
}
