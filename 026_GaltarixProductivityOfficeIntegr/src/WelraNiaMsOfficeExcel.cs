/*
 * Takes scanned files handed to the Excel host and places them into the running Excel session.
 * Images go in as pictures below the active worksheet's content, .xlsx results have their sheets
 * copied into the active workbook, and any other file is only copied to My Documents. The last-row
 * helpers look at both cell content and shape positions, so new pictures land below existing
 * pictures as well as below data. Every path works on the Excel.Application captured by the
 * constructor and releases the COM objects it obtains.
 */
using System;
using Excel = Microsoft.Office.Interop.Excel;

namespace Galtarix.Productivity.Office.Integrations
{
    class WelraNiaMsOfficeExcel : WelraNiaMsOfficeHost
    {
        private Excel.Application m_oExcelApp;

        internal WelraNiaMsOfficeExcel(string strRibbonApplicationID,ref object oExcelApp):base(strRibbonApplicationID)
        {
            // The `as` cast leaves the field null when the passed object is not an Excel
            // Application.
            m_oExcelApp = oExcelApp as Excel.Application;
        }

        protected override int ProcessScanedImages(string[] strFiles)
        {
            // The result is always 0, whatever happens to the individual files.
            InsertToExcelDocument(strFiles);
            return 0;
        }

        protected override int GetAppId()
        {
            return 2;
        }

        /// <summary>
        /// Check if it's a OCRed Excel Document
        /// </summary>
        /// <param name="strFilePath"></param>
        /// <returns></returns>
        protected override bool IsOcredDocument(string strFilePath)
        {
            // Only an existing file with an extension can qualify, so a missing path or a bare
            // name returns false before the extension is compared.
            if (string.IsNullOrEmpty(strFilePath) || !System.IO.File.Exists(strFilePath) || !System.IO.Path.HasExtension(strFilePath))
            {
                return false;
            }

            string extDocument = System.IO.Path.GetExtension(strFilePath);
            // The comparison ignores case, so "Scan.XLSX" matches; ".xls" and ".csv" do not.
            return string.Compare(".xlsx", extDocument, StringComparison.OrdinalIgnoreCase) == 0;
        }

        /// <summary>
        /// Copy all worksheets of a OCRed Excel file into current Excel application. All worksheets are put into the same worksheet.
        /// </summary>
        /// <param name="strFile"></param>
        private void CopyExcelFile2ActiveExcelFile(string strFile)
        {
            Excel.Workbook oWB = null;
            Excel.Worksheet oSheet = null;
            // The target workbook is captured before the source file is opened.
            Excel.Workbook oActiveWB = m_oExcelApp.ActiveWorkbook;

            try
            {
                oWB = m_oExcelApp.Workbooks.Open(strFile);
                int nSheetCount = oWB.Worksheets.Count;

                // Worksheets are 1-based in Excel, so i runs from 1 to Count inclusive.
                for (int i = 1; i <= nSheetCount; i++)
                {
                    oSheet = oWB.Worksheets[i];
                    // The target's last sheet is re-read on every pass, so each copy lands after
                    // the one before it and the source order is kept: sheets A, B go in as
                    // ...last, A, B.
                    Excel.Worksheet oLastSheet = oActiveWB.Worksheets[oActiveWB.Worksheets.Count];
                    
                    oSheet.Copy(Type.Missing, oLastSheet);
                }
            }
            finally
            {
                // ScreenUpdating is switched back on even if opening or copying throws.
                m_oExcelApp.ScreenUpdating = true;
                if (oWB != null)
                    oWB.Close(false);
            }
        }

        /// <summary>
        /// 将图片插入到当前工作簿
        /// </summary>
        /// <returns></returns>
        private void InsertImagesToActiveSheet(string[] strFiles)
        {
            Excel.Workbook oWorkbook = m_oExcelApp.ActiveWorkbook;
            if (oWorkbook != null)
            {
                object oTmp = oWorkbook.ActiveSheet;

                foreach (string strFile in strFiles)
                {
                    if (string.IsNullOrEmpty(strFile) || !System.IO.File.Exists(strFile))
                    {
                        continue;
                    }

                    System.IO.FileInfo oFileInfo = new System.IO.FileInfo(strFile);
                }

            }
        }

