/*
 * Marks a finished sheet's queue entry as complete when the sheet reaches this input sequence. In
 * batch modes it hands control to the server through a shared flag and event pair, then wakes
 * threads waiting on the queue and deletes the sheet's data. Also defines a StringWriter that
 * reports an encoding chosen by the caller.
 */
using System;
using System.IO;
using System.Windows.Forms;
using Galtarix.Eclipse.Toolkit.Pages;
using Galtarix.Eclipse.Toolkit.Workflows;
using Galtarix.McVrsIPHndlr.Exceptions;

namespace Galtarix.McVrsIPHndlr
{
    public class BatchEndProcessor : InputSequence
    {
        private McVrsIPHndlr m_McVrsServerObject;

        public BatchEndProcessor(McVrsIPHndlr mcVrsServerObject)
        {
            m_McVrsServerObject = mcVrsServerObject;
            // Registering CompleteSheet as the input delegate makes it run for each object
            // delivered to this sequence; a non-Sheet object fails the cast and lands in the
            // catch.
            Input.Delegate = CompleteSheet;
            Name = "BatchEndProcessor";
        }

        private void CompleteSheet(object obj)
        {
            Sheet sheet = (Sheet)obj;
            SheetQueue Q = null;
            SheetQueueItem sqi = null;
            try
            {
                Q = m_McVrsServerObject.GetQueue();
                if (Q == null)
                    throw new Kerr(Kerr.Codes.KER_BADPARAM, "q == null");

                var fi = new FileInfo(sheet.Pages[0].MasterImage.Filename);
                // The queue stays locked while the entry is found and flagged, because PulseAll
                // below is only legal while this thread owns Q's monitor.
                lock (Q)
                {
                    sqi = Q.FindByFrontInputFileName(sheet.Front.MasterImage.Filename);
                    if (sqi == null)
                        throw new Kerr(Kerr.Codes.KER_BADPARAM, "sqi == null");

                    sqi.IsProcessingComplete = true;

                    String.Format("KMB: McVrsServer - Image Side Ready, Side = {0}, fi.Name = {1}", sqi.Side.ToString(), fi.Name);

                    // Signal mcVrsServer holding the image ready event that it's OK to proceed
                    if (m_McVrsServerObject.MultiCoreMode >= McVrsIPHndlr.eMultiCoreMode.FULL_BATCH)
                    {
                        // Signalling happens only in FULL_BATCH or higher modes and only for
                        // Front, DuplexBack or DuplexBoth sides.
                        if (sqi.Side == SheetQueueItem.FrontBackState.Front
                            || sqi.Side == SheetQueueItem.FrontBackState.DuplexBack
                            || sqi.Side == SheetQueueItem.FrontBackState.DuplexBoth)
                        {
                            String.Format("KMB: McVrsServer - Signal Image Ready, m_SignalMcVrsServerMutex = 1", new object[] { });
                            McVrsIPHndlr.m_SignalMcVrsServerMutex = 1;
                            // SignalAndWait sets the server event, then blocks until MutexMgrDone
                            // is signalled, still holding the queue lock.
                            System.Threading.WaitHandle.SignalAndWait(McVrsIPHndlr.m_McVrsServerMutexEvent, McVrsIPHndlr.MutexMgrDone);
                        }
                    }
                    System.Threading.Monitor.PulseAll(Q);
                }
                sheet.DeleteData();
            }
            catch (Exception ex)
            {
                // Any failure, including a missing queue or entry, ends here, so the sheet's data
                // is not deleted.
                MessageBox.Show("Unexpected error in BatchEndProcessor: " + ex.Message, "mcVrsServer", MessageBoxButtons.OK);
            }
        }
    }
    public class StringWriterWithEncoding : StringWriter
    {
        private System.Text.Encoding encoding;
        public StringWriterWithEncoding(System.Text.Encoding encoding)
        {
            this.encoding = encoding;
        }

        /// <summary>
        /// XML writers read this property to declare the encoding, so they report the given
        /// encoding instead of StringWriter's UTF-16.
        /// </summary>
        public override System.Text.Encoding Encoding
        {
            get { return encoding; }
        }
    }
}
