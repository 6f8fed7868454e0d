/*
 * Adapts the shared Office host behaviour to PowerPoint by inserting scanned results into the
 * active presentation. InsertToPowerPointDocument walks the file list: images become picture
 * slides through InsertPictureIntoSlide, .pptx results have their slides copied across by
 * CopyPP2ActivePPFile, and other files are only passed to CopyFileToMyDocuments.
 * IsBlankPresentation decides whether the lone starting slide can be reused or removed rather than
 * leaving an empty slide in front. Source presentations are opened read-only and without a window,
 * and the slides, shapes and presentations fetched are released in finally blocks.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using Galtarix.Productivity.Support;
using Application = Microsoft.Office.Interop.PowerPoint.Application;
using Shape = Microsoft.Office.Interop.PowerPoint.Shape;
using Microsoft.Office.Interop.PowerPoint;
using Galtarix.Productivity.Support.Operations;

namespace Galtarix.Productivity.Office.Integrations
{
    class WelraNiaMsOfficePowerPoint : WelraNiaMsOfficeHost
    {
        /// <summary>
        /// Null when the constructor argument is not a PowerPoint Application.
        /// </summary>
        private Application m_oPowerPointApp;
        internal WelraNiaMsOfficePowerPoint(string strRibbonApplicationID, ref object oPowerPointApp)
            : base(strRibbonApplicationID)
        {
            m_oPowerPointApp = oPowerPointApp as Application;
        }

        /// <summary>
        /// Always reports success; failures from the insertion surface as exceptions rather than
        /// through the return code.
        /// </summary>
        protected override int ProcessScanedImages(string[] strFiles)
        {
            InsertToPowerPointDocument(strFiles);
            return (int)OcrOperationResult.eSucceed;
        }

        protected override int GetAppId()
        {
            return (int)AppID.POWERPOINT;
        }

        /// <summary>
        /// True only for an existing file whose extension is .pptx in any letter case, e.g.
        /// Scan.PPTX passes while Scan.ppt and a missing file do not.
        /// </summary>
        protected override bool IsOcredDocument(string strFilePath)
        {
            if (String.IsNullOrEmpty(strFilePath) || !System.IO.File.Exists(strFilePath) || !System.IO.Path.HasExtension(strFilePath))
            {
                return false;
            }
            string extension = System.IO.Path.GetExtension(strFilePath);
            return (String.Compare(".pptx", extension, StringComparison.OrdinalIgnoreCase) == 0);
        }


        /// <summary>
        /// Copies every slide of the .pptx at strFile to the end of ptt through the clipboard, one
        /// at a time; nothing is opened when ptt is null.
        /// </summary>
        private void CopyPP2ActivePPFile(string strFile, ref Presentation ptt)
        {
            Presentation originalPPT = null;
            Slides originalSlides = null;
            Slides targetSlides = null;
            try
            {
                if (ptt != null)
                {
                    // The arguments are ReadOnly, Untitled and WithWindow, so the source opens
                    // read-only as an untitled copy with no visible window.
                    originalPPT = m_oPowerPointApp.Presentations.Open(strFile,
                        Microsoft.Office.Core.MsoTriState.msoTrue,
                        Microsoft.Office.Core.MsoTriState.msoTrue,
                        Microsoft.Office.Core.MsoTriState.msoFalse);
                    originalSlides = originalPPT.Slides;
                    int slideCount = originalSlides.Count;
                    targetSlides = ptt.Slides;
                    if (targetSlides != null)
                    {
                        for (int slidePosition = 1; slidePosition <= slideCount; slidePosition++)
                        {
                            // Source slide indices are 1-based and run up to the count read before
                            // the loop.
                            Slide original_slide = originalSlides[slidePosition];
                            try
                            {
                                if (original_slide != null)
                                {
                                    original_slide.Copy();
                                    if (targetSlides.Count > 0)
                                    {
                                        Slide lastSlide = targetSlides[targetSlides.Count];
                                        if (lastSlide != null)
                                        {
                                            lastSlide.Select();
                                            ReleaseComObject(lastSlide);
                                        }
                                    }
                                    targetSlides.Paste(-1);
                                }
                            }
                            finally
                            {
                                if (original_slide != null)
                                {
                                    ReleaseComObject(original_slide);
                                }
                                // Pending window messages are processed after each slide, whether
                                // or not that slide's copy succeeded.
                                System.Windows.Forms.Application.DoEvents();
                            }
                        }
                    }
                }
            }
            finally
            {
                if (originalSlides != null) ReleaseComObject(originalSlides);
                originalSlides = null;
                if (targetSlides != null) ReleaseComObject(targetSlides);
                targetSlides = null;
                // The source presentation is closed before release so it does not stay open in the
                // application.
                if (originalPPT != null)
                {
                    originalPPT.Close();
                    ReleaseComObject(originalPPT);
                }
                originalPPT = null;
            }
        }

        /// <summary>
        /// Blank means no slides, or exactly one slide whose shapes are all placeholders without a
        /// chart, table or text; any other shape or a second slide makes it non-blank.
        /// </summary>
        private bool IsBlankPresentation(ref Presentation ptt)
        {
            if (ptt.Slides.Count > 1)
            {
                return false;
            }
            if (ptt.Slides.Count == 0)
            {
                return true;
            }
            Slide slide = null;
            Shape shape = null;
            try
            {
                slide = ptt.Slides[1];
                for (int shapeIndex = 1; shapeIndex <= slide.Shapes.Count; shapeIndex++)
                {
                    shape = slide.Shapes[shapeIndex];
                    if (shape.Type != Microsoft.Office.Core.MsoShapeType.msoPlaceholder)
                    {
                        return false;
                    }
                    if (shape.HasChart == Microsoft.Office.Core.MsoTriState.msoTrue || shape.HasTable == Microsoft.Office.Core.MsoTriState.msoTrue)
                    {
                        return false;
                    }
                    if (shape.HasTextFrame == Microsoft.Office.Core.MsoTriState.msoTrue && shape.TextFrame.HasText == Microsoft.Office.Core.MsoTriState.msoTrue)
                    {
                        return false;
                    }
                }
                return true;
            }
            finally
            {
                if (shape != null)
                {
                    ReleaseComObject(shape);
                }
                if (slide != null)
                {
                    ReleaseComObject(slide);
                }
            }
        }

        /// <summary>
        /// Appends all slides of filePath after the last slide of ptt; the file is first opened
        /// windowless just to count its slides, and nothing is inserted when it has none.
        /// </summary>
        private void AppendPowerPointFile(ref Presentation ptt, string filePath)
        {
            object Missing = System.Reflection.Missing.Value;
            Presentation ptt11 = null;
            try
            {
                ptt11 = m_oPowerPointApp.Presentations.Open(filePath,
                                Microsoft.Office.Core.MsoTriState.msoTrue,
                                Microsoft.Office.Core.MsoTriState.msoTrue,
                                Microsoft.Office.Core.MsoTriState.msoFalse);
                int slideCount = ptt11.Slides.Count;
                ptt11.Close();
                if (slideCount > 0)
                {
                    bool isBlank = IsBlankPresentation(ref ptt);
                    // A blank single starting slide is deleted so the inserted slides are not
                    // preceded by an empty one.
                    if (isBlank && ptt.Slides.Count > 0)
                    {
                        // Alerts are silenced only around the delete, and the previous level is
                        // put back afterwards.
                        PpAlertLevel level = m_oPowerPointApp.DisplayAlerts;
                        m_oPowerPointApp.DisplayAlerts = PpAlertLevel.ppAlertsNone;
                        ptt.Slides[1].Delete();
                        m_oPowerPointApp.DisplayAlerts = level;
                    }
                    // Index ptt.Slides.Count inserts after the current last slide, and slides 1 to
                    // slideCount cover the whole source file.
                    ptt.Slides.InsertFromFile(filePath,
                        ptt.Slides.Count, 1, slideCount);
                }
            }
            finally
            {
                if (ptt11 != null) ReleaseComObject(ptt11);
            }
        }

        /// <summary>
        /// Adds imagePath as a picture centred on a slide, reusing the lone slide of a blank
        /// presentation and otherwise appending a new blank-layout slide.
        /// </summary>
        private void InsertPictureIntoSlide(ref Presentation ptt, string imagePath)
        {
            Slide newSlide = null;
            object Missing = System.Reflection.Missing.Value;
            try
            {
                // The image is loaded only to read its pixel size and is disposed before
                // PowerPoint opens the same file.
                Image img = Image.FromFile(imagePath);
                float imgWidth = img.Width;
                float imgHeight = img.Height;
                img.Dispose();

                if (IsBlankPresentation(ref ptt) && ptt.Slides.Count > 0)
                {
                    newSlide = ptt.Slides[1];
                }
                else
                {
                    newSlide = ptt.Slides.Add(ptt.Slides.Count + 1, PpSlideLayout.ppLayoutBlank);
                }
                float slideHeight = ptt.PageSetup.SlideHeight;
                float slideWidth = ptt.PageSetup.SlideWidth;
                float ratioHorizontal = slideWidth / imgWidth;
                float ratioVertical = slideHeight / imgHeight;
                // The smaller ratio fits the image inside the slide, and capping at 1 keeps small
                // images at their own size; e.g. a 720x540 slide and a 1440x900 image give ratios
                // 0.5 and 0.6, so the picture becomes 720x450 at left 0, top 45, while a 300x200
                // image gives 2.4, clamped to 1, and sits at 210, 170.
                float ratio = ratioVertical < ratioHorizontal ? ratioVertical : ratioHorizontal;
                if (ratio > 1) { ratio = 1; }
                imgWidth = imgWidth * ratio;
                imgHeight = imgHeight * ratio;
                float pos_Left = (slideWidth - imgWidth) /2;
                float pos_Top = (slideHeight - imgHeight) / 2;
                // LinkToFile is false and SaveWithDocument is true, so the picture is embedded
                // rather than linked to the path.
                newSlide.Shapes.AddPicture(imagePath, Microsoft.Office.Core.MsoTriState.msoFalse, Microsoft.Office.Core.MsoTriState.msoTrue, pos_Left, pos_Top, imgWidth, imgHeight);                
            }
            finally
            {
                if (newSlide != null) ReleaseComObject(newSlide);
            }
        }

        /// <summary>
        /// Files that do not exist are skipped without error, and slides are added in the order of
        /// strFiles.
        /// </summary>
        private void InsertToPowerPointDocument(string[] strFiles)
        {
            Presentation ptt11 = null;
            object Missing = System.Reflection.Missing.Value;
            try
            {
                ptt11 = m_oPowerPointApp.ActivePresentation;
                ptt11.Windows[1].Activate();
                for (int i = 0; i < strFiles.Length; i++)
                {
                    string filePath = strFiles[i];
                    if (System.IO.File.Exists(filePath))
                    {
                        if (IsImageFile(filePath))
                        {
                            InsertPictureIntoSlide(ref ptt11, strFiles[i]);
                        }
                        else if (IsOcredDocument(filePath))
                        {
                            //Process pp2 file
                            CopyPP2ActivePPFile(filePath, ref ptt11);
                            // A .pptx result is both merged into the presentation and kept as a
                            // file, whereas other non-image files are only copied.
                            CopyFileToMyDocuments(filePath);
                        }
                        else
                        {
                            CopyFileToMyDocuments(filePath);
                        }
                    }
                }
            }
            catch
            {
                throw;
            }
            finally
            {
                if (ptt11 != null)
                {
                    ReleaseComObject(ptt11);
                }
            }
        }
    }
}