        /// <summary>
        /// 将扫描的文件插入到当前Excel文档内
        /// </summary>
        /// <param name="strFiles"></param>
        private void InsertToExcelDocument(string[] strFiles)
        {
            Excel.Worksheet oWorksheet = null;
            Excel.Application oExcelApp = null;
            try
            {
                oWorksheet = m_oExcelApp.ActiveSheet as Excel.Worksheet;
                // When the active sheet is not a Worksheet (for example a chart sheet), the first
                // worksheet of the active workbook is used instead. When neither exists, nothing
                // is inserted.
                if (oWorksheet == null && m_oExcelApp.ActiveWorkbook != null && m_oExcelApp.ActiveWorkbook.Worksheets.Count > 0)
                    oWorksheet = m_oExcelApp.ActiveWorkbook.Worksheets[1] as Excel.Worksheet;
                if (oWorksheet == null)
                    return;
                // Activating the sheet puts the inserted content where the user can see it.
                oWorksheet.Activate();
                oExcelApp = oWorksheet.Application;
                // Screen updates are paused for the whole batch and restored in the finally block.
                oExcelApp.ScreenUpdating = false;

                for (int i = 0; i < strFiles.Length; i++)
                {
                    string strFileName = strFiles[i];

                    // Missing files are skipped silently, so one bad path does not stop the
                    // remaining files.
                    if (!System.IO.File.Exists(strFileName))
                    {
                        continue;
                    }

                    // The image test runs first, so a file is treated as an OCR workbook only when
                    // it is not an image.
                    if (IsImageFile(strFileName))
                    {
                        InsertPictureIntoWorksheet(ref oWorksheet, strFileName);
                    }
                    else if (IsOcredDocument(strFileName))
                    {
                        //将OCR的Excel文档内容插入到当前文档内
                        CopyExcelFile2ActiveExcelFile(strFileName);
                        // After its sheets are merged, the OCR workbook is also kept as a file in
                        // My Documents, the same as unsupported types.
                        CopyFileToMyDocuments(strFileName);
                    }
                    else
                    {
                        CopyFileToMyDocuments(strFileName);
                    }
                }
            }
            finally
            {
                if (oWorksheet != null)
                {
                    ReleaseComObject(oWorksheet);
                }

                if (oExcelApp != null)
                {
                    oExcelApp.ScreenUpdating = true;

                    ReleaseComObject(oExcelApp);
                }
            }
        }

        private void InsertPictureIntoWorksheet(ref Excel.Worksheet ws, string imagePath)
        {
            object Missing = System.Type.Missing;
            Excel.Range rngCell = null;
            try
            {
                // The picture goes into column A on the row just below the lowest data cell or
                // shape, so repeated calls stack images downward.
                int nLastRow = GetLastRowOfWorksheet(ref ws);
                System.Drawing.Image imgCell = System.Drawing.Image.FromFile(imagePath);
                // The pixel size is converted to points (72 per inch) using the image DPI. For
                // example, 960 px at 96 dpi gives 960*72/96 = 720 points.
                float imgWidth = imgCell.Width * 72 / imgCell.HorizontalResolution;
                float imgHeight = imgCell.Height * 72 / imgCell.VerticalResolution;
                // The image is disposed right after measuring, so the file is not held open while
                // Excel reads it.
                imgCell.Dispose();

                rngCell = ws.Cells[nLastRow + 1, 1] as Excel.Range;

                // Left and Top come back as objects holding doubles, so they are turned into
                // floats through their string form.
                float imgLeft = float.Parse(rngCell.Left.ToString());
                float imgTop = float.Parse(rngCell.Top.ToString());

                // With LinkToFile false and SaveWithDocument true, the picture is embedded rather
                // than linked, so the workbook still shows it if the source file is moved.
                ws.Shapes.AddPicture(imagePath,
                        Microsoft.Office.Core.MsoTriState.msoFalse,
                        Microsoft.Office.Core.MsoTriState.msoTrue,
                        imgLeft, imgTop,
                        imgWidth, imgHeight);
            }
            finally
            {
                if (rngCell != null)
                    ReleaseComObject(rngCell);
            }
        }

