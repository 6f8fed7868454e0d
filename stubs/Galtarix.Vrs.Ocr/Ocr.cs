/*
 * Stand-in for the maker's OCR engine (Galtarix.Vrs.Ocr). No text recognition is available here:
 * the engine writes each output file it is asked for from the queued page images -- a text file
 * holds no recognised text, and a searchable PDF holds the page images only.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using Galtarix.Eclipse.Toolkit;
using Galtarix.Eclipse.Toolkit.Storage;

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
            try
            {
                if (ocrType == OcrType.Text)
                {
                    // No text is recognised; each page that isn't there is an error.
                    File.WriteAllText(outputFilePath, string.Empty);
                    return m_Queue.FindAll(f => !File.Exists(f)).Count;
                }
                string folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
                Directory.CreateDirectory(folder);
                try
                {
                    int pages;
                    string name;
                    int status = ImageStorage.ConvertToOutput(m_Queue.ToArray(), folder, OutputType.PDF, 0, Rotation.None, out pages, out name);
                    if (status != 0)
                    {
                        return 1;
                    }
                    if (File.Exists(outputFilePath))
                    {
                        File.Delete(outputFilePath);
                    }
                    File.Move(Path.Combine(folder, name), outputFilePath);
                    return 0;
                }
                finally
                {
                    Directory.Delete(folder, true);
                }
            }
            catch (IOException)
            {
                return 1;
            }
            finally
            {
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
