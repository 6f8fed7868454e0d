/*
 * Queues every input path of an OCR job on the engine, then runs one engine execution per
 * requested output and adds up the error counts those runs return. All inputs are queued before
 * the first execution.
 */
using System.ComponentModel;
using Galtarix.Vrs.Ocr;

namespace WelraNia.UI.DocumentManagerFS
{
    class OcrEngineWorker
    {
        private IOcrEngine m_oEngine;
        private OcrData m_ocrData;

        public OcrEngineWorker(IOcrEngine engine, OcrData ocrData)
        {
            this.m_oEngine = engine;
            this.m_ocrData = ocrData;
        }

        public int DoWork(BackgroundWorker worker)
        {
            int errors = 0;

            // With a null engine or null data nothing runs and 0 is returned.
            if ((m_oEngine != null)
                && (m_ocrData != null))
            {
                foreach (string inputFilePath in m_ocrData.InputFilePaths)
                {
                    m_oEngine.Ocr_Enqueue(inputFilePath);
                }

                int subTaskNumber = 0;
                bool finalSubTask = false;
                // Settings are reset before each run only when there are several outputs. The last
                // run alone gets the final flag, so three outputs pass false, false and then true.
                bool isMultiOperationTask = (m_ocrData.OcrOutputs.Length > 1);
                foreach (OcrOutput ocrOutput in m_ocrData.OcrOutputs)
                {
                    ++subTaskNumber;
                    finalSubTask = (subTaskNumber == m_ocrData.OcrOutputs.Length);
                    if (isMultiOperationTask)
                    {
                        m_oEngine.Ocr_ResetSettings();
                    }
                    errors += m_oEngine.Ocr_Execute(ocrOutput.OutputFilePath, ocrOutput.OcrType, finalSubTask, worker);
                }
            }

            return errors;
        }
    }
}
