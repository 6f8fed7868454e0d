/*
 * Stand-in for the maker's OCR engine (Galtarix.Vrs.Ocr). It hands each output on to Debian's
 * tesseract program (packages tesseract-ocr and tesseract-ocr-eng), with the queued page images as
 * its list of images, in order: a text output is tesseract's text of every page (a form feed after
 * each), a searchable PDF (and a PDF/A, the same PDF) tesseract's PDF of the page images with their
 * text layer.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;

namespace Galtarix.Vrs.Ocr
{
    public enum OcrType
    {
        Text,
        Pdf,
        PdfA,
    }

    /// <summary>One output file of an OCR task and its kind.</summary>
    public class OcrOutput
    {
        public string OutputFilePath { get; set; }

        public OcrType OcrType { get; set; }
    }

    /// <summary>The page images of an OCR task and the outputs it writes from them.</summary>
    public class OcrData
    {
        public string[] InputFilePaths { get; set; }

        public OcrOutput[] OcrOutputs { get; set; }
    }

    public interface IOcrEngine
    {
        void Ocr_Enqueue(string inputFilePath);

        void Ocr_ResetSettings();

        /// <summary>Writes one output from the queued pages; returns the number of errors.</summary>
        int Ocr_Execute(string outputFilePath, OcrType ocrType, bool finalSubTask, BackgroundWorker worker);
    }

    internal class OcrEngine : IOcrEngine
    {
        private readonly List<string> m_Queue = new List<string>();

        public void Ocr_Enqueue(string inputFilePath)
        {
            m_Queue.Add(inputFilePath);
        }

        public void Ocr_ResetSettings()
        {
        }

        public int Ocr_Execute(string outputFilePath, OcrType ocrType, bool finalSubTask, BackgroundWorker worker)
        {
            string folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            try
            {
                // Each page that isn't there is an error; when tesseract fails, every page is.
                List<string> pages = m_Queue.FindAll(File.Exists);
                Directory.CreateDirectory(folder);
                File.WriteAllLines(Path.Combine(folder, "pages.txt"), pages);
                string format = ocrType == OcrType.Text ? "txt" : "pdf";
                var start = new ProcessStartInfo("tesseract", string.Format("\"{0}\" \"{1}\" {2}", Path.Combine(folder, "pages.txt"), Path.Combine(folder, "out"), format))
                {
                    UseShellExecute = false,
                    CreateNoWindow = true,
                    RedirectStandardError = true,
                };
                using (Process tesseract = Process.Start(start))
                {
                    tesseract.StandardError.ReadToEnd();
                    tesseract.WaitForExit();
                    if (tesseract.ExitCode != 0)
                    {
                        return m_Queue.Count;
                    }
                }
                File.Copy(Path.Combine(folder, "out." + format), outputFilePath, true);
                return m_Queue.Count - pages.Count;
            }
            catch (Exception e) when (e is IOException || e is Win32Exception)
            {
                return m_Queue.Count;
            }
            finally
            {
                if (Directory.Exists(folder))
                {
                    Directory.Delete(folder, true);
                }
                if (finalSubTask)
                {
                    m_Queue.Clear();
                }
            }
        }
    }

    public class OCREngineFactory
    {
        private OcrEngine m_Engine;

        public void InitializeEngine()
        {
            m_Engine = new OcrEngine();
        }

        public IOcrEngine GetEngine()
        {
            return m_Engine;
        }

        public void UnInitializeEngine()
        {
            m_Engine = null;
        }
    }

    public class OcrEngineLoader
    {
        private static readonly OcrEngineLoader s_Instance = new OcrEngineLoader();

        public static OcrEngineLoader GetInstance()
        {
            return s_Instance;
        }

        public object GetOCREngineFactory()
        {
            return new OCREngineFactory();
        }
    }
}