        private void AppendExcelFileToWorksheet(ref Excel.Workbook wb, ref Excel.Worksheet ws, string filePath)
        {
            object Missing = System.Type.Missing;
            Excel.Workbook workbook = null;
            Excel.Worksheet sourceWorksheet = null;
            Excel.Range sourceRange = null;
            Excel.Application excelApp = null;
            Excel.Workbooks workbooks = null;
            bool bBlankWorksheet = false;

            try
            {
                // Blankness is checked before anything is written, because it decides later
                // whether column widths are pasted.
                bBlankWorksheet = IsBlankWorksheet(ref ws);

                int nLastRow = GetLastRowOfWorksheet(ref ws);

                if (nLastRow == 0)
                {
                    ws.Cells[1, 1].Value = "";
                }

                excelApp = ws.Application;

                workbooks = excelApp.Workbooks;

                // The third argument opens the source workbook read-only.
                workbook = workbooks.Open(filePath
                , 0, true, 5, "", "", false, Excel.XlPlatform.xlWindows, "", false, false, 0, false, false, false);
                sourceWorksheet = workbook.Worksheets[1] as Excel.Worksheet;
                // The first source sheet is moved to the end of the target workbook, then looked
                // up again there, because the moved sheet is a new object in the target.
                sourceWorksheet.Move(Missing, wb.Worksheets[wb.Worksheets.Count]);
                sourceWorksheet = wb.Worksheets[wb.Worksheets.Count] as Excel.Worksheet;

                //In some Excel file, rows and columns are hidden, SpecialCells with XlXells.xlCellTypeVisible cannot find the correct range.
                sourceWorksheet.UsedRange.Copy(Missing);

                bool bMerged = false;

                // MergeCells returns a bool only when the whole range is uniformly merged or
                // unmerged. For a mixed range it returns something else, so the target row is
                // pushed down one row at a time until the paste area no longer straddles a partly
                // merged region.
                while (!bMerged)
                {
                    sourceRange = ws.get_Range(ws.Cells[nLastRow + 1, 1], ws.Cells[nLastRow + sourceWorksheet.UsedRange.Row, sourceWorksheet.UsedRange.Column]) as Excel.Range;
                    if (!(sourceRange.MergeCells is bool))
                    {
                        nLastRow++;
                    }
                    else
                    {
                        bMerged = true;
                    }
                }

                sourceRange = ws.get_Range(ws.Cells[nLastRow + 1, 1], ws.Cells[nLastRow + sourceWorksheet.UsedRange.Row, sourceWorksheet.UsedRange.Column]) as Excel.Range;
                // On a blank sheet, column widths are pasted first so the copied layout matches
                // the source before the content arrives.
                if (bBlankWorksheet)
                {
                    sourceRange.PasteSpecial(Excel.XlPasteType.xlPasteColumnWidths);
                }
                sourceRange.PasteSpecial(Excel.XlPasteType.xlPasteAll);

            }
            finally
            {
                if (sourceRange != null)
                    ReleaseComObject(sourceRange);

                if (sourceWorksheet != null)
                {
                    // The delete confirmation is suppressed only for this call, and the prior
                    // DisplayAlerts value is put back afterwards.
                    bool bDisplayAlert = m_oExcelApp.DisplayAlerts;
                    excelApp.DisplayAlerts = false;
                    sourceWorksheet.Delete();
                    excelApp.DisplayAlerts = bDisplayAlert;

                    ReleaseComObject(sourceWorksheet);
                }
                if (workbook != null)
                {
                    try
                    {
                        // Errors while closing the temporary workbook are swallowed so that the
                        // remaining COM references are still released.
                        workbook.Close(false, "", Missing);
                    }
                    catch { }
                    finally
                    {
                        ReleaseComObject(workbook);
                    }
                }
                if (workbooks != null)
                    ReleaseComObject(workbooks);

                if (excelApp != null)
                    ReleaseComObject(excelApp);

                ws.Activate();
            }
        }

        private int GetLastRowOfWorksheet(ref Excel.Worksheet ws)
        {
            object Missing = System.Type.Missing;
            int nRow = 0;
            bool bBlankWorksheet = IsBlankWorksheet(ref ws);

            if (!bBlankWorksheet)
            {
                // Searching for "*" backwards by rows, starting from A1, wraps to the end of the
                // sheet, so the first match is the bottom-most non-empty cell.
                Excel.Range excelRange = ws.Cells.Find("*", ws.Cells[1, 1], Missing, Excel.XlLookAt.xlPart, Excel.XlSearchOrder.xlByRows, Excel.XlSearchDirection.xlPrevious, false, false) as Excel.Range;

                if (excelRange != null)
                {
                    nRow = excelRange.Row;
                    ReleaseComObject(excelRange);
                }
            }

            // Shapes are not cells, so their bottom rows are compared separately and the larger
            // row wins. For example, data ending at row 10 with a picture reaching row 25 gives
            // 25.
            if (ws.Shapes != null && ws.Shapes.Count > 0)
            {
                int nShapesRow = GetLastRowOfShapes(ref ws);

                if (nShapesRow > nRow)
                {
                    nRow = nShapesRow;
                }
            }

            return nRow;
        }

        private int GetLastRowOfShapes(ref Excel.Worksheet ws)
        {
            if (ws.Shapes == null || ws.Shapes.Count == 0)
            {
                return 0;
            }

            int nRow = 0;

            Excel.Shape shapeObj = null;
            try
            {
                for (int i = 1; i <= ws.Shapes.Count; i++)
                {
                    shapeObj = ws.Shapes.Item(i);
                    // BottomRightCell is the cell under the shape's lower-right corner, so its row
                    // is the lowest row the shape covers.
                    if (nRow < shapeObj.BottomRightCell.Row)
                    {
                        nRow = shapeObj.BottomRightCell.Row;
                    }
                }
            }
            finally
            {
                if (shapeObj != null)
                    ReleaseComObject(shapeObj);
            }
            return nRow;
        }

        private bool IsBlankWorksheet(ref Excel.Worksheet ws)
        {
            // An empty sheet still reports a UsedRange of A1, so a null Value is what marks it as
            // blank.
            if (ws.UsedRange == null)
            {
                return true;
            }

            if (ws.UsedRange.Count <= 0)
            {
                return true;
            }

            if (ws.UsedRange.Value == null)
            {
                return true;
            }

            return false;
        }
    }
}
